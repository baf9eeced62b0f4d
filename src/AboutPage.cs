using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

namespace DPSApp2
{
    public class AboutPage : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;


        public AboutPage()
        {
            InitializeComponent();

            // WinForms throws an ArgumentException when a control's BackColor is set to
            // Color.Transparent without this style, so it must be enabled first.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;

            fVersionLabel.Text = Application.ProductVersion;

            fCopyrightLabel.Text = "© Copyright 2021 Lorsaren Acoustics";

            // Skin images are assigned only outside design mode, so the designer does not rely on
            // the SkinManager singleton.
            if (DesignMode == false)
            {
                fTopLogo.Image      = SkinManager.Instance.AboutLogoTopImg;
                fBottomLogo.Image   = SkinManager.Instance.AboutLogoBottomImg;
                fFacebookBtn.Image  = SkinManager.Instance.FacebookBtnImg;
                fYouTubeBtn.Image   = SkinManager.Instance.YouTubeBtnImg;
                fTwitterBtn.Image   = SkinManager.Instance.TwitterBtnImg;
                fHelpButton.Image   = SkinManager.Instance.HelpBtnImg;
            }
        }

        /// <summary>
        /// Re-applies every skin image, rebuilds the about-text font at 10 points in its current
        /// family, reloads the text and has the two custom labels restyle themselves.
        /// </summary>
        public void SetSkin()
        {
            fTopLogo.Image      = SkinManager.Instance.AboutLogoTopImg;
            fBottomLogo.Image   = SkinManager.Instance.AboutLogoBottomImg;
            fFacebookBtn.Image  = SkinManager.Instance.FacebookBtnImg;
            fYouTubeBtn.Image   = SkinManager.Instance.YouTubeBtnImg;
            fTwitterBtn.Image   = SkinManager.Instance.TwitterBtnImg;
            fHelpButton.Image   = SkinManager.Instance.HelpBtnImg;

            Font labelFont = new Font(fAboutText.Font.FontFamily, 10);
            // The old font is disposed only after the label has switched to the new one, so the
            // label never holds a disposed font.
            Font oldFont = fAboutText.Font;
            fAboutText.Font = labelFont;
            oldFont.Dispose();

            fAboutText.Text = SkinManager.Instance.SkinFonts.AboutPageText;

            fCopyrightLabel.SetSkin();
            fVersionLabel.SetSkin();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Font labelFont = new Font(fAboutText.Font.FontFamily, 10);
            fAboutText.Font = labelFont;

            fAboutText.Text = SkinManager.Instance.SkinFonts.AboutPageText;

            // The staged check needs the page to be hosted in MainForm, so it runs in OnLoad,
            // after the page has a parent form; elsewhere the page is not staged.
            MainForm frmMain = this.FindForm() as MainForm;
            // Staging wins over beta: if both apply, only "*STAGED*" is appended.
            if(frmMain != null && frmMain.IsStaging == true)
            {
                fVersionLabel.Text += "  *STAGED*";
            }
            else if(BetaTrialMgr.IsBetaApp)
            {
                fVersionLabel.Text += "  BETA";
            }
        }

        private void OnHelpClicked(object sender, EventArgs e)
        {
            // Each click creates and shows a new modeless help window, so repeated clicks open
            // several windows.
            HelpForm frmHelp = new HelpForm();
            frmHelp.Show();
        }

        private void OnFacebookClicked(object sender, EventArgs e)
        {
            string urlString = SkinManager.Instance.SkinFonts.FacebookUrl;
            // A null or empty URL in the skin makes this button do nothing.
            if (urlString != null && urlString.Length > 0)
            {
                DesignUtils.OpenUrl(urlString);
            }
        }

        private void OnTwitterClicked(object sender, EventArgs e)
        {
            string urlString = SkinManager.Instance.SkinFonts.TwitterUrl;
            if (urlString != null && urlString.Length > 0)
            {
                DesignUtils.OpenUrl(urlString);
            }
        }

        private void OnYouTubeClicked(object sender, EventArgs e)
        {
            string urlString = SkinManager.Instance.SkinFonts.YouTubeUrl;
            if (urlString != null && urlString.Length > 0)
            {
                DesignUtils.OpenUrl(urlString);
            }
        }

        private void OnCopyrightClicked(object sender, EventArgs e)
        {
            string urlString = SkinManager.Instance.SkinFonts.CopyrightUrl;
            if (urlString == null || urlString.Length <= 0)
            {
                 urlString = @"http://lorsarenacoustics.example/";
            }
            DesignUtils.OpenUrl(urlString);
        }

