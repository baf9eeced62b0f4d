/*
 * Test host that runs every test on one STA thread, which holds a single MainForm. Run starts that
 * thread and the program on its first call. It then hands each test body to the thread through a
 * blocking queue, waits for it, and rethrows any exception on the test thread. Start launches a
 * python licence server on a free loopback port and points Settings at it before MainForm is
 * built, and it records start-up facts that a test checks later. Stop closes the form, completes
 * the queue so the UI loop ends, and kills the server. Reflection helpers reach private members,
 * and Answering dismisses dialogs while an action runs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DPSApp2.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DPSApp2.Tests
{
    /// <summary>
    /// Every test class belongs to this collection, so the program is closed once they all ran.
    /// </summary>
    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppCollection>, IDisposable
    {
        public void Dispose()
        {
            App.Stop();
        }
    }

    /// <summary>
    /// One UI thread holds the one MainForm, started the way Program starts it, and runs every
    /// test's body. The licence server stand-in runs beside it and Settings point at it.
    /// </summary>
    static class App
    {
        /// <summary>
        /// Work items for the UI thread, which is their only consumer; once Stop calls
        /// CompleteAdding and the queue drains, IsCompleted turns true and the UI loop ends.
        /// </summary>
        static readonly BlockingCollection<Action> fWork = new BlockingCollection<Action>();
        static readonly object fLock = new object();
        static MainForm fMain;
        static Process fLicenceServer;

        /// <summary>
        /// Captured during Start, before later tests can change them, and asserted by the start-up
        /// test whenever it happens to run.
        /// </summary>
        public static int OutputTypeBeforeStart;
        public static bool HelpOpenAtStart;
        public static bool SettingsShownAtStart;

        public static MainForm Main
        {
            get { return fMain; }
        }

        public static void Run(Action body)
        {
            lock (fLock)
            {
                // Only the first call starts the UI thread and the program; Do(Start) blocks until
                // MainForm is shown, so the body below always finds fMain set.
                if (fMain == null)
                {
                    // The UI thread pumps its messages while it waits for work, as a message loop would.
                    Thread ui = new Thread(() =>
                    {
                        while (!fWork.IsCompleted)
                        {
                            Action a;
                            // TryTake waits at most 20 ms; when no work arrives, DoEvents
                            // dispatches pending window messages so timers and painting keep
                            // running between tests.
                            if (fWork.TryTake(out a, 20)) { a(); } else { Application.DoEvents(); }
                        }
                    });
                    ui.SetApartmentState(ApartmentState.STA);
                    ui.IsBackground = true;
                    ui.Start();
                    Do(Start);
                }
            }
            // Runs outside the lock; the tests run one at a time anyway, because the assembly
            // disables test parallelization.
            Do(body);
        }

        static void Do(Action body)
        {
            // The body runs on the UI thread and the caller blocks on done. Do must therefore not
            // be called from inside a body, because only the UI thread takes work from the queue.
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            fWork.Add(() =>
            {
                try { body(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            done.Wait();
            if (error != null)
            {
                // ExceptionDispatchInfo rethrows with the original stack trace, so a failed
                // assertion is reported where it failed rather than here.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        static void Start()
        {
            // The server starts first, so AuthServer already names its port when MainForm is
            // built.
            StartLicenceServer();
            // A saved tab from an earlier run, to see it come back.
            Settings.Default.SavedSelectedTab = (int)MainForm.TabTags.kSettingsTag;
            OutputTypeBeforeStart = Settings.Default.OutputType;

            BetaTrialMgr.SaveInstallDate();
            DPSStatsD.ConfigMetrics();
            DPSDriverManager.Instance.Create();
            DPSDriverManager.Instance.ConfigureDrivers(false);
            fMain = new MainForm();
            // With no URL command set, start-up processes no command.
            fMain.fUrlCmd = UrlCommands.CustomUrlCommand.kUrlCmdNone;
            fMain.Show();
            // Half a second of pumping lets load-time messages and timers run before the help form
            // and the settings page are sampled.
            Pump(500);
            HelpOpenAtStart = Application.OpenForms.OfType<HelpForm>().Any();
            SettingsShownAtStart = Field<SettingsPage>(fMain, "fSettingsPage").Visible;
        }

        /// <summary>
        /// Closes the program as its tray's Quit does, then ends the UI thread and the server.
        /// </summary>
        public static void Stop()
        {
            if (fMain != null)
            {
                Do(() =>
                {
                    // Read before Close, so the icon can still be hidden once the form has closed.
                    NotifyIcon trayIcon = Field<NotifyIcon>(fMain, "fDpsNotifyIcon");
                    fMain.Close();
                    // Mono keeps the tray window after the icon's Dispose; left so, its finalizer
                    // would run at the domain's unload, without a display, and stop the runner.
                    trayIcon.Visible = false;
                });
                // Do has returned, so the close has run; completing the queue then lets the UI
                // loop exit.
                fWork.CompleteAdding();
                StopLicenceServer();
            }
        }

        public static int FreePort()
        {
            // Port 0 makes the OS pick a free port; the listener is stopped so that the python
            // server can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static void StartLicenceServer()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the base directory until stubs/licence_server.py is found. TrimEnd
            // matters because the base directory ends in a separator:
            // GetDirectoryName("/x/bin/Debug/") gives "/x/bin/Debug", so without trimming the
            // first step would not climb.
            while (!File.Exists(Path.Combine(dir, "stubs", "licence_server.py")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            int port = FreePort();
            fLicenceServer = Process.Start(new ProcessStartInfo("python3",
                "\"" + Path.Combine(dir, "stubs", "licence_server.py") + "\" " + port) { UseShellExecute = false });
            // The indexer changes the setting in memory only; nothing is saved by this line.
            Settings.Default["AuthServer"] = "http://127.0.0.1:" + port + "/";
            // Connects repeatedly, pumping messages between tries, until the server accepts or
            // PumpUntil's 5000 ms default runs out.
            PumpUntil(() =>
            {
                try { new TcpClient("127.0.0.1", port).Close(); return true; }
                catch (SocketException) { return false; }
            });
        }

        public static void StopLicenceServer()
        {
            // Kill throws InvalidOperationException on a process that has already exited, hence
            // the check.
            if (!fLicenceServer.HasExited)
            {
                fLicenceServer.Kill();
                fLicenceServer.WaitForExit();
            }
        }

        /// <summary>
        /// Pumps at least once even for 0 ms, then keeps pumping every 10 ms until ms have passed.
        /// </summary>
        public static void Pump(int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (sw.ElapsedMilliseconds < ms);
        }

        /// <summary>
        /// done is tested before any wait, so a condition that already holds returns true at once;
        /// otherwise messages are pumped until it holds or ms pass, and then false is returned.
        /// </summary>
        public static bool PumpUntil(Func<bool> done, int ms = 5000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                if (sw.ElapsedMilliseconds > ms)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static T Field<T>(object o, string name)
        {
            // Walks up the base types because GetField on a derived type does not return private
            // fields declared in its bases. A wrong T throws InvalidCastException.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                {
                    return (T)f.GetValue(o);
                }
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>
        /// Calls a method of the object's own class (or its bases) whose parameters take the
        /// arguments.
        /// </summary>
        public static object Call(object o, string name, params object[] args)
        {
            // DeclaredOnly on each level finds the most-derived match first. A null argument fits
            // any parameter type, so the first overload of the right length in GetMethods order is
            // taken.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (m.Name == name && ps.Length == args.Length &&
                        ps.Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok))
                    {
                        return m.Invoke(o, args);
                    }
                }
            }
            throw new MissingMethodException(o.GetType().Name, name);
        }

        /// <summary>
        /// Runs the action while every message box and remove-profile alert is answered; returns
        /// the message boxes' texts.
        /// </summary>
        public static List<string> Answering(Action action, DialogResult answer = DialogResult.OK, bool dontShowAgain = false)
        {
            List<string> texts = new List<string>();
            // A Forms timer ticks on the UI thread, and a modal dialog's own message loop
            // dispatches those ticks, so the handler can answer the dialog that is blocking
            // action.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Copied with ToList, because setting DialogResult closes forms and changes
                // OpenForms while it is enumerated.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Mono's message box is matched by the form's type name and its msgbox_text
                    // field, both read through reflection.
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        texts.Add(Field<string>(f, "msgbox_text"));
                        f.DialogResult = answer;
                    }
                    else if (f is RemoveProfileAlert)
                    {
                        // The checkbox is set before DialogResult, so a caller that reads
                        // DontShowAgain once the dialog returns sees the requested value.
                        Field<CheckBox>(f, "fDontShowCheck").Checked = dontShowAgain;
                        f.DialogResult = answer;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposed in finally, so a throwing action leaves no timer behind to answer later
                // dialogs.
                timer.Dispose();
            }
            return texts;
        }

        public static ControlsPage Controls
        {
            get { return fMain.ControlsPage; }
        }

        public static DPSDriverManager Driver
        {
            get { return DPSDriverManager.Instance; }
        }
    }
}
