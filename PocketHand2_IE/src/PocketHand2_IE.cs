/*
 * Edits Internet Explorer Mobile settings stored in the registry, including connection and
 * security flags, cache folders and size limits, the user-agent parts and a custom IEMobile 6
 * string. Only one copy runs at a time, guarded by a named mutex. Startup loads language
 * resources, reads user-agent presets from an XML file and builds the option tree. Two arguments
 * instead send the process down the command-line path without building any controls. The
 * base-class overrides run in a set pattern: RegDefine builds the registry branches, RegGet fills
 * the shared rvc collection with keyed values and defaults, and FormBind copies rvc into the
 * controls with their change handlers detached, after which each handler passes its change to the
 * base write helpers. Saving to or loading from a file points every root branch, and the
 * post-platform accessor pa, at a file-backed accessor for the duration of the call, then restores
 * the registry accessors.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using PocketHand2_Shared;
using SybeVo.Win32.EasyReg;

namespace PocketHand2
{
    public class PocketHand2_IE : PocketHand2_Form
    {
        /// <summary>
        /// Static, so the named mutex stays referenced for the life of the process after Main tries
        /// to take it.
        /// </summary>
        private static System.Threading.Mutex _mutex;

        /// <summary>
        /// All five panels sit at (0,0) with size 240x268, the same as the client area, so only the
        /// one most recently raised by Form1_Load or a menu handler can be seen.
        /// </summary>
        private System.Windows.Forms.Panel Panel_About;
        private System.Windows.Forms.Panel Panel_IEMobile;
        private System.Windows.Forms.Panel Panel_Cache;
        private System.Windows.Forms.Panel Panel_UserAgent;
        private System.Windows.Forms.Panel Panel_UserAgentIEM6;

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
        private System.Windows.Forms.Label MaxConnectionsPerServer_HTTP11_Label;
        /// <summary>
        /// InitializeComponent limits it to 1 through 32. FormBind clamps the stored count to 32
        /// before assigning, because a NumericUpDown throws when given a value above its Maximum.
        /// </summary>
        private System.Windows.Forms.NumericUpDown MaxConnectionsPerServer;
        private System.Windows.Forms.Label MaxConnectionsPerServer_Label;
        private System.Windows.Forms.MenuItem MenuIEMobile;
        /// <summary>
        /// Read-only. CacheFolderPreviewUpdate refreshes it from the "Cache" shell-folder value
        /// after binding and after each storage selection.
        /// </summary>
        private System.Windows.Forms.TextBox CacheFolderPreview;
        private System.Windows.Forms.Label CacheFolder_Label;
        private System.Windows.Forms.Label HistoryLimit_MEM_Unit_Label;
        /// <summary>
        /// HistoryLimit, CookiesLimit and ContentLimit each accept 0 to 32767 in steps of 1024,
        /// shown beside a "KB" label. FormBind clamps stored limits to 32767 for the same reason as
        /// the connection count.
        /// </summary>
        private System.Windows.Forms.NumericUpDown HistoryLimit;
        private System.Windows.Forms.Label CookiesLimit_MEM_Unit_Label;
        private System.Windows.Forms.NumericUpDown CookiesLimit;
        private System.Windows.Forms.Label ContentLimit_MEM_Unit_Label;
        private System.Windows.Forms.NumericUpDown ContentLimit;
        private System.Windows.Forms.Label CacheLimit_Label;
        private System.Windows.Forms.MenuItem MenuCache;
        private System.Windows.Forms.MenuItem MenuUserAgent;
        private System.Windows.Forms.TextBox Platform;
        private System.Windows.Forms.Label Platform_Label;
        private System.Windows.Forms.TextBox Version;
        private System.Windows.Forms.Label Version_Label;
        private System.Windows.Forms.TextBox Compatible;
        private System.Windows.Forms.Label Compatible_Label;
        private System.Windows.Forms.TextBox UserAgent;
        private System.Windows.Forms.Label UserAgent_UserAgent_Label;
        /// <summary>
        /// Read-only text that MakeIEUA rebuilds whenever one of the five user-agent text boxes
        /// changes.
        /// </summary>
        private System.Windows.Forms.TextBox UserAgent_Preview;
        /// <summary>
        /// Holds the preset names from UserAgentInfoList in file order, so an item's index is also
        /// its list index. The constructor disables it when reading the preset file throws.
        /// </summary>
        private System.Windows.Forms.ComboBox UserAgent_Selector;
        private System.Windows.Forms.Label UserAgent_Label;
        private System.Windows.Forms.TextBox PostPlatform;
        private System.Windows.Forms.Label PostPlatform_Label;
        private System.Windows.Forms.CheckBox HistoryLimit_CheckBox;
        private System.Windows.Forms.CheckBox CookiesLimit_CheckBox;
        private System.Windows.Forms.CheckBox ContentLimit_CheckBox;
        private System.Windows.Forms.PictureBox CacheFolder_Help;
        private System.Windows.Forms.PictureBox CacheLimit_Help;
        private System.Windows.Forms.PictureBox MaxConnectionsPerServer_Help;
        private System.Windows.Forms.PictureBox OptionsTree_Help;
        private System.Windows.Forms.PictureBox UserAgent_Help;
        /// <summary>
        /// A two-level check-box tree built in FormInitialize. Binding and the 4-Way Nav warning
        /// address nodes by position, so the build order is part of how the form works.
        /// </summary>
        private MyTreeView OptionsTree;
        /// <summary>
        /// Holds "Windows", the qualifying root folders and a trailing "..." entry. FormBind clears
        /// and refills it each time it runs.
        /// </summary>
        private System.Windows.Forms.ComboBox StorageName_Selector;

        /// <summary>
        /// Root registry branches edited by this form. RegDefine creates them, RegGet attaches
        /// RegistryValue objects to them, and file save or load swaps their accessors for the
        /// length of the call.
        /// </summary>
        private SybeVo.Win32.EasyReg.RegBranch regCU_Win_IE;
        private SybeVo.Win32.EasyReg.RegBranch regLM_Win_IE;
        private SybeVo.Win32.EasyReg.RegBranch reg_50_Cache;
        /// <summary>
        /// Parent of the "Post Platform" child branch, whose accessor RegDefine replaces with pa.
        /// </summary>
        private SybeVo.Win32.EasyReg.RegBranch reg_50_UserAgent;
        private SybeVo.Win32.EasyReg.RegBranch regLM_IE_Nav;
        private SybeVo.Win32.EasyReg.RegBranch regCU_IE_Main;
        private SybeVo.Win32.EasyReg.RegBranch regShellFolders;
        private SybeVo.Win32.EasyReg.RegBranch regUserAgentIEM6;

        /// <summary>
        /// The value under "Post Platform" that RegGet picks. Its name is the token placed in the
        /// user agent. The PostPlatform text box renames it, and its data is kept empty.
        /// </summary>
        private SybeVo.Win32.EasyReg.RegistryValue reg_50_UserAgent_PostPlatform;
        /// <summary>
        /// The value's name as read at startup, after "Value" has been mapped to empty.
        /// MenuLoadDefault_Click puts this name back before writing defaults.
        /// </summary>
        private string reg_50_UserAgent_PostPlatform_DefaultName = string.Empty;

        /// <summary>
        /// Built over the shared RegTreeFacade instance. RegFileWrite and RegFileRead point its
        /// Facade at their file facade and restore the shared instance in their finally blocks.
        /// </summary>
        private PostPlatformAccessor pa = new PostPlatformAccessor(RegTreeFacade.GetInstance());

        /// <summary>
        /// Filled by GetXMLFile in document order. FormInitialize and the selector handler read it,
        /// and each entry is a UserAgentInfo.
        /// </summary>
        private ArrayList UserAgentInfoList = new ArrayList();

        /// <summary>
        /// One preset from the XML file. Every field starts as an empty string, so a preset that
        /// lacks one of the field elements gives empty text for that part when chosen.
        /// </summary>
        private class UserAgentInfo
        {
            public string Name = string.Empty;
            public string UserAgent = string.Empty;
            public string Compatible = string.Empty;
            public string Version = string.Empty;
            public string Platform = string.Empty;
            public string PostPlatform = string.Empty;

            public UserAgentInfo() {}
        }
        /// <summary>
        /// The first top-level menu holds reload, restore startup state, save to file, load from
        /// file, about and exit. The second holds one item per settings panel, and each item raises
        /// that panel.
        /// </summary>
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem MenuUserAgentIEM6;
        /// <summary>
        /// Custom text appended to the IEMobile 6 user agent. It is enabled only while
        /// UserAgentIEM6_Enable is checked, both at binding and on each checkbox click.
        /// </summary>
        private System.Windows.Forms.TextBox UserAgentIEM6;
        private System.Windows.Forms.PictureBox UserAgentIEM6_Help;
        private System.Windows.Forms.Label UserAgentIEM6_Enable_Label;
        private System.Windows.Forms.CheckBox UserAgentIEM6_Enable;
        /// <summary>
        /// Starts with the fixed IEMobile 6.12 string. UserAgentIEM6_Preview_Update rewrites it as
        /// that string followed by the custom text.
        /// </summary>
        private System.Windows.Forms.TextBox UserAgentIEM6_Preview;

        //====================================================================
        // Main
        //====================================================================
        private static void Main(string[] argv)
        {
            // Every copy of this program opens the same mutex name, so a second process finds it
            // already held. Passing false for initial ownership means creating it does not take
            // it.
            _mutex = new Mutex(false, "PocketHand2_IE");

            // 二重起動禁止
            if(!_mutex.WaitOne(0, false))
            {
                // WaitOne with a zero timeout returns at once. False means another process owns
                // the mutex, so this one returns before any form is built.
                Application.Exit();
                return;
            }

            // The constructor may already have finished the run. A missing language assembly or a
            // two-argument command line sets CommandLineMode, and then no message loop starts.
            PocketHand2_IE obj = new PocketHand2_IE(argv);

            if( !obj.CommandLineMode )
            {
                // Runs the message loop until the form closes.
                Application.Run(obj);
            }
        }

        //====================================================================
        // コンストラクタ
        //====================================================================
        public PocketHand2_IE(string[] argv)
        {
            // GetInfo reads ThisFullPath to get the file date, so this path lookup has to run
            // first.
            GetThisPath();
            GetInfo();

            // The culture is taken once here and passed to every resMan lookup in this class, so
            // tree labels and messages all use the culture current at startup.
            culture = CultureInfo.CurrentCulture;

            try
            {
                resMan = new ResourceManager("PocketHand2_IE.PocketHand2_IE", this.GetType().Assembly);
                // The resource lookup is lazy, so this fetch makes a missing satellite assembly
                // fail here rather than later.
                resMan.GetString("Text", culture);  // force the exception
            }
            catch
            {
                // Setting CommandLineMode keeps Main from running the form when resources are
                // missing.
                CommandLineMode = true;

                // This text is fixed in code because the localized resources are what failed to
                // load. The return that follows leaves the form without any controls.
                MessageBox.Show("Can't load Language Satellite assembly.\n\nCurrent Culture : " + culture.ToString());

                return;
            }

            // Exactly two arguments run the command-line path without building the UI.
            if (argv.Length == 2)
            {
                // This path returns before InitializeComponent, so every control field is still
                // null while CommandLine runs.
                CommandLineMode = true;
                CommandLine(argv);

                return;
            }

            //
            // デザイナ作成クラス - 呼び出しの必要
            //
            InitializeComponent();

            //
            // XMLファイルからユーザエージェントを読む
            //
            string xmlFilePath = Path.Combine( ThisContentDir, "PocketHand2_IE_UserAgent.xml");
            // The presets have to be loaded before FormInitialize, which copies their names into
            // the selector. If the reader cannot be created, GetXMLFile reports it and returns
            // normally, so only exceptions raised while reading reach the catch below, after the
            // reader is closed.
            try
            {
                GetXMLFile(xmlFilePath);
            }
            catch
            {
                // If the preset file is unreadable, the selector is disabled, and the fields can
                // still be edited by hand.
                UserAgent_Selector.Enabled = false;
            }

            //
            // このクラス用初期化
            //
            FormInitialize();
        }

        protected override void Dispose( bool disposing )
        {
            base.Dispose( disposing );
        }

        //====================================================================
        // Windows フォーム デザイナ サポート用の関数です。
        // コード エディタ上の関数で，このように変更しないでください。
        //====================================================================
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PocketHand2_IE));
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
            this.MenuIEMobile = new System.Windows.Forms.MenuItem();
            this.MenuCache = new System.Windows.Forms.MenuItem();
            this.MenuUserAgent = new System.Windows.Forms.MenuItem();
            this.MenuUserAgentIEM6 = new System.Windows.Forms.MenuItem();
            this.Panel_UserAgentIEM6 = new System.Windows.Forms.Panel();
            this.UserAgentIEM6 = new System.Windows.Forms.TextBox();
            this.UserAgentIEM6_Help = new System.Windows.Forms.PictureBox();
            this.UserAgentIEM6_Enable_Label = new System.Windows.Forms.Label();
            this.UserAgentIEM6_Enable = new System.Windows.Forms.CheckBox();
            this.UserAgentIEM6_Preview = new System.Windows.Forms.TextBox();
            this.Panel_UserAgent = new System.Windows.Forms.Panel();
            this.UserAgent_Help = new System.Windows.Forms.PictureBox();
            this.PostPlatform = new System.Windows.Forms.TextBox();
            this.PostPlatform_Label = new System.Windows.Forms.Label();
            this.Platform = new System.Windows.Forms.TextBox();
            this.Platform_Label = new System.Windows.Forms.Label();
            this.Version = new System.Windows.Forms.TextBox();
            this.Version_Label = new System.Windows.Forms.Label();
            this.Compatible = new System.Windows.Forms.TextBox();
            this.Compatible_Label = new System.Windows.Forms.Label();
            this.UserAgent = new System.Windows.Forms.TextBox();
            this.UserAgent_UserAgent_Label = new System.Windows.Forms.Label();
            this.UserAgent_Preview = new System.Windows.Forms.TextBox();
            this.UserAgent_Selector = new System.Windows.Forms.ComboBox();
            this.UserAgent_Label = new System.Windows.Forms.Label();
            this.Panel_Cache = new System.Windows.Forms.Panel();
            this.StorageName_Selector = new System.Windows.Forms.ComboBox();
            this.CacheLimit_Help = new System.Windows.Forms.PictureBox();
            this.CacheFolder_Help = new System.Windows.Forms.PictureBox();
            this.HistoryLimit_CheckBox = new System.Windows.Forms.CheckBox();
            this.CookiesLimit_CheckBox = new System.Windows.Forms.CheckBox();
            this.ContentLimit_CheckBox = new System.Windows.Forms.CheckBox();
            this.HistoryLimit_MEM_Unit_Label = new System.Windows.Forms.Label();
            this.HistoryLimit = new System.Windows.Forms.NumericUpDown();
            this.CookiesLimit_MEM_Unit_Label = new System.Windows.Forms.Label();
            this.CookiesLimit = new System.Windows.Forms.NumericUpDown();
            this.ContentLimit_MEM_Unit_Label = new System.Windows.Forms.Label();
            this.ContentLimit = new System.Windows.Forms.NumericUpDown();
            this.CacheLimit_Label = new System.Windows.Forms.Label();
            this.CacheFolderPreview = new System.Windows.Forms.TextBox();
            this.CacheFolder_Label = new System.Windows.Forms.Label();
            this.Panel_IEMobile = new System.Windows.Forms.Panel();
            this.MaxConnectionsPerServer_Help = new System.Windows.Forms.PictureBox();
            this.MaxConnectionsPerServer_HTTP11_Label = new System.Windows.Forms.Label();
            this.MaxConnectionsPerServer = new System.Windows.Forms.NumericUpDown();
            this.MaxConnectionsPerServer_Label = new System.Windows.Forms.Label();
            this.OptionsTree = new PocketHand2_Shared.MyTreeView();
            this.OptionsTree_Help = new System.Windows.Forms.PictureBox();
            this.Panel_About = new System.Windows.Forms.Panel();
            this.About_ThisAuthor = new System.Windows.Forms.Label();
            this.About_IconAuthor = new System.Windows.Forms.Label();
            this.About_IconThanx = new System.Windows.Forms.Label();
            this.About_ThisCorpration = new System.Windows.Forms.Label();
            this.HelpButton = new System.Windows.Forms.Button();
            this.About_ThisVersion = new System.Windows.Forms.Label();
            this.About_ThisName = new System.Windows.Forms.Label();
            this.Panel_UserAgentIEM6.SuspendLayout();
            this.Panel_UserAgent.SuspendLayout();
            this.Panel_Cache.SuspendLayout();
            this.Panel_IEMobile.SuspendLayout();
            this.Panel_About.SuspendLayout();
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
            this.MenuMenu.MenuItems.Add(this.MenuIEMobile);
            this.MenuMenu.MenuItems.Add(this.MenuCache);
            this.MenuMenu.MenuItems.Add(this.MenuUserAgent);
            this.MenuMenu.MenuItems.Add(this.MenuUserAgentIEM6);
            this.MenuMenu.Text = "メニュー";
            // 
            // MenuIEMobile
            // 
            this.MenuIEMobile.Text = "IE Mobile";
            this.MenuIEMobile.Click += new System.EventHandler(this.MenuIEMobile_Click);
            // 
            // MenuCache
            // 
            this.MenuCache.Text = "キャッシュ";
            this.MenuCache.Click += new System.EventHandler(this.MenuCache_Click);
            // 
            // MenuUserAgent
            // 
            this.MenuUserAgent.Text = "ユーザエージェント ( OS )";
            this.MenuUserAgent.Click += new System.EventHandler(this.MenuUserAgent_Click);
            // 
            // MenuUserAgentIEM6
            // 
            this.MenuUserAgentIEM6.Text = "ユーザエージェント ( IEM6 )";
            this.MenuUserAgentIEM6.Click += new System.EventHandler(this.MenuUserAgentIEM6_Click);
            // 
            // Panel_UserAgentIEM6
            // 
            this.Panel_UserAgentIEM6.Controls.Add(this.UserAgentIEM6);
            this.Panel_UserAgentIEM6.Controls.Add(this.UserAgentIEM6_Help);
            this.Panel_UserAgentIEM6.Controls.Add(this.UserAgentIEM6_Enable_Label);
            this.Panel_UserAgentIEM6.Controls.Add(this.UserAgentIEM6_Enable);
            this.Panel_UserAgentIEM6.Controls.Add(this.UserAgentIEM6_Preview);
            this.Panel_UserAgentIEM6.Location = new System.Drawing.Point(0, 0);
            this.Panel_UserAgentIEM6.Name = "Panel_UserAgentIEM6";
            this.Panel_UserAgentIEM6.Size = new System.Drawing.Size(240, 268);
            // 
            // UserAgentIEM6
            // 
            this.UserAgentIEM6.Location = new System.Drawing.Point(20, 139);
            this.UserAgentIEM6.Name = "UserAgentIEM6";
            this.UserAgentIEM6.Size = new System.Drawing.Size(204, 21);
            this.UserAgentIEM6.TabIndex = 0;
            this.UserAgentIEM6.TextChanged += new System.EventHandler(this.UserAgentIEM6_TextChanged);
            // 
            // UserAgentIEM6_Help
            // 
            this.UserAgentIEM6_Help.Image = ((System.Drawing.Image)(resources.GetObject("UserAgentIEM6_Help.Image")));
            this.UserAgentIEM6_Help.Location = new System.Drawing.Point(210, 17);
            this.UserAgentIEM6_Help.Name = "UserAgentIEM6_Help";
            this.UserAgentIEM6_Help.Size = new System.Drawing.Size(16, 16);
            this.UserAgentIEM6_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.UserAgentIEM6_Help.Click += new System.EventHandler(this.UserAgentIEM6_Help_Click);
            // 
            // UserAgentIEM6_Enable_Label
            // 
            this.UserAgentIEM6_Enable_Label.Location = new System.Drawing.Point(37, 17);
            this.UserAgentIEM6_Enable_Label.Name = "UserAgentIEM6_Enable_Label";
            this.UserAgentIEM6_Enable_Label.Size = new System.Drawing.Size(167, 43);
            this.UserAgentIEM6_Enable_Label.Text = "WM6 以降の IE Mobile ユーザエージェントに文字列を追加する";
            // 
            // UserAgentIEM6_Enable
            // 
            this.UserAgentIEM6_Enable.Location = new System.Drawing.Point(12, 17);
            this.UserAgentIEM6_Enable.Name = "UserAgentIEM6_Enable";
            this.UserAgentIEM6_Enable.Size = new System.Drawing.Size(26, 30);
            this.UserAgentIEM6_Enable.TabIndex = 3;
            this.UserAgentIEM6_Enable.Click += new System.EventHandler(this.UserAgentIEM6_Enable_Click);
            // 
            // UserAgentIEM6_Preview
            // 
            this.UserAgentIEM6_Preview.Location = new System.Drawing.Point(20, 75);
            this.UserAgentIEM6_Preview.Multiline = true;
            this.UserAgentIEM6_Preview.Name = "UserAgentIEM6_Preview";
            this.UserAgentIEM6_Preview.ReadOnly = true;
            this.UserAgentIEM6_Preview.Size = new System.Drawing.Size(204, 55);
            this.UserAgentIEM6_Preview.TabIndex = 4;
            this.UserAgentIEM6_Preview.Text = "Mozilla/4.0 (compatible; MSIE 6.0; Windows CE; IEMobile 6.12) ";
            // 
            // Panel_UserAgent
            // 
            this.Panel_UserAgent.Controls.Add(this.UserAgent_Help);
            this.Panel_UserAgent.Controls.Add(this.PostPlatform);
            this.Panel_UserAgent.Controls.Add(this.PostPlatform_Label);
            this.Panel_UserAgent.Controls.Add(this.Platform);
            this.Panel_UserAgent.Controls.Add(this.Platform_Label);
            this.Panel_UserAgent.Controls.Add(this.Version);
            this.Panel_UserAgent.Controls.Add(this.Version_Label);
            this.Panel_UserAgent.Controls.Add(this.Compatible);
            this.Panel_UserAgent.Controls.Add(this.Compatible_Label);
            this.Panel_UserAgent.Controls.Add(this.UserAgent);
            this.Panel_UserAgent.Controls.Add(this.UserAgent_UserAgent_Label);
            this.Panel_UserAgent.Controls.Add(this.UserAgent_Preview);
            this.Panel_UserAgent.Controls.Add(this.UserAgent_Selector);
            this.Panel_UserAgent.Controls.Add(this.UserAgent_Label);
            this.Panel_UserAgent.Location = new System.Drawing.Point(0, 0);
            this.Panel_UserAgent.Name = "Panel_UserAgent";
            this.Panel_UserAgent.Size = new System.Drawing.Size(240, 268);
            // 
            // UserAgent_Help
            // 
            this.UserAgent_Help.Image = ((System.Drawing.Image)(resources.GetObject("UserAgent_Help.Image")));
            this.UserAgent_Help.Location = new System.Drawing.Point(210, 17);
            this.UserAgent_Help.Name = "UserAgent_Help";
            this.UserAgent_Help.Size = new System.Drawing.Size(16, 16);
            this.UserAgent_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.UserAgent_Help.Click += new System.EventHandler(this.UserAgent_Help_Click);
            // 
            // PostPlatform
            // 
            this.PostPlatform.Location = new System.Drawing.Point(129, 240);
            this.PostPlatform.Name = "PostPlatform";
            this.PostPlatform.Size = new System.Drawing.Size(100, 21);
            this.PostPlatform.TabIndex = 1;
            this.PostPlatform.TextChanged += new System.EventHandler(this.PostPlatform_TextChanged);
            // 
            // PostPlatform_Label
            // 
            this.PostPlatform_Label.Location = new System.Drawing.Point(21, 241);
            this.PostPlatform_Label.Name = "PostPlatform_Label";
            this.PostPlatform_Label.Size = new System.Drawing.Size(100, 20);
            this.PostPlatform_Label.Text = "Post Platform";
            // 
            // Platform
            // 
            this.Platform.Location = new System.Drawing.Point(129, 213);
            this.Platform.Name = "Platform";
            this.Platform.Size = new System.Drawing.Size(100, 21);
            this.Platform.TabIndex = 3;
            this.Platform.TextChanged += new System.EventHandler(this.Platform_TextChanged);
            // 
            // Platform_Label
            // 
            this.Platform_Label.Location = new System.Drawing.Point(21, 214);
            this.Platform_Label.Name = "Platform_Label";
            this.Platform_Label.Size = new System.Drawing.Size(100, 20);
            this.Platform_Label.Text = "Platform";
            // 
            // Version
            // 
            this.Version.Location = new System.Drawing.Point(129, 186);
            this.Version.Name = "Version";
            this.Version.Size = new System.Drawing.Size(100, 21);
            this.Version.TabIndex = 5;
            this.Version.TextChanged += new System.EventHandler(this.Version_TextChanged);
            // 
            // Version_Label
            // 
            this.Version_Label.Location = new System.Drawing.Point(21, 187);
            this.Version_Label.Name = "Version_Label";
            this.Version_Label.Size = new System.Drawing.Size(100, 20);
            this.Version_Label.Text = "Version";
            // 
            // Compatible
            // 
            this.Compatible.Location = new System.Drawing.Point(129, 159);
            this.Compatible.Name = "Compatible";
            this.Compatible.Size = new System.Drawing.Size(100, 21);
            this.Compatible.TabIndex = 7;
            this.Compatible.TextChanged += new System.EventHandler(this.Compatible_TextChanged);
            // 
            // Compatible_Label
            // 
            this.Compatible_Label.Location = new System.Drawing.Point(21, 160);
            this.Compatible_Label.Name = "Compatible_Label";
            this.Compatible_Label.Size = new System.Drawing.Size(100, 20);
            this.Compatible_Label.Text = "Compatible";
            // 
            // UserAgent
            // 
            this.UserAgent.Location = new System.Drawing.Point(129, 132);
            this.UserAgent.Name = "UserAgent";
            this.UserAgent.Size = new System.Drawing.Size(100, 21);
            this.UserAgent.TabIndex = 9;
            this.UserAgent.TextChanged += new System.EventHandler(this.UserAgent_TextChanged);
            // 
            // UserAgent_UserAgent_Label
            // 
            this.UserAgent_UserAgent_Label.Location = new System.Drawing.Point(21, 133);
            this.UserAgent_UserAgent_Label.Name = "UserAgent_UserAgent_Label";
            this.UserAgent_UserAgent_Label.Size = new System.Drawing.Size(100, 20);
            this.UserAgent_UserAgent_Label.Text = "UserAgent";
            // 
            // UserAgent_Preview
            // 
            this.UserAgent_Preview.Location = new System.Drawing.Point(21, 70);
            this.UserAgent_Preview.Multiline = true;
            this.UserAgent_Preview.Name = "UserAgent_Preview";
            this.UserAgent_Preview.ReadOnly = true;
            this.UserAgent_Preview.Size = new System.Drawing.Size(208, 56);
            this.UserAgent_Preview.TabIndex = 11;
            this.UserAgent_Preview.Text = "上のメニューから選択してください。";
            // 
            // UserAgent_Selector
            // 
            this.UserAgent_Selector.Location = new System.Drawing.Point(21, 40);
            this.UserAgent_Selector.Name = "UserAgent_Selector";
            this.UserAgent_Selector.Size = new System.Drawing.Size(208, 22);
            this.UserAgent_Selector.TabIndex = 12;
            this.UserAgent_Selector.SelectedIndexChanged += new System.EventHandler(this.UserAgent_Selector_SelectedIndexChanged);
            // 
            // UserAgent_Label
            // 
            this.UserAgent_Label.Location = new System.Drawing.Point(12, 17);
            this.UserAgent_Label.Name = "UserAgent_Label";
            this.UserAgent_Label.Size = new System.Drawing.Size(192, 20);
            this.UserAgent_Label.Text = "ユーザエージェント";
            // 
            // Panel_Cache
            // 
            this.Panel_Cache.Controls.Add(this.StorageName_Selector);
            this.Panel_Cache.Controls.Add(this.CacheLimit_Help);
            this.Panel_Cache.Controls.Add(this.CacheFolder_Help);
            this.Panel_Cache.Controls.Add(this.HistoryLimit_CheckBox);
            this.Panel_Cache.Controls.Add(this.CookiesLimit_CheckBox);
            this.Panel_Cache.Controls.Add(this.ContentLimit_CheckBox);
            this.Panel_Cache.Controls.Add(this.HistoryLimit_MEM_Unit_Label);
            this.Panel_Cache.Controls.Add(this.HistoryLimit);
            this.Panel_Cache.Controls.Add(this.CookiesLimit_MEM_Unit_Label);
            this.Panel_Cache.Controls.Add(this.CookiesLimit);
            this.Panel_Cache.Controls.Add(this.ContentLimit_MEM_Unit_Label);
            this.Panel_Cache.Controls.Add(this.ContentLimit);
            this.Panel_Cache.Controls.Add(this.CacheLimit_Label);
            this.Panel_Cache.Controls.Add(this.CacheFolderPreview);
            this.Panel_Cache.Controls.Add(this.CacheFolder_Label);
            this.Panel_Cache.Location = new System.Drawing.Point(0, 0);
            this.Panel_Cache.Name = "Panel_Cache";
            this.Panel_Cache.Size = new System.Drawing.Size(240, 268);
            // 
            // StorageName_Selector
            // 
            this.StorageName_Selector.Location = new System.Drawing.Point(20, 47);
            this.StorageName_Selector.Name = "StorageName_Selector";
            this.StorageName_Selector.Size = new System.Drawing.Size(200, 22);
            this.StorageName_Selector.TabIndex = 0;
            this.StorageName_Selector.SelectedIndexChanged += new System.EventHandler(this.StorageName_Selector_SelectedIndexChanged);
            // 
            // CacheLimit_Help
            // 
            this.CacheLimit_Help.Image = ((System.Drawing.Image)(resources.GetObject("CacheLimit_Help.Image")));
            this.CacheLimit_Help.Location = new System.Drawing.Point(210, 133);
            this.CacheLimit_Help.Name = "CacheLimit_Help";
            this.CacheLimit_Help.Size = new System.Drawing.Size(16, 16);
            this.CacheLimit_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.CacheLimit_Help.Click += new System.EventHandler(this.CacheLimit_Help_Click);
            // 
            // CacheFolder_Help
            // 
            this.CacheFolder_Help.Image = ((System.Drawing.Image)(resources.GetObject("CacheFolder_Help.Image")));
            this.CacheFolder_Help.Location = new System.Drawing.Point(210, 17);
            this.CacheFolder_Help.Name = "CacheFolder_Help";
            this.CacheFolder_Help.Size = new System.Drawing.Size(16, 16);
            this.CacheFolder_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.CacheFolder_Help.Click += new System.EventHandler(this.CacheFolder_Help_Click);
            // 
            // HistoryLimit_CheckBox
            // 
            this.HistoryLimit_CheckBox.Location = new System.Drawing.Point(12, 209);
            this.HistoryLimit_CheckBox.Name = "HistoryLimit_CheckBox";
            this.HistoryLimit_CheckBox.Size = new System.Drawing.Size(100, 20);
            this.HistoryLimit_CheckBox.TabIndex = 3;
            this.HistoryLimit_CheckBox.Text = "履歴";
            this.HistoryLimit_CheckBox.Click += new System.EventHandler(this.HistoryLimit_CheckBox_Click);
            // 
            // CookiesLimit_CheckBox
            // 
            this.CookiesLimit_CheckBox.Location = new System.Drawing.Point(12, 183);
            this.CookiesLimit_CheckBox.Name = "CookiesLimit_CheckBox";
            this.CookiesLimit_CheckBox.Size = new System.Drawing.Size(100, 20);
            this.CookiesLimit_CheckBox.TabIndex = 4;
            this.CookiesLimit_CheckBox.Text = "クッキー";
            this.CookiesLimit_CheckBox.Click += new System.EventHandler(this.CookiesLimit_CheckBox_Click);
            // 
            // ContentLimit_CheckBox
            // 
            this.ContentLimit_CheckBox.Location = new System.Drawing.Point(12, 157);
            this.ContentLimit_CheckBox.Name = "ContentLimit_CheckBox";
            this.ContentLimit_CheckBox.Size = new System.Drawing.Size(100, 20);
            this.ContentLimit_CheckBox.TabIndex = 5;
            this.ContentLimit_CheckBox.Text = "キャッシュ";
            this.ContentLimit_CheckBox.Click += new System.EventHandler(this.ContentLimit_CheckBox_Click);
            // 
            // HistoryLimit_MEM_Unit_Label
            // 
            this.HistoryLimit_MEM_Unit_Label.Location = new System.Drawing.Point(206, 213);
            this.HistoryLimit_MEM_Unit_Label.Name = "HistoryLimit_MEM_Unit_Label";
            this.HistoryLimit_MEM_Unit_Label.Size = new System.Drawing.Size(28, 20);
            this.HistoryLimit_MEM_Unit_Label.Text = "KB";
            // 
            // HistoryLimit
            // 
            this.HistoryLimit.Increment = new decimal(new int[] {
                                            1024,
                                            0,
                                            0,
                                            0});
            this.HistoryLimit.Location = new System.Drawing.Point(118, 211);
            this.HistoryLimit.Maximum = new decimal(new int[] {
                                        32767,
                                        0,
                                        0,
                                        0});
            this.HistoryLimit.Name = "HistoryLimit";
            this.HistoryLimit.Size = new System.Drawing.Size(76, 22);
            this.HistoryLimit.TabIndex = 7;
            this.HistoryLimit.ValueChanged += new System.EventHandler(this.HistoryLimit_ValueChanged);
            // 
            // CookiesLimit_MEM_Unit_Label
            // 
            this.CookiesLimit_MEM_Unit_Label.Location = new System.Drawing.Point(206, 186);
            this.CookiesLimit_MEM_Unit_Label.Name = "CookiesLimit_MEM_Unit_Label";
            this.CookiesLimit_MEM_Unit_Label.Size = new System.Drawing.Size(28, 20);
            this.CookiesLimit_MEM_Unit_Label.Text = "KB";
            // 
            // CookiesLimit
            // 
            this.CookiesLimit.Increment = new decimal(new int[] {
                                            1024,
                                            0,
                                            0,
                                            0});
            this.CookiesLimit.Location = new System.Drawing.Point(118, 184);
            this.CookiesLimit.Maximum = new decimal(new int[] {
                                        32767,
                                        0,
                                        0,
                                        0});
            this.CookiesLimit.Name = "CookiesLimit";
            this.CookiesLimit.Size = new System.Drawing.Size(76, 22);
            this.CookiesLimit.TabIndex = 9;
            this.CookiesLimit.ValueChanged += new System.EventHandler(this.CookiesLimit_ValueChanged);
            // 
            // ContentLimit_MEM_Unit_Label
            // 
            this.ContentLimit_MEM_Unit_Label.Location = new System.Drawing.Point(206, 159);
            this.ContentLimit_MEM_Unit_Label.Name = "ContentLimit_MEM_Unit_Label";
            this.ContentLimit_MEM_Unit_Label.Size = new System.Drawing.Size(28, 20);
            this.ContentLimit_MEM_Unit_Label.Text = "KB";
            // 
            // ContentLimit
            // 
            this.ContentLimit.Increment = new decimal(new int[] {
                                            1024,
                                            0,
                                            0,
                                            0});
            this.ContentLimit.Location = new System.Drawing.Point(118, 157);
            this.ContentLimit.Maximum = new decimal(new int[] {
                                        32767,
                                        0,
                                        0,
                                        0});
            this.ContentLimit.Name = "ContentLimit";
            this.ContentLimit.Size = new System.Drawing.Size(76, 22);
            this.ContentLimit.TabIndex = 11;
            this.ContentLimit.ValueChanged += new System.EventHandler(this.ContentLimit_ValueChanged);
            // 
            // CacheLimit_Label
            // 
            this.CacheLimit_Label.Location = new System.Drawing.Point(12, 133);
            this.CacheLimit_Label.Name = "CacheLimit_Label";
            this.CacheLimit_Label.Size = new System.Drawing.Size(208, 20);
            this.CacheLimit_Label.Text = "キャッシュ保存上限";
            // 
            // CacheFolderPreview
            // 
            this.CacheFolderPreview.Location = new System.Drawing.Point(20, 75);
            this.CacheFolderPreview.Name = "CacheFolderPreview";
            this.CacheFolderPreview.ReadOnly = true;
            this.CacheFolderPreview.Size = new System.Drawing.Size(200, 21);
            this.CacheFolderPreview.TabIndex = 13;
            this.CacheFolderPreview.Text = "\\Windows\\Profiles\\Guest\\Temporary Internet Files";
            // 
            // CacheFolder_Label
            // 
            this.CacheFolder_Label.Location = new System.Drawing.Point(12, 17);
            this.CacheFolder_Label.Name = "CacheFolder_Label";
            this.CacheFolder_Label.Size = new System.Drawing.Size(208, 20);
            this.CacheFolder_Label.Text = "キャッシュフォルダ";
            // 
            // Panel_IEMobile
            // 
            this.Panel_IEMobile.Controls.Add(this.MaxConnectionsPerServer_Help);
            this.Panel_IEMobile.Controls.Add(this.MaxConnectionsPerServer_HTTP11_Label);
            this.Panel_IEMobile.Controls.Add(this.MaxConnectionsPerServer);
            this.Panel_IEMobile.Controls.Add(this.MaxConnectionsPerServer_Label);
            this.Panel_IEMobile.Controls.Add(this.OptionsTree);
            this.Panel_IEMobile.Controls.Add(this.OptionsTree_Help);
            this.Panel_IEMobile.Location = new System.Drawing.Point(0, 0);
            this.Panel_IEMobile.Name = "Panel_IEMobile";
            this.Panel_IEMobile.Size = new System.Drawing.Size(240, 268);
            // 
            // MaxConnectionsPerServer_Help
            // 
            this.MaxConnectionsPerServer_Help.Image = ((System.Drawing.Image)(resources.GetObject("MaxConnectionsPerServer_Help.Image")));
            this.MaxConnectionsPerServer_Help.Location = new System.Drawing.Point(210, 17);
            this.MaxConnectionsPerServer_Help.Name = "MaxConnectionsPerServer_Help";
            this.MaxConnectionsPerServer_Help.Size = new System.Drawing.Size(16, 16);
            this.MaxConnectionsPerServer_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.MaxConnectionsPerServer_Help.Click += new System.EventHandler(this.MaxConnectionsPerServer_Help_Click);
            // 
            // MaxConnectionsPerServer_HTTP11_Label
            // 
            this.MaxConnectionsPerServer_HTTP11_Label.Location = new System.Drawing.Point(20, 40);
            this.MaxConnectionsPerServer_HTTP11_Label.Name = "MaxConnectionsPerServer_HTTP11_Label";
            this.MaxConnectionsPerServer_HTTP11_Label.Size = new System.Drawing.Size(74, 20);
            this.MaxConnectionsPerServer_HTTP11_Label.Text = "HTTP 1.1";
            // 
            // MaxConnectionsPerServer
            // 
            this.MaxConnectionsPerServer.Location = new System.Drawing.Point(110, 37);
            this.MaxConnectionsPerServer.Maximum = new decimal(new int[] {
                                         32,
                                         0,
                                         0,
                                         0});
            this.MaxConnectionsPerServer.Minimum = new decimal(new int[] {
                                         1,
                                         0,
                                         0,
                                         0});
            this.MaxConnectionsPerServer.Name = "MaxConnectionsPerServer";
            this.MaxConnectionsPerServer.Size = new System.Drawing.Size(84, 22);
            this.MaxConnectionsPerServer.TabIndex = 2;
            this.MaxConnectionsPerServer.Value = new decimal(new int[] {
                                         1,
                                         0,
                                         0,
                                         0});
            this.MaxConnectionsPerServer.ValueChanged += new System.EventHandler(this.MaxConnectionsPerServer_ValueChanged);
            // 
            // MaxConnectionsPerServer_Label
            // 
            this.MaxConnectionsPerServer_Label.Location = new System.Drawing.Point(12, 17);
            this.MaxConnectionsPerServer_Label.Name = "MaxConnectionsPerServer_Label";
            this.MaxConnectionsPerServer_Label.Size = new System.Drawing.Size(192, 20);
            this.MaxConnectionsPerServer_Label.Text = "同時接続コネクション数";
            // 
            // OptionsTree
            // 
            this.OptionsTree.CheckBoxes = true;
            this.OptionsTree.Location = new System.Drawing.Point(12, 92);
            this.OptionsTree.Name = "OptionsTree";
            this.OptionsTree.Size = new System.Drawing.Size(214, 163);
            this.OptionsTree.TabIndex = 4;
            this.OptionsTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.OptionsTree_AfterCheck);
            this.OptionsTree.MouseUpOveride += new MyTreeView.MouseDownOverideEventHandler(this.OptionsTree_MouseUpOveride);
            // 
            // OptionsTree_Help
            // 
            this.OptionsTree_Help.Image = ((System.Drawing.Image)(resources.GetObject("OptionsTree_Help.Image")));
            this.OptionsTree_Help.Location = new System.Drawing.Point(210, 70);
            this.OptionsTree_Help.Name = "OptionsTree_Help";
            this.OptionsTree_Help.Size = new System.Drawing.Size(16, 16);
            this.OptionsTree_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.OptionsTree_Help.Click += new System.EventHandler(this.OptionsTree_Help_Click);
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
            this.About_ThisAuthor.Text = "Kenji Sample";
            // 
            // About_IconAuthor
            // 
            this.About_IconAuthor.Location = new System.Drawing.Point(53, 140);
            this.About_IconAuthor.Name = "About_IconAuthor";
            this.About_IconAuthor.Size = new System.Drawing.Size(167, 20);
            this.About_IconAuthor.Text = "Icon Contributor";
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
            this.About_ThisCorpration.Text = "mobile-tools.example 管理者";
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
            this.About_ThisName.Text = "Pocket の手 - IE Mobile 設定";
            // 
            // PocketHand2_IE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.Panel_IEMobile);
            this.Controls.Add(this.Panel_UserAgentIEM6);
            this.Controls.Add(this.Panel_UserAgent);
            this.Controls.Add(this.Panel_Cache);
            this.Controls.Add(this.Panel_About);
            this.Menu = this.mainMenu1;
            this.Name = "PocketHand2_IE";
            this.Text = "Pocket の手 - IE Mobile 設定";
            this.Closed += new System.EventHandler(this.Form1_Closed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Panel_UserAgentIEM6.ResumeLayout(false);
            this.Panel_UserAgent.ResumeLayout(false);
            this.Panel_Cache.ResumeLayout(false);
            this.Panel_IEMobile.ResumeLayout(false);
            this.Panel_About.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        //====================================================================
        // フォーム用イベントハンドラ
        //====================================================================

        //====================================================================
        // このクラス用メソッド
        //====================================================================
        private void FormInitialize()
        {
            //--------------------------------------------------
            // Version
            //--------------------------------------------------
            About_ThisVersion.Text = "Ver. " + ThisVersion.ToString() + " ( " + ThisDate.ToShortDateString() + " )";

            //--------------------------------------------------
            // UserAgent - ComboBox
            //--------------------------------------------------
            UserAgent_Selector.SelectedIndexChanged -= new EventHandler(UserAgent_Selector_SelectedIndexChanged);

            // Names are added in list order, which lets the selector handler use SelectedIndex
            // directly as a list index.
            for (int i = 0; i < UserAgentInfoList.Count; i++)
            {
                UserAgent_Selector.Items.Add( ((UserAgentInfo)UserAgentInfoList[i]).Name );
            }

            UserAgent_Selector.SelectedIndexChanged += new EventHandler(UserAgent_Selector_SelectedIndexChanged);

            //--------------------------------------------------
            // OptionsTree - TreeView
            //--------------------------------------------------
            TreeNode nd = null;

            // Six root categories are added without a Tag, in the order HTTP 1.1, security,
            // browsing, multimedia, cache and connection, giving indices 0 to 5. Each child's Tag
            // is "OptionsTree_" followed by its rvc key, and OptionsTree_Write strips that prefix
            // to find the value.
            OptionsTree.Nodes.Add( resMan.GetString("OptionsTree_HTTP1.1Settigs", culture) );
                // Labels come from the resources by key, so the tree text follows the startup
                // culture while the Tag stays fixed.
                nd = new TreeNode( resMan.GetString("OptionsTree_EnableHttp1_1", culture) );
                    nd.Tag = "OptionsTree_EnableHttp1_1";
                    OptionsTree.Nodes[0].Nodes.Add(nd);
                nd = new TreeNode( resMan.GetString("OptionsTree_ProxyHttp1.1", culture) );
                    nd.Tag = "OptionsTree_ProxyHttp1.1";
                    OptionsTree.Nodes[0].Nodes.Add(nd);

            OptionsTree.Nodes.Add( resMan.GetString("OptionsTree_Security", culture) );
                nd = new TreeNode( resMan.GetString("OptionsTree_DisableCachingOfSSLPages", culture) );
                    nd.Tag = "OptionsTree_DisableCachingOfSSLPages";
                    OptionsTree.Nodes[1].Nodes.Add(nd);
                nd = new TreeNode( resMan.GetString("OptionsTree_EnableNegotiate", culture) );
                    nd.Tag = "OptionsTree_EnableNegotiate";
                    OptionsTree.Nodes[1].Nodes.Add(nd);
                nd = new TreeNode( resMan.GetString("OptionsTree_Security_RunActiveXControls", culture) );
                    nd.Tag = "OptionsTree_Security_RunActiveXControls";
                    OptionsTree.Nodes[1].Nodes.Add(nd);
                nd = new TreeNode( resMan.GetString("OptionsTree_Security_RunScripts", culture) );
                    nd.Tag = "OptionsTree_Security_RunScripts";
                    OptionsTree.Nodes[1].Nodes.Add(nd);

            OptionsTree.Nodes.Add( resMan.GetString("OptionsTree_Browse", culture) );
                nd = new TreeNode( resMan.GetString("OptionsTree_ClearTypeText", culture) );
                    nd.Tag = "OptionsTree_ClearTypeText";
                    OptionsTree.Nodes[2].Nodes.Add(nd);
                // This node ends up at Nodes[2].Nodes[1], the position OptionsTree_MouseUpOveride
                // tests before showing the 4-Way Nav warning. Inserting a node above it in this
                // category would move the warning onto another option.
                nd = new TreeNode( resMan.GetString("OptionsTree_4WayNavi", culture) );
                    nd.Tag = "OptionsTree_4WayNavi";
                    OptionsTree.Nodes[2].Nodes.Add(nd);
                nd = new TreeNode( resMan.GetString("OptionsTree_ShowScriptErrors", culture) );
                    nd.Tag = "OptionsTree_ShowScriptErrors";
                    OptionsTree.Nodes[2].Nodes.Add(nd);

            OptionsTree.Nodes.Add( resMan.GetString("OptionsTree_MultiMedia", culture) );
                nd = new TreeNode( resMan.GetString("OptionsTree_Play_Background_Sounds", culture) );
                    nd.Tag = "OptionsTree_Play_Background_Sounds";
                    OptionsTree.Nodes[3].Nodes.Add(nd);

            // A single-child category. FormBind_OptionsTree binds Nodes[4].Nodes[0] to
            // AggressiveCacheFlush.
            OptionsTree.Nodes.Add( resMan.GetString("OptionsTree_Cache", culture) );
                nd = new TreeNode( resMan.GetString("OptionsTree_AggressiveCacheFlush", culture) );
                    nd.Tag = "OptionsTree_AggressiveCacheFlush";
                    OptionsTree.Nodes[4].Nodes.Add(nd);

            OptionsTree.Nodes.Add( resMan.GetString("OptionsTree_Connection", culture) );
                nd = new TreeNode( resMan.GetString("OptionsTree_EnableAutodial", culture) );
                    nd.Tag = "OptionsTree_EnableAutodial";
                    OptionsTree.Nodes[5].Nodes.Add(nd);
                nd = new TreeNode( resMan.GetString("OptionsTree_EnableAutoDetect", culture) );
                    nd.Tag = "OptionsTree_EnableAutoDetect";
                    OptionsTree.Nodes[5].Nodes.Add(nd);
                // The connection children sit at Nodes[5].Nodes[0] through [2], in the same order
                // FormBind_OptionsTree binds autodial, auto-detect and proxy.
                nd = new TreeNode( resMan.GetString("OptionsTree_UseProxy", culture)) ;
                    nd.Tag = "OptionsTree_UseProxy";
                    OptionsTree.Nodes[5].Nodes.Add(nd);
        }

        /// <summary>
        /// Reads the preset file forward-only. Traced from the checks below, a preset is a
        /// UserAgentSet element with a Name attribute that contains UserAgent, Compatible, Version,
        /// Platform and PostPlatform elements. Their text becomes the preset's fields, and the
        /// preset is appended at the closing UserAgentSet tag. Elements with other names are passed
        /// over, and names are compared case-sensitively against LocalName.
        /// </summary>
        private void GetXMLFile(string xmlFilePath)
        {
            XmlTextReader xmlTreader;

            try
            {
                xmlTreader = new XmlTextReader(xmlFilePath);
                // With the resolver set to null, no external resources are fetched while reading
                // the preset file.
                xmlTreader.XmlResolver = null;
            }
            catch
            {
                // The localized error text is followed directly by the path. Returning here leaves
                // UserAgentInfoList empty, so the selector gets no items but stays enabled,
                // because the constructor's catch is not reached.
                MessageBox.Show(resMan.GetString("Message_XMLUserAgentReadReadError", culture) + xmlFilePath);
                return;
            }

            UserAgentInfo info = null;

            try
            {
                // Read visits each node in document order. Only start and end tags are examined,
                // and element text is taken by ReadString inside the start-tag branch.
                while (xmlTreader.Read())
                {
                    if (xmlTreader.NodeType == XmlNodeType.Element)
                    {
                        // A preset starts at a UserAgentSet element that has attributes. The field
                        // elements must come after such a start, or info is still null when they are
                        // read.
                        if (xmlTreader.LocalName.Equals("UserAgentSet") && xmlTreader.HasAttributes)
                        {
                            info = new UserAgentInfo();
                            info.Name = xmlTreader.GetAttribute("Name");
                        }

                        if (xmlTreader.LocalName.Equals("UserAgent"))
                        {
                            // ReadString returns the element's text. For example,
                            // <UserAgent>Mozilla/4.0</UserAgent> gives "Mozilla/4.0".
                            info.UserAgent = xmlTreader.ReadString();
                        }

                        if (xmlTreader.LocalName.Equals("Compatible"))
                        {
                            info.Compatible = xmlTreader.ReadString();
                        }

                        if (xmlTreader.LocalName.Equals("Version"))
                        {
                            info.Version = xmlTreader.ReadString();
                        }

                        if (xmlTreader.LocalName.Equals("Platform"))
                        {
                            info.Platform = xmlTreader.ReadString();
                        }

                        if (xmlTreader.LocalName.Equals("PostPlatform"))
                        {
                            info.PostPlatform = xmlTreader.ReadString();
                        }

                        // Once a start tag has been handled, the end-tag test below can never
                        // match, so the loop moves on.
                        continue;
                    }

                    if (xmlTreader.NodeType == XmlNodeType.EndElement)
                    {
                        if (xmlTreader.LocalName.Equals("UserAgentSet"))
                        {
                            // The preset is added to the list only when its closing tag is reached.
                            UserAgentInfoList.Add(info);
                        }
                    }
                }
            }
            finally
            {
                // The reader is closed even when the file breaks off partway.
                xmlTreader.Close();
            }
        }

        /// <summary>
        /// Splits the executing assembly's full name, whose standard form is "Name,
        /// Version=a.b.c.d, Culture=c, PublicKeyToken=t", at commas. Part 0 is the name. Parts 1 to
        /// 3 are split at '=' and the text after it is kept, so " Version=a.b.c.d" gives "a.b.c.d"
        /// for the Version constructor. The date is the program file's last write time.
        /// </summary>
        private void GetInfo()
        {
            string[] assname = System.Reflection.Assembly.GetExecutingAssembly().FullName.Split(',');
            this.ThisName = assname[0];
            this.ThisVersion = new Version(assname[1].Split('=')[1]);
            this.ThisCulture = assname[2].Split('=')[1];
            this.ThisPublicKeyToken = assname[3].Split('=')[1];

            // FormInitialize shows this date beside the version on the About panel.
            ThisDate = File.GetLastWriteTime(this.ThisFullPath);
        }

        //====================================================================
        // 親クラスのオーバーライドするメソッド
        //====================================================================
        protected override void Form1_Load(System.Object sender, System.EventArgs e)
        {
            // The IE Mobile panel is shown first, before the base load runs.
            this.Panel_IEMobile.BringToFront();
            base.Form1_Load(sender, e);
        }

        private void MenuChange_About_Click(object sender, System.EventArgs e)
        {
            // Unlike the other page handlers, this one moves no focus, because the About panel has
            // no input field to receive it.
            this.Panel_About.BringToFront();
        }

        private void MenuIEMobile_Click(object sender, System.EventArgs e)
        {
            // Focus is set before the panel is raised, so keyboard input goes to this panel's
            // first control.
            this.MaxConnectionsPerServer.Focus();
            this.Panel_IEMobile.BringToFront();
        }

        private void MenuCache_Click(object sender, System.EventArgs e)
        {
            // The cache panel is raised without moving focus, so focus stays wherever it was.
            this.Panel_Cache.BringToFront();
        }

        private void MenuUserAgent_Click(object sender, System.EventArgs e)
        {
            this.UserAgent_Selector.Focus();
            this.Panel_UserAgent.BringToFront();

            // The notice appears each time this page is opened from the menu.
            MessageBox.Show( resMan.GetString("Message_UserAgent", culture) );
        }

        private void MenuUserAgentIEM6_Click(object sender, System.EventArgs e)
        {
            this.UserAgentIEM6_Enable.Focus();
            // Focus goes to the enable checkbox, the control that decides whether the custom text
            // box is usable.
            this.Panel_UserAgentIEM6.BringToFront();
        }

        protected override void RegReLoad()
        {
            // Each branch reads itself from its current accessor.
            this.regCU_Win_IE.Read(regCU_Win_IE);
            this.regLM_Win_IE.Read(regLM_Win_IE);
            this.regLM_IE_Nav.Read(regLM_IE_Nav);
            this.regShellFolders.Read(regShellFolders);
            this.regCU_IE_Main.Read(regCU_IE_Main);
            this.regUserAgentIEM6.Read(regUserAgentIEM6);

            return;
        }

        /// <summary>
        /// Builds the registry branch tree. Child branches are created by passing their parent to
        /// the constructor and are not kept in fields. Later code reaches them through the parent's
        /// indexer, as in reg_50_Cache["Content"]. The rvc collection is created empty here and
        /// filled by RegGet.
        /// </summary>
        protected override void RegDefine()
        {
            // The reset notice flag starts cleared. MenuLoadDefault_Click clears it again after
            // restoring defaults.
            this.ResetNoticeFlag = false;

            // Both Internet Settings branches share one key path, one under the current user and
            // one under the local machine. RegGet picks per value which of the two holds a
            // setting.
            this.regCU_Win_IE = new RegBranch( RegBaseKey.CurrentUser,   @"Software\Microsoft\Windows\CurrentVersion\Internet Settings", RegTreeAccessor.GetInstance() );
            this.regLM_Win_IE = new RegBranch( RegBaseKey.LocalMachine,  @"Software\Microsoft\Windows\CurrentVersion\Internet Settings", RegTreeAccessor.GetInstance() );
            // The path is relative to the parent, so this is ...\Internet Settings\5.0\Cache for
            // the current user. Its Content, History and Cookies subkeys each hold a CacheLimit
            // value.
            this.reg_50_Cache        = new RegBranch( this.regCU_Win_IE,       @"5.0\Cache" );
                new RegBranch( this.reg_50_Cache,     "Content" );
                new RegBranch( this.reg_50_Cache,     "History" );
                new RegBranch( this.reg_50_Cache,     "Cookies" );
            // Under the local machine this is ...\Internet Settings\5.0\User Agent, which holds
            // the user-agent parts and the "Post Platform" child.
            this.reg_50_UserAgent    = new RegBranch( this.regLM_Win_IE,       @"5.0\User Agent" );
                new RegBranch( this.reg_50_UserAgent, "Post Platform" );
                // This branch goes through the post-platform accessor instead of the plain
                // registry accessor. Saving and loading files must therefore switch pa's facade as
                // well as the branch accessors.
                this.reg_50_UserAgent["Post Platform"].TreeAccessor = pa;
            this.regLM_IE_Nav = new RegBranch( RegBaseKey.LocalMachine,  @"SOFTWARE\Microsoft\Internet Explorer\Navigation", RegTreeAccessor.GetInstance() );
            this.regShellFolders     = new RegBranch( RegBaseKey.CurrentUser,    @"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", RegTreeAccessor.GetInstance() );
            this.regCU_IE_Main       = new RegBranch( RegBaseKey.CurrentUser,    @"Software\Microsoft\Internet Explorer\Main", RegTreeAccessor.GetInstance() );
            // The local-machine key that holds the IEMobile 6 "Custom" value. On OS versions below
            // 5.2, FormBind sets this branch's command to Delete.
            this.regUserAgentIEM6    = new RegBranch( RegBaseKey.LocalMachine,   @"Security\Internet Explorer\User Agent", RegTreeAccessor.GetInstance() );

            this.rvc = new RegValueCollection();
        }

        /// <summary>
        /// Rebuilds rvc. Each Add gives a key, a RegistryValue bound to a branch and registry name
        /// through a converter, and a default value. Handlers and FormBind use the key, which can
        /// differ from the registry name: "4WayNavi" stands for "4-Way Nav", and
        /// "Content_CacheLimit" for CacheLimit under Content.
        /// </summary>
        protected override void RegGet()
        {
            // Clearing first lets RegGet run again without keys left from an earlier run.
            this.rvc.Clear();

            // Read as a DWORD with a default of 4. FormBind caps it at 32 to fit the spin box.
            rvc.Add("MaxConnectionsPerServer",         new RegistryValue(this.regCU_Win_IE, "MaxConnectionsPerServer",         DwordConverter.GetInstance()), 4);

            rvc.Add("EnableHttp1_1",                   new RegistryValue(this.regCU_Win_IE, "EnableHttp1_1",                   BoolConverter.GetInstance()), true);
            rvc.Add("ProxyHttp1.1",                    new RegistryValue(this.regCU_Win_IE, "ProxyHttp1.1",                    BoolConverter.GetInstance()), true);
            rvc.Add("DisableCachingOfSSLPages",        new RegistryValue(this.regCU_Win_IE, "DisableCachingOfSSLPages",        BoolConverter.GetInstance()), true);
            rvc.Add("EnableNegotiate",                 new RegistryValue(this.regCU_Win_IE, "EnableNegotiate",                 BoolConverter.GetInstance()), true);
            // These three flags live under the local machine, not the current user, unlike the
            // flags above.
            rvc.Add("Security_RunActiveXControls",     new RegistryValue(this.regLM_Win_IE, "Security_RunActiveXControls",     BoolConverter.GetInstance()), false);
            rvc.Add("Security_RunScripts",             new RegistryValue(this.regLM_Win_IE, "Security_RunScripts",             BoolConverter.GetInstance()), false);
            rvc.Add("ClearTypeText",                   new RegistryValue(this.regLM_Win_IE, "ClearTypeText",                   BoolConverter.GetInstance()), false);
            // This flag uses NegativeBoolConverter instead of BoolConverter. The tree still binds
            // and writes plain bool values through rvc, and the converter decides the stored form.
            rvc.Add("4WayNavi",                        new RegistryValue(this.regLM_IE_Nav, "4-Way Nav",                       NegativeBoolConverter.GetInstance()), false);
            rvc.Add("ShowScriptErrors",                new RegistryValue(this.regCU_IE_Main,"ShowScriptErrors",                BoolConverter.GetInstance()), true);
            rvc.Add("AggressiveCacheFlush",            new RegistryValue(this.regCU_Win_IE, "AggressiveCacheFlush",            BoolConverter.GetInstance()), true);
            rvc.Add("Play_Background_Sounds",          new RegistryValue(this.regCU_IE_Main,"Play_Background_Sounds",          BoolConverter.GetInstance(), true), true);
            rvc.Add("EnableAutodial",                  new RegistryValue(this.regCU_Win_IE, "EnableAutodial",                  BoolConverter.GetInstance()), true);
            rvc.Add("EnableAutoDetect",                new RegistryValue(this.regCU_Win_IE, "EnableAutoDetect",                BoolConverter.GetInstance(), true), true);
            rvc.Add("UseProxy",                        new RegistryValue(this.regCU_Win_IE, "UseProxy",                        BoolConverter.GetInstance(), true), true);

            // The four shell folders default to locations under \Windows\Profiles\Guest.
            // SetCacheFolder rewrites all four together.
            rvc.Add("Cache",                           new RegistryValue(this.regShellFolders, "Cache",                        StringConverter.GetInstance()), @"\Windows\Profiles\Guest\Temporary Internet Files");
            rvc.Add("Cookies",                         new RegistryValue(this.regShellFolders, "Cookies",                      StringConverter.GetInstance()), @"\Windows\Profiles\Guest\Cookies");
            rvc.Add("History",                         new RegistryValue(this.regShellFolders, "History",                      StringConverter.GetInstance()), @"\Windows\Profiles\Guest\History");
            rvc.Add("AppData",                         new RegistryValue(this.regShellFolders, "AppData",                      StringConverter.GetInstance()), @"\Windows\Profiles\Guest\Application Data");

            // The limits are in KB, as the form labels show: 5120 by default for content and 1024
            // for history and cookies. Each is stored as "CacheLimit" in its own subkey.
            rvc.Add("Content_CacheLimit",              new RegistryValue((this.reg_50_Cache["Content"]), "CacheLimit",        DwordConverter.GetInstance()), 5120);
            rvc.Add("History_CacheLimit",              new RegistryValue((this.reg_50_Cache["History"]), "CacheLimit",        DwordConverter.GetInstance()), 1024);
            rvc.Add("Cookies_CacheLimit",              new RegistryValue((this.reg_50_Cache["Cookies"]), "CacheLimit",        DwordConverter.GetInstance()), 1024);

            // The empty name addresses the key's default value, which holds the leading product
            // token, by default "Mozilla/4.0".
            rvc.Add("UserAgent",                       new RegistryValue(this.reg_50_UserAgent, "",                            StringConverter.GetInstance()), @"Mozilla/4.0");
            rvc.Add("Compatible",                      new RegistryValue(this.reg_50_UserAgent, "Compatible",                  StringConverter.GetInstance()), @"compatible");
            rvc.Add("Version",                         new RegistryValue(this.reg_50_UserAgent, "Version",                     StringConverter.GetInstance()), @"MSIE 4.01");
            rvc.Add("Platform",                        new RegistryValue(this.reg_50_UserAgent, "Platform",                    StringConverter.GetInstance()), @"Windows CE");
            // The child branch is read here on its own, through pa, so its values exist before the
            // loop below picks one.
            reg_50_UserAgent["Post Platform"].Read(reg_50_UserAgent["Post Platform"]);
            // Only the first value under "Post Platform" is used. Its name, not its data, is the
            // token shown in the user agent, so its data is emptied and it is marked for creation.
            foreach( RegistryValue value in this.reg_50_UserAgent["Post Platform"].Values )
            {
                this.reg_50_UserAgent_PostPlatform = value;

                value.Value = string.Empty;
                value.Command = RegCommandOperation.Create;

                break;
            }
            // A value named "Value" is treated as having no token, and the name becomes empty.
            if( this.reg_50_UserAgent_PostPlatform.Name.Equals("Value") )
            {
                this.reg_50_UserAgent_PostPlatform.Name = string.Empty;
            }
            // The name is kept so that restoring the startup state can rename the value back.
            this.reg_50_UserAgent_PostPlatform_DefaultName = this.reg_50_UserAgent_PostPlatform.Name;
            // The default stored here is an empty string. The token itself lives in the value's
            // name.
            rvc.Add("PostPlatform",                    this.reg_50_UserAgent_PostPlatform, @"");

            // The Custom string defaults to empty. FormBind checks Exists() on it, not its text,
            // to set the enable checkbox.
            rvc.Add("UserAgentIEM6_Custom",            new RegistryValue( this.regUserAgentIEM6, "Custom", StringConverter.GetInstance(), true ), @"");

        }

        /// <summary>
        /// Copies rvc into the controls. Each section detaches its change handlers before filling
        /// controls, so binding writes nothing back, then reattaches them. Stored values that
        /// exceed a control's maximum are clamped and written back at once, so the registry and the
        /// control agree.
        /// </summary>
        protected override void FormBind()
        {
            //--------------------------------------------------
            // Events
            //--------------------------------------------------
            this.MaxConnectionsPerServer.ValueChanged -= new EventHandler(MaxConnectionsPerServer_ValueChanged);
            this.OptionsTree.AfterCheck -= new TreeViewEventHandler(OptionsTree_AfterCheck);
            this.OptionsTree.MouseUpOveride -= new MyTreeView.MouseDownOverideEventHandler(OptionsTree_MouseUpOveride);

            //--------------------------------------------------
            // IE Mobile
            //--------------------------------------------------
            if( (int)rvc["MaxConnectionsPerServer"].Value > 32 )
            {
                // For example, a stored 40 becomes 32 and is written back before the spin box
                // receives it.
                rvc["MaxConnectionsPerServer"].Value = 32;
                RegistryValue_Write("MaxConnectionsPerServer");
            }
            this.MaxConnectionsPerServer.Value = Convert.ToDecimal( rvc["MaxConnectionsPerServer"].Value );

            // The tree's events are detached above, so setting Checked inside FormBind_OptionsTree
            // triggers no writes.
            FormBind_OptionsTree();

            //--------------------------------------------------
            // Events
            //--------------------------------------------------
            this.MaxConnectionsPerServer.ValueChanged += new EventHandler(MaxConnectionsPerServer_ValueChanged);
            this.OptionsTree.AfterCheck += new TreeViewEventHandler(OptionsTree_AfterCheck);
            this.OptionsTree.MouseUpOveride += new MyTreeView.MouseDownOverideEventHandler(OptionsTree_MouseUpOveride);

            //--------------------------------------------------
            // Cache
            //--------------------------------------------------

            // Event
            this.StorageName_Selector.SelectedIndexChanged -= new EventHandler(this.StorageName_Selector_SelectedIndexChanged);

            // DriveList
            this.StorageName_Selector.Items.Clear();
            // "Windows" stands for the \Windows root, where the shell-folder defaults point.
            this.StorageName_Selector.Items.Add("Windows");

            // DirectoryInfo("\\") lists the folders directly under the file-system root.
            DirectoryInfo di = new DirectoryInfo("\\");
            DirectoryInfo[] subDirs = di.GetDirectories();

            foreach (DirectoryInfo subDir in subDirs)
            {
                // Only root folders flagged both Temporary and Directory are listed as storage
                // choices, beside the fixed "Windows" entry.
                if ( (subDir.Attributes&FileAttributes.Temporary) == FileAttributes.Temporary
                     && (subDir.Attributes&FileAttributes.Directory) == FileAttributes.Directory )
                {
                    this.StorageName_Selector.Items.Add( subDir.Name );
                }
            }

            // "..." must stay the last item, because the selection handler treats the last index
            // as "browse for a folder".
            this.StorageName_Selector.Items.Add("...");

            // DriveList 選択&初期化
            string val = (string)rvc["Cache"].Value;
            // The cache path must start with a backslash and contain a second one. For example,
            // "\Storage Card\Profiles\guest\Temporary Internet Files" gives a second backslash at
            // index 13, so k = 12 and root = "Storage Card". The path "\Windows\Profiles\..."
            // gives root = "Windows".
            int k = val.IndexOf(@"\", 1) - 1;
            string root = val.Substring(1, k);

            // Preselect the trailing "..." entry so that a root matching no listed storage still
            // selects something. The selector's event is detached here, so this does not open the
            // folder dialog.
            this.StorageName_Selector.SelectedIndex = this.StorageName_Selector.Items.Count - 1;
            for (int j = 0; j < this.StorageName_Selector.Items.Count; j++)
            {
                if (this.StorageName_Selector.Items[j].ToString().Equals(root))
                {
                    try
                    {
                        this.StorageName_Selector.SelectedIndex = j;
                    }
                    catch
                    {}

                    break;
                }
            }
            // The preview shows the stored path whichever entry ended up selected.
            CacheFolderPreviewUpdate();

            // Event - Form
            this.StorageName_Selector.SelectedIndexChanged += new EventHandler(this.StorageName_Selector_SelectedIndexChanged);

            //--------------------------------------------------
            // Cache 制限付け
            //--------------------------------------------------
            // Event - Form
            this.ContentLimit.ValueChanged -= new EventHandler(this.ContentLimit_ValueChanged);
            this.CookiesLimit.ValueChanged -= new EventHandler(this.CookiesLimit_ValueChanged);
            this.HistoryLimit.ValueChanged -= new EventHandler(this.HistoryLimit_ValueChanged);

            // The limit boxes allow at most 32767 KB, so larger stored limits are clamped and
            // written back first.
            if( (int)rvc["Content_CacheLimit"].Value > 32767 )
            {
                // For example, a stored 40000 becomes 32767 and is written back first.
                rvc["Content_CacheLimit"].Value = 32767;
                RegistryValue_Write("Content_CacheLimit");
            }
            if( (int)rvc["History_CacheLimit"].Value > 32767 )
            {
                rvc["History_CacheLimit"].Value = 32767;
                RegistryValue_Write("History_CacheLimit");
            }
            if( (int)rvc["Cookies_CacheLimit"].Value > 32767 )
            {
                rvc["Cookies_CacheLimit"].Value = 32767;
                RegistryValue_Write("Cookies_CacheLimit");
            }

            // Content
            if ( rvc["Content_CacheLimit"].Exists() )
            {
                // The subkey command follows whether the limit value exists, so a later Exec
                // creates or deletes the Content subkey to match.
                reg_50_Cache["Content"].Command = RegCommandOperation.Create;
                // The checkbox is ticked before the value is set. ValueChanged is still detached
                // here, so the limit is not written again.
                CacheLimit_FormEnabledChange(true, ContentLimit_CheckBox, ContentLimit);
                ContentLimit.Value = Convert.ToDecimal( rvc["Content_CacheLimit"].Value );
            }
            else
            {
                reg_50_Cache["Content"].Command = RegCommandOperation.Delete;
                CacheLimit_FormEnabledChange(false, ContentLimit_CheckBox, ContentLimit);
            }

            // Cookies
            if ( rvc["Cookies_CacheLimit"].Exists() )
            {
                reg_50_Cache["Cookies"].Command = RegCommandOperation.Create;
                CacheLimit_FormEnabledChange(true, CookiesLimit_CheckBox, CookiesLimit);
                CookiesLimit.Value = Convert.ToDecimal( rvc["Cookies_CacheLimit"].Value );
            }
            else
            {
                reg_50_Cache["Cookies"].Command = RegCommandOperation.Delete;
                CacheLimit_FormEnabledChange(false, CookiesLimit_CheckBox, CookiesLimit);
            }

            // History
            if ( rvc["History_CacheLimit"].Exists() )
            {
                reg_50_Cache["History"].Command = RegCommandOperation.Create;
                CacheLimit_FormEnabledChange(true, HistoryLimit_CheckBox, HistoryLimit);
                HistoryLimit.Value = Convert.ToDecimal( rvc["History_CacheLimit"].Value );
            }
            else
            {
                reg_50_Cache["History"].Command = RegCommandOperation.Delete;
                CacheLimit_FormEnabledChange(false, HistoryLimit_CheckBox, HistoryLimit);
            }

            // Event - Form
            this.ContentLimit.ValueChanged += new EventHandler(this.ContentLimit_ValueChanged);
            this.CookiesLimit.ValueChanged += new EventHandler(this.CookiesLimit_ValueChanged);
            this.HistoryLimit.ValueChanged += new EventHandler(this.HistoryLimit_ValueChanged);

            //--------------------------------------------------
            // User Agent
            //--------------------------------------------------
            // Event - Form
            UserAgent.TextChanged -= new EventHandler(UserAgent_TextChanged);
            Compatible.TextChanged -= new EventHandler(Compatible_TextChanged);
            Version.TextChanged -= new EventHandler(Version_TextChanged);
            Platform.TextChanged -= new EventHandler(Platform_TextChanged);
            PostPlatform.TextChanged -= new EventHandler(PostPlatform_TextChanged);

            // Form
            UserAgent.Text = (string)rvc["UserAgent"].Value;
            Compatible.Text = (string)rvc["Compatible"].Value;
            Version.Text = (string)rvc["Version"].Value;
            Platform.Text = (string)rvc["Platform"].Value;
            // The box shows the post-platform value's name, not its data, because the token is
            // held in the name.
            PostPlatform.Text = reg_50_UserAgent_PostPlatform.Name;

            // Event - Form
            UserAgent.TextChanged += new EventHandler(UserAgent_TextChanged);
            Compatible.TextChanged += new EventHandler(Compatible_TextChanged);
            Version.TextChanged += new EventHandler(Version_TextChanged);
            Platform.TextChanged += new EventHandler(Platform_TextChanged);
            PostPlatform.TextChanged += new EventHandler(PostPlatform_TextChanged);

            //--------------------------------------------------
            // UserAgent IE Mobile 6
            //--------------------------------------------------
            if (Environment.OSVersion.Version.Major < 5 || (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor < 2))
            {
                // IEM6
                this.UserAgentIEM6_Enable.Enabled = false;
                // Versions below 5.2, such as 5.1 or 4.x, reach this branch, and 5.2 or later take
                // the else branch. Here the IEMobile 6 page is disabled and its branch is set to
                // Delete.
                this.UserAgentIEM6_Enable_Label.Enabled = false;
                this.UserAgentIEM6.Enabled = false;
                this.UserAgentIEM6_Preview.Enabled = false;
                this.regUserAgentIEM6.Command = RegCommandOperation.Delete;
            }
            else
            {
                // The checkbox reflects only whether the Custom value exists. Its text is shown
                // regardless.
                this.UserAgentIEM6_Enable.Checked = rvc["UserAgentIEM6_Custom"].Exists();
                // The custom text can be edited only while the checkbox is ticked.
                this.UserAgentIEM6.Enabled = this.UserAgentIEM6_Enable.Checked;

                // Event - TextBox
                this.UserAgentIEM6.TextChanged -= new EventHandler(this.UserAgentIEM6_TextChanged);
                // TextBox
                this.UserAgentIEM6.Text = (string)rvc["UserAgentIEM6_Custom"].Value;
                // The preview is updated directly because TextChanged is detached at this point.
                UserAgentIEM6_Preview_Update( this.UserAgentIEM6.Text );
                // Event - TextBox
                this.UserAgentIEM6.TextChanged += new EventHandler(this.UserAgentIEM6_TextChanged);
            }
        }

        /// <summary>
        /// Asks for confirmation, then writes each rvc default and rebinds the form so the controls
        /// show the restored values.
        /// </summary>
        protected override void MenuLoadDefault_Click(object sender, System.EventArgs e)
        {
            // The second button, No, is the default, so accepting the dialog without choosing
            // cancels.
            if (MessageBox.Show( resMan.GetString("Message_ConfirmLoadDefault", culture), resMan.GetString("Select", culture), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            //--------------------------------------------------
            // Registory の書き込み
            //--------------------------------------------------
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Put back the name read at startup before WriteDefault, or the renamed value
                // would be written as the default.
                rvc["PostPlatform"].Name = reg_50_UserAgent_PostPlatform_DefaultName;
                // A write error is reported, but the form is still rebound below so the controls
                // show whatever the registry now holds.
                rvc.WriteDefault();
            }
            catch (Exception ex)
            {
                MessageBox.Show( resMan.GetString("Message_RegWriteError", culture) + "\n" + ex.Message );
            }

            //--------------------------------------------------
            // フォーム書き換え
            //--------------------------------------------------
            try
            {
                // Rebinding shows the restored values. If it fails, the form closes, because the
                // controls may no longer match the registry.
                FormBind();
            }
            catch (Exception ex)
            {
                MessageBox.Show( resMan.GetString("Message_RegFormBindError", culture) + "\n" + ex.Message);
                MessageBox.Show( resMan.GetString("Message_Close", culture) );
                Close();

                return;
            }

            // After restoring, the reset notice flag is cleared.
            ResetNoticeFlag = false;

            // Restores the cursor set to wait at the start.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Saves the settings to a file by pointing each root branch at a file accessor over one
        /// StreamWriter and running Exec on it. The content of the file comes from each branch's
        /// Exec. Returns false after showing the error if a write throws.
        /// </summary>
        protected override bool RegFileWrite(string path)
        {
            //--------------------------------------------------
            // Registry TreeFacade の設定
            //--------------------------------------------------
            System.IO.StreamWriter sw = new System.IO.StreamWriter(path);
            // One facade serves both rta and pa, so every branch writes into the same stream.
            RegFileFacade fc = new RegFileFacade( sw );
            IRegTreeAccessible rta = new RegFileTreeAccessor( fc );

            regCU_Win_IE.TreeAccessor = rta;
            regLM_Win_IE.TreeAccessor = rta;
            regLM_IE_Nav.TreeAccessor = rta;
            regShellFolders.TreeAccessor = rta;
            regCU_IE_Main.TreeAccessor = rta;
            // The Post Platform branch goes through pa, not rta, so pa's facade is switched to the
            // same file facade.
            pa.Facade = fc;
            this.regUserAgentIEM6.TreeAccessor = rta;

            try
            {
                //--------------------------------------------------
                // Registry Writer の実行
                //--------------------------------------------------
                regCU_Win_IE.Exec(regCU_Win_IE);
                regLM_Win_IE.Exec(regLM_Win_IE);
                regLM_IE_Nav.Exec(regLM_IE_Nav);
                regShellFolders.Exec(regShellFolders);
                regCU_IE_Main.Exec(regCU_IE_Main);
                this.regUserAgentIEM6.Exec( this.regUserAgentIEM6 );

                // The file is written only after all branches have been written.
                fc.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show( resMan.GetString("Message_RegFileWriteError", culture) + ex.Message + " " + path );

                return false;
            }
            finally
            {
                //--------------------------------------------------
                // Registory TreeFacadeの設定を戻しておく
                //--------------------------------------------------
                regCU_Win_IE.TreeAccessor = RegTreeAccessor.GetInstance();
                // Restoring in finally, whether the save worked or not, sends later control edits
                // back to the registry rather than to the closed file.
                regLM_Win_IE.TreeAccessor = RegTreeAccessor.GetInstance();
                regLM_IE_Nav.TreeAccessor = RegTreeAccessor.GetInstance();
                regShellFolders.TreeAccessor = RegTreeAccessor.GetInstance();
                regCU_IE_Main.TreeAccessor = RegTreeAccessor.GetInstance();
                pa.Facade = RegTreeFacade.GetInstance();
                this.regUserAgentIEM6.TreeAccessor = RegTreeAccessor.GetInstance();

                // A write that fails partway still releases the file.
                sw.Close();
            }

            return true;
        }

        /// <summary>
        /// The file is read into the branches and the accessors are restored. Exec then pushes the
        /// loaded values into the real registry.
        /// </summary>
        protected override bool RegFileRead(string path)
        {
            //--------------------------------------------------
            // Registry FileFacade の設定 - read
            //--------------------------------------------------
            RegFileFacade rff;

            try
            {
                // A file that cannot be opened is reported, and false is returned before any
                // accessor is changed.
                rff = new RegFileFacade( new System.IO.StreamReader(path) );
            }
            catch (Exception ex)
            {
                MessageBox.Show( resMan.GetString("Message_RegFileReadError", culture) + ex.Message + " " + path );

                return false;
            }

            //--------------------------------------------------
            // Registry TreeFacade の設定
            //--------------------------------------------------
            RegFileTreeAccessor rta = new RegFileTreeAccessor( rff );
            
            // Each root branch now reads from the file instead of the registry.
            regCU_Win_IE.TreeAccessor = rta;
            regLM_Win_IE.TreeAccessor = rta;
            regLM_IE_Nav.TreeAccessor = rta;
            regShellFolders.TreeAccessor = rta;
            regCU_IE_Main.TreeAccessor = rta;
            // pa reads the post-platform value from the same file facade.
            pa.Facade = rff;
            this.regUserAgentIEM6.TreeAccessor = rta;

            try
            {
                //--------------------------------------------------
                // Registry Reader の実行
                //--------------------------------------------------
                regCU_Win_IE.Read(regCU_Win_IE);
                regLM_Win_IE.Read(regLM_Win_IE);
                regLM_IE_Nav.Read(regLM_IE_Nav);
                regShellFolders.Read(regShellFolders);
                regCU_IE_Main.Read(regCU_IE_Main);
                this.regUserAgentIEM6.Read( this.regUserAgentIEM6 );
            }
            catch (Exception ex)
            {
                MessageBox.Show( resMan.GetString("Message_RegFileReadError", culture) + ex.Message + " " + path );

                return false;
            }
            finally
            {
                //--------------------------------------------------
                // Registory TreeFacadeの設定を戻しておく
                //--------------------------------------------------
                regCU_Win_IE.TreeAccessor = RegTreeAccessor.GetInstance();
                // The accessors are restored here, before the Exec block below, so that block
                // writes to the registry, not the file.
                regLM_Win_IE.TreeAccessor = RegTreeAccessor.GetInstance();
                regLM_IE_Nav.TreeAccessor = RegTreeAccessor.GetInstance();
                regShellFolders.TreeAccessor = RegTreeAccessor.GetInstance();
                regCU_IE_Main.TreeAccessor = RegTreeAccessor.GetInstance();
                pa.Facade = RegTreeFacade.GetInstance();
                this.regUserAgentIEM6.TreeAccessor = RegTreeAccessor.GetInstance();
            }

            //--------------------------------------------------
            // Registry への書き込み
            //--------------------------------------------------
            try
            {
                // If a write fails partway, the branches already written keep their new values.
                regCU_Win_IE.Exec(regCU_Win_IE);
                regLM_Win_IE.Exec(regLM_Win_IE);
                regLM_IE_Nav.Exec(regLM_IE_Nav);
                regShellFolders.Exec(regShellFolders);
                regCU_IE_Main.Exec(regCU_IE_Main);
                this.regUserAgentIEM6.Exec( this.regUserAgentIEM6 );
            }
            catch (Exception ex)
            {
                MessageBox.Show( resMan.GetString("Message_RegWriteError", culture) + ex.Message );

                return false;
            }
            return true;
        }

        //====================================================================
        // IE Mobile用メソッド
        //====================================================================
        private void MaxConnectionsPerServer_ValueChanged(object sender, System.EventArgs e)
        {
            // Each spin change is passed to the base helper under the rvc key.
            RegistryValue_NumericUpDown_ValueChanged( (NumericUpDown)sender, "MaxConnectionsPerServer", false);
        }

        private void ClearTypeText_Click(object sender, System.EventArgs e)
        {
            RegistryValue_CheckBox_Click( (CheckBox)sender, "ClearTypeText", false);
        }

        private void FourWayNavi_Click(object sender, System.EventArgs e)
        {
            RegistryValue_CheckBox_Click( (CheckBox)sender, "4WayNavi", false);

            if (((CheckBox)sender).Checked)
            {
                MessageBox.Show( resMan.GetString("Message_FourWayNavi", culture) );
            }
        }

        private void OptionsTree_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // While the tree is in override mode, checks are handled through MouseUpOveride. This
            // handler only covers the other path, so a click is not processed twice.
            if( !this.OptionsTree.OverrideEnabled )
            {
                // The changed node is passed on so only that option is written.
                OptionsTree_MouseUpOveride( e.Node );
            }
        }

        private void OptionsTree_MouseUpOveride(TreeNode node)
        {
            // カテゴリノードの場合は無視
            if (node.Parent == null)
            {
                // Root categories have no parent and are skipped. OptionsTree_Write would also
                // skip them, because they carry no Tag.
                return;
            }

            // "4-Way Nav" をチェックした場合、注意表示
            if (node.Parent.Index == 2 && node.Index == 1 && node.Checked)
            {
                // The warning appears only when the option is being checked. The write below runs
                // either way.
                MessageBox.Show( resMan.GetString("Message_FourWayNavi", culture) );
            }

            OptionsTree_Write( node );
        }

        private void FormBind_OptionsTree()
        {
            // BeginUpdate holds redrawing until EndUpdate, so the fourteen check changes and the
            // expansion draw once.
            OptionsTree.BeginUpdate();

            // The node indices must match the build order in FormInitialize.
            this.OptionsTree.Nodes[0].Nodes[0].Checked = (bool)rvc["EnableHttp1_1"].Value;
            this.OptionsTree.Nodes[0].Nodes[1].Checked = (bool)rvc["ProxyHttp1.1"].Value;
            this.OptionsTree.Nodes[1].Nodes[0].Checked = (bool)rvc["DisableCachingOfSSLPages"].Value;
            this.OptionsTree.Nodes[1].Nodes[1].Checked = (bool)rvc["EnableNegotiate"].Value;
            this.OptionsTree.Nodes[1].Nodes[2].Checked = (bool)rvc["Security_RunActiveXControls"].Value;
            this.OptionsTree.Nodes[1].Nodes[3].Checked = (bool)rvc["Security_RunScripts"].Value;
            this.OptionsTree.Nodes[2].Nodes[0].Checked = (bool)rvc["ClearTypeText"].Value;
            this.OptionsTree.Nodes[2].Nodes[1].Checked = (bool)rvc["4WayNavi"].Value;
            this.OptionsTree.Nodes[2].Nodes[2].Checked = (bool)rvc["ShowScriptErrors"].Value;
            this.OptionsTree.Nodes[3].Nodes[0].Checked = (bool)rvc["Play_Background_Sounds"].Value;
            this.OptionsTree.Nodes[4].Nodes[0].Checked = (bool)rvc["AggressiveCacheFlush"].Value;
            this.OptionsTree.Nodes[5].Nodes[0].Checked = (bool)rvc["EnableAutodial"].Value;
            this.OptionsTree.Nodes[5].Nodes[1].Checked = (bool)rvc["EnableAutoDetect"].Value;
            this.OptionsTree.Nodes[5].Nodes[2].Checked = (bool)rvc["UseProxy"].Value;

            // All categories are expanded, and the first root node is selected and focused.
            OptionsTree.ExpandAll();
            OptionsTree.SelectedNode = OptionsTree.Nodes[0];
            OptionsTree.Focus();

            OptionsTree.EndUpdate();
        }

        private void OptionsTree_Write(TreeNode node)
        {
            // Category nodes have no Tag and are never written.
            if (node.Tag == null)
            {
                return;
            }

            // The tag minus its prefix must equal an rvc key. For example, "OptionsTree_4WayNavi"
            // becomes "4WayNavi", which maps to the registry value "4-Way Nav".
            string key = ((string)node.Tag).Replace("OptionsTree_", "");
            // The checked state is stored as a bool, and the converter chosen in RegGet turns it
            // into registry data.
            rvc[key].Value = node.Checked;

            RegistryValue_Write( key );
        }

        private void OptionsTree_Write()
        {
            rvc["EnableHttp1_1"].Value = OptionsTree.Nodes[0].Nodes[0].Checked;
            RegistryValue_Write("EnableHttp1_1");
            rvc["ProxyHttp1.1"].Value = OptionsTree.Nodes[0].Nodes[1].Checked;
            RegistryValue_Write("ProxyHttp1.1");
            rvc["DisableCachingOfSSLPages"].Value = OptionsTree.Nodes[1].Nodes[0].Checked;
            RegistryValue_Write("DisableCachingOfSSLPages");
            rvc["EnableNegotiate"].Value = OptionsTree.Nodes[1].Nodes[1].Checked;
            RegistryValue_Write("EnableNegotiate");
            rvc["Security_RunActiveXControls"].Value = OptionsTree.Nodes[1].Nodes[2].Checked;
            RegistryValue_Write("Security_RunActiveXControls");
            rvc["Security_RunScripts"].Value = OptionsTree.Nodes[1].Nodes[3].Checked;
            RegistryValue_Write("Security_RunScripts");
            rvc["ClearTypeText"].Value = OptionsTree.Nodes[2].Nodes[0].Checked;
            RegistryValue_Write("ClearTypeText");
            rvc["4WayNavi"].Value = OptionsTree.Nodes[2].Nodes[1].Checked;
            RegistryValue_Write("4WayNavi");
            rvc["ShowScriptErrors"].Value = OptionsTree.Nodes[2].Nodes[2].Checked;
            RegistryValue_Write("ShowScriptErrors");
            rvc["Play_Background_Sounds"].Value = OptionsTree.Nodes[3].Nodes[0].Checked;
            RegistryValue_Write("Play_Background_Sounds");
            rvc["AggressiveCacheFlush"].Value = OptionsTree.Nodes[4].Nodes[0].Checked;
            RegistryValue_Write("AggressiveCacheFlush");
            rvc["EnableAutodial"].Value = OptionsTree.Nodes[5].Nodes[0].Checked;
            RegistryValue_Write("EnableAutodial");
            rvc["EnableAutoDetect"].Value = OptionsTree.Nodes[5].Nodes[1].Checked;
            RegistryValue_Write("EnableAutoDetect");
            rvc["UseProxy"].Value = OptionsTree.Nodes[5].Nodes[2].Checked;
            RegistryValue_Write("UseProxy");
        }

        //====================================================================
        // Cache用メソッド
        //====================================================================
        private void StorageName_Selector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender is the storage selector itself.
            ComboBox control = (ComboBox)sender;

            // Every index except the last one names a root folder. The last one ("...") opens a
            // folder picker instead.
            if ( control.SelectedIndex < control.Items.Count - 1 )
            {
                // For example, "Storage Card" becomes "\Storage Card".
                SetCacheFolder( Path.Combine(@"\", control.SelectedItem.ToString()) );
            }
            else
            {
                // The picker starts at the file-system root.
                string folder = FolderSelect( @"\" );
                // An empty result from the picker leaves the current cache folders unchanged.
                if ( !folder.Equals(string.Empty) )
                {
                    SetCacheFolder( folder );
                }
            }

            // Runs in both branches. After a cancelled picker it shows the unchanged path.
            CacheFolderPreviewUpdate();
        }

        /// <summary>
        /// Sets the four shell-folder paths under the root chosen in the selector.
        /// </summary>
        private void SetCacheFolder(string cacheRoot)
        {
            // All four shell folders move together under the chosen root. For example, "\Storage
            // Card" gives "\Storage Card\Profiles\guest\Temporary Internet Files".
            string cacheDir  = Path.Combine(cacheRoot, "Profiles\\guest\\Temporary Internet Files");
            string cookieDir = Path.Combine(cacheRoot, "Profiles\\guest\\Cookies");
            string historyDir = Path.Combine(cacheRoot, "Profiles\\guest\\History");
            string appDataDir = Path.Combine(cacheRoot, "Profiles\\guest\\Application Data");

            rvc["Cache"].Value = cacheDir;
            rvc["Cookies"].Value = cookieDir;
            rvc["History"].Value = historyDir;
            rvc["AppData"].Value = appDataDir;

            // Each of the four values is written separately, right after all four have been set in
            // rvc.
            RegistryValue_Write("Cache");
            RegistryValue_Write("Cookies");
            RegistryValue_Write("History");
            RegistryValue_Write("AppData");
        }

        private void CacheFolderPreviewUpdate()
        {
            // Only the "Cache" path is shown. The other three follow the same root.
            CacheFolderPreview.Text = (string)rvc["Cache"].Value;
        }

        //====================================================================
        // Cache容量制限用メソッド
        //====================================================================
        private void ContentLimit_CheckBox_Click(object sender, EventArgs e)
        {
            // The limit is updated first, then the subkey command is set to match. Both read
            // Checked after the click has already toggled it.
            Limit_CheckBox_Click("Content_CacheLimit", ContentLimit_CheckBox, ContentLimit);

            CheckBox control = (CheckBox)sender;
            if (control.Checked)
            {
                // Create keeps the Content subkey for a later Exec and Delete removes it, the same
                // rule FormBind applies from Exists().
                reg_50_Cache["Content"].Command = RegCommandOperation.Create;
            }
            else
            {
                reg_50_Cache["Content"].Command = RegCommandOperation.Delete;
            }
        }

        private void CookiesLimit_CheckBox_Click(object sender, EventArgs e)
        {
            Limit_CheckBox_Click("Cookies_CacheLimit", CookiesLimit_CheckBox, CookiesLimit);

            CheckBox control = (CheckBox)sender;
            if (control.Checked)
            {
                reg_50_Cache["Cookies"].Command = RegCommandOperation.Create;
            }
            else
            {
                reg_50_Cache["Cookies"].Command = RegCommandOperation.Delete;
            }
        }

        private void HistoryLimit_CheckBox_Click(object sender, EventArgs e)
        {
            Limit_CheckBox_Click("History_CacheLimit", HistoryLimit_CheckBox, HistoryLimit);

            CheckBox control = (CheckBox)sender;
            if (control.Checked)
            {
                reg_50_Cache["History"].Command = RegCommandOperation.Create;
            }
            else
            {
                reg_50_Cache["History"].Command = RegCommandOperation.Delete;
            }
        }

        /// <summary>
        /// Keeps each checkbox and its spin box in step: the spin box is enabled exactly when the
        /// box is ticked.
        /// </summary>
        private void CacheLimit_FormEnabledChange(bool enabled, CheckBox cb, NumericUpDown nd)
        {
            if (enabled)
            {
                cb.Checked = true;
                nd.Enabled = true;
            }
            else
            {
                cb.Checked = false;
                nd.Enabled = false;
            }
        }

        private void Limit_CheckBox_Click(string key, CheckBox cb, NumericUpDown nd)
        {
            if (cb.Checked)
            {
                // The box sits at 0 after unchecking, so stepping through 1024 makes sure
                // ValueChanged fires and writes a value. This still happens when the stored value
                // equals the box's current value. The stored value then replaces the 1024.
                nd.Value = new Decimal(1024);
                // The value comes from rvc under the key, so ticking again brings back the value
                // rvc holds.
                nd.Value = Convert.ToDecimal( rvc[key].Value );
                CacheLimit_FormEnabledChange(true, cb, nd);
            }
            else
            {
                // Setting 0 fires ValueChanged, which writes 0. The delete that follows then
                // removes the value, so the order matters.
                nd.Value = new Decimal(0);
                RegistryValue_Delete(key);
                CacheLimit_FormEnabledChange(false, cb, nd);
            }
        }

        private void ContentLimit_ValueChanged(object sender, EventArgs e)
        {
            // Each limit box writes through the base helper under its own rvc key.
            RegistryValue_NumericUpDown_ValueChanged( (NumericUpDown)sender, "Content_CacheLimit", false);
        }

        private void CookiesLimit_ValueChanged(object sender, EventArgs e)
        {
            RegistryValue_NumericUpDown_ValueChanged( (NumericUpDown)sender, "Cookies_CacheLimit", false);
        }

        private void HistoryLimit_ValueChanged(object sender, EventArgs e)
        {
            RegistryValue_NumericUpDown_ValueChanged( (NumericUpDown)sender, "History_CacheLimit", false);
        }

        //====================================================================
        // UserAgent用メソッド
        //====================================================================
        private void UserAgent_Selector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // List indices line up with the combo items because both come from UserAgentInfoList
            // in the same order.
            UserAgentInfo info = (UserAgentInfo)UserAgentInfoList[((ComboBox)sender).SelectedIndex];

            // The preset's parts are copied into the five boxes, starting with the product token.
            UserAgent.Text   = info.UserAgent;
            Compatible.Text  = info.Compatible;
            Version.Text     = info.Version;
            Platform.Text    = info.Platform;
            // Each assignment fires its TextChanged handler, so choosing a preset writes every
            // field to the registry.
            PostPlatform.Text = info.PostPlatform;
        }

        private void UserAgent_TextChanged(object sender, System.EventArgs e)
        {
            // Each part writes its own rvc value, then the preview is rebuilt from all five boxes.
            RegistryValue_TextBox_TextChanged( ((TextBox)sender), "UserAgent", false);
            UserAgent_Preview.Text = this.MakeIEUA();
        }

        private void Compatible_TextChanged(object sender, System.EventArgs e)
        {
            RegistryValue_TextBox_TextChanged( ((TextBox)sender), "Compatible", false);
            UserAgent_Preview.Text = this.MakeIEUA();
        }

        private void Version_TextChanged(object sender, System.EventArgs e)
        {
            RegistryValue_TextBox_TextChanged( ((TextBox)sender), "Version", false);
            UserAgent_Preview.Text = this.MakeIEUA();
        }

        private void Platform_TextChanged(object sender, System.EventArgs e)
        {
            RegistryValue_TextBox_TextChanged( ((TextBox)sender), "Platform", false);
            UserAgent_Preview.Text = this.MakeIEUA();
        }

        private void PostPlatform_TextChanged(object sender, System.EventArgs e)
        {
            // Changing the token renames the registry value, and its data stays empty. If the
            // write fails, the preview is left as it was.
            RegistryValue rv = reg_50_UserAgent_PostPlatform;
            // For example, typing "Foo" renames the value under Post Platform to "Foo" with empty
            // data.
            rv.Name = ((TextBox)sender).Text;
            rv.Value = string.Empty;

            if( !rv.Write() )
            {
                // The message names the value whose write failed.
                MessageBox.Show( resMan.GetString("Message_RegWriteError", culture) + rv.Name );
                return;
            }

            UserAgent_Preview.Text = this.MakeIEUA();
        }

        private string MakeIEUA()
        {
            // The text is built from the text boxes, not rvc, so the preview follows what is
            // typed.
            StringBuilder sb = new StringBuilder();

            // With the defaults and an empty token, this gives "Mozilla/4.0 (compatible; MSIE
            // 4.01; Windows CE; )".
            sb.Append(this.UserAgent.Text + " ");
            sb.Append("(");
            sb.Append(this.Compatible.Text + "; ");
            sb.Append(this.Version.Text + "; ");
            sb.Append(this.Platform.Text + "; ");
            // With the default parts and the token "Foo", the result is "Mozilla/4.0 (compatible;
            // MSIE 4.01; Windows CE; Foo)".
            sb.Append(this.PostPlatform.Text + ")");

            return sb.ToString();
        }

        //====================================================================
        // UserAgent IEM6用メソッド
        //====================================================================
        private void UserAgentIEM6_Enable_Click(object sender, EventArgs e)
        {
            // Checked already holds the state after the click.
            CheckBox cb = (CheckBox)sender;
            if( cb.Checked )
            {
                this.UserAgentIEM6.Enabled = true;

                // Enabling with an empty text writes nothing. The value is created on the first
                // text change.
                if( !"".Equals( this.UserAgentIEM6.Text ) )
                {
                    rvc["UserAgentIEM6_Custom"].Value = this.UserAgentIEM6.Text;
                    // The current text is stored as the Custom value.
                    RegistryValue_Write("UserAgentIEM6_Custom");
                }            
            }
            else
            {
                this.UserAgentIEM6.Enabled = false;

                // Unchecking removes the Custom value entirely rather than storing an empty
                // string.
                RegistryValue_Delete("UserAgentIEM6_Custom");
            }
        }

        private void UserAgentIEM6_TextChanged(object sender, EventArgs e)
        {
            // Updates the IEMobile 6 preview and stores the custom text.
            TextBox tb = (TextBox)sender;

            // The preview appends the custom text after the fixed IEMobile 6.12 string.
            UserAgentIEM6_Preview_Update( tb.Text );
            // Writes through the base helper under the rvc key for the custom string.
            RegistryValue_TextBox_TextChanged(tb, "UserAgentIEM6_Custom", false);
        }

        private void UserAgentIEM6_Preview_Update(string text)
        {
            // For example, the text "Foo" gives "Mozilla/4.0 (compatible; MSIE 6.0; Windows CE;
            // IEMobile 6.12) Foo".
            this.UserAgentIEM6_Preview.Text = "Mozilla/4.0 (compatible; MSIE 6.0; Windows CE; IEMobile 6.12) " + text;
        }

        //====================================================================
        // Help用メソッド
        //====================================================================
        private void HelpButton_Click(System.Object sender, System.EventArgs e)
        {
            // Each help icon passes its own fixed topic identifier to the base ShowHelp. The About
            // page button uses this one.
            ShowHelp("050006000000");
        }

        private void MaxConnectionsPerServer_Help_Click(System.Object sender, System.EventArgs e)
        {
            ShowHelp("050006030000");
        }

        private void OptionsTree_Help_Click(System.Object sender, System.EventArgs e)
        {
            ShowHelp("050006040000");
        }

        private void CacheFolder_Help_Click(System.Object sender, System.EventArgs e)
        {
            ShowHelp("050006050000");
        }

        private void CacheLimit_Help_Click(System.Object sender, System.EventArgs e)
        {
            ShowHelp("050006060000");
        }

        private void UserAgent_Help_Click(System.Object sender, System.EventArgs e)
        {
            ShowHelp("050006070000");
        }

        private void UserAgentIEM6_Help_Click(object sender, System.EventArgs e)
        {
            ShowHelp("050006080000");
        }
    }

}
