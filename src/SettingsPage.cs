using DPSApp2.Custom_Controls;
using DPSApp2.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DPSApp2
{
	/// <summary>
	/// Three rows, headphones, built-in speakers and external speakers, each with a profile list
	/// and an output device list. The row of the output in use is marked by the selection
	/// background and line, and only its profile and device go to the driver.
	/// </summary>
	public class SettingsPage : UserControl
	{
		/// <summary>
		/// True while the constructor fills the lists. The profile, output, removal and tooltip
		/// handlers do nothing then, so filling neither writes choices back nor loads presets. The
		/// visualizer and volume handlers do not test it.
		/// </summary>
		private bool fIsInConstructor;

		private IContainer components;

		private ColorDialog fColorDialog;

		private CustomLabel customLabel2;

		private CustomLabel customLabel3;

		private Label fBuiltinLabel;

		private CustomLabel customLabel1;

		private CustomLabel customLabel4;

		private Label fExternalLabel;

		private CustomLabel customLabel5;

		private CustomLabel customLabel6;

		private CustomDropDown fBuiltinProfileCombo;

		private CustomDropDown fBuiltinOutputCombo;

		private CustomDropDown fExternalProfileCombo;

		private CustomDropDown fExternalOutputCombo;

		private Label fHeadphoneLabel;

		private CustomDropDown fHeadphoneProfileCombo;

		private CustomDropDown fHeadphoneOutputCombo;

		private SelectionBg fSelectionBg;

		private SelectionLine fSelectionLine;

		private CheckBox fToolTipCheck;

		private CustomDropDown fSkinCombo;

		private CheckBox fVisualizerCheck;

		private CheckBox fAdjVolumeCheck;

		private CustomButton fSysAudioButton;

		public ToolTip fSettingsToolTip = new ToolTip();

		/// <summary>
		/// Shared: the profile whose preset is loaded for the output in use. ProfilesPage reads it
		/// to restore the driver on Cancel. It is null until first set.
		/// </summary>
		public static ProfileInfo CurrentProfile { get; set; }

		public event ChangedEventHandler SkinChanged;

		protected virtual void OnSkinChanged(EventArgs e)
		{
			if (this.SkinChanged != null)
			{
				this.SkinChanged(this, e);
			}
		}

		public SettingsPage()
		{
			this.InitializeComponent();
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;
			this.fIsInConstructor = true;
			// The fill calls below replace this with whether more than one profile is listed.
			this.fHeadphoneProfileCombo.HasRemoveButton = true;
			this.fBuiltinProfileCombo.HasRemoveButton = true;
			this.fExternalProfileCombo.HasRemoveButton = true;
			// Attached before filling; OnProfileRemoved ignores anything raised during
			// construction.
			this.fHeadphoneProfileCombo.SelectionRemoved += new RemovedEventHandler(this.OnProfileRemoved);
			this.fBuiltinProfileCombo.SelectionRemoved += new RemovedEventHandler(this.OnProfileRemoved);
			this.fExternalProfileCombo.SelectionRemoved += new RemovedEventHandler(this.OnProfileRemoved);
			// The click handlers are called directly to fill each list. A row with no stored
			// choice gets its first item selected and saved.
			this.fHeadphoneProfileCombo_Click(this, EventArgs.Empty);
			this.fBuiltinProfileCombo_Click(this, EventArgs.Empty);
			this.fExternalProfileCombo_Click(this, EventArgs.Empty);
			this.fHeadphoneOutputCombo_Click(this, EventArgs.Empty);
			this.fBuiltinOutputCombo_Click(this, EventArgs.Empty);
			this.fExternalOutputCombo_Click(this, EventArgs.Empty);
			this.fSkinCombo_Click(this, EventArgs.Empty);
			this.SetSkin();
			// Attached only after the lists are filled, so the initial selections neither load
			// presets nor set devices.
			this.fHeadphoneProfileCombo.SelectionChanged += new ChangedEventHandler(this.OnProfileSelected);
			this.fBuiltinProfileCombo.SelectionChanged += new ChangedEventHandler(this.OnProfileSelected);
			this.fExternalProfileCombo.SelectionChanged += new ChangedEventHandler(this.OnProfileSelected);
			this.fHeadphoneOutputCombo.SelectionChanged += new ChangedEventHandler(this.OnOutputSelected);
			this.fBuiltinOutputCombo.SelectionChanged += new ChangedEventHandler(this.OnOutputSelected);
			this.fExternalOutputCombo.SelectionChanged += new ChangedEventHandler(this.OnOutputSelected);
			// Each click refills its list, so newly listed devices and newly added profiles show
			// up.
			this.fHeadphoneProfileCombo.Click += new EventHandler(this.fHeadphoneProfileCombo_Click);
			this.fBuiltinProfileCombo.Click += new EventHandler(this.fBuiltinProfileCombo_Click);
			this.fExternalProfileCombo.Click += new EventHandler(this.fExternalProfileCombo_Click);
			this.fHeadphoneOutputCombo.Click += new EventHandler(this.fHeadphoneOutputCombo_Click);
			this.fBuiltinOutputCombo.Click += new EventHandler(this.fBuiltinOutputCombo_Click);
			this.fExternalOutputCombo.Click += new EventHandler(this.fExternalOutputCombo_Click);
			this.fSkinCombo.Click += new EventHandler(this.fSkinCombo_Click);
			this.fSkinCombo.SelectionChanged += new ChangedEventHandler(this.fSkinCombo_SelectionChanged);
			// Set while fIsInConstructor is still true.
			this.fToolTipCheck.Checked = Settings.Default.ToolTipsEnabled;
			this.fVisualizerCheck.Checked = Settings.Default.VisualizerEnabled;
			this.fAdjVolumeCheck.Checked = Settings.Default.AdjustVolumeOnStartup;
			this.fSettingsToolTip.SetToolTip(this.fHeadphoneProfileCombo, DpsToolTips.TTipProfileHeadphone);
			this.fSettingsToolTip.SetToolTip(this.fBuiltinProfileCombo, DpsToolTips.TTipProfileBuiltIn);
			this.fSettingsToolTip.SetToolTip(this.fExternalProfileCombo, DpsToolTips.TTipProfileExternal);
			this.fSettingsToolTip.SetToolTip(this.fHeadphoneOutputCombo, DpsToolTips.TTipOutputHeadphone);
			this.fSettingsToolTip.SetToolTip(this.fBuiltinOutputCombo, DpsToolTips.TTipOutputBuiltIn);
			this.fSettingsToolTip.SetToolTip(this.fExternalOutputCombo, DpsToolTips.TTipOutputExternal);
			this.fSettingsToolTip.SetToolTip(this.fToolTipCheck, DpsToolTips.TTipToolTips);
			this.fSettingsToolTip.SetToolTip(this.fVisualizerCheck, DpsToolTips.TTipVisualizer);
			this.fSettingsToolTip.SetToolTip(this.fSkinCombo, DpsToolTips.TTipChangeSkin);
			this.fSettingsToolTip.SetToolTip(this.fAdjVolumeCheck, DpsToolTips.TTipAdjustVolume);
			this.fSettingsToolTip.SetToolTip(this.fSysAudioButton, DpsToolTips.TTipSysAudioSettings);
			// Needs the filled lists, since it reads the selected profile and device of the row in
			// use.
			this.InitDpsSettings();
			this.fIsInConstructor = false;
		}

		public void SetSkin()
		{
			this.fToolTipCheck.Font = SkinManager.Instance.SkinFonts.LabelFont;
			this.fVisualizerCheck.Font = SkinManager.Instance.SkinFonts.LabelFont;
			this.fAdjVolumeCheck.Font = SkinManager.Instance.SkinFonts.LabelFont;
			this.fHeadphoneLabel.Font = SkinManager.Instance.SkinFonts.HeaderFont;
			this.fHeadphoneLabel.ForeColor = SkinManager.Instance.SkinFonts.HeaderFontColor;
			this.fBuiltinLabel.Font = SkinManager.Instance.SkinFonts.HeaderFont;
			this.fBuiltinLabel.ForeColor = SkinManager.Instance.SkinFonts.HeaderFontColor;
			this.fExternalLabel.Font = SkinManager.Instance.SkinFonts.HeaderFont;
			this.fExternalLabel.ForeColor = SkinManager.Instance.SkinFonts.HeaderFontColor;
			this.fSkinCombo.SetSkin();
			this.fBuiltinProfileCombo.SetSkin();
			this.fExternalProfileCombo.SetSkin();
			this.fHeadphoneProfileCombo.SetSkin();
			this.fBuiltinOutputCombo.SetSkin();
			this.fExternalOutputCombo.SetSkin();
			this.fHeadphoneOutputCombo.SetSkin();
			this.fSysAudioButton.SetSkin();
			this.customLabel1.SetSkin();
			this.customLabel2.SetSkin();
			this.customLabel3.SetSkin();
			this.customLabel4.SetSkin();
			this.customLabel5.SetSkin();
			this.customLabel6.SetSkin();
		}

		private void fSkinCombo_SelectionChanged(object sender, EventArgs e)
		{
			Settings.Default.SkinName = this.fSkinCombo.Text;
			// The skin manager switches first because SetSkin reads its fonts; SkinChanged then
			// lets other pages follow.
			SkinManager.Instance.SetSkin(this.fSkinCombo.Text);
			this.SetSkin();
			this.OnSkinChanged(EventArgs.Empty);
		}

		private void fSkinCombo_Click(object sender, EventArgs e)
		{
			this.fSkinCombo.Clear();
			foreach (string skin in SkinManager.Instance.Skins())
			{
				this.fSkinCombo.AddMenuItem(skin, null);
			}
			// A stored skin name wins; with none, the first skin is selected and stored.
			string skinName = Settings.Default.SkinName;
			if (skinName.Length > 0)
			{
				this.fSkinCombo.SelectMenuItem(skinName);
				return;
			}
			if (this.fSkinCombo.ItemCount() > 0)
			{
				this.fSkinCombo.SelectMenuItem(0);
				Settings.Default.SkinName = this.fSkinCombo.Text;
			}
		}

		/// <summary>
		/// Device names are read from index 0 until the driver returns null or an empty name. Names
		/// containing "Digital Power " are skipped but still advance the index. A stored device
		/// name wins; with none, the first listed device is selected and stored.
		/// </summary>
		private void fHeadphoneOutputCombo_Click(object sender, EventArgs e)
		{
			int index = 0;
			this.fHeadphoneOutputCombo.Clear();
			string deviceName = DPSDriverManager.Instance.GetDeviceNameAtIndex(index);
			while (deviceName != null && deviceName.Length > 0)
			{
				if (!deviceName.Contains("Digital Power "))
				{
					this.fHeadphoneOutputCombo.AddMenuItem(deviceName, null);
				}
				index++;
				deviceName = DPSDriverManager.Instance.GetDeviceNameAtIndex(index);
			}
			string headphoneAudioOut = Settings.Default.HeadphoneAudioOut;
			if (headphoneAudioOut.Length > 0)
			{
				this.fHeadphoneOutputCombo.SelectMenuItem(headphoneAudioOut);
				return;
			}
			if (this.fHeadphoneOutputCombo.ItemCount() > 0)
			{
				this.fHeadphoneOutputCombo.SelectMenuItem(0);
				Settings.Default.HeadphoneAudioOut = this.fHeadphoneOutputCombo.Text;
			}
		}

		/// <summary>
		/// Same as fHeadphoneOutputCombo_Click, for BuiltinAudioOut.
		/// </summary>
		private void fBuiltinOutputCombo_Click(object sender, EventArgs e)
		{
			int index = 0;
			this.fBuiltinOutputCombo.Clear();
			string deviceName = DPSDriverManager.Instance.GetDeviceNameAtIndex(index);
			while (deviceName != null && deviceName.Length > 0)
			{
				if (!deviceName.Contains("Digital Power "))
				{
					this.fBuiltinOutputCombo.AddMenuItem(deviceName, null);
				}
				index++;
				deviceName = DPSDriverManager.Instance.GetDeviceNameAtIndex(index);
			}
			string builtinAudioOut = Settings.Default.BuiltinAudioOut;
			if (builtinAudioOut.Length > 0)
			{
				this.fBuiltinOutputCombo.SelectMenuItem(builtinAudioOut);
				return;
			}
			if (this.fBuiltinOutputCombo.ItemCount() > 0)
			{
				this.fBuiltinOutputCombo.SelectMenuItem(0);
				Settings.Default.BuiltinAudioOut = this.fBuiltinOutputCombo.Text;
			}
		}

		/// <summary>
		/// Same as fHeadphoneOutputCombo_Click, for ExternalAudioOut.
		/// </summary>
		private void fExternalOutputCombo_Click(object sender, EventArgs e)
		{
			int index = 0;
			this.fExternalOutputCombo.Clear();
			string deviceName = DPSDriverManager.Instance.GetDeviceNameAtIndex(index);
			while (deviceName != null && deviceName.Length > 0)
			{
				if (!deviceName.Contains("Digital Power "))
				{
					this.fExternalOutputCombo.AddMenuItem(deviceName, null);
				}
				index++;
				deviceName = DPSDriverManager.Instance.GetDeviceNameAtIndex(index);
			}
			string externalAudioOut = Settings.Default.ExternalAudioOut;
			if (externalAudioOut.Length > 0)
			{
				this.fExternalOutputCombo.SelectMenuItem(externalAudioOut);
				return;
			}
			if (this.fExternalOutputCombo.ItemCount() > 0)
			{
				this.fExternalOutputCombo.SelectMenuItem(0);
				Settings.Default.ExternalAudioOut = this.fExternalOutputCombo.Text;
			}
		}

		private void fHeadphoneProfileCombo_Click(object sender, EventArgs e)
		{
			List<ProfileInfo> profiles = ProfileManager.HeadphoneProfiles();
			this.fHeadphoneProfileCombo.Clear();
			// The remove button shows only with two or more profiles, so the last one can never be
			// removed from the list.
			this.fHeadphoneProfileCombo.HasRemoveButton = (profiles.Count > 1);
			foreach (ProfileInfo profile in profiles)
			{
				// Each item carries its ProfileInfo, which InitDpsSettings and OnProfileSelected
				// read back through the tag.
				this.fHeadphoneProfileCombo.AddMenuItem(profile.ModelName, profile);
			}
			// The stored choice is matched by model name.
			string headphoneProfile = Settings.Default.HeadphoneProfile;
			if (headphoneProfile.Length > 0)
			{
				this.fHeadphoneProfileCombo.SelectMenuItem(headphoneProfile);
				return;
			}
			if (this.fHeadphoneProfileCombo.ItemCount() > 0)
			{
				this.fHeadphoneProfileCombo.SelectMenuItem(0);
				Settings.Default.HeadphoneProfile = this.fHeadphoneProfileCombo.Text;
			}
		}

		/// <summary>
		/// Same as fHeadphoneProfileCombo_Click, for the built-in list.
		/// </summary>
		private void fBuiltinProfileCombo_Click(object sender, EventArgs e)
		{
			List<ProfileInfo> profiles = ProfileManager.BuiltInProfiles();
			this.fBuiltinProfileCombo.Clear();
			this.fBuiltinProfileCombo.HasRemoveButton = (profiles.Count > 1);
			foreach (ProfileInfo profile in profiles)
			{
				this.fBuiltinProfileCombo.AddMenuItem(profile.ModelName, profile);
			}
			string builtinProfile = Settings.Default.BuiltinProfile;
			if (builtinProfile.Length > 0)
			{
				this.fBuiltinProfileCombo.SelectMenuItem(builtinProfile);
				return;
			}
			if (this.fBuiltinProfileCombo.ItemCount() > 0)
			{
				this.fBuiltinProfileCombo.SelectMenuItem(0);
				Settings.Default.BuiltinProfile = this.fBuiltinProfileCombo.Text;
			}
		}

		/// <summary>
		/// Same as fHeadphoneProfileCombo_Click, for the external list.
		/// </summary>
		private void fExternalProfileCombo_Click(object sender, EventArgs e)
		{
			List<ProfileInfo> profiles = ProfileManager.ExternalProfiles();
			this.fExternalProfileCombo.Clear();
			this.fExternalProfileCombo.HasRemoveButton = (profiles.Count > 1);
			foreach (ProfileInfo profile in profiles)
			{
				this.fExternalProfileCombo.AddMenuItem(profile.ModelName, profile);
			}
			string externalProfile = Settings.Default.ExternalProfile;
			if (externalProfile.Length > 0)
			{
				this.fExternalProfileCombo.SelectMenuItem(externalProfile);
				return;
			}
			if (this.fExternalProfileCombo.ItemCount() > 0)
			{
				this.fExternalProfileCombo.SelectMenuItem(0);
				Settings.Default.ExternalProfile = this.fExternalProfileCombo.Text;
			}
		}

		/// <summary>
		/// Drops one trailing "_MUSIC" or "_MOVIES", ignoring case: "Studio_music" gives "Studio",
		/// and "A_MUSIC_MOVIES" gives "A_MUSIC". Other strings come back unchanged.
		/// </summary>
		protected string StripMoviesMusicString(string inStr)
		{
			string result = inStr;
			if (inStr.EndsWith("_MUSIC", StringComparison.CurrentCultureIgnoreCase))
			{
				result = inStr.Substring(0, inStr.Length - "_MUSIC".Length);
			}
			else if (inStr.EndsWith("_MOVIES", StringComparison.CurrentCultureIgnoreCase))
			{
				result = inStr.Substring(0, inStr.Length - "_MOVIES".Length);
			}
			return result;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Done on load rather than in the constructor, because FindForm finds the MainForm
			// only once the page sits on it, and the line height is taken from its controls page.
			this.PlaceSelectionBg();
		}

		/// <summary>
		/// Loads the preset and output device of the row in use. An OutputType outside the three
		/// values loads nothing and leaves CurrentProfile as it was.
		/// </summary>
		public void InitDpsSettings()
		{
			Settings settings = Settings.Default;
			DPSDriverManager driverManager = DPSDriverManager.Instance;
			switch (Settings.Default.OutputType)
			{
				case (int)Settings.OutputTypes.Headphones:
				{
					SettingsPage.CurrentProfile = (ProfileInfo)this.fHeadphoneProfileCombo.SelectedMenuItemTag();
					// With no selected item, fall back to the first profile and store its name.
					// The list must hold at least one profile.
					if (SettingsPage.CurrentProfile == null)
					{
						this.fHeadphoneProfileCombo.SelectMenuItem(0);
						SettingsPage.CurrentProfile = (ProfileInfo)this.fHeadphoneProfileCombo.SelectedMenuItemTag();
						settings.HeadphoneProfile = this.fHeadphoneProfileCombo.Text;
					}
					// Music uses ContentType1Id; any other content type uses ContentType2Id.
					int contentTypeId = (settings.ContentType == (int)Settings.ContentTypes.Music) ? SettingsPage.CurrentProfile.ContentType1Id : SettingsPage.CurrentProfile.ContentType2Id;
					string preset = ProfileDb2Manager.Instance.ProfileDataForIdContentType(SettingsPage.CurrentProfile.ProfileId, contentTypeId);
					driverManager.DPSLoadPresetBuffer(preset);
					// The device is passed by its displayed name.
					driverManager.SetOutputDevice(this.fHeadphoneOutputCombo.Text);
					break;
				}
				// The built-in and external cases repeat the headphone case with their own lists
				// and settings.
				case (int)Settings.OutputTypes.BuiltIn:
				{
					SettingsPage.CurrentProfile = (ProfileInfo)this.fBuiltinProfileCombo.SelectedMenuItemTag();
					if (SettingsPage.CurrentProfile == null)
					{
						this.fBuiltinProfileCombo.SelectMenuItem(0);
						SettingsPage.CurrentProfile = (ProfileInfo)this.fBuiltinProfileCombo.SelectedMenuItemTag();
						settings.BuiltinProfile = this.fBuiltinProfileCombo.Text;
					}
					int contentTypeId = (settings.ContentType == (int)Settings.ContentTypes.Music) ? SettingsPage.CurrentProfile.ContentType1Id : SettingsPage.CurrentProfile.ContentType2Id;
					string preset = ProfileDb2Manager.Instance.ProfileDataForIdContentType(SettingsPage.CurrentProfile.ProfileId, contentTypeId);
					driverManager.DPSLoadPresetBuffer(preset);
					driverManager.SetOutputDevice(this.fBuiltinOutputCombo.Text);
					break;
				}
				case (int)Settings.OutputTypes.External:
				{
					SettingsPage.CurrentProfile = (ProfileInfo)this.fExternalProfileCombo.SelectedMenuItemTag();
					if (SettingsPage.CurrentProfile == null)
					{
						this.fExternalProfileCombo.SelectMenuItem(0);
						SettingsPage.CurrentProfile = (ProfileInfo)this.fExternalProfileCombo.SelectedMenuItemTag();
						settings.ExternalProfile = this.fExternalProfileCombo.Text;
					}
					int contentTypeId = (settings.ContentType == (int)Settings.ContentTypes.Music) ? SettingsPage.CurrentProfile.ContentType1Id : SettingsPage.CurrentProfile.ContentType2Id;
					string preset = ProfileDb2Manager.Instance.ProfileDataForIdContentType(SettingsPage.CurrentProfile.ProfileId, contentTypeId);
					driverManager.DPSLoadPresetBuffer(preset);
					driverManager.SetOutputDevice(this.fExternalOutputCombo.Text);
					break;
				}
			}
		}

		/// <summary>
		/// Marks the row of the output in use, and lets only that row's profile list preview on
		/// highlight.
		/// </summary>
		private void PlaceSelectionBg()
		{
			MainForm mainForm = base.FindForm() as MainForm;
			this.fSelectionBg.Hide();
			this.fSelectionLine.Hide();
			switch (Settings.Default.OutputType)
			{
				case (int)Settings.OutputTypes.Headphones:
					this.fSelectionBg.Top = this.fHeadphoneLabel.Top - 14;
					this.fSelectionLine.Top = this.fSelectionBg.Top + this.fSelectionBg.Height / 2;
					// Without the MainForm the line keeps its old height.
					if (mainForm != null)
					{
						this.fSelectionLine.Height = mainForm.ControlsPage.HeadphoneButtonLoc.Y + 12 - this.fSelectionLine.Top;
					}
					this.fHeadphoneProfileCombo.PreviewProfile = true;
					this.fBuiltinProfileCombo.PreviewProfile = false;
					this.fExternalProfileCombo.PreviewProfile = false;
					break;
				case (int)Settings.OutputTypes.BuiltIn:
					this.fSelectionBg.Top = this.fBuiltinLabel.Top - 14;
					this.fSelectionLine.Top = this.fSelectionBg.Top + this.fSelectionBg.Height / 2;
					if (mainForm != null)
					{
						this.fSelectionLine.Height = mainForm.ControlsPage.BuiltinButtonLoc.Y + 12 - this.fSelectionLine.Top;
					}
					this.fHeadphoneProfileCombo.PreviewProfile = false;
					this.fBuiltinProfileCombo.PreviewProfile = true;
					this.fExternalProfileCombo.PreviewProfile = false;
					break;
				case (int)Settings.OutputTypes.External:
					this.fSelectionBg.Top = this.fExternalLabel.Top - 14;
					this.fSelectionLine.Top = this.fSelectionBg.Top + this.fSelectionBg.Height / 2;
					if (mainForm != null)
					{
						this.fSelectionLine.Height = mainForm.ControlsPage.ExternalButtonLoc.Y + 12 - this.fSelectionLine.Top;
					}
					this.fHeadphoneProfileCombo.PreviewProfile = false;
					this.fBuiltinProfileCombo.PreviewProfile = false;
					this.fExternalProfileCombo.PreviewProfile = true;
					break;
			}
			// Both are hidden while they move and shown once placed.
			this.fSelectionBg.Show();
			this.fSelectionLine.Show();
			if (mainForm != null)
			{
				// The whole form repaints, since the line is sized against a button on the
				// controls page.
				mainForm.Refresh();
			}
		}

		/// <summary>
		/// Order matters. The marker moves, then InitDpsSettings loads the new row's preset and
		/// device and sets CurrentProfile, and only then do the content labels read it.
		/// </summary>
		public void OnOutputChanged(object sender, EventArgs e)
		{
			this.PlaceSelectionBg();
			this.InitDpsSettings();
			(base.FindForm() as MainForm).ControlsPage.UpdateContentLabels(SettingsPage.CurrentProfile);
		}

		/// <summary>
		/// Adds the profile to an output type's id list, makes it that type's choice and brings it
		/// into use.
		/// </summary>
		public void OnProfileAdded(object sender, ProfileAddedEventArgs e)
		{
			MainForm mainForm = base.FindForm() as MainForm;
			int profileId = e.ProfileAdded.ProfileId;
			switch (e.OutputType)
			{
				case (int)Settings.OutputTypes.Headphones:
				{
					int[] headphoneProfileIds = Settings.Default.HeadphoneProfileIds;
					// Ids are appended once; adding a profile already in the list only selects it.
					if (!headphoneProfileIds.Contains(profileId))
					{
						List<int> list = headphoneProfileIds.ToList();
						list.Add(profileId);
						Settings.Default.HeadphoneProfileIds = list.ToArray();
					}
					// Stored before the refill, so the refilled list selects the new profile.
					Settings.Default.HeadphoneProfile = e.ProfileAdded.ModelName;
					this.fHeadphoneProfileCombo_Click(this, EventArgs.Empty);
					// If the type is in use, it is reselected so its preset loads. Otherwise that
					// type's radio on the controls page is clicked, as if the user picked it
					// there.
					if (Settings.Default.OutputType == (int)Settings.OutputTypes.Headphones)
					{
						this.OnProfileSelected(this.fHeadphoneProfileCombo, EventArgs.Empty);
						break;
					}
					mainForm.ControlsPage.fHeadphoneRadio.PerformClick();
					break;
				}
				case (int)Settings.OutputTypes.BuiltIn:
				{
					int[] builtinProfileIds = Settings.Default.BuiltinProfileIds;
					if (!builtinProfileIds.Contains(profileId))
					{
						List<int> list = builtinProfileIds.ToList();
						list.Add(profileId);
						Settings.Default.BuiltinProfileIds = list.ToArray();
					}
					Settings.Default.BuiltinProfile = e.ProfileAdded.ModelName;
					this.fBuiltinProfileCombo_Click(this, EventArgs.Empty);
					if (Settings.Default.OutputType == (int)Settings.OutputTypes.BuiltIn)
					{
						this.OnProfileSelected(this.fBuiltinProfileCombo, EventArgs.Empty);
						break;
					}
					mainForm.ControlsPage.fBuiltinRadio.PerformClick();
					break;
				}
				case (int)Settings.OutputTypes.External:
				{
					int[] externalProfileIds = Settings.Default.ExternalProfileIds;
					if (!externalProfileIds.Contains(profileId))
					{
						List<int> list = externalProfileIds.ToList();
						list.Add(profileId);
						Settings.Default.ExternalProfileIds = list.ToArray();
					}
					Settings.Default.ExternalProfile = e.ProfileAdded.ModelName;
					this.fExternalProfileCombo_Click(this, EventArgs.Empty);
					if (Settings.Default.OutputType == (int)Settings.OutputTypes.External)
					{
						this.OnProfileSelected(this.fExternalProfileCombo, EventArgs.Empty);
						break;
					}
					mainForm.ControlsPage.fExternalRadio.PerformClick();
					break;
				}
			}
			// Saved once, whichever case ran.
			Settings.Default.Save();
		}

		private void OnSetBgColor(object sender, EventArgs e)
		{
			if (this.fColorDialog.ShowDialog() == DialogResult.OK)
			{
				this.FindForm().BackColor = this.fColorDialog.Color;
				Settings.Default.MainBgColor = this.fColorDialog.Color;
			}
		}

		/// <summary>
		/// Stores the chosen model name for the row and resets that row's listening value to -1 for
		/// both music and movies: the effect mode for headphones, the stereo gain for speakers. The
		/// preset is loaded only when the row is the output in use.
		/// </summary>
		private void OnProfileSelected(object sender, EventArgs e)
		{
			if (!this.fIsInConstructor)
			{
				CustomDropDown customDropDown = (CustomDropDown)sender;
				DPSDriverManager driverManager = DPSDriverManager.Instance;
				Settings settings = Settings.Default;
				string text = customDropDown.Text;
				if (customDropDown == this.fHeadphoneProfileCombo)
				{
					settings.HeadphoneProfile = text;
					settings.HeadphoneMusic.HeadphoneEffectMode = -1;
					settings.HeadphoneMovies.HeadphoneEffectMode = -1;
					if (settings.OutputType == (int)Settings.OutputTypes.Headphones)
					{
						// Cast directly, because every item in a profile list carries a
						// ProfileInfo.
						SettingsPage.CurrentProfile = (ProfileInfo)customDropDown.SelectedMenuItemTag();
						int contentTypeId = (settings.ContentType == (int)Settings.ContentTypes.Music) ? SettingsPage.CurrentProfile.ContentType1Id : SettingsPage.CurrentProfile.ContentType2Id;
						string preset = ProfileDb2Manager.Instance.ProfileDataForIdContentType(SettingsPage.CurrentProfile.ProfileId, contentTypeId);
						driverManager.DPSLoadPresetBuffer(preset);
					}
				}
				else
				{
					if (customDropDown == this.fBuiltinProfileCombo)
					{
						settings.BuiltinProfile = text;
						settings.BuiltInMusic.SpeakerStereoGain = -1f;
						settings.BuiltInMovies.SpeakerStereoGain = -1f;
						if (settings.OutputType == (int)Settings.OutputTypes.BuiltIn)
						{
							SettingsPage.CurrentProfile = (ProfileInfo)customDropDown.SelectedMenuItemTag();
							int contentTypeId = (settings.ContentType == (int)Settings.ContentTypes.Music) ? SettingsPage.CurrentProfile.ContentType1Id : SettingsPage.CurrentProfile.ContentType2Id;
							string preset = ProfileDb2Manager.Instance.ProfileDataForIdContentType(SettingsPage.CurrentProfile.ProfileId, contentTypeId);
							driverManager.DPSLoadPresetBuffer(preset);
						}
					}
					else
					{
						if (customDropDown == this.fExternalProfileCombo)
						{
							settings.ExternalProfile = text;
							settings.ExternalMusic.SpeakerStereoGain = -1f;
							settings.ExternalMovies.SpeakerStereoGain = -1f;
							if (settings.OutputType == (int)Settings.OutputTypes.External)
							{
								SettingsPage.CurrentProfile = (ProfileInfo)customDropDown.SelectedMenuItemTag();
								int contentTypeId = (settings.ContentType == (int)Settings.ContentTypes.Music) ? SettingsPage.CurrentProfile.ContentType1Id : SettingsPage.CurrentProfile.ContentType2Id;
								string preset = ProfileDb2Manager.Instance.ProfileDataForIdContentType(SettingsPage.CurrentProfile.ProfileId, contentTypeId);
								driverManager.DPSLoadPresetBuffer(preset);
							}
						}
					}
				}
				(base.FindForm() as MainForm).ControlsPage.UpdateContentLabels(SettingsPage.CurrentProfile);
			}
		}

		private void OnProfileRemoved(object sender, MenuItemEventArgs e)
		{
			if (!this.fIsInConstructor)
			{
				CustomDropDown customDropDown = (CustomDropDown)sender;
				Settings settings = Settings.Default;
				bool remove = true;
				// Asks first only while ShowRemoveProfileAlert is set; "Don't show this again"
				// counts only when the user confirms.
				if (settings.ShowRemoveProfileAlert)
				{
					RemoveProfileAlert removeProfileAlert = new RemoveProfileAlert();
					if (removeProfileAlert.ShowDialog() != DialogResult.OK)
					{
						remove = false;
					}
					else
					{
						settings.ShowRemoveProfileAlert = !removeProfileAlert.DontShowAgain;
					}
					removeProfileAlert.Dispose();
				}
				if (remove)
				{
					// The id and name come from the item being removed, not from the current
					// selection.
					int removeId = ((ProfileInfo)e.SelectedMenuItem.Tag).ProfileId;
					string modelName = ((ProfileInfo)e.SelectedMenuItem.Tag).ModelName;
					if (customDropDown == this.fHeadphoneProfileCombo)
					{
						int[] headphoneProfileIds = settings.HeadphoneProfileIds;
						bool isCurrent = settings.OutputType == (int)Settings.OutputTypes.Headphones && settings.HeadphoneProfile == modelName;
						// Refused when only one id is left or when this is the profile in use for
						// the current output. Every copy of the id is filtered out.
						if (headphoneProfileIds.Length > 1 && !isCurrent)
						{
							headphoneProfileIds = headphoneProfileIds.Where(val => val != removeId).ToArray();
							settings.HeadphoneProfileIds = headphoneProfileIds;
							// A row not in use loses its stored choice, and the refill then
							// selects and stores its first profile.
							if (settings.HeadphoneProfile == modelName)
							{
								settings.HeadphoneProfile = "";
								this.fHeadphoneProfileCombo_Click(this, EventArgs.Empty);
							}
						}
					}
					else
					{
						if (customDropDown == this.fBuiltinProfileCombo)
						{
							int[] builtinProfileIds = settings.BuiltinProfileIds;
							bool isCurrent = settings.OutputType == (int)Settings.OutputTypes.BuiltIn && settings.BuiltinProfile == modelName;
							if (builtinProfileIds.Length > 1 && !isCurrent)
							{
								builtinProfileIds = builtinProfileIds.Where(val => val != removeId).ToArray();
								settings.BuiltinProfileIds = builtinProfileIds;
								if (settings.BuiltinProfile == modelName)
								{
									settings.BuiltinProfile = "";
									this.fBuiltinProfileCombo_Click(this, EventArgs.Empty);
								}
							}
						}
						else
						{
							if (customDropDown == this.fExternalProfileCombo)
							{
								int[] externalProfileIds = settings.ExternalProfileIds;
								bool isCurrent = settings.OutputType == (int)Settings.OutputTypes.External && settings.ExternalProfile == modelName;
								if (externalProfileIds.Length > 1 && !isCurrent)
								{
									externalProfileIds = externalProfileIds.Where(val => val != removeId).ToArray();
									settings.ExternalProfileIds = externalProfileIds;
									if (settings.ExternalProfile == modelName)
									{
										settings.ExternalProfile = "";
										this.fExternalProfileCombo_Click(this, EventArgs.Empty);
									}
								}
							}
						}
					}
				}
				// Saved even when the removal was refused or cancelled.
				settings.Save();
			}
		}

		/// <summary>
		/// Stores the device name for the row. The driver switches device only when that row is the
		/// output in use.
		/// </summary>
		private void OnOutputSelected(object sender, EventArgs e)
		{
			if (!this.fIsInConstructor)
			{
				CustomDropDown customDropDown = (CustomDropDown)sender;
				DPSDriverManager driverManager = DPSDriverManager.Instance;
				Settings settings = Settings.Default;
				string text = customDropDown.Text;
				if (customDropDown == this.fHeadphoneOutputCombo)
				{
					settings.HeadphoneAudioOut = text;
					if (settings.OutputType == (int)Settings.OutputTypes.Headphones)
					{
						driverManager.SetOutputDevice(text);
					}
				}
				else
				{
					if (customDropDown == this.fBuiltinOutputCombo)
					{
						settings.BuiltinAudioOut = text;
						if (settings.OutputType == (int)Settings.OutputTypes.BuiltIn)
						{
							driverManager.SetOutputDevice(text);
						}
					}
					else
					{
						if (customDropDown == this.fExternalOutputCombo)
						{
							settings.ExternalAudioOut = text;
							if (settings.OutputType == (int)Settings.OutputTypes.External)
							{
								driverManager.SetOutputDevice(text);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Clicking a row header acts like that output's radio on the controls page, and the labels
		/// then follow CurrentProfile.
		/// </summary>
		private void fHeadphoneLabel_Click(object sender, EventArgs e)
		{
			MainForm mainForm = base.FindForm() as MainForm;
			mainForm.ControlsPage.fHeadphoneRadio.PerformClick();
			mainForm.ControlsPage.UpdateContentLabels(SettingsPage.CurrentProfile);
		}

		private void fBuiltinLabel_Click(object sender, EventArgs e)
		{
			MainForm mainForm = base.FindForm() as MainForm;
			mainForm.ControlsPage.fBuiltinRadio.PerformClick();
			mainForm.ControlsPage.UpdateContentLabels(SettingsPage.CurrentProfile);
		}

		private void fExternalLabel_Click(object sender, EventArgs e)
		{
			MainForm mainForm = base.FindForm() as MainForm;
			mainForm.ControlsPage.fExternalRadio.PerformClick();
			mainForm.ControlsPage.UpdateContentLabels(SettingsPage.CurrentProfile);
		}

		private void fToolTipCheck_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.fIsInConstructor)
			{
				// The setting is stored before the form is told to apply tooltips.
				Settings.Default.ToolTipsEnabled = this.fToolTipCheck.Checked;
				(base.FindForm() as MainForm).EnableToolTips();
			}
		}

		private void fVisualizerCheck_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires only when the value changes, so during construction this runs
			// only if the stored setting is on, and it then enables the driver's visualizer.
			Settings.Default.VisualizerEnabled = this.fVisualizerCheck.Checked;
			DPSDriverManager.DPSDriverLib_SetRtaEnabled(this.fVisualizerCheck.Checked);
		}

		private void fAdjVolumeCheck_CheckedChanged(object sender, EventArgs e)
		{
			Settings.Default.AdjustVolumeOnStartup = this.fAdjVolumeCheck.Checked;
		}

		private void OnSysAudioSettings(object sender, EventArgs e)
		{
			// Opens the Windows Sound control panel. Process.Start may return null, and the ?.
			// then skips the Dispose call.
			Process.Start(Environment.GetEnvironmentVariable("windir") + "\\system32\\control.exe", "/name Microsoft.Sound")?.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SettingsPage));
			this.fColorDialog = new ColorDialog();
			this.fBuiltinLabel = new Label();
			this.fExternalLabel = new Label();
			this.fHeadphoneLabel = new Label();
			this.fSelectionLine = new SelectionLine();
			this.fExternalOutputCombo = new CustomDropDown();
			this.fExternalProfileCombo = new CustomDropDown();
			this.fBuiltinOutputCombo = new CustomDropDown();
			this.fBuiltinProfileCombo = new CustomDropDown();
			this.customLabel5 = new CustomLabel();
			this.customLabel6 = new CustomLabel();
			this.customLabel1 = new CustomLabel();
			this.customLabel4 = new CustomLabel();
			this.customLabel3 = new CustomLabel();
			this.fHeadphoneOutputCombo = new CustomDropDown();
			this.customLabel2 = new CustomLabel();
			this.fHeadphoneProfileCombo = new CustomDropDown();
			this.fSelectionBg = new SelectionBg();
			this.fToolTipCheck = new CheckBox();
			this.fSkinCombo = new CustomDropDown();
			this.fVisualizerCheck = new CheckBox();
			this.fAdjVolumeCheck = new CheckBox();
			this.fSysAudioButton = new CustomButton();
			base.SuspendLayout();
			this.fBuiltinLabel.AutoSize = true;
			this.fBuiltinLabel.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.fBuiltinLabel.ForeColor = Color.White;
			this.fBuiltinLabel.Location = new Point(46, 127);
			this.fBuiltinLabel.Name = "fBuiltinLabel";
			this.fBuiltinLabel.Size = new Size(142, 17);
			this.fBuiltinLabel.TabIndex = 16;
			this.fBuiltinLabel.Text = "BUILT-IN SPEAKERS";
			this.fBuiltinLabel.Click += new EventHandler(this.fBuiltinLabel_Click);
			this.fExternalLabel.AutoSize = true;
			this.fExternalLabel.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.fExternalLabel.ForeColor = Color.White;
			this.fExternalLabel.Location = new Point(46, 241);
			this.fExternalLabel.Name = "fExternalLabel";
			this.fExternalLabel.Size = new Size(158, 17);
			this.fExternalLabel.TabIndex = 21;
			this.fExternalLabel.Text = "EXTERNAL SPEAKERS";
			this.fExternalLabel.Click += new EventHandler(this.fExternalLabel_Click);
			this.fHeadphoneLabel.AutoSize = true;
			this.fHeadphoneLabel.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.fHeadphoneLabel.ForeColor = Color.White;
			this.fHeadphoneLabel.Location = new Point(46, 19);
			this.fHeadphoneLabel.Name = "fHeadphoneLabel";
			this.fHeadphoneLabel.Size = new Size(104, 17);
			this.fHeadphoneLabel.TabIndex = 11;
			this.fHeadphoneLabel.Text = "HEADPHONES";
			this.fHeadphoneLabel.Click += new EventHandler(this.fHeadphoneLabel_Click);
			this.fSelectionLine.BackColor = Color.Transparent;
			this.fSelectionLine.ForeColor = Color.LightGray;
			this.fSelectionLine.Location = new Point(0, 69);
			this.fSelectionLine.Name = "fSelectionLine";
			this.fSelectionLine.Size = new Size(40, 150);
			this.fSelectionLine.TabIndex = 35;
			this.fExternalOutputCombo.BackgroundImage = (Image)componentResourceManager.GetObject("fExternalOutputCombo.BackgroundImage");
			this.fExternalOutputCombo.BackgroundImageLayout = ImageLayout.Stretch;
			this.fExternalOutputCombo.FlatAppearance.BorderSize = 0;
			this.fExternalOutputCombo.FlatStyle = FlatStyle.Flat;
			this.fExternalOutputCombo.Font = new Font("Microsoft Sans Serif", 9f);
			this.fExternalOutputCombo.ForeColor = Color.White;
			this.fExternalOutputCombo.HasRemoveButton = false;
			this.fExternalOutputCombo.Image = (Image)componentResourceManager.GetObject("fExternalOutputCombo.Image");
			this.fExternalOutputCombo.ImageAlign = ContentAlignment.MiddleRight;
			this.fExternalOutputCombo.Location = new Point(50, 291);
			this.fExternalOutputCombo.MouseHoverEnabled = false;
			this.fExternalOutputCombo.Name = "fExternalOutputCombo";
			this.fExternalOutputCombo.Size = new Size(226, 23);
			this.fExternalOutputCombo.TabIndex = 32;
			this.fExternalOutputCombo.TextAlign = ContentAlignment.MiddleLeft;
			this.fExternalOutputCombo.UseVisualStyleBackColor = true;
			this.fExternalProfileCombo.BackgroundImage = (Image)componentResourceManager.GetObject("fExternalProfileCombo.BackgroundImage");
			this.fExternalProfileCombo.BackgroundImageLayout = ImageLayout.Stretch;
			this.fExternalProfileCombo.FlatAppearance.BorderSize = 0;
			this.fExternalProfileCombo.FlatStyle = FlatStyle.Flat;
			this.fExternalProfileCombo.Font = new Font("Microsoft Sans Serif", 9f);
			this.fExternalProfileCombo.ForeColor = Color.White;
			this.fExternalProfileCombo.HasRemoveButton = false;
			this.fExternalProfileCombo.Image = (Image)componentResourceManager.GetObject("fExternalProfileCombo.Image");
			this.fExternalProfileCombo.ImageAlign = ContentAlignment.MiddleRight;
			this.fExternalProfileCombo.Location = new Point(50, 261);
			this.fExternalProfileCombo.MouseHoverEnabled = false;
			this.fExternalProfileCombo.Name = "fExternalProfileCombo";
			this.fExternalProfileCombo.Size = new Size(225, 23);
			this.fExternalProfileCombo.TabIndex = 31;
			this.fExternalProfileCombo.TextAlign = ContentAlignment.MiddleLeft;
			this.fExternalProfileCombo.UseVisualStyleBackColor = true;
			this.fBuiltinOutputCombo.BackgroundImage = (Image)componentResourceManager.GetObject("fBuiltinOutputCombo.BackgroundImage");
			this.fBuiltinOutputCombo.BackgroundImageLayout = ImageLayout.Stretch;
			this.fBuiltinOutputCombo.FlatAppearance.BorderSize = 0;
			this.fBuiltinOutputCombo.FlatStyle = FlatStyle.Flat;
			this.fBuiltinOutputCombo.Font = new Font("Microsoft Sans Serif", 9f);
			this.fBuiltinOutputCombo.ForeColor = Color.White;
			this.fBuiltinOutputCombo.HasRemoveButton = false;
			this.fBuiltinOutputCombo.Image = (Image)componentResourceManager.GetObject("fBuiltinOutputCombo.Image");
			this.fBuiltinOutputCombo.ImageAlign = ContentAlignment.MiddleRight;
			this.fBuiltinOutputCombo.Location = new Point(49, 177);
			this.fBuiltinOutputCombo.MouseHoverEnabled = false;
			this.fBuiltinOutputCombo.Name = "fBuiltinOutputCombo";
			this.fBuiltinOutputCombo.Size = new Size(226, 23);
			this.fBuiltinOutputCombo.TabIndex = 30;
			this.fBuiltinOutputCombo.TextAlign = ContentAlignment.MiddleLeft;
			this.fBuiltinOutputCombo.UseVisualStyleBackColor = true;
			this.fBuiltinProfileCombo.BackgroundImage = (Image)componentResourceManager.GetObject("fBuiltinProfileCombo.BackgroundImage");
			this.fBuiltinProfileCombo.BackgroundImageLayout = ImageLayout.Stretch;
			this.fBuiltinProfileCombo.FlatAppearance.BorderSize = 0;
			this.fBuiltinProfileCombo.FlatStyle = FlatStyle.Flat;
			this.fBuiltinProfileCombo.Font = new Font("Microsoft Sans Serif", 9f);
			this.fBuiltinProfileCombo.ForeColor = Color.White;
			this.fBuiltinProfileCombo.HasRemoveButton = false;
			this.fBuiltinProfileCombo.Image = (Image)componentResourceManager.GetObject("fBuiltinProfileCombo.Image");
			this.fBuiltinProfileCombo.ImageAlign = ContentAlignment.MiddleRight;
			this.fBuiltinProfileCombo.Location = new Point(49, 147);
			this.fBuiltinProfileCombo.MouseHoverEnabled = false;
			this.fBuiltinProfileCombo.Name = "fBuiltinProfileCombo";
			this.fBuiltinProfileCombo.Size = new Size(226, 23);
			this.fBuiltinProfileCombo.TabIndex = 29;
			this.fBuiltinProfileCombo.TextAlign = ContentAlignment.MiddleLeft;
			this.fBuiltinProfileCombo.UseVisualStyleBackColor = true;
			this.customLabel5.AutoSize = true;
			this.customLabel5.BackColor = Color.Transparent;
			this.customLabel5.Font = new Font("Microsoft Sans Serif", 9f);
			this.customLabel5.ForeColor = Color.FromArgb(180, 180, 180);
			this.customLabel5.Location = new Point(282, 265);
			this.customLabel5.Name = "customLabel5";
			this.customLabel5.Size = new Size(58, 15);
			this.customLabel5.TabIndex = 20;
			this.customLabel5.Text = "PROFILE";
			this.customLabel6.AutoSize = true;
			this.customLabel6.BackColor = Color.Transparent;
			this.customLabel6.Font = new Font("Microsoft Sans Serif", 9f);
			this.customLabel6.ForeColor = Color.FromArgb(180, 180, 180);
			this.customLabel6.Location = new Point(282, 295);
			this.customLabel6.Name = "customLabel6";
			this.customLabel6.Size = new Size(56, 15);
			this.customLabel6.TabIndex = 19;
			this.customLabel6.Text = "OUTPUT";
			this.customLabel1.AutoSize = true;
			this.customLabel1.BackColor = Color.Transparent;
			this.customLabel1.Font = new Font("Microsoft Sans Serif", 9f);
			this.customLabel1.ForeColor = Color.FromArgb(180, 180, 180);
			this.customLabel1.Location = new Point(282, 151);
			this.customLabel1.Name = "customLabel1";
			this.customLabel1.Size = new Size(58, 15);
			this.customLabel1.TabIndex = 15;
			this.customLabel1.Text = "PROFILE";
			this.customLabel4.AutoSize = true;
			this.customLabel4.BackColor = Color.Transparent;
			this.customLabel4.Font = new Font("Microsoft Sans Serif", 9f);
			this.customLabel4.ForeColor = Color.FromArgb(180, 180, 180);
			this.customLabel4.Location = new Point(282, 181);
			this.customLabel4.Name = "customLabel4";
			this.customLabel4.Size = new Size(56, 15);
			this.customLabel4.TabIndex = 14;
			this.customLabel4.Text = "OUTPUT";
			this.customLabel3.AutoSize = true;
			this.customLabel3.BackColor = Color.Transparent;
			this.customLabel3.Font = new Font("Microsoft Sans Serif", 9f);
			this.customLabel3.ForeColor = Color.FromArgb(180, 180, 180);
			this.customLabel3.Location = new Point(282, 43);
			this.customLabel3.Name = "customLabel3";
			this.customLabel3.Size = new Size(58, 15);
			this.customLabel3.TabIndex = 10;
			this.customLabel3.Text = "PROFILE";
			this.fHeadphoneOutputCombo.BackgroundImage = (Image)componentResourceManager.GetObject("fHeadphoneOutputCombo.BackgroundImage");
			this.fHeadphoneOutputCombo.BackgroundImageLayout = ImageLayout.Stretch;
			this.fHeadphoneOutputCombo.FlatAppearance.BorderSize = 0;
			this.fHeadphoneOutputCombo.FlatStyle = FlatStyle.Flat;
			this.fHeadphoneOutputCombo.Font = new Font("Microsoft Sans Serif", 9f);
			this.fHeadphoneOutputCombo.ForeColor = Color.White;
			this.fHeadphoneOutputCombo.HasRemoveButton = false;
			this.fHeadphoneOutputCombo.Image = (Image)componentResourceManager.GetObject("fHeadphoneOutputCombo.Image");
			this.fHeadphoneOutputCombo.ImageAlign = ContentAlignment.MiddleRight;
			this.fHeadphoneOutputCombo.Location = new Point(50, 69);
			this.fHeadphoneOutputCombo.MouseHoverEnabled = false;
			this.fHeadphoneOutputCombo.Name = "fHeadphoneOutputCombo";
			this.fHeadphoneOutputCombo.Size = new Size(226, 23);
			this.fHeadphoneOutputCombo.TabIndex = 26;
			this.fHeadphoneOutputCombo.TextAlign = ContentAlignment.MiddleLeft;
			this.fHeadphoneOutputCombo.UseVisualStyleBackColor = true;
			this.customLabel2.AutoSize = true;
			this.customLabel2.BackColor = Color.Transparent;
			this.customLabel2.Font = new Font("Microsoft Sans Serif", 9f);
			this.customLabel2.ForeColor = Color.FromArgb(180, 180, 180);
			this.customLabel2.Location = new Point(282, 73);
			this.customLabel2.Name = "customLabel2";
			this.customLabel2.Size = new Size(56, 15);
			this.customLabel2.TabIndex = 9;
			this.customLabel2.Text = "OUTPUT";
			this.fHeadphoneProfileCombo.BackgroundImage = (Image)componentResourceManager.GetObject("fHeadphoneProfileCombo.BackgroundImage");
			this.fHeadphoneProfileCombo.BackgroundImageLayout = ImageLayout.Stretch;
			this.fHeadphoneProfileCombo.FlatAppearance.BorderSize = 0;
			this.fHeadphoneProfileCombo.FlatStyle = FlatStyle.Flat;
			this.fHeadphoneProfileCombo.Font = new Font("Microsoft Sans Serif", 9f);
			this.fHeadphoneProfileCombo.ForeColor = Color.White;
			this.fHeadphoneProfileCombo.HasRemoveButton = false;
			this.fHeadphoneProfileCombo.Image = (Image)componentResourceManager.GetObject("fHeadphoneProfileCombo.Image");
			this.fHeadphoneProfileCombo.ImageAlign = ContentAlignment.MiddleRight;
			this.fHeadphoneProfileCombo.Location = new Point(49, 39);
			this.fHeadphoneProfileCombo.MouseHoverEnabled = false;
			this.fHeadphoneProfileCombo.Name = "fHeadphoneProfileCombo";
			this.fHeadphoneProfileCombo.Size = new Size(226, 23);
			this.fHeadphoneProfileCombo.TabIndex = 25;
			this.fHeadphoneProfileCombo.TextAlign = ContentAlignment.MiddleLeft;
			this.fHeadphoneProfileCombo.UseVisualStyleBackColor = true;
			this.fSelectionBg.BackColor = Color.Transparent;
			this.fSelectionBg.ForeColor = Color.LightGray;
			this.fSelectionBg.Location = new Point(36, 15);
			this.fSelectionBg.Name = "fSelectionBg";
			this.fSelectionBg.Size = new Size(310, 100);
			this.fSelectionBg.TabIndex = 34;
			this.fToolTipCheck.AutoSize = true;
			this.fToolTipCheck.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.fToolTipCheck.ForeColor = Color.White;
			this.fToolTipCheck.Location = new Point(58, 387);
			this.fToolTipCheck.Name = "fToolTipCheck";
			this.fToolTipCheck.Size = new Size(134, 19);
			this.fToolTipCheck.TabIndex = 36;
			this.fToolTipCheck.Text = "ENABLE TOOLTIPS";
			this.fToolTipCheck.UseVisualStyleBackColor = true;
			this.fToolTipCheck.CheckedChanged += new EventHandler(this.fToolTipCheck_CheckedChanged);
			this.fSkinCombo.BackgroundImage = (Image)componentResourceManager.GetObject("fSkinCombo.BackgroundImage");
			this.fSkinCombo.BackgroundImageLayout = ImageLayout.Stretch;
			this.fSkinCombo.FlatAppearance.BorderSize = 0;
			this.fSkinCombo.FlatStyle = FlatStyle.Flat;
			this.fSkinCombo.Font = new Font("Microsoft Sans Serif", 9f);
			this.fSkinCombo.ForeColor = Color.White;
			this.fSkinCombo.HasRemoveButton = false;
			this.fSkinCombo.Image = (Image)componentResourceManager.GetObject("fSkinCombo.Image");
			this.fSkinCombo.ImageAlign = ContentAlignment.MiddleRight;
			this.fSkinCombo.Location = new Point(49, 344);
			this.fSkinCombo.MouseHoverEnabled = false;
			this.fSkinCombo.Name = "fSkinCombo";
			this.fSkinCombo.Size = new Size(188, 23);
			this.fSkinCombo.TabIndex = 38;
			this.fSkinCombo.TextAlign = ContentAlignment.MiddleLeft;
			this.fSkinCombo.UseVisualStyleBackColor = true;
			this.fVisualizerCheck.AutoSize = true;
			this.fVisualizerCheck.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.fVisualizerCheck.ForeColor = Color.White;
			this.fVisualizerCheck.Location = new Point(58, 412);
			this.fVisualizerCheck.Name = "fVisualizerCheck";
			this.fVisualizerCheck.Size = new Size(144, 19);
			this.fVisualizerCheck.TabIndex = 40;
			this.fVisualizerCheck.Text = "ENABLE VISUALIZER";
			this.fVisualizerCheck.UseVisualStyleBackColor = true;
			this.fVisualizerCheck.CheckedChanged += new EventHandler(this.fVisualizerCheck_CheckedChanged);
			this.fAdjVolumeCheck.AutoSize = true;
			this.fAdjVolumeCheck.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.fAdjVolumeCheck.ForeColor = Color.White;
			this.fAdjVolumeCheck.Location = new Point(58, 437);
			this.fAdjVolumeCheck.Name = "fAdjVolumeCheck";
			this.fAdjVolumeCheck.Size = new Size(162, 19);
			this.fAdjVolumeCheck.TabIndex = 41;
			this.fAdjVolumeCheck.Text = "AUTO-ADJUST VOLUME";
			this.fAdjVolumeCheck.UseVisualStyleBackColor = true;
			this.fAdjVolumeCheck.CheckedChanged += new EventHandler(this.fAdjVolumeCheck_CheckedChanged);
			this.fSysAudioButton.Font = new Font("Microsoft Sans Serif", 9f);
			this.fSysAudioButton.ForeColor = Color.White;
			this.fSysAudioButton.Location = new Point(49, 461);
			this.fSysAudioButton.Name = "fSysAudioButton";
			this.fSysAudioButton.Size = new Size(170, 23);
			this.fSysAudioButton.TabIndex = 42;
			this.fSysAudioButton.Text = "SYSTEM AUDIO SETTINGS";
			this.fSysAudioButton.Click += new EventHandler(this.OnSysAudioSettings);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			base.Controls.Add(this.fSysAudioButton);
			base.Controls.Add(this.fAdjVolumeCheck);
			base.Controls.Add(this.fVisualizerCheck);
			base.Controls.Add(this.fSkinCombo);
			base.Controls.Add(this.fToolTipCheck);
			base.Controls.Add(this.fExternalOutputCombo);
			base.Controls.Add(this.fExternalProfileCombo);
			base.Controls.Add(this.fBuiltinOutputCombo);
			base.Controls.Add(this.fBuiltinProfileCombo);
			base.Controls.Add(this.fExternalLabel);
			base.Controls.Add(this.customLabel5);
			base.Controls.Add(this.customLabel6);
			base.Controls.Add(this.fBuiltinLabel);
			base.Controls.Add(this.customLabel1);
			base.Controls.Add(this.customLabel4);
			base.Controls.Add(this.customLabel3);
			base.Controls.Add(this.fHeadphoneOutputCombo);
			base.Controls.Add(this.customLabel2);
			base.Controls.Add(this.fHeadphoneProfileCombo);
			base.Controls.Add(this.fHeadphoneLabel);
			base.Controls.Add(this.fSelectionBg);
			base.Controls.Add(this.fSelectionLine);
			base.DoubleBuffered = true;
			base.Margin = new Padding(0);
			base.Name = "SettingsPage";
			base.Size = new Size(374, 514);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