        private void OnMouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
			this.fTopLogo = new System.Windows.Forms.PictureBox();
			this.fBottomLogo = new System.Windows.Forms.PictureBox();
			this.fFacebookBtn = new System.Windows.Forms.PictureBox();
			this.fTwitterBtn = new System.Windows.Forms.PictureBox();
			this.fYouTubeBtn = new System.Windows.Forms.PictureBox();
			this.fHelpButton = new System.Windows.Forms.PictureBox();
			this.fAboutText = new DPSApp2.Custom_Controls.CustomLabel();
			this.fCopyrightLabel = new DPSApp2.Custom_Controls.CustomLabel();
			this.fVersionLabel = new DPSApp2.Custom_Controls.CustomLabel();
			this.customLabel1 = new DPSApp2.Custom_Controls.CustomLabel();
			((System.ComponentModel.ISupportInitialize)(this.fTopLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fBottomLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fFacebookBtn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fTwitterBtn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fYouTubeBtn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fHelpButton)).BeginInit();
			this.SuspendLayout();
			// 
			// fTopLogo
			// 
			this.fTopLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.fTopLogo.Location = new System.Drawing.Point(34, 48);
			this.fTopLogo.Name = "fTopLogo";
			this.fTopLogo.Size = new System.Drawing.Size(306, 47);
			this.fTopLogo.TabIndex = 4;
			this.fTopLogo.TabStop = false;
			this.fTopLogo.Click += new System.EventHandler(this.OnCopyrightClicked);
			this.fTopLogo.MouseEnter += new System.EventHandler(this.OnMouseEnter);
			this.fTopLogo.MouseLeave += new System.EventHandler(this.OnMouseLeave);
			// 
			// fBottomLogo
			// 
			this.fBottomLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.fBottomLogo.Location = new System.Drawing.Point(57, 272);
			this.fBottomLogo.Name = "fBottomLogo";
			this.fBottomLogo.Size = new System.Drawing.Size(260, 54);
			this.fBottomLogo.TabIndex = 5;
			this.fBottomLogo.TabStop = false;
			// 
			// fFacebookBtn
			// 
			this.fFacebookBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.fFacebookBtn.Location = new System.Drawing.Point(149, 384);
			this.fFacebookBtn.Name = "fFacebookBtn";
			this.fFacebookBtn.Size = new System.Drawing.Size(13, 24);
			this.fFacebookBtn.TabIndex = 6;
			this.fFacebookBtn.TabStop = false;
			this.fFacebookBtn.Click += new System.EventHandler(this.OnFacebookClicked);
			this.fFacebookBtn.MouseEnter += new System.EventHandler(this.OnMouseEnter);
			this.fFacebookBtn.MouseLeave += new System.EventHandler(this.OnMouseLeave);
			// 
			// fTwitterBtn
			// 
			this.fTwitterBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.fTwitterBtn.Location = new System.Drawing.Point(169, 384);
			this.fTwitterBtn.Name = "fTwitterBtn";
			this.fTwitterBtn.Size = new System.Drawing.Size(24, 24);
			this.fTwitterBtn.TabIndex = 7;
			this.fTwitterBtn.TabStop = false;
			this.fTwitterBtn.Click += new System.EventHandler(this.OnTwitterClicked);
			this.fTwitterBtn.MouseEnter += new System.EventHandler(this.OnMouseEnter);
			this.fTwitterBtn.MouseLeave += new System.EventHandler(this.OnMouseLeave);
			// 
			// fYouTubeBtn
			// 
			this.fYouTubeBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.fYouTubeBtn.Location = new System.Drawing.Point(201, 384);
			this.fYouTubeBtn.Name = "fYouTubeBtn";
			this.fYouTubeBtn.Size = new System.Drawing.Size(24, 24);
			this.fYouTubeBtn.TabIndex = 8;
			this.fYouTubeBtn.TabStop = false;
			this.fYouTubeBtn.Click += new System.EventHandler(this.OnYouTubeClicked);
			this.fYouTubeBtn.MouseEnter += new System.EventHandler(this.OnMouseEnter);
			this.fYouTubeBtn.MouseLeave += new System.EventHandler(this.OnMouseLeave);
			// 
			// fHelpButton
			// 
			this.fHelpButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.fHelpButton.Location = new System.Drawing.Point(314, 445);
			this.fHelpButton.Name = "fHelpButton";
			this.fHelpButton.Size = new System.Drawing.Size(30, 30);
			this.fHelpButton.TabIndex = 10;
			this.fHelpButton.TabStop = false;
			this.fHelpButton.Click += new System.EventHandler(this.OnHelpClicked);
			this.fHelpButton.MouseEnter += new System.EventHandler(this.OnMouseEnter);
			this.fHelpButton.MouseLeave += new System.EventHandler(this.OnMouseLeave);
			// 
			// fAboutText
			// 
			this.fAboutText.BackColor = System.Drawing.Color.Transparent;
			this.fAboutText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.fAboutText.ForeColor = System.Drawing.Color.White;
			this.fAboutText.Location = new System.Drawing.Point(34, 131);
			this.fAboutText.Name = "fAboutText";
			this.fAboutText.Size = new System.Drawing.Size(306, 108);
			this.fAboutText.TabIndex = 11;
			this.fAboutText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fCopyrightLabel
			// 
			this.fCopyrightLabel.BackColor = System.Drawing.Color.Transparent;
			this.fCopyrightLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.fCopyrightLabel.ForeColor = System.Drawing.Color.White;
			this.fCopyrightLabel.Location = new System.Drawing.Point(3, 347);
			this.fCopyrightLabel.Name = "fCopyrightLabel";
			this.fCopyrightLabel.Size = new System.Drawing.Size(368, 23);
			this.fCopyrightLabel.TabIndex = 9;
			this.fCopyrightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.fCopyrightLabel.Click += new System.EventHandler(this.OnCopyrightClicked);
			this.fCopyrightLabel.MouseEnter += new System.EventHandler(this.OnMouseEnter);
			this.fCopyrightLabel.MouseLeave += new System.EventHandler(this.OnMouseLeave);
			// 
			// fVersionLabel
			// 
			this.fVersionLabel.AutoSize = true;
			this.fVersionLabel.BackColor = System.Drawing.Color.Transparent;
			this.fVersionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.fVersionLabel.ForeColor = System.Drawing.Color.White;
			this.fVersionLabel.Location = new System.Drawing.Point(188, 455);
			this.fVersionLabel.Name = "fVersionLabel";
			this.fVersionLabel.Size = new System.Drawing.Size(0, 15);
			this.fVersionLabel.TabIndex = 1;
			// 
			// customLabel1
			// 
			this.customLabel1.AutoSize = true;
			this.customLabel1.BackColor = System.Drawing.Color.Transparent;
			this.customLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.customLabel1.ForeColor = System.Drawing.Color.White;
			this.customLabel1.Location = new System.Drawing.Point(125, 455);
			this.customLabel1.Name = "customLabel1";
			this.customLabel1.Size = new System.Drawing.Size(60, 15);
			this.customLabel1.TabIndex = 0;
			this.customLabel1.Text = "VERSION";
			// 
			// AboutPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.fAboutText);
			this.Controls.Add(this.fHelpButton);
			this.Controls.Add(this.fCopyrightLabel);
			this.Controls.Add(this.fYouTubeBtn);
			this.Controls.Add(this.fTwitterBtn);
			this.Controls.Add(this.fFacebookBtn);
			this.Controls.Add(this.fBottomLogo);
			this.Controls.Add(this.fTopLogo);
			this.Controls.Add(this.fVersionLabel);
			this.Controls.Add(this.customLabel1);
			this.DoubleBuffered = true;
			this.Name = "AboutPage";
			this.Size = new System.Drawing.Size(374, 514);
			((System.ComponentModel.ISupportInitialize)(this.fTopLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fBottomLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fFacebookBtn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fTwitterBtn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fYouTubeBtn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fHelpButton)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// customLabel1 is the fixed "VERSION" caption placed just left of fVersionLabel.
        /// </summary>
        DPSApp2.Custom_Controls.CustomLabel customLabel1;
        DPSApp2.Custom_Controls.CustomLabel fVersionLabel;
        PictureBox fFacebookBtn;
        PictureBox fTwitterBtn;
        PictureBox fYouTubeBtn;
        DPSApp2.Custom_Controls.CustomLabel fCopyrightLabel;
        PictureBox fHelpButton;
        PictureBox fTopLogo;
        PictureBox fBottomLogo;
        DPSApp2.Custom_Controls.CustomLabel fAboutText;
    }
}
