/*
 * Backs the page that switches DPS on and off and picks the output device, content type and stereo
 * widening, keeping the radio buttons, the image checkbox, the stored settings and the driver in
 * step. The constructor loads saved settings and skin text into the controls built by
 * InitializeComponent. Because the handlers are already wired, those assignments can run the same
 * handlers a user click would. Changes flow through the CheckedChanged handlers, which write
 * Properties.Settings, call DPSDriverManager, report to DPSStatsD and raise OutputChanged or
 * StereoChanged. A shared trial timer can later switch DPS off from another thread.
 */
namespace DPSApp2
{
    using System;
    using System.Drawing;
    using System.Timers;
    using System.Windows.Forms;
    using Custom_Controls;

    public partial class ControlsPage : UserControl
    {
        /// <summary>
        /// Set while OnContentSwitched or OnOutputSwitched loads the stereo radios from settings.
        /// OnStereoSwitched still applies that value to the driver but does not store it back.
        /// </summary>
        private bool fIsSettingOutput;
        /// <summary>
        /// True only while the constructor runs. It lets OnDpsSwitched apply the saved state
        /// without showing the not-activated message.
        /// </summary>
        private bool fInOnLoad;

        /// <summary>
        /// Raised by OnContentSwitched on each content change, and by OnOutputSwitched once per
        /// output switch.
        /// </summary>
        public event ChangedEventHandler OutputChanged;

        public event ChangedEventHandler StereoChanged;

        /// <summary>
        /// When there are no subscribers, the null-conditional call does nothing.
        /// </summary>
        protected virtual void OnOutputChanged(EventArgs e)
        {
            OutputChanged?.Invoke(this, e);
        }

