/*
 * Two transparent, double-buffered controls that draw a 3-pixel line in the skin's output-select
 * colour: SelectionBg an outline rectangle, SelectionLine a stepped line. Each creates its pen
 * once, reading the colour at construction, and disposes it in Dispose.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DPSApp2.Custom_Controls
{
    public class SelectionBg : Panel
    {
        IContainer components;
        /// <summary>
        /// Colour is read once here; nothing in this class refreshes it after a skin change.
        /// </summary>
        Pen fDrawPen = new Pen(SkinManager.Instance.SkinFonts.OutputSelectColor, 3.0F);
        public SelectionBg()
        {
            InitializeComponent();
            this.BackColor = Color.Transparent;
            this.DoubleBuffered = true;
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // Inset by 1 and shrunk by 3 so the 3-pixel pen stays inside the client area; e.g.
            // 100x40 draws a 97x37 rectangle at (1,1).
            pe.Graphics.DrawRectangle(fDrawPen, 1, 1, this.ClientRectangle.Width - 3, this.ClientRectangle.Height - 3);
        }

        protected override void Dispose(bool disposing)
        {
            // Nulled after disposal so a second Dispose skips it.
            if (fDrawPen != null)
            {
                fDrawPen.Dispose();
                fDrawPen = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            components = new Container();
        }
    }

    public class SelectionLine : UserControl
    {
        IContainer components;
        Pen fDrawPen = new Pen(SkinManager.Instance.SkinFonts.OutputSelectColor, 3.0F);
        public SelectionLine()
        {
            InitializeComponent();
            this.BackColor = Color.Transparent;
            this.DoubleBuffered = true;
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            
            // Runs along the bottom to the middle, up to the top, then right to the edge; e.g.
            // 100x20 gives (0,18), (50,18), (50,1), (100,1).
            Point[] pts = new Point[] 
            {
                new Point {X = this.ClientRectangle.Left, Y = this.ClientRectangle.Bottom - 2},
                new Point {X = this.ClientRectangle.Width / 2, Y = this.ClientRectangle.Bottom - 2},
                new Point {X = this.ClientRectangle.Width / 2, Y = this.ClientRectangle.Top+1},
                new Point {X = this.ClientRectangle.Right, Y = this.ClientRectangle.Top+1},
            };
            pe.Graphics.DrawLines(fDrawPen, pts);
        }

        protected override void Dispose(bool disposing)
        {
            if (fDrawPen != null)
            {
                fDrawPen.Dispose();
                fDrawPen = null;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
