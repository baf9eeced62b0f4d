/*
 * Draws radio buttons as tabs. OnCreateControl switches them to button appearance with a fixed
 * size. OnPaint fills each one with the active or default tab image and centres the text in the
 * selected or unselected colour, so the checked button shows as the active tab.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DPSApp2
{
    internal class TabRadioButton : RadioButton
    {
        /// <summary>
        /// OnCreateControl
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // A skin failure is swallowed after the appearance and size settings are applied, so
            // only the font keeps its previous value.
            try
            {
                this.Appearance = Appearance.Button;
                this.AutoSize = false;

                this.Font = SkinManager.Instance.SkinFonts.TabFont;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// OnPaint
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Re-reads the skin font on every paint, so a changed skin font shows at the next
            // repaint.
            this.Font = SkinManager.Instance.SkinFonts.TabFont;

            RadioButtonRenderer.DrawParentBackground(e.Graphics, this.DisplayRectangle, this);

            SolidBrush textBrush;
            if (this.Checked == true)
            {
                // The image overhangs each edge by 1 px; for example, an 80x24 tab gets an 82x26
                // image drawn from (-1,-1).
                e.Graphics.DrawImage(SkinManager.Instance.TabActiveBackground, -1, -1, this.Width + 2, this.Height + 2);
                textBrush = new SolidBrush(SkinManager.Instance.SkinFonts.TabFontSelectedColor);
            }
            else
            {
                e.Graphics.DrawImage(SkinManager.Instance.TabDefaultBackground, -1, -1, this.Width + 2, this.Height + 2);
                textBrush = new SolidBrush(SkinManager.Instance.SkinFonts.TabFontUnselectedColor);
            }

            Rectangle textRect = this.DisplayRectangle;

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            SizeF size = e.Graphics.MeasureString(this.Text, this.Font, 200, sf);
            e.Graphics.DrawString(this.Text, this.Font,
                textBrush, textRect, sf);
            textBrush.Dispose();
            sf.Dispose();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
