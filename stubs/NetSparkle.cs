// Stand-in for the AppLimit.NetSparkle update checker, which is not served here: only the members
// that ActivationPage calls. It reads the appcast at the given address and compares its newest
// version with the installed one.
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace AppLimit.NetSparkle
{
    public class NetSparkleConfiguration
    {
        public string InstalledVersion { get; set; }
    }

    public class NetSparkleAppCastItem
    {
        public string Version { get; set; }
        public string DownloadLink { get; set; }
    }

    public class Sparkle
    {
        const string kSparkleNamespace = "http://www.andymatuschak.org/xml-namespaces/sparkle";
        const int kNetworkTimeout = 5000; // in ms

        string fAppCastUrl;

        public Image ApplicationIcon { get; set; }
        public Icon ApplicationWindowIcon { get; set; }

        public Sparkle(string appcastUrl)
        {
            fAppCastUrl = appcastUrl;
        }

        /// <summary>
        /// Checks once in the background when doInitialCheck is set, and tells the user when an
        /// update is there.
        /// </summary>
        public void StartLoop(bool doInitialCheck, bool forceInitialCheck)
        {
            if (!doInitialCheck)
                return;

            ThreadPool.QueueUserWorkItem(state =>
            {
                NetSparkleAppCastItem item;
                if (IsUpdateRequired(GetApplicationConfig(), out item))
                    ShowUpdateNeededUI(item);
            });
        }

        public NetSparkleConfiguration GetApplicationConfig()
        {
            return new NetSparkleConfiguration() { InstalledVersion = Application.ProductVersion };
        }

        /// <summary>
        /// False when the appcast can't be read or holds no newer version.
        /// </summary>
        public bool IsUpdateRequired(NetSparkleConfiguration config, out NetSparkleAppCastItem latestVersion)
        {
            latestVersion = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(fAppCastUrl);
                request.Timeout = kNetworkTimeout;
                XmlDocument doc = new XmlDocument();
                using (WebResponse response = request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                {
                    doc.Load(stream);
                }

                foreach (XmlElement enclosure in doc.GetElementsByTagName("enclosure"))
                {
                    string version = enclosure.GetAttribute("version", kSparkleNamespace);
                    Version parsed;
                    if (Version.TryParse(version, out parsed) &&
                        (latestVersion == null || parsed > new Version(latestVersion.Version)))
                    {
                        latestVersion = new NetSparkleAppCastItem()
                        {
                            Version = version,
                            DownloadLink = enclosure.GetAttribute("url")
                        };
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
            return latestVersion != null &&
                new Version(latestVersion.Version) > new Version(config.InstalledVersion);
        }

        /// <summary>
        /// In this stub an available update is reported as a plain message box that shows the
        /// version and download link, not as NetSparkle's update window.
        /// </summary>
        public void ShowUpdateNeededUI(NetSparkleAppCastItem currentItem)
        {
            if (currentItem == null)
                return;

            MessageBox.Show("Version " + currentItem.Version + " is available:\n" + currentItem.DownloadLink,
                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
