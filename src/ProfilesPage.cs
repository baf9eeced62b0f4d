/*
 * Builds the profile picker from ProfileDb2Manager. The make list comes from Manufacturers, and
 * each change of make or output radio refills the model list through FillModels for that pair.
 * OnOutputChanged sets the radios from Settings.Default.OutputType; it is public and has the
 * EventHandler signature. APPLY raises ProfileAdded with the selected model and the chosen output
 * type and leaves storing it to the subscriber. CANCEL rebuilds the lists and sends the current
 * profile's preset back to the driver.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DPSApp2.Custom_Controls;
using DPSApp2.Properties;

namespace DPSApp2
{
    /// <summary>
    /// Choose a make, a model and an output type; APPLY adds the model's profile to that output
    /// type in Settings. While the output type is the one in use, highlighting a model previews
    /// its profile in the driver.
    /// </summary>
    public class ProfilesPage : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public ToolTip fProfilesToolTip = new ToolTip();

        /// <summary>
        /// Raised only from OnApplyClicked, and only when a model is selected.
        /// </summary>
        public event ProfileAddedEventHandler ProfileAdded;

        protected virtual void OnProfileAdded(ProfileAddedEventArgs e)
        {
            if (ProfileAdded != null)
            {
                // With no subscriber the event is dropped.
                ProfileAdded(this, e);
            }
        }

        public ProfilesPage()
        {
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            fModelCombo.MouseHoverEnabled = true;
            // Highlighting a model and choosing one both lead to OnModelHilited, which only sets
            // the info text.
            fModelCombo.SelectionHilited += new HilitedEventHandler(OnModelHilited);
            fModelCombo.SelectionChanged += new ChangedEventHandler(OnModelHilited);
            fMakeCombo.SelectionChanged += new ChangedEventHandler(OnMakeSelected);
            fProfilesToolTip.SetToolTip(fMakeCombo, DpsToolTips.TTipProfileMake);
            fProfilesToolTip.SetToolTip(fModelCombo, DpsToolTips.TTipProfileModel);
            fProfilesToolTip.SetToolTip(fHeadphoneRadio, DpsToolTips.TTipProfileOutputType);
            fProfilesToolTip.SetToolTip(fBuiltinRadio, DpsToolTips.TTipProfileOutputType);
            fProfilesToolTip.SetToolTip(fExternalRadio, DpsToolTips.TTipProfileOutputType);
            fProfilesToolTip.SetToolTip(fApplyButton, DpsToolTips.TTipProfileApply);
            fProfilesToolTip.SetToolTip(fCancelButton, DpsToolTips.TTipProfileCancel);
            // Fills the lists once at construction. This reads the database, so a database failure
            // surfaces while the page is being built.
            ResetLists();
        }

        private int SelectedOutputType
        {
            get
            {
                // Headphones wins when checked; otherwise built-in is chosen, and failing both the
                // external type, so a value is returned even when no radio is checked.
                if (fHeadphoneRadio.Checked)
                {
                    return (int)Settings.OutputTypes.Headphones;
                }
                return fBuiltinRadio.Checked ? (int)Settings.OutputTypes.BuiltIn : (int)Settings.OutputTypes.External;
            }
        }

        /// <summary>
        /// The first make, the output type in use and no information.
        /// </summary>
        private void ResetLists()
        {
            fMakeCombo.Clear();
            foreach (Manufacturer manufacturer in ProfileDb2Manager.Instance.Manufacturers())
            {
                fMakeCombo.AddMenuItem(manufacturer.ManufacturerName, manufacturer);
            }
            // With an empty manufacturers table no make is selected, and FillModels then lists no
            // models.
            if (fMakeCombo.ItemCount() > 0)
            {
                fMakeCombo.SelectMenuItem(0);
            }
            // Sets the radios from the output in use, which also refills the models for the
            // selected make.
            OnOutputChanged(this, EventArgs.Empty);
            fInfoLabel.Text = "";
        }

        private void FillModels()
        {
            fModelCombo.Clear();
            fModelCombo.Text = "";
            // The tag is the Manufacturer stored by ResetLists. The as-cast gives null when no
            // make is chosen.
            Manufacturer manufacturer = fMakeCombo.SelectedMenuItemTag() as Manufacturer;
            if (manufacturer != null)
            {
                foreach (ProfileInfo pi in ProfileDb2Manager.Instance.ProfilesForManufacturer(manufacturer.ManufacturerId, SelectedOutputType))
                {
                    fModelCombo.AddMenuItem(pi.ModelName, pi);
                }
            }
            if (fModelCombo.ItemCount() > 0)
            {
                fModelCombo.SelectMenuItem(0);
            }
            // Preview is turned on only when the page's output type is the one in use, so profiles
            // for another output type are not previewed.
            fModelCombo.PreviewProfile = SelectedOutputType == Settings.Default.OutputType;
        }

        public void SetSkin()
        {
            fMakeCombo.SetSkin();
            fModelCombo.SetSkin();
            fHeadphoneRadio.SetSkin();
            fBuiltinRadio.SetSkin();
            fExternalRadio.SetSkin();
            fApplyButton.SetSkin();
            fCancelButton.SetSkin();
            fMakeLabel.SetSkin();
            fModelLabel.SetSkin();
            fOutputLabel.SetSkin();
            fInfoLabel.SetSkin();
        }

        /// <summary>
        /// The output type choice follows the output in use.
        /// </summary>
        public void OnOutputChanged(object sender, EventArgs e)
        {
            // Any stored value other than 0 or 1 selects the external radio, matching the default
            // branch in Settings.
            switch (Settings.Default.OutputType)
            {
                case (int)Settings.OutputTypes.Headphones:
                    fHeadphoneRadio.Checked = true;
                    break;
                case (int)Settings.OutputTypes.BuiltIn:
                    fBuiltinRadio.Checked = true;
                    break;
                default:
                    fExternalRadio.Checked = true;
                    break;
            }
            // Also called directly because setting Checked to the value it already has raises no
            // CheckedChanged, so the models would otherwise not be refreshed.
            FillModels();
        }

        private void OnOutputTypeSwitched(object sender, EventArgs e)
        {
            // Each switch raises CheckedChanged on both the radio turned off and the one turned
            // on. Only the one turned on refills, so the models load once.
            if (((RadioButton)sender).Checked)
            {
                FillModels();
            }
        }

        private void OnMakeSelected(object sender, EventArgs e)
        {
            FillModels();
        }

        private void OnModelHilited(object sender, EventArgs e)
        {
            fInfoLabel.Text = Resources.ProfileHilitedInfo;
        }

        private void OnApplyClicked(object sender, EventArgs e)
        {
            ProfileInfo pi = fModelCombo.SelectedMenuItemTag() as ProfileInfo;
            if (pi != null)
            {
                // The output type comes from the radios, not from the output in use, so a profile
                // can be added to an output type that is not active.
                OnProfileAdded(new ProfileAddedEventArgs() { ProfileAdded = pi, OutputType = SelectedOutputType });
                fInfoLabel.Text = Resources.ProfileAddedInfo;
            }
        }

        /// <summary>
        /// Puts the lists back and reloads the profile in use into the driver.
        /// </summary>
        private void OnCancelClicked(object sender, EventArgs e)
        {
            ResetLists();
            ProfileInfo pi = SettingsPage.CurrentProfile;
            if (pi != null)
            {
                // Music picks the profile's first content type, and any other content type picks
                // its second.
                int contentTypeId = (Settings.Default.ContentType == (int)Settings.ContentTypes.Music) ? pi.ContentType1Id : pi.ContentType2Id;
                // When that profile has no preset for the pair, the driver is given "".
                DPSDriverManager.Instance.DPSLoadPresetBuffer(
                    ProfileDb2Manager.Instance.ProfileDataForIdContentType(pi.ProfileId, contentTypeId));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.fMakeLabel = new DPSApp2.Custom_Controls.CustomLabel();
            this.fMakeCombo = new DPSApp2.Custom_Controls.CustomDropDown();
            this.fModelLabel = new DPSApp2.Custom_Controls.CustomLabel();
            this.fModelCombo = new DPSApp2.Custom_Controls.CustomDropDown();
            this.fOutputLabel = new DPSApp2.Custom_Controls.CustomLabel();
            this.fHeadphoneRadio = new DPSApp2.CustomRadioButton();
            this.fBuiltinRadio = new DPSApp2.CustomRadioButton();
            this.fExternalRadio = new DPSApp2.CustomRadioButton();
            this.fInfoLabel = new DPSApp2.Custom_Controls.CustomLabel();
            this.fApplyButton = new DPSApp2.CustomButton();
            this.fCancelButton = new DPSApp2.CustomButton();
            this.SuspendLayout();
            // 
            // fMakeLabel
            // 
            this.fMakeLabel.AutoSize = true;
            this.fMakeLabel.Location = new System.Drawing.Point(46, 30);
            this.fMakeLabel.Name = "fMakeLabel";
            this.fMakeLabel.Text = "MAKE";
            // 
            // fMakeCombo
            // 
            this.fMakeCombo.Location = new System.Drawing.Point(49, 50);
            this.fMakeCombo.Name = "fMakeCombo";
            this.fMakeCombo.Size = new System.Drawing.Size(226, 23);
            this.fMakeCombo.TabIndex = 0;
            // 
            // fModelLabel
            // 
            this.fModelLabel.AutoSize = true;
            this.fModelLabel.Location = new System.Drawing.Point(46, 90);
            this.fModelLabel.Name = "fModelLabel";
            this.fModelLabel.Text = "MODEL";
            // 
            // fModelCombo
            // 
            this.fModelCombo.Location = new System.Drawing.Point(49, 110);
            this.fModelCombo.Name = "fModelCombo";
            this.fModelCombo.Size = new System.Drawing.Size(226, 23);
            this.fModelCombo.TabIndex = 1;
            // 
            // fOutputLabel
            // 
            this.fOutputLabel.AutoSize = true;
            this.fOutputLabel.Location = new System.Drawing.Point(46, 150);
            this.fOutputLabel.Name = "fOutputLabel";
            this.fOutputLabel.Text = "OUTPUT TYPE";
            // 
            // fHeadphoneRadio
            // 
            this.fHeadphoneRadio.Location = new System.Drawing.Point(58, 172);
            this.fHeadphoneRadio.Name = "fHeadphoneRadio";
            this.fHeadphoneRadio.Size = new System.Drawing.Size(160, 17);
            this.fHeadphoneRadio.TabIndex = 2;
            this.fHeadphoneRadio.Text = "Headphones";
            this.fHeadphoneRadio.CheckedChanged += new System.EventHandler(this.OnOutputTypeSwitched);
            // 
            // fBuiltinRadio
            // 
            this.fBuiltinRadio.Location = new System.Drawing.Point(58, 196);
            this.fBuiltinRadio.Name = "fBuiltinRadio";
            this.fBuiltinRadio.Size = new System.Drawing.Size(160, 17);
            this.fBuiltinRadio.TabIndex = 3;
            this.fBuiltinRadio.Text = "Built-In Speakers";
            this.fBuiltinRadio.CheckedChanged += new System.EventHandler(this.OnOutputTypeSwitched);
            // 
            // fExternalRadio
            // 
            this.fExternalRadio.Location = new System.Drawing.Point(58, 220);
            this.fExternalRadio.Name = "fExternalRadio";
            this.fExternalRadio.Size = new System.Drawing.Size(160, 17);
            this.fExternalRadio.TabIndex = 4;
            this.fExternalRadio.Text = "External Speakers";
            this.fExternalRadio.CheckedChanged += new System.EventHandler(this.OnOutputTypeSwitched);
            // 
            // fInfoLabel
            // 
            this.fInfoLabel.Location = new System.Drawing.Point(46, 260);
            this.fInfoLabel.Name = "fInfoLabel";
            this.fInfoLabel.Size = new System.Drawing.Size(290, 60);
            // 
            // fApplyButton
            // 
            this.fApplyButton.Location = new System.Drawing.Point(110, 340);
            this.fApplyButton.Name = "fApplyButton";
            this.fApplyButton.Size = new System.Drawing.Size(60, 24);
            this.fApplyButton.TabIndex = 5;
            this.fApplyButton.Text = "APPLY";
            this.fApplyButton.Click += new System.EventHandler(this.OnApplyClicked);
            // 
            // fCancelButton
            // 
            this.fCancelButton.Location = new System.Drawing.Point(190, 340);
            this.fCancelButton.Name = "fCancelButton";
            this.fCancelButton.Size = new System.Drawing.Size(60, 24);
            this.fCancelButton.TabIndex = 6;
            this.fCancelButton.Text = "CANCEL";
            this.fCancelButton.Click += new System.EventHandler(this.OnCancelClicked);
            // 
            // ProfilesPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fMakeLabel);
            this.Controls.Add(this.fMakeCombo);
            this.Controls.Add(this.fModelLabel);
            this.Controls.Add(this.fModelCombo);
            this.Controls.Add(this.fOutputLabel);
            this.Controls.Add(this.fHeadphoneRadio);
            this.Controls.Add(this.fBuiltinRadio);
            this.Controls.Add(this.fExternalRadio);
            this.Controls.Add(this.fInfoLabel);
            this.Controls.Add(this.fApplyButton);
            this.Controls.Add(this.fCancelButton);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ProfilesPage";
            this.Size = new System.Drawing.Size(374, 514);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private CustomLabel fMakeLabel;
        private CustomDropDown fMakeCombo;
        private CustomLabel fModelLabel;
        private CustomDropDown fModelCombo;
        private CustomLabel fOutputLabel;
        private CustomRadioButton fHeadphoneRadio;
        private CustomRadioButton fBuiltinRadio;
        private CustomRadioButton fExternalRadio;
        private CustomLabel fInfoLabel;
        private CustomButton fApplyButton;
        private CustomButton fCancelButton;
    }
}