        protected virtual void OnStereoChanged(EventArgs e)
        {
            StereoChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Maps the radio's location from its panel's coordinates to this page's coordinates by way
        /// of screen coordinates. For example, fHeadphoneRadio sits at (4, 0) inside fOutputGroup
        /// at (116, 262), which gives (120, 262) here.
        /// </summary>
        public Point HeadphoneButtonLoc => PointToClient(
            fHeadphoneRadio.Parent.PointToScreen(fHeadphoneRadio.Location)
        );

        /// <summary>
        /// Uses the same mapping as HeadphoneButtonLoc: fBuiltinRadio at (4, 24) in the same panel
        /// gives (120, 286).
        /// </summary>
        public Point BuiltinButtonLoc => PointToClient(
            fBuiltinRadio.Parent.PointToScreen(fBuiltinRadio.Location)
        );

        public Point ExternalButtonLoc => PointToClient(
            fExternalRadio.Parent.PointToScreen(fExternalRadio.Location)
        );

        /// <summary>
        /// One ToolTip serves every control on the page, and each On/Off pair shares a single text.
        /// </summary>
        public ToolTip fControlsToolTip = new ToolTip();

        public ControlsPage()
        {
            this.InitializeComponent();
            // The Checked assignments below can run OnDpsSwitched, OnOutputSwitched and
            // OnContentSwitched, and this flag marks that start-up phase for them.
            this.fInOnLoad = true;
            this.fBButton.CheckedImage = SkinManager.Instance.BButtonOn;
            this.fBButton.UncheckedImage = SkinManager.Instance.BButtonOff;
            this.fStereoLabel.Text = "V3D";
            string s = SkinManager.Instance.SkinFonts.DpsLabel;
            // A null or empty skin string falls back to the text "DPS".
            if (s != null && s.Length > 0) { this.fDpsLabel.Text = s; }
            else { this.fDpsLabel.Text = "DPS"; }
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            // Tool tips
            fControlsToolTip.SetToolTip(this.fDpsOnRadio, DpsToolTips.TTipDpsOnOff);
            fControlsToolTip.SetToolTip(this.fDpsOffRadio, DpsToolTips.TTipDpsOnOff);
            fControlsToolTip.SetToolTip(this.fBButton, DpsToolTips.TTipDpsOnOff);
            fControlsToolTip.SetToolTip(this.fHeadphoneRadio, DpsToolTips.TTipHeadphones);
            fControlsToolTip.SetToolTip(this.fBuiltinRadio, DpsToolTips.TTipBuiltIn);
            fControlsToolTip.SetToolTip(this.fExternalRadio, DpsToolTips.TTipExternal);
            fControlsToolTip.SetToolTip(this.fMusicRadio, DpsToolTips.TTipMusic);
            fControlsToolTip.SetToolTip(this.fMoviesRadio, DpsToolTips.TTipMovies);
            fControlsToolTip.SetToolTip(this.fHearOnRadio, DpsToolTips.TTipHear);
            fControlsToolTip.SetToolTip(this.fHearOffRadio, DpsToolTips.TTipHear);
            fControlsToolTip.SetToolTip(this.fStereoOnRadio, DpsToolTips.TTipStereoWidenOnOff);
            fControlsToolTip.SetToolTip(this.fStereoOffRadio, DpsToolTips.TTipStereoWidenOnOff);
            bool dpsIsOn;
            // An expired beta ignores the saved DpsIsOn, forces the state off and disables the two
            // controls that could turn it on. fDpsOffRadio stays enabled.
            if (BetaTrialMgr.BetaExpired)
            {
                dpsIsOn = false;
                this.fBButton.Enabled = false;
                this.fDpsOnRadio.Enabled = false;
            }
            else
            {
                dpsIsOn = Properties.Settings.Default.DpsIsOn;
            }
            this.fBButton.Checked = dpsIsOn;
            this.fDpsOnRadio.Checked = dpsIsOn;
            this.fDpsOffRadio.Checked = !dpsIsOn;
            // Called directly so the driver receives the state even if the assignments above
            // change no Checked value and so run no handler.
            DPSDriverManager.Instance.DPSSetDPSEnabled(dpsIsOn);
            // Output type
            Properties.Settings.OutputTypes outputType =
                (Properties.Settings.OutputTypes)Properties.Settings.Default.OutputType;
            // A stored value that matches no case leaves the designer default, fBuiltinRadio,
            // checked.
            switch (outputType)
            {
                case Properties.Settings.OutputTypes.BuiltIn:
                    this.fBuiltinRadio.Checked = true;
                    break;
                case Properties.Settings.OutputTypes.External:
                    this.fExternalRadio.Checked = true;
                    break;
                case Properties.Settings.OutputTypes.Headphones:
                    this.fHeadphoneRadio.Checked = true;
                    break;
            }
            // Content type
            Properties.Settings.ContentTypes contentType =
                (Properties.Settings.ContentTypes)Properties.Settings.Default.ContentType;
            // Any stored value other than Music selects Movies.
            if (contentType == Properties.Settings.ContentTypes.Music)
                this.fMusicRadio.Checked = true;
            else
                this.fMoviesRadio.Checked = true;
            // Dynamic Settings
            s = SkinManager.Instance.SkinFonts.ContentMainLabel;
            // A null or empty skin string keeps the designer text, CONTENT, MUSIC or MOVIES.
            if (s != null && s.Length > 0) { this.fContentLabel.Text = s; }
            s = SkinManager.Instance.SkinFonts.Content1Label;
            if (s != null && s.Length > 0) { this.fMusicRadio.Text = s; }
            s = SkinManager.Instance.SkinFonts.Content2Label;
            if (s != null && s.Length > 0) { this.fMoviesRadio.Text = s; }
            // Trial timer
            BetaTrialMgr.fTrialTimer.Elapsed += new ElapsedEventHandler(OnTrialTimerElapsed);
            this.fInOnLoad = false;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Hides the DPS HEAR row unless the stored output is Headphones. The designer already
            // starts fHearGroup and fHearLabel hidden.
            if (Properties.Settings.Default.OutputType !=
                (int)Properties.Settings.OutputTypes.Headphones)
            {
                this.fHearGroup.Hide();
                this.fHearLabel.Hide();
            }
        }

        /// <summary>
        /// Turns DPS off and disables the controls that could turn it on, then shows a 5000 ms
        /// balloon on the main form's notify icon. It expects the page to be hosted in a MainForm,
        /// whose DpsNotifyIcon it uses.
        /// </summary>
        private void TrialTimerElapsed()
        {
            this.fBButton.Enabled = false;
            this.fDpsOnRadio.Enabled = false;
            this.fBButton.Checked = false;
            this.fDpsOnRadio.Checked = false;
            this.fDpsOffRadio.Checked = true;
            DPSDriverManager.Instance.DPSSetDPSEnabled(false);
            MainForm mainForm = this.FindForm() as MainForm;
            mainForm.DpsNotifyIcon.Tag = MainForm.NotifyBalloonTags.kTrialExpiredBalloonTag;
            mainForm.DpsNotifyIcon.ShowBalloonTip(
                5000, "Lorsaren DPS", Properties.Resources.TrialExpired, ToolTipIcon.Info
            );
        }

        private void OnTrialTimerElapsed(object source, ElapsedEventArgs args)
        {
            // Work happens only when the event arrives off the control's thread. Invoke then runs
            // TrialTimerElapsed synchronously on the thread that owns the control.
            if (this.fBButton.InvokeRequired)
            {
                TrialTimerCallback trialTimerCallback = new TrialTimerCallback(TrialTimerElapsed);
                this.Invoke(trialTimerCallback);
            }
        }

        /// <summary>
        /// Reapplies the skin images and label texts after a skin change, and lets each child
        /// control restyle itself. As in the constructor, null or empty strings keep the current
        /// text, except the DPS label, which resets to "DPS".
        /// </summary>
        public void SetSkin()
        {
            this.fBButton.CheckedImage = SkinManager.Instance.BButtonOn;
            this.fBButton.UncheckedImage = SkinManager.Instance.BButtonOff;
            this.fStereoLabel.Text = "V3D";
            string s = SkinManager.Instance.SkinFonts.DpsLabel;
            if (s != null && s.Length > 0) { this.fDpsLabel.Text = s; }
            else { this.fDpsLabel.Text = "DPS"; }
            this.fDpsLabel.SetSkin();
            this.fDpsOffRadio.SetSkin();
            this.fDpsOnRadio.SetSkin();
            s = SkinManager.Instance.SkinFonts.ContentMainLabel;
            if (s != null && s.Length > 0) { this.fContentLabel.Text = s; }
            this.fContentLabel.SetSkin();
            this.fBuiltinRadio.SetSkin();
            this.fExternalRadio.SetSkin();
            this.fHeadphoneRadio.SetSkin();
            this.fOutputLabel.SetSkin();
            s = SkinManager.Instance.SkinFonts.Content1Label;
            if (s != null && s.Length > 0) { this.fMusicRadio.Text = s; }
            this.fMusicRadio.SetSkin();
            s = SkinManager.Instance.SkinFonts.Content2Label;
            if (s != null && s.Length > 0) { this.fMoviesRadio.Text = s; }
            this.fMoviesRadio.SetSkin();
            this.fStereoLabel.SetSkin();
            this.fStereoOffRadio.SetSkin();
            this.fStereoOnRadio.SetSkin();
            this.fHearLabel.SetSkin();
            this.fHearOffRadio.SetSkin();
            this.fHearOnRadio.SetSkin();
        }

        /// <summary>
        /// Re-enables the on controls and clears both trial flags, so OnDpsSwitched no longer
        /// returns early because of TrialExpired. BetaExpired still blocks it.
        /// </summary>
        public void OnDpsWasActivated(object sender, EventArgs e)
        {
            this.fBButton.Enabled = true;
            this.fDpsOnRadio.Enabled = true;
            BetaTrialMgr.TrialMode = false;
            BetaTrialMgr.TrialExpired = false;
        }

        /// <summary>
        /// Keeps fBButton, fDpsOnRadio and fDpsOffRadio in step with each other, with the driver
        /// and with the DpsIsOn setting. The designer wires only fBButton and fDpsOnRadio to this
        /// handler.
        /// </summary>
        public void OnDpsSwitched(object sender, EventArgs e)
        {
            // When either expiry flag is set, nothing is synced, saved or reported.
            if (BetaTrialMgr.BetaExpired || BetaTrialMgr.TrialExpired)
            {
                return;
            }
            // Runtime types tell the sender apart: fDpsOnRadio is a CustomRadioButton and fBButton
            // is an ImageCheckbox. The radio branch only sets fBButton.Checked. That raises
            // CheckedChanged and re-enters through the second branch, which updates the driver
            // and the setting.
            if (sender.GetType() == this.fDpsOnRadio.GetType())
            {
                this.fBButton.Checked = this.fDpsOnRadio.Checked;
            }
            else if (sender.GetType() == this.fBButton.GetType())
            {
                // Applies only while the driver reports DPS disabled, the app is not activated and
                // no trial is running. If both username and password are empty, a trial timer
                // starts and the switch goes ahead. Otherwise it stops with a message, except
                // during construction, where it goes ahead.
                if (!DPSDriverManager.Instance.DPSGetDPSEnabled() &&
                    !ActivationPage.AppIsActivated && !BetaTrialMgr.TrialMode)
                {
                    DpsSqlDb.Instance.GetCredentials(out string username, out string password);
                    if (String.IsNullOrEmpty(username) && String.IsNullOrEmpty(password))
                    {
                        BetaTrialMgr.StartTrialTimer();
                    }
                    else if (!this.fInOnLoad)
                    {
                        DpsMessages.ShowInfoMsg(Properties.Resources.NotActivated);
                        // Returning here skips the syncing of the radios, the driver and the
                        // setting, as well as the stats call below.
                        return;
                    }
                }
                this.fDpsOnRadio.Checked = this.fBButton.Checked;
                this.fDpsOffRadio.Checked = !this.fBButton.Checked;
                DPSDriverManager.Instance.DPSSetDPSEnabled(this.fBButton.Checked);
                Properties.Settings.Default.DpsIsOn = this.fBButton.Checked;
            }
            // Runs after either branch and reports the checkbox's current state.
            DPSStatsD.DpsEnabled(this.fBButton.Checked);
        }

        /// <summary>
        /// Only fStereoOnRadio is wired to this handler. The driver and StereoChanged always follow
        /// the radio. OnNewProfileLoaded sets the radios without the flag, so a change from there
        /// is saved back.
        /// </summary>
        private void OnStereoSwitched(object sender, EventArgs e)
        {
            DPSDriverManager.Instance.DPSSetStereoWidenEnabled(this.fStereoOnRadio.Checked);
            if (!this.fIsSettingOutput)
            {
                Properties.Settings.Default.SetCurrentStereoWideOn(fStereoOnRadio.Checked);
            }
            this.OnStereoChanged(EventArgs.Empty);
            DPSStatsD.StereoEnabled(this.fStereoOnRadio.Checked);
        }

        private void OnContentSwitched(object sender, EventArgs e)
        {
            // Reads Checked instead of the sender, so a call raised by fMusicRadio becoming
            // checked or unchecked stores the right ContentType either way.
            if (this.fMusicRadio.Checked)
            {
                Properties.Settings.Default.ContentType = (int)Properties.Settings.ContentTypes.Music;
            }
            else
            {
                Properties.Settings.Default.ContentType = (int)Properties.Settings.ContentTypes.Movies;
            }
            // ContentType is stored first, and then the stereo setting is read back into the
            // radios. The flag keeps OnStereoSwitched from saving that reloaded value.
            this.fIsSettingOutput = true;
            bool stereoWidenIsOn = Properties.Settings.Default.GetCurrentStereoWideOn();
            this.fStereoOnRadio.Checked = stereoWidenIsOn;
            this.fStereoOffRadio.Checked = !stereoWidenIsOn;
            this.fIsSettingOutput = false;
            this.OnOutputChanged(EventArgs.Empty);
            DPSStatsD.ContentSwitched((Properties.Settings.ContentTypes)Properties.Settings.Default.ContentType);
        }

        private void OnHearSwitched(object sender, EventArgs e)
        {
        }

        private void OnOutputSwitched(object sender, EventArgs e)
        {
            // A switch can run this handler for both the radio that loses its check and the radio
            // that gains it. The stored type comes from whichever radio is checked, not from the
            // sender.
            CustomRadioButton btn = (CustomRadioButton)sender;
            // The flag stays set through the OutputChanged raise and the stereo reload, so a
            // stereo change made during either one is applied but not saved.
            this.fIsSettingOutput = true;
            if (this.fBuiltinRadio.Checked)
            {
                Properties.Settings.Default.OutputType = (int)Properties.Settings.OutputTypes.BuiltIn;
            }
            else if (this.fHeadphoneRadio.Checked)
            {
                Properties.Settings.Default.OutputType = (int)Properties.Settings.OutputTypes.Headphones;
            }
            else if (this.fExternalRadio.Checked)
            {
                Properties.Settings.Default.OutputType = (int)Properties.Settings.OutputTypes.External;
            }
            DPSStatsD.OutputSwitched((Properties.Settings.OutputTypes)Properties.Settings.Default.OutputType);
            // Only the call whose sender is now checked raises OutputChanged, which gives one
            // notification per switch.
            if (btn.Checked)
            {
                this.OnOutputChanged(EventArgs.Empty);
            }
            bool widenIsOn = Properties.Settings.Default.GetCurrentStereoWideOn();
            this.fStereoOnRadio.Checked = widenIsOn;
            this.fStereoOffRadio.Checked = !widenIsOn;
            this.fIsSettingOutput = false;
        }

        /// <summary>
        /// Sets the stereo radios from settings without fIsSettingOutput. If the radios change,
        /// OnStereoSwitched saves the value back through SetCurrentStereoWideOn.
        /// </summary>
        public void OnNewProfileLoaded(object sender, EventArgs e)
        {
            bool stereoWidenIsOn = Properties.Settings.Default.GetCurrentStereoWideOn();
            this.fStereoOnRadio.Checked = stereoWidenIsOn;
            this.fStereoOffRadio.Checked = !stereoWidenIsOn;
        }

        /// <summary>
        /// A null profile is ignored. The names list is indexed by the ContentTypes values of Music
        /// and Movies, and a list with fewer than two names leaves the radio texts as they are.
        /// </summary>
        public void UpdateContentLabels(ProfileInfo pi)
        {
            if (pi != null)
            {
                System.Collections.Generic.List<string> names = ProfileDb2Manager.Instance.ContentNames(pi.ContentType1Id, pi.ContentType2Id);
                if (names.Count > 1)
                {
                    this.fMusicRadio.Text = names[(int)Properties.Settings.ContentTypes.Music];
                    this.fMoviesRadio.Text = names[(int)Properties.Settings.ContentTypes.Movies];
                }
            }
        }
    }
}
