namespace DPSApp2
{
    partial class InfoForm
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
            this.fInfoText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // fInfoText
            // 
            this.fInfoText.Location = new System.Drawing.Point(0, 0);
            this.fInfoText.Margin = new System.Windows.Forms.Padding(0);
            this.fInfoText.Name = "fInfoText";
            this.fInfoText.Size = new System.Drawing.Size(80, 40);
            this.fInfoText.TabIndex = 0;
            this.fInfoText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // InfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Yellow;
            this.ClientSize = new System.Drawing.Size(80, 40);
            this.ControlBox = false;
            this.Controls.Add(this.fInfoText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximumSize = new System.Drawing.Size(80, 40);
            this.Name = "InfoForm";
            this.Opacity = 0.8;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "InfoForm";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label fInfoText;
    }
}
