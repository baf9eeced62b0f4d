/*
 * Activation and update panel whose activated state lives in the static fAppIsActivated, shared by
 * every instance and exposed through AppIsActivated. The constructor derives that state only from
 * credentials stored in DpsSqlDb, with no server call. OnActivateClicked either activates (legacy
 * key, or login plus subscription lookup plus posting an updated activation JSON) or, after
 * confirmation, deactivates and clears the stored credentials. The BackgroundWorker handlers
 * repeat the server check off the UI thread. OnLoad creates the NetSparkle updater that
 * OnVisibleChanged queries, so the page relies on loading before it is shown.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using Microsoft.Win32;
using AppLimit.NetSparkle;
using System.Drawing;

namespace DPSApp2
{
    public partial class ActivationPage : UserControl
    {
        /// <summary>
        /// Static, so one value is shared by all pages; written by the constructor, the background
        /// check and both activate and deactivate paths.
        /// </summary>
        private static bool fAppIsActivated = false;

        public static bool AppIsActivated { get { return fAppIsActivated; } }


        /// <summary>
        /// Stays null until OnLoad runs, so SparkleUpdater returns null before then.
        /// </summary>
        private AppLimit.NetSparkle.Sparkle fSparkleUpdater = null;
        public AppLimit.NetSparkle.Sparkle SparkleUpdater { get { return fSparkleUpdater;}}


        /// <summary>
        /// Raised only at the end of a successful activation in OnActivateClicked, after the
        /// credentials are saved and the UI is updated.
        /// </summary>
        public event ChangedEventHandler DpsWasActivated;

        protected virtual void OnDpsWasActivated(EventArgs e)
        {
            // The null check makes raising the event a no-op when nothing has subscribed.
            if (DpsWasActivated != null)
                DpsWasActivated(this, e);
        }

        /// <summary>
        /// isStaging is OR'd with BetaTrialMgr.IsBetaApp to pick the staging server for the auth
        /// object built here.
        /// </summary>
        public ActivationPage(bool isStaging)
        {
            InitializeComponent();

            // Allow TransparentBackColor.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;

            // The leading space is part of the placeholder text and is repeated wherever the
            // banner is reset.
            fEmailText.SetCueBanner(" License Email");

            // The second box holds a password or legacy key, so it is masked.
            fLicenseKeyText.UseSystemPasswordChar = true;
            fLicenseKeyText.SetCueBanner(" Password");

            // Setup activation/authentication.

            DpsSqlDb sdb = DpsSqlDb.Instance;

            // Get machine id. This also makes sure one is saved if we don't have one yet.
            sdb.GetMachineId();

            string email, pwd;
            sdb.GetCredentials(out email, out pwd);
            
            // Mere presence of both stored values counts as activated; for example a stored email
            // with an empty password gives false.
            fAppIsActivated = !String.IsNullOrEmpty(email) && !String.IsNullOrEmpty(pwd);

            DPSAuthentication.DPSAuth sDpsAuth = new DPSAuthentication.DPSAuth();
            sDpsAuth.IsStaging = isStaging || BetaTrialMgr.IsBetaApp;

            // Prefills the boxes so the deactivate path and the legacy-key test in
            // OnActivateClicked can read the stored password from fLicenseKeyText.
            if (fAppIsActivated)
            {
                fEmailText.Text = email;
                fLicenseKeyText.Text = pwd;
            }

            // The same button toggles between activating and deactivating, and its text reflects
            // the current state.
            fActivateButton.Text = fAppIsActivated ? Properties.Resources.Deactivate : Properties.Resources.Activate;

            // Both helpers read fAppIsActivated, so they must run after it is set above.
            UpdateBuyButton();
            UpdateCredentialText();
        }


        /// <summary>
        /// DoWork handler that expects a DPSAuth in e.Argument and reuses the stored credentials.
        /// Every step reassigns fAppIsActivated, so a failure at login, subscription lookup or
        /// machine validation leaves it false. A successful check posts the JSON and resets the
        /// attempt counter. The counter is raised only when login and the subscription lookup
        /// succeed but CheckForValidActivation rejects this machine.
        /// </summary>
        private void CheckActivationDoWork(object sender, DoWorkEventArgs e)
        {
            // Called on a background thread.

            DPSAuthentication.DPSAuth auth = (DPSAuthentication.DPSAuth)e.Argument;

                DpsSqlDb sdb = DpsSqlDb.Instance;


                string email, pwd;
                sdb.GetCredentials(out email, out pwd);
                string machineId = sdb.GetMachineId();

                string err;
                fAppIsActivated =  auth.UserLogin(email, pwd, out err);
                
                if (fAppIsActivated)
                {
                    string authToken, subscriptionType;
                    // Assignment inside the condition: a failed lookup both skips the block and
                    // leaves the page deactivated.
                    if (fAppIsActivated = auth.GetSubsciptionStatus2(email, ProductName, out subscriptionType, out authToken, out err))
                    {
                        SubscriptionActivation subAct = new SubscriptionActivation(
                            auth.GetUserActivationJson2(authToken, email, pwd, out err));

                        // CheckForValidActivation sets fAppIsActivated through its out parameter
                        // and returns the JSON to send back.
                        string newJson = subAct.CheckForValidActivation(
                            ProductName,
                            machineId,
                            out fAppIsActivated);

                        if (fAppIsActivated)
                        {
                            // Send the json to the server to register this activation.
                            auth.PostUserActivationJson2(authToken, email, pwd, newJson, out err);

                            BetaTrialMgr.SaveActivationCheckDate();
                            BetaTrialMgr.SaveActivationAttempts(0);
                        }
                        else
                        {
                            // Counts failed checks with a ceiling of 19: a stored 5 becomes 6,
                            // while a stored 19 computes 20 and is clamped back to 19.
                            int attempts = BetaTrialMgr.GetActivationAttempts() + 1;
                            if (attempts > 19)
                                attempts = 19;

                            BetaTrialMgr.SaveActivationAttempts(attempts);
                        }
                    }
                }
        }


        /// <summary>
        /// Completion handler that refreshes the button text and buy panel from whatever state the
        /// worker left in fAppIsActivated.
        /// </summary>
        private void CheckActivationRunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            // This runs when activation check is complete.
            fActivateButton.Text = fAppIsActivated ? Properties.Resources.Deactivate : Properties.Resources.Activate;

            UpdateBuyButton();
        }


        /// <summary>
        /// Forwards the skin change to each child control that supports it.
        /// </summary>
        public void SetSkin()
        {
            fBuyDpsButton.SetSkin();
            fBuyDpsLabel.SetSkin();
            fEmailText.SetSkin();
            fLicenseKeyText.SetSkin();
            fActivateButton.SetSkin();
            fNewsLabel.SetSkin();
            fNewsLabel2.SetSkin();
            fContactUsButton.SetSkin();
            fLearnMoreButton.SetSkin();
            fUpdatesLabel.SetSkin();
            fUpdateStatusLabel.SetSkin();
            fUpdateButton.SetSkin();
        }


        /// <summary>
        /// Credentials are editable only while deactivated, so an active login cannot be edited in
        /// place.
        /// </summary>
        private void UpdateCredentialText()
        {
            fEmailText.Enabled = !fAppIsActivated;
            fLicenseKeyText.Enabled = !fAppIsActivated;
        }


        /// <summary>
        /// The activated branch switches the button to account management and clears the
        /// placeholders. The other branch hides the buy button and restores the news text and
        /// placeholders. It is also called from OnVisibleChanged, so the texts are reapplied each
        /// time the page is shown.
        /// </summary>
        private void UpdateBuyButton()
        {
            if (fAppIsActivated)
            {
                fBuyDpsButton.Text = Properties.Resources.ManageAcct;
                fBuyDpsButton.Left = 110;
                fBuyDpsLabel.Text = "This computer is activated.";
                fEmailText.SetCueBanner("");
                fLicenseKeyText.SetCueBanner("");
            }
            else
            {
                fBuyDpsButton.Visible = false;
                // BuyDps2 is a format resource; the product name fills its {0} slot.
                fBuyDpsLabel.Text = string.Format(Properties.Resources.BuyDps2, "Lorsaren DPS");
                fNewsLabel.Text = "NEWS";
                fNewsLabel2.Text = Properties.Resources.NewsInfoDps;
                fEmailText.SetCueBanner(" License Email");
                fLicenseKeyText.SetCueBanner(" Password");
            }

            // Forces an immediate repaint of the custom button after its text or position changed.
            fBuyDpsButton.Refresh();
        }


        protected override void OnLoad(EventArgs e)
        {
            // Assumes the page is hosted in a MainForm; any other host makes the cast yield null
            // and the IsStaging read throw.
            base.OnLoad(e);

            // Check for software updates in Bg thread.

            string url = (FindForm() as MainForm).IsStaging ?
                "https://staging.vendor.example/sparkle_win.xml" : "https://www.vendor.example/sparkle_win.xml";

            fSparkleUpdater = new Sparkle(url);

            fSparkleUpdater.ApplicationIcon = Properties.Resources.Lorsaren_B_Blue;
            fSparkleUpdater.ApplicationWindowIcon = Properties.Resources.Lorsaren_B_Blue1;

            // Starts NetSparkle's background checking loop against the appcast chosen above.
            fSparkleUpdater.StartLoop(true, true);

            fMessagePict.Hide();
            fContactUsButton.Hide();
        }


        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e); 
            
            // Each time the page becomes visible, update availability is recomputed from
            // NetSparkle's cached config, and the install button is shown only when an update
            // exists.
            if (Visible)
            {
                NetSparkleConfiguration config = SparkleUpdater.GetApplicationConfig();
                NetSparkleAppCastItem updateInfo = null;
                if (SparkleUpdater.IsUpdateRequired(config, out updateInfo))
                {
                    fUpdateButton.Show();
                    fUpdateStatusLabel.Text = Properties.Resources.UpdateAvailable;
                }
                else
                {
                    fUpdateButton.Hide();
                    fUpdateStatusLabel.Text = Properties.Resources.NoUpdateAvailable;
                }

                UpdateBuyButton();
            }
        }


        private void OnManageAcctClicked(object sender, EventArgs e)
        {
            DesignUtils.OpenUrl("http://www.vendor.example/");
        }


        private void OnInstallUpdateClicked(object sender, EventArgs e)
        {
            // Update info is queried again at click time rather than reused from OnVisibleChanged,
            // so the dialog gets the current appcast item.
            NetSparkleConfiguration config = SparkleUpdater.GetApplicationConfig();
            NetSparkleAppCastItem updateInfo = null;

            SparkleUpdater.IsUpdateRequired(config,out updateInfo);
            SparkleUpdater.ShowUpdateNeededUI(updateInfo);
        }


        private void OnLearnMoreClicked(object sender, EventArgs e)
        {
            DesignUtils.OpenUrl("https://www.audiolabs.example");
        }


        private void OnContactUsClicked(object sender, EventArgs e)
        {
            DesignUtils.OpenUrl("http://www.medical.example/contact-information-request/");
        }


        private static bool IsLegacyRegKey(string regKey)
        {
            // The legacy format is recognised by shape alone: "BDPS" followed by 36 more
            // characters (40 in total) is treated as legacy, while the same prefix with 39
            // characters goes through the subscription login.
            return regKey.StartsWith("BDPS") && 
                40 == regKey.Length;
        }



        /// <summary>
        /// Handles both directions, chosen by fAppIsActivated. Activation uses the typed text,
        /// deactivation uses the stored credentials, and both need the server reachable first. The
        /// Enter key in either text box also routes here.
        /// </summary>
        private void OnActivateClicked(object sender, EventArgs e)
        {
            if (!DPSAuthentication.DPSAuth.CheckServerConnection())
            {
                DpsMessages.ShowWarningMsg(Properties.Resources.InternetReqd);
                return;
            }

            DPSAuthentication.DPSAuth auth = new DPSAuthentication.DPSAuth();

            MainForm main = FindForm() as MainForm;
            auth.IsStaging = main.IsStaging || BetaTrialMgr.IsBetaApp;

            DpsSqlDb sdb = DpsSqlDb.Instance;

            string email, pwd;

            string machineId = sdb.GetMachineId();


            // The stored credentials are only used by the deactivate branch below.
            sdb.GetCredentials(out email, out pwd);

            if (!fAppIsActivated)
            {
                Cursor = Cursors.WaitCursor;

                fEmailText.Text = fEmailText.Text.Replace(" ", "");
                fLicenseKeyText.Text = fLicenseKeyText.Text.Replace(" ", "");

                string err;
                bool OK = false;
                if (IsLegacyRegKey(fLicenseKeyText.Text))
                {
                    OK = auth.ActivateLicenseKey(fEmailText.Text, fLicenseKeyText.Text, ProductId, machineId, out err);
                }
                else
                {
                    OK = auth.UserLogin(fEmailText.Text, fLicenseKeyText.Text, out err);
                    if (OK)
                    {
                        string authToken, subscriptionType;
                        // As in the background check, OK is reassigned at each step so any failed
                        // call ends in the error message.
                        if (OK = auth.GetSubsciptionStatus2(fEmailText.Text, ProductName, out subscriptionType, out authToken, out err))
                        {
                            SubscriptionActivation subAct = new SubscriptionActivation(
                                auth.GetUserActivationJson2(authToken, fEmailText.Text,
                                fLicenseKeyText.Text, out err));

                            string newJson = subAct.UpdateActivationJson(subscriptionType, ProductName,
                                machineId, out OK);
                            // Only the JSON update decides OK; the post's result is not checked,
                            // and its err text is what the success message shows.
                            if (OK)
                            {
                                // Send the json to the server to register this activation.
                                auth.PostUserActivationJson2(authToken, fEmailText.Text,
                                    fLicenseKeyText.Text, newJson, out err);
                            }

                        }
                    }
                }

                Cursor = Cursors.Default;

                if (OK)
                {
                    // Saving here is what lets the next constructor treat the app as activated
                    // without contacting the server.
                    sdb.SaveCredentials(fEmailText.Text, fLicenseKeyText.Text);

                    fActivateButton.Text = Properties.Resources.Deactivate;
                    fAppIsActivated = true;

                    BetaTrialMgr.SaveActivationCheckDate();
                    BetaTrialMgr.SaveActivationAttempts(0);

                    DPSStatsD.Activate();
                    DpsMessages.ShowInfoMsg(Properties.Resources.ActivateSuccess + "\n\n" + err);

                    UpdateBuyButton();

                    // Raised last, so subscribers see the updated static state and UI.
                    OnDpsWasActivated(EventArgs.Empty);
                }
                else
                {
                    DpsMessages.ShowErrorMsg(Properties.Resources.ActivateFail + "\n\n" + err);
                }
            }
            else
            {
                if (DpsMessages.ShowWarningPrompt(Properties.Resources.DeactivatePrompt) == DialogResult.OK)
                {
                    Cursor = Cursors.WaitCursor;

                    string err;
                    bool OK = false;
                    // The legacy test reads the text box, which holds the stored password because
                    // the constructor filled it.
                    if (IsLegacyRegKey(fLicenseKeyText.Text))
                    {
                        OK = auth.DeactivateLicenseKey(email, pwd, ProductId, machineId, out err);
                    }
                    else 
                    {
                        OK = auth.UserLogin(email, pwd, out err);
                        if (OK)
                        {
                            string authToken, subscriptionType;
                            if (OK = auth.GetSubsciptionStatus2(email, ProductName, out subscriptionType, out authToken, out err))
                            {
                                SubscriptionActivation subAct = new SubscriptionActivation(
                                    auth.GetUserActivationJson2(authToken, email, pwd, out err));

                                string newJson = subAct.DeactivateJson(subscriptionType, ProductName, machineId, out OK);
                                if (OK)
                                {
                                    // Send the json to the server to register this deactivation.
                                    auth.PostUserActivationJson2(authToken, email, pwd, newJson, out err);
                                }

                            }
                        }
                    }


                    // Local credentials and state are cleared whatever the server calls above
                    // returned.
                    sdb.SaveCredentials("", "");

                    fEmailText.Text = "";
                    fLicenseKeyText.Text = "";

                    fActivateButton.Text = Properties.Resources.Activate;
                    fAppIsActivated = false;


                    Cursor = Cursors.Default;

                    DPSStatsD.Deactivate();

                    UpdateBuyButton();
                }
            }

            // Runs on every path, including a failed activation and a cancelled deactivation
            // prompt, so the text boxes always match the final state.
            UpdateCredentialText();
        }


        private void OnBuyDpsClicked(object sender, EventArgs e)
        {
            // An activated user is sent to the account page; otherwise the shop link depends on
            // whether this is the beta build.
            if (AppIsActivated)
            {
                DesignUtils.OpenUrl("https://www.vendor.example/account/");
            }
            else if (BetaTrialMgr.IsBetaApp)
            {
                // Buy the full app.
                DesignUtils.OpenUrl("https://staging.vendor.example/shop/dps-subscription/");
            }
            else
            {
                // Buy the full app.
                DesignUtils.OpenUrl("https://www.vendor.example/shop/dps-subscription");
            }
        }


        /// <summary>
        /// Attached to the KeyPress of both text boxes; it re-applies the password placeholder each
        /// key press, and pressing Enter ('\r') runs the same logic as clicking the button.
        /// </summary>
        private void OnActivateKeyPressed(object sender, KeyPressEventArgs e)
        {
            if (fAppIsActivated)
            {
                fLicenseKeyText.SetCueBanner("");
            }
            else
            {
                fLicenseKeyText.SetCueBanner(" Password");
            }

            if (e.KeyChar == '\r')
            {
                OnActivateClicked(this, EventArgs.Empty);
                fActivateButton.Refresh();
            }
        }
    }
}
