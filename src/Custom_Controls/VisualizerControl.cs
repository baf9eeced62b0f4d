/*
 * Draws a live bar graph of analyzer levels read from the driver, over a skinned background image.
 * Turning EnableVisualizer on enables the analyzer in the driver and starts a thread-pool timer
 * that ticks every 50 ms. Each tick fills the shared rtaVals array, sets fNumBars and fBarWidth,
 * and posts a repaint to the UI thread, where OnPaint turns each value into decibels and scales it
 * to the control height. Turning it off stops the timer, zeroes the values and the bar count, and
 * repaints. VisualizerUtils holds separate magnitude and decibel helpers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using DPSApp2.Properties;
using Timer = System.Threading.Timer;

namespace DPSApp2.Custom_Controls
{
    public class VisualizerControl : UserControl
    {
        private Timer fMetersTimer;
        /// <summary>
        /// Buffer the driver fills on the timer thread while OnPaint reads it on the UI thread; its
        /// 40 slots are all the space the driver is given.
        /// </summary>
        private readonly float[] rtaVals = new float[40];
        private int fBarSpace = 1, fNumBars;
        /// <summary>
        /// fDbsMax defaults to 0, so bars span -100 dB (empty) to 0 dB (full height).
        /// </summary>
        private float fBarWidth, fDbsMin = -100f, fDbsMax;
        private HatchBrush fFillBrush = new HatchBrush(HatchStyle.DarkHorizontal, SkinManager.Instance.SkinFonts.VisualizerColor,
                                                       Color.Transparent);
        private static int fMetersPeriod = 50;
        private IContainer components = null;
        private bool fEnableVisualizer = true;

        public VisualizerControl()
        {
            InitializeComponent();

            BackgroundImageLayout = ImageLayout.Stretch;

            DoubleBuffered = true;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }

        /// <summary>
        /// The setting is applied first and then bound, so later changes to VisualizerEnabled start
        /// or stop the timer through the EnableVisualizer setter.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            try
            {
                BackgroundImage = SkinManager.Instance.VisualizerBackground;
                EnableVisualizer = Settings.Default.VisualizerEnabled;
                DataBindings.Add("EnableVisualizer", Settings.Default, "VisualizerEnabled");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public void SetSkin()
        {
            BackgroundImage = SkinManager.Instance.VisualizerBackground;
            // The old brush is disposed before it is replaced, so each skin change releases its
            // GDI handle.
            fFillBrush.Dispose();
            fFillBrush = new HatchBrush(HatchStyle.DarkHorizontal, SkinManager.Instance.SkinFonts.VisualizerColor,
                                                       Color.Transparent);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            for (int i = 0; i < fNumBars; i++)
            {
                // The value is treated as power: 10·log10 gives dB, which is then mapped linearly
                // from fDbsMin..fDbsMax onto 0..Height. For example, 0.01 gives -20 dB, which is
                // (-20+100)/100 = 0.8 of Height; a value of 1 fills the height.
                float barHeight = ((10f * (float)Math.Log10(rtaVals[i])) - fDbsMin) / (fDbsMax - fDbsMin) * Height;
                // The bar's left edge: two gaps from the left, then one gap between bars.
                float barLeft = (fBarWidth + fBarSpace) * i + fBarSpace * 2;
                // Bars grow upward from the bottom edge, so the top sits at Height - barHeight.
                e.Graphics.FillRectangle(fFillBrush, barLeft, Height - barHeight, fBarWidth, barHeight);
            }
        }

        public bool EnableVisualizer
        {
            get { return fEnableVisualizer; }
            set
            {
                fEnableVisualizer = value;
                if (value)
                {
                    DPSDriverManager.DPSDriverLib_SetRtaEnabled(true);
                    // The null check keeps repeated true assignments from starting a second timer.
                    // A due time of 0 makes the first read happen at once.
                    if (fMetersTimer == null)
                    {
                        fMetersTimer = new Timer(GetRtaVals, null, 0, fMetersPeriod);
                    }
                }
                else
                {
                    DPSDriverManager.DPSDriverLib_SetRtaEnabled(false);
                    if (fMetersTimer != null)
                    {
                        fMetersTimer.Dispose();
                        fMetersTimer = null;
                    }
                    BackgroundImage = SkinManager.Instance.VisualizerBackground;
                    for (int i = 0; i < rtaVals.Length; i++)
                    {
                        rtaVals[i] = 0;
                    }
                    // With fNumBars at 0, OnPaint draws nothing, so the zeroed values never reach
                    // Log10 of zero.
                    fNumBars = 0;
                    // Refresh repaints at once, so the cleared bars show before the setter
                    // returns.
                    Refresh();
                }
            }
        }
        private void GetRtaVals(object arg)
        {
            // In the designer the driver is not queried and no repaint is scheduled.
            if (DesignUtils.IsInDesignMode(this))
                return;

            // The driver's return value is the bar count. A result of 0 or less leaves the last
            // width in place and skips the repaint.
            fNumBars = DPSDriverManager.DPSDriverLib_GetRtaValues(rtaVals);
            if (fNumBars > 0)
            {
                // fNumBars + 3 gaps are reserved: two on the left, fNumBars - 1 between bars, and
                // two on the right. For example, Width 203 with 40 bars and gap 1 gives (203 - 43)
                // / 40 = 4.
                fBarWidth = (Width - (fBarSpace * (fNumBars + 3f))) / fNumBars;
                // The timer fires off the UI thread, so the repaint goes through BeginInvoke,
                // which does not hold the pool thread while the UI thread is busy. A callback
                // still running when the control is disposed drops its repaint.
                if (InvokeRequired)
                {
                    try
                    {
                        BeginInvoke(new MethodInvoker(() => { Refresh(); }));
                    }
                    catch (InvalidOperationException) { }
                }
                else
                {
                    Refresh();
                }
            }
        }

        /// <summary>
        /// The brush and timer are released whether or not disposing is true, which stops further
        /// ticks.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (fFillBrush != null)
            {
                fFillBrush.Dispose();
                fFillBrush = null;
            }
            if (fMetersTimer != null)
            {
                fMetersTimer.Dispose();
                fMetersTimer = null;
            }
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

    }

    internal class VisualizerUtils
    {
        public static double MagSquared(double re, double im)
        {
            return re * re + im * im;
        }

        public static double Decibels(double re, double im)
        {
            // A zero input returns 0 instead of Log10(0), which is negative infinity. Otherwise,
            // re = 3 and im = 4 give 10·log10(25) ≈ 13.98 dB.
            if (re != 0 || im != 0)
            {
                return 10.0 * Math.Log10(MagSquared(re, im));
            }
            return 0;
        }
    }
}
