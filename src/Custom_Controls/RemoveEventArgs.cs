/*
 * Event data that carries one WinForms ToolStripMenuItem to handlers.
 */
using System;

namespace DPSApp2.Custom_Controls
{
    class RemoveEventArgs : EventArgs
    {

        /// <summary>
        /// Stays null until something assigns it through the public setter.
        /// </summary>
        public System.Windows.Forms.ToolStripMenuItem RemovedMenuItem { get; set; }
    }
}
