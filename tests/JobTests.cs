/*
 * xUnit tests that drive the running MainForm. Each body goes through App.Run, so it runs on the
 * shared UI thread, against whatever state earlier tests left, and later tests inherit what it
 * changes. That is why several tests end by going back to the home tab, the external output or the
 * original profile list. Controls are reached through private fields with App.Field. User input is
 * imitated by calling mouse, menu and click handlers directly with App.Call, and each change is
 * then checked against the driver manager, Settings.Default and the visible controls together.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DPSApp2.Custom_Controls;
using DPSApp2.Properties;
using Xunit;

namespace DPSApp2.Tests
{
    /// <summary>
    /// One test for each job of the program, through the MainForm that App starts.
    /// </summary>
    [Collection("App")]
    public class JobTests
    {
        /// <summary>
        /// The shipped presets tell their profile and content apart by the bass Q.
        /// </summary>
        internal static int ExpectedBassQ(ProfileInfo pi)
        {
            // ProfileId 1 with content type 0 gives Q 0; ProfileId 3 with any other content type
            // gives 3 - 1 + 7 = 9.
            return pi.ProfileId - 1 + (Settings.Default.ContentType == 0 ? 0 : 7);
        }

        internal static T Page<T>(string name)
        {
            // Reads any private field of MainForm by name, whether it holds a page, a tray menu
            // item or a radio.
            return App.Field<T>(App.Main, name);
        }

        internal static void ProcessUrl(string url)
        {
            // The string is parsed into a command id by UrlCommands and handed to MainForm's
            // private ProcessUrlCmd, so the test follows the same path as an incoming command.
            App.Call(App.Main, "ProcessUrlCmd", new UrlCommands().GetCmdIdFromString(url));
        }

        internal static void Pick(CustomDropDown combo, string text, int x = 0)
        {
            // First throws if no item has exactly this text. The left-button release at x selects
            // the item the way a click on the list would.
            ToolStripMenuItem item = combo.MenuItems.Cast<ToolStripMenuItem>().First(i => i.Text == text);
            App.Call(combo, "MenuItemMouseUp", item, new MouseEventArgs(MouseButtons.Left, 1, x, 0, 0));
            // The list was never shown, so its closing is raised here.
            App.Call(combo, "OnMenuClosed", null, null);
        }

        internal static void Drag(Control control, Point from, Point to)
        {
            // The move carries the whole offset in one event, with a click count of 0, before the
            // release at the target point.
            App.Call(control, "OnMouseDown", control, new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            App.Call(control, "OnMouseMove", control, new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
            App.Call(control, "OnMouseUp", control, new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
        }

        [Fact]
        public void StartShowsPagesTrayAndFirstRunWizard()
        {
            App.Run(() =>
            {
                // The values were captured in App.Start, so this holds even if other tests ran
                // first: no output type was saved yet, and the help form was open right after
                // start-up.
                Assert.Equal(-1, App.OutputTypeBeforeStart);
                Assert.True(App.HelpOpenAtStart);
                // App.Start saved the settings tab before MainForm was built, so a visible
                // settings page shows that the saved tab is restored.
                Assert.True(App.SettingsShownAtStart);
                Assert.True(App.Field<NotifyIcon>(App.Main, "fDpsNotifyIcon").Visible);
                Assert.Equal(typeof(MainForm).Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product, App.Main.Text);
                PictureBox background = App.Field<PictureBox>(App.Main, "fBackgroundImg");
                foreach (string page in new[] { "fHomePage", "fSettingsPage", "fActivationPage", "fProfilesPage", "fAboutPage" })
                {
                    // Each page is a child of the background picture box, so all the pages sit on
                    // the same background.
                    Assert.Same(background, Page<Control>(page).Parent);
                }
            });
        }

        [Fact]
        public void DpsSwitchesFromButtonRadiosTrayAndUrl()
        {
            App.Run(() =>
            {
                ControlsPage c = App.Controls;
                // Unchecking the button turns DPS off in the driver and in the settings, and the
                // off radio follows.
                c.fBButton.Checked = false;
                Assert.False(App.Driver.DPSGetDPSEnabled());
                Assert.False(Settings.Default.DpsIsOn);
                Assert.True(c.fDpsOffRadio.Checked);

                c.fDpsOnRadio.Checked = true;
                Assert.True(App.Driver.DPSGetDPSEnabled());
                Assert.True(Settings.Default.DpsIsOn);

                // The URL, the radio and the tray item each switch the same state, and each is
                // checked against the driver.
                ProcessUrl("lorsaren-dps://dps_off");
                Assert.False(App.Driver.DPSGetDPSEnabled());

                // From off, the tray item turns DPS on, and the button on the controls page
                // follows.
                Page<ToolStripMenuItem>("fTrayOnOff").PerformClick();
                Assert.True(App.Driver.DPSGetDPSEnabled());
                Assert.True(c.fBButton.Checked);
            });
        }

        [Fact]
        public void OutputTypeLoadsItsProfileAndMovesTheHighlight()
        {
            App.Run(() =>
            {
                ControlsPage c = App.Controls;
                SettingsPage settingsPage = Page<SettingsPage>("fSettingsPage");
                c.fHeadphoneRadio.Checked = true;

                Assert.Equal((int)Settings.OutputTypes.Headphones, Settings.Default.OutputType);
                Assert.Equal(Settings.Default.HeadphoneProfile, SettingsPage.CurrentProfile.ModelName);
                Assert.Equal(ExpectedBassQ(SettingsPage.CurrentProfile), App.Driver.DPSGetQForBand(0));
                Assert.Equal(Settings.Default.GetCurrentGainIdx(0), App.Driver.DPSGetGainForBand(0));
                // The selection highlight sits 14 px above the label of the chosen output type.
                Assert.Equal(App.Field<Label>(settingsPage, "fHeadphoneLabel").Top - 14, App.Field<Control>(settingsPage, "fSelectionBg").Top);

                // The tray item loads the built-in profile and moves the highlight just as the
                // radio does.
                Page<ToolStripMenuItem>("fTrayBuiltIn").PerformClick();
                Assert.Equal((int)Settings.OutputTypes.BuiltIn, Settings.Default.OutputType);
                Assert.Equal(Settings.Default.BuiltinProfile, SettingsPage.CurrentProfile.ModelName);
                Assert.Equal(ExpectedBassQ(SettingsPage.CurrentProfile), App.Driver.DPSGetQForBand(0));
                Assert.Equal(App.Field<Label>(settingsPage, "fBuiltinLabel").Top - 14, App.Field<Control>(settingsPage, "fSelectionBg").Top);
            });
        }

        [Fact]
        public void ContentTypeReloadsTheProfilesPreset()
        {
            App.Run(() =>
            {
                ControlsPage c = App.Controls;
                // Output type first, then content type, so the preset compared below belongs to
                // the external profile with music content.
                c.fExternalRadio.Checked = true;
                c.fMusicRadio.Checked = true;
                Assert.Equal(ExpectedBassQ(SettingsPage.CurrentProfile), App.Driver.DPSGetQForBand(0));

                Page<ToolStripMenuItem>("fTrayMovies").PerformClick();
                Assert.Equal((int)Settings.ContentTypes.Movies, Settings.Default.ContentType);
                Assert.Equal(ExpectedBassQ(SettingsPage.CurrentProfile), App.Driver.DPSGetQForBand(0));
                // The movies radio keeps the label "Movies" here, whereas the headphone profile
                // added in the profiles test relabels the radios.
                Assert.Equal("Movies", c.fMoviesRadio.Text);

                ProcessUrl("lorsaren-dps://music");
                Assert.Equal((int)Settings.ContentTypes.Music, Settings.Default.ContentType);
            });
        }

        [Fact]
        public void StereoWidenSwitchesDriverSettingAndHomeControl()
        {
            App.Run(() =>
            {
                App.Controls.fExternalRadio.Checked = true;
                StereoWideControl wide = App.Field<StereoWideControl>(Page<HomePage>("fHomePage"), "fStereoWideControl");
                App.Field<CustomRadioButton>(App.Controls, "fStereoOffRadio").Checked = true;
                Assert.False(App.Driver.DPSGetStereoWidenEnabled());
                Assert.False(Settings.Default.GetCurrentStereoWideOn());
                // Turning stereo widening off disables the home page's width control as well as
                // the driver setting.
                Assert.False(wide.Enabled);

                App.Field<CustomRadioButton>(App.Controls, "fStereoOnRadio").Checked = true;
                Assert.True(App.Driver.DPSGetStereoWidenEnabled());
                Assert.True(Settings.Default.GetCurrentStereoWideOn());
                Assert.True(wide.Enabled);
            });
        }

        [Fact]
        public void StereoWidthDragSetsGainAndResetRestoresDefault()
        {
            App.Run(() =>
            {
                HomePage home = Page<HomePage>("fHomePage");
                StereoWideControl wide = App.Field<StereoWideControl>(home, "fStereoWideControl");
                App.Controls.fExternalRadio.Checked = true;
                App.Field<CustomRadioButton>(App.Controls, "fStereoOnRadio").Checked = true;
                // Reset first, so the drag starts from the default gain whatever earlier tests
                // left.
                App.Call(home, "OnResetStereoWide", home, EventArgs.Empty);
                float before = App.Driver.DPSGetStereoWidenGain();

                PointF left = App.Field<PointF>(wide, "fLeftBulletDrawPos");
                // Dragging the left bullet 20 px further left must raise the driver's gain above
                // the default, and the saved index takes the same value.
                Drag(wide, Point.Round(left), new Point((int)left.X - 20, (int)left.Y));
                float gain = App.Driver.DPSGetStereoWidenGain();
                Assert.True(gain > before);
                Assert.Equal(gain, Settings.Default.GetCurrentStereoWideIdx());

                App.Call(home, "OnResetStereoWide", home, EventArgs.Empty);
                Assert.Equal(Settings.Default.GetCurrentStereoWideDefault(), App.Driver.DPSGetStereoWidenGain());

                // Headphones snap to their modes.
                App.Controls.fHeadphoneRadio.Checked = true;
                App.Field<CustomRadioButton>(App.Controls, "fStereoOnRadio").Checked = true;
                left = App.Field<PointF>(wide, "fLeftBulletDrawPos");
                Drag(wide, Point.Round(left), new Point((int)left.X - 60, (int)left.Y));
                Assert.Contains(App.Driver.DPSGetStereoWidenGain(), new float[] { 2, 0, 1, 5, 6 });
                Assert.Equal(App.Driver.DPSGetStereoWidenGain(), Settings.Default.GetCurrentStereoWideIdx());

                // A skin without the bullet image paints and takes presses without it.
                FieldInfo bullet = typeof(StereoWideControl).GetField("fBulletImg", BindingFlags.NonPublic | BindingFlags.Instance);
                object image = bullet.GetValue(wide);
                bullet.SetValue(wide, null);
                try
                {
                    using (Bitmap bitmap = new Bitmap(wide.Width, wide.Height))
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        App.Call(wide, "OnPaint", wide, new PaintEventArgs(g, wide.ClientRectangle));
                    }
                    // Press and release at the bullet's old position while there is no image; the
                    // test only requires that nothing throws.
                    App.Call(wide, "OnMouseDown", wide, new MouseEventArgs(MouseButtons.Left, 1, (int)left.X, (int)left.Y, 0));
                    App.Call(wide, "OnMouseUp", wide, new MouseEventArgs(MouseButtons.Left, 1, (int)left.X, (int)left.Y, 0));
                }
                finally
                {
                    bullet.SetValue(wide, image);
                }
            });
        }

        [Fact]
        public void PadDragSetsBandAndShowsFreqGainPopup()
        {
            App.Run(() =>
            {
                HomePage home = Page<HomePage>("fHomePage");
                EQPadControl bass = App.Field<EQPadControl>(home, "eqPadLow");
                EQPadControl treble = App.Field<EQPadControl>(home, "eqPadHigh");
                App.Controls.fExternalRadio.Checked = true;

                // A press at (10,10) and a move to (20,20): the band follows the pointer's
                // position, not the 10 px offset, as the click-only case below shows.
                App.Call(bass, "OnMouseDown", bass, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                App.Call(bass, "OnMouseMove", bass, new MouseEventArgs(MouseButtons.Left, 0, 20, 20, 0));
                InfoForm info = App.Field<InfoForm>(bass, "fInfo");
                // The frequency and gain popup is visible during the drag and hidden on release.
                Assert.True(info.Visible);
                Assert.StartsWith("Freq: ", info.InfoText);
                App.Call(bass, "OnMouseUp", bass, new MouseEventArgs(MouseButtons.Left, 1, 20, 20, 0));
                Assert.False(info.Visible);
                // 20 px down a 94 px pad is gain step 35, 20 px across is Fc step 6.
                Assert.Equal(35, App.Driver.DPSGetGainForBand(0));
                Assert.Equal(6, App.Driver.DPSGetFcForBand(0));
                Assert.Equal(35, Settings.Default.GetCurrentGainIdx(0));
                Assert.Equal(6, Settings.Default.GetCurrentFcIdx(0));

                // A click without a move sets the band where the bullet lands.
                App.Call(home, "OnResetLoEq", home, EventArgs.Empty);
                App.Call(bass, "OnMouseDown", bass, new MouseEventArgs(MouseButtons.Left, 1, 20, 20, 0));
                App.Call(bass, "OnMouseUp", bass, new MouseEventArgs(MouseButtons.Left, 1, 20, 20, 0));
                Assert.Equal(35, App.Driver.DPSGetGainForBand(0));
                Assert.Equal(6, Settings.Default.GetCurrentFcIdx(0));

                // Both resets together give the defaults: band 0 has gain 24 and Fc step 15, band
                // 1 has Fc 44 and gain 24.
                App.Call(home, "OnResetLoEq", home, EventArgs.Empty);
                App.Call(home, "OnResetHiEq", home, EventArgs.Empty);
                Assert.Equal(24, App.Driver.DPSGetGainForBand(0));
                Assert.Equal(15, Settings.Default.GetCurrentFcIdx(0));
                Assert.Equal(44, App.Driver.DPSGetFcForBand(1));
                Assert.Equal(24, Settings.Default.GetCurrentGainIdx(1));
            });
        }

        [Fact]
        public void VisualizerDrawsDriverLevelsWhileEnabled()
        {
            App.Run(() =>
            {
                CheckBox check = App.Field<CheckBox>(Page<SettingsPage>("fSettingsPage"), "fVisualizerCheck");
                VisualizerControl visualizer = App.Field<VisualizerControl>(Page<HomePage>("fHomePage"), "fVisualizer");
                // DPS is on; with the check cleared the driver returns 0 levels, and with it set
                // it returns 40.
                App.Controls.fBButton.Checked = true;
                check.Checked = false;
                Assert.False(Settings.Default.VisualizerEnabled);
                Assert.Equal(0, DPSDriverManager.DPSDriverLib_GetRtaValues(new float[40]));

                check.Checked = true;
                Assert.True(Settings.Default.VisualizerEnabled);
                float[] levels = new float[40];
                Assert.Equal(40, DPSDriverManager.DPSDriverLib_GetRtaValues(levels));
                // The visualizer copies the levels on its own timer, so it is polled with
                // PumpUntil rather than checked at once.
                Assert.True(App.PumpUntil(() => App.Field<int>(visualizer, "fNumBars") == 40 &&
                    App.Field<float[]>(visualizer, "rtaVals").SequenceEqual(levels)));

                // Turned off, it clears its bars; turned on, they come back.
                visualizer.EnableVisualizer = false;
                // Disabling clears the bars at once; enabling brings them back only after the
                // timer runs, hence the poll.
                Assert.Equal(0, App.Field<int>(visualizer, "fNumBars"));
                visualizer.EnableVisualizer = true;
                Assert.True(App.PumpUntil(() => App.Field<int>(visualizer, "fNumBars") == 40));

                // A timer callback still running when its window closes leaves the program up.
                Form window = new Form();
                VisualizerControl closed = new VisualizerControl();
                window.Controls.Add(closed);
                window.Show();
                window.Close();
                Exception error = null;
                System.Threading.Thread pool = new System.Threading.Thread(() =>
                {
                    try { App.Call(closed, "GetRtaVals", (object)null); }
                    catch (Exception e) { error = e; }
                });
                pool.Start();
                pool.Join();
                Assert.Null(error);
            });
        }

        [Fact]
        public void SettingsPageChoosesProfileDeviceSkinAndOptions()
        {
            App.Run(() =>
            {
                SettingsPage page = Page<SettingsPage>("fSettingsPage");
                App.Controls.fExternalRadio.Checked = true;
                CustomDropDown profiles = App.Field<CustomDropDown>(page, "fExternalProfileCombo");
                // Picking a profile from the menu saves it, makes it the current profile and
                // reloads its preset into the driver.
                Pick(profiles, "Acme Monitor 5");
                Assert.Equal("Acme Monitor 5", Settings.Default.ExternalProfile);
                Assert.Equal("Acme Monitor 5", SettingsPage.CurrentProfile.ModelName);
                Assert.Equal(ExpectedBassQ(SettingsPage.CurrentProfile), App.Driver.DPSGetQForBand(0));

                CustomDropDown devices = App.Field<CustomDropDown>(page, "fExternalOutputCombo");
                // The device list leaves out any device whose name contains this text.
                Assert.DoesNotContain(devices.MenuItems.Cast<ToolStripItem>(), i => i.Text.Contains("Digital Power "));
                Pick(devices, "External Speakers (HDMI)");
                Assert.Equal("External Speakers (HDMI)", Settings.Default.ExternalAudioOut);

                CustomDropDown skins = App.Field<CustomDropDown>(page, "fSkinCombo");
                Pick(skins, "DPS Light Theme");
                Assert.Equal("DPS Light Theme", Settings.Default.SkinName);
                Assert.Equal(SkinManager.Instance.SkinFonts.MainBgColor, App.Main.BackColor);
                // The light theme's background is RGB 235, 235, 240, applied to the main form, and
                // the radio's text brush takes the theme's color.
                Assert.Equal(Color.FromArgb(235, 235, 240), App.Main.BackColor);
                Assert.Equal(SkinManager.Instance.SkinFonts.RadioFgColor, App.Field<SolidBrush>(App.Controls.fDpsOnRadio, "fTextBrush").Color);
                // Switched to the dark theme, so later tests don't run with the light one.
                Pick(skins, "DPS Dark Theme");

                // A radio made while the skin fails still draws its text.
                FieldInfo fonts = typeof(SkinManager).GetField("fSkinFonts", BindingFlags.NonPublic | BindingFlags.Static);
                object skinFonts = fonts.GetValue(null);
                Form window = new Form();
                CustomRadioButton radio = new CustomRadioButton() { Text = "ON" };
                window.Controls.Add(radio);
                fonts.SetValue(null, null);
                try
                {
                    window.Show();
                }
                finally
                {
                    fonts.SetValue(null, skinFonts);
                }
                using (Bitmap bitmap = new Bitmap(radio.Width, radio.Height))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // OnPaint is given one argument here, so Call finds the override that takes
                    // only the PaintEventArgs.
                    App.Call(radio, "OnPaint", new PaintEventArgs(g, radio.ClientRectangle));
                }
                window.Close();

                // The tooltip check switches the controls page's tooltip on and off.
                App.Field<CheckBox>(page, "fToolTipCheck").Checked = false;
                Assert.False(App.Controls.fControlsToolTip.Active);
                App.Field<CheckBox>(page, "fToolTipCheck").Checked = true;
                Assert.True(App.Controls.fControlsToolTip.Active);

                App.Field<CheckBox>(page, "fAdjVolumeCheck").Checked = true;
                Assert.True(Settings.Default.AdjustVolumeOnStartup);
                // Cleared again, so later tests don't run with the volume adjustment on.
                App.Field<CheckBox>(page, "fAdjVolumeCheck").Checked = false;
            });
        }

        [Fact]
        public void ProfilesPageAddsTheModelToItsOutputType()
        {
            App.Run(() =>
            {
                ProfilesPage page = Page<ProfilesPage>("fProfilesPage");
                App.Controls.fExternalRadio.Checked = true;
                App.Controls.fMusicRadio.Checked = true;
                Pick(App.Field<CustomDropDown>(page, "fMakeCombo"), "Northwind Sound");
                App.Field<CustomRadioButton>(page, "fHeadphoneRadio").Checked = true;
                CustomDropDown models = App.Field<CustomDropDown>(page, "fModelCombo");
                // Choosing the make and the headphone type fills the model list and shows its
                // first model, without previewing that profile.
                Assert.Equal("Northwind Gamer X", models.Text);
                Assert.False(models.PreviewProfile);

                // OnClick is the button's protected override, so it takes one argument.
                App.Call(App.Field<CustomButton>(page, "fApplyButton"), "OnClick", EventArgs.Empty);
                try
                {
                    // Applying adds profile id 3 to the headphone list, selects it and switches
                    // the output type to headphones; the radios are relabeled for that profile.
                    Assert.Contains(3, Settings.Default.HeadphoneProfileIds);
                    Assert.Equal("Northwind Gamer X", Settings.Default.HeadphoneProfile);
                    Assert.Equal((int)Settings.OutputTypes.Headphones, Settings.Default.OutputType);
                    Assert.Equal("Northwind Gamer X", App.Field<CustomDropDown>(Page<SettingsPage>("fSettingsPage"), "fHeadphoneProfileCombo").Text);
                    Assert.Equal(ExpectedBassQ(SettingsPage.CurrentProfile), App.Driver.DPSGetQForBand(0));
                    Assert.Equal("Gaming", App.Controls.fMusicRadio.Text);
                    Assert.Equal("Voice", App.Controls.fMoviesRadio.Text);
                    Assert.Equal(Resources.ProfileAddedInfo, App.Field<Label>(page, "fInfoLabel").Text);
                }
                finally
                {
                    // Undone in finally, so other tests see the original headphone list even when
                    // an assertion fails. Invoking the combo's click handler refreshes it, and the
                    // external output is selected again.
                    Settings.Default.HeadphoneProfileIds = Settings.Default.HeadphoneProfileIds.Where(id => id != 3).ToArray();
                    Settings.Default.HeadphoneProfile = "";
                    App.Call(Page<SettingsPage>("fSettingsPage"), "fHeadphoneProfileCombo_Click", null, EventArgs.Empty);
                    App.Controls.fExternalRadio.Checked = true;
                }
            });
        }

        [Fact]
        public void ActivationReachesTheServerAndShowsItsRefusal()
        {
            App.Run(() =>
            {
                App.Controls.fBButton.Checked = true;
                // PerformClick on the radio shows the activation page.
                Page<RadioButton>("fActivationRadio").PerformClick();
                ActivationPage page = Page<ActivationPage>("fActivationPage");
                Assert.Equal(Resources.NoUpdateAvailable, App.Field<Label>(page, "fUpdateStatusLabel").Text);

                App.Field<TextBox>(page, "fEmailText").Text = "someone@example.com";
                App.Field<TextBox>(page, "fLicenseKeyText").Text = "made-up";
                // Answering presses OK on every message box, so the activation call returns. The
                // refusal text from the server follows the program's failure message after two
                // newlines.
                var texts = App.Answering(() => App.Call(page, "OnActivateClicked", page, EventArgs.Empty));
                Assert.Equal(new[] { Resources.ActivateFail + "\n\nThe email or password is not valid." }, texts);
                Assert.False(ActivationPage.AppIsActivated);
                Assert.Equal(Resources.Activate, App.Field<CustomButton>(page, "fActivateButton").Text);
                Page<RadioButton>("fHomeRadio").PerformClick();
            });
        }

        [Fact]
        public void AboutPageShowsVersionTextAndHelp()
        {
            App.Run(() =>
            {
                Page<RadioButton>("fAboutRadio").PerformClick();
                AboutPage page = Page<AboutPage>("fAboutPage");
                Assert.Equal(typeof(AboutPage).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion,
                    App.Field<Label>(page, "fVersionLabel").Text);
                Assert.Equal(SkinManager.Instance.SkinFonts.AboutPageText, App.Field<Label>(page, "fAboutText").Text);

                // Counted first, because help forms may already be open since start-up.
                int open = Application.OpenForms.OfType<HelpForm>().Count();
                App.Call(page, "OnHelpClicked", page, EventArgs.Empty);
                HelpForm help = Application.OpenForms.OfType<HelpForm>().Last();
                Assert.Equal(open + 1, Application.OpenForms.OfType<HelpForm>().Count());
                help.Close();

                // The copyright link opens the browser (xdg-open hands it to $BROWSER) and the
                // program stays open.
                string opened = System.IO.Path.GetTempFileName(), browser = System.IO.Path.GetTempFileName();
                // The script writes its first argument to a temp file. With BROWSER pointing at
                // it, the URL that is passed on becomes the file's text, and echo adds the
                // trailing newline that the check expects.
                System.IO.File.WriteAllText(browser, "echo \"$1\" > " + opened);
                Environment.SetEnvironmentVariable("BROWSER", "sh " + browser);
                App.Call(page, "OnCopyrightClicked", page, EventArgs.Empty);
                Assert.True(App.PumpUntil(() => System.IO.File.ReadAllText(opened) == SkinManager.Instance.SkinFonts.CopyrightUrl + "\n"));
                Page<RadioButton>("fHomeRadio").PerformClick();
            });
        }

        [Fact]
        public void TrayMenuListsDevicesAndSetsTheCheckedOutputsDevice()
        {
            App.Run(() =>
            {
                App.Controls.fBuiltinRadio.Checked = true;
                // The opening handler is called directly, as when the tray menu opens, so that it
                // refreshes the checks on the output items.
                App.Call(App.Main, "fDpsNotifyMenu_Opening", null, new CancelEventArgs());
                Assert.True(Page<ToolStripMenuItem>("fTrayBuiltIn").Checked);
                Assert.False(Page<ToolStripMenuItem>("fTrayExternal").Checked);

                ToolStripItemCollection outputs = Page<ContextMenuStrip>("fTrayOutputsMenu").Items;
                // Three devices, in this order, make up the outputs menu.
                Assert.Equal(new[] { "Speakers (High Definition Audio)", "Headphones (USB Audio)", "External Speakers (HDMI)" },
                    outputs.Cast<ToolStripItem>().Select(i => i.Text));
                outputs[0].PerformClick();
                Assert.Equal("Speakers (High Definition Audio)", Settings.Default.BuiltinAudioOut);
                // The driver accepts the name of the device that was chosen.
                Assert.True(App.Driver.SetOutputDevice(Settings.Default.BuiltinAudioOut));

                Page<ToolStripMenuItem>("fTrayExternal").PerformClick();
                Assert.True(App.Controls.fExternalRadio.Checked);
            });
        }

        [Fact]
        public void UrlCommandsDriveTheControls()
        {
            App.Run(() =>
            {
                ProcessUrl("\"lorsaren-dps://headphones\"");
                Assert.True(App.Controls.fHeadphoneRadio.Checked);
                ProcessUrl("lorsaren-dps://desktop");
                Assert.True(App.Controls.fExternalRadio.Checked);
                ProcessUrl("lorsaren-dps://mode2");
                Assert.True(App.Controls.fMoviesRadio.Checked);
                ProcessUrl("lorsaren-dps://preferences");
                Assert.True(Page<SettingsPage>("fSettingsPage").Visible);
                ProcessUrl("lorsaren-dps://music");
                Page<RadioButton>("fHomeRadio").PerformClick();
            });
        }

        [Fact]
        public void WindowDragsClosesToTrayAndSavesItsState()
        {
            App.Run(() =>
            {
                MainForm main = App.Main;
                Page<RadioButton>("fProfilesRadio").PerformClick();
                Assert.Equal((int)MainForm.TabTags.kProfilesTag, Settings.Default.SavedSelectedTab);

                Point start = main.Location;
                HomePage home = Page<HomePage>("fHomePage");
                // A press at (10,10) and a move to (30,25) on the home page move the window by
                // that offset, (20,15).
                App.Call(main, "OnMouseDown", home, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                App.Call(main, "OnMouseMove", home, new MouseEventArgs(MouseButtons.Left, 0, 30, 25, 0));
                App.Call(main, "OnMouseUp", home, new MouseEventArgs(MouseButtons.Left, 1, 30, 25, 0));
                Assert.Equal(new Point(start.X + 20, start.Y + 15), main.Location);

                Page<Button>("fCloseButton").PerformClick();
                Assert.False(main.Visible);
                // Called directly so the window state is saved without ending the program; a
                // hidden window saves the hidden state.
                App.Call(main, "CleanupAppOnExit");
                Assert.Equal((int)MainForm.AppStates.kAppStateHidden, Settings.Default.SavedWinState);

                // The tray's open item shows the window again, and the next clean-up saves the
                // open state.
                Page<ToolStripMenuItem>("fTrayOpen").PerformClick();
                Assert.True(main.Visible);
                App.Call(main, "CleanupAppOnExit");
                Assert.Equal((int)MainForm.AppStates.kAppStateOpen, Settings.Default.SavedWinState);
                // The clean-up at exit stops the visualizer; this run goes on.
                home.SetVisualizerEnabled(true);
                Page<RadioButton>("fHomeRadio").PerformClick();
            });
        }
    }
}
