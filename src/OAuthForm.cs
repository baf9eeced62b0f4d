/*
 * Shows a fixed-size login dialog that exchanges the entered email and password for a token. The
 * constructor applies the current skin and sets up tooltips. Clicking the login button, or
 * pressing Enter in either text box, runs one shared handler. That handler checks the server
 * connection, requests a token with the local machine id, stores the token, puts the user name in
 * settings and closes the form. IsAuthorized stays false unless a token was obtained, so it tells
 * whoever showed the dialog whether login succeeded.
 */
using DPSAuthentication;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using DPSApp2.Custom_Controls;
using DPSApp2.Properties;

namespace DPSApp2
{
    public class OAuthForm : Form
    {
        public bool IsAuthorized { get { return fIsAuthorized; } }
        private System.ComponentModel.IContainer components = null;
        private PictureBox fTopLogo;
        private CustomLabel customLabel1;
        private CustomTextBox fUsernameText;
        private CustomLabel customLabel2;
        private CustomTextBox fPasswordText;
        private CustomLabel fInfoText;
        private CustomButton fLoginButton;
        private CustomButton fRegisterButton;
        /// <summary>
        /// Set to true only after a token is saved, and never reset to false.
        /// </summary>
        private bool fIsAuthorized = false;
        public ToolTip fToolTip = new ToolTip();

        public OAuthForm()
        {
            InitializeComponent();
            BackColor = SkinManager.Instance.SkinFonts.MainBgColor;

            // The skin logo is assigned only at run time, not while the form is hosted in the
            // designer.
            if (!DesignMode)
                fTopLogo.Image = SkinManager.Instance.AboutLogoTopImg;

            //tool tip
            fToolTip.SetToolTip(fUsernameText, DpsToolTips.TTipLogin);
            fToolTip.SetToolTip(fPasswordText, DpsToolTips.TTipLogin);
            fToolTip.SetToolTip(fLoginButton, DpsToolTips.TTipLogin);
            fToolTip.SetToolTip(fRegisterButton, DpsToolTips.TTipRegister);
            // Tooltips appear after 50 ms of hovering.
            fToolTip.InitialDelay = 50;
        }

        private void OnLoginClicked(object sender, EventArgs e)
        {

            // With no server connection, no token request is made; the message is shown and the
            // form stays open so the user can try again.
            if (!DPSAuth.CheckServerConnection())
            {
                fInfoText.Text = Resources.InternetReqd;
                return;
            }

            DpsSqlDb dpsDb = DpsSqlDb.Instance;
            DPSAuth dpsAuth = new DPSAuth();

            string user = fUsernameText.Text;
            string pwd = fPasswordText.Text;


            dpsDb.GetMachineId();
            // The machine id from the local database is sent along with the credentials; a null
            // result means the request failed.
            string token = dpsAuth.RequestOAuthToken(user, pwd, DpsSqlDb.Instance.GetMachineId());
            if (token != null)
            {
                // On success the token is stored, the flag is set and the user name is fetched
                // into settings before the form closes; settings are not persisted here.
                dpsDb.SaveAuthToken(token);
                fIsAuthorized = true;
                Properties.Settings.Default.Username = dpsAuth.RequestUserName();
                DPSStatsD.AppLogin();
                Close();
            }
            else
            {
                // A failed request leaves the form open with the failure message.
                fInfoText.Text = Resources.ActivateFail;
            }
        }

        /// <summary>
        /// Both text boxes route KeyUp here; Enter moves focus to the login button, then runs the
        /// same handler as a click.
        /// </summary>
        private void OnUserPwdKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                fLoginButton.Focus();
                OnLoginClicked(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Writes each navigation URL to the console.
        /// </summary>
        private void fBrowserCtrl_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            Console.WriteLine("Navigating...");
            Console.WriteLine(e.Url);
            bool bret = e.Url.AbsolutePath.Contains("access_token");
        }

        private void fBrowserCtrl_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            Console.WriteLine("Navigated.");
            Console.WriteLine(e.Url);
        }

        /// <summary>
        /// Builds a form-encoded body of key=value pairs joined by '&amp;', escaping each value
        /// with Uri.EscapeDataString, and returns it as UTF-8 bytes.
        /// </summary>
        private byte[] GeneratePostParams()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("grant_type=" + Uri.EscapeDataString("password"));
            sb.Append("&machine_id=" + Uri.EscapeDataString(DpsSqlDb.Instance.GetMachineId()));
            sb.Append("&client_id=" + Uri.EscapeDataString("YOUR_CLIENT_ID"));
            sb.Append("&client_secret=" + Uri.EscapeDataString("YOUR_CLIENT_SECRET"));
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        private void ParseJson(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

        }

