/*
 * Shows a borderless popup with a profile picture, name and description, and keeps it out of the
 * taskbar. Its three public properties read and write the underlying controls directly.
 * ShowWithoutActivation makes showing it leave focus on the current window. Its StartPosition is
 * Manual, so whoever shows it must set its location.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using DPSApp2.Custom_Controls;
using DPSApp2.Properties;

namespace DPSApp2
{
    public class ProfileInfoForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox fProfileImg;
        private CustomLabel fProfileName;
        private CustomLabel fProfileInfo;

        public ProfileInfoForm()
        {
            InitializeComponent();
            BackColor = SkinManager.Instance.SkinFonts.MainBgColor;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// These properties have no backing fields; values live only in the controls.
        /// </summary>
        public Image ProfileImg { get { return fProfileImg.Image; } set { fProfileImg.Image = value; } }
        public string ProfileName { get { return fProfileName.Text; } set { fProfileName.Text = value; } }
        public string ProfileInfo { get { return fProfileInfo.Text; } set { fProfileInfo.Text = value; } }
        /// <summary>
        /// Returning true keeps keyboard focus where it was when the popup appears.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.fProfileImg = new System.Windows.Forms.PictureBox();
            this.fProfileInfo = new DPSApp2.Custom_Controls.CustomLabel();
            this.fProfileName = new DPSApp2.Custom_Controls.CustomLabel();
            ((System.ComponentModel.ISupportInitialize)(this.fProfileImg)).BeginInit();
            this.SuspendLayout();
            // 
            // fProfileImg
            // 
            this.fProfileImg.Location = new System.Drawing.Point(72, 12);
            this.fProfileImg.Name = "fProfileImg";
            this.fProfileImg.Size = new System.Drawing.Size(91, 91);
            this.fProfileImg.TabIndex = 0;
            this.fProfileImg.TabStop = false;
            // 
            // fProfileInfo
            // 
            this.fProfileInfo.BackColor = System.Drawing.Color.Transparent;
            this.fProfileInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fProfileInfo.ForeColor = System.Drawing.Color.White;
            this.fProfileInfo.Location = new System.Drawing.Point(12, 142);
            this.fProfileInfo.Name = "fProfileInfo";
            this.fProfileInfo.Size = new System.Drawing.Size(210, 45);
            this.fProfileInfo.TabIndex = 2;
            this.fProfileInfo.Text = "Profile Information";
            this.fProfileInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // fProfileName
            // 
            this.fProfileName.BackColor = System.Drawing.Color.Transparent;
            this.fProfileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fProfileName.ForeColor = System.Drawing.Color.White;
            this.fProfileName.Location = new System.Drawing.Point(12, 116);
            this.fProfileName.Name = "fProfileName";
            this.fProfileName.Size = new System.Drawing.Size(210, 18);
            this.fProfileName.TabIndex = 1;
            this.fProfileName.Text = "Profile Name";
            this.fProfileName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ProfileInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 196);
            this.Controls.Add(this.fProfileInfo);
            this.Controls.Add(this.fProfileName);
            this.Controls.Add(this.fProfileImg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ProfileInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ProfileInfoForm";
            ((System.ComponentModel.ISupportInitialize)(this.fProfileImg)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
