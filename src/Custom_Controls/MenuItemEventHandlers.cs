/*
 * Declares two internal delegate types, each receiving a sender and MenuItemEventArgs.
 */
namespace DPSApp2.Custom_Controls
{
    #region Event handlers
    internal delegate void HilitedEventHandler(object sender, MenuItemEventArgs e);
    internal delegate void RemovedEventHandler(object sender, MenuItemEventArgs e);
    #endregion
}
