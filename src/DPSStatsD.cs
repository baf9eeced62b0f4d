/*
 * Static metrics hooks share one tracker and one app name. ConfigMetrics fills both, so it has to
 * run before any code reads fAppName or fGoogleTracker, which stay null until then.
 */
using DPSApp2.Properties;
using Spyriadis.net;
using System.Windows.Forms;

namespace DPSApp2
{
    class DPSStatsD
    {
        static GoogleTracker fGoogleTracker;
        /// <summary>
        /// Fixed event value, held as the text "1" rather than a number.
        /// </summary>
        static string fEventValue = "1";
        static string fAppName;

        public static void ConfigMetrics()
        {
            fAppName = "DPSWin";

            // Each call replaces the tracker and app name, so calling ConfigMetrics twice leaves
            // only the second tracker.
            fGoogleTracker = new GoogleTracker("UA-TRACKING-ID-PLACEHOLDER");
        }

        public static void AppInstall()
        {
        }

        public static void AppUninstall()
        {
        }

        public static void AppLogin()
        {
        }

        public static void Activate()
        {

        }
        public static void Deactivate()
        {

        }
        public static void AppFirstRun()
        {
        }

        public static void AppStartup()
        {
        }

        public static void AppShutdown()
        {
        }

        public static void DpsEnabled(bool enabled)
        {
        }

        public static void StereoEnabled(bool enabled)
        {
        }

        public static void ContentSwitched(Settings.ContentTypes type)
        {
        }

        public static void OutputSwitched(Settings.OutputTypes type)
        {
        }

        public static void HearEnabled(bool enabled)
        {
        }

    }
}
