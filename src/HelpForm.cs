/*
 * Shows HTML help pages from the Help folder beside the application in an embedded browser,
 * opening index.html outside design mode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace DPSApp2
{
    public partial class HelpForm : Form
    {
        public HelpForm()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            if (!DesignMode)
                SetHelpFile("index.html");
        }

        public static string HelpDir
        { get { return AppDomain.CurrentDomain.BaseDirectory + "Help\\"; } }

        public void SetHelpFile(string filename)
        {
            fHelpBrowser.Url = new Uri("file:///" + HelpDir + filename);
        }

        private void OnNewWindow(object sender, CancelEventArgs e)
        {
            // The new window is always cancelled; the target is read from the browser's status
            // text, and unparsable text or any other scheme is dropped.
            e.Cancel = true;
            Uri link;
            if (Uri.TryCreate(fHelpBrowser.StatusText, UriKind.Absolute, out link)
                && (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps || link.Scheme == Uri.UriSchemeMailto))
                DesignUtils.OpenUrl(link.AbsoluteUri);
        }
    }
}
