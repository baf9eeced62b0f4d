namespace DPSApp2
{
    partial class HomePage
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.fResetStereoButton = new CustomButton();
            this.fResetLoButton = new CustomButton();
            this.fResetHiButton = new CustomButton();
            this.fVisualizer = new DPSApp2.Custom_Controls.VisualizerControl();
            this.fStereoWideControl = new DPSApp2.StereoWideControl();
            this.eqPadLow = new DPSApp2.EQPadControl();
            this.eqPadHigh = new DPSApp2.EQPadControl();
            this.customRadioButton1 = new CustomRadioButton();
            this.SuspendLayout();
            // 
            // fResetStereoButton
            // 
            this.fResetStereoButton.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 9F);
            this.fResetStereoButton.ForeColor = System.Drawing.Color.White;
            this.fResetStereoButton.Location = new System.Drawing.Point(227, 481);
            this.fResetStereoButton.Name = "fResetStereoButton";
            this.fResetStereoButton.Size = new System.Drawing.Size(60, 24);
            this.fResetStereoButton.TabIndex = 23;
            this.fResetStereoButton.Text = "RESET";
            this.fResetStereoButton.Click += new System.EventHandler(this.OnResetStereoWide);
            // 
            // fResetLoButton
            // 
            this.fResetLoButton.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 9F);
            this.fResetLoButton.ForeColor = System.Drawing.Color.White;
            this.fResetLoButton.Location = new System.Drawing.Point(80, 319);
            this.fResetLoButton.Name = "fResetLoButton";
            this.fResetLoButton.Size = new System.Drawing.Size(60, 24);
            this.fResetLoButton.TabIndex = 22;
            this.fResetLoButton.Text = "RESET";
            this.fResetLoButton.Click += new System.EventHandler(this.OnResetLoEq);
            // 
            // fResetHiButton
            // 
            this.fResetHiButton.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 9F);
            this.fResetHiButton.ForeColor = System.Drawing.Color.White;
            this.fResetHiButton.Location = new System.Drawing.Point(222, 319);
            this.fResetHiButton.Name = "fResetHiButton";
            this.fResetHiButton.Size = new System.Drawing.Size(60, 24);
            this.fResetHiButton.TabIndex = 21;
            this.fResetHiButton.Text = "RESET";
            this.fResetHiButton.Click += new System.EventHandler(this.OnResetHiEq);
            // 
            // fVisualizer
            // 
            this.fVisualizer.BackColor = System.Drawing.Color.Transparent;
            this.fVisualizer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fVisualizer.Location = new System.Drawing.Point(13, 30);
            this.fVisualizer.Name = "fVisualizer";
            this.fVisualizer.Size = new System.Drawing.Size(324, 160);
            this.fVisualizer.TabIndex = 17;
            // 
            // fStereoWideControl
            // 
            this.fStereoWideControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.fStereoWideControl.BackColor = System.Drawing.Color.Transparent;
            this.fStereoWideControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fStereoWideControl.Location = new System.Drawing.Point(13, 350);
            this.fStereoWideControl.Margin = new System.Windows.Forms.Padding(0);
            this.fStereoWideControl.Name = "fStereoWideControl";
            this.fStereoWideControl.Size = new System.Drawing.Size(326, 128);
            this.fStereoWideControl.TabIndex = 5;
            // 
            // eqPadLow
            // 
            this.eqPadLow.BackColor = System.Drawing.Color.Transparent;
            this.eqPadLow.HiBand = false;
            this.eqPadLow.Location = new System.Drawing.Point(61, 218);
            this.eqPadLow.Margin = new System.Windows.Forms.Padding(0);
            this.eqPadLow.Name = "eqPadLow";
            this.eqPadLow.Size = new System.Drawing.Size(94, 94);
            this.eqPadLow.TabIndex = 4;
            // 
            // eqPadHigh
            // 
            this.eqPadHigh.BackColor = System.Drawing.Color.Transparent;
            this.eqPadHigh.HiBand = false;
            this.eqPadHigh.Location = new System.Drawing.Point(202, 218);
            this.eqPadHigh.Margin = new System.Windows.Forms.Padding(0);
            this.eqPadHigh.Name = "eqPadHigh";
            this.eqPadHigh.Size = new System.Drawing.Size(94, 94);
            this.eqPadHigh.TabIndex = 2;
            // 
            // customRadioButton1
            // 
            this.customRadioButton1.AutoSize = true;
            this.customRadioButton1.BackColor = System.Drawing.Color.Transparent;
            this.customRadioButton1.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 8F);
            this.customRadioButton1.ForeColor = System.Drawing.Color.White;
            this.customRadioButton1.Location = new System.Drawing.Point(31, 235);
            this.customRadioButton1.Name = "customRadioButton1";
            this.customRadioButton1.Size = new System.Drawing.Size(124, 17);
            this.customRadioButton1.TabIndex = 6;
            this.customRadioButton1.TabStop = true;
            this.customRadioButton1.Text = "customRadioButton1";
            this.customRadioButton1.UseVisualStyleBackColor = false;
            // 
            // HomePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.fResetStereoButton);
            this.Controls.Add(this.fResetLoButton);
            this.Controls.Add(this.fResetHiButton);
            this.Controls.Add(this.fVisualizer);
            this.Controls.Add(this.fStereoWideControl);
            this.Controls.Add(this.eqPadLow);
            this.Controls.Add(this.eqPadHigh);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HomePage";
            this.Size = new System.Drawing.Size(374, 514);
            this.ResumeLayout(false);

        }
        #endregion

        private EQPadControl eqPadHigh;
        private EQPadControl eqPadLow;
        private StereoWideControl fStereoWideControl;
        private CustomRadioButton customRadioButton1;
        private DPSApp2.Custom_Controls.VisualizerControl fVisualizer;
        public System.Windows.Forms.ToolTip fHomeToolTip = new System.Windows.Forms.ToolTip();
        private CustomButton fResetHiButton;
        private CustomButton fResetLoButton;
        private CustomButton fResetStereoButton;
    }
}
