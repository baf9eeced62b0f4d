/*
 * Transparent label that takes its font and colour from SkinManager when created and again on
 * SetSkin.
 */
using System.Drawing;
using System.Windows.Forms;
using DPSApp2.Properties;

namespace DPSApp2.Custom_Controls
{
    // custom label
    class CustomLabel : Label
    {
        public override ContentAlignment TextAlign
        {
            get
            {
                return base.TextAlign;
            }

            set
            {
                base.TextAlign = value;
            }
        }

        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }

            set
            {
                base.AutoSize = value;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // A new Font with the skin's family and point size, so the label holds its own object
            // separate from the skin font.
            Font fnt = new Font(SkinManager.Instance.SkinFonts.LabelFont.FontFamily,
                    SkinManager.Instance.SkinFonts.LabelFont.SizeInPoints);
            this.Font = fnt;
            this.BackColor = Color.Transparent;
            this.ForeColor = SkinManager.Instance.SkinFonts.LabelFontColor;
        }
        
        public void SetSkin()
        {
            Font fnt = new Font(SkinManager.Instance.SkinFonts.LabelFont.FontFamily,
                    SkinManager.Instance.SkinFonts.LabelFont.SizeInPoints);
            // The label's own font is released once replaced; one it takes from its parent is not.
            Font oldFnt = this.Font;
            this.Font = fnt;
            // Relies on an inherited font being the same object as Parent.Font; with no parent the
            // old font is kept.
            if (Parent != null && oldFnt != Parent.Font)
                oldFnt.Dispose();
            this.ForeColor = SkinManager.Instance.SkinFonts.LabelFontColor;
        }
    }
}
