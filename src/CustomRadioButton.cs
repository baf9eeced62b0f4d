/*
 * Paints a radio button from skin images: a Height-by-Height checked or unchecked image at the
 * left edge, then the text in a brush built from ForeColor. Skin fonts and colours are applied in
 * OnCreateControl and again in SetSkin. Every layout pass forces the height from the checked
 * image, so the indicator size follows the skin.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DPSApp2
{
    public class CustomRadioButton : RadioButton
    {
        /// <summary>
        /// 텍스트 브러쉬
        /// </summary>
        private SolidBrush fTextBrush;

        /// <summary>
        /// OnCreateControl
        /// </summary>
        protected override void OnCreateControl()
        {
            // Called when the control is first shown.

            base.OnCreateControl();

            // If the skin fails here the text brush takes the colour the control already has.
            try
            {
                this.Font = SkinManager.Instance.SkinFonts.RadioFont;
                this.BackColor = SkinManager.Instance.SkinFonts.RadioBgColor;
                this.ForeColor = SkinManager.Instance.SkinFonts.RadioFgColor;
            }
            catch (Exception) { }
            fTextBrush = new SolidBrush(this.ForeColor);
        }

        /// <summary>
        /// 스킨 설정
        /// </summary>
        public void SetSkin()
        {
            this.Font = SkinManager.Instance.SkinFonts.RadioFont;
            this.BackColor = SkinManager.Instance.SkinFonts.RadioBgColor;
            this.ForeColor = SkinManager.Instance.SkinFonts.RadioFgColor;

            // A control not created yet gets its brush in OnCreateControl.
            if (fTextBrush != null)
            {
                fTextBrush.Dispose();
                // The old brush is disposed before it is replaced, so each control holds a single
                // brush.
                fTextBrush = new SolidBrush(this.ForeColor);
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Height is the skin image height plus 2; for example, a 16 px image gives an 18 px
            // control, and OnPaint then stretches the indicator to 18x18.
            this.Height = SkinManager.Instance.RadioBtnOn.Height + 2;
        }

        /// <summary>
        /// Paint
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            RadioButtonRenderer.DrawParentBackground(e.Graphics, this.DisplayRectangle, this);

            // If a skin image is unavailable, the indicator is skipped and only the background and
            // text are drawn.
            try
            {
                if (this.Checked == true)
                {
                    e.Graphics.DrawImage(SkinManager.Instance.RadioBtnOn, new Rectangle(0, 0, this.Height, this.Height));
                }
                else
                {
                    e.Graphics.DrawImage(SkinManager.Instance.RadioBtnOff, new Rectangle(0, 0, this.Height, this.Height));
                }
            }
            catch (Exception) { }

            // Text starts 6 px inside the indicator square (Height 18 puts it at x 12) and is
            // left-aligned and vertically centred.
            Rectangle textRect = new Rectangle(this.Height - 6, 0, this.Width, this.Height);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;

            SizeF size = e.Graphics.MeasureString(this.Text, this.Font, 200, sf);
            e.Graphics.DrawString(this.Text, this.Font,
                fTextBrush, textRect, sf);
            sf.Dispose();
        }
    }
}
