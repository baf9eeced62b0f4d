/*
 * A fixed-size modal dialog that asks before a profile is removed and offers a "don't show again"
 * box that the caller reads through DontShowAgain after the dialog closes. Each button only sets
 * DialogResult, and setting DialogResult is what closes a form shown with ShowDialog.
 */
using System;
using System.Windows.Forms;
using DPSApp2.Custom_Controls;

namespace DPSApp2
{
    /// <summary>
    /// Asks before a profile is removed from an output type's list; OK answers DialogResult.OK.
    /// </summary>
    public class RemoveProfileAlert : Form
    {
        private System.ComponentModel.IContainer components = null;
        private CustomLabel fQuestionLabel;
        private CheckBox fDontShowCheck;
        private CustomButton fOkButton;
        private CustomButton fCancelButton;

        public RemoveProfileAlert()
        {
            InitializeComponent();
            // The skin is applied after InitializeComponent, so its background color and the
            // checkbox's font and color replace the values the designer code set.
            BackColor = SkinManager.Instance.SkinFonts.MainBgColor;
            fDontShowCheck.Font = SkinManager.Instance.SkinFonts.LabelFont;
            fDontShowCheck.ForeColor = SkinManager.Instance.SkinFonts.LabelFontColor;
        }

        public bool DontShowAgain
        {
            get { return fDontShowCheck.Checked; }
        }

        private void OnOkClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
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
            this.fQuestionLabel = new DPSApp2.Custom_Controls.CustomLabel();
            this.fDontShowCheck = new System.Windows.Forms.CheckBox();
            this.fOkButton = new DPSApp2.CustomButton();
            this.fCancelButton = new DPSApp2.CustomButton();
            this.SuspendLayout();
            // 
            // fQuestionLabel
            // 
            this.fQuestionLabel.Location = new System.Drawing.Point(12, 12);
            this.fQuestionLabel.Name = "fQuestionLabel";
            this.fQuestionLabel.Size = new System.Drawing.Size(286, 40);
            this.fQuestionLabel.Text = "Remove this profile from the list? You can add it again on the Profiles page.";
            // 
            // fDontShowCheck
            // 
            this.fDontShowCheck.AutoSize = true;
            this.fDontShowCheck.Location = new System.Drawing.Point(15, 60);
            this.fDontShowCheck.Name = "fDontShowCheck";
            this.fDontShowCheck.TabIndex = 0;
            this.fDontShowCheck.Text = "Don't show this again";
            // 
            // fOkButton
            // 
            this.fOkButton.Location = new System.Drawing.Point(150, 90);
            this.fOkButton.Name = "fOkButton";
            this.fOkButton.Size = new System.Drawing.Size(60, 24);
            this.fOkButton.TabIndex = 1;
            this.fOkButton.Text = "OK";
            this.fOkButton.Click += new System.EventHandler(this.OnOkClicked);
            // 
            // fCancelButton
            // 
            this.fCancelButton.Location = new System.Drawing.Point(220, 90);
            this.fCancelButton.Name = "fCancelButton";
            this.fCancelButton.Size = new System.Drawing.Size(60, 24);
            this.fCancelButton.TabIndex = 2;
            this.fCancelButton.Text = "CANCEL";
            this.fCancelButton.Click += new System.EventHandler(this.OnCancelClicked);
            // 
            // RemoveProfileAlert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(310, 126);
            this.Controls.Add(this.fQuestionLabel);
            this.Controls.Add(this.fDontShowCheck);
            this.Controls.Add(this.fOkButton);
            this.Controls.Add(this.fCancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RemoveProfileAlert";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Remove Profile";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
