/*
 * Check box drawn only as images: the parent background is painted first, then the checked or
 * unchecked image stretched over DisplayRectangle, so no box glyph or text appears.
 */
using System.Windows.Forms;
using System.Drawing;

namespace DPSApp2
{
    public class ImageCheckbox : CheckBox
    {
        private Image fCheckedImage = null;
        private Image fUncheckedImage = null;

        public ImageCheckbox()
            : base()
        {
        }

        /// <summary>
        /// Both images are write-only and start null; when the image for the current state is
        /// unset, only the parent background shows.
        /// </summary>
        public Image CheckedImage
        {
            set
            {
                fCheckedImage = value;
            }
        }

        public Image UncheckedImage
        {
            set
            {
                fUncheckedImage = value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            CheckBoxRenderer.DrawParentBackground(e.Graphics,this.DisplayRectangle,this);
            if (this.Checked)
            {
                if (fCheckedImage != null)
                    e.Graphics.DrawImage(fCheckedImage,this.DisplayRectangle);
            }
            else
            {
                if (fUncheckedImage != null)
                    e.Graphics.DrawImage(fUncheckedImage,this.DisplayRectangle);
            }
        }
    }
}
