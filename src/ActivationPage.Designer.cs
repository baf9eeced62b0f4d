namespace DPSApp2
{
    partial class ActivationPage
    {
        private static DPSAuthentication.DPSAuth fDpsAuth = new DPSAuthentication.DPSAuth();

        public static string ProductId = "Lorsaren DPS Software";
        public static string ProductName = "DPS Subscription";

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.fMessagePict = new System.Windows.Forms.PictureBox();
            this.fContactUsButton = new DPSApp2.CustomButton();
            this.selectionBg3 = new DPSApp2.Custom_Controls.SelectionBg();
            this.fUpdateStatusLabel = new DPSApp2.Custom_Controls.CustomLabel();
            this.fUpdateButton = new DPSApp2.CustomButton();
            this.fUpdatesLabel = new DPSApp2.Custom_Controls.CustomLabel();
            this.selectionBg2 =
                new DPSApp2.Custom_Controls.SelectionBg();
            this.fLicenseKeyText =
                new DPSApp2.Custom_Controls.CustomTextBox();
            this.fEmailText =
                new DPSApp2.Custom_Controls.CustomTextBox();
            this.fBuyDpsButton =
                new DPSApp2.CustomButton();
            this.fBuyDpsLabel =
                new DPSApp2.Custom_Controls.CustomLabel();
            this.fActivateButton = new DPSApp2.CustomButton();
            this.selectionBg1 = new DPSApp2.Custom_Controls.SelectionBg();
            this.fLearnMoreButton = new DPSApp2.CustomButton();
            this.fNewsLabel2 = new DPSApp2.Custom_Controls.CustomLabel();
            this.fNewsLabel = new DPSApp2.Custom_Controls.CustomLabel();
            ((System.ComponentModel.ISupportInitialize)(this.fMessagePict)).BeginInit();
            this.selectionBg3.SuspendLayout();
            this.selectionBg2.SuspendLayout();
            this.selectionBg1.SuspendLayout();
            this.SuspendLayout();
            // 
            // fMessagePict
            // 
            this.fMessagePict.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fMessagePict.InitialImage = null;
            this.fMessagePict.Location = new System.Drawing.Point(3, 15);
            this.fMessagePict.Name = "fMessagePict";
            this.fMessagePict.Size = new System.Drawing.Size(354, 340);
            this.fMessagePict.TabIndex = 8;
            this.fMessagePict.TabStop = false;
            // 
            // fContactUsButton
            // 
            this.fContactUsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fContactUsButton.ForeColor = System.Drawing.Color.White;
            this.fContactUsButton.Location = new System.Drawing.Point(130, 318);
            this.fContactUsButton.Name = "fContactUsButton";
            this.fContactUsButton.Size = new System.Drawing.Size(92, 23);
            this.fContactUsButton.TabIndex = 6;
            this.fContactUsButton.Text = "CONTACT US";
            this.fContactUsButton.Click += new System.EventHandler(this.OnContactUsClicked);
            // 
            // selectionBg3
            // 
            this.selectionBg3.BackColor = System.Drawing.Color.Transparent;
            this.selectionBg3.Controls.Add(this.fUpdateStatusLabel);
            this.selectionBg3.Controls.Add(this.fUpdateButton);
            this.selectionBg3.Controls.Add(this.fUpdatesLabel);
            this.selectionBg3.Location = new System.Drawing.Point(3, 398);
            this.selectionBg3.Name = "selectionBg3";
            this.selectionBg3.Size = new System.Drawing.Size(354, 101);
            this.selectionBg3.TabIndex = 7;
            // 
            // fUpdateStatusLabel
            // 
            this.fUpdateStatusLabel.BackColor = System.Drawing.Color.Transparent;
            this.fUpdateStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fUpdateStatusLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.fUpdateStatusLabel.Location = new System.Drawing.Point(48, 31);
            this.fUpdateStatusLabel.Name = "fUpdateStatusLabel";
            this.fUpdateStatusLabel.Size = new System.Drawing.Size(247, 34);
            this.fUpdateStatusLabel.TabIndex = 5;
            this.fUpdateStatusLabel.Text = "A new version is now available";
            this.fUpdateStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fUpdateButton
            // 
            this.fUpdateButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fUpdateButton.ForeColor = System.Drawing.Color.White;
            this.fUpdateButton.Location = new System.Drawing.Point(116, 64);
            this.fUpdateButton.Name = "fUpdateButton";
            this.fUpdateButton.Size = new System.Drawing.Size(115, 23);
            this.fUpdateButton.TabIndex = 3;
            this.fUpdateButton.Text = "INSTALL UPDATE";
            this.fUpdateButton.Click += new System.EventHandler(this.OnInstallUpdateClicked);
            // 
            // fUpdatesLabel
            // 
            this.fUpdatesLabel.AutoSize = true;
            this.fUpdatesLabel.BackColor = System.Drawing.Color.Transparent;
            this.fUpdatesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fUpdatesLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.fUpdatesLabel.Location = new System.Drawing.Point(105, 15);
            this.fUpdatesLabel.Name = "fUpdatesLabel";
            this.fUpdatesLabel.Size = new System.Drawing.Size(132, 15);
            this.fUpdatesLabel.TabIndex = 0;
            this.fUpdatesLabel.Text = "SOFTWARE UPDATES";
            this.fUpdatesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // selectionBg2
            // 
            this.selectionBg2.BackColor = System.Drawing.Color.Transparent;
            this.selectionBg2.Controls.Add(this.fLicenseKeyText);
            this.selectionBg2.Controls.Add(this.fEmailText);
            this.selectionBg2.Controls.Add(this.fBuyDpsButton);
            this.selectionBg2.Controls.Add(this.fBuyDpsLabel);
            this.selectionBg2.Controls.Add(this.fActivateButton);
            this.selectionBg2.Location = new System.Drawing.Point(3, 26);
            this.selectionBg2.Name = "selectionBg2";
            this.selectionBg2.Size = new System.Drawing.Size(354, 206);
            this.selectionBg2.TabIndex = 6;
            // 
            // fLicenseKeyText
            // 
            this.fLicenseKeyText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.fLicenseKeyText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fLicenseKeyText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fLicenseKeyText.ForeColor = System.Drawing.Color.White;
            this.fLicenseKeyText.Location = new System.Drawing.Point(17, 138);
            this.fLicenseKeyText.Name = "fLicenseKeyText";
            this.fLicenseKeyText.Size = new System.Drawing.Size(320, 14);
            this.fLicenseKeyText.TabIndex = 11;
            this.fLicenseKeyText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnActivateKeyPressed);
            // 
            // fEmailText
            // 
            this.fEmailText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.fEmailText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fEmailText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fEmailText.ForeColor = System.Drawing.Color.White;
            this.fEmailText.Location = new System.Drawing.Point(17, 112);
            this.fEmailText.Name = "fEmailText";
            this.fEmailText.Size = new System.Drawing.Size(320, 14);
            this.fEmailText.TabIndex = 10;
            this.fEmailText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnActivateKeyPressed);
            // 
            // fBuyDpsButton
            // 
            this.fBuyDpsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fBuyDpsButton.ForeColor = System.Drawing.Color.White;
            this.fBuyDpsButton.Location = new System.Drawing.Point(124, 12);
            this.fBuyDpsButton.Name = "fBuyDpsButton";
            this.fBuyDpsButton.Size = new System.Drawing.Size(116, 23);
            this.fBuyDpsButton.TabIndex = 9;
            this.fBuyDpsButton.Text = "SUBSCRIBE NOW";
            this.fBuyDpsButton.Click += new System.EventHandler(this.OnBuyDpsClicked);
            // 
            // fBuyDpsLabel
            // 
            this.fBuyDpsLabel.BackColor = System.Drawing.Color.Transparent;
            this.fBuyDpsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fBuyDpsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.fBuyDpsLabel.Location = new System.Drawing.Point(11, 43);
            this.fBuyDpsLabel.Name = "fBuyDpsLabel";
            this.fBuyDpsLabel.Size = new System.Drawing.Size(323, 66);
            this.fBuyDpsLabel.TabIndex = 3;
            this.fBuyDpsLabel.Text = "Enter your email and password or license key. Then click ACTIVATE to unlock Lorsaren DPS.";
            this.fBuyDpsLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // fActivateButton
            // 
            this.fActivateButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fActivateButton.ForeColor = System.Drawing.Color.White;
            this.fActivateButton.Location = new System.Drawing.Point(138, 170);
            this.fActivateButton.Name = "fActivateButton";
            this.fActivateButton.Size = new System.Drawing.Size(72, 23);
            this.fActivateButton.TabIndex = 2;
            this.fActivateButton.Text = "ACTIVATE";
            this.fActivateButton.Click += new System.EventHandler(this.OnActivateClicked);
            // 
            // selectionBg1
            // 
            this.selectionBg1.BackColor = System.Drawing.Color.Transparent;
            this.selectionBg1.Controls.Add(this.fLearnMoreButton);
            this.selectionBg1.Controls.Add(this.fNewsLabel2);
            this.selectionBg1.Controls.Add(this.fNewsLabel);
            this.selectionBg1.Location = new System.Drawing.Point(3, 245);
            this.selectionBg1.Name = "selectionBg1";
            this.selectionBg1.Size = new System.Drawing.Size(354, 139);
            this.selectionBg1.TabIndex = 5;
            // 
            // fLearnMoreButton
            // 
            this.fLearnMoreButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fLearnMoreButton.ForeColor = System.Drawing.Color.White;
            this.fLearnMoreButton.Location = new System.Drawing.Point(127, 103);
            this.fLearnMoreButton.Name = "fLearnMoreButton";
            this.fLearnMoreButton.Size = new System.Drawing.Size(93, 23);
            this.fLearnMoreButton.TabIndex = 4;
            this.fLearnMoreButton.Text = "LEARN MORE";
            this.fLearnMoreButton.Click += new System.EventHandler(this.OnLearnMoreClicked);
            // 
            // fNewsLabel2
            // 
            this.fNewsLabel2.BackColor = System.Drawing.Color.Transparent;
            this.fNewsLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fNewsLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.fNewsLabel2.Location = new System.Drawing.Point(42, 32);
            this.fNewsLabel2.Name = "fNewsLabel2";
            this.fNewsLabel2.Size = new System.Drawing.Size(268, 72);
            this.fNewsLabel2.TabIndex = 3;
            this.fNewsLabel2.Text = "While this software is no longer available for purchase, you may visit the Lorsaren Acoustic Labs website to learn about exciting new products powered by DPS technology.";
            this.fNewsLabel2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // fNewsLabel
            // 
            this.fNewsLabel.BackColor = System.Drawing.Color.Transparent;
            this.fNewsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fNewsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.fNewsLabel.Location = new System.Drawing.Point(16, 7);
            this.fNewsLabel.Name = "fNewsLabel";
            this.fNewsLabel.Size = new System.Drawing.Size(320, 20);
            this.fNewsLabel.TabIndex = 2;
            this.fNewsLabel.Text = "NEWS";
            this.fNewsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ActivationPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.fContactUsButton);
            this.Controls.Add(this.selectionBg3);
            this.Controls.Add(this.selectionBg2);
            this.Controls.Add(this.selectionBg1);
            this.Controls.Add(this.fMessagePict);
            this.DoubleBuffered = true;
            this.Name = "ActivationPage";
            this.Size = new System.Drawing.Size(374, 514);
            ((System.ComponentModel.ISupportInitialize)(this.fMessagePict)).EndInit();
            this.selectionBg3.ResumeLayout(false);
            this.selectionBg3.PerformLayout();
            this.selectionBg2.ResumeLayout(false);
            this.selectionBg2.PerformLayout();
            this.selectionBg1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Custom_Controls.SelectionBg selectionBg1;
        private Custom_Controls.CustomLabel fNewsLabel;
        private Custom_Controls.SelectionBg selectionBg2;
        private Custom_Controls.SelectionBg selectionBg3;
        private Custom_Controls.CustomLabel fUpdatesLabel;
        private CustomButton fUpdateButton;
        private CustomButton fActivateButton;
        private Custom_Controls.CustomLabel fNewsLabel2;
        private Custom_Controls.CustomLabel fUpdateStatusLabel;
        private Custom_Controls.CustomLabel fBuyDpsLabel;
        private CustomButton fLearnMoreButton;
        private CustomButton fContactUsButton;
        private System.Windows.Forms.PictureBox fMessagePict;
        private DPSApp2.Custom_Controls.CustomTextBox fLicenseKeyText;
        private DPSApp2.Custom_Controls.CustomTextBox fEmailText;
        private CustomButton fBuyDpsButton;
    }
}