        private void OnRegisterClicked(object sender, EventArgs e)
        {
            DesignUtils.OpenUrl("https://my.account-portal.example/register");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the 334x274 non-resizable dialog; the password box masks input.
        /// </summary>
        private void InitializeComponent()
        {
            this.fTopLogo = new System.Windows.Forms.PictureBox();
            this.fRegisterButton = new CustomButton();
            this.fLoginButton = new CustomButton();
            this.fInfoText = new DPSApp2.Custom_Controls.CustomLabel();
            this.fPasswordText = new DPSApp2.Custom_Controls.CustomTextBox();
            this.customLabel2 = new DPSApp2.Custom_Controls.CustomLabel();
            this.fUsernameText = new DPSApp2.Custom_Controls.CustomTextBox();
            this.customLabel1 = new DPSApp2.Custom_Controls.CustomLabel();
            ((System.ComponentModel.ISupportInitialize)(this.fTopLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // fTopLogo
            // 
            this.fTopLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fTopLogo.Location = new System.Drawing.Point(12, 25);
            this.fTopLogo.Name = "fTopLogo";
            this.fTopLogo.Size = new System.Drawing.Size(306, 47);
            this.fTopLogo.TabIndex = 5;
            this.fTopLogo.TabStop = false;
            // 
            // fRegisterButton
            // 
            this.fRegisterButton.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 9F);
            this.fRegisterButton.ForeColor = System.Drawing.Color.White;
            this.fRegisterButton.Location = new System.Drawing.Point(176, 206);
            this.fRegisterButton.Name = "fRegisterButton";
            this.fRegisterButton.Size = new System.Drawing.Size(68, 23);
            this.fRegisterButton.TabIndex = 12;
            this.fRegisterButton.Text = "REGISTER";
            this.fRegisterButton.Click += new System.EventHandler(this.OnRegisterClicked);
            // 
            // fLoginButton
            // 
            this.fLoginButton.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 9F);
            this.fLoginButton.ForeColor = System.Drawing.Color.White;
            this.fLoginButton.Location = new System.Drawing.Point(86, 206);
            this.fLoginButton.Name = "fLoginButton";
            this.fLoginButton.Size = new System.Drawing.Size(54, 23);
            this.fLoginButton.TabIndex = 11;
            this.fLoginButton.Text = "LOG IN";
            this.fLoginButton.Click += new System.EventHandler(this.OnLoginClicked);
            // 
            // fInfoText
            // 
            this.fInfoText.BackColor = System.Drawing.Color.Transparent;
            this.fInfoText.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 10F);
            this.fInfoText.ForeColor = System.Drawing.Color.White;
            this.fInfoText.Location = new System.Drawing.Point(15, 232);
            this.fInfoText.Name = "fInfoText";
            this.fInfoText.Size = new System.Drawing.Size(303, 43);
            this.fInfoText.TabIndex = 10;
            // 
            // fPasswordText
            // 
            this.fPasswordText.BackColor = System.Drawing.Color.LightGray;
            this.fPasswordText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fPasswordText.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 12F);
            this.fPasswordText.ForeColor = System.Drawing.Color.FromArgb(41, 100, 152);
            this.fPasswordText.Location = new System.Drawing.Point(15, 177);
            this.fPasswordText.Name = "fPasswordText";
            this.fPasswordText.Size = new System.Drawing.Size(303, 20);
            this.fPasswordText.TabIndex = 9;
            this.fPasswordText.UseSystemPasswordChar = true;
            this.fPasswordText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnUserPwdKeyUp);
            // 
            // customLabel2
            // 
            this.customLabel2.AutoSize = true;
            this.customLabel2.BackColor = System.Drawing.Color.Transparent;
            this.customLabel2.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 10F);
            this.customLabel2.ForeColor = System.Drawing.Color.White;
            this.customLabel2.Location = new System.Drawing.Point(12, 157);
            this.customLabel2.Name = "customLabel2";
            this.customLabel2.Size = new System.Drawing.Size(84, 17);
            this.customLabel2.TabIndex = 8;
            this.customLabel2.Text = "PASSWORD";
            // 
            // fUsernameText
            // 
            this.fUsernameText.BackColor = System.Drawing.Color.LightGray;
            this.fUsernameText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fUsernameText.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 12F);
            this.fUsernameText.ForeColor = System.Drawing.Color.FromArgb(41, 100, 152);
            this.fUsernameText.Location = new System.Drawing.Point(15, 114);
            this.fUsernameText.Name = "fUsernameText";
            this.fUsernameText.Size = new System.Drawing.Size(303, 20);
            this.fUsernameText.TabIndex = 7;
            this.fUsernameText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnUserPwdKeyUp);
            // 
            // customLabel1
            // 
            this.customLabel1.AutoSize = true;
            this.customLabel1.BackColor = System.Drawing.Color.Transparent;
            this.customLabel1.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 10F);
            this.customLabel1.ForeColor = System.Drawing.Color.White;
            this.customLabel1.Location = new System.Drawing.Point(12, 94);
            this.customLabel1.Name = "customLabel1";
            this.customLabel1.Size = new System.Drawing.Size(49, 17);
            this.customLabel1.TabIndex = 6;
            this.customLabel1.Text = "EMAIL";
            // 
            // OAuthForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 274);
            this.Controls.Add(this.fRegisterButton);
            this.Controls.Add(this.fLoginButton);
            this.Controls.Add(this.fInfoText);
            this.Controls.Add(this.fPasswordText);
            this.Controls.Add(this.customLabel2);
            this.Controls.Add(this.fUsernameText);
            this.Controls.Add(this.customLabel1);
            this.Controls.Add(this.fTopLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "OAuthForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.fTopLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
