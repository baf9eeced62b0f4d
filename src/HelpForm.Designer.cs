using System.Drawing;

namespace DPSApp2
{
    partial class HelpForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpForm));
            this.fHelpBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // fHelpBrowser
            // 
            this.fHelpBrowser.AllowWebBrowserDrop = false;
            this.fHelpBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fHelpBrowser.IsWebBrowserContextMenuEnabled = false;
            this.fHelpBrowser.Location = new System.Drawing.Point(0, 0);
            this.fHelpBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.fHelpBrowser.Name = "fHelpBrowser";
            this.fHelpBrowser.ScrollBarsEnabled = false;
            this.fHelpBrowser.Size = new System.Drawing.Size(434, 411);
            this.fHelpBrowser.TabIndex = 0;
            this.fHelpBrowser.NewWindow += new System.ComponentModel.CancelEventHandler(this.OnNewWindow);
            // 
            // HelpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 411);
            this.Controls.Add(this.fHelpBrowser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HelpForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Help";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.WebBrowser fHelpBrowser;
    }
}
