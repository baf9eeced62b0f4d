/*
 * Draws a skinned push button: the normal or pressed skin image fills the client area over the
 * parent's background, and any text is centred on top in the normal or pressed font colour. Fonts,
 * colours and images come from SkinManager, first in OnCreateControl and again whenever SetSkin is
 * called. The mouse handlers only flip fPressed and request a repaint, so OnPaint alone decides
 * what is drawn. Painting with text also resizes the control to fit that text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DPSApp2
{
    internal class CustomButton : Control
    {
        /// <summary>
        /// 배경 이미지
        /// </summary>
        private Image fBackgroundImg;
        /// <summary>
        /// 눌려진 상태의 배경 이미지
        /// </summary>
        private Image fPressedImg;

        /// <summary>
        /// 버튼이 눌려졌는지 여부
        /// </summary>
        private bool fPressed;

        /// <summary>
        /// OnCreateControl
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.Font = SkinManager.Instance.SkinFonts.ButtonFont;
            this.ForeColor = SkinManager.Instance.SkinFonts.ButtonFontColor;

            // Image loading failures are swallowed and leave the image fields null; OnPaint then
            // draws only the parent background and the text.
            try
            {
                fBackgroundImg = SkinManager.Instance.PushBtnBg;
                fPressedImg = SkinManager.Instance.PushBtnPressedBg;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 스킨 설정
        /// </summary>
        public void SetSkin()
        {
            this.Font = SkinManager.Instance.SkinFonts.ButtonFont;
            this.ForeColor = SkinManager.Instance.SkinFonts.ButtonFontColor;

            fBackgroundImg = SkinManager.Instance.PushBtnBg;
            fPressedImg = SkinManager.Instance.PushBtnPressedBg;
            Invalidate();
        }

        /// <summary>
        /// Handling Mouse Down Event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Set before the base call raises MouseDown, and set for any mouse button; only
            // OnMouseUp clears it.
            fPressed = true;
            this.Invalidate();
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Handling Mouse Up Event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            fPressed = false;
            this.Invalidate();
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Paint
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            ButtonRenderer.DrawParentBackground(e.Graphics, DisplayRectangle, this);

            // A pressed button without a pressed image falls back to the normal image instead of
            // drawing none.
            if (fPressed && fPressedImg != null)
            {
                e.Graphics.DrawImage(fPressedImg, ClientRectangle);
            }
            else if (fBackgroundImg != null)
            {
                e.Graphics.DrawImage(fBackgroundImg, ClientRectangle);
            }

            if (Text.Length > 0)
            {
                Brush textBrush = (fPressed == true ? new SolidBrush(SkinManager.Instance.SkinFonts.ButtonFontPressedColor) : new SolidBrush(SkinManager.Instance.SkinFonts.ButtonFontColor));
                Rectangle textRect = this.DisplayRectangle;

                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;

                // Measures the text wrapped at most 500 px wide, and the control is then sized to
                // the text plus 8 px. For example, a 60x15 measure gives a 68x23 button, which
                // leaves about 4 px of margin on each side once the text is centred.
                SizeF size = e.Graphics.MeasureString(this.Text, this.Font, 500, sf);
                this.Size = new Size((int)size.Width + 8, (int)size.Height + 8);

                e.Graphics.DrawString(Text, this.Font,
                    textBrush, (ClientSize.Width - size.Width) / 2, (ClientSize.Height - size.Height) / 2);
                textBrush.Dispose();
                sf.Dispose();
            }
        }

        /// <summary>
        /// Mouse Enter
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // The hand cursor shows while the pointer is over the button; OnMouseLeave restores
            // the default.
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// OnMouseLeave
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.Cursor = Cursors.Default;
        }

    }
}
