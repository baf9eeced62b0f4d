/*
 * Lays out the main page: bass and treble EQ pads, a stereo-width control and a visualizer,
 * skinned from SkinManager. Dragging over a pad or the stereo control with the left button shows
 * its RESET button, and clicking that button resets the control and hides the button. Output
 * changes re-initialize positions in all three controls, stereo changes only in the stereo
 * control, and a new profile runs all three resets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DPSApp2
{
    public partial class HomePage : UserControl
    {
        public HomePage()
        {
            InitializeComponent();
            eqPadHigh.BackgroundImage = SkinManager.Instance.EqPadTrebleBg;
            // Both pads come from the designer with HiBand false, so the treble pad is switched
            // here after InitializeComponent.
            eqPadHigh.HiBand = true;
            eqPadLow.BackgroundImage = SkinManager.Instance.EqPadBassBg;
            eqPadLow.HiBand = false;
            fVisualizer.Enabled = false;
            
            // make the control transparent so we can paint our background image
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            fHomeToolTip.SetToolTip(eqPadLow, DpsToolTips.TTipEqPad);
            fHomeToolTip.SetToolTip(eqPadHigh, DpsToolTips.TTipEqPad);
            fHomeToolTip.SetToolTip(fStereoWideControl, DpsToolTips.TTipStereoWideControl);
            fResetStereoButton.Hide();
            fResetHiButton.Hide();
            fResetLoButton.Hide();
            fStereoWideControl.MouseMove += new MouseEventHandler(fStereoWideControl_MouseMove);
            eqPadHigh.MouseMove += new MouseEventHandler(eqPadHigh_MouseMove);
            eqPadLow.MouseMove += new MouseEventHandler(eqPadLow_MouseMove);
        }

        public void SetSkin()
        {
            fVisualizer.SetSkin();
            // Pads receive their backgrounds directly, while the visualizer, the stereo control
            // and the buttons reskin themselves.
            eqPadHigh.BackgroundImage = SkinManager.Instance.EqPadTrebleBg;
            eqPadLow.BackgroundImage = SkinManager.Instance.EqPadBassBg;
            fStereoWideControl.SetSkin();
            fResetHiButton.SetSkin();
            fResetLoButton.SetSkin();
            fResetStereoButton.SetSkin();
        }

        public void SetVisualizerEnabled(bool enabled)
        {
            fVisualizer.EnableVisualizer = enabled;
        }

        private void eqPadLow_MouseMove(object sender, MouseEventArgs e)
        {
            // Control.MouseButtons is the live button state, so plain hovering, or another button
            // held together with left, leaves RESET hidden; the same test guards the other two
            // handlers.
            if (Control.MouseButtons == MouseButtons.Left)
            {
                fResetLoButton.Show();
            }
        }

        private void eqPadHigh_MouseMove(object sender, MouseEventArgs e)
        {
            if(Control.MouseButtons == MouseButtons.Left)
            {
                fResetHiButton.Show();
            }
        }

        private void fStereoWideControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (Control.MouseButtons == MouseButtons.Left)
            {
                fResetStereoButton.Show();
            }
        }

        public void OnOutputChanged(object sender, EventArgs e)
        {
            fStereoWideControl.InitGainValuePosition();
            eqPadLow.InitValuePositions();
            eqPadHigh.InitValuePositions();
        }

        public void OnStereoChanged(object sender, EventArgs e)
        {
            fStereoWideControl.InitGainValuePosition();
        }

        private void OnResetHiEq(object sender, EventArgs e)
        {
            eqPadHigh.Reset();
            // Stays hidden until the next left-button drag over the treble pad.
            fResetHiButton.Hide();
        }

        private void OnResetLoEq(object sender, EventArgs e)
        {
            eqPadLow.Reset();
            fResetLoButton.Hide();
        }

        private void OnResetStereoWide(object sender, EventArgs e)
        {
            fStereoWideControl.Reset();
            fResetStereoButton.Hide();
        }       

        public void OnNewProfileLoaded(object sender, EventArgs e)
        {
            // Called directly with this and empty args; the handlers use neither, and each also
            // hides its RESET button.
            OnResetStereoWide(this, EventArgs.Empty);
            OnResetHiEq(this, EventArgs.Empty);
            OnResetLoEq(this, EventArgs.Empty);
        }
    }
}
