/*
 * Lets only one instance hold the named mutex and run; any later launch forwards its URL command
 * and exits. The first argument is parsed into a command before the mutex is checked, so either
 * path can use it. The first instance sets up the drivers, runs MainForm with the command, and
 * restores and destroys the drivers after the form closes.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using DPSApp2.Properties;

namespace DPSApp2
{
    static class Program
    {
        /// <summary>
        /// One instance only: a second launch hands its URL command to the running one and exits.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            UrlCommands urlCommands = new UrlCommands();
            string urlArg = args.Length > 0 ? args[0] : "";
            UrlCommands.CustomUrlCommand urlCmd = urlCommands.GetCmdIdFromString(urlArg);

            bool isFirstInstance;
            // The mutex is owned until the using block ends, which keeps later launches out for
            // the whole run.
            using (Mutex mutex = new Mutex(true, "DPSApp2.SingleInstance", out isFirstInstance))
            {
                if (!isFirstInstance)
                {
                    if (urlCmd == UrlCommands.CustomUrlCommand.kUrlCmdAuth)
                    {
                        NativeMethods.COPYDATASTRUCT cd = new NativeMethods.COPYDATASTRUCT();
                        cd.lpData = urlCommands.GetAuthTokenFromString(urlArg);
                        // The extra one counts the terminating NUL that the marshaller adds to the
                        // ANSI string.
                        cd.cbData = cd.lpData.Length + 1;
                        // The running window is found by its title, the product name. SendMessage
                        // returns only after that window has handled the copy.
                        NativeMethods.SendMessage(NativeMethods.FindWindow(null, Application.ProductName),
                            NativeMethods.WM_COPYDATA, (IntPtr)urlCmd, ref cd);
                    }
                    else
                    {
                        // Other commands carry no data, so the registered message is broadcast
                        // with the command id in wParam.
                        NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST,
                            NativeMethods.WM_SHOWDPS2APP, (IntPtr)urlCmd, IntPtr.Zero);
                    }
                    return;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                BetaTrialMgr.SaveInstallDate();
                DPSStatsD.ConfigMetrics();

                DPSDriverManager.Instance.Create();
                bool usingHeadphones = Settings.Default.OutputType == (int)Settings.OutputTypes.Headphones;
                // A non-zero result is reported as a driver error, and the app still starts after
                // the message.
                if (DPSDriverManager.Instance.ConfigureDrivers(!usingHeadphones && Settings.Default.AdjustVolumeOnStartup) != 0)
                {
                    DpsMessages.ShowErrorMsg(Resources.DpsDriverError);
                }

                MainForm mainForm = new MainForm();
                mainForm.fUrlCmd = urlCmd;
                Application.Run(mainForm);

                DPSDriverManager.Instance.RestoreDrivers();
                DPSDriverManager.Instance.Destroy();
            }
        }
    }
}
