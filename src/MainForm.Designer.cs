using System.Drawing;
using System.Windows.Forms;

namespace DPSApp2
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripMenuItem fTrayListening;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.fTrayContent = new System.Windows.Forms.ToolStripMenuItem();
            this.fCloseButton = new System.Windows.Forms.Button();
            this.fTabPanel = new System.Windows.Forms.Panel();
            this.fAboutRadio = new DPSApp2.TabRadioButton();
            this.fActivationRadio = new DPSApp2.TabRadioButton();
            this.fSettingsRadio = new DPSApp2.TabRadioButton();
            this.fHomeRadio = new DPSApp2.TabRadioButton();
            this.fProfilesRadio = new DPSApp2.TabRadioButton();
            this.fBackgroundImg = new System.Windows.Forms.PictureBox();
            this.fTabSpacer = new System.Windows.Forms.PictureBox();
            this.fDpsNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.fDpsNotifyMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fTrayOnOff = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.fTrayOutputDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.fTrayOutputsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.fTrayMusic = new System.Windows.Forms.ToolStripMenuItem();
            this.fTrayMovies = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.fTrayHeadphones = new System.Windows.Forms.ToolStripMenuItem();
            this.fTrayBuiltIn = new System.Windows.Forms.ToolStripMenuItem();
            this.fTrayExternal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.fTrayOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.fTrayQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.fMinimizeButton = new System.Windows.Forms.Button();
            fTrayListening = new System.Windows.Forms.ToolStripMenuItem();
            this.fTabPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fBackgroundImg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fTabSpacer)).BeginInit();
            this.fDpsNotifyMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // fTrayListening
            // 
            resources.ApplyResources(fTrayListening, "fTrayListening");
            fTrayListening.Name = "fTrayListening";
            // 
            // fTrayContent
            // 
            resources.ApplyResources(this.fTrayContent, "fTrayContent");
            this.fTrayContent.Name = "fTrayContent";
            // 
            // fCloseButton
            // 
            this.fCloseButton.BackColor = System.Drawing.Color.Transparent;
            this.fCloseButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.fCloseButton, "fCloseButton");
            this.fCloseButton.Name = "fCloseButton";
            this.fCloseButton.UseVisualStyleBackColor = false;
            this.fCloseButton.Click += new System.EventHandler(this.fCloseButton_Click);
            // 
            // fTabPanel
            // 
            this.fTabPanel.BackColor = System.Drawing.Color.Transparent;
            this.fTabPanel.Controls.Add(this.fAboutRadio);
            this.fTabPanel.Controls.Add(this.fActivationRadio);
            this.fTabPanel.Controls.Add(this.fSettingsRadio);
            this.fTabPanel.Controls.Add(this.fHomeRadio);
            this.fTabPanel.Controls.Add(this.fProfilesRadio);
            resources.ApplyResources(this.fTabPanel, "fTabPanel");
            this.fTabPanel.Name = "fTabPanel";
            // 
            // fAboutRadio
            // 
            resources.ApplyResources(this.fAboutRadio, "fAboutRadio");
            this.fAboutRadio.BackColor = System.Drawing.Color.Transparent;
            this.fAboutRadio.ForeColor = System.Drawing.Color.White;
            this.fAboutRadio.Name = "fAboutRadio";
            this.fAboutRadio.UseVisualStyleBackColor = false;
            this.fAboutRadio.CheckedChanged += new System.EventHandler(this.OnTabSelected);
            // 
            // fActivationRadio
            // 
            resources.ApplyResources(this.fActivationRadio, "fActivationRadio");
            this.fActivationRadio.BackColor = System.Drawing.Color.Transparent;
            this.fActivationRadio.ForeColor = System.Drawing.Color.White;
            this.fActivationRadio.Name = "fActivationRadio";
            this.fActivationRadio.UseVisualStyleBackColor = false;
            this.fActivationRadio.CheckedChanged += new System.EventHandler(this.OnTabSelected);
            // 
            // fSettingsRadio
            // 
            resources.ApplyResources(this.fSettingsRadio, "fSettingsRadio");
            this.fSettingsRadio.BackColor = System.Drawing.Color.Transparent;
            this.fSettingsRadio.ForeColor = System.Drawing.Color.White;
            this.fSettingsRadio.Name = "fSettingsRadio";
            this.fSettingsRadio.UseVisualStyleBackColor = false;
            this.fSettingsRadio.CheckedChanged += new System.EventHandler(this.OnTabSelected);
            // 
            // fHomeRadio
            // 
            resources.ApplyResources(this.fHomeRadio, "fHomeRadio");
            this.fHomeRadio.BackColor = System.Drawing.Color.Transparent;
            this.fHomeRadio.Checked = true;
            this.fHomeRadio.ForeColor = System.Drawing.Color.White;
            this.fHomeRadio.Name = "fHomeRadio";
            this.fHomeRadio.TabStop = true;
            this.fHomeRadio.UseVisualStyleBackColor = false;
            this.fHomeRadio.CheckedChanged += new System.EventHandler(this.OnTabSelected);
            // 
            // fProfilesRadio
            // 
            resources.ApplyResources(this.fProfilesRadio, "fProfilesRadio");
            this.fProfilesRadio.BackColor = System.Drawing.Color.Transparent;
            this.fProfilesRadio.ForeColor = System.Drawing.Color.White;
            this.fProfilesRadio.Name = "fProfilesRadio";
            this.fProfilesRadio.UseVisualStyleBackColor = false;
            this.fProfilesRadio.CheckedChanged += new System.EventHandler(this.OnTabSelected);
            // 
            // fBackgroundImg
            // 
            this.fBackgroundImg.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.fBackgroundImg, "fBackgroundImg");
            this.fBackgroundImg.Name = "fBackgroundImg";
            this.fBackgroundImg.TabStop = false;
            // 
            // fTabSpacer
            // 
            resources.ApplyResources(this.fTabSpacer, "fTabSpacer");
            this.fTabSpacer.Name = "fTabSpacer";
            this.fTabSpacer.TabStop = false;
            // 
            // fDpsNotifyIcon
            // 
            this.fDpsNotifyIcon.ContextMenuStrip = this.fDpsNotifyMenu;
            resources.ApplyResources(this.fDpsNotifyIcon, "fDpsNotifyIcon");
            this.fDpsNotifyIcon.BalloonTipClicked += new System.EventHandler(this.fDpsNotifyIcon_BalloonTipClicked);
            this.fDpsNotifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.fDpsNotifyIcon_MouseClick);
            this.fDpsNotifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.fDpsNotifyMenu_DoubleClick);
            // 
            // fDpsNotifyMenu
            // 
            this.fDpsNotifyMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fTrayOnOff,
            this.toolStripSeparator1,
            this.fTrayOutputDevice,
            this.toolStripSeparator2,
            this.fTrayContent,
            this.fTrayMusic,
            this.fTrayMovies,
            this.toolStripSeparator3,
            fTrayListening,
            this.fTrayHeadphones,
            this.fTrayBuiltIn,
            this.fTrayExternal,
            this.toolStripSeparator4,
            this.fTrayOpen,
            this.fTrayQuit});
            this.fDpsNotifyMenu.Name = "fDpsNotifyMenu";
            resources.ApplyResources(this.fDpsNotifyMenu, "fDpsNotifyMenu");
            this.fDpsNotifyMenu.Opening += new System.ComponentModel.CancelEventHandler(this.fDpsNotifyMenu_Opening);
            // 
            // fTrayOnOff
            // 
            this.fTrayOnOff.Name = "fTrayOnOff";
            resources.ApplyResources(this.fTrayOnOff, "fTrayOnOff");
            this.fTrayOnOff.Click += new System.EventHandler(this.fTrayOnOff_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // fTrayOutputDevice
            // 
            this.fTrayOutputDevice.DropDown = this.fTrayOutputsMenu;
            this.fTrayOutputDevice.Name = "fTrayOutputDevice";
            resources.ApplyResources(this.fTrayOutputDevice, "fTrayOutputDevice");
            // 
            // fTrayOutputsMenu
            // 
            this.fTrayOutputsMenu.Name = "fTrayOutputsMenu";
            this.fTrayOutputsMenu.OwnerItem = this.fTrayOutputDevice;
            resources.ApplyResources(this.fTrayOutputsMenu, "fTrayOutputsMenu");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // fTrayMusic
            // 
            this.fTrayMusic.Name = "fTrayMusic";
            resources.ApplyResources(this.fTrayMusic, "fTrayMusic");
            this.fTrayMusic.Click += new System.EventHandler(this.fTrayMusic_Click);
            // 
            // fTrayMovies
            // 
            this.fTrayMovies.Name = "fTrayMovies";
            resources.ApplyResources(this.fTrayMovies, "fTrayMovies");
            this.fTrayMovies.Click += new System.EventHandler(this.fTrayMovies_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // fTrayHeadphones
            // 
            this.fTrayHeadphones.Name = "fTrayHeadphones";
            resources.ApplyResources(this.fTrayHeadphones, "fTrayHeadphones");
            this.fTrayHeadphones.Click += new System.EventHandler(this.fTrayHeadphones_Click);
            // 
            // fTrayBuiltIn
            // 
            this.fTrayBuiltIn.Name = "fTrayBuiltIn";
            resources.ApplyResources(this.fTrayBuiltIn, "fTrayBuiltIn");
            this.fTrayBuiltIn.Click += new System.EventHandler(this.fTrayBuiltIn_Click);
            // 
            // fTrayExternal
            // 
            this.fTrayExternal.Name = "fTrayExternal";
            resources.ApplyResources(this.fTrayExternal, "fTrayExternal");
            this.fTrayExternal.Click += new System.EventHandler(this.fTrayExternal_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // fTrayOpen
            // 
            resources.ApplyResources(this.fTrayOpen, "fTrayOpen");
            this.fTrayOpen.Name = "fTrayOpen";
            this.fTrayOpen.Click += new System.EventHandler(this.fTrayOpen_Click);
            // 
            // fTrayQuit
            // 
            this.fTrayQuit.Name = "fTrayQuit";
            resources.ApplyResources(this.fTrayQuit, "fTrayQuit");
            this.fTrayQuit.Click += new System.EventHandler(this.fTrayQuit_Click);
            // 
            // fMinimizeButton
            // 
            this.fMinimizeButton.BackColor = System.Drawing.Color.Transparent;
            this.fMinimizeButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.fMinimizeButton, "fMinimizeButton");
            this.fMinimizeButton.Name = "fMinimizeButton";
            this.fMinimizeButton.UseVisualStyleBackColor = false;
            this.fMinimizeButton.Click += new System.EventHandler(this.fMinimizeButton_Click);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.fMinimizeButton);
            this.Controls.Add(this.fTabPanel);
            this.Controls.Add(this.fCloseButton);
            this.Controls.Add(this.fBackgroundImg);
            this.Controls.Add(this.fTabSpacer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MainForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.OnLoad);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.fTabPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fBackgroundImg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fTabSpacer)).EndInit();
            this.fDpsNotifyMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The tab radios and tray menu items here are referenced by name from MainForm.cs;
        /// renaming them in the designer must keep those references in step.
        /// </summary>
        private Button fCloseButton;
        private Panel fTabPanel;
        private TabRadioButton fHomeRadio;
        private TabRadioButton fSettingsRadio;
        private TabRadioButton fAboutRadio;
        private TabRadioButton fProfilesRadio;
        private TabRadioButton fActivationRadio;
        private PictureBox fBackgroundImg;
        private PictureBox fTabSpacer;
        /// <summary>
        /// Created with the components container, so components.Dispose in Dispose also removes the
        /// tray icon.
        /// </summary>
        private NotifyIcon fDpsNotifyIcon;
        private ContextMenuStrip fDpsNotifyMenu;
        private ToolStripMenuItem fTrayOnOff;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem fTrayOutputDevice;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem fTrayMusic;
        private ToolStripMenuItem fTrayMovies;
        private ToolStripMenuItem fTrayHeadphones;
        private ToolStripMenuItem fTrayBuiltIn;
        private ToolStripMenuItem fTrayExternal;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem fTrayOpen;
        private ToolStripMenuItem fTrayQuit;
        /// <summary>
        /// The drop-down of fTrayOutputDevice; its items are rebuilt every time fDpsNotifyMenu
        /// opens.
        /// </summary>
        private ContextMenuStrip fTrayOutputsMenu;
        private Button fMinimizeButton;
        private ToolStripMenuItem fTrayContent;
    }
}
