/*
 * Draws two mirror-image bullets over a skin background and lets the user drag them apart or
 * together to set stereo widening. Dragging either bullet moves both symmetrically. The left
 * bullet's position becomes a gain, or under headphone output is snapped to one of five headphone
 * values; the result is sent to DPSDriverManager and stored in the settings. SetBulletPositions
 * alone turns a gain into drawn positions, and Reset, InitGainValuePosition and each drag step all
 * go through it. OnCreateControl must load the bullet image first, since half its width sets every
 * margin.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DPSApp2
{
	public class StereoWideControl : UserControl
	{
		static float kDisabledStereoGain = 1f;
		static float kStereoGainMin = 1f;
		static float kStereoGainMax = 3.981072f;
		static float kOneFifthStereoRange = (kStereoGainMax - kStereoGainMin) / 5f;

		Image fBulletImg;
		float fBulletHalfSize;
		PointF fLeftBulletCurPos, fRightBulletCurPos;
		/// <summary>
		/// Cur positions are the bullet centres being dragged; Draw positions are where the bullets
		/// are painted, recomputed from the gain on each step.
		/// </summary>
		PointF fLeftBulletDrawPos, fRightBulletDrawPos;
		PointF fMouseDownPt;
		bool fIsMouseDown = false;
		bool fIsDraggingRight = false;
		
		// Each headphone number corresponds to a bullet value
		const int kHeadphone0 = 2;
		/// <summary>
		/// Listed from the innermost to the outermost bullet step; the values themselves are not in
		/// step order.
		/// </summary>
		const int kHeadphone1 = 0;
		const int kHeadphone2 = 1;
		const int kHeadphone3 = 5;
		const int kHeadphone4 = 6;

		IContainer components = null;
		
		public StereoWideControl()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Applies the stored default for the current mode to the bullets, then the driver, then
		/// the current setting; Enabled is left unchanged.
		/// </summary>
		public void Reset()
        {
			float gain = Properties.Settings.Default.GetCurrentStereoWideDefault();
			SetBulletPositions(gain);			
            DPSDriverManager.Instance.DPSSetStereoWidenGain(gain);
            Properties.Settings.Default.SetCurrentStereoWideIdx(gain);
        }
		
		RectangleF GetCurrentBulletRect(PointF pos)
		{
			return new RectangleF(pos.X - fBulletHalfSize, pos.Y - fBulletHalfSize,
			                      fBulletImg.Width, fBulletImg.Height);
		}
		
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// Any exception, such as a null bullet image from GetImage, abandons the remaining
			// steps, so InitGainValuePosition does not run and no gain is sent from here.
			try
            {
				BackgroundImageLayout = ImageLayout.Stretch;
				BackgroundImage = SkinManager.Instance.StereoWidenBackground;
				fBulletImg = SkinManager.Instance.StereoWidenControl;
				fBulletHalfSize = fBulletImg.Width / 2f;
				InitGainValuePosition();
			}
			catch (Exception)
			{
			}
		}
		
		public void SetSkin()
		{
			// The old skin's images keep their files open until they are disposed.
			Image oldBackground = BackgroundImage, oldBullet = fBulletImg;
			BackgroundImage = SkinManager.Instance.StereoWidenBackground;
			fBulletImg = SkinManager.Instance.StereoWidenControl;
			if (oldBackground != null)
				oldBackground.Dispose();
			if (oldBullet != null)
				oldBullet.Dispose();
		}
		
		/// <summary>
		/// leftOffset is how far each bullet moves outward from its innermost place. With headphone
		/// output the gain is a headphone mode value truncated to int, and an unknown value lands on
		/// the outermost step. Otherwise the gain maps linearly: at Width 333 and half
		/// size 10, gain 1 gives offset 0 and gain 3.981072 gives 166.5 - 20 = 146.
		/// </summary>
		protected void SetBulletPositions(float gain)
		{
			int leftOffset = 0;
			// Spacing of the headphone steps, where Width / 2 is integer division: at Width 333
			// and half size 10 this is (166 - 15) / 4 = 37.75.
			float deltaLeftOffset = (Width / 2 - 1.5f * fBulletHalfSize) / 4;
			if (Properties.Settings.Default.OutputType == (int)Properties.Settings.OutputTypes.Headphones)
            {
				switch ((int)gain)
				{
					// A negative offset: at half size 10 it is -9, which draws each bullet 9
					// pixels inward of the innermost linear place.
					case kHeadphone0:
						leftOffset = (int)(-fBulletHalfSize / 2 - 4);
						break;
					
					// Same example: step 1 gives (int)32.75 = 32, step 2 gives 70, step 3 gives
					// 108, and the outermost case gives 144.
					case kHeadphone1:
						leftOffset = (int)(deltaLeftOffset - 0.5f * fBulletHalfSize);
						break;
					
					case kHeadphone2:
						leftOffset = (int)(2 * deltaLeftOffset - 0.5f * fBulletHalfSize);
						break;
					
					case kHeadphone3:
						leftOffset = (int)(3 * deltaLeftOffset - 0.5f * fBulletHalfSize);
						break;
					
					case kHeadphone4:
					// Any value other than the five listed, such as 3, lands here.
					default:
						leftOffset = (int)(Width / 2.0 - 2 * fBulletHalfSize - 2);
						break;
				}
			}
			else
            {
				leftOffset = (int)(((gain - kStereoGainMin) / (kStereoGainMax - kStereoGainMin)) * (Width / 2.0 - 2 * fBulletHalfSize));
			}
			
	        // The bullets sit symmetrically about the centre: offset 0 at Width 333, Height 169
	        // and half size 10 puts their centres at X 156.5 and 176.5, Y 84.5.
	        fLeftBulletDrawPos = new PointF(Width / 2f - fBulletHalfSize - leftOffset, Height / 2f);
	        fRightBulletDrawPos = new PointF(Width / 2f + fBulletHalfSize + leftOffset, Height / 2f);
	        Refresh();
		}
		
		/// <summary>
		/// With stereo widening off, the control is disabled and the driver still receives gain 1;
		/// under headphone output, SetBulletPositions reads that 1 as kHeadphone2.
		/// </summary>
		public void InitGainValuePosition()
		{
			float gain = kDisabledStereoGain;
			Enabled = false;
			if (Properties.Settings.Default.GetCurrentStereoWideOn())
			{
				gain = Properties.Settings.Default.GetCurrentStereoWideIdx();
				Enabled = true;
			}
			
			SetBulletPositions(gain);
			DPSDriverManager.Instance.DPSSetStereoWidenGain(gain);
		}
		
		void OnPaint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			
			// Without a bullet image (missing from the skin) only the background shows.
			if (fBulletImg != null)
			{
				g.DrawImage(fBulletImg, GetCurrentBulletRect(fLeftBulletDrawPos));
				g.DrawImage(fBulletImg, GetCurrentBulletRect(fRightBulletDrawPos));
			}
						
			if (!Enabled)
			{
				Brush fade = new SolidBrush(Color.FromArgb(150, Color.Black));
				g.FillRectangle(fade, DisplayRectangle);
				fade.Dispose();
			}
		}
		
		void OnMouseDown(object sender, MouseEventArgs e)
		{
			// Only a left press, with a bullet image present and widening on, can start a drag;
			// the drawn positions seed the drag positions.
			if (e.Button == MouseButtons.Left && fBulletImg != null &&
                    Properties.Settings.Default.GetCurrentStereoWideOn() == true)
			{
				fMouseDownPt = new PointF(e.X, e.Y);
				fLeftBulletCurPos = fLeftBulletDrawPos;
				fRightBulletCurPos = fRightBulletDrawPos;
			
				// The left rectangle is tested first, so where the two overlap, as at the
				// innermost headphone step, the left bullet is taken.
				if(GetCurrentBulletRect(fLeftBulletCurPos).Contains(e.Location))
				{
					fIsDraggingRight = false;
					fIsMouseDown = true;
				}
				else if(GetCurrentBulletRect(fRightBulletCurPos).Contains(e.Location))
				{
					fIsDraggingRight = true;
					fIsMouseDown = true;
				}
			}
		}
		
		void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (fIsMouseDown == true &&
                    Properties.Settings.Default.GetCurrentStereoWideOn() == true)
            {
				// Flipping the sign for the right bullet makes both bullets move outward together:
				// dragging the right one 5 pixels right moves the left one 5 pixels left.
				float deltaX = e.X - fMouseDownPt.X;
				
				if (fIsDraggingRight)
					deltaX = -deltaX;

				fLeftBulletCurPos.X += deltaX;
				fRightBulletCurPos.X -= deltaX;

				// prevent bullets from going past each other or past the edge of the control
				fLeftBulletCurPos.X = Math.Max(fLeftBulletCurPos.X, fBulletHalfSize);
				fLeftBulletCurPos.X = Math.Min(fLeftBulletCurPos.X, Width / 2f - fBulletHalfSize - 0.5f);

				fRightBulletCurPos.X = Math.Max(fRightBulletCurPos.X, Width / 2f + fBulletHalfSize);
				fRightBulletCurPos.X = Math.Min(fRightBulletCurPos.X, Width - fBulletHalfSize - 0.5f);

				// Update Redraw bullets
				fMouseDownPt = e.Location;
		
		       	// The gain comes from the left drag position only: at Width 333 and half size 10,
		       	// X 10 gives 3.981072 and X 156 gives about 1.010.
		       	float newGain = (float)(kStereoGainMax - ((fLeftBulletCurPos.X - fBulletHalfSize) * (kStereoGainMax - kStereoGainMin) / (Width / 2.0 - 2 * fBulletHalfSize)));
				
				if (Properties.Settings.Default.OutputType == (int)Properties.Settings.OutputTypes.Headphones)
                {
					// Five equal bands of about 0.596 each, with thresholds near 1.596, 2.192,
					// 2.789 and 3.385.
					if (newGain > kStereoGainMin + 4 * kOneFifthStereoRange)
						newGain = kHeadphone4;
					else if (newGain > kStereoGainMin + 3 * kOneFifthStereoRange)
						newGain = kHeadphone3;
					else if (newGain > kStereoGainMin + 2 * kOneFifthStereoRange)
						newGain = kHeadphone2;
					else if (newGain > kStereoGainMin + 1 * kOneFifthStereoRange)
						newGain = kHeadphone1;
					else
						newGain = kHeadphone0;
				}
				
				// Under headphone output the drawn bullets jump to the chosen step while the drag
				// positions keep moving continuously, so pointer travel, not the snapped picture,
				// decides when a band is crossed.
				SetBulletPositions(newGain);
				Console.WriteLine("gain: " + newGain.ToString());
		        // Driver and setting are updated on every move event during a drag, not only on
		        // release.
		        DPSDriverManager.Instance.DPSSetStereoWidenGain(newGain);
                Properties.Settings.Default.SetCurrentStereoWideIdx(newGain);
            }
		}
		
		void OnMouseUp(object sender, MouseEventArgs e)
		{
			fIsMouseDown = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Double buffering keeps the repeated Refresh calls during a drag from flickering.
		/// </summary>
		void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Transparent;
			DoubleBuffered = true;
			Margin = new Padding(0);
			Name = "StereoWideControl";
			Size = new Size(333, 169);
			Paint += new PaintEventHandler(OnPaint);
			MouseDown += new MouseEventHandler(OnMouseDown);
			MouseMove += new MouseEventHandler(OnMouseMove);
			MouseUp += new MouseEventHandler(OnMouseUp);
			ResumeLayout(false);
		}
	}
}
