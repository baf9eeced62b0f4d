/*
 * Exercises the rules behind the app through xUnit: URL command parsing, subscription activation
 * JSON, the thirty-day trial, stored credentials, settings helpers, gain and frequency text, EQ
 * pad positions, activation and profile lists. Activation JSON is built by chaining
 * SubscriptionActivation calls, each new instance taking the last result, and is then edited as
 * text or as a JObject to reach edge cases. Tests that change shared state (the registry install
 * date, Settings.Default, stored credentials, the main form's controls) put it back in finally
 * blocks, so later tests start from a known state. Private members are reached through App.Field
 * and App.Call, and App.Answering returns the texts of the message boxes an action raises.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DPSApp2.Custom_Controls;
using DPSApp2.Properties;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DPSApp2.Tests
{
    /// <summary>
    /// The rules, branches and error paths that the jobs rest on.
    /// </summary>
    [Collection("App")]
    public class RuleTests
    {
        [Theory]
        [InlineData("lorsaren-dps://dps_on", UrlCommands.CustomUrlCommand.kUrlCmdOn)]
        [InlineData("\"lorsaren-dps://built-in\"", UrlCommands.CustomUrlCommand.kUrlCmdBuiltin)]
        [InlineData("lorsaren-dps://preferences?dps_off", UrlCommands.CustomUrlCommand.kUrlCmdPrefs)]
        [InlineData("lorsaren-dps://auth?token", UrlCommands.CustomUrlCommand.kUrlCmdAuth)]
        [InlineData("dps_on", UrlCommands.CustomUrlCommand.kUrlCmdNone)]
        [InlineData("lorsaren-dps://nothing", UrlCommands.CustomUrlCommand.kUrlCmdNone)]
        public void UrlCommandNeedsThePrefixAndTakesTheFirstKeyword(string url, UrlCommands.CustomUrlCommand expected)
        {
            Assert.Equal(expected, new UrlCommands().GetCmdIdFromString(url));
        }

        [Fact]
        public void AuthTokenIsWhatFollowsTheQuestionMark()
        {
            // The token is everything after the question mark, and with no question mark the
            // result is an empty string rather than null.
            Assert.Equal("abc", new UrlCommands().GetAuthTokenFromString("lorsaren-dps://auth?abc"));
            Assert.Equal("", new UrlCommands().GetAuthTokenFromString("lorsaren-dps://auth"));
        }

        static List<JObject> Slots(string json)
        {
            // Each element of the UserSubActivations array is one activation slot, kept in array
            // order so tests can check slots by position.
            return JObject.Parse(json)["UserSubActivations"].Cast<JObject>().ToList();
        }

        /// <summary>
        /// Activations of machines m0.. for product P, as the server would hand them back.
        /// </summary>
        static string Activations(int count)
        {
            // Starting from an empty string, each pass feeds the previous JSON into a new
            // SubscriptionActivation, so slot i ends up with subscription "sub" + i and machine
            // "m" + i, all for product P.
            string json = "";
            bool ok;
            for (int i = 0; i < count; i++)
            {
                json = new SubscriptionActivation(json).UpdateActivationJson("sub" + i, "P", "m" + i, out ok);
            }
            return json;
        }

        [Fact]
        public void ActivationRefreshesItsOwnSlotOrFillsAnEmptyOne()
        {
            bool ok;
            string json = Activations(2);
            // Re-activating machine m1 under a different subscription id refreshes m1's existing
            // slot: the slot count stays at two and the stored ids stay sub0 and sub1, so "other"
            // is never written.
            string again = new SubscriptionActivation(json).UpdateActivationJson("other", "P", "m1", out ok);
            Assert.True(ok);
            Assert.Equal(new[] { "sub0", "sub1" }, Slots(again).Select(s => (string)s["SubscriptionId"]));

            // Blanking m1's machine id in the raw text leaves an empty slot at index 1, and the
            // next activation fills that slot rather than appending, giving machines m0 then m9.
            string emptied = json.Replace("\"m1\"", "\"\"");
            string filled = new SubscriptionActivation(emptied).UpdateActivationJson("sub1", "P", "m9", out ok);
            Assert.True(ok);
            Assert.Equal(new[] { "m0", "m9" }, Slots(filled).Select(s => (string)s["MachineId"]));

            // CheckForValidActivation returns non-null JSON and sets ok for a machine that has a
            // slot; m1 lost its slot to m9, so it fails.
            Assert.NotNull(new SubscriptionActivation(filled).CheckForValidActivation("P", "m9", out ok));
            Assert.True(ok);
            new SubscriptionActivation(filled).CheckForValidActivation("P", "m1", out ok);
            Assert.False(ok);
        }

        [Fact]
        public void ActivationTakesOverASlotUnusedFor90DaysAndStopsAtTheMaximum()
        {
            App.Run(() =>
            {
                // ok starts true so the assertion below proves the call itself set it false.
                bool ok = true;
                string full = Activations(SubscriptionActivation.MaxActivations);
                string json = full;
                // With every slot in use and all of them fresh, a new machine is turned down with
                // exactly one message, and the slot count stays at MaxActivations.
                List<string> texts = App.Answering(() =>
                    json = new SubscriptionActivation(full).UpdateActivationJson("new", "P", "mNew", out ok));
                Assert.False(ok);
                Assert.Single(texts);
                Assert.Equal(SubscriptionActivation.MaxActivations, Slots(json).Count);

                JObject stale = JObject.Parse(full);
                // Slot 3 is aged to 91 days back, one past the 90-day limit, written in the
                // month/day/year, 12-hour form the activation JSON uses. This needs MaxActivations
                // of at least four.
                stale["UserSubActivations"][3]["DateModified"] =
                    DateTime.Now.AddDays(-91).ToString("M/d/yyyy h:mm:ss tt", DateTimeFormatInfo.InvariantInfo);
                // The new machine takes over the stale slot in place, so index 3 now holds mNew
                // and the slot count is still the maximum.
                json = new SubscriptionActivation(stale.ToString()).UpdateActivationJson("new", "P", "mNew", out ok);
                Assert.True(ok);
                Assert.Equal("mNew", (string)Slots(json)[3]["MachineId"]);
                Assert.Equal(SubscriptionActivation.MaxActivations, Slots(json).Count);
            });
        }

        [Fact]
        public void DeactivationRemovesOnlyTheMatchingSlot()
        {
            bool ok;
            // Only the slot matching subscription, product and machine together is removed; a
            // second identical request finds no match and sets ok false.
            string json = new SubscriptionActivation(Activations(2)).DeactivateJson("sub0", "P", "m0", out ok);
            Assert.True(ok);
            Assert.Equal(new[] { "m1" }, Slots(json).Select(s => (string)s["MachineId"]));
            new SubscriptionActivation(json).DeactivateJson("sub0", "P", "m0", out ok);
            Assert.False(ok);
        }

        [Fact]
        public void TamperedActivationsAreRefused()
        {
            App.Run(() =>
            {
                bool ok = true;
                // Changing the subscription id in the stored text is enough for the check to
                // refuse it: the result is null, ok is false and one message is shown.
                string tampered = Activations(1).Replace("\"sub0\"", "\"forged\"");
                string json = "";
                List<string> texts = App.Answering(() =>
                    json = new SubscriptionActivation(tampered).CheckForValidActivation("P", "m0", out ok));
                Assert.False(ok);
                Assert.Null(json);
                Assert.Single(texts);
            });
        }

        static void SetInstallDate(DateTime date)
        {
            // Writes the install date as a QWord of ticks into the registry value that
            // BetaTrialMgr.TrialDaysLeft reads, which lets tests move the trial start.
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\{BC1AC50C-927D-4B7A-978F-B1DA710D7C2C}", "nu34ns850",
                date.Ticks, RegistryValueKind.QWord);
        }

        [Fact]
        public void TrialLastsThirtyDaysFromInstall()
        {
            try
            {
                SetInstallDate(DateTime.Now);
                // Worked cases: installed now gives 30 days; 29.5 days ago leaves half a day,
                // which is reported as 1; 40 days ago is past the end and is reported as 0, not a
                // negative count.
                Assert.Equal(30, BetaTrialMgr.TrialDaysLeft());
                SetInstallDate(DateTime.Now.AddDays(-29.5));
                Assert.Equal(1, BetaTrialMgr.TrialDaysLeft());
                SetInstallDate(DateTime.Now.AddDays(-40));
                Assert.Equal(0, BetaTrialMgr.TrialDaysLeft());
            }
            finally
            {
                // Resetting to now keeps later tests out of an expired trial.
                SetInstallDate(DateTime.Now);
            }
        }

        [Fact]
        public void AnExpiredTrialTurnsDpsOffWithABalloon()
        {
            App.Run(() =>
            {
                ControlsPage c = App.Controls;
                try
                {
                    SetInstallDate(DateTime.Now.AddDays(-40));
                    // Turning the button off and on again makes the app re-read the trial state;
                    // DPS is still on afterward, so the expiry is applied by the trial timer and
                    // not by the toggle.
                    c.fBButton.Checked = false;
                    c.fBButton.Checked = true;
                    Assert.True(BetaTrialMgr.TrialMode);
                    Assert.True(App.Driver.DPSGetDPSEnabled());

                    // Shortening the timer interval to 50 ms lets the expiry path run within the
                    // pump's wait.
                    BetaTrialMgr.fTrialTimer.Interval = 50;
                    Assert.True(App.PumpUntil(() => BetaTrialMgr.TrialExpired && !c.fBButton.Checked));
                    Assert.False(App.Driver.DPSGetDPSEnabled());
                    Assert.False(c.fBButton.Enabled);
                    // On expiry the button is unchecked and disabled, DPS is off, and the notify
                    // icon carries the trial-expired balloon tag.
                    Assert.Equal(MainForm.NotifyBalloonTags.kTrialExpiredBalloonTag, App.Main.DpsNotifyIcon.Tag);

                    // Choosing the DPS-on radio after expiry must not turn processing back on.
                    c.fDpsOnRadio.Checked = true;
                    Assert.False(App.Driver.DPSGetDPSEnabled());
                }
                finally
                {
                    // Clearing TrialMode and re-enabling both controls before the off-on toggle
                    // brings the UI and driver back to normal DPS.
                    SetInstallDate(DateTime.Now);
                    BetaTrialMgr.TrialMode = false;
                    c.fBButton.Enabled = true;
                    c.fDpsOnRadio.Enabled = true;
                    c.fBButton.Checked = false;
                    c.fBButton.Checked = true;
                }
            });
        }

        [Fact]
        public void StoredCredentialsWithoutActivationKeepDpsOff()
        {
            App.Run(() =>
            {
                ControlsPage c = App.Controls;
                c.fBButton.Checked = false;
                DpsSqlDb.Instance.SaveCredentials("someone@example.com", "secret");
                try
                {
                    // Credentials alone are not enough: turning DPS on shows only the NotActivated
                    // message and the driver stays off.
                    List<string> texts = App.Answering(() => c.fBButton.Checked = true);
                    Assert.Equal(new[] { Resources.NotActivated }, texts);
                    Assert.False(App.Driver.DPSGetDPSEnabled());
                }
                finally
                {
                    // Empty strings clear the stored credentials so other tests run as if nobody
                    // had signed in.
                    DpsSqlDb.Instance.SaveCredentials("", "");
                    c.fBButton.Checked = false;
                    c.fBButton.Checked = true;
                }
            });
        }

        [Fact]
        public void CredentialsAreStoredEncryptedAndComeBack()
        {
            DpsSqlDb db = DpsSqlDb.Instance;
            try
            {
                db.SaveCredentials("someone@example.com", "pa ss");
                string email, password;
                // Values read back must match what was saved exactly, the space in the password
                // included.
                db.GetCredentials(out email, out password);
                Assert.Equal("someone@example.com", email);
                Assert.Equal("pa ss", password);

                // RC4 is a symmetric stream cipher, so running EnDeCrypt again with the same key
                // on the ciphertext gives the plaintext back; the hex round trip shows the stored
                // form can pass through StrToHexStr and HexStrToStr without loss.
                RC4 rc4 = new RC4("key");
                rc4.Text = "someone@example.com";
                string hex = RC4.StrToHexStr(rc4.EnDeCrypt());
                Assert.DoesNotContain("someone", RC4.HexStrToStr(hex));
                rc4.Text = RC4.HexStrToStr(hex);
                Assert.Equal("someone@example.com", rc4.EnDeCrypt());
            }
            finally
            {
                db.SaveCredentials("", "");
            }
        }

        [Fact]
        public void MachineIdIsMadeOnceAndKept()
        {
            // The id must parse as a GUID, and a second call must return the same value instead of
            // making a new one.
            string id = DpsSqlDb.Instance.GetMachineId();
            Guid guid;
            Assert.True(Guid.TryParse(id, out guid));
            Assert.Equal(id, DpsSqlDb.Instance.GetMachineId());
        }

        [Fact]
        public void SettingsHelpersFollowOutputAndContentType()
        {
            App.Run(() =>
            {
                Settings s = Settings.Default;
                // The original output and content types and the two touched listening-mode values
                // are saved so the finally block can put them back.
                int output = s.OutputType, content = s.ContentType;
                ListeningModeSetting hpMovies = s.HeadphoneMovies, biMusic = s.BuiltInMusic;
                int hpMode = hpMovies.HeadphoneEffectMode, biTreble = biMusic.TrebleGainIdx;
                float biGain = biMusic.SpeakerStereoGain;
                try
                {
                    s.OutputType = (int)Settings.OutputTypes.Headphones;
                    s.ContentType = (int)Settings.ContentTypes.Movies;
                    // With headphones and movies chosen, the stereo-wide index lands in
                    // HeadphoneMovies.HeadphoneEffectMode and leaves HeadphoneMusic alone.
                    s.SetCurrentStereoWideIdx(5);
                    Assert.Equal(5, s.HeadphoneMovies.HeadphoneEffectMode);
                    Assert.NotEqual(5, s.HeadphoneMusic.HeadphoneEffectMode);

                    s.OutputType = (int)Settings.OutputTypes.BuiltIn;
                    s.ContentType = (int)Settings.ContentTypes.Music;
                    // With built-in speakers and music, the same call stores the float in
                    // BuiltInMusic.SpeakerStereoGain, and gain index band 1 is the treble setting;
                    // band 0 keeps its own value.
                    s.SetCurrentStereoWideIdx(2.5f);
                    s.SetCurrentGainIdx(1, 30);
                    Assert.Equal(2.5f, s.BuiltInMusic.SpeakerStereoGain);
                    Assert.Equal(30, s.BuiltInMusic.TrebleGainIdx);
                    Assert.Equal(30, s.GetCurrentGainIdx(1));
                    Assert.NotEqual(30, s.GetCurrentGainIdx(0));
                }
                finally
                {
                    hpMovies.HeadphoneEffectMode = hpMode;
                    biMusic.SpeakerStereoGain = biGain;
                    biMusic.TrebleGainIdx = biTreble;
                    s.OutputType = output;
                    s.ContentType = content;
                }
            });
        }

        [Fact]
        public void DefinesFormatGainAndFrequency()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                // The invariant culture fixes the decimal point so the expected strings hold on
                // any machine.
                CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
                // 1.995262 is the linear ratio whose 20·log10 is about 6.0, matching "6.0 dB";
                // GainArray[24] is expected to be unity and so reads 0.0 dB.
                Assert.Equal("6.0 dB", DPSDefines.getGDbString(1.995262));
                Assert.Equal("0.0 dB", DPSDefines.getGDbString(DPSDefines.GainArray[24]));
                // Index 0 reads in whole hertz, while index 32 is at or above a kilohertz and
                // reads in kHz with one decimal.
                Assert.Equal("28 Hz", DPSDefines.getFHzString(0));
                Assert.Equal("1.1 kHz", DPSDefines.getFHzString(32));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void PadPositionsGiveBackEveryIndex()
        {
            App.Run(() =>
            {
                HomePage home = App.Field<HomePage>(App.Main, "fHomePage");
                EQPadControl bass = App.Field<EQPadControl>(home, "eqPadLow");
                EQPadControl treble = App.Field<EQPadControl>(home, "eqPadHigh");
                try
                {
                    // For 41 steps the gain index runs 4 to 44, the bass corner 0 up to its cap of
                    // 29 and the treble corner 30 up to 57. After each pad is placed from the
                    // settings, the driver must report the same indices, so a position never turns
                    // back into a neighbouring index.
                    for (int i = 0; i <= 40; i++)
                    {
                        Settings.Default.SetCurrentGainIdx(0, 4 + i);
                        Settings.Default.SetCurrentFcIdx(0, Math.Min(i, 29));
                        Settings.Default.SetCurrentFcIdx(1, Math.Min(30 + i, 57));
                        bass.InitValuePositions();
                        treble.InitValuePositions();
                        Assert.Equal(4 + i, App.Driver.DPSGetGainForBand(0));
                        Assert.Equal(Math.Min(i, 29), App.Driver.DPSGetFcForBand(0));
                        Assert.Equal(Math.Min(30 + i, 57), App.Driver.DPSGetFcForBand(1));
                    }
                }
                finally
                {
                    // The private reset handlers put both EQ bands back to their defaults.
                    App.Call(home, "OnResetLoEq", home, EventArgs.Empty);
                    App.Call(home, "OnResetHiEq", home, EventArgs.Empty);
                }
            });
        }

        [Fact]
        public void ActivationTakesLegacyKeysAndNeedsTheServer()
        {
            App.Run(() =>
            {
                ActivationPage page = App.Field<ActivationPage>(App.Main, "fActivationPage");
                App.Field<TextBox>(page, "fEmailText").Text = "someone@example.com";
                // A 40-character key beginning "BDPS" is the legacy form; with the configured
                // server it is turned down with ActivateFail, a blank line and the reason.
                App.Field<TextBox>(page, "fLicenseKeyText").Text = "BDPS" + new string('A', 36);
                List<string> texts = App.Answering(() => App.Call(page, "OnActivateClicked", page, EventArgs.Empty));
                Assert.Equal(new[] { Resources.ActivateFail + "\n\nThe license key is not valid." }, texts);

                string server = Settings.Default.AuthServer;
                // Pointing AuthServer at a loopback port from App.FreePort makes the request fail,
                // and the same click then shows only InternetReqd.
                Settings.Default["AuthServer"] = "http://127.0.0.1:" + App.FreePort() + "/";
                try
                {
                    texts = App.Answering(() => App.Call(page, "OnActivateClicked", page, EventArgs.Empty));
                    Assert.Equal(new[] { Resources.InternetReqd }, texts);
                }
                finally
                {
                    Settings.Default["AuthServer"] = server;
                }
                // Neither attempt may leave the app activated.
                Assert.False(ActivationPage.AppIsActivated);
            });
        }

        [Fact]
        public void ProfileRemovalAsksKeepsTheOneInUseAndCanStopAsking()
        {
            App.Run(() =>
            {
                SettingsPage page = App.Field<SettingsPage>(App.Main, "fSettingsPage");
                CustomDropDown combo = App.Field<CustomDropDown>(page, "fBuiltinProfileCombo");
                App.Controls.fBuiltinRadio.Checked = true;
                JobTests.Pick(combo, "Generic Laptop Speakers");
                int[] ids = Settings.Default.BuiltinProfileIds;
                // Picking at two pixels inside the right edge asks for removal rather than
                // selection, as the assertions below show.
                int x = combo.Width - 2;
                try
                {
                    Settings.Default.ShowRemoveProfileAlert = true;
                    // Cancelling the confirmation leaves the id list unchanged.
                    App.Answering(() => JobTests.Pick(combo, "Acme Book 13", x), DialogResult.Cancel);
                    Assert.Equal(ids, Settings.Default.BuiltinProfileIds);

                    // Even with OK, the profile currently in use is kept.
                    App.Answering(() => JobTests.Pick(combo, "Generic Laptop Speakers", x), DialogResult.OK);
                    Assert.Equal(ids, Settings.Default.BuiltinProfileIds);

                    // Answering OK with the extra true removes id 5 from the list and also turns
                    // ShowRemoveProfileAlert off, so only the profile in use remains.
                    App.Answering(() => JobTests.Pick(combo, "Acme Book 13", x), DialogResult.OK, true);
                    Assert.DoesNotContain(5, Settings.Default.BuiltinProfileIds);
                    Assert.False(Settings.Default.ShowRemoveProfileAlert);
                    Assert.Equal(new[] { "Generic Laptop Speakers" }, ProfileManager.BuiltInProfiles().Select(p => p.ModelName));
                }
                finally
                {
                    Settings.Default.BuiltinProfileIds = ids;
                    Settings.Default.ShowRemoveProfileAlert = true;
                    // Calling the combo's click handler rebuilds its list from the restored ids.
                    App.Call(page, "fBuiltinProfileCombo_Click", null, EventArgs.Empty);
                    App.Controls.fExternalRadio.Checked = true;
                }
            });
        }

        [Fact]
        public void PreviewedProfileIsUndoneWhenTheListClosesUnchosen()
        {
            App.Run(() =>
            {
                SettingsPage page = App.Field<SettingsPage>(App.Main, "fSettingsPage");
                CustomDropDown combo = App.Field<CustomDropDown>(page, "fExternalProfileCombo");
                App.Controls.fExternalRadio.Checked = true;
                JobTests.Pick(combo, "Generic Desktop Speakers");
                int q = App.Driver.DPSGetQForBand(0);

                // Previewing item 1 pushes its values to the driver, so band 0's Q changes.
                App.Call(combo, "PreviewProfileForItem", 1);
                Assert.NotEqual(q, App.Driver.DPSGetQForBand(0));
                // Closing the menu without a choice undoes the preview: Q returns to its earlier
                // value and the saved profile name is untouched.
                App.Call(combo, "OnMenuClosed", null, null);
                Assert.Equal(q, App.Driver.DPSGetQForBand(0));
                Assert.Equal("Generic Desktop Speakers", Settings.Default.ExternalProfile);
            });
        }

        [Fact]
        public void ProfileListsFollowTheSettingsIdsAndSkipUnknownOnes()
        {
            App.Run(() =>
            {
                SettingsPage page = App.Field<SettingsPage>(App.Main, "fSettingsPage");
                CustomDropDown combo = App.Field<CustomDropDown>(page, "fExternalProfileCombo");
                int[] ids = Settings.Default.ExternalProfileIds;
                try
                {
                    // Profiles appear in the order of the ids, and id 42, which matches no
                    // profile, is skipped rather than causing an error.
                    Settings.Default.ExternalProfileIds = new[] { 9, 42, 7 };
                    Assert.Equal(new[] { "Northwind Bar 2", "Generic Desktop Speakers" },
                        ProfileManager.ExternalProfiles().Select(p => p.ModelName));
                    Assert.Equal(new[] { "Voice", "Gaming" }, ProfileDb2Manager.Instance.ContentNames(4, 3));

                    // With only unknown ids the list is empty, and a click on it opens nothing.
                    Settings.Default.ExternalProfileIds = new[] { 42 };
                    // The click handler is called directly to show that an empty list opens no
                    // menu.
                    App.Call(combo, "OnClick", EventArgs.Empty);
                    Assert.Equal(0, combo.ItemCount());
                }
                finally
                {
                    Settings.Default.ExternalProfileIds = ids;
                    App.Call(page, "fExternalProfileCombo_Click", null, EventArgs.Empty);
                }
            });
        }

        [Fact]
        public void ACancelledEndOfSessionKeepsTheDrivers()
        {
            App.Run(() =>
            {
                App.Controls.fBButton.Checked = true;
                // Both message parameters are zero, and the message is passed by reflection
                // straight into the form's protected WndProc, so it is handled as if Windows had
                // sent it; DPS must still be enabled afterward.
                Message m = Message.Create(App.Main.Handle, 0x0016, IntPtr.Zero, IntPtr.Zero);
                typeof(MainForm).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(App.Main, new object[] { m });
                Assert.True(App.Driver.DPSGetDPSEnabled());
            });
        }
    }
}
