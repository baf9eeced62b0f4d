/*
 * Turns a square pad into an EQ control for one band. The bullet's vertical position picks a gain
 * index, and its horizontal position picks a frequency index within the low or high band chosen by
 * HiBand. On load and on Reset, the stored or default indices become a bullet position. Each press
 * or drag turns the position back into indices, sends them to DPSDriverManager and stores them in
 * the settings. A floating info window follows the pointer during a drag and shows the current
 * frequency and gain.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DPSApp2
{
  public class EQPadControl : UserControl
  {
    #region Private Constants

    /// <summary>
    /// Gain indices 4 to 44 select GainArray entries from -10.0 dB to +10.0 dB; the default 24 is
    /// 0.0 dB.
    /// </summary>
    private static int fGainMin = 4;
    private static int fGainMax = 44;
    private static int fGainDefault = 24;

    /// <summary>
    /// The low band covers FcArray indices 0 to 29 (28 Hz to 800 Hz) and the high band covers 30 to
    /// 57 (900 Hz to 20 kHz); the defaults are 160 Hz and 4.5 kHz.
    /// </summary>
    private static int fFcLoMin = 0;
    private static int fFcLoMax = 29;
    private static int fFcLoDefault = 15;

    private static int fFcHiMin = 30;
    private static int fFcHiMax = 57;
    private static int fFcHiDefault = 44;

    private static int fBulletHalfSize = 15;

    #endregion

    #region Private Fields

        // Bullet
    private PointF fBulletCurPos;
    /// <summary>
    /// Holds the pointer position at the previous drag event; OnMouseMove moves the bullet by the
    /// difference and then advances this point.
    /// </summary>
    private PointF fMouseDownPt;

        private SolidBrush fFillBrush = new SolidBrush(SkinManager.Instance.SkinFonts.EqPadDotColor);
        private InfoForm fInfo = new InfoForm();

    private System.ComponentModel.IContainer components;


    private bool fIsMouseDown;
    private bool fHiBand;

        #endregion

        #region Public Properties

        /// <summary>
        /// Every index and position conversion reads this flag, so it has to be set before OnLoad,
        /// or InitValuePositions called again afterwards, for the bullet to match the band.
        /// </summary>
        public bool HiBand
    {
        get { return fHiBand; }
        set { fHiBand = value; }
    }

    #endregion

    #region Construction and Initialization

    public EQPadControl()
    {
      InitializeComponent();
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // In the designer the method stops here, before any settings, driver or info window calls.
      if (this.DesignMode)
        return;

      // Stretch background image
      BackgroundImageLayout = ImageLayout.Stretch;

      // Set Initial Position
      InitValuePositions();

      // Leaves the info window created but hidden; OnMouseDown shows it and OnMouseUp hides it.
      fInfo.Show();
      fInfo.Hide();
    }

    public void InitValuePositions()
    {
      // Band 1 is the high band and band 0 the low band, here and in the driver and settings calls
      // below.
      int gIdx = Properties.Settings.Default.GetCurrentGainIdx(HiBand ? 1 : 0);
      float gainPosY = PositionForGainIdx(gIdx);

      int fIdx = Properties.Settings.Default.GetCurrentFcIdx(HiBand ? 1 : 0);
      float fcPosX = PositionForFcIdx(fIdx);

      fBulletCurPos = new PointF(fcPosX, gainPosY);
      Refresh();
      UpdateDpsEqSettings();
    }

    public void Reset()
    {
      float gainPosY = PositionForGainIdx(fGainDefault);

      float fcPosX = PositionForFcIdx(HiBand ? fFcHiDefault : fFcLoDefault);

      fBulletCurPos = new PointF(fcPosX, gainPosY);
      Refresh();
      UpdateDpsEqSettings();
      SaveSettings();
    }

    #endregion

    #region Private Members

    private RectangleF GetCurrentBulletRect()
    {
      return new RectangleF(fBulletCurPos.X - fBulletHalfSize,
                            fBulletCurPos.Y - fBulletHalfSize,
                            fBulletHalfSize * 2, fBulletHalfSize * 2);
    }

    private float PositionForGainIdx(Int32 gIdx)
    {
      float totalSteps = (fGainMax - fGainMin);

      // Maps gain index to the middle of its step, with the top at max gain, so that the truncation
      // in GetCurrentGainIndex gives the index back. Example with Height 94: index 24 gives 94 -
      // 94*20.5/40 ≈ 45.8.
      return (Height - Height * (gIdx - fGainMin + 0.5f) / totalSteps);
    }

    private Int32 GetCurrentGainIndex()
    {
      float totalSteps = fGainMax - fGainMin;

      // This is the inverse of PositionForGainIdx, with truncation. With the bullet clamped to 0
      // to Height-1, the result stays in 4 to 44: for example, Y 0 gives 44, and Y 93 of 94 gives
      // 4.
      return (Int32)(((double)(Height - fBulletCurPos.Y) / Height) * totalSteps + fGainMin);
    }

    private float PositionForFcIdx(Int32 fIdx)
    {
      // GetCurrentFcIndex adds half a step to this position, so its truncation returns the same
      // index. Example low band, Width 94: index 15 gives 15*94/29 ≈ 48.6.
      float minPosInSteps = (HiBand ? fFcHiMin : fFcLoMin);

      float totalSteps = HiBand ? (fFcHiMax - fFcHiMin) : (fFcLoMax - fFcLoMin);

      return ((fIdx - minPosInSteps) * Width / totalSteps);
    }

    private Int32 GetCurrentFcIndex()
    {
      double minPosInSteps = (HiBand ? fFcHiMin : fFcLoMin) + 0.5;

      double totalSteps = HiBand ? (fFcHiMax - fFcHiMin) : (fFcLoMax - fFcLoMin);

      // A clamped X of 0 to Width-1 keeps the result inside the band. For example, in the high
      // band with Width 94, X 93 gives 93/94*27+30.5 ≈ 57.2, which truncates to 57.
      return (Int32)((fBulletCurPos.X / Width) * totalSteps + minPosInSteps);
    }

    private void UpdateDpsEqSettings()
    {
      Int32 gIdx = GetCurrentGainIndex();
      Int32 fIdx = GetCurrentFcIndex();

      if (HiBand)
      {
        DPSDriverManager.Instance.DPSSetGainForBand(1, gIdx);
        DPSDriverManager.Instance.DPSSetFcForBand(1, fIdx);
      }
      else
      {
        DPSDriverManager.Instance.DPSSetGainForBand(0, gIdx);
        DPSDriverManager.Instance.DPSSetFcForBand(0, fIdx);
      }
    }

    private void SaveSettings()
    {
      Int32 gIdx = GetCurrentGainIndex();
      Int32 fIdx = GetCurrentFcIndex();

      if (HiBand)
      {
        Properties.Settings.Default.SetCurrentGainIdx(1, gIdx);
        Properties.Settings.Default.SetCurrentFcIdx(1, fIdx);
      }
      else
      {
        Properties.Settings.Default.SetCurrentGainIdx(0, gIdx);
        Properties.Settings.Default.SetCurrentFcIdx(0, fIdx);
      }
    }

    private void SetInfoLocation()
    {
      int gIdx = GetCurrentGainIndex();

      // Builds text such as "Freq: 160 Hz" and "Gain: 0.0 dB" on two lines.
      string gStr = DPSDefines.getGDbString(DPSDefines.GainArray[gIdx]);

      string fStr = DPSDefines.getFHzString(GetCurrentFcIndex());

      fInfo.InfoText = "Freq: " + fStr + "\nGain: " + gStr;

      // Y
      Point screenCoord = new Point(Control.MousePosition.X,
                                  Control.MousePosition.Y);

      // Lifts the window by its own height, so its bottom-left corner sits at the pointer.
      screenCoord.Y -= fInfo.Height;

      fInfo.Location = screenCoord;
    }

    #endregion

    #region Event Handlers

    private void OnPaint(object sender, PaintEventArgs e)
    {
      e.Graphics.DrawImage(SkinManager.Instance.EqPadBall, GetCurrentBulletRect());
    }

    private void OnMouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        // Confines the pointer to the pad's screen rectangle for the drag; OnMouseUp releases it
        // by setting an empty rectangle.
        Cursor.Clip = this.Parent.RectangleToScreen(this.Bounds);
        fMouseDownPt = new Point(e.X, e.Y);
        fBulletCurPos = e.Location;
        fIsMouseDown = true;

        SetInfoLocation();
        fInfo.Show();
        // The bullet jumps to the press, so the band follows it even when the mouse never moves.
        UpdateDpsEqSettings();
        SaveSettings();
        Refresh();
      }
    }

    private void OnMouseMove(object sender, MouseEventArgs e)
    {
      if (fIsMouseDown)
      {
        PointF diff = new PointF(e.X - fMouseDownPt.X,
                         e.Y - fMouseDownPt.Y);

        fBulletCurPos.X += diff.X;
        fBulletCurPos.Y += diff.Y;

        // Clamped to 0 to Width-1 and 0 to Height-1 so that both index conversions stay within
        // their ranges.
        fBulletCurPos.X = Math.Max(fBulletCurPos.X, 0);
        fBulletCurPos.X = Math.Min(fBulletCurPos.X, Width - 1);

        fBulletCurPos.Y = Math.Max(fBulletCurPos.Y, 0);
        fBulletCurPos.Y = Math.Min(fBulletCurPos.Y, Height - 1);

        fMouseDownPt = e.Location;

        SetInfoLocation();
        UpdateDpsEqSettings();
        SaveSettings();

        Refresh();
      }
    }

    private void OnMouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        fIsMouseDown = false;
        fInfo.Hide();
        Cursor.Clip = new Rectangle();
      }
    }
    #endregion

        protected override void Dispose(bool disposing)
        {
            // The brush is released on both the disposing and the finalizer path; the info window
            // and components are released only when disposing.
            if (fFillBrush != null)
            {
                fFillBrush.Dispose();
                fFillBrush = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                fInfo.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "EQPadControl";
            this.Size = new System.Drawing.Size(94, 94);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.ResumeLayout(false);
        }
    }
}
