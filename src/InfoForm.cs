/*
 * Small borderless, semi-transparent form that shows one line of info text in the skin's EQ pad
 * info colors and stays out of the taskbar.
 */
using System.Windows.Forms;

namespace DPSApp2
{
    public partial class InfoForm : Form
    {
        public InfoForm()
        {
            InitializeComponent();
            this.BackColor = SkinManager.Instance.SkinFonts.EqPadInfoBgColor;
            this.ForeColor = SkinManager.Instance.SkinFonts.EqPadInfoFgColor;
            ShowInTaskbar = false;
        }

        public string InfoText 
        { 
            get { return fInfoText.Text; }
            set { fInfoText.Text = value; }
        }
    }
}
