/*
 * A borderless, draggable main window that shows tabbed pages over a background image, plus a tray
 * icon whose menu mirrors the controls page. The constructor writes first-run defaults, lays out
 * the tab bar, builds the pages, wires their events to each other and registers for session
 * notifications. OnLoad then adds the activation page, applies the skin, restores the saved tab
 * and window state, shows a startup balloon and runs the pending URL command. WndProc passes
 * commands from a second instance (the command in WParam, plus a token when it comes through
 * WM_COPYDATA) to ProcessUrlCmd, and reconfigures or restores the drivers when the session
 * connects or disconnects. Tray items and URL commands work by setting check states on the
 * controls page. Tab, window state, output type and per-output device names live in
 * Settings.Default, which CleanupAppOnExit saves.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DPSApp2.Properties;

namespace DPSApp2
{
    public partial class MainForm 
        : Form
    {
        #region Main Tab Page Tags

        /// <summary>
        /// Each value is stored in a tab radio's Tag and saved as SavedSelectedTab; renumbering
        /// them strands saved tabs.
        /// </summary>
        public enum TabTags
        {
            /// <summary>
            /// On screen the tabs run Home, Profiles, Settings, Activation, About (see
            /// LayoutMainTabBar), which is not the order of these numbers.
            /// </summary>
            kHomeTag = 0,
            kSettingsTag = 1,
            kActivationTag = 2,
            kProfilesTag = 3,
            kAboutTag = 4
        }

        #endregion

        /// <summary>
        /// The stored OutputType values, in the numbers of Settings.OutputTypes.
        /// </summary>
        public enum kDeviceType
        {
            /// <summary>
            /// The constructor writes kExternal on a first run, WndProc tests for kHeadphones, and
            /// OnLoad maps each value to a balloon label.
            /// </summary>
            kHeadphones = 0,
            kInternal = 1,
            kExternal = 2
        }

        #region Notify Icon Balloon Tags

        /// <summary>
        /// Stored in the notify icon's Tag before a balloon is shown, so
        /// fDpsNotifyIcon_BalloonTipClicked can tell which balloon was clicked; OnLoad sets the
        /// startup value.
        /// </summary>
        public enum NotifyBalloonTags
        {
            kStartupBalloonTag = 1,
            kTrialExpiredBalloonTag = 2
        }
        #endregion

        /// <summary>
        /// Persisted as SavedWinState; renumbering them strands saved window states.
        /// </summary>
        public enum AppStates
        {
            /// <summary>
            /// CleanupAppOnExit picks the value at exit. OnLoad applies Minimized, and
            /// SetVisibleCore applies Hidden.
            /// </summary>
            kAppStateOpen = 0,
            kAppStateMinimized,
            kAppStateHidden
        }

        #region WTS Session Notification

        /// <summary>
        /// SetLastError lets the constructor turn a false return into an exception built from the
        /// last Win32 error.
        /// </summary>
        [DllImport("WtsApi32.dll",     //WtsApi32.dll
            EntryPoint = "WTSRegisterSessionNotification", SetLastError = true)]
        private static extern bool WTSRegisterSessionNotification
            (
                IntPtr hWnd,
                [In, MarshalAs(UnmanagedType.U4)] Int32 dwFlags
            );

        /// <summary>
        /// Called from CleanupAppOnExit with the same window handle that the constructor
        /// registered.
        /// </summary>
        [DllImport("WtsApi32.dll",    //WtsApi32.dll
            EntryPoint = "WTSUnRegisterSessionNotification")]
        private static extern bool WTSUnRegisterSessionNotification
            (
                IntPtr hWnd
            );


        /// <summary>
        /// The constructor registers with NOTIFY_FOR_THIS_SESSION, so only changes to this session
        /// reach WndProc.
        /// </summary>
        private const int NOTIFY_FOR_THIS_SESSION = 0;
        private const int NOTIFY_FOR_ALL_SESSIONS = 1;
        /// <summary>
        /// Constants used for checking messages received from the operating system
        /// i.e. the WndProc() override
        /// </summary>
        private const int WM_WTSSESSION_CHANGE = 0x02B1;
        /// <summary>
        /// WParam values of WM_WTSSESSION_CHANGE that WndProc tests: the two connect codes
        /// reconfigure the drivers and the two disconnect codes restore them.
        /// </summary>
        private const int WTS_CONSOLE_CONNECT = 0x1;
        private const int WTS_CONSOLE_DISCONNECT = 0x2;
        private const int WTS_REMOTE_CONNECT = 0x3;
        private const int WTS_REMOTE_DISCONNECT = 0x4;
        /// <summary>
        /// WndProc handles this message as a final exit point, running the same cleanup that
        /// Dispose runs.
        /// </summary>
        private const int WM_ENDSESSION = 0x0016;

        #endregion


        #region Security Properties

        /// <summary>
        /// Passed to the ActivationPage constructor in OnLoad. The form's constructor sets it to
        /// false, so any other value must be assigned between construction and Load.
        /// </summary>
        public bool IsStaging { get; set; }

        #endregion

        #region Custom Url Command Properties

        /// <summary>
        /// Never assigned in this class. OnLoad passes whatever value it holds at load time to
        /// ProcessUrlCmd.
        /// </summary>
        public UrlCommands.CustomUrlCommand fUrlCmd;
        /// <summary>
        /// Overwritten by each WM_COPYDATA message in WndProc before the command runs, so
        /// kUrlCmdAuth sees the newest token.
        /// </summary>
        public string fAuthToken = "";

        #endregion

        /// <summary>
        /// Exposes the designer's tray icon. OnLoad uses it to tag and show the startup balloon.
        /// </summary>
        public NotifyIcon DpsNotifyIcon
        {
            get { return fDpsNotifyIcon; }
        }

        #region Mouse Position Members

        /// <summary>
        /// The meaning depends on the sender that began the drag. For the form itself it holds the
        /// negated client point of the press; for a child it holds the press point mapped as
        /// OnMouseDown describes.
        /// </summary>
        private Point fDragOffset;
        /// <summary>
        /// Set only by a left-button press and cleared only by a left-button release. While it is
        /// set, every MouseMove from the form or a wired child moves the window.
        /// </summary>
        private bool fIsMouseDown;

        #endregion

        #region Private Page Members

        /// <summary>
        /// Stays false until the end of OnLoad so SetVisibleCore can keep a saved hidden state on
        /// first show. ShowMainWin also sets it.
        /// </summary>
        private bool fAllowShow;
        /// <summary>
        /// True only when the constructor found no saved output type; OnShown then opens the setup
        /// wizard.
        /// </summary>
        private bool fFirstRun;
        /// <summary>
        /// Every page is a child of fBackgroundImg. SetupMainTabPages creates all of them except
        /// the activation page, which OnLoad adds.
        /// </summary>
        private ControlsPage fControlsPage;
        private HomePage fHomePage;
        private SettingsPage fSettingsPage;
        private ActivationPage fActivationPage;
        private ProfilesPage fProfilesPage;
        private AboutPage fAboutPage;

        #endregion

        #region Private UI Members

        /// <summary>
        /// Static, so one tooltip serves both the close and minimize buttons. EnableToolTips
        /// switches it on or off together with the pages' tooltips.
        /// </summary>
        private static ToolTip fMainToolTip = new ToolTip();

        #endregion

        public MainForm()
        {
            // Must run first, because every later step touches designer controls.
            InitializeComponent();
            
            // Paired with DPSStatsD.AppShutdown in CleanupAppOnExit.
            DPSStatsD.AppStartup();

            // Overrides the designer's false so the window gets a taskbar button.
            ShowInTaskbar = true;

            // Startup Output defaults (first application run)
            if (Settings.Default.OutputType == -1)
            {
                // Default to External instead of HeadPhones (for all new users)
                Settings.Default.OutputType = (int)kDeviceType.kExternal;
                // An OutputType of -1 marks a first run. The defaults written here make the window
                // open on start, and fFirstRun makes OnShown show the wizard.
                Settings.Default.DpsIsOn = true;
                Settings.Default.SavedWinState = (int)AppStates.kAppStateOpen;
                fFirstRun = true;
            }

            // Runs before SetupMainTabPages. The tab positions depend only on designer sizes.
            LayoutMainTabBar();

            // Both title buttons are kept out of the tab order, so keyboard focus does not land on
            // them.
            fMinimizeButton.TabStop = false;
            fCloseButton.TabStop = false;

            // hide focus borders on buttons
            fMinimizeButton.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            fCloseButton.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);


            fMainToolTip.SetToolTip(fCloseButton, DpsToolTips.TTipClose);
            fMainToolTip.SetToolTip(fMinimizeButton, DpsToolTips.TTipMinimize);

            // Home is the tab the designer checks, so its background shows until OnLoad restores
            // the saved tab.
            fBackgroundImg.Image = SkinManager.Instance.MainBackgroundHome;

            // Builds and wires every page except activation, which needs IsStaging and is added in
            // OnLoad.
            SetupMainTabPages();

            string trayLabel;

            // A skin label replaces the designer's resource text only when it is non-empty.
            trayLabel = SkinManager.Instance.SkinFonts.ContentTrayLabel;
            if (trayLabel != null && trayLabel.Length > 0)
            {
                fTrayContent.Text = trayLabel;
            }

            trayLabel = SkinManager.Instance.SkinFonts.ContentTray1Label;
            if (trayLabel != null && trayLabel.Length > 0)
            {
                // A label without a leading space gets three spaces so it sits indented under the
                // content heading, e.g. "Music" becomes "   Music". A label that already starts
                // with a space is used as given.
                if (!trayLabel.StartsWith(" "))
                {
                    trayLabel = trayLabel.Insert(0, "   ");
                }
                fTrayMusic.Text = trayLabel;
            }

            trayLabel = SkinManager.Instance.SkinFonts.ContentTray2Label;
            if (trayLabel != null && trayLabel.Length > 0)
            {
                if (!trayLabel.StartsWith(" "))
                {
                    trayLabel = trayLabel.Insert(0, "   ");
                }
                fTrayMovies.Text = trayLabel;
            }


            IsStaging = false;


            // register with the operating system to receive notifications when the session state changes

            if (!WTSRegisterSessionNotification(Handle, NOTIFY_FOR_THIS_SESSION))
            {
                // A failed registration becomes an exception from the last Win32 error, so
                // construction fails instead of running without session events.
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }
        }

        /// <summary>
        ///  Responds to operating system user session state changes, e.g. switching users; locking and unlocking the screen
        /// </summary>
        /// <param name="m">The Windows Message to process</param>
        protected override
        void WndProc(ref Message m)
        {
            // WParam carries the command number sent by the second instance.
            if (m.Msg == NativeMethods.WM_SHOWDPS2APP)
            {
                // Respond to the message sent by the 2nd instance of this app that was launched
                ProcessUrlCmd((UrlCommands.CustomUrlCommand)((int)m.WParam));
            }
            else if (m.Msg == NativeMethods.WM_COPYDATA)
            {
                // Extract the URL cmd & the Auth token from the copydata message

                NativeMethods.COPYDATASTRUCT cd = new NativeMethods.COPYDATASTRUCT();
                // GetLParam marshals the structure that LParam points to. The command itself still
                // comes from WParam.
                cd = (NativeMethods.COPYDATASTRUCT)m.GetLParam(cd.GetType());

                fAuthToken = cd.lpData;
                ProcessUrlCmd((UrlCommands.CustomUrlCommand)((int)m.WParam));
            }
            else if (m.Msg == WM_WTSSESSION_CHANGE)
            {
                // Respond to the WTS event notifications
                int param = m.WParam.ToInt32();
                // With headphone output, the driver setup is never asked to adjust volume. With
                // other outputs it is asked only when AdjustVolumeOnStartup is set.
                if (param == WTS_CONSOLE_CONNECT || param == WTS_REMOTE_CONNECT) // the RDP session logged in
                {
                    bool bUsingHeadPhones = (int)kDeviceType.kHeadphones == Settings.Default.OutputType;
                    DPSDriverManager.Instance.ConfigureDrivers(
                        !bUsingHeadPhones && Settings.Default.AdjustVolumeOnStartup);
                    // The settings page is re-initialized after the drivers are configured again.
                    fSettingsPage.InitDpsSettings();
                }
                else if (param == WTS_CONSOLE_DISCONNECT || param == WTS_REMOTE_DISCONNECT) // we got disconnected from our RDP session
                {
                    // The drivers are restored when this session loses its console or remote
                    // connection, and set up again when it reconnects.
                    DPSDriverManager.Instance.RestoreDrivers();
                }
            }
            else if (m.Msg == WM_ENDSESSION && m.WParam != IntPtr.Zero)
            {
                // A zero WParam means the shutdown or logoff was cancelled, and the app goes on.
                // Even Windows 7 is not giving us the WM_QUERYENDSESSION or WM_CLOSE messages, when the user shuts down or log off
                DPSDriverManager.Instance.RestoreDrivers();
                // Destroy runs only after RestoreDrivers has been called.
                DPSDriverManager.Instance.Destroy();
                
                // Saves the window state and settings here, since this path handles shutdown and
                // logoff.
                CleanupAppOnExit();
            }

            // Every message, handled here or not, still goes on to the base Form processing.
            base.WndProc(ref m);
        }

        /// <summary>
        ///   Processes messages and command line args received from the single instance handler message subyst
        /// </summary>
        protected void ProcessUrlCmd(UrlCommands.CustomUrlCommand cmd)
        {
            // Process URL 
            switch (cmd)
            {
                // Commands work through controls rather than calling logic directly, so the same
                // handlers run as for a user click. A value that matches no case does nothing.
                case UrlCommands.CustomUrlCommand.kUrlCmdShowIcon:
                    {
                        ShowMe();
                    } break;
                case UrlCommands.CustomUrlCommand.kUrlCmdHideIcon:
                    {
                        // Goes through the close button, whose handler only hides the form.
                        fCloseButton.PerformClick();
                    } break;
                case UrlCommands.CustomUrlCommand.kUrlCmdQuit:
                    {
                        // Goes through the tray Quit item, which closes the form.
                        fTrayQuit.PerformClick();
                    } break;

                case UrlCommands.CustomUrlCommand.kUrlCmdOn:
                    {
                        // Only the check state is set here. Whatever handles that control's change
                        // does the actual work.
                        fControlsPage.fBButton.Checked = true;
                    } break;
                case UrlCommands.CustomUrlCommand.kUrlCmdOff:
                    {
                        fControlsPage.fBButton.Checked = false;
                    } break;

                case UrlCommands.CustomUrlCommand.kUrlCmdHeadphones:
                    {
                        fControlsPage.fHeadphoneRadio.Checked = true;
                    } break;
                case UrlCommands.CustomUrlCommand.kUrlCmdBuiltin:
                    {
                        fControlsPage.fBuiltinRadio.Checked = true;
                    } break;
                case UrlCommands.CustomUrlCommand.kUrlCmdDesktop:
                    {
                        fControlsPage.fExternalRadio.Checked = true;
                    } break;

                case UrlCommands.CustomUrlCommand.kUrlCmdMusic:
                    {
                        fControlsPage.fMusicRadio.Checked = true;
                    } break;
                case UrlCommands.CustomUrlCommand.kUrlCmdMovies:
                    {
                        fControlsPage.fMoviesRadio.Checked = true;
                    } break;

                case UrlCommands.CustomUrlCommand.kUrlCmdPrefs:
                    {
                        // ShowMe runs first so the settings tab is selected on a visible window.
                        ShowMe();
                        fSettingsRadio.PerformClick();
                    } break;

              case UrlCommands.CustomUrlCommand.kUrlCmdAuth:
                    {
                        Console.WriteLine("Auth token received: {0}", fAuthToken);
                    } break;

                case UrlCommands.CustomUrlCommand.kUrlCmdSysSettings:
                    {
                        // Show the 'Sound' window to the user
                        var control = System.Environment.GetEnvironmentVariable("windir") + @"\system32\control.exe";
                        // The path is built from the windir environment variable. The returned
                        // Process, if any, is disposed at once because nothing waits on it.
                        Process.Start(control, "/name Microsoft.Sound")?.Dispose();
                    }
                    break;

                case UrlCommands.CustomUrlCommand.kUrlCmdLaunch:
                    {
                    }
                    break;
            }
        }

        #region Main Form Implementation

        /// <summary>
        /// Unlike ShowMainWin, it leaves fAllowShow alone and only un-minimizes, so a normal or
        /// maximized state is kept.
        /// </summary>
        private void ShowMe()
        {
            Show();

            if (WindowState == FormWindowState.Minimized)
            {
                // We may not be minimized; but just hidden
                WindowState = FormWindowState.Normal;
            }

            // Force the window to the top. Keep user from deactivating & refocusing this window
            var top = TopMost;
            TopMost = true;  // always temporarily on top
            TopMost = top;   // restore the original value
        }

        public ControlsPage ControlsPage
        {
            get { return fControlsPage; }
        }

        /// <summary>
        /// Relies on CheckedChanged reaching OnTabSelected. If Home is already checked, no change
        /// event is raised and nothing switches.
        /// </summary>
        public void OpenHomePage()
        {
            fHomeRadio.PerformClick();
        }

        private void LayoutMainTabBar()
        {
            // Each tab starts at the previous tab's Right edge. For example, with tabs 80 pixels
            // wide, Profiles starts at 80 and About at 320.
            fHomeRadio.Location = new Point(0, 0);
            fProfilesRadio.Location = new Point(fHomeRadio.Right, 0);
            fSettingsRadio.Location = new Point(fProfilesRadio.Right, 0);
            fActivationRadio.Location = new Point(fSettingsRadio.Right, 0);
            fAboutRadio.Location = new Point(fActivationRadio.Right, 0);
            // The spacer starts 4 pixels inside About's right edge, and its width spans from there
            // to the close button's right edge. For example, About.Right 400 and close Right 600
            // give x 396 and width 200.
            fTabSpacer.Location = new Point(fAboutRadio.Right - 4, 0);
            fTabSpacer.Width = fCloseButton.Right - fAboutRadio.Right;

            // The background area, which holds all the pages, starts directly below the tab bar.
            fBackgroundImg.Location = new Point(
                                  0,
                                  fHomeRadio.Bottom);
        }

        private void SetupMainTabPages()
        {
            // Radio buttons on the tab bar

            fHomeRadio.Tag = TabTags.kHomeTag;
            // OnTabSelected reads these tags back and saves them as SavedSelectedTab. Each page's
            // Tag matches its radio's tag.
            fSettingsRadio.Tag = TabTags.kSettingsTag;
            fActivationRadio.Tag = TabTags.kActivationTag;
            fProfilesRadio.Tag = TabTags.kProfilesTag;
            fAboutRadio.Tag = TabTags.kAboutTag;

            // Main DPS Controls

            fControlsPage = new ControlsPage();
            // The controls page sits at the left of the background and is never hidden by
            // OnTabSelected. The tabbed pages sit at its right edge, and only the selected one is
            // visible.
            fControlsPage.Location = new Point(4, 4);
            // Each page forwards its mouse events to the form's drag handlers, so the window can
            // be dragged from any page.
            fControlsPage.MouseDown += new MouseEventHandler(OnMouseDown);
            fControlsPage.MouseMove += new MouseEventHandler(OnMouseMove);
            fControlsPage.MouseUp += new MouseEventHandler(OnMouseUp);
            fBackgroundImg.Controls.Add(fControlsPage);

            // HomePage

            fHomePage = new HomePage();
            fHomePage.Location = new Point(fControlsPage.Right, 4);
            fHomePage.Tag = TabTags.kHomeTag;
            fHomePage.MouseDown += new MouseEventHandler(OnMouseDown);
            fHomePage.MouseMove += new MouseEventHandler(OnMouseMove);
            fHomePage.MouseUp += new MouseEventHandler(OnMouseUp);
            fBackgroundImg.Controls.Add(fHomePage);

            // Both pages subscribe to the driver manager's singleton event, so they hear about
            // profile loads from anywhere.
            DPSDriverManager.Instance.NewProfileLoaded += new ChangedEventHandler(fHomePage.OnNewProfileLoaded);
            DPSDriverManager.Instance.NewProfileLoaded += new ChangedEventHandler(fControlsPage.OnNewProfileLoaded);

            // SettingsPage 

            fSettingsPage = new SettingsPage();
            fSettingsPage.Location = new Point(fControlsPage.Right, 4);
            fSettingsPage.Tag = TabTags.kSettingsTag;
            fSettingsPage.Visible = false;
            fSettingsPage.MouseDown += new MouseEventHandler(OnMouseDown);
            fSettingsPage.MouseMove += new MouseEventHandler(OnMouseMove);
            fSettingsPage.MouseUp += new MouseEventHandler(OnMouseUp);
            // The controls page is the only source of output and stereo changes wired here. The
            // settings, home and profiles pages subscribe to it.
            fControlsPage.OutputChanged += new ChangedEventHandler(fSettingsPage.OnOutputChanged);
            fBackgroundImg.Controls.Add(fSettingsPage);

            fControlsPage.OutputChanged += new ChangedEventHandler(fHomePage.OnOutputChanged);
            fControlsPage.StereoChanged += new ChangedEventHandler(fHomePage.OnStereoChanged);

            // ProfilesPage

            fProfilesPage = new ProfilesPage();
            fProfilesPage.Location = new Point(fControlsPage.Right, 4);
            fProfilesPage.Tag = TabTags.kProfilesTag;
            fProfilesPage.Visible = false;
            fProfilesPage.MouseDown += new MouseEventHandler(OnMouseDown);
            fProfilesPage.MouseMove += new MouseEventHandler(OnMouseMove);
            fProfilesPage.MouseUp += new MouseEventHandler(OnMouseUp);
            // New profiles from the profiles page are reported to the settings page.
            fProfilesPage.ProfileAdded += new ProfileAddedEventHandler(fSettingsPage.OnProfileAdded);
            fBackgroundImg.Controls.Add(fProfilesPage);

            fControlsPage.OutputChanged += new ChangedEventHandler(fProfilesPage.OnOutputChanged);

            // AboutPage

            fAboutPage = new AboutPage();
            fAboutPage.Location = new Point(fControlsPage.Right, 4);
            fAboutPage.Tag = TabTags.kAboutTag;
            fAboutPage.Visible = false;
            fAboutPage.MouseDown += new MouseEventHandler(OnMouseDown);
            fAboutPage.MouseMove += new MouseEventHandler(OnMouseMove);
            fAboutPage.MouseUp += new MouseEventHandler(OnMouseUp);
            fBackgroundImg.Controls.Add(fAboutPage);

            // Tab spacer registers mouse events

            fTabSpacer.MouseDown += new MouseEventHandler(OnMouseDown);
            fTabSpacer.MouseMove += new MouseEventHandler(OnMouseMove);
            fTabSpacer.MouseUp += new MouseEventHandler(OnMouseUp);

            // Runs only after every page exists, using the current profile from SettingsPage's
            // static member.
            ControlsPage.UpdateContentLabels(SettingsPage.CurrentProfile);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Add activation page

            fActivationPage = new ActivationPage(IsStaging);
            // Built at Load time, so it receives the value IsStaging has at that point.
            fActivationPage.Location = new Point(fControlsPage.Right, 4);
            fActivationPage.Tag = TabTags.kActivationTag;
            fActivationPage.Visible = false;
            fActivationPage.MouseDown += new MouseEventHandler(OnMouseDown);
            fActivationPage.MouseMove += new MouseEventHandler(OnMouseMove);
            fActivationPage.MouseUp += new MouseEventHandler(OnMouseUp);
            // When activation happens, the controls page is told.
            fActivationPage.DpsWasActivated += new ChangedEventHandler(fControlsPage.OnDpsWasActivated);
            fBackgroundImg.Controls.Add(fActivationPage);

            // Runs after all pages exist. Later skin changes from the settings page go through
            // OnSkinChanged, which also reskins each page.
            SetSkin();
            fSettingsPage.SkinChanged += new ChangedEventHandler(OnSkinChanged);


            // Check for beta expiration

            if (BetaTrialMgr.BetaExpired)
            {
                // An expired beta forces the activation tab, whatever tab was saved.
                fActivationRadio.PerformClick();
            }
            else
            {
                // A value that matches no TabTags value clicks no radio, so the designer
                // default, Home checked, stays in effect.
                switch (Settings.Default.SavedSelectedTab)
                {
                    case (int)TabTags.kHomeTag:
                        fHomeRadio.PerformClick();
                        break;

                    case (int)TabTags.kSettingsTag:
                        fSettingsRadio.PerformClick();
                        break;

                    case (int)TabTags.kActivationTag:
                        fActivationRadio.PerformClick();
                        break;

                    case (int)TabTags.kProfilesTag:
                        fProfilesRadio.PerformClick();
                        break;

                    case (int)TabTags.kAboutTag:
                        fAboutRadio.PerformClick();
                        break;
                }
            }

            // Set before the window state is applied. From here on, SetVisibleCore passes show
            // requests through unchanged.
            fAllowShow = true;

            // See if the previous instance was left minimized
            int savedState = Settings.Default.SavedWinState;
            // The hidden state is applied through SetVisibleCore, not here.
            if ((int)AppStates.kAppStateMinimized == savedState)
            {
                // Only Minimized needs action here, because an open window needs none.
                WindowState = FormWindowState.Minimized;
            }

            // Stays "Unknown" when OutputType matches no kDeviceType value.
            string strOut = "Unknown";

            // Startup NotificationIcon balloon help

            switch (Settings.Default.OutputType)
            {
                case (int)kDeviceType.kInternal:
                        strOut = "Built-In";
                    break;

                case (int)kDeviceType.kExternal:
                        strOut = "External";
                    break;

                case (int)kDeviceType.kHeadphones:
                        strOut = "Headphones";
                    break;
            }

            // Resources.StartupBalloon is a format string that takes the product name and this
            // output label.
            string banner = string.Format(Resources.StartupBalloon, "Lorsaren DPS", strOut);

            // Annoy unregistered users with a trial 
            // countdown banner, so they'll activate.

            if (!ActivationPage.AppIsActivated)
            {
                // If the app is not activated, the remaining trial days are appended to the same
                // balloon text.
                var str = string.Format(Resources.StartupTrialDays, BetaTrialMgr.TrialDaysLeft());
                banner += str;
            }

            // Must be set before the balloon shows, because the click handler casts this Tag to
            // decide which page to open.
            DpsNotifyIcon.Tag = NotifyBalloonTags.kStartupBalloonTag;
            // Shown with a 5000 millisecond timeout.
            DpsNotifyIcon.ShowBalloonTip(5000, "Lorsaren DPS", banner, ToolTipIcon.Info);

            // Runs only after all pages exist, because it touches each page's tooltip.
            EnableToolTips();

            // Check Url cmd line arg, if any (process this first); Because it may toggle the app on/off (hide the UI)

            ProcessUrlCmd(fUrlCmd);
        }

        private void OnSkinChanged(object sender, EventArgs e)
        {
            // The form is reskinned first, then each page. The settings page, which raises this
            // event, gets no SetSkin call here.
            SetSkin();

            fHomePage.SetSkin();
            fControlsPage.SetSkin();
            fProfilesPage.SetSkin();
            fActivationPage.SetSkin();
            fAboutPage.SetSkin();
        }

        private void SetSkin()
        {
            // Remember: The skin manager should NOT style window form components (yet)

            BackColor = SkinManager.Instance.SkinFonts.MainBgColor;
            fBackgroundImg.Image = SkinManager.Instance.MainBackgroundSettings;

            // Main tab bar

            fHomeRadio.Refresh();
            // The tab radios are repainted so they draw with the current skin.
            fProfilesRadio.Refresh();
            fActivationRadio.Refresh();
            fSettingsRadio.Refresh();
            fAboutRadio.Refresh();

            // The spacer image is stretched to the width LayoutMainTabBar computed.
            fTabSpacer.Image = SkinManager.Instance.TabSpacer;
            fTabSpacer.SizeMode = PictureBoxSizeMode.StretchImage;

            // Both title buttons draw their own icon over the shared default tab background.
            fCloseButton.Image = SkinManager.Instance.CloseBtn;
            fCloseButton.BackgroundImage = SkinManager.Instance.TabDefaultBackground;
            fMinimizeButton.Image = SkinManager.Instance.MinimizeBtn;
            fMinimizeButton.BackgroundImage = SkinManager.Instance.TabDefaultBackground;
        }

        public void EnableToolTips()
        {
            // One setting switches the form's tooltip and the tooltips of four pages: controls,
            // home, settings and profiles.
            bool enable = Settings.Default.ToolTipsEnabled;
            fMainToolTip.Active = enable;
            fControlsPage.fControlsToolTip.Active = enable;
            fHomePage.fHomeToolTip.Active = enable;
            fSettingsPage.fSettingsToolTip.Active = enable;
            fProfilesPage.fProfilesToolTip.Active = enable;
        }

        protected override void OnShown(EventArgs e)
        {
            // Runs once, when the form is first shown, which is after OnLoad.
            base.OnShown(e);

            // Check for beta expiration

            BetaTrialMgr.CheckBetaStatus();

            // Show the first run wizard

            if (fFirstRun)
            {
                HelpForm help = new HelpForm();
                help.SetHelpFile("setupwizard.html");

                // The wizard opens just to the right of the main window, with its top edge
                // aligned.
                help.Location = new Point(Location.X + Width, Location.Y);
                help.Show();
            }
        }

        protected override void SetVisibleCore(bool value)
        {
            // Until fAllowShow is set, the requested value is ignored and the form becomes visible
            // unless the saved state is Hidden. For example, a saved value of 2 sends false to the
            // base, and the window stays hidden. After that, the value passes through.
            bool forceHidden = Settings.Default.SavedWinState == (int)AppStates.kAppStateHidden;

            base.SetVisibleCore(fAllowShow ? value : !forceHidden);
        }

        #endregion
        #region Mouse Event Handlers

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag.
            if (e.Button == MouseButtons.Left)
            {
                if (sender == this)
                {
                    // For example, a press at client point (30,5) stores (-30,-5).
                    fDragOffset = new Point(-e.X, -e.Y);
                }
                else
                {
                    // The press point in the child's coordinates is mapped with the form's
                    // PointToScreen and the form location is subtracted. With no border, this
                    // leaves the child point itself, e.g. (10,20). OnMouseMove undoes the same
                    // mapping.
                    fDragOffset = PointToScreen(e.Location);
                    Point formLoc = FindForm().Location;
                    fDragOffset.X -= formLoc.X;
                    fDragOffset.Y -= formLoc.Y;
                }
                fIsMouseDown = true;
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (fIsMouseDown)
            {
                if (sender == this)
                {
                    // For example, an offset of (-30,-5) with the cursor at (530,305) moves the
                    // form to (500,300), so the grabbed point stays under the cursor.
                    Point p = Control.MousePosition;
                    p.Offset(fDragOffset.X, fDragOffset.Y);
                    Location = p;
                }
                else
                {
                    // The current child point is mapped as in OnMouseDown and the stored offset is
                    // subtracted, so the form shifts by exactly the distance the cursor moved.
                    Point p = PointToScreen(e.Location);
                    p.Offset(-fDragOffset.X, -fDragOffset.Y);
                    FindForm().Location = p;
                }
            }
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Releasing any other button leaves a drag in progress.
                fIsMouseDown = false;
            }
        }

        #endregion
        #region Main Tab Bar Implementation

        private void OnTabSelected(object sender, EventArgs e)
        {
            // CheckedChanged fires both for the radio being unchecked and for the one being
            // checked. Each call therefore only shows or hides its own page.
            RadioButton rb = (RadioButton)sender;

            if (rb.Checked)
            {
                // Only the newly checked radio saves its tag, so the last selected tab is the one
                // that persists.
                Settings.Default.SavedSelectedTab = (int)rb.Tag;
            }

            if (rb.Tag.Equals(TabTags.kHomeTag))
            {
                fBackgroundImg.Image = SkinManager.Instance.MainBackgroundHome;
                fHomePage.Visible = rb.Checked;
            }
            else if (rb.Tag.Equals(TabTags.kSettingsTag))
            {
                fBackgroundImg.Image = SkinManager.Instance.MainBackgroundSettings;
                fSettingsPage.Visible = rb.Checked;
            }
            else if (rb.Tag.Equals(TabTags.kActivationTag))
            {
                fBackgroundImg.Image = SkinManager.Instance.MainBackgroundActivation;
                fActivationPage.Visible = rb.Checked;
            }
            else if (rb.Tag.Equals(TabTags.kProfilesTag))
            {
                fBackgroundImg.Image = SkinManager.Instance.MainBackgroundProfiles;
                fProfilesPage.Visible = rb.Checked;
            }
            else if (rb.Tag.Equals(TabTags.kAboutTag))
            {
                fBackgroundImg.Image = SkinManager.Instance.MainBackgroundAbout;
                fAboutPage.Visible = rb.Checked;
            }
        }

        #endregion

        private void fMinimizeButton_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void fCloseButton_Click(object sender, EventArgs e)
        {
            // Only hides the window. The tray icon stays and the app keeps running.
            Hide();
        }

        private void CleanupAppOnExit()
        {
            // Do this at shut down only (once). On cancelled shutdowns/logouts,
            // we don't want the viz to be off (in a disconnected state from DPS)

            fHomePage.SetVisualizerEnabled(false);

            WTSUnRegisterSessionNotification(Handle);

            // Minimized takes precedence, even for a form that is also hidden. A hidden form saves
            // Hidden, which SetVisibleCore applies on the next start.
            if (WindowState == FormWindowState.Minimized)
            {
                Settings.Default.SavedWinState = (int)AppStates.kAppStateMinimized;
            }
            else if (!Visible)
            {
                Settings.Default.SavedWinState = (int)AppStates.kAppStateHidden;
            }
            else
            {
                Settings.Default.SavedWinState = (int)AppStates.kAppStateOpen;
            }

            // This is the only call to Settings.Save in this class, so Settings changes made
            // during the run are written here.
            Settings.Default.Save();

            DPSStatsD.AppShutdown();
        }

        #region Notification Area

        private void fDpsNotifyMenu_Opening(object sender, CancelEventArgs e)
        {
            // The tray menu's labels and check marks are rebuilt from the controls page each time
            // the menu opens.
            if (fControlsPage.fBButton.Checked)
            {
                fTrayOnOff.Text = "Turn DPS Off";
            }
            else
            {
                fTrayOnOff.Text = "Turn DPS On";
            }

            // Anything other than Movies counts as Music.
            if (fControlsPage.fMoviesRadio.Checked)
            {
                fTrayMovies.Checked = true;
                fTrayMusic.Checked = false;
            }
            else
            {
                fTrayMovies.Checked = false;
                fTrayMusic.Checked = true;
            }

            string sCurrentOutput;

            // The device name stored for the active output type is the one checked in the submenu.
            // External is assumed when neither Headphones nor Built-in is checked.
            if (fControlsPage.fHeadphoneRadio.Checked)
            {
                fTrayHeadphones.Checked = true;
                fTrayBuiltIn.Checked = false;
                fTrayExternal.Checked = false;
                sCurrentOutput = Settings.Default.HeadphoneAudioOut;
            }
            else if (fControlsPage.fBuiltinRadio.Checked)
            {
                fTrayHeadphones.Checked = false;
                fTrayBuiltIn.Checked = true;
                fTrayExternal.Checked = false;
                sCurrentOutput = Settings.Default.BuiltinAudioOut;
            }
            else
            {
                fTrayHeadphones.Checked = false;
                fTrayBuiltIn.Checked = false;
                fTrayExternal.Checked = true;
                sCurrentOutput = Settings.Default.ExternalAudioOut;
            }

            int i = 0;
            fTrayOutputsMenu.Items.Clear();

            // Devices are read by index from 0 until a null or empty name appears. For example,
            // names A, B and then an empty name give a submenu of A and B.
            string outputDevName = DPSDriverManager.Instance.GetDeviceNameAtIndex(i);
            while (outputDevName != null && outputDevName.Length > 0)
            {
                // Ignore internal devices
                if (!outputDevName.Contains("Digital Power "))
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(outputDevName, null,
                        new EventHandler(OnTrayOutputSelected));

                    // Only an exact name match gets the check mark.
                    if (outputDevName.Equals(sCurrentOutput))
                    {
                        item.Checked = true;
                    }
                    fTrayOutputsMenu.Items.Add(item);
                }

                outputDevName = DPSDriverManager.Instance.GetDeviceNameAtIndex(++i);
            }
        }

        private void OnTrayOutputSelected(Object sender, EventArgs eArgs)
        {
            var selectedDevice = sender as ToolStripMenuItem;
            var settingsInstance = Settings.Default;
  
            // The chosen device is stored under whichever output type is checked in the tray menu,
            // then applied to the driver at once.
            if (fTrayHeadphones.Checked)
            {
                settingsInstance.HeadphoneAudioOut = selectedDevice.Text;
            }
            else if (fTrayBuiltIn.Checked)
            {
                settingsInstance.BuiltinAudioOut = selectedDevice.Text;
            }
            else
            {
                settingsInstance.ExternalAudioOut = selectedDevice.Text;
            }

            DPSDriverManager.Instance.SetOutputDevice(selectedDevice.Text);
        }

        private void fTrayOnOff_Click(object sender, EventArgs e)
        {
            // Flips the on/off control. The tray label changes the next time the menu opens.
            fControlsPage.fBButton.Checked = !fControlsPage.fBButton.Checked;
        }

        private void fTrayMusic_Click(object sender, EventArgs e)
        {
            fControlsPage.fMusicRadio.Checked = true;
        }

        private void fTrayMovies_Click(object sender, EventArgs e)
        {
            fControlsPage.fMoviesRadio.Checked = true;
        }

        private void fTrayHeadphones_Click(object sender, EventArgs e)
        {
            fControlsPage.fHeadphoneRadio.Checked = true;
        }

        private void fTrayBuiltIn_Click(object sender, EventArgs e)
        {
            fControlsPage.fBuiltinRadio.Checked = true;
        }

        private void fTrayExternal_Click(object sender, EventArgs e)
        {
            fControlsPage.fExternalRadio.Checked = true;
        }

        private void fTrayOpen_Click(object sender, EventArgs e)
        {
            ShowMainWin();
        }

        private void fTrayQuit_Click(object sender, EventArgs e)
        {
            // Closing the form leads to Dispose, whose cleanup saves the state and settings.
            Close();
        }

        private void fDpsNotifyMenu_DoubleClick(object sender, MouseEventArgs e)
        {
        }

        private void fDpsNotifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Clicked on the notification icon: Show & restore Main window
                ShowMainWin();
            }
        }

        private void ShowMainWin()
        {
            // Lets SetVisibleCore honor this Show even before Load has finished. The window is set
            // to Normal whether it was minimized or maximized.
            fAllowShow = true;
            WindowState = FormWindowState.Normal;
            Show();
            Activate();
        }

        private void fDpsNotifyIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            // The sender is the tray icon, the only source wired to this handler.
            var notifyicon = sender as NotifyIcon;

            ShowMainWin();

            if ((NotifyBalloonTags)notifyicon.Tag == NotifyBalloonTags.kStartupBalloonTag)
            {
                // Show Settings Page if activated; otherwise, show activation page
                // Clicked on startup banner: Show & restore Main window
                if (ActivationPage.AppIsActivated)
                {
                    fSettingsRadio.PerformClick();
                }
                else
                {
                    fActivationRadio.PerformClick();
                }
            }
            else if ((NotifyBalloonTags)notifyicon.Tag == NotifyBalloonTags.kTrialExpiredBalloonTag)
            {
                // Clicked on trial expired banner: Show Activation page
                fActivationRadio.PerformClick();
            }
        }

        /// <summary>
        /// Override dispose method to restore original system output device before disposing resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Runs cleanup before the components are released; this can run a second time after
            // WM_ENDSESSION. A form whose construction stopped before its pages were made (the
            // program ends at once when no skin can be loaded) has nothing to clean up.
            if (fHomePage != null)
            {
                CleanupAppOnExit();
            }

            // Clean up any components being used.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
