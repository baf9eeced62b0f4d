/*
 * Finds the active skin folder under the application's Skins directory, loads its FontsAndColors
 * JSON into a SkinFontDefinition, and hands out skin images by name as PNG files from that folder.
 * One instance is built on first use of the class. Its constructor picks the saved skin name,
 * falls back to the first skin folder, and ends the process when no folder exists. SetSkin later
 * repoints the folder and reloads fonts. Every image property resolves through GetImage and
 * GetImagePath against the current folder, so images read after a skin change come from the new
 * skin.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace DPSApp2
{
	public sealed class SkinManager
	{
		/// <summary>
		/// Shape of the FontsAndColors JSON file. Newtonsoft fills the properties whose names match
		/// the file's keys. A property the file omits keeps its default: null for Font and string,
		/// Color.Empty for Color.
		/// </summary>
		public class SkinFontDefinition
		{
			public Font TabFont {get; set;}
			public Color TabFontSelectedColor {get; set;}
			public Color TabFontUnselectedColor {get; set;}
			public Font LabelFont {get; set;}
			public Color LabelFontColor {get; set;}
			public Font HeaderFont {get; set;}
			public Color HeaderFontColor {get; set;}
			public Font ButtonFont {get; set;}
			public Color ButtonFontColor {get; set;}
			public Color ButtonFontPressedColor {get; set;}
			public Color VisualizerColor {get; set;}
			public Color EqPadDotColor {get; set;}
			public Color EqPadInfoBgColor {get; set;}
			public Color EqPadInfoFgColor {get; set;}
			public Color OutputSelectColor {get; set;}
			public Font TextBoxFont {get; set;}
			public Color TextBoxBgColor {get; set;}
			public Color TextBoxFgColor {get; set;}
			public Font RadioFont {get; set;}
			public Color RadioBgColor {get; set;}
			public Color RadioFgColor {get; set;}
			public Font DropDownFont {get; set;}
			public Color DropDownBgColor {get; set;}
			public Color DropDownFgColor {get; set;}
			public Color DropDownSelectedBgColor {get; set;}
			public Color DropDownSelectedFgColor {get; set;}
			public Color DropDownHiliteColor {get; set;}
			public Color MainBgColor {get; set;}
			public string DpsLabel {get; set;}
			public string ContentMainLabel {get; set;}
			public string Content1Label {get; set;}
			public string Content2Label {get; set;}
			public string ContentTrayLabel {get; set;}
			public string ContentTray1Label {get; set;}
			public string ContentTray2Label {get; set;}
			public string AboutPageText {get; set;}
			public string FacebookUrl {get; set;}
			public string TwitterUrl {get; set;}
			public string YouTubeUrl {get; set;}
			public string CopyrightUrl {get; set;}
		}
		
		/// <summary>
		/// Base file names of the skin images, without extension; GetImagePath adds .png and puts
		/// the current skin folder in front.
		/// </summary>
		static string kMainBackgroundImgName = "MainBackground";
		static string kMainBackgroundHomeImgName = "MainBackground_Home";
		static string kMainBackgroundSettingsImgName = "MainBackground_Settings";
		static string kMainBackgroundActivationImgName = "MainBackground_Activation";
		static string kMainBackgroundProfilesImgName = "MainBackground_Profiles";
		static string kMainBackgroundAboutImgName = "MainBackground_About";
		static string kBBtnOnImgName = "BButtonOn";
		static string kBBtnOffImgName = "BButtonOff";
		static string kEqPadBassBgImgName = "EqPadBassBg";
		static string kEqPadTrebleBgImgName = "EqPadTrebleBg";
		static string kEqPadBallImgName = "EqPadBall";
		static string kStereoWidenBgImgName = "StereoWidenBg";
		static string kStereoWidenCtrlImgName = "StereoWidenCtrl";
		static string kVisualizerBgImgName = "VisualizerBg";
		static string kTabDefaultBgImgName = "TabDefaultBg";
		static string kTabActiveBgImgName = "TabActiveBg";
		static string kRadioBtnOnImgName = "RadioBtnOn";
		static string kRadioBtnOffImgName = "RadioBtnOff";
		static string kPushBtnBgImgName = "PushBtnBg";
		static string kPushBtnPressedBgImgName = "PushBtnPressedBg";
		static string kCloseBtnImgName = "CloseBtn";
		static string kMinimizeBtnImgName = "MinimizeBtn";
		static string kTabSpacerImgName = "TabSpacer";
		static string kDropDownBgImgName = "DropDownBg";
		static string kDropDownIconImgName = "DropDownIcon";
		static string kOutputSelectBgImgName = "OutputSelectBg";
        static string kHelpBtnImgName = "help";
        static string kFacebookBtnImgName = "facebook";
        static string kYouTubeBtnImgName = "youtube";
        static string kTwitterBtnImgName = "twitter";
        static string kAboutLogoTopImgName = "AboutLogoTop";
        static string kAboutLogoBottomImgName = "AboutLogoBottom";
        static string kMessagesTextBoxImgName = "MessagesTextBox";
		
		// Singleton instance
		static readonly SkinManager fInstance = new SkinManager();
		
		// Skin images folder path
		string fSkinPath;
		
		// Theme fonts used throughout the UI
		static SkinFontDefinition fSkinFonts;
		
		// Singleton Constructor
		SkinManager()
        {
            // An empty saved name is replaced by the default skin name, and the replacement is
            // also written to the in-memory setting.
            string theSkinName = Properties.Settings.Default.SkinName;
            if (theSkinName.Length <= 0)
            {
                theSkinName = "DPS Dark Theme";
                Properties.Settings.Default.SkinName = "DPS Dark Theme";
            }
            // For the default name the path is SkinsDir, then DPS Dark Theme, then a backslash;
            // the trailing backslash lets file names be appended directly.
            fSkinPath = SkinsDir + theSkinName + "\\";
			// If the saved skin's folder is gone, the first subfolder that Skins returns is used
			// and stored as the setting; each Skins call here rescans the directory.
			if (!Directory.Exists(fSkinPath) && (Skins().Count > 0))
            {
				fSkinPath = SkinsDir + Skins()[0] + "\\";
				Properties.Settings.Default.SkinName = Skins()[0];
			}
			// Reached when neither the saved folder nor any fallback exists: the setting is
			// cleared, the error is shown and the process ends.
			if (!Directory.Exists(fSkinPath))
            {
				Properties.Settings.Default.SkinName = "";
				DpsMessages.ShowErrorMsg(Properties.Resources.NoSkinsError);
				Application.Exit();
				// The message loop has not started yet, so only this ends the program.
				Environment.Exit(1);
			}
			// Reads FontsAndColors, a file with no extension, from the chosen folder. A missing or
			// malformed file throws here, and because this runs from the static instance
			// initializer, the first access to SkinManager then fails with a
			// TypeInitializationException.
			fSkinFonts = JsonConvert.DeserializeObject<SkinFontDefinition>(System.IO.File.ReadAllText(fSkinPath + "FontsAndColors"));
		}

		// Singleton accessor
		static public SkinManager Instance
		{
			get {return fInstance;}
		}

		/// <summary>
		/// Each subfolder of this directory is treated as one skin and named after the folder.
		/// </summary>
		static public string SkinsDir
		{
			get { return AppDomain.CurrentDomain.BaseDirectory + @"\Skins\"; }
		}

		/// <summary>
		/// Repoints image lookups at another skin folder and reloads fonts, without checking that
		/// the folder exists. The path is assigned before the fonts file is read, so if reading or
		/// parsing throws, images come from the new folder while SkinFonts still holds the previous
		/// skin's values.
		/// </summary>
		public void SetSkin(string skinName)
		{
			fSkinPath = SkinsDir + skinName + "\\";
			fSkinFonts = JsonConvert.DeserializeObject<SkinFontDefinition>(File.ReadAllText(fSkinPath + "FontsAndColors"));
		}

		/// <summary>
		/// Returns the subfolder names in the order DirectoryInfo.GetDirectories gives them. The
		/// folders are not checked for a fonts file.
		/// </summary>
		public List<string> Skins()
		{
			List<string> skins = new List<string>();

			DirectoryInfo di = new DirectoryInfo(SkinsDir);
			// A missing Skins folder holds no skins.
			if (!di.Exists)
				return skins;
			foreach (DirectoryInfo subDi in di.GetDirectories())
            {
				skins.Add(subDi.Name);
			}

			return skins;
		}
		
		/// <summary>
		/// SetSkin replaces this object rather than changing it, so a caller holding the old one
		/// keeps the old values.
		/// </summary>
		public SkinFontDefinition SkinFonts
		{
			get {return fSkinFonts;}
		}
		
		/// <summary>
		/// Adds .png unless the name already ends in exactly .png, compared case-sensitively:
		/// EqPadBall becomes EqPadBall.png, and Logo.PNG becomes Logo.PNG.png.
		/// </summary>
		public string GetImagePath(string imageName)
		{
			if (Path.GetExtension(imageName) != ".png")
            {
				imageName += ".png";
			}

            // On Windows the replace changes nothing; on other platforms it turns the backslashes
            // built into SkinsDir and fSkinPath into the platform separator.
            return (fSkinPath + imageName).Replace('\\', Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// Loads a new Image from disk on every call, so each image property returns a fresh object
		/// owned by the caller, and GDI+ keeps the file open until that image is disposed. Any
		/// failure, such as a missing file or unreadable image, is written to the console and null
		/// is returned.
		/// </summary>
		public Image GetImage(string imageName)
		{
			Image img = null;
			try
			{
				img = Image.FromFile(GetImagePath(imageName), true);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
			return img;
		}

		/// <summary>
		/// Each image property looks up its name through the singleton, which is this same object,
		/// so the result follows the skin folder current at the moment of access.
		/// </summary>
		public Image MainBackground
		{
			get {return Instance.GetImage(kMainBackgroundImgName);}
		}
		
		public Image MainBackgroundHome
		{
			get {return Instance.GetImage(kMainBackgroundHomeImgName);}
		}

		public Image MainBackgroundSettings
		{
			get {return Instance.GetImage(kMainBackgroundSettingsImgName);}
		}
		
		public Image MainBackgroundActivation
		{
			get {return Instance.GetImage(kMainBackgroundActivationImgName);}
		}
		
		public Image MainBackgroundProfiles
		{
			get {return Instance.GetImage(kMainBackgroundProfilesImgName);}
		}
		
		public Image MainBackgroundAbout
		{
			get {return Instance.GetImage(kMainBackgroundAboutImgName);}
		}

		public Image EqPadBassBg
		{
			get {return Instance.GetImage(kEqPadBassBgImgName);}
		}

		public Image EqPadTrebleBg
		{
			get {return Instance.GetImage(kEqPadTrebleBgImgName);}
		}

		public Image EqPadBall
		{
			get {return Instance.GetImage(kEqPadBallImgName);}
		}

		public Image VisualizerBackground
		{
			get {return Instance.GetImage(kVisualizerBgImgName);}
		}

		public Image TabActiveBackground
		{
			get {return Instance.GetImage(kTabActiveBgImgName);}
		}

		public Image TabDefaultBackground
		{
			get {return Instance.GetImage(kTabDefaultBgImgName);}
		}
		
		public Image StereoWidenBackground
		{
			get {return Instance.GetImage(kStereoWidenBgImgName);}
		}
		
		public Image StereoWidenControl
		{
			get {return Instance.GetImage(kStereoWidenCtrlImgName);}
		}

		public Image RadioBtnOn
		{
			get {return Instance.GetImage(kRadioBtnOnImgName);}
		}

		public Image RadioBtnOff
		{
			get {return Instance.GetImage(kRadioBtnOffImgName);}
		}
		
		public Image PushBtnBg
		{
			get {return Instance.GetImage(kPushBtnBgImgName);}
		}

		public Image PushBtnPressedBg
		{
			get {return Instance.GetImage(kPushBtnPressedBgImgName);}
		}

		public Image BButtonOn
		{
			get {return Instance.GetImage(kBBtnOnImgName);}
		}

		public Image BButtonOff
		{
			get {return Instance.GetImage(kBBtnOffImgName);}
		}
		
		public Image CloseBtn
		{
			get {return Instance.GetImage(kCloseBtnImgName);}
		}

		public Image MinimizeBtn
		{
			get {return Instance.GetImage(kMinimizeBtnImgName);}
		}

		public Image TabSpacer
		{
			get {return Instance.GetImage(kTabSpacerImgName);}
		}

		public Image DropDownBg
		{
			get {return Instance.GetImage(kDropDownBgImgName);}
		}

		public Image DropDownIcon
		{
			get {return Instance.GetImage(kDropDownIconImgName);}
		}

		public Image OutputSelectBg
		{
			get {return Instance.GetImage(kOutputSelectBgImgName);}
		}

        public Image HelpBtnImg
        {
            get { return Instance.GetImage(kHelpBtnImgName); }
        }

        public Image FacebookBtnImg
        {
            get { return Instance.GetImage(kFacebookBtnImgName); }
        }

        public Image YouTubeBtnImg
        {
            get { return Instance.GetImage(kYouTubeBtnImgName); }
        }

        public Image TwitterBtnImg
        {
            get { return Instance.GetImage(kTwitterBtnImgName); }
        }

        public Image AboutLogoTopImg
        {
            get { return Instance.GetImage(kAboutLogoTopImgName); }
        }

        public Image AboutLogoBottomImg
        {
            get { return Instance.GetImage(kAboutLogoBottomImgName); }
        }

        public Image MessagesTextImg
        {
            get { return Instance.GetImage(kMessagesTextBoxImgName); }
        }
    }
}
