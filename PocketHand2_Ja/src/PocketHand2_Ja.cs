/*
 * Edits Japanese input-method settings, the custom-character (EUDC) font path and one edit-control
 * setting in the registry, using a form of overlapping panels that the menu switches between.
 * RegDefine creates the registry branches and the shared value collection rvc. RegGet registers
 * every value in rvc with its converter and startup default. FormBind copies rvc into the controls
 * while their change handlers are detached. After that, each user change rebuilds a packed DWORD
 * (option1, option3, Trigger, NonKanjiCandidate, AutoCorrect or AutoAlphaFlag) from the controls'
 * bit fields and writes it. RegFileWrite and RegFileRead point the branches at a file accessor to
 * export or import the same values, and Main allows one instance through a named mutex.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Globalization;
using SybeVo.Win32.EasyReg;
using SybeVo.Windows.Forms;
using SybeVo.GetFolderInfo;

namespace PocketHand2
{
	/// <summary>
	/// Settings form for the Japanese environment. Members such as rvc, resMan, culture,
	/// CommandLineMode, ResetNoticeFlag and the RegistryValue_* helpers are not declared here, so
	/// they come from PocketHand2_Form.
	/// </summary>
	public class PocketHand2_Ja : PocketHand2_Form
	{
		#region Form

		/// <summary>
		/// Seven panels of the same 240 by 268 size all sit at the origin. A menu handler makes one
		/// visible by bringing it to the front, so only the front panel can be seen.
		/// </summary>
		private System.Windows.Forms.Panel Panel_About;
		private System.Windows.Forms.Panel Panel_SIP;
		private System.Windows.Forms.Panel Panel_MSIME_General;
		private System.Windows.Forms.Panel Panel_MSIME_Conversion;
		private System.Windows.Forms.Panel Panel_MSIME_MixedJapaneseEnglish;
		private System.Windows.Forms.Panel Panel_MSIME_AutoCorrect;
		private System.Windows.Forms.Panel Panel_Font;
		private System.Windows.Forms.Label About_ThisAuthor;
		private System.Windows.Forms.Label About_IconAuthor;
		private System.Windows.Forms.Label About_IconThanx;
		private System.Windows.Forms.Label About_ThisCorpration;
		private System.Windows.Forms.Button HelpButton;
		private System.Windows.Forms.Label About_ThisVersion;
		private System.Windows.Forms.Label About_ThisName;
		private System.Windows.Forms.MenuItem MenuFile;
		private System.Windows.Forms.MenuItem MenuMenu;
		private System.Windows.Forms.MenuItem MenuSeperator1;
		private System.Windows.Forms.MenuItem MenuSeperator2;
		private System.Windows.Forms.MenuItem MenuSeperator3;
		private System.Windows.Forms.MenuItem MenuSeperator4;
		private System.Windows.Forms.MenuItem MenuReload;
		private System.Windows.Forms.MenuItem MenuLoadDefault;
		private System.Windows.Forms.MenuItem MenuRegWrite;
		private System.Windows.Forms.MenuItem MenuRegRead;
		private System.Windows.Forms.MenuItem MenuChange_About;
		private System.Windows.Forms.MenuItem MenuExit;
		/// <summary>
		/// Bound to the IMELEVEL value under System\GWE\EDIT. RegGet maps checked and unchecked to
		/// 2 and 3 rather than to 1 and 0.
		/// </summary>
		private System.Windows.Forms.CheckBox IMELEVEL;
		private System.Windows.Forms.PictureBox IMELEVEL_Help;

		#endregion

		#region PocketHand2_Ja

		/// <summary>
		/// Static, so the named mutex stays referenced for the life of the process while it guards
		/// against a second instance.
		/// </summary>
		private static Mutex _mutex;

		/// <summary>
		/// regIME is the root branch that SetMSIMERootKey moves between IME versions and hives.
		/// regMSIME and regMSIME_StyleList are created with regIME as their parent, so they follow
		/// that move.
		/// </summary>
		private RegBranch regIME;
		private RegBranch regMSIME;
		private RegBranch regMSIME_StyleList;
		private RegBranch regIMELEVEL;
		private RegBranch regEUDC;

		#endregion
		private System.Windows.Forms.MenuItem MenuSIP;
		private System.Windows.Forms.MenuItem MenuFont;
		private System.Windows.Forms.TextBox EUDC;
		private System.Windows.Forms.PictureBox EUDC_Help;
		private System.Windows.Forms.CheckBox EUDC_CheckBox;
		private System.Windows.Forms.PictureBox EUDC_BrowseButton;
		private System.Windows.Forms.MenuItem MenuMSIME;
		private System.Windows.Forms.ComboBox MSIME_keystyle_Selector;
		private System.Windows.Forms.PictureBox MSIME_keystyle_Help;
		private System.Windows.Forms.Label MSIME_keystyle_Label;
		private System.Windows.Forms.TextBox MSIME_Version;
		private System.Windows.Forms.Label MSIME_Version_Label;
		private System.Windows.Forms.Label MSIME_DefaultInputMode_Label;
		private System.Windows.Forms.PictureBox MSIME_DefaultInputMode_Help;
		private System.Windows.Forms.ComboBox MSIME_DefaultInputMode;
		private System.Windows.Forms.PictureBox MSIME_NumericPad_Help;
		private System.Windows.Forms.ComboBox MSIME_NumericPad;
		private System.Windows.Forms.Label MSIME_NumericPad_Label;
		private System.Windows.Forms.PictureBox MSIME_InputMethod_Help;
		private System.Windows.Forms.ComboBox MSIME_InputMethod;
		private System.Windows.Forms.Label MSIME_InputMethod_Label;
		private System.Windows.Forms.PictureBox MSIME_Punctuation_Help;
		private System.Windows.Forms.ComboBox MSIME_Punctuation;
		private System.Windows.Forms.Label MSIME_Punctuation_Label;
		private System.Windows.Forms.PictureBox MSIME_BracketsAndSlash_Help;
		private System.Windows.Forms.ComboBox MSIME_BracketsAndSlash;
		private System.Windows.Forms.Label MSIME_BracketsAndSlash_Label;
		private System.Windows.Forms.CheckBox MSIME_deffont_alwaysuse;
		private System.Windows.Forms.MenuItem MenuMSIME_General;
		private System.Windows.Forms.MenuItem MenuMSIME_Conversion;
		private System.Windows.Forms.ComboBox MSIME_ConversionMode;
		private System.Windows.Forms.Label MSIME_ConversionMode_Label;
		private System.Windows.Forms.PictureBox MSIME_ConversionMode_Help;
		private System.Windows.Forms.CheckBox MSIME_DetermineWhenMoving;
		/// <summary>
		/// A custom tree view. It raises MouseUpOveride in addition to the normal AfterCheck, and
		/// the form handles both events with one routine.
		/// </summary>
		private PocketHand2_Shared.MyTreeView ConversionTreeView;
		private System.Windows.Forms.CheckBox MSIME_ShowCharComment;
		private System.Windows.Forms.CheckBox MSIME_CharInKana;
		private System.Windows.Forms.MenuItem MenuMSIME_AutoCorrect;
		private System.Windows.Forms.PictureBox MSIME_AutoCorrect_Help;
		private System.Windows.Forms.Label MSIME_AutoCorrect_Label;
		/// <summary>
		/// Eleven checkable items. Each maps to one or more bits of the AutoCorrect DWORD, in the
		/// order FormInitialize adds them.
		/// </summary>
		private System.Windows.Forms.ListView MSIME_AutoCorrect;
		private System.Windows.Forms.ColumnHeader MSIME_AutoCorrect_ColumnHeader;
		private System.Windows.Forms.TextBox MSIME_AutoCorrect_Preview;
		private System.Windows.Forms.PictureBox ConversionTreeView_Help;
		private System.Windows.Forms.MenuItem MenuMSIME_MixedJapaneseEnglish;
		private System.Windows.Forms.PictureBox MSIME_UseSpaceKey_Help;
		private System.Windows.Forms.CheckBox MSIME_AllowConversion;
		private System.Windows.Forms.CheckBox MSIME_UseSpaceKey;
		private System.Windows.Forms.CheckBox MSIME_Shiftmode;
		private System.Windows.Forms.CheckBox MSIME_AtshiftModeOut;
		private System.Windows.Forms.CheckBox MSIME_AutoAlphaFlag;
		private System.Windows.Forms.ComboBox MSIME_AutoAlphaString_Selector;
		private System.Windows.Forms.ComboBox MSIME_AutoAlphaString_Mode_Selector;
		private System.Windows.Forms.TextBox MSIME_AutoAlphaString_String;
		private System.Windows.Forms.Label MSIME_AutoAlphaFlag_Label;
		private System.Windows.Forms.Button MSIME_AutoAlphaString_DeleteButton;
		private System.Windows.Forms.Button MSIME_AutoAlphaString_NewItemButton;
		private System.Windows.Forms.Label MSIME_AutoAlphaString_Mode_Selector_Label;
		private System.Windows.Forms.Label MSIME_AutoAlphaString_String_Label;
		private System.Windows.Forms.PictureBox MSIME_AutoAlphaFlag_Help;
		private System.Windows.Forms.PictureBox MSIME_AtshiftModeOut_Help;
		private System.Windows.Forms.PictureBox MSIME_Shiftmode_Help;
		private System.Windows.Forms.PictureBox MSIME_AllowConversion_Help;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.PictureBox MSIME_ShowCharComment_Help;
		private System.Windows.Forms.PictureBox MSIME_CharInKana_Help;
		private System.Windows.Forms.PictureBox MSIME_DetermineWhenMoving_Help;

		/// <summary>
		/// Maps each auto-alpha string to its mode, from 0 to 3. It always holds the three fixed
		/// strings plus the user strings read from AutoAlphaStr, and MSIME_AutoAlphaFlag_Write
		/// turns it back into the flag and the string list.
		/// </summary>
		private Hashtable AutoAlphaStrTable = new Hashtable();
		/// <summary>
		/// Preview texts shown under the autocorrect list for the selected item.
		/// </summary>
		private ArrayList AutoCorrect_Preview_Message = new ArrayList();

		/// <summary>
		/// A missing satellite resource assembly switches to command-line mode and returns, so Main
		/// never shows the form. Exactly two arguments run the command-line path instead of the UI.
		/// </summary>
		public PocketHand2_Ja(string[] argv)
		{
			// GetInfo reads ThisFullPath to get the executable's last-write time, so it runs after
			// GetThisPath.
			GetThisPath();
			GetInfo();

			// Captured once and passed to every resMan.GetString call in the form, so all strings
			// come from the same satellite culture.
			culture = CultureInfo.CurrentCulture;
			try
			{
				// The base name matches the embedded resources of this assembly. It is used for
				// menus and messages built at run time, apart from the designer resources in
				// InitializeComponent.
				resMan = new ResourceManager("PocketHand2_Ja.PocketHand2_Ja",  this.GetType().Assembly);
				// This probe makes a missing satellite fail here, not later during form setup.
				resMan.GetString("Text", culture);
			}
			catch
			{
				// CommandLineMode is checked in Main, which then skips Application.Run, so the
				// half-built form is never shown.
				CommandLineMode = true;
				MessageBox.Show("Can't load Language Satellite assembly.\n\nCurrent Culture : "+culture.ToString());
				return;
			}

			// Any other argument count, including none, falls through to the interactive form.
			if(argv.Length == 2)
			{
				CommandLineMode = true;
				CommandLine(argv);
				return;
			}

			// FormInitialize fills controls that InitializeComponent creates, so the order of
			// these two calls cannot be swapped.
			InitializeComponent();
			FormInitialize();

		}
		/// <summary>
		/// Only forwards to the base class; this form holds no extra disposable fields of its own.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the menus, the seven panels and their controls, with Japanese literal texts and
		/// help icons loaded from the form's resources. Every AutoAlpha editor control starts
		/// disabled until the flag box enables it. The Load and Closed handlers are wired at the
		/// end.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PocketHand2_Ja));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.MenuFile = new System.Windows.Forms.MenuItem();
			this.MenuReload = new System.Windows.Forms.MenuItem();
			this.MenuSeperator1 = new System.Windows.Forms.MenuItem();
			this.MenuLoadDefault = new System.Windows.Forms.MenuItem();
			this.MenuSeperator2 = new System.Windows.Forms.MenuItem();
			this.MenuRegWrite = new System.Windows.Forms.MenuItem();
			this.MenuRegRead = new System.Windows.Forms.MenuItem();
			this.MenuSeperator3 = new System.Windows.Forms.MenuItem();
			this.MenuChange_About = new System.Windows.Forms.MenuItem();
			this.MenuSeperator4 = new System.Windows.Forms.MenuItem();
			this.MenuExit = new System.Windows.Forms.MenuItem();
			this.MenuMenu = new System.Windows.Forms.MenuItem();
			this.MenuSIP = new System.Windows.Forms.MenuItem();
			this.MenuMSIME = new System.Windows.Forms.MenuItem();
			this.MenuMSIME_General = new System.Windows.Forms.MenuItem();
			this.MenuMSIME_Conversion = new System.Windows.Forms.MenuItem();
			this.MenuMSIME_MixedJapaneseEnglish = new System.Windows.Forms.MenuItem();
			this.MenuMSIME_AutoCorrect = new System.Windows.Forms.MenuItem();
			this.MenuFont = new System.Windows.Forms.MenuItem();
			this.Panel_MSIME_MixedJapaneseEnglish = new System.Windows.Forms.Panel();
			this.MSIME_UseSpaceKey_Help = new System.Windows.Forms.PictureBox();
			this.MSIME_UseSpaceKey = new System.Windows.Forms.CheckBox();
			this.MSIME_AllowConversion_Help = new System.Windows.Forms.PictureBox();
			this.MSIME_AllowConversion = new System.Windows.Forms.CheckBox();
			this.MSIME_Shiftmode_Help = new System.Windows.Forms.PictureBox();
			this.MSIME_Shiftmode = new System.Windows.Forms.CheckBox();
			this.MSIME_AtshiftModeOut_Help = new System.Windows.Forms.PictureBox();
			this.MSIME_AtshiftModeOut = new System.Windows.Forms.CheckBox();
			this.MSIME_AutoAlphaFlag_Label = new System.Windows.Forms.Label();
			this.MSIME_AutoAlphaFlag_Help = new System.Windows.Forms.PictureBox();
			this.MSIME_AutoAlphaFlag = new System.Windows.Forms.CheckBox();
			this.MSIME_AutoAlphaString_Selector = new System.Windows.Forms.ComboBox();
			this.MSIME_AutoAlphaString_String = new System.Windows.Forms.TextBox();
			this.MSIME_AutoAlphaString_Mode_Selector_Label = new System.Windows.Forms.Label();
			this.MSIME_AutoAlphaString_Mode_Selector = new System.Windows.Forms.ComboBox();
			this.MSIME_AutoAlphaString_String_Label = new System.Windows.Forms.Label();
			this.MSIME_AutoAlphaString_NewItemButton = new System.Windows.Forms.Button();
			this.MSIME_AutoAlphaString_DeleteButton = new System.Windows.Forms.Button();
			this.Panel_MSIME_AutoCorrect = new System.Windows.Forms.Panel();
			this.MSIME_AutoCorrect_Preview = new System.Windows.Forms.TextBox();
			this.MSIME_AutoCorrect = new System.Windows.Forms.ListView();
			this.MSIME_AutoCorrect_ColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.MSIME_AutoCorrect_Help = new System.Windows.Forms.PictureBox();
			this.MSIME_AutoCorrect_Label = new System.Windows.Forms.Label();
			this.Panel_About = new System.Windows.Forms.Panel();
			this.About_ThisAuthor = new System.Windows.Forms.Label();
			this.About_IconAuthor = new System.Windows.Forms.Label();
			this.About_IconThanx = new System.Windows.Forms.Label();
			this.About_ThisCorpration = new System.Windows.Forms.Label();
			this.HelpButton = new System.Windows.Forms.Button();
			this.About_ThisVersion = new System.Windows.Forms.Label();
			this.About_ThisName = new System.Windows.Forms.Label();
			this.Panel_MSIME_Conversion = new System.Windows.Forms.Panel();
			this.MSIME_ConversionMode_Help = new System.Windows.Forms.PictureBox();
			this.MSIME_ConversionMode = new System.Windows.Forms.ComboBox();
			this.MSIME_ConversionMode_Label = new System.Windows.Forms.Label();
			this.ConversionTreeView_Help = new System.Windows.Forms.PictureBox();
			this.ConversionTreeView = new PocketHand2_Shared.MyTreeView();
			this.MSIME_DetermineWhenMoving_Help = new System.Windows.Forms.PictureBox();
			this.MSIME_DetermineWhenMoving = new System.Windows.Forms.CheckBox();
			this.MSIME_CharInKana_Help = new System.Windows.Forms.PictureBox();
			this.MSIME_CharInKana = new System.Windows.Forms.CheckBox();
			this.MSIME_ShowCharComment_Help = new System.Windows.Forms.PictureBox();
			this.MSIME_ShowCharComment = new System.Windows.Forms.CheckBox();
			this.Panel_MSIME_General = new System.Windows.Forms.Panel();
			this.MSIME_Version = new System.Windows.Forms.TextBox();
			this.MSIME_Version_Label = new System.Windows.Forms.Label();
			this.MSIME_keystyle_Selector = new System.Windows.Forms.ComboBox();
			this.MSIME_keystyle_Help = new System.Windows.Forms.PictureBox();
			this.MSIME_keystyle_Label = new System.Windows.Forms.Label();
			this.MSIME_InputMethod_Help = new System.Windows.Forms.PictureBox();
			this.MSIME_InputMethod = new System.Windows.Forms.ComboBox();
			this.MSIME_InputMethod_Label = new System.Windows.Forms.Label();
			this.MSIME_DefaultInputMode_Help = new System.Windows.Forms.PictureBox();
			this.MSIME_DefaultInputMode = new System.Windows.Forms.ComboBox();
			this.MSIME_DefaultInputMode_Label = new System.Windows.Forms.Label();
			this.MSIME_Punctuation_Help = new System.Windows.Forms.PictureBox();
			this.MSIME_Punctuation = new System.Windows.Forms.ComboBox();
			this.MSIME_Punctuation_Label = new System.Windows.Forms.Label();
			this.MSIME_BracketsAndSlash_Help = new System.Windows.Forms.PictureBox();
			this.MSIME_BracketsAndSlash = new System.Windows.Forms.ComboBox();
			this.MSIME_BracketsAndSlash_Label = new System.Windows.Forms.Label();
			this.MSIME_NumericPad_Help = new System.Windows.Forms.PictureBox();
			this.MSIME_NumericPad = new System.Windows.Forms.ComboBox();
			this.MSIME_NumericPad_Label = new System.Windows.Forms.Label();
			this.MSIME_deffont_alwaysuse = new System.Windows.Forms.CheckBox();
			this.Panel_Font = new System.Windows.Forms.Panel();
			this.EUDC_BrowseButton = new System.Windows.Forms.PictureBox();
			this.EUDC = new System.Windows.Forms.TextBox();
			this.EUDC_Help = new System.Windows.Forms.PictureBox();
			this.EUDC_CheckBox = new System.Windows.Forms.CheckBox();
			this.Panel_SIP = new System.Windows.Forms.Panel();
			this.IMELEVEL_Help = new System.Windows.Forms.PictureBox();
			this.IMELEVEL = new System.Windows.Forms.CheckBox();
			this.Panel_MSIME_MixedJapaneseEnglish.SuspendLayout();
			this.Panel_MSIME_AutoCorrect.SuspendLayout();
			this.Panel_About.SuspendLayout();
			this.Panel_MSIME_Conversion.SuspendLayout();
			this.Panel_MSIME_General.SuspendLayout();
			this.Panel_Font.SuspendLayout();
			this.Panel_SIP.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.MenuFile);
			this.mainMenu1.MenuItems.Add(this.MenuMenu);
			// 
			// MenuFile
			// 
			this.MenuFile.MenuItems.Add(this.MenuReload);
			this.MenuFile.MenuItems.Add(this.MenuSeperator1);
			this.MenuFile.MenuItems.Add(this.MenuLoadDefault);
			this.MenuFile.MenuItems.Add(this.MenuSeperator2);
			this.MenuFile.MenuItems.Add(this.MenuRegWrite);
			this.MenuFile.MenuItems.Add(this.MenuRegRead);
			this.MenuFile.MenuItems.Add(this.MenuSeperator3);
			this.MenuFile.MenuItems.Add(this.MenuChange_About);
			this.MenuFile.MenuItems.Add(this.MenuSeperator4);
			this.MenuFile.MenuItems.Add(this.MenuExit);
			this.MenuFile.Text = "ファイル";
			// 
			// MenuReload
			// 
			this.MenuReload.Text = "最新の情報に更新";
			this.MenuReload.Click += new System.EventHandler(this.MenuReload_Click);
			// 
			// MenuSeperator1
			// 
			this.MenuSeperator1.Text = "-";
			// 
			// MenuLoadDefault
			// 
			this.MenuLoadDefault.Text = "起動時の状態に戻す";
			this.MenuLoadDefault.Click += new System.EventHandler(this.MenuLoadDefault_Click);
			// 
			// MenuSeperator2
			// 
			this.MenuSeperator2.Text = "-";
			// 
			// MenuRegWrite
			// 
			this.MenuRegWrite.Text = "ファイルに保存する";
			this.MenuRegWrite.Click += new System.EventHandler(this.MenuRegWrite_Click);
			// 
			// MenuRegRead
			// 
			this.MenuRegRead.Text = "ファイルから読み込む";
			this.MenuRegRead.Click += new System.EventHandler(this.MenuRegRead_Click);
			// 
			// MenuSeperator3
			// 
			this.MenuSeperator3.Text = "-";
			// 
			// MenuChange_About
			// 
			this.MenuChange_About.Text = "バージョン情報";
			this.MenuChange_About.Click += new System.EventHandler(this.MenuChange_About_Click);
			// 
			// MenuSeperator4
			// 
			this.MenuSeperator4.Text = "-";
			// 
			// MenuExit
			// 
			this.MenuExit.Text = "終了";
			this.MenuExit.Click += new System.EventHandler(this.MenuExit_Click);
			// 
			// MenuMenu
			// 
			this.MenuMenu.MenuItems.Add(this.MenuSIP);
			this.MenuMenu.MenuItems.Add(this.MenuMSIME);
			this.MenuMenu.MenuItems.Add(this.MenuFont);
			this.MenuMenu.Text = "メニュー";
			// 
			// MenuSIP
			// 
			this.MenuSIP.Text = "入力パネル";
			this.MenuSIP.Click += new System.EventHandler(this.MenuSIP_Click);
			// 
			// MenuMSIME
			// 
			this.MenuMSIME.MenuItems.Add(this.MenuMSIME_General);
			this.MenuMSIME.MenuItems.Add(this.MenuMSIME_Conversion);
			this.MenuMSIME.MenuItems.Add(this.MenuMSIME_MixedJapaneseEnglish);
			this.MenuMSIME.MenuItems.Add(this.MenuMSIME_AutoCorrect);
			this.MenuMSIME.Text = "MS-IME";
			// 
			// MenuMSIME_General
			// 
			this.MenuMSIME_General.Text = "全般";
			this.MenuMSIME_General.Click += new System.EventHandler(this.MenuMSIME_General_Click);
			// 
			// MenuMSIME_Conversion
			// 
			this.MenuMSIME_Conversion.Text = "変換";
			this.MenuMSIME_Conversion.Click += new System.EventHandler(this.MenuMSIME_Conversion_Click);
			// 
			// MenuMSIME_MixedJapaneseEnglish
			// 
			this.MenuMSIME_MixedJapaneseEnglish.Text = "和英混在入力";
			this.MenuMSIME_MixedJapaneseEnglish.Click += new System.EventHandler(this.MenuMSIME_MixedJapaneseEnglish_Click);
			// 
			// MenuMSIME_AutoCorrect
			// 
			this.MenuMSIME_AutoCorrect.Text = "オートコレクト";
			this.MenuMSIME_AutoCorrect.Click += new System.EventHandler(this.MenuMSIME_AutoCorrect_Click);
			// 
			// MenuFont
			// 
			this.MenuFont.Text = "フォント";
			this.MenuFont.Click += new System.EventHandler(this.MenuFont_Click);
			// 
			// Panel_MSIME_MixedJapaneseEnglish
			// 
			this.Panel_MSIME_MixedJapaneseEnglish.Controls.Add(this.MSIME_UseSpaceKey_Help);
			this.Panel_MSIME_MixedJapaneseEnglish.Controls.Add(this.MSIME_UseSpaceKey);
			this.Panel_MSIME_MixedJapaneseEnglish.Controls.Add(this.MSIME_AllowConversion_Help);
			this.Panel_MSIME_MixedJapaneseEnglish.Controls.Add(this.MSIME_AllowConversion);
			this.Panel_MSIME_MixedJapaneseEnglish.Controls.Add(this.MSIME_Shiftmode_Help);
			this.Panel_MSIME_MixedJapaneseEnglish.Controls.Add(this.MSIME_Shiftmode);
			this.Panel_MSIME_MixedJapaneseEnglish.Controls.Add(this.MSIME_AtshiftModeOut_Help);
			this.Panel_MSIME_MixedJapaneseEnglish.Controls.Add(this.MSIME_AtshiftModeOut);
			this.Panel_MSIME_MixedJapaneseEnglish.Controls.Add(this.MSIME_AutoAlphaFlag_Label);
			this.Panel_MSIME_MixedJapaneseEnglish.Controls.Add(this.MSIME_AutoAlphaFlag_Help);
			this.Panel_MSIME_MixedJapaneseEnglish.Controls.Add(this.MSIME_AutoAlphaFlag);
			this.Panel_MSIME_MixedJapaneseEnglish.Controls.Add(this.MSIME_AutoAlphaString_Selector);
			this.Panel_MSIME_MixedJapaneseEnglish.Controls.Add(this.MSIME_AutoAlphaString_String);
			this.Panel_MSIME_MixedJapaneseEnglish.Controls.Add(this.MSIME_AutoAlphaString_Mode_Selector_Label);
			this.Panel_MSIME_MixedJapaneseEnglish.Controls.Add(this.MSIME_AutoAlphaString_Mode_Selector);
			this.Panel_MSIME_MixedJapaneseEnglish.Controls.Add(this.MSIME_AutoAlphaString_String_Label);
			this.Panel_MSIME_MixedJapaneseEnglish.Controls.Add(this.MSIME_AutoAlphaString_NewItemButton);
			this.Panel_MSIME_MixedJapaneseEnglish.Controls.Add(this.MSIME_AutoAlphaString_DeleteButton);
			this.Panel_MSIME_MixedJapaneseEnglish.Location = new System.Drawing.Point(0, 0);
			this.Panel_MSIME_MixedJapaneseEnglish.Name = "Panel_MSIME_MixedJapaneseEnglish";
			this.Panel_MSIME_MixedJapaneseEnglish.Size = new System.Drawing.Size(240, 268);
			// 
			// MSIME_UseSpaceKey_Help
			// 
			this.MSIME_UseSpaceKey_Help.Image = ((System.Drawing.Image)(resources.GetObject("MSIME_UseSpaceKey_Help.Image")));
			this.MSIME_UseSpaceKey_Help.Location = new System.Drawing.Point(210, 18);
			this.MSIME_UseSpaceKey_Help.Name = "MSIME_UseSpaceKey_Help";
			this.MSIME_UseSpaceKey_Help.Size = new System.Drawing.Size(16, 16);
			this.MSIME_UseSpaceKey_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.MSIME_UseSpaceKey_Help.Click += new System.EventHandler(this.MSIME_UseSpaceKey_Help_Click);
			// 
			// MSIME_UseSpaceKey
			// 
			this.MSIME_UseSpaceKey.Location = new System.Drawing.Point(12, 17);
			this.MSIME_UseSpaceKey.Name = "MSIME_UseSpaceKey";
			this.MSIME_UseSpaceKey.Size = new System.Drawing.Size(195, 20);
			this.MSIME_UseSpaceKey.TabIndex = 1;
			this.MSIME_UseSpaceKey.Text = "Space キーで空白を入力する";
			this.MSIME_UseSpaceKey.Click += new System.EventHandler(this.MSIME_UseSpaceKey_Click);
			// 
			// MSIME_AllowConversion_Help
			// 
			this.MSIME_AllowConversion_Help.Image = ((System.Drawing.Image)(resources.GetObject("MSIME_AllowConversion_Help.Image")));
			this.MSIME_AllowConversion_Help.Location = new System.Drawing.Point(210, 40);
			this.MSIME_AllowConversion_Help.Name = "MSIME_AllowConversion_Help";
			this.MSIME_AllowConversion_Help.Size = new System.Drawing.Size(16, 16);
			this.MSIME_AllowConversion_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.MSIME_AllowConversion_Help.Click += new System.EventHandler(this.MSIME_AllowConversion_Help_Click);
			// 
			// MSIME_AllowConversion
			// 
			this.MSIME_AllowConversion.Location = new System.Drawing.Point(12, 38);
			this.MSIME_AllowConversion.Name = "MSIME_AllowConversion";
			this.MSIME_AllowConversion.Size = new System.Drawing.Size(195, 20);
			this.MSIME_AllowConversion.TabIndex = 3;
			this.MSIME_AllowConversion.Text = "英字をローマ字かな漢字変換";
			this.MSIME_AllowConversion.Click += new System.EventHandler(this.MSIME_AllowConversion_Click);
			// 
			// MSIME_Shiftmode_Help
			// 
			this.MSIME_Shiftmode_Help.Image = ((System.Drawing.Image)(resources.GetObject("MSIME_Shiftmode_Help.Image")));
			this.MSIME_Shiftmode_Help.Location = new System.Drawing.Point(210, 61);
			this.MSIME_Shiftmode_Help.Name = "MSIME_Shiftmode_Help";
			this.MSIME_Shiftmode_Help.Size = new System.Drawing.Size(16, 16);
			this.MSIME_Shiftmode_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.MSIME_Shiftmode_Help.Click += new System.EventHandler(this.MSIME_Shiftmode_Help_Click);
			// 
			// MSIME_Shiftmode
			// 
			this.MSIME_Shiftmode.Location = new System.Drawing.Point(12, 59);
			this.MSIME_Shiftmode.Name = "MSIME_Shiftmode";
			this.MSIME_Shiftmode.Size = new System.Drawing.Size(195, 20);
			this.MSIME_Shiftmode.TabIndex = 5;
			this.MSIME_Shiftmode.Text = "Shift キー単独で英数切替";
			this.MSIME_Shiftmode.Click += new System.EventHandler(this.MSIME_Shiftmode_Click);
			// 
			// MSIME_AtshiftModeOut_Help
			// 
			this.MSIME_AtshiftModeOut_Help.Image = ((System.Drawing.Image)(resources.GetObject("MSIME_AtshiftModeOut_Help.Image")));
			this.MSIME_AtshiftModeOut_Help.Location = new System.Drawing.Point(210, 82);
			this.MSIME_AtshiftModeOut_Help.Name = "MSIME_AtshiftModeOut_Help";
			this.MSIME_AtshiftModeOut_Help.Size = new System.Drawing.Size(16, 16);
			this.MSIME_AtshiftModeOut_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.MSIME_AtshiftModeOut_Help.Click += new System.EventHandler(this.MSIME_AtshiftModeOut_Help_Click);
			// 
			// MSIME_AtshiftModeOut
			// 
			this.MSIME_AtshiftModeOut.Location = new System.Drawing.Point(12, 80);
			this.MSIME_AtshiftModeOut.Name = "MSIME_AtshiftModeOut";
			this.MSIME_AtshiftModeOut.Size = new System.Drawing.Size(195, 20);
			this.MSIME_AtshiftModeOut.TabIndex = 7;
			this.MSIME_AtshiftModeOut.Text = "Shift キー切替からの復帰";
			this.MSIME_AtshiftModeOut.Click += new System.EventHandler(this.MSIME_AtshiftModeOut_Click);
			// 
			// MSIME_AutoAlphaFlag_Label
			// 
			this.MSIME_AutoAlphaFlag_Label.Enabled = false;
			this.MSIME_AutoAlphaFlag_Label.Location = new System.Drawing.Point(12, 141);
			this.MSIME_AutoAlphaFlag_Label.Name = "MSIME_AutoAlphaFlag_Label";
			this.MSIME_AutoAlphaFlag_Label.Size = new System.Drawing.Size(82, 20);
			this.MSIME_AutoAlphaFlag_Label.Text = "対象文字列";
			// 
			// MSIME_AutoAlphaFlag_Help
			// 
			this.MSIME_AutoAlphaFlag_Help.Image = ((System.Drawing.Image)(resources.GetObject("MSIME_AutoAlphaFlag_Help.Image")));
			this.MSIME_AutoAlphaFlag_Help.Location = new System.Drawing.Point(210, 115);
			this.MSIME_AutoAlphaFlag_Help.Name = "MSIME_AutoAlphaFlag_Help";
			this.MSIME_AutoAlphaFlag_Help.Size = new System.Drawing.Size(16, 16);
			this.MSIME_AutoAlphaFlag_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.MSIME_AutoAlphaFlag_Help.Click += new System.EventHandler(this.MSIME_AutoAlphaFlag_Help_Click);
			// 
			// MSIME_AutoAlphaFlag
			// 
			this.MSIME_AutoAlphaFlag.Location = new System.Drawing.Point(12, 113);
			this.MSIME_AutoAlphaFlag.Name = "MSIME_AutoAlphaFlag";
			this.MSIME_AutoAlphaFlag.Size = new System.Drawing.Size(192, 20);
			this.MSIME_AutoAlphaFlag.TabIndex = 10;
			this.MSIME_AutoAlphaFlag.Text = "対象文字列を自動英数切替";
			this.MSIME_AutoAlphaFlag.CheckStateChanged += new System.EventHandler(this.MSIME_AutoAlphaFlag_CheckStateChanged);
			this.MSIME_AutoAlphaFlag.Click += new System.EventHandler(this.MSIME_AutoAlphaFlag_Click);
			// 
			// MSIME_AutoAlphaString_Selector
			// 
			this.MSIME_AutoAlphaString_Selector.Enabled = false;
			this.MSIME_AutoAlphaString_Selector.Location = new System.Drawing.Point(100, 139);
			this.MSIME_AutoAlphaString_Selector.Name = "MSIME_AutoAlphaString_Selector";
			this.MSIME_AutoAlphaString_Selector.Size = new System.Drawing.Size(107, 22);
			this.MSIME_AutoAlphaString_Selector.TabIndex = 11;
			this.MSIME_AutoAlphaString_Selector.SelectedIndexChanged += new System.EventHandler(this.MSIME_AutoAlphaString_Selector_SelectedIndexChanged);
			// 
			// MSIME_AutoAlphaString_String
			// 
			this.MSIME_AutoAlphaString_String.Enabled = false;
			this.MSIME_AutoAlphaString_String.Location = new System.Drawing.Point(100, 176);
			this.MSIME_AutoAlphaString_String.Name = "MSIME_AutoAlphaString_String";
			this.MSIME_AutoAlphaString_String.Size = new System.Drawing.Size(107, 21);
			this.MSIME_AutoAlphaString_String.TabIndex = 12;
			this.MSIME_AutoAlphaString_String.TextChanged += new System.EventHandler(this.MSIME_AutoAlphaString_String_TextChanged);
			this.MSIME_AutoAlphaString_String.LostFocus += new System.EventHandler(this.MSIME_AutoAlphaString_String_LostFocus);
			// 
			// MSIME_AutoAlphaString_Mode_Selector_Label
			// 
			this.MSIME_AutoAlphaString_Mode_Selector_Label.Enabled = false;
			this.MSIME_AutoAlphaString_Mode_Selector_Label.Location = new System.Drawing.Point(30, 205);
			this.MSIME_AutoAlphaString_Mode_Selector_Label.Name = "MSIME_AutoAlphaString_Mode_Selector_Label";
			this.MSIME_AutoAlphaString_Mode_Selector_Label.Size = new System.Drawing.Size(64, 20);
			this.MSIME_AutoAlphaString_Mode_Selector_Label.Text = "モード";
			// 
			// MSIME_AutoAlphaString_Mode_Selector
			// 
			this.MSIME_AutoAlphaString_Mode_Selector.Enabled = false;
			this.MSIME_AutoAlphaString_Mode_Selector.Location = new System.Drawing.Point(100, 203);
			this.MSIME_AutoAlphaString_Mode_Selector.Name = "MSIME_AutoAlphaString_Mode_Selector";
			this.MSIME_AutoAlphaString_Mode_Selector.Size = new System.Drawing.Size(107, 22);
			this.MSIME_AutoAlphaString_Mode_Selector.TabIndex = 14;
			this.MSIME_AutoAlphaString_Mode_Selector.SelectedIndexChanged += new System.EventHandler(this.MSIME_AutoAlphaString_Mode_Selector_SelectedIndexChanged);
			// 
			// MSIME_AutoAlphaString_String_Label
			// 
			this.MSIME_AutoAlphaString_String_Label.Enabled = false;
			this.MSIME_AutoAlphaString_String_Label.Location = new System.Drawing.Point(30, 178);
			this.MSIME_AutoAlphaString_String_Label.Name = "MSIME_AutoAlphaString_String_Label";
			this.MSIME_AutoAlphaString_String_Label.Size = new System.Drawing.Size(64, 20);
			this.MSIME_AutoAlphaString_String_Label.Text = "文字列";
			// 
			// MSIME_AutoAlphaString_NewItemButton
			// 
			this.MSIME_AutoAlphaString_NewItemButton.Enabled = false;
			this.MSIME_AutoAlphaString_NewItemButton.Location = new System.Drawing.Point(100, 231);
			this.MSIME_AutoAlphaString_NewItemButton.Name = "MSIME_AutoAlphaString_NewItemButton";
			this.MSIME_AutoAlphaString_NewItemButton.Size = new System.Drawing.Size(50, 20);
			this.MSIME_AutoAlphaString_NewItemButton.TabIndex = 16;
			this.MSIME_AutoAlphaString_NewItemButton.Text = "新規";
			this.MSIME_AutoAlphaString_NewItemButton.Click += new System.EventHandler(this.MSIME_AutoAlphaString_NewItemButton_Click);
			// 
			// MSIME_AutoAlphaString_DeleteButton
			// 
			this.MSIME_AutoAlphaString_DeleteButton.Enabled = false;
			this.MSIME_AutoAlphaString_DeleteButton.Location = new System.Drawing.Point(157, 231);
			this.MSIME_AutoAlphaString_DeleteButton.Name = "MSIME_AutoAlphaString_DeleteButton";
			this.MSIME_AutoAlphaString_DeleteButton.Size = new System.Drawing.Size(50, 20);
			this.MSIME_AutoAlphaString_DeleteButton.TabIndex = 17;
			this.MSIME_AutoAlphaString_DeleteButton.Text = "削除";
			this.MSIME_AutoAlphaString_DeleteButton.Click += new System.EventHandler(this.MSIME_AutoAlphaString_DeleteButton_Click);
			// 
			// Panel_MSIME_AutoCorrect
			// 
			this.Panel_MSIME_AutoCorrect.Controls.Add(this.MSIME_AutoCorrect_Preview);
			this.Panel_MSIME_AutoCorrect.Controls.Add(this.MSIME_AutoCorrect);
			this.Panel_MSIME_AutoCorrect.Controls.Add(this.MSIME_AutoCorrect_Help);
			this.Panel_MSIME_AutoCorrect.Controls.Add(this.MSIME_AutoCorrect_Label);
			this.Panel_MSIME_AutoCorrect.Location = new System.Drawing.Point(0, 0);
			this.Panel_MSIME_AutoCorrect.Name = "Panel_MSIME_AutoCorrect";
			this.Panel_MSIME_AutoCorrect.Size = new System.Drawing.Size(240, 268);
			// 
			// MSIME_AutoCorrect_Preview
			// 
			this.MSIME_AutoCorrect_Preview.Location = new System.Drawing.Point(12, 208);
			this.MSIME_AutoCorrect_Preview.Multiline = true;
			this.MSIME_AutoCorrect_Preview.Name = "MSIME_AutoCorrect_Preview";
			this.MSIME_AutoCorrect_Preview.Size = new System.Drawing.Size(214, 49);
			this.MSIME_AutoCorrect_Preview.TabIndex = 0;
			// 
			// MSIME_AutoCorrect
			// 
			this.MSIME_AutoCorrect.CheckBoxes = true;
			this.MSIME_AutoCorrect.Columns.Add(this.MSIME_AutoCorrect_ColumnHeader);
			this.MSIME_AutoCorrect.FullRowSelect = true;
			this.MSIME_AutoCorrect.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.MSIME_AutoCorrect.Location = new System.Drawing.Point(12, 48);
			this.MSIME_AutoCorrect.Name = "MSIME_AutoCorrect";
			this.MSIME_AutoCorrect.Size = new System.Drawing.Size(214, 154);
			this.MSIME_AutoCorrect.TabIndex = 1;
			this.MSIME_AutoCorrect.View = System.Windows.Forms.View.Details;
			this.MSIME_AutoCorrect.SelectedIndexChanged += new System.EventHandler(this.MSIME_AutoCorrect_SelectedIndexChanged);
			this.MSIME_AutoCorrect.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.MSIME_AutoCorrect_ItemCheck);
			// 
			// MSIME_AutoCorrect_ColumnHeader
			// 
			this.MSIME_AutoCorrect_ColumnHeader.Text = "設定項目";
			this.MSIME_AutoCorrect_ColumnHeader.Width = 300;
			// 
			// MSIME_AutoCorrect_Help
			// 
			this.MSIME_AutoCorrect_Help.Image = ((System.Drawing.Image)(resources.GetObject("MSIME_AutoCorrect_Help.Image")));
			this.MSIME_AutoCorrect_Help.Location = new System.Drawing.Point(210, 23);
			this.MSIME_AutoCorrect_Help.Name = "MSIME_AutoCorrect_Help";
			this.MSIME_AutoCorrect_Help.Size = new System.Drawing.Size(16, 16);
			this.MSIME_AutoCorrect_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.MSIME_AutoCorrect_Help.Click += new System.EventHandler(this.MSIME_AutoCorrect_Help_Click);
			// 
			// MSIME_AutoCorrect_Label
			// 
			this.MSIME_AutoCorrect_Label.Location = new System.Drawing.Point(12, 21);
			this.MSIME_AutoCorrect_Label.Name = "MSIME_AutoCorrect_Label";
			this.MSIME_AutoCorrect_Label.Size = new System.Drawing.Size(195, 20);
			this.MSIME_AutoCorrect_Label.Text = "入力オートコレクト";
			// 
			// Panel_About
			// 
			this.Panel_About.Controls.Add(this.About_ThisAuthor);
			this.Panel_About.Controls.Add(this.About_IconAuthor);
			this.Panel_About.Controls.Add(this.About_IconThanx);
			this.Panel_About.Controls.Add(this.About_ThisCorpration);
			this.Panel_About.Controls.Add(this.HelpButton);
			this.Panel_About.Controls.Add(this.About_ThisVersion);
			this.Panel_About.Controls.Add(this.About_ThisName);
			this.Panel_About.Location = new System.Drawing.Point(0, 0);
			this.Panel_About.Name = "Panel_About";
			this.Panel_About.Size = new System.Drawing.Size(240, 268);
			// 
			// About_ThisAuthor
			// 
			this.About_ThisAuthor.Location = new System.Drawing.Point(53, 92);
			this.About_ThisAuthor.Name = "About_ThisAuthor";
			this.About_ThisAuthor.Size = new System.Drawing.Size(167, 20);
			this.About_ThisAuthor.Text = "Hanako Sample";
			// 
			// About_IconAuthor
			// 
			this.About_IconAuthor.Location = new System.Drawing.Point(53, 140);
			this.About_IconAuthor.Name = "About_IconAuthor";
			this.About_IconAuthor.Size = new System.Drawing.Size(167, 20);
			this.About_IconAuthor.Text = "2ch あいこん置き場の人";
			// 
			// About_IconThanx
			// 
			this.About_IconThanx.Location = new System.Drawing.Point(30, 120);
			this.About_IconThanx.Name = "About_IconThanx";
			this.About_IconThanx.Size = new System.Drawing.Size(199, 20);
			this.About_IconThanx.Text = "アイコン制作 - Thanx!";
			// 
			// About_ThisCorpration
			// 
			this.About_ThisCorpration.Location = new System.Drawing.Point(53, 72);
			this.About_ThisCorpration.Name = "About_ThisCorpration";
			this.About_ThisCorpration.Size = new System.Drawing.Size(167, 20);
			this.About_ThisCorpration.Text = "sample-site.example 管理者";
			// 
			// HelpButton
			// 
			this.HelpButton.Location = new System.Drawing.Point(83, 171);
			this.HelpButton.Name = "HelpButton";
			this.HelpButton.Size = new System.Drawing.Size(72, 20);
			this.HelpButton.TabIndex = 4;
			this.HelpButton.Text = "Help";
			this.HelpButton.Click += new System.EventHandler(this.HelpButton_Click);
			// 
			// About_ThisVersion
			// 
			this.About_ThisVersion.Location = new System.Drawing.Point(53, 52);
			this.About_ThisVersion.Name = "About_ThisVersion";
			this.About_ThisVersion.Size = new System.Drawing.Size(176, 20);
			this.About_ThisVersion.Text = "-";
			// 
			// About_ThisName
			// 
			this.About_ThisName.Location = new System.Drawing.Point(22, 27);
			this.About_ThisName.Name = "About_ThisName";
			this.About_ThisName.Size = new System.Drawing.Size(207, 20);
			this.About_ThisName.Text = "Pocket の手 - 日本語環境設定";
			// 
			// Panel_MSIME_Conversion
			// 
			this.Panel_MSIME_Conversion.Controls.Add(this.MSIME_ConversionMode_Help);
			this.Panel_MSIME_Conversion.Controls.Add(this.MSIME_ConversionMode);
			this.Panel_MSIME_Conversion.Controls.Add(this.MSIME_ConversionMode_Label);
			this.Panel_MSIME_Conversion.Controls.Add(this.ConversionTreeView_Help);
			this.Panel_MSIME_Conversion.Controls.Add(this.ConversionTreeView);
			this.Panel_MSIME_Conversion.Controls.Add(this.MSIME_DetermineWhenMoving_Help);
			this.Panel_MSIME_Conversion.Controls.Add(this.MSIME_DetermineWhenMoving);
			this.Panel_MSIME_Conversion.Controls.Add(this.MSIME_CharInKana_Help);
			this.Panel_MSIME_Conversion.Controls.Add(this.MSIME_CharInKana);
			this.Panel_MSIME_Conversion.Controls.Add(this.MSIME_ShowCharComment_Help);
			this.Panel_MSIME_Conversion.Controls.Add(this.MSIME_ShowCharComment);
			this.Panel_MSIME_Conversion.Location = new System.Drawing.Point(0, 0);
			this.Panel_MSIME_Conversion.Name = "Panel_MSIME_Conversion";
			this.Panel_MSIME_Conversion.Size = new System.Drawing.Size(240, 268);
			// 
			// MSIME_ConversionMode_Help
			// 
			this.MSIME_ConversionMode_Help.Image = ((System.Drawing.Image)(resources.GetObject("MSIME_ConversionMode_Help.Image")));
			this.MSIME_ConversionMode_Help.Location = new System.Drawing.Point(210, 17);
			this.MSIME_ConversionMode_Help.Name = "MSIME_ConversionMode_Help";
			this.MSIME_ConversionMode_Help.Size = new System.Drawing.Size(16, 16);
			this.MSIME_ConversionMode_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.MSIME_ConversionMode_Help.Click += new System.EventHandler(this.MSIME_ConversionMode_Help_Click);
			// 
			// MSIME_ConversionMode
			// 
			this.MSIME_ConversionMode.Location = new System.Drawing.Point(106, 13);
			this.MSIME_ConversionMode.Name = "MSIME_ConversionMode";
			this.MSIME_ConversionMode.Size = new System.Drawing.Size(94, 22);
			this.MSIME_ConversionMode.TabIndex = 1;
			this.MSIME_ConversionMode.SelectedIndexChanged += new System.EventHandler(this.MSIME_ConversionMode_SelectedIndexChanged);
			// 
			// MSIME_ConversionMode_Label
			// 
			this.MSIME_ConversionMode_Label.Location = new System.Drawing.Point(12, 17);
			this.MSIME_ConversionMode_Label.Name = "MSIME_ConversionMode_Label";
			this.MSIME_ConversionMode_Label.Size = new System.Drawing.Size(92, 20);
			this.MSIME_ConversionMode_Label.Text = "変換モード";
			// 
			// ConversionTreeView_Help
			// 
			this.ConversionTreeView_Help.Image = ((System.Drawing.Image)(resources.GetObject("ConversionTreeView_Help.Image")));
			this.ConversionTreeView_Help.Location = new System.Drawing.Point(210, 44);
			this.ConversionTreeView_Help.Name = "ConversionTreeView_Help";
			this.ConversionTreeView_Help.Size = new System.Drawing.Size(16, 16);
			this.ConversionTreeView_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.ConversionTreeView_Help.Click += new System.EventHandler(this.ConversionTreeView_Help_Click);
			// 
			// ConversionTreeView
			// 
			this.ConversionTreeView.CheckBoxes = true;
			this.ConversionTreeView.Location = new System.Drawing.Point(12, 44);
			this.ConversionTreeView.Name = "ConversionTreeView";
			this.ConversionTreeView.Size = new System.Drawing.Size(188, 148);
			this.ConversionTreeView.TabIndex = 4;
			this.ConversionTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.ConversionTreeView_AfterCheck);
			this.ConversionTreeView.MouseUpOveride += new PocketHand2_Shared.MyTreeView.MouseDownOverideEventHandler(this.ConversionTreeView_MouseUpOveride);
			// 
			// MSIME_DetermineWhenMoving_Help
			// 
			this.MSIME_DetermineWhenMoving_Help.Image = ((System.Drawing.Image)(resources.GetObject("MSIME_DetermineWhenMoving_Help.Image")));
			this.MSIME_DetermineWhenMoving_Help.Location = new System.Drawing.Point(210, 200);
			this.MSIME_DetermineWhenMoving_Help.Name = "MSIME_DetermineWhenMoving_Help";
			this.MSIME_DetermineWhenMoving_Help.Size = new System.Drawing.Size(16, 16);
			this.MSIME_DetermineWhenMoving_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.MSIME_DetermineWhenMoving_Help.Click += new System.EventHandler(this.MSIME_DetermineWhenMoving_Help_Click);
			// 
			// MSIME_DetermineWhenMoving
			// 
			this.MSIME_DetermineWhenMoving.Location = new System.Drawing.Point(12, 197);
			this.MSIME_DetermineWhenMoving.Name = "MSIME_DetermineWhenMoving";
			this.MSIME_DetermineWhenMoving.Size = new System.Drawing.Size(188, 20);
			this.MSIME_DetermineWhenMoving.TabIndex = 6;
			this.MSIME_DetermineWhenMoving.Text = "注目文節は移動時確定する";
			this.MSIME_DetermineWhenMoving.Click += new System.EventHandler(this.MSIME_DetermineWhenMoving_Click);
			// 
			// MSIME_CharInKana_Help
			// 
			this.MSIME_CharInKana_Help.Image = ((System.Drawing.Image)(resources.GetObject("MSIME_CharInKana_Help.Image")));
			this.MSIME_CharInKana_Help.Location = new System.Drawing.Point(210, 220);
			this.MSIME_CharInKana_Help.Name = "MSIME_CharInKana_Help";
			this.MSIME_CharInKana_Help.Size = new System.Drawing.Size(16, 16);
			this.MSIME_CharInKana_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.MSIME_CharInKana_Help.Click += new System.EventHandler(this.MSIME_CharInKana_Help_Click);
			// 
			// MSIME_CharInKana
			// 
			this.MSIME_CharInKana.Location = new System.Drawing.Point(12, 217);
			this.MSIME_CharInKana.Name = "MSIME_CharInKana";
			this.MSIME_CharInKana.Size = new System.Drawing.Size(188, 20);
			this.MSIME_CharInKana.TabIndex = 8;
			this.MSIME_CharInKana.Text = "数字キーで変換候補を選択";
			this.MSIME_CharInKana.Click += new System.EventHandler(this.MSIME_CharInKana_Click);
			// 
			// MSIME_ShowCharComment_Help
			// 
			this.MSIME_ShowCharComment_Help.Image = ((System.Drawing.Image)(resources.GetObject("MSIME_ShowCharComment_Help.Image")));
			this.MSIME_ShowCharComment_Help.Location = new System.Drawing.Point(210, 240);
			this.MSIME_ShowCharComment_Help.Name = "MSIME_ShowCharComment_Help";
			this.MSIME_ShowCharComment_Help.Size = new System.Drawing.Size(16, 16);
			this.MSIME_ShowCharComment_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.MSIME_ShowCharComment_Help.Click += new System.EventHandler(this.MSIME_ShowCharComment_Help_Click);
			// 
			// MSIME_ShowCharComment
			// 
			this.MSIME_ShowCharComment.Location = new System.Drawing.Point(12, 237);
			this.MSIME_ShowCharComment.Name = "MSIME_ShowCharComment";
			this.MSIME_ShowCharComment.Size = new System.Drawing.Size(188, 20);
			this.MSIME_ShowCharComment.TabIndex = 10;
			this.MSIME_ShowCharComment.Text = "文字コメントを表示する";
			this.MSIME_ShowCharComment.Click += new System.EventHandler(this.MSIME_ShowCharComment_Click);
			// 
			// Panel_MSIME_General
			// 
			this.Panel_MSIME_General.Controls.Add(this.MSIME_Version);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_Version_Label);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_keystyle_Selector);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_keystyle_Help);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_keystyle_Label);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_InputMethod_Help);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_InputMethod);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_InputMethod_Label);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_DefaultInputMode_Help);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_DefaultInputMode);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_DefaultInputMode_Label);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_Punctuation_Help);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_Punctuation);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_Punctuation_Label);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_BracketsAndSlash_Help);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_BracketsAndSlash);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_BracketsAndSlash_Label);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_NumericPad_Help);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_NumericPad);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_NumericPad_Label);
			this.Panel_MSIME_General.Controls.Add(this.MSIME_deffont_alwaysuse);
			this.Panel_MSIME_General.Location = new System.Drawing.Point(0, 0);
			this.Panel_MSIME_General.Name = "Panel_MSIME_General";
			this.Panel_MSIME_General.Size = new System.Drawing.Size(240, 268);
			// 
			// MSIME_Version
			// 
			this.MSIME_Version.Location = new System.Drawing.Point(152, 14);
			this.MSIME_Version.Name = "MSIME_Version";
			this.MSIME_Version.ReadOnly = true;
			this.MSIME_Version.Size = new System.Drawing.Size(55, 21);
			this.MSIME_Version.TabIndex = 0;
			// 
			// MSIME_Version_Label
			// 
			this.MSIME_Version_Label.Location = new System.Drawing.Point(12, 17);
			this.MSIME_Version_Label.Name = "MSIME_Version_Label";
			this.MSIME_Version_Label.Size = new System.Drawing.Size(134, 20);
			this.MSIME_Version_Label.Text = "MS-IME バージョン";
			// 
			// MSIME_keystyle_Selector
			// 
			this.MSIME_keystyle_Selector.Location = new System.Drawing.Point(106, 48);
			this.MSIME_keystyle_Selector.Name = "MSIME_keystyle_Selector";
			this.MSIME_keystyle_Selector.Size = new System.Drawing.Size(94, 22);
			this.MSIME_keystyle_Selector.TabIndex = 2;
			this.MSIME_keystyle_Selector.SelectedIndexChanged += new System.EventHandler(this.keystyle_Selector_SelectedIndexChanged);
			// 
			// MSIME_keystyle_Help
			// 
			this.MSIME_keystyle_Help.Image = ((System.Drawing.Image)(resources.GetObject("MSIME_keystyle_Help.Image")));
			this.MSIME_keystyle_Help.Location = new System.Drawing.Point(210, 51);
			this.MSIME_keystyle_Help.Name = "MSIME_keystyle_Help";
			this.MSIME_keystyle_Help.Size = new System.Drawing.Size(16, 16);
			this.MSIME_keystyle_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.MSIME_keystyle_Help.Click += new System.EventHandler(this.MSIME_keystyle_Help_Click);
			// 
			// MSIME_keystyle_Label
			// 
			this.MSIME_keystyle_Label.Location = new System.Drawing.Point(12, 52);
			this.MSIME_keystyle_Label.Name = "MSIME_keystyle_Label";
			this.MSIME_keystyle_Label.Size = new System.Drawing.Size(92, 20);
			this.MSIME_keystyle_Label.Text = "キー設定";
			// 
			// MSIME_InputMethod_Help
			// 
			this.MSIME_InputMethod_Help.Image = ((System.Drawing.Image)(resources.GetObject("MSIME_InputMethod_Help.Image")));
			this.MSIME_InputMethod_Help.Location = new System.Drawing.Point(210, 79);
			this.MSIME_InputMethod_Help.Name = "MSIME_InputMethod_Help";
			this.MSIME_InputMethod_Help.Size = new System.Drawing.Size(16, 16);
			this.MSIME_InputMethod_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.MSIME_InputMethod_Help.Click += new System.EventHandler(this.MSIME_InputMethod_Help_Click);
			// 
			// MSIME_InputMethod
			// 
			this.MSIME_InputMethod.Location = new System.Drawing.Point(106, 76);
			this.MSIME_InputMethod.Name = "MSIME_InputMethod";
			this.MSIME_InputMethod.Size = new System.Drawing.Size(94, 22);
			this.MSIME_InputMethod.TabIndex = 6;
			this.MSIME_InputMethod.SelectedIndexChanged += new System.EventHandler(this.MSIME_InputMethod_SelectedIndexChanged);
			// 
			// MSIME_InputMethod_Label
			// 
			this.MSIME_InputMethod_Label.Location = new System.Drawing.Point(12, 80);
			this.MSIME_InputMethod_Label.Name = "MSIME_InputMethod_Label";
			this.MSIME_InputMethod_Label.Size = new System.Drawing.Size(92, 20);
			this.MSIME_InputMethod_Label.Text = "モード ";
			// 
			// MSIME_DefaultInputMode_Help
			// 
			this.MSIME_DefaultInputMode_Help.Image = ((System.Drawing.Image)(resources.GetObject("MSIME_DefaultInputMode_Help.Image")));
			this.MSIME_DefaultInputMode_Help.Location = new System.Drawing.Point(210, 107);
			this.MSIME_DefaultInputMode_Help.Name = "MSIME_DefaultInputMode_Help";
			this.MSIME_DefaultInputMode_Help.Size = new System.Drawing.Size(16, 16);
			this.MSIME_DefaultInputMode_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.MSIME_DefaultInputMode_Help.Click += new System.EventHandler(this.MSIME_DefaultInputMode_Help_Click);
			// 
			// MSIME_DefaultInputMode
			// 
			this.MSIME_DefaultInputMode.Location = new System.Drawing.Point(106, 104);
			this.MSIME_DefaultInputMode.Name = "MSIME_DefaultInputMode";
			this.MSIME_DefaultInputMode.Size = new System.Drawing.Size(94, 22);
			this.MSIME_DefaultInputMode.TabIndex = 9;
			this.MSIME_DefaultInputMode.SelectedIndexChanged += new System.EventHandler(this.MSIME_DefaultInputMode_SelectedIndexChanged);
			// 
			// MSIME_DefaultInputMode_Label
			// 
			this.MSIME_DefaultInputMode_Label.Location = new System.Drawing.Point(12, 108);
			this.MSIME_DefaultInputMode_Label.Name = "MSIME_DefaultInputMode_Label";
			this.MSIME_DefaultInputMode_Label.Size = new System.Drawing.Size(92, 20);
			this.MSIME_DefaultInputMode_Label.Text = "初期入力モード ";
			// 
			// MSIME_Punctuation_Help
			// 
			this.MSIME_Punctuation_Help.Image = ((System.Drawing.Image)(resources.GetObject("MSIME_Punctuation_Help.Image")));
			this.MSIME_Punctuation_Help.Location = new System.Drawing.Point(210, 135);
			this.MSIME_Punctuation_Help.Name = "MSIME_Punctuation_Help";
			this.MSIME_Punctuation_Help.Size = new System.Drawing.Size(16, 16);
			this.MSIME_Punctuation_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.MSIME_Punctuation_Help.Click += new System.EventHandler(this.MSIME_Punctuation_Help_Click);
			// 
			// MSIME_Punctuation
			// 
			this.MSIME_Punctuation.Location = new System.Drawing.Point(106, 132);
			this.MSIME_Punctuation.Name = "MSIME_Punctuation";
			this.MSIME_Punctuation.Size = new System.Drawing.Size(94, 22);
			this.MSIME_Punctuation.TabIndex = 12;
			this.MSIME_Punctuation.SelectedIndexChanged += new System.EventHandler(this.MSIME_Punctuation_SelectedIndexChanged);
			// 
			// MSIME_Punctuation_Label
			// 
			this.MSIME_Punctuation_Label.Location = new System.Drawing.Point(12, 136);
			this.MSIME_Punctuation_Label.Name = "MSIME_Punctuation_Label";
			this.MSIME_Punctuation_Label.Size = new System.Drawing.Size(92, 20);
			this.MSIME_Punctuation_Label.Text = "句読点";
			// 
			// MSIME_BracketsAndSlash_Help
			// 
			this.MSIME_BracketsAndSlash_Help.Image = ((System.Drawing.Image)(resources.GetObject("MSIME_BracketsAndSlash_Help.Image")));
			this.MSIME_BracketsAndSlash_Help.Location = new System.Drawing.Point(210, 163);
			this.MSIME_BracketsAndSlash_Help.Name = "MSIME_BracketsAndSlash_Help";
			this.MSIME_BracketsAndSlash_Help.Size = new System.Drawing.Size(16, 16);
			this.MSIME_BracketsAndSlash_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.MSIME_BracketsAndSlash_Help.Click += new System.EventHandler(this.MSIME_BracketsAndSlash_Help_Click);
			// 
			// MSIME_BracketsAndSlash
			// 
			this.MSIME_BracketsAndSlash.Location = new System.Drawing.Point(106, 160);
			this.MSIME_BracketsAndSlash.Name = "MSIME_BracketsAndSlash";
			this.MSIME_BracketsAndSlash.Size = new System.Drawing.Size(94, 22);
			this.MSIME_BracketsAndSlash.TabIndex = 15;
			this.MSIME_BracketsAndSlash.SelectedIndexChanged += new System.EventHandler(this.MSIME_BracketsAndSlash_SelectedIndexChanged);
			// 
			// MSIME_BracketsAndSlash_Label
			// 
			this.MSIME_BracketsAndSlash_Label.Location = new System.Drawing.Point(12, 164);
			this.MSIME_BracketsAndSlash_Label.Name = "MSIME_BracketsAndSlash_Label";
			this.MSIME_BracketsAndSlash_Label.Size = new System.Drawing.Size(92, 20);
			this.MSIME_BracketsAndSlash_Label.Text = "記号";
			// 
			// MSIME_NumericPad_Help
			// 
			this.MSIME_NumericPad_Help.Image = ((System.Drawing.Image)(resources.GetObject("MSIME_NumericPad_Help.Image")));
			this.MSIME_NumericPad_Help.Location = new System.Drawing.Point(210, 193);
			this.MSIME_NumericPad_Help.Name = "MSIME_NumericPad_Help";
			this.MSIME_NumericPad_Help.Size = new System.Drawing.Size(16, 16);
			this.MSIME_NumericPad_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.MSIME_NumericPad_Help.Click += new System.EventHandler(this.MSIME_NumericPad_Help_Click);
			// 
			// MSIME_NumericPad
			// 
			this.MSIME_NumericPad.Location = new System.Drawing.Point(106, 190);
			this.MSIME_NumericPad.Name = "MSIME_NumericPad";
			this.MSIME_NumericPad.Size = new System.Drawing.Size(94, 22);
			this.MSIME_NumericPad.TabIndex = 18;
			this.MSIME_NumericPad.SelectedIndexChanged += new System.EventHandler(this.MSIME_NumericPad_SelectedIndexChanged);
			// 
			// MSIME_NumericPad_Label
			// 
			this.MSIME_NumericPad_Label.Location = new System.Drawing.Point(12, 194);
			this.MSIME_NumericPad_Label.Name = "MSIME_NumericPad_Label";
			this.MSIME_NumericPad_Label.Size = new System.Drawing.Size(92, 20);
			this.MSIME_NumericPad_Label.Text = "テンキー入力";
			// 
			// MSIME_deffont_alwaysuse
			// 
			this.MSIME_deffont_alwaysuse.Location = new System.Drawing.Point(12, 218);
			this.MSIME_deffont_alwaysuse.Name = "MSIME_deffont_alwaysuse";
			this.MSIME_deffont_alwaysuse.Size = new System.Drawing.Size(188, 20);
			this.MSIME_deffont_alwaysuse.TabIndex = 20;
			this.MSIME_deffont_alwaysuse.Text = "未確定文字のフォントを固定";
			this.MSIME_deffont_alwaysuse.Visible = false;
			this.MSIME_deffont_alwaysuse.Click += new System.EventHandler(this.MSIME_deffont_alwaysuse_Click);
			// 
			// Panel_Font
			// 
			this.Panel_Font.Controls.Add(this.EUDC_BrowseButton);
			this.Panel_Font.Controls.Add(this.EUDC);
			this.Panel_Font.Controls.Add(this.EUDC_Help);
			this.Panel_Font.Controls.Add(this.EUDC_CheckBox);
			this.Panel_Font.Location = new System.Drawing.Point(0, 0);
			this.Panel_Font.Name = "Panel_Font";
			this.Panel_Font.Size = new System.Drawing.Size(240, 268);
			// 
			// EUDC_BrowseButton
			// 
			this.EUDC_BrowseButton.Image = ((System.Drawing.Image)(resources.GetObject("EUDC_BrowseButton.Image")));
			this.EUDC_BrowseButton.Location = new System.Drawing.Point(210, 47);
			this.EUDC_BrowseButton.Name = "EUDC_BrowseButton";
			this.EUDC_BrowseButton.Size = new System.Drawing.Size(16, 16);
			this.EUDC_BrowseButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.EUDC_BrowseButton.Click += new System.EventHandler(this.EUDC_BrowseButton_Click);
			// 
			// EUDC
			// 
			this.EUDC.Enabled = false;
			this.EUDC.Location = new System.Drawing.Point(12, 44);
			this.EUDC.Name = "EUDC";
			this.EUDC.Size = new System.Drawing.Size(192, 21);
			this.EUDC.TabIndex = 1;
			this.EUDC.TextChanged += new System.EventHandler(this.EUDC_TextChanged);
			this.EUDC.EnabledChanged += new System.EventHandler(this.EUDC_EnabledChanged);
			// 
			// EUDC_Help
			// 
			this.EUDC_Help.Image = ((System.Drawing.Image)(resources.GetObject("EUDC_Help.Image")));
			this.EUDC_Help.Location = new System.Drawing.Point(210, 10);
			this.EUDC_Help.Name = "EUDC_Help";
			this.EUDC_Help.Size = new System.Drawing.Size(16, 16);
			this.EUDC_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.EUDC_Help.Click += new System.EventHandler(this.EUDC_Help_Click);
			// 
			// EUDC_CheckBox
			// 
			this.EUDC_CheckBox.Location = new System.Drawing.Point(12, 17);
			this.EUDC_CheckBox.Name = "EUDC_CheckBox";
			this.EUDC_CheckBox.Size = new System.Drawing.Size(195, 20);
			this.EUDC_CheckBox.TabIndex = 3;
			this.EUDC_CheckBox.Text = "外字ファイルを指定する";
			this.EUDC_CheckBox.Click += new System.EventHandler(this.EUDC_CheckBox_Click);
			// 
			// Panel_SIP
			// 
			this.Panel_SIP.Controls.Add(this.IMELEVEL_Help);
			this.Panel_SIP.Controls.Add(this.IMELEVEL);
			this.Panel_SIP.Location = new System.Drawing.Point(0, 0);
			this.Panel_SIP.Name = "Panel_SIP";
			this.Panel_SIP.Size = new System.Drawing.Size(240, 268);
			// 
			// IMELEVEL_Help
			// 
			this.IMELEVEL_Help.Image = ((System.Drawing.Image)(resources.GetObject("IMELEVEL_Help.Image")));
			this.IMELEVEL_Help.Location = new System.Drawing.Point(210, 19);
			this.IMELEVEL_Help.Name = "IMELEVEL_Help";
			this.IMELEVEL_Help.Size = new System.Drawing.Size(16, 16);
			this.IMELEVEL_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.IMELEVEL_Help.Click += new System.EventHandler(this.IMELEVEL_Help_Click);
			// 
			// IMELEVEL
			// 
			this.IMELEVEL.Location = new System.Drawing.Point(12, 17);
			this.IMELEVEL.Name = "IMELEVEL";
			this.IMELEVEL.Size = new System.Drawing.Size(195, 20);
			this.IMELEVEL.TabIndex = 1;
			this.IMELEVEL.Text = "長文入力時のもたつきをなくす ";
			this.IMELEVEL.Click += new System.EventHandler(this.IMELEVEL_Click);
			// 
			// PocketHand2_Ja
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96, 96);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.Panel_MSIME_MixedJapaneseEnglish);
			this.Controls.Add(this.Panel_MSIME_Conversion);
			this.Controls.Add(this.Panel_MSIME_General);
			this.Controls.Add(this.Panel_SIP);
			this.Controls.Add(this.Panel_MSIME_AutoCorrect);
			this.Controls.Add(this.Panel_Font);
			this.Controls.Add(this.Panel_About);
			this.Menu = this.mainMenu1;
			this.Name = "PocketHand2_Ja";
			this.Text = "Pocket の手 - 日本語環境設定";
			this.Closed += new System.EventHandler(this.Form1_Closed);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Panel_MSIME_MixedJapaneseEnglish.ResumeLayout(false);
			this.Panel_MSIME_AutoCorrect.ResumeLayout(false);
			this.Panel_About.ResumeLayout(false);
			this.Panel_MSIME_Conversion.ResumeLayout(false);
			this.Panel_MSIME_General.ResumeLayout(false);
			this.Panel_Font.ResumeLayout(false);
			this.Panel_SIP.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		static void Main(string[] argv)
		{
			// The mutex is created unowned. WaitOne with a zero timeout tries to take it without
			// blocking, and fails while another running instance owns it.
			_mutex = new Mutex(false, "PocketHand2_Ja");
			if (!_mutex.WaitOne(0, false))
			{
				// No message loop is running yet, so returning from Main is what actually ends
				// this second instance.
				Application.Exit();
				return;
			}
			// The constructor does all the work of command-line mode, so the form may come back
			// only partly built.
			PocketHand2_Ja form = new PocketHand2_Ja(argv);
			// In command-line mode the work is already done in the constructor, so no message loop
			// is started.
			if(!form.CommandLineMode)
				Application.Run(form);
			return;
		}

		/// <summary>
		/// Fills every combo, tree and list from localized resources. The Get* helpers treat item
		/// positions as codes, so the order here must match the bit mappings, for example default
		/// input mode positions 0 to 4.
		/// </summary>
		private void FormInitialize()
		{
			// Shows the version and file date that GetInfo parsed from the assembly name and
			// executable.
			About_ThisVersion.Text = "Ver. "+ThisVersion.ToString()+" ( "+ThisDate.ToShortDateString()+" )";

			// Two entries. Position 1 corresponds to bit 0x1 of option3.
			MSIME_InputMethod.Items.Add(resMan.GetString("MSIME_InputMethod1", culture));
			MSIME_InputMethod.Items.Add(resMan.GetString("MSIME_InputMethod2", culture));

			// Five entries. Positions 3 and 4 map to the combined codes 0xA and 0xC rather than to
			// single bits.
			MSIME_DefaultInputMode.Items.Add(resMan.GetString("MSIME_DefaultInputMode1", culture));
			MSIME_DefaultInputMode.Items.Add(resMan.GetString("MSIME_DefaultInputMode2", culture));
			MSIME_DefaultInputMode.Items.Add(resMan.GetString("MSIME_DefaultInputMode3", culture));
			MSIME_DefaultInputMode.Items.Add(resMan.GetString("MSIME_DefaultInputMode4", culture));
			MSIME_DefaultInputMode.Items.Add(resMan.GetString("MSIME_DefaultInputMode5", culture));

			// Four entries, one for each value of the two-bit field under mask 0x30000 in option1.
			MSIME_Punctuation.Items.Add(resMan.GetString("MSIME_Punctuation1", culture));
			MSIME_Punctuation.Items.Add(resMan.GetString("MSIME_Punctuation2", culture));
			MSIME_Punctuation.Items.Add(resMan.GetString("MSIME_Punctuation3", culture));
			MSIME_Punctuation.Items.Add(resMan.GetString("MSIME_Punctuation4", culture));

			// Four entries for the two-bit field under mask 0xC0000 in option1.
			MSIME_BracketsAndSlash.Items.Add(resMan.GetString("MSIME_BracketsAndSlash1", culture));
			MSIME_BracketsAndSlash.Items.Add(resMan.GetString("MSIME_BracketsAndSlash2", culture));
			MSIME_BracketsAndSlash.Items.Add(resMan.GetString("MSIME_BracketsAndSlash3", culture));
			MSIME_BracketsAndSlash.Items.Add(resMan.GetString("MSIME_BracketsAndSlash4", culture));

			// Three entries for the field under mask 0x600 in option3. The fourth bit pattern has
			// no entry.
			MSIME_NumericPad.Items.Add(resMan.GetString("MSIME_NumericPad1", culture));
			MSIME_NumericPad.Items.Add(resMan.GetString("MSIME_NumericPad2", culture));
			MSIME_NumericPad.Items.Add(resMan.GetString("MSIME_NumericPad3", culture));

			// Two entries. Position 1 sets both bits of 0x3000 in option3.
			MSIME_ConversionMode.Items.Add(resMan.GetString("MSIME_ConversionMode1", culture));
			MSIME_ConversionMode.Items.Add(resMan.GetString("MSIME_ConversionMode2", culture));

			// The node order is relied on elsewhere. Node 0 holds punctuation with six trigger
			// children, and node 1 holds non-kanji candidates with four children.
			ConversionTreeView.Nodes.Add(resMan.GetString("MSIME_PunctuationMarks", culture));
			// Each trigger child's position is its bit number in Trigger, so child 0 is 0x1 and
			// child 5 is 0x20.
			ConversionTreeView.Nodes[0].Nodes.Add(resMan.GetString("MSIME_Trigger1", culture));
			ConversionTreeView.Nodes[0].Nodes.Add(resMan.GetString("MSIME_Trigger2", culture));
			ConversionTreeView.Nodes[0].Nodes.Add(resMan.GetString("MSIME_Trigger3", culture));
			ConversionTreeView.Nodes[0].Nodes.Add(resMan.GetString("MSIME_Trigger4", culture));
			ConversionTreeView.Nodes[0].Nodes.Add(resMan.GetString("MSIME_Trigger5", culture));
			ConversionTreeView.Nodes[0].Nodes.Add(resMan.GetString("MSIME_Trigger6", culture));
			ConversionTreeView.Nodes.Add(resMan.GetString("MSIME_NonKanjiCandidate", culture));
			// Each non-kanji child's position is its bit number in NonKanjiCandidate, from 0x1 to
			// 0x8.
			ConversionTreeView.Nodes[1].Nodes.Add(resMan.GetString("MSIME_NonKanjiCandidate1", culture));
			ConversionTreeView.Nodes[1].Nodes.Add(resMan.GetString("MSIME_NonKanjiCandidate2", culture));
			ConversionTreeView.Nodes[1].Nodes.Add(resMan.GetString("MSIME_NonKanjiCandidate3", culture));
			ConversionTreeView.Nodes[1].Nodes.Add(resMan.GetString("MSIME_NonKanjiCandidate4", culture));

			// The mode positions 0 to 3 are the very values stored in AutoAlphaStrTable and in the
			// flag fields.
			MSIME_AutoAlphaString_Mode_Selector.Items.Add(resMan.GetString("MSIME_AutoAlphaString_Mode_Selector1", culture));
			MSIME_AutoAlphaString_Mode_Selector.Items.Add(resMan.GetString("MSIME_AutoAlphaString_Mode_Selector2", culture));
			MSIME_AutoAlphaString_Mode_Selector.Items.Add(resMan.GetString("MSIME_AutoAlphaString_Mode_Selector3", culture));
			MSIME_AutoAlphaString_Mode_Selector.Items.Add(resMan.GetString("MSIME_AutoAlphaString_Mode_Selector4", culture));

			// GetAutoCorrect indexes items 0 to 10 directly, so all eleven must be present before
			// FormBind runs.
			MSIME_AutoCorrect.Items.Add(new ListViewItem(resMan.GetString("MSIME_AutoCorrect1", culture)));
			MSIME_AutoCorrect.Items.Add(new ListViewItem(resMan.GetString("MSIME_AutoCorrect2", culture)));
			MSIME_AutoCorrect.Items.Add(new ListViewItem(resMan.GetString("MSIME_AutoCorrect3", culture)));
			MSIME_AutoCorrect.Items.Add(new ListViewItem(resMan.GetString("MSIME_AutoCorrect4", culture)));
			MSIME_AutoCorrect.Items.Add(new ListViewItem(resMan.GetString("MSIME_AutoCorrect5", culture)));
			MSIME_AutoCorrect.Items.Add(new ListViewItem(resMan.GetString("MSIME_AutoCorrect6", culture)));
			MSIME_AutoCorrect.Items.Add(new ListViewItem(resMan.GetString("MSIME_AutoCorrect7", culture)));
			MSIME_AutoCorrect.Items.Add(new ListViewItem(resMan.GetString("MSIME_AutoCorrect8", culture)));
			MSIME_AutoCorrect.Items.Add(new ListViewItem(resMan.GetString("MSIME_AutoCorrect9", culture)));
			MSIME_AutoCorrect.Items.Add(new ListViewItem(resMan.GetString("MSIME_AutoCorrect10", culture)));
			MSIME_AutoCorrect.Items.Add(new ListViewItem(resMan.GetString("MSIME_AutoCorrect11", culture)));

			// The preview messages are indexed in parallel with the autocorrect items, so both
			// lists must stay the same length and in the same order.
			AutoCorrect_Preview_Message.Add(resMan.GetString("MSIME_AutoCorrect_Preview_Message1", culture));
			AutoCorrect_Preview_Message.Add(resMan.GetString("MSIME_AutoCorrect_Preview_Message2", culture));
			AutoCorrect_Preview_Message.Add(resMan.GetString("MSIME_AutoCorrect_Preview_Message3", culture));
			AutoCorrect_Preview_Message.Add(resMan.GetString("MSIME_AutoCorrect_Preview_Message4", culture));
			AutoCorrect_Preview_Message.Add(resMan.GetString("MSIME_AutoCorrect_Preview_Message5", culture));
			AutoCorrect_Preview_Message.Add(resMan.GetString("MSIME_AutoCorrect_Preview_Message6", culture));
			AutoCorrect_Preview_Message.Add(resMan.GetString("MSIME_AutoCorrect_Preview_Message7", culture));
			AutoCorrect_Preview_Message.Add(resMan.GetString("MSIME_AutoCorrect_Preview_Message8", culture));
			AutoCorrect_Preview_Message.Add(resMan.GetString("MSIME_AutoCorrect_Preview_Message9", culture));
			AutoCorrect_Preview_Message.Add(resMan.GetString("MSIME_AutoCorrect_Preview_Message10", culture));
			AutoCorrect_Preview_Message.Add(resMan.GetString("MSIME_AutoCorrect_Preview_Message11", culture));
		}

		/// <summary>
		/// This parses the assembly FullName, "Name, Version=…, Culture=…, PublicKeyToken=…", by
		/// position. The date is the last write time of the executable.
		/// </summary>
		private void GetInfo()
		{
			string[] StringInfo = Assembly.GetExecutingAssembly().FullName.Split(',');
			ThisName = StringInfo[0];
			// Version parses the four-part text, so an assembly name without a Version field would
			// throw here.
			ThisVersion = new Version(StringInfo[1].Split('=')[1]);
			ThisCulture = StringInfo[2].Split('=')[1];
			ThisPublicKeyToken = StringInfo[3].Split('=')[1];
			// ThisDate is the file's write time, not a build stamp stored in the assembly.
			ThisDate = System.IO.File.GetLastWriteTime(ThisFullPath);
		}

		/// <summary>
		/// The general panel is raised before the base load runs, so it is the first panel shown.
		/// </summary>
		protected override void Form1_Load(object sender, System.EventArgs e)
		{
			MSIME_keystyle_Selector.Focus();
			Panel_MSIME_General.BringToFront();
			base.Form1_Load(sender, e);
		}

		/// <summary>
		/// Each menu handler below focuses the panel's first control and brings that panel to the
		/// front.
		/// </summary>
		private void MenuChange_About_Click(object sender, System.EventArgs e)
		{
			Panel_About.BringToFront();
		}

		private void MenuSIP_Click(object sender, EventArgs e)
		{
			IMELEVEL.Focus();
			Panel_SIP.BringToFront();
		}

		private void MenuMSIME_General_Click(object sender, EventArgs e)
		{
			MSIME_keystyle_Selector.Focus();
			Panel_MSIME_General.BringToFront();
		}

		private void MenuMSIME_Conversion_Click(object sender, EventArgs e)
		{
			MSIME_ConversionMode.Focus();
			Panel_MSIME_Conversion.BringToFront();
		}

		private void MenuMSIME_MixedJapaneseEnglish_Click(object sender, EventArgs e)
		{
			MSIME_UseSpaceKey.Focus();
			Panel_MSIME_MixedJapaneseEnglish.BringToFront();
		}

		/// <summary>
		/// The panel is raised before focus moves, so the focused list is on the visible panel.
		/// </summary>
		private void MenuMSIME_AutoCorrect_Click(object sender, EventArgs e)
		{
			Panel_MSIME_AutoCorrect.BringToFront();
			MSIME_AutoCorrect.Focus();
			if(MSIME_AutoCorrect.Items.Count > 0)
			{
				// Selecting the first item fills the preview text when the panel opens.
				MSIME_AutoCorrect.Items[0].Focused = true;
				MSIME_AutoCorrect.Items[0].Selected = true;
			}
		}

		private void MenuFont_Click(object sender, System.EventArgs e)
		{
			EUDC_CheckBox.Focus();
			Panel_Font.BringToFront();
		}

		/// <summary>
		/// Only the three root branches are read. regMSIME and regMSIME_StyleList were created as
		/// children of regIME.
		/// </summary>
		protected override void RegReLoad()
		{
			regIME.Read(regIME);
			regIMELEVEL.Read(regIMELEVEL);
			regEUDC.Read(regEUDC);
		}

		/// <summary>
		/// Creates the branches and an empty rvc. RegGet uses both, so this must run before RegGet.
		/// </summary>
		protected override void RegDefine()
		{
			ResetNoticeFlag = false;

			// The key and hive given here are only a starting point, because SetMSIMERootKey sets
			// both again during RegGet.
			regIME = new RegBranch(RegBaseKey.LocalMachine, @"Software\Microsoft\IMEJP\3.1", RegTreeAccessor.GetInstance());
			regMSIME = new RegBranch(regIME, "MSIME");
			regMSIME_StyleList = new RegBranch(regIME, "StyleList");
			// The style list uses a different accessor from the other branches. FormBind reads its
			// subkey names to fill the key-style combo.
			regMSIME_StyleList.TreeAccessor = RegTreeBuildAccessor.GetInstance();
			regIMELEVEL = new RegBranch(RegBaseKey.LocalMachine, @"System\GWE\EDIT", RegTreeAccessor.GetInstance());
			// The EUDC branch is in the current-user hive, while the IME level setting is
			// machine-wide.
			regEUDC = new RegBranch(RegBaseKey.CurrentUser, "EUDC", RegTreeAccessor.GetInstance());

			rvc = new RegValueCollection();
		}

		/// <summary>
		/// Rebuilds rvc from scratch on every call, so values registered by an earlier call do not
		/// linger.
		/// </summary>
		protected override void RegGet()
		{
			// ValueManager

			rvc.Clear();

			// IMELEVEL stores 2 for checked and 3 for unchecked. The 2 passed to Add is the
			// startup default, which appears checked.
			rvc.Add("IMELEVEL", new RegistryValue(regIMELEVEL, "IMELEVEL", new DefinedBoolConverter()), 2);
			((DefinedBoolConverter)rvc["IMELEVEL"].ValueConverter).TrueValue = 2;
			((DefinedBoolConverter)rvc["IMELEVEL"].ValueConverter).FalseValue = 3;

			// These create the values under regMSIME before the root key is chosen. The final
			// argument of true appears on values that can be deleted or may be missing.
			new RegistryValue(regMSIME,"Version", StringConverter.GetInstance());
			// The converter default "MSIME_PPC" matches the startup value given to rvc further
			// down.
			new RegistryValue(regMSIME,"keystyle", new DefinedStringConverter("MSIME_PPC"));
			new RegistryValue(regMSIME,"option1", new DefinedDwordConverter(0x00150280), true);
			new RegistryValue(regMSIME,"option3", new DefinedDwordConverter(0x00000001), true);
			new RegistryValue(regMSIME,"Trigger", new DefinedDwordConverter(0x0000000E), true);
			new RegistryValue(regMSIME,"NonKanjiCandidate", new DefinedDwordConverter(0x00010003), true);
			new RegistryValue(regMSIME,"deffont_alwaysuse", BoolConverter.GetInstance(), true);
			new RegistryValue(regMSIME,"CharInKana", BoolConverter.GetInstance(), true);
			new RegistryValue(regMSIME,"ShowCharComment", BoolConverter.GetInstance(), true);
			new RegistryValue(regMSIME,"shiftmode", BoolConverter.GetInstance(), true);
			// AtShiftModeOut uses explicit values 1 and 0 rather than the shared bool converter.
			new RegistryValue(regMSIME,"AtShiftModeOut", new DefinedBoolConverter(1, 0, true), true);
			// Unlike its neighbours, AutoAlphaFlag is registered without the final true argument.
			new RegistryValue(regMSIME,"AutoAlphaFlag", new DefinedDwordConverter(0x33000001));
			// The defaults use the same "mode,string" form that FormBind parses, for example
			// "1,http:" is mode 1 for "http:".
			new RegistryValue(regMSIME,"AutoAlphaStr", new DefinedMultiStringConverter("1,http:","1,file:","1,ftp:","1,mailto:","1,news:","1,//www.","1,www.","2,windows"), true);
			new RegistryValue(regMSIME,"AutoCorrect", new DefinedDwordConverter(0x00030000), true);

			// This must run before regIME.Read, because it moves regIME to whichever version and
			// hive has an MSIME key. When none is found, all IME panels are disabled; the command
			// line has no panels.
			if(!SetMSIMERootKey() && !CommandLineMode)
			{
				Panel_MSIME_General.Enabled = false;
				Panel_MSIME_Conversion.Enabled = false;
				Panel_MSIME_MixedJapaneseEnglish.Enabled = false;
				Panel_MSIME_AutoCorrect.Enabled = false;
			}

			// Read here, after the root key is fixed, so the values come from the hive and version
			// that were found.
			regIME.Read(regIME);

			// The third argument is the startup value used by "restore startup state". Some of
			// these differ from the converter defaults above, for example option1 0x00150200
			// against 0x00150280.
			rvc.Add("MSIME_Version", regMSIME["Version"], "3.1");
			rvc.Add("MSIME_keystyle", regMSIME["keystyle"], "MSIME_PPC");
			rvc.Add("MSIME_option1", regMSIME["option1"], 0x00150200);
			rvc.Add("MSIME_option3", regMSIME["option3"], 0x00000001);
			rvc.Add("MSIME_Trigger", regMSIME["Trigger"], 0x0000000E);
			rvc.Add("MSIME_NonKanjiCandidate", regMSIME["NonKanjiCandidate"], 0x00010003);
			rvc.Add("MSIME_deffont_alwaysuse", regMSIME["deffont_alwaysuse"], false);
			rvc.Add("MSIME_CharInKana", regMSIME["CharInKana"], false);
			rvc.Add("MSIME_ShowCharComment", regMSIME["ShowCharComment"], false);
			rvc.Add("MSIME_shiftmode", regMSIME["shiftmode"], false);
			rvc.Add("MSIME_AtShiftModeOut", regMSIME["AtShiftModeOut"], true);
			rvc.Add("MSIME_AutoAlphaFlag", regMSIME["AutoAlphaFlag"], 0x00000000);
			// An empty array as the startup value means restoring the startup state leaves no user
			// strings.
			rvc.Add("MSIME_AutoAlphaStr", regMSIME["AutoAlphaStr"], new string[0]);
			rvc.Add("MSIME_AutoCorrect", regMSIME["AutoCorrect"], false);
			
			// The custom-character font path lives under HKCU\EUDC. An empty default means no font
			// is set.
			rvc.Add("EUDC", new RegistryValue(regEUDC, "SystemDefaultEUDCFont", StringConverter.GetInstance(), true), "");
		}

		/// <summary>
		/// This probes from newest to oldest, checking HKCU before HKLM for each version. It
		/// returns true on the first hive and key where the MSIME branch exists, leaving regIME
		/// pointed there.
		/// </summary>
		private bool SetMSIMERootKey()
		{
			// IMEJP 3.1 / HKCU
			regIME.BaseKey = RegBaseKey.CurrentUser;
			// Setting Key on the parent branch also changes where the child regMSIME looks.
			regIME.Key = @"Software\Microsoft\IMEJP\3.1";
			if(regMSIME.Exists())
				return true;

			// IMEJP 3.1 / HKLM
			regIME.BaseKey = RegBaseKey.LocalMachine;
			// Only the hive changes here. The key is still the 3.1 path set above.
			if(regMSIME.Exists())
				return true;

			// IMEJP 3.0 / HKCU
			regIME.BaseKey = RegBaseKey.CurrentUser;
			// The second version is tried only after both hives failed for 3.1.
			regIME.Key = @"Software\Microsoft\IMEJP\3.0";
			if(regMSIME.Exists())
				return true;

			// IMEJP 3.0 / HKLM
			regIME.BaseKey = RegBaseKey.LocalMachine;
			if(regMSIME.Exists())
				return true;

			// IME98 / HKCU
			regIME.BaseKey = RegBaseKey.CurrentUser;
			regIME.Key = @"Software\Microsoft\Windows\CurrentVersion\Ime\Japan\IME98";
			// IME98 names the key style value "style" instead of "keystyle". The rename stays in
			// effect after this method returns.
			regMSIME["keystyle"].Name = "style";
			if(regMSIME.Exists())
				return true;

			// IME98 / HKLM
			regIME.BaseKey = RegBaseKey.LocalMachine;
			// The IME98 probe keeps the renamed "style" value from the current-user attempt.
			if(regMSIME.Exists())
				return true;

			// When nothing is found, regIME is left at the last key probed, the IME98 key in HKLM.
			return false;
		}

		/// <summary>
		/// Handlers are detached around each block so that filling the controls from stored values
		/// does not write those same values straight back.
		/// </summary>
		protected override void FormBind()
		{
			// T, D bool
			IMELEVEL.Checked = (bool)rvc["IMELEVEL"].Value;
			// M Combo
			MSIME_keystyle_Selector.SelectedIndexChanged -= 
				new EventHandler(this.keystyle_Selector_SelectedIndexChanged);
			MSIME_InputMethod.SelectedIndexChanged -= 
				new EventHandler(this.MSIME_InputMethod_SelectedIndexChanged);
			MSIME_DefaultInputMode.SelectedIndexChanged -= 
				new EventHandler(this.MSIME_DefaultInputMode_SelectedIndexChanged);
			MSIME_Punctuation.SelectedIndexChanged -= 
				new EventHandler(this.MSIME_Punctuation_SelectedIndexChanged);
			MSIME_BracketsAndSlash.SelectedIndexChanged -= 
				new EventHandler(this.MSIME_BracketsAndSlash_SelectedIndexChanged);
			MSIME_NumericPad.SelectedIndexChanged -= 
				new EventHandler(this.MSIME_NumericPad_SelectedIndexChanged);
			MSIME_deffont_alwaysuse.Click -= 
				new EventHandler(this.MSIME_deffont_alwaysuse_Click);

			// The key-style list comes from the StyleList subkeys. If there are none, the selector
			// is disabled and its stored value is not shown.
			regMSIME_StyleList.Read();
			// Subkey names become the combo items, so the selection holds a subkey name.
			if(regMSIME_StyleList.Count > 0)
			{
				MSIME_keystyle_Selector.Items.Clear();
				foreach(string Key in regMSIME_StyleList.Keys)
				{
					MSIME_keystyle_Selector.Items.Add(Key);
				}
				// GetKeyStyle searches the items just added, so it must run after the loop.
				MSIME_keystyle_Selector.SelectedIndex = GetKeyStyle((string)rvc["MSIME_keystyle"].Value);
			}
			else
			{
				MSIME_keystyle_Selector.Enabled = false;
			}

			MSIME_Version.Text = (string)rvc["MSIME_Version"].Value;
			// option3 feeds four controls: input method, default mode, numeric pad and conversion
			// mode.
			MSIME_InputMethod.SelectedIndex = GetInputMethod((int)rvc["MSIME_option3"].Value);
			MSIME_DefaultInputMode.SelectedIndex = GetDefaultInputMode((int)rvc["MSIME_option3"].Value);
			// For option1 = 0x00150200: 0x00150200 & 0x30000 = 0x10000, so punctuation shows index
			// 1, and & 0xC0000 = 0x40000, so brackets shows index 1. Bit 0x200 is set, so the
			// space-key box is checked. Bits 0x400, 0x800000 and 0x04000000 are clear, so those
			// boxes stay unchecked.
			MSIME_Punctuation.SelectedIndex = GetPunctuation((int)rvc["MSIME_option1"].Value);
			MSIME_BracketsAndSlash.SelectedIndex = GetBracketsAndSlash((int)rvc["MSIME_option1"].Value);
			MSIME_NumericPad.SelectedIndex = GetNumericPad((int)rvc["MSIME_option3"].Value);
			MSIME_deffont_alwaysuse.Checked = (bool)rvc["MSIME_deffont_alwaysuse"].Value;

			MSIME_keystyle_Selector.SelectedIndexChanged += 
				new EventHandler(this.keystyle_Selector_SelectedIndexChanged);
			MSIME_InputMethod.SelectedIndexChanged +=
				new EventHandler(this.MSIME_InputMethod_SelectedIndexChanged);
			MSIME_DefaultInputMode.SelectedIndexChanged +=
				new EventHandler(this.MSIME_DefaultInputMode_SelectedIndexChanged);
			MSIME_Punctuation.SelectedIndexChanged +=
				new EventHandler(this.MSIME_Punctuation_SelectedIndexChanged);
			MSIME_BracketsAndSlash.SelectedIndexChanged +=
				new EventHandler(this.MSIME_BracketsAndSlash_SelectedIndexChanged);
			MSIME_NumericPad.SelectedIndexChanged +=
				new EventHandler(this.MSIME_NumericPad_SelectedIndexChanged);
			MSIME_deffont_alwaysuse.Click +=
				new EventHandler(this.MSIME_deffont_alwaysuse_Click);

			MSIME_ConversionMode.SelectedIndexChanged -=
				new EventHandler(this.MSIME_ConversionMode_SelectedIndexChanged);
			MSIME_DetermineWhenMoving.Click -=
				new EventHandler(this.MSIME_DetermineWhenMoving_Click);
			ConversionTreeView.AfterCheck -=
				new TreeViewEventHandler(this.ConversionTreeView_AfterCheck);
			ConversionTreeView.MouseUpOveride -=
				new PocketHand2_Shared.MyTreeView.MouseDownOverideEventHandler(this.ConversionTreeView_MouseUpOveride);

			// The checks set on the tree nodes here match what the AfterCheck handler would write,
			// so that handler is detached first.
			MSIME_ConversionMode.SelectedIndex = GetConversionMode((int)rvc["MSIME_option3"].Value);
			// The top punctuation node's check comes from bit 0x04000000 of option1, not from
			// Trigger.
			ConversionTreeView.Nodes[0].Checked = GetPunctuationMarks((int)rvc["MSIME_option1"].Value);
			// For the startup Trigger value 0xE, children 1, 2 and 3 are checked, and children 0,
			// 4 and 5 are not.
			GetTrigger((int)rvc["MSIME_Trigger"].Value);
			// For 0x00010003, non-kanji children 0 and 1 are checked. The 0x00010000 part has no
			// node.
			GetNonKanjiCandidate((int)rvc["MSIME_NonKanjiCandidate"].Value);
			MSIME_DetermineWhenMoving.Checked = GetDetermineWhenMoving((int)rvc["MSIME_option1"].Value);
			MSIME_CharInKana.Checked = (bool)rvc["MSIME_CharInKana"].Value;
			MSIME_ShowCharComment.Checked = (bool)rvc["MSIME_ShowCharComment"].Value;

			MSIME_ConversionMode.SelectedIndexChanged +=
				new EventHandler(this.MSIME_ConversionMode_SelectedIndexChanged);
			MSIME_DetermineWhenMoving.Click +=
				new EventHandler(this.MSIME_DetermineWhenMoving_Click);
			ConversionTreeView.MouseUpOveride +=
				new PocketHand2_Shared.MyTreeView.MouseDownOverideEventHandler(this.ConversionTreeView_MouseUpOveride);
			ConversionTreeView.AfterCheck +=
				new TreeViewEventHandler(this.ConversionTreeView_AfterCheck);

			// These Click-bound boxes need no handler detaching, for the same reason as IMELEVEL.
			MSIME_UseSpaceKey.Checked = GetUseSpaceKey((int)rvc["MSIME_option1"].Value);
			MSIME_AllowConversion.Checked = GetAllowConversion((int)rvc["MSIME_option1"].Value);
			MSIME_Shiftmode.Checked = (bool)rvc["MSIME_shiftmode"].Value;
			MSIME_AtshiftModeOut.Checked = (bool)rvc["MSIME_AtShiftModeOut"].Value;

			// The table is cleared first, so a rebind after a reload or restore replaces the
			// entries rather than merging with them.
			AutoAlphaStrTable.Clear();
			// The three fixed strings are not kept in the string list. Their modes come from
			// two-bit fields of AutoAlphaFlag: 0x30000000 for the double backslash, 0x03000000 for
			// the drive root, and 0x00300000 for the double slash. Each field holds a mode from 0
			// to 3.
			AutoAlphaStrTable.Add(@"\\", GetAutoAlphaFlag_Mode_DoubleBackSlash((int)rvc["MSIME_AutoAlphaFlag"].Value));
			AutoAlphaStrTable.Add(@"c:\", GetAutoAlphaFlag_Mode_DriveRoot((int)rvc["MSIME_AutoAlphaFlag"].Value));
			AutoAlphaStrTable.Add(@"//", GetAutoAlphaFlag_Mode_DoubleSlash((int)rvc["MSIME_AutoAlphaFlag"].Value));
			foreach(string StrTable in (string[])rvc["MSIME_AutoAlphaStr"].Value)
			{
				// Stored entries have the form "mode,string", and quotes are stripped first. Only
				// the first two comma-separated parts are used, and entries with fewer than two
				// parts are skipped. Hashtable.Add throws if the same string appears twice, or if
				// an entry repeats a fixed string.
				string[] StrTableValues = StrTable.Replace("\"","").Split(',');
				if(StrTableValues.Length>=2)
				{
					// Convert.ToInt32 throws if the mode part is not numeric.
					AutoAlphaStrTable.Add(StrTableValues[1], Convert.ToInt32(StrTableValues[0]));
				}
			}
			// Fills the selector from the table just built and sets the flag checkbox.
			FormBind_MSIME_AutoAlphaString_Selector();

			MSIME_AutoCorrect.ItemCheck -=
				new ItemCheckEventHandler(this.MSIME_AutoCorrect_ItemCheck);
			// Setting item checks raises ItemCheck, which would queue a write, so the handler is
			// removed around this call.
			GetAutoCorrect((int)rvc["MSIME_AutoCorrect"].Value);
			MSIME_AutoCorrect.ItemCheck +=
				new ItemCheckEventHandler(this.MSIME_AutoCorrect_ItemCheck);

			// S Text
			EUDC.TextChanged -=
				new EventHandler(this.EUDC_TextChanged);
			EUDC.EnabledChanged -=
				new EventHandler(this.EUDC_EnabledChanged);
			// A missing EUDC value means no font file is specified, so the box is unchecked and
			// the text field is disabled.
			if(rvc["EUDC"].Exists())
			{
				// The stored path goes into the box while TextChanged is detached, so it is not
				// written back.
				EUDC.Text = (string)rvc["EUDC"].Value;
				EUDC_FormState_Change(true);
			}
			else
			{
				EUDC_FormState_Change(false);
			}
			EUDC.TextChanged +=
				new EventHandler(this.EUDC_TextChanged);
			EUDC.EnabledChanged +=
				new EventHandler(this.EUDC_EnabledChanged);
		}

		/// <summary>
		/// The three branches are temporarily pointed at a file accessor, so Exec writes the
		/// .reg-style file instead of the registry. The finally block restores the registry
		/// accessors and releases the file whether or not the write succeeds.
		/// </summary>
		protected override bool RegFileWrite(string path)
		{
			// The writer is opened before the try block, so a path that cannot be opened throws to
			// the caller before any accessor is changed.
			StreamWriter regFileWriter = new StreamWriter(path);
			RegFileFacade regFileFacade = new RegFileFacade(regFileWriter);
			RegFileTreeAccessor regFileAccessor = new RegFileTreeAccessor(regFileFacade);

			// All three branches share one accessor, so the file receives their values in call
			// order: IME, IME level, then EUDC.
			regIME.TreeAccessor = regFileAccessor;
			regIMELEVEL.TreeAccessor = regFileAccessor;
			regEUDC.TreeAccessor = regFileAccessor;

			try
			{
				regIME.Exec(regIME);
				regIMELEVEL.Exec(regIMELEVEL);
				regEUDC.Exec(regEUDC);
				// The facade is closed only on success. The writer itself is closed in finally on
				// both paths.
				regFileFacade.Close();
			}
			catch(Exception err)
			{
				MessageBox.Show(resMan.GetString("Message_RegFileWriteError", culture)+err.Message+" "+path);
				return false;
			}
			finally
			{
				regIME.TreeAccessor = RegTreeAccessor.GetInstance();
				regIMELEVEL.TreeAccessor = RegTreeAccessor.GetInstance();
				regEUDC.TreeAccessor = RegTreeAccessor.GetInstance();
				regFileWriter.Close();
			}

			return true;
		}

		/// <summary>
		/// There are two phases. First the branches read their values from the file. Then the
		/// accessors are restored, and Exec writes those values into the registry.
		/// </summary>
		protected override bool RegFileRead(string path)
		{
			RegFileFacade regFileFacade;
			try
			{
				// An unreadable or missing file stops here, before any accessor is changed.
				regFileFacade = new RegFileFacade(new StreamReader(path));
			}
			catch(Exception e)
			{
				MessageBox.Show(resMan.GetString("Message_RegFileReadError", culture)+e.Message+" "+path);
				return false;
			}
			// The file-reading accessor is shared by all three branches, which read it in the same
			// order RegFileWrite writes them.
			RegFileTreeAccessor regFileAccessor = new RegFileTreeAccessor(regFileFacade);

			regIME.TreeAccessor = regFileAccessor;
			regIMELEVEL.TreeAccessor = regFileAccessor;
			regEUDC.TreeAccessor = regFileAccessor;

			try
			{
				// If any read throws, the method returns false after the finally block, and the
				// Exec phase below never runs, so the registry is not written.
				regIME.Read(regIME);
				regIMELEVEL.Read(regIMELEVEL);
				regEUDC.Read(regEUDC);
			}
			catch(Exception e)
			{
				MessageBox.Show(resMan.GetString("Message_RegFileReadError", culture)+e.Message+" "+path);
				return false;
			}
			finally
			{
				regIME.TreeAccessor = RegTreeAccessor.GetInstance();
				regIMELEVEL.TreeAccessor = RegTreeAccessor.GetInstance();
				regEUDC.TreeAccessor = RegTreeAccessor.GetInstance();
			}

			// This runs after the finally block, so these Exec calls target the real registry.
			try
			{
				regIME.Exec(regIME);
				regIMELEVEL.Exec(regIMELEVEL);
				regEUDC.Exec(regEUDC);
			}
			catch(Exception e)
			{
				MessageBox.Show(resMan.GetString("Message_RegWriteError", culture)+e.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// The message appears only when the box is turned on.
		/// </summary>
		private void IMELEVEL_Click(object sender, System.EventArgs e)
		{
			// The helper is given the control, the rvc key and a flag. The message that follows is
			// shown after the value is handled.
			RegistryValue_CheckBox_Click(IMELEVEL, "IMELEVEL", true);
			if(((CheckBox)sender).Checked)
			{
				MessageBox.Show(resMan.GetString("Message_IMELEVEL", culture));
			}
		}

		private void MSIME_option1_Write()
		{
			rvc["MSIME_option1"].Value = 0x00100080;
			// The value is rebuilt from a fixed base of 0x00100080 plus each control's bits, so
			// bits this form does not manage are reset to that base. The fields use separate bits,
			// so adding them works like OR. For example, punctuation index 2 (0x20000), brackets
			// index 1 (0x40000) and the space-key box checked (0x200) give 0x00100080 + 0x20000 +
			// 0x40000 + 0x200 = 0x00160280.
			rvc["MSIME_option1"].Value = (int)rvc["MSIME_option1"].Value + GetPunctuation(MSIME_Punctuation);
			rvc["MSIME_option1"].Value = (int)rvc["MSIME_option1"].Value + GetBracketsAndSlash(MSIME_BracketsAndSlash);
			// The top punctuation tree node contributes 0x04000000 when checked.
			rvc["MSIME_option1"].Value = (int)rvc["MSIME_option1"].Value + GetPunctuationMarks(ConversionTreeView.Nodes[0]);
			rvc["MSIME_option1"].Value = (int)rvc["MSIME_option1"].Value + GetDetermineWhenMoving(MSIME_DetermineWhenMoving);
			rvc["MSIME_option1"].Value = (int)rvc["MSIME_option1"].Value + GetUseSpaceKey(MSIME_UseSpaceKey);
			rvc["MSIME_option1"].Value = (int)rvc["MSIME_option1"].Value + GetAllowConversion(MSIME_AllowConversion);
			// option1 gathers controls from three panels (General, Conversion and Mixed), so a
			// change on any of them rewrites all of its fields.
			RegistryValue_Write("MSIME_option1");
		}
		private void MSIME_option3_Write()
		{
			// option3 is rebuilt from zero. Input method is bit 0x1, default input mode uses 0x2,
			// 0x4 and 0x8, the numeric pad uses 0x600, and conversion mode uses 0x3000. For
			// example, method index 1, default mode index 3 and pad index 1 give 0x1 + 0xA + 0x200
			// = 0x20B.
			rvc["MSIME_option3"].Value = 0;
			rvc["MSIME_option3"].Value = (int)rvc["MSIME_option3"].Value + GetInputMethod(MSIME_InputMethod);
			rvc["MSIME_option3"].Value = (int)rvc["MSIME_option3"].Value + GetDefaultInputMode(MSIME_DefaultInputMode);
			rvc["MSIME_option3"].Value = (int)rvc["MSIME_option3"].Value + GetNumericPad(MSIME_NumericPad);
			rvc["MSIME_option3"].Value = (int)rvc["MSIME_option3"].Value + GetConversionMode(MSIME_ConversionMode);
			RegistryValue_Write("MSIME_option3");
		}
		private void MSIME_Trigger_Write()
		{
			// Each of the six trigger children owns one bit, from 0x1 to 0x20, in the order the
			// nodes were added in FormInitialize. For example, children 1, 2 and 3 checked give
			// 0x2 + 0x4 + 0x8 = 0xE.
			rvc["MSIME_Trigger"].Value = 0;
			rvc["MSIME_Trigger"].Value = (int)rvc["MSIME_Trigger"].Value + GetTrigger(ConversionTreeView.Nodes[0]);
			RegistryValue_Write("MSIME_Trigger");
		}
		private void MSIME_NonKanjiCandidate_Write()
		{
			// The non-kanji value always keeps 0x00010000 and adds one bit per checked child, from
			// 0x1 to 0x8. For example, children 0 and 1 checked give 0x00010003.
			rvc["MSIME_NonKanjiCandidate"].Value = 0x00010000;
			rvc["MSIME_NonKanjiCandidate"].Value = (int)rvc["MSIME_NonKanjiCandidate"].Value + GetNonKanjiCandidate(ConversionTreeView.Nodes[1]);
			RegistryValue_Write("MSIME_NonKanjiCandidate");
		}
		/// <summary>
		/// For example, items 0 and 2 checked give 0x1 + 0xC = 0xD.
		/// </summary>
		private void MSIME_AutoCorrect_Write()
		{
			rvc["MSIME_AutoCorrect"].Value = 0;
			rvc["MSIME_AutoCorrect"].Value = (int)rvc["MSIME_AutoCorrect"].Value + GetAutoCorrect(MSIME_AutoCorrect);
			RegistryValue_Write("MSIME_AutoCorrect");
		}
		private void MSIME_AutoAlphaFlag_Write()
		{
			// The flag is rebuilt from zero. It is the enable bit 0x1 plus the three fixed-string
			// mode fields. For example, enabled with modes 3, 3 and 0 gives 0x1 + 0x30000000 +
			// 0x03000000 = 0x33000001.
			rvc["MSIME_AutoAlphaFlag"].Value = 0;
			rvc["MSIME_AutoAlphaFlag"].Value = (int)rvc["MSIME_AutoAlphaFlag"].Value + GetAutoAlphaFlag(MSIME_AutoAlphaFlag);
			rvc["MSIME_AutoAlphaFlag"].Value = (int)rvc["MSIME_AutoAlphaFlag"].Value + GetAutoAlphaFlag_Mode_DoubleBackSlash();
			rvc["MSIME_AutoAlphaFlag"].Value = (int)rvc["MSIME_AutoAlphaFlag"].Value + GetAutoAlphaFlag_Mode_DriveRoot();
			rvc["MSIME_AutoAlphaFlag"].Value = (int)rvc["MSIME_AutoAlphaFlag"].Value + GetAutoAlphaFlag_Mode_DoubleSlash();
			RegistryValue_Write("MSIME_AutoAlphaFlag");

			ArrayList AutoAlphaList = new ArrayList();
			foreach(string Str in AutoAlphaStrTable.Keys)
			{
				// Fixed strings are skipped because their modes are already stored in
				// AutoAlphaFlag. Only user strings go to AutoAlphaStr as "mode,string". Hashtable
				// order is not defined, so the written order can differ from the order that was
				// read.
				if(IsFixedAutoAlphaString(Str))
					continue;
				AutoAlphaList.Add(String.Format("{0},{1}", AutoAlphaStrTable[Str], Str));
			}
			// The list is converted to a string array, the type RegGet gave as this value's
			// startup default.
			rvc["MSIME_AutoAlphaStr"].Value = (string[])AutoAlphaList.ToArray(typeof(string));
			RegistryValue_Write("MSIME_AutoAlphaStr");
		}

		/// <summary>
		/// Changing the key style sets ResetNoticeFlag, while some other options here do not.
		/// </summary>
		private void keystyle_Selector_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The selected item is a subkey name from the style list, stored as-is as the
			// key-style value.
			ComboBox CB = (ComboBox)sender;
			// Write Registry
			rvc["MSIME_keystyle"].Value = CB.SelectedItem;
			ResetNoticeFlag = true;
			RegistryValue_Write("MSIME_keystyle");
		}
		/// <summary>
		/// This returns index 0 when the stored style is not in the list, so the first style is
		/// shown.
		/// </summary>
		private int GetKeyStyle(string value)
		{
			// The match uses string Equals, so it is exact and case-sensitive.
			for(int i=0; i<MSIME_keystyle_Selector.Items.Count; i++)
			{
				if(MSIME_keystyle_Selector.Items[i].ToString().Equals(value))
				{
					return i;
				}
			}
			return 0;
		}

		private void MSIME_InputMethod_SelectedIndexChanged(object sender, EventArgs e)
		{
			ResetNoticeFlag = true;
			MSIME_option3_Write();
		}
		private int GetInputMethod(int value)
		{
			// Only bit 0x1 is examined, so 0x20B reads as index 1.
			if((value & 0x00000001)==0x00000001) return 1;
			return 0;
		}
		/// <summary>
		/// An unselected combo, index -1, falls to the default branch.
		/// </summary>
		private int GetInputMethod(ComboBox cb)
		{
			switch(cb.SelectedIndex)
			{
				case(0):
					return 0;
				case(1):
					return 1;
				default :
					return 1;
			}
		}

		private void MSIME_DefaultInputMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			MSIME_option3_Write();
		}
		private int GetDefaultInputMode(int value)
		{
			// The order of these tests matters. 0xC contains 0x4, and 0xA contains 0x2, so testing
			// the single bits first would misread modes 3 and 4 as 2 and 1.
			if((value & 0x0000000C)==0x0000000C) return 4;
			// Tracing 0x20B: 0x20B & 0xC = 0x8, which is not 0xC, and 0x20B & 0xA = 0xA, so the
			// result is 3.
			if((value & 0x0000000A)==0x0000000A) return 3;
			if((value & 0x00000004)==0x00000004) return 2;
			if((value & 0x00000002)==0x00000002) return 1;
			return 0;
		} 
		/// <summary>
		/// Position 3 gives 0xA and position 4 gives 0xC, each setting two bits. With no selection
		/// the result is 0x1.
		/// </summary>
		private int GetDefaultInputMode(ComboBox cb)
		{
			switch(cb.SelectedIndex)
			{
				case(0):
					return 0;
				case(1):
					return 0x00000002;
				case(2):
					return 0x00000004;
				case(3):
					return 0x0000000A;
				case(4):
					return 0x0000000C;
				default:
					return 0x00000001;
			}
		}

		private void MSIME_Punctuation_SelectedIndexChanged(object sender, EventArgs e)
		{
			ResetNoticeFlag = true;
			MSIME_option1_Write();
		}
		/// <summary>
		/// For 0x00150200, the masked value is 0x10000, so the result is 1.
		/// </summary>
		private int GetPunctuation(int value)
		{
			// Punctuation is a two-bit field under mask 0x30000, and each of the four combinations
			// maps to a combo index from 0 to 3. Bracket and slash work the same way under
			// 0xC0000.
			if((value & 0x00030000 )==0x00010000) return 1;
			if((value & 0x00030000 )==0x00020000) return 2;
			if((value & 0x00030000 )==0x00030000) return 3;
			return 0;
		}
		/// <summary>
		/// The reverse of the reader above. With no selection this returns 0x10000, the same code
		/// as index 1.
		/// </summary>
		private int GetPunctuation(ComboBox cb)
		{
			switch(cb.SelectedIndex)
			{
				case(0):
					return 0;
				case(1):
					return 0x00010000;
				case(2):
					return 0x00020000;
				case(3):
					return 0x00030000;
				default:
					return 0x00010000;
			}
		}

		private void MSIME_BracketsAndSlash_SelectedIndexChanged(object sender, EventArgs e)
		{
			ResetNoticeFlag = true;
			MSIME_option1_Write();
		}
		/// <summary>
		/// For 0x00150200, 0x00150200 &amp; 0xC0000 = 0x40000, so the result is 1.
		/// </summary>
		private int GetBracketsAndSlash(int value)
		{
			if((value & 0x000C0000 )==0x00040000) return 1;
			if((value & 0x000C0000 )==0x00080000) return 2;
			if((value & 0x000C0000 )==0x000C0000) return 3;
			return 0;
		}
		/// <summary>
		/// The reverse of the reader above. With no selection this returns 0x40000, the same code
		/// as index 1.
		/// </summary>
		private int GetBracketsAndSlash(ComboBox cb)
		{
			switch(cb.SelectedIndex)
			{
				case(0):
					return 0;
				case(1):
					return 0x00040000;
				case(2):
					return 0x00080000;
				case(3):
					return 0x000C0000;
				default:
					return 0x00040000;
			}
		}

		private void MSIME_NumericPad_SelectedIndexChanged(object sender, EventArgs e)
		{
			ResetNoticeFlag = true;
			MSIME_option3_Write();
		}
		/// <summary>
		/// The first test and the final return both give 0. Only 0x200 and 0x400 map to other
		/// indexes.
		/// </summary>
		private int GetNumericPad(int value)
		{
			// Pad modes are read under mask 0x600. The value with both bits set has no combo
			// entry, so it falls through to index 0.
			if((value & 0x00000600 )==0x00000000) return 0;
			if((value & 0x00000600 )==0x00000200) return 1;
			if((value & 0x00000600 )==0x00000400) return 2;
			return 0;
		}
		/// <summary>
		/// Position 2 writes 0x400, so its reader maps it back to index 2.
		/// </summary>
		private int GetNumericPad(ComboBox cb)
		{
			switch(cb.SelectedIndex)
			{
				case(0):
					return 0;
				case(1):
					return 0x00000200;
				case(2):
					return 0x00000400;
				default:
					return 0;
			}
		}

		/// <summary>
		/// This checkbox is hidden in InitializeComponent, but it is still bound and written like
		/// the others.
		/// </summary>
		private void MSIME_deffont_alwaysuse_Click(object sender, EventArgs e)
		{
			RegistryValue_CheckBox_Click((CheckBox)sender, "MSIME_deffont_alwaysuse", false);
		}

		private void MSIME_ConversionMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			MSIME_option3_Write();
		}
		/// <summary>
		/// For 0x3000 the result is 1. For 0x1000 or 0x2000 alone the result is 0.
		/// </summary>
		private int GetConversionMode(int value)
		{
			// Both bits of 0x3000 must be set to read as index 1. Any partial value reads as index
			// 0.
			if((value & 0x00003000 ) == 0x00003000) return 1;
			return 0;
		}

		private int GetConversionMode(ComboBox cb)
		{
			switch(cb.SelectedIndex)
			{
				case(0):
					return 0;
				case(1):
					return 0x00003000;
				default :
					return 0;
			}
		}

		/// <summary>
		/// This handler acts only when the custom mouse-up override is off, so that one user check
		/// is not written twice.
		/// </summary>
		private void ConversionTreeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if(!ConversionTreeView.OverrideEnabled)
			{
				ConversionTreeView_MouseUpOveride(e.Node);
			}
		}

		/// <summary>
		/// A top-level punctuation node toggles a bit in option1. The top-level non-kanji node
		/// stores nothing. Child nodes write Trigger or NonKanjiCandidate according to their
		/// parent.
		/// </summary>
		private void ConversionTreeView_MouseUpOveride(System.Windows.Forms.TreeNode node)
		{
			// These constants are the top-level node positions that FormInitialize creates.
			const int PUNCTUATIONMARKS = 0;
			const int NONKANJICANDIDATE = 1;

			// 句点設定

			if((node.Parent == null)&&(node.Index == PUNCTUATIONMARKS))
			{
				ResetNoticeFlag = true;
				MSIME_option1_Write();
				return;
			}

			if((node.Parent == null)&&(node.Index == NONKANJICANDIDATE))
			{
				// Nothing To Do.
				return;
			}

			// A node reaching this point has a parent, because both top-level nodes returned
			// above.
			if(node.Parent.Index == PUNCTUATIONMARKS)
			{
				ResetNoticeFlag = true;
				MSIME_Trigger_Write();
				return;
			}
			if(node.Parent.Index == NONKANJICANDIDATE)
			{
				ResetNoticeFlag = true;
				MSIME_NonKanjiCandidate_Write();
				return;
			}
		}
		private bool GetPunctuationMarks(int value)
		{
			if((value & 0x04000000) == 0x04000000) return true;
			return false;
		}
		private int GetPunctuationMarks(TreeNode e)
		{
			if(e.Checked)
				return 0x04000000;
			return 0;
		}
		
		/// <summary>
		/// Each Checked assignment raises AfterCheck, so FormBind detaches that handler before
		/// calling this.
		/// </summary>
		private void GetTrigger(int value)
		{
			if((value & 0x00000001) == 0x00000001)
			{ ConversionTreeView.Nodes[0].Nodes[0].Checked = true; }
			else
			{ ConversionTreeView.Nodes[0].Nodes[0].Checked = false; }
			if((value & 0x00000002) == 0x00000002)
			{ ConversionTreeView.Nodes[0].Nodes[1].Checked = true; }
			else
			{ ConversionTreeView.Nodes[0].Nodes[1].Checked = false; }
			if((value & 0x00000004) == 0x00000004)
			{ ConversionTreeView.Nodes[0].Nodes[2].Checked = true; }
			else
			{ ConversionTreeView.Nodes[0].Nodes[2].Checked = false; }
			if((value & 0x00000008) == 0x00000008)
			{ ConversionTreeView.Nodes[0].Nodes[3].Checked = true; }
			else
			{ ConversionTreeView.Nodes[0].Nodes[3].Checked = false; }
			if((value & 0x00000010) == 0x00000010)
			{ ConversionTreeView.Nodes[0].Nodes[4].Checked = true; }
			else
			{ ConversionTreeView.Nodes[0].Nodes[4].Checked = false; }
			if((value & 0x00000020) == 0x00000020)
			{ ConversionTreeView.Nodes[0].Nodes[5].Checked = true; }
			else
			{ ConversionTreeView.Nodes[0].Nodes[5].Checked = false; }
		}
		/// <summary>
		/// Indexes six children directly, so the node passed in must be the punctuation node built
		/// in FormInitialize.
		/// </summary>
		private int GetTrigger(TreeNode e)
		{
			int value = 0;
			if(e.Nodes[0].Checked)
			{ value += 0x00000001; }
			if(e.Nodes[1].Checked)
			{ value += 0x00000002; }
			if(e.Nodes[2].Checked)
			{ value += 0x00000004; }
			if(e.Nodes[3].Checked)
			{ value += 0x00000008; }
			if(e.Nodes[4].Checked)
			{ value += 0x00000010; }
			if(e.Nodes[5].Checked)
			{ value += 0x00000020; }
			
			return value;
		}

		/// <summary>
		/// Only the low four bits are examined. The 0x00010000 part of the stored value is ignored
		/// here.
		/// </summary>
		private void GetNonKanjiCandidate(int value)
		{
			if((value & 0x00000001) == 0x00000001)
			{ ConversionTreeView.Nodes[1].Nodes[0].Checked = true; }
			else
			{ ConversionTreeView.Nodes[1].Nodes[0].Checked = false; }
			if((value & 0x00000002) == 0x00000002)
			{ ConversionTreeView.Nodes[1].Nodes[1].Checked = true; }
			else
			{ ConversionTreeView.Nodes[1].Nodes[1].Checked = false; }
			if((value & 0x00000004) == 0x00000004)
			{ ConversionTreeView.Nodes[1].Nodes[2].Checked = true; }
			else
			{ ConversionTreeView.Nodes[1].Nodes[2].Checked = false; }
			if((value & 0x00000008) == 0x00000008)
			{ ConversionTreeView.Nodes[1].Nodes[3].Checked = true; }
			else
			{ ConversionTreeView.Nodes[1].Nodes[3].Checked = false; }
		}
		/// <summary>
		/// Indexes four children directly, so the node passed in must be the non-kanji node.
		/// </summary>
		private int GetNonKanjiCandidate(TreeNode e)
		{
			int value = 0;
			if(e.Nodes[0].Checked)
			{ value += 0x00000001; }
			if(e.Nodes[1].Checked)
			{ value += 0x00000002; }
			if(e.Nodes[2].Checked)
			{ value += 0x00000004; }
			if(e.Nodes[3].Checked)
			{ value += 0x00000008; }
			return value;
		}
		
		private void MSIME_DetermineWhenMoving_Click(object sender, EventArgs e)
		{
			ResetNoticeFlag = true;
			MSIME_option1_Write();
		}
		private bool GetDetermineWhenMoving(int value)
		{
			// Bit 0x00800000 of option1 drives the determine-when-moving box.
			if((value & 0x00800000) == 0x00800000) return true;
			return false;
		}
		private int GetDetermineWhenMoving(CheckBox cb)
		{
			if(cb.Checked) return 0x00800000;
			return 0;
		}

		/// <summary>
		/// These boolean options each have their own value, so they are written through the
		/// checkbox helper rather than packed into option1.
		/// </summary>
		private void MSIME_CharInKana_Click(object sender, EventArgs e)
		{
			RegistryValue_CheckBox_Click((CheckBox)sender, "MSIME_CharInKana", true);
		}

		private void MSIME_ShowCharComment_Click(object sender, EventArgs e)
		{
			RegistryValue_CheckBox_Click((CheckBox)sender, "MSIME_ShowCharComment", true);
		}
		private void MSIME_UseSpaceKey_Click(object sender, EventArgs e)
		{
			ResetNoticeFlag = true;
			MSIME_option1_Write();
		}

		private bool GetUseSpaceKey(int value)
		{
			// Bit 0x200 of option1 is the space-key option. It is set in the startup value
			// 0x00150200.
			if((value & 0x00000200) == 0x00000200) return true;
			return false;
		}
		private int GetUseSpaceKey(CheckBox cb)
		{
			if(cb.Checked) return 0x00000200;
			return 0;
		}

		private void MSIME_AllowConversion_Click(object sender, EventArgs e)
		{
			ResetNoticeFlag = true;
			MSIME_option1_Write();
		}
		private bool GetAllowConversion(int value)
		{
			// Bit 0x400 of option1 is the allow-conversion option.
			if((value & 0x00000400) == 0x00000400) return true;
			return false;
		}
		private int GetAllowConversion(CheckBox cb)
		{
			if(cb.Checked) return 0x00000400;
			return 0;
		}

		private void MSIME_Shiftmode_Click(object sender, EventArgs e)
		{
			RegistryValue_CheckBox_Click((CheckBox)sender, "MSIME_shiftmode", true);
		}

		private void MSIME_AtshiftModeOut_Click(object sender, EventArgs e)
		{
			RegistryValue_CheckBox_Click((CheckBox)sender, "MSIME_AtShiftModeOut", true);
		}

		/// <summary>
		/// Writing the flag also rewrites the AutoAlphaStr list from the table.
		/// </summary>
		private void MSIME_AutoAlphaFlag_Click(object sender, EventArgs e)
		{
			ResetNoticeFlag = true;
			MSIME_AutoAlphaFlag_Write();
		}

		/// <summary>
		/// This fires whenever Checked changes, including when FormBind sets it, so the editor's
		/// enabled state follows the stored flag.
		/// </summary>
		private void MSIME_AutoAlphaFlag_CheckStateChanged(object sender, EventArgs e)
		{
			AutoAlphaStr_FormStateChange(((CheckBox)sender).Checked);
		}
		/// <summary>
		/// Enables or disables all eight editor controls together, labels included.
		/// </summary>
		private void AutoAlphaStr_FormStateChange(bool value)
		{
			MSIME_AutoAlphaFlag_Label.Enabled = value;
			MSIME_AutoAlphaString_Selector.Enabled = value;
			MSIME_AutoAlphaString_String_Label.Enabled = value;
			MSIME_AutoAlphaString_String.Enabled = value;
			MSIME_AutoAlphaString_Mode_Selector_Label.Enabled = value;
			MSIME_AutoAlphaString_Mode_Selector.Enabled = value;
			MSIME_AutoAlphaString_NewItemButton.Enabled = value;
			MSIME_AutoAlphaString_DeleteButton.Enabled = value;
		}

		private bool GetAutoAlphaFlag(int value)
		{
			if((value & 0x00000001) == 0x00000001) return true;
			return false;
		}
		private int GetAutoAlphaFlag(CheckBox cb)
		{
			if(cb.Checked)
				return 0x00000001;
			return 0;
		}

		private int GetAutoAlphaFlag_Mode_DoubleBackSlash(int value)
		{
			// For 0x33000001, 0x33000001 & 0x30000000 = 0x30000000, so the double backslash mode
			// is 3.
			if((value & 0x30000000 ) == 0x00000000) return 0;
			if((value & 0x30000000 ) == 0x10000000) return 1;
			if((value & 0x30000000 ) == 0x20000000) return 2;
			if((value & 0x30000000 ) == 0x30000000) return 3;
			return 3;
		}
		/// <summary>
		/// The reverse of the reader above. A stored mode outside 0 to 3 contributes 0.
		/// </summary>
		private int GetAutoAlphaFlag_Mode_DoubleBackSlash()
		{
			// The cast assumes the fixed key is present. FormBind always adds all three fixed
			// keys, and they cannot be deleted or renamed.
			switch((int)AutoAlphaStrTable[@"\\"])
			{
				case(0):
					return 0x00000000;
				case(1):
					return 0x10000000;
				case(2):
					return 0x20000000;
				case(3):
					return 0x30000000;
				default:
					return 0;
			}
		}

		private int GetAutoAlphaFlag_Mode_DriveRoot(int value)
		{
			// For 0x33000001, the masked value is 0x03000000, so the drive root mode is 3.
			if((value & 0x03000000 ) == 0x00000000) return 0;
			if((value & 0x03000000 ) == 0x01000000) return 1;
			if((value & 0x03000000 ) == 0x02000000) return 2;
			if((value & 0x03000000 ) == 0x03000000) return 3;
			return 3;
		}
		/// <summary>
		/// The reverse of the reader above. A mode of 2 for c:\ gives 0x02000000.
		/// </summary>
		private int GetAutoAlphaFlag_Mode_DriveRoot()
		{
			switch((int)AutoAlphaStrTable[@"c:\"])
			{
				case(0):
					return 0x00000000;
				case(1):
					return 0x01000000;
				case(2):
					return 0x02000000;
				case(3):
					return 0x03000000;
				default:
					return 0;
			}
		}

		private int GetAutoAlphaFlag_Mode_DoubleSlash(int value)
		{
			// For 0x33000001, the masked value is 0, so the double slash mode is 0.
			if((value & 0x00300000 ) == 0x00000000) return 0;
			if((value & 0x00300000 ) == 0x00100000) return 1;
			if((value & 0x00300000 ) == 0x00200000) return 2;
			if((value & 0x00300000 ) == 0x00300000) return 3;
			return 3;
		}
		private int GetAutoAlphaFlag_Mode_DoubleSlash()
		{
			switch((int)AutoAlphaStrTable[@"//"])
			{
				case(0):
					return 0x00000000;
				case(1):
					return 0x00100000;
				case(2):
					return 0x00200000;
				case(3):
					return 0x00300000;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Hashtable key order is not defined, so the fixed strings are not guaranteed to come
		/// first in the selector.
		/// </summary>
		private void FormBind_MSIME_AutoAlphaString_Selector()
		{
			MSIME_AutoAlphaString_Selector.SelectedIndexChanged -= 
				new EventHandler(this.MSIME_AutoAlphaString_Selector_SelectedIndexChanged);
			MSIME_AutoAlphaString_String.TextChanged -= 
				new EventHandler(this.MSIME_AutoAlphaString_String_TextChanged);

			MSIME_AutoAlphaString_Selector.SelectedIndexChanged -= 
				new EventHandler(this.MSIME_AutoAlphaString_Selector_SelectedIndexChanged);
			// The list is cleared before refilling, so a deleted or renamed entry disappears from
			// the selector.
			MSIME_AutoAlphaString_Selector.Items.Clear();
			foreach(string AAT_Key in AutoAlphaStrTable.Keys)
			{
				MSIME_AutoAlphaString_Selector.Items.Add(AAT_Key);
			}
			// Setting Checked raises CheckStateChanged, which already updates the editor state.
			// The next line sets the same state directly.
			MSIME_AutoAlphaFlag.Checked = GetAutoAlphaFlag((int)rvc["MSIME_AutoAlphaFlag"].Value);
			AutoAlphaStr_FormStateChange(MSIME_AutoAlphaFlag.Checked);
			MSIME_AutoAlphaString_Selector.SelectedIndexChanged += 
				new EventHandler(this.MSIME_AutoAlphaString_Selector_SelectedIndexChanged);

			MSIME_AutoAlphaString_String.TextChanged += 
				new EventHandler(this.MSIME_AutoAlphaString_String_TextChanged);

			MSIME_AutoAlphaString_Selector.SelectedIndexChanged += 
				new EventHandler(this.MSIME_AutoAlphaString_Selector_SelectedIndexChanged);
			
			// Setting index 1 and then 0 forces SelectedIndexChanged even when index 0 was already
			// selected, so the editor fields reload. The three fixed entries guarantee at least
			// two items.
			MSIME_AutoAlphaString_Selector.SelectedIndex = 1;
			MSIME_AutoAlphaString_Selector.SelectedIndex = 0;
		}

		private void MSIME_AutoAlphaString_Selector_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The selector text is used as the table key. The items came from the table's keys, so
			// the lookup below finds it.
			string AutoAlphaStr = MSIME_AutoAlphaString_Selector.Text;
			// The key shown at selection time is remembered, so LostFocus can remove the old entry
			// after the text box has been edited.
			_AutoAlphaString = AutoAlphaStr;

			MSIME_AutoAlphaString_Mode_Selector.SelectedIndexChanged -= 
				new EventHandler(this.MSIME_AutoAlphaString_Mode_Selector_SelectedIndexChanged);
			MSIME_AutoAlphaString_String.TextChanged -= 
				new EventHandler(this.MSIME_AutoAlphaString_String_TextChanged);
			
			MSIME_AutoAlphaString_Mode_Selector.SelectedIndexChanged -= 
				new EventHandler(this.MSIME_AutoAlphaString_Mode_Selector_SelectedIndexChanged);
			// Writing the text raises TextChanged while the handler is detached, so a mere
			// selection does not mark the string as edited.
			MSIME_AutoAlphaString_String.Text = AutoAlphaStr;
			// The mode combo is set with its handler detached, so showing an entry does not
			// trigger a write.
			MSIME_AutoAlphaString_Mode_Selector.SelectedIndex = (int)AutoAlphaStrTable[AutoAlphaStr];
			// Fixed strings are made read-only, which stops a TextChanged from ever starting a
			// rename of them.
			if(IsFixedAutoAlphaString(AutoAlphaStr))
			{
				MSIME_AutoAlphaString_String.ReadOnly = true;
			}
			else
			{
				MSIME_AutoAlphaString_String.ReadOnly = false;
			}
			MSIME_AutoAlphaString_Mode_Selector.SelectedIndexChanged += 
				new EventHandler(this.MSIME_AutoAlphaString_Mode_Selector_SelectedIndexChanged);

			MSIME_AutoAlphaString_String.TextChanged += 
				new EventHandler(this.MSIME_AutoAlphaString_String_TextChanged);
			
			MSIME_AutoAlphaString_Mode_Selector.SelectedIndexChanged += 
				new EventHandler(this.MSIME_AutoAlphaString_Mode_Selector_SelectedIndexChanged);
		}

		/// <summary>
		/// Only marks the text as edited. The check and the write wait until the box loses focus.
		/// </summary>
		private void MSIME_AutoAlphaString_String_TextChanged(object sender, EventArgs e)
		{
			_AutoAlphaStringChanged = true;
		}

		/// <summary>
		/// Set by TextChanged and cleared only after a successful commit. A rejected edit stays
		/// pending, so the next focus loss checks it again.
		/// </summary>
		private bool _AutoAlphaStringChanged = false;
		private string _AutoAlphaString = "";
		private void MSIME_AutoAlphaString_String_LostFocus(object sender, EventArgs e)
		{
			// Only a real edit triggers validation and a write. Leaving the box unchanged does
			// nothing.
			if(!_AutoAlphaStringChanged)
				return;

			TextBox tb = (TextBox)sender;

			// An edit cannot turn an entry into one of the fixed strings, because those are stored
			// as flag bits, not as list entries.
			if(IsFixedAutoAlphaString(tb.Text))
			{
				MessageBox.Show(resMan.GetString("Message_AddFixedAutoAlphaString", culture));
				MSIME_AutoAlphaString_String.Focus();
				return;
			}

			// Strings shorter than five characters are rejected, and focus is returned so the user
			// can correct the text.
			if(tb.Text.Length < 5)
			{
				MessageBox.Show(resMan.GetString("Message_AutoAlphaStringFourOverChars", culture));
				MSIME_AutoAlphaString_String.Focus();
				return;
			}

			// A rename cannot take the text of another entry, because each string is listed once.
			if(!tb.Text.Equals(_AutoAlphaString) && AutoAlphaStrTable.Contains(tb.Text))
			{
				MessageBox.Show(resMan.GetString("Message_AutoAlphaStringExists", culture));
				MSIME_AutoAlphaString_String.Focus();
				return;
			}

			// The old key is removed before the new one is added, so renaming an entry replaces it
			// instead of leaving both.
			AutoAlphaStrTable.Remove(_AutoAlphaString);
			// The renamed entry keeps the mode currently shown in the mode selector.
			AutoAlphaStrTable.Add(
				MSIME_AutoAlphaString_String.Text, 
				MSIME_AutoAlphaString_Mode_Selector.SelectedIndex);
			ResetNoticeFlag = true;
			MSIME_AutoAlphaFlag_Write();
			// Rebinding rebuilds the selector from the table and reselects the first entry.
			FormBind_MSIME_AutoAlphaString_Selector();
			_AutoAlphaStringChanged = false;
		}

		/// <summary>
		/// For a fixed string this changes the table value that the flag-field helpers read. For
		/// example, mode 2 on c:\ puts 0x02000000 into the flag.
		/// </summary>
		private void MSIME_AutoAlphaString_Mode_Selector_SelectedIndexChanged(object sender, EventArgs e)
		{
			string AutoAlphaStr = MSIME_AutoAlphaString_Selector.Text;
			AutoAlphaStrTable[AutoAlphaStr] = MSIME_AutoAlphaString_Mode_Selector.SelectedIndex;
			ResetNoticeFlag = true;
			MSIME_AutoAlphaFlag_Write();
		}

		/// <summary>
		/// A new entry starts at mode 0. It is added without the length check, which runs only when
		/// the text box loses focus after an edit.
		/// </summary>
		private void MSIME_AutoAlphaString_NewItemButton_Click(object sender, EventArgs e)
		{
			string AutoAlphaStr = GetNewItemAutoAlphaString();
			AutoAlphaStrTable.Add(AutoAlphaStr, 0);
			ResetNoticeFlag = true;
			MSIME_AutoAlphaFlag_Write();
			FormBind_MSIME_AutoAlphaString_Selector();
			MessageBox.Show(String.Format(resMan.GetString("Message_AddAutoAlphaStringNewItem", culture), AutoAlphaStr));
		}
		/// <summary>
		/// Suppose the base name and "name (1)" both exist. The loop sets "name (1)" with i
		/// becoming 2, finds it present, sets "name (2)" with i becoming 3, and returns that.
		/// </summary>
		private string GetNewItemAutoAlphaString()
		{
			int i = 1;
			string Result = resMan.GetString("AutoAlphaStringNewItemName", culture);
			// Names run "name", then "name (1)", "name (2)" and so on, until the table does not
			// already contain the name.
			while(AutoAlphaStrTable.Contains(Result))
			{
				Result = String.Format("{0} ({1})", resMan.GetString("AutoAlphaStringNewItemName", culture), i);
				i++;
			}
			return Result;
		}

		/// <summary>
		/// Deletes the entry currently shown in the selector, after a check and a confirmation.
		/// </summary>
		private void MSIME_AutoAlphaString_DeleteButton_Click(object sender, EventArgs e)
		{
			string AutoAlphaStr = MSIME_AutoAlphaString_Selector.Text;

			// Fixed strings live in flag bits and cannot be removed. Only the mode of a fixed
			// string can change.
			if(IsFixedAutoAlphaString(AutoAlphaStr))
			{
				MessageBox.Show(resMan.GetString("Message_DeleteFixedAutoAlphaString", culture));
				return;
			}

			// The first button, Yes, is the default, and only a Yes answer removes the entry.
			if(MessageBox.Show(
				String.Format(resMan.GetString("Confirm_DeleteAutoAlphaString", culture), AutoAlphaStr),
				resMan.GetString("Select", culture),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button1)==System.Windows.Forms.DialogResult.Yes)
			{
				AutoAlphaStrTable.Remove(AutoAlphaStr);
				ResetNoticeFlag = true;
				MSIME_AutoAlphaFlag_Write();
				FormBind_MSIME_AutoAlphaString_Selector();
			}
		}

		/// <summary>
		/// The comparisons are exact and case-sensitive, so "C:\" is not treated as a fixed string.
		/// </summary>
		private bool IsFixedAutoAlphaString(string text)
		{
			if(text.Equals(@"\\"))
				return true;
			if(text.Equals(@"c:\"))
				return true;
			if(text.Equals(@"//"))
				return true;
			return false;
		}

		/// <summary>
		/// BeginInvoke queues the write on this form's UI thread, to run after the current event
		/// has finished.
		/// </summary>
		private void MSIME_AutoCorrect_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			ResetNoticeFlag = true;
			// ItemCheck comes before the item's check changes, so the write waits until it has.
			BeginInvoke(new MethodInvoker(MSIME_AutoCorrect_Write));
		}
		private void MSIME_AutoCorrect_SelectedIndexChanged(object sender, EventArgs e)
		{
			MSIME_AutoCorrect_Preview_Update((ListView)sender);
		}
		/// <summary>
		/// The preview list is indexed in step with the items, so the selected index picks the
		/// matching message.
		/// </summary>
		private void MSIME_AutoCorrect_Preview_Update(ListView lv)
		{
			if(lv.SelectedIndices.Count < 1)
				return;

			// Only the first selected index is used.
			int i = lv.SelectedIndices[0];
			MSIME_AutoCorrect_Preview.Text = (string)AutoCorrect_Preview_Message[i];
		}
		/// <summary>
		/// The bits used are 0x1, 0x2, 0xC, 0x10, 0x100, 0x200, 0x1000, 0x2000, 0x4000, 0x10000 and
		/// 0x20000. Bits outside this set do not affect any item.
		/// </summary>
		private void GetAutoCorrect(int value)
		{
			if((value & 0x00000001)==0x00000001)
			{ MSIME_AutoCorrect.Items[0].Checked = true; }
			else
			{ MSIME_AutoCorrect.Items[0].Checked = false; }
			
			if((value & 0x00000002)==0x00000002)
			{ MSIME_AutoCorrect.Items[1].Checked = true; }
			else
			{ MSIME_AutoCorrect.Items[1].Checked = false; }
			
			// The third autocorrect item maps to two bits, 0xC. It shows as checked only when both
			// bits are set, and checking it writes both.
			if((value & 0x0000000C)==0x0000000C)
			{ MSIME_AutoCorrect.Items[2].Checked = true; }
			else
			{ MSIME_AutoCorrect.Items[2].Checked = false; }
			
			if((value & 0x00000010)==0x00000010)
			{ MSIME_AutoCorrect.Items[3].Checked = true; }
			else
			{ MSIME_AutoCorrect.Items[3].Checked = false; }
			
			if((value & 0x00000100)==0x00000100)
			{ MSIME_AutoCorrect.Items[4].Checked = true; }
			else
			{ MSIME_AutoCorrect.Items[4].Checked = false; }
			
			if((value & 0x00000200)==0x00000200)
			{ MSIME_AutoCorrect.Items[5].Checked = true; }
			else
			{ MSIME_AutoCorrect.Items[5].Checked = false; }
			
			if((value & 0x00001000)==0x00001000)
			{ MSIME_AutoCorrect.Items[6].Checked = true; }
			else
			{ MSIME_AutoCorrect.Items[6].Checked = false; }
			
			if((value & 0x00002000)==0x00002000)
			{ MSIME_AutoCorrect.Items[7].Checked = true; }
			else
			{ MSIME_AutoCorrect.Items[7].Checked = false; }
			
			if((value & 0x00004000)==0x00004000)
			{ MSIME_AutoCorrect.Items[8].Checked = true; }
			else
			{ MSIME_AutoCorrect.Items[8].Checked = false; }
			
			if((value & 0x00010000)==0x00010000)
			{ MSIME_AutoCorrect.Items[9].Checked = true; }
			else
			{ MSIME_AutoCorrect.Items[9].Checked = false; }
			
			if((value & 0x00020000)==0x00020000)
			{ MSIME_AutoCorrect.Items[10].Checked = true; }
			else
			{ MSIME_AutoCorrect.Items[10].Checked = false; }
		}
		/// <summary>
		/// The bit order here must match GetAutoCorrect(int) and the order of the items added in
		/// FormInitialize.
		/// </summary>
		private int GetAutoCorrect(ListView lb)
		{
			// For example, items 0, 2 and 9 checked give 0x1 + 0xC + 0x10000 = 0x1000D.
			int value = 0;

			if(lb.Items[0].Checked)
			{ value += 0x00000001; }
			if(lb.Items[1].Checked)
			{ value += 0x00000002; }
			if(lb.Items[2].Checked)
			{ value += 0x0000000C; }
			if(lb.Items[3].Checked)
			{ value += 0x00000010; }
			if(lb.Items[4].Checked)
			{ value += 0x00000100; }
			if(lb.Items[5].Checked)
			{ value += 0x00000200; }
			if(lb.Items[6].Checked)
			{ value += 0x00001000; }
			if(lb.Items[7].Checked)
			{ value += 0x00002000; }
			if(lb.Items[8].Checked)
			{ value += 0x00004000; }
			if(lb.Items[9].Checked)
			{ value += 0x00010000; }
			if(lb.Items[10].Checked)
			{ value += 0x00020000; }
			
			return value;
		}

		/// <summary>
		/// Changing EUDC.Enabled raises EnabledChanged, so turning the box off deletes the stored
		/// path and turning it on writes it again.
		/// </summary>
		private void EUDC_CheckBox_Click(object sender, EventArgs e)
		{
			CheckBox CB = (CheckBox)sender;
			if(CB.Checked)
			{
				EUDC.Enabled = true;
				EUDC_BrowseButton.Enabled = true;
			}
			else
			{
				EUDC.Enabled = false;
				EUDC_BrowseButton.Enabled = false;
			}
		}
		/// <summary>
		/// FormBind calls this with EnabledChanged detached, so showing the stored state neither
		/// writes nor deletes the value.
		/// </summary>
		private void EUDC_FormState_Change(bool state)
		{
			if(state)
			{
				EUDC_CheckBox.Checked = true;
				EUDC.Enabled = true;
				EUDC_BrowseButton.Enabled = true;
			}
			else
			{
				EUDC_CheckBox.Checked = false;
				EUDC.Enabled = false;
				EUDC_BrowseButton.Enabled = false;
			}
		}

		private void EUDC_TextChanged(object sender, EventArgs e)
		{
			// Every change to the text, including one set by the browse button, is passed straight
			// to the text-box helper for the EUDC value.
			RegistryValue_TextBox_TextChanged(EUDC, "EUDC", true);
		}

		/// <summary>
		/// Disabling the path deletes the stored value. Enabling it writes the value only when some
		/// text is present, so an empty path is never stored.
		/// </summary>
		private void EUDC_EnabledChanged(object sender, EventArgs e)
		{
			TextBox TB = (TextBox)sender;
			if(TB.Enabled)
			{
				if(!TB.Text.Equals(String.Empty))
				{
					RegistryValue_TextBox_TextChanged(EUDC, "EUDC", true);
				}
			}
			else
			{
				RegistryValue_Delete("EUDC");
			}
		}

		private void EUDC_BrowseButton_Click(object sender, EventArgs e)
		{
			string path = TTEFileSelect();
			// An empty result from the browser leaves the current font path unchanged.
			if(!path.Equals(String.Empty))
				EUDC.Text = path;
		}

		private void HelpButton_Click(object sender, EventArgs e)
		{
			// Each help icon passes its own fixed topic string to ShowHelp.
			ShowHelp("050010010000");
		}

		private void IMELEVEL_Help_Click(object sender, EventArgs e)
		{
			ShowHelp("050010010100");
		}

		private void MSIME_keystyle_Help_Click(object sender, EventArgs e)
		{
			ShowHelp("050010010200");
		}

		private void MSIME_InputMethod_Help_Click(object sender, EventArgs e)
		{
			ShowHelp("050010010300");
		}

		private void MSIME_DefaultInputMode_Help_Click(object sender, EventArgs e)
		{
			ShowHelp("050010050000");
		}

		private void MSIME_Punctuation_Help_Click(object sender, EventArgs e)
		{
			ShowHelp("050010010500");
		}

		private void MSIME_BracketsAndSlash_Help_Click(object sender, EventArgs e)
		{
			ShowHelp("050010010600");
		}

		private void MSIME_NumericPad_Help_Click(object sender, EventArgs e)
		{
			ShowHelp("050010010700");
		}

		private void MSIME_ConversionMode_Help_Click(object sender, EventArgs e)
		{
			ShowHelp("050010010800");
		}

		private void ConversionTreeView_Help_Click(object sender, EventArgs e)
		{
			ShowHelp("050010010900");
		}

		private void MSIME_DetermineWhenMoving_Help_Click(object sender, EventArgs e)
		{
			ShowHelp("050010011100");
		}

		private void MSIME_CharInKana_Help_Click(object sender, EventArgs e)
		{
			ShowHelp("050010011200");
		}

		private void MSIME_ShowCharComment_Help_Click(object sender, EventArgs e)
		{
			ShowHelp("050010011300");
		}

		private void MSIME_UseSpaceKey_Help_Click(object sender, EventArgs e)
		{
			ShowHelp("050010011400");
		}

		private void MSIME_AllowConversion_Help_Click(object sender, EventArgs e)
		{
			ShowHelp("050010011500");
		}

		private void MSIME_Shiftmode_Help_Click(object sender, EventArgs e)
		{
			ShowHelp("050010011600");
		}

		private void MSIME_AtshiftModeOut_Help_Click(object sender, EventArgs e)
		{
			ShowHelp("050010011700");
		}

		private void MSIME_AutoAlphaFlag_Help_Click(object sender, EventArgs e)
		{
			ShowHelp("050010011800");
		}

		private void MSIME_AutoCorrect_Help_Click(object sender, EventArgs e)
		{
			ShowHelp("050010011900");
		}

		private void EUDC_Help_Click(object sender, EventArgs e)
		{
			ShowHelp("050010012000");
		}

		/// <summary>
		/// This returns an empty string when the dialog is cancelled. The dialog is disposed on
		/// both paths.
		/// </summary>
		private string TTEFileSelect()
		{
			SybeVo.Windows.Forms.OpenFileDialog ofd = FileDialogFactory.MakeOpenFileDialog();
			ofd.InitialDirectory = SHFolderInfo.GetSpecialFolderPath(SHFolderInfo.SpecialFolderType.FONTS);
			ofd.IconVisible = true;
			ofd.ReadFileIcon = true;
			ofd.Filter = resMan.GetString("FileDialog_Filter_TTE",culture);
			if(ofd.ShowDialog() != DialogResult.OK)
			{
				ofd.Dispose();
				return String.Empty;
			}
			string path = ofd.FileName;
			ofd.Dispose();
			return path;
		}
	}
}
