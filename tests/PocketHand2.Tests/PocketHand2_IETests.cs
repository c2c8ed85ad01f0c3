/*
 * Drives the IE Mobile settings window through its controls, menu handlers and command line, and
 * checks each change against the registry values it is bound to. Every test starts from the
 * registry Harness.ResetRegistry sets up, opens the form with no arguments, and reaches controls
 * through their private field names. Dialogs are answered through Harness.Answer, and the list it
 * returns is checked as the texts shown. A form that closes itself is set to null so Dispose does
 * not close it twice. A temporary .reg file carries settings out and back in.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace PocketHand2.Tests
{
    /// <summary>
    /// PocketHand2_IE's jobs, each through the window as Main builds it.
    /// </summary>
    public class PocketHand2_IETests : IDisposable
    {
        /// <summary>
        /// The Internet Settings branch is used under both HKCU and HKLM. UA is its User Agent key
        /// and PP the Post Platform subkey, where the platform token is stored as a value name with
        /// empty data.
        /// </summary>
        private const string IS = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";
        private const string UA = IS + @"\5.0\User Agent";
        private const string PP = UA + @"\Post Platform";
        private const string ShellFolders = @"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders";

        private PocketHand2_IE form;
        /// <summary>
        /// Temporary .reg file for the save and load tests; Dispose deletes it.
        /// </summary>
        private string file = Path.GetTempFileName();

        public PocketHand2_IETests()
        {
            // Each test starts from the same registry, which the default values asserted below
            // depend on.
            Harness.ResetRegistry();
        }

        public void Dispose()
        {
            // Tests that see the form close itself set this to null first.
            if (form != null)
            {
                Harness.Close(form);
            }
            File.Delete(file);
        }

        private PocketHand2_IE Open()
        {
            // With no arguments, no /write or /read job runs and the window is shown.
            form = new PocketHand2_IE(new string[0]);
            Harness.Show(form);
            return form;
        }

        private T Control<T>(string name)
        {
            return Harness.Field<T>(form, name);
        }

        private static string[] PostPlatformNames()
        {
            // The token is the value name, so the names are what the tests compare.
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(PP))
            {
                return rk.GetValueNames();
            }
        }

        [Fact]
        public void Start_OpensOnTheIEMobilePanelWithTheRegistryBound()
        {
            Open();

            // Child index 0 is the front of the z-order, so this is the panel on show. The other
            // asserts are the reset registry's values as the controls show them.
            Assert.Equal(0, form.Controls.GetChildIndex(Control<Panel>("Panel_IEMobile")));
            Assert.Equal(4m, Control<NumericUpDown>("MaxConnectionsPerServer").Value);
            TreeView tree = Control<TreeView>("OptionsTree");
            Assert.True(tree.Nodes[0].Nodes[0].Checked);
            Assert.False(tree.Nodes[0].Nodes[1].Checked);
            Assert.Equal("\\Windows\\Profiles\\guest\\Temporary Internet Files", Control<TextBox>("CacheFolderPreview").Text);
            Assert.Equal("PPC", Control<TextBox>("PostPlatform").Text);
        }

        [Fact]
        public void Start_WhenTheValuesCannotBeBound_SaysWhyAndCloses()
        {
            // A spin box whose minimum is 1 cannot show 0.
            Harness.Set(Registry.CurrentUser, IS, "MaxConnectionsPerServer", 0);
            form = new PocketHand2_IE(new string[0]);

            // Showing the form fails to bind, reports the bind error and then that the form will
            // close; each dialog is answered OK.
            ArrayList notices = Harness.Answer(form, DialogResult.OK, delegate { Harness.Show(form); });

            Assert.Equal(2, notices.Count);
            Assert.StartsWith(Harness.Text(typeof(PocketHand2_IE), "Message_RegFormBindError"), (string)notices[0]);
            Assert.Equal(Harness.Text(typeof(PocketHand2_IE), "Message_Close"), notices[1]);
            Assert.False(form.Visible);
            // The form has already closed, so Dispose must not close it again.
            form = null;
        }

        [Fact]
        public void MaxConnections_OverThirtyTwoIsClampedAndWrittenBack_AndTheSpinWrites()
        {
            Harness.Set(Registry.CurrentUser, IS, "MaxConnectionsPerServer", 40);
            Open();

            // 40 is over the spin box's maximum of 32, so loading shows 32 and writes 32 back to
            // the registry.
            Assert.Equal(32m, Control<NumericUpDown>("MaxConnectionsPerServer").Value);
            Assert.Equal(32, Harness.Get(Registry.CurrentUser, IS, "MaxConnectionsPerServer"));

            // Changing the spin box writes straight through to the registry, with no save step.
            Control<NumericUpDown>("MaxConnectionsPerServer").Value = 10;
            Assert.Equal(10, Harness.Get(Registry.CurrentUser, IS, "MaxConnectionsPerServer"));
        }

        [Fact]
        public void CacheLimits_OverTheBoxAreClampedAndWrittenBack()
        {
            Harness.Set(Registry.CurrentUser, IS + @"\5.0\Cache\Content", "CacheLimit", 40000);
            Open();

            // 40000 is above the box's maximum of 32767, so it is clamped and written back in the
            // same way.
            Assert.Equal(32767m, Control<NumericUpDown>("ContentLimit").Value);
            Assert.Equal(32767, Harness.Get(Registry.CurrentUser, IS + @"\5.0\Cache\Content", "CacheLimit"));
        }

        [Fact]
        public void OptionsTree_WritesEachCheck_AndFourWayNavIsInvertedWithANotice()
        {
            Open();
            TreeView tree = Control<TreeView>("OptionsTree");
            int settings = 0;
            foreach (TreeNode group in tree.Nodes)
            {
                settings += group.Nodes.Count;
            }
            // Six groups holding fourteen settings in all.
            Assert.Equal(6, tree.Nodes.Count);
            Assert.Equal(14, settings);

            // Unchecking the ClearType node writes 0 under HKLM and shows nothing.
            ArrayList notices = Harness.Answer(form, DialogResult.OK, delegate { tree.Nodes[2].Nodes[0].Checked = false; });
            Assert.Equal(0, Harness.Get(Registry.LocalMachine, IS, "ClearTypeText"));
            Assert.Empty(notices);

            // Four-way navigation is stored inverted: checking it writes 0 and shows a notice, and
            // unchecking it writes 1.
            notices = Harness.Answer(form, DialogResult.OK, delegate { tree.Nodes[2].Nodes[1].Checked = true; });
            Assert.Equal(0, Harness.Get(Registry.LocalMachine, @"SOFTWARE\Microsoft\Internet Explorer\Navigation", "4-Way Nav"));
            Assert.Equal(new object[] { Harness.Text(typeof(PocketHand2_IE), "Message_FourWayNavi") }, notices.ToArray());

            tree.Nodes[2].Nodes[1].Checked = false;
            Assert.Equal(1, Harness.Get(Registry.LocalMachine, @"SOFTWARE\Microsoft\Internet Explorer\Navigation", "4-Way Nav"));
        }

        [Fact]
        public void CacheFolder_StorageSelectorMovesTheFourFolders_AndACancelledBrowseChangesNothing()
        {
            Harness.Set(Registry.CurrentUser, ShellFolders, "Cache", "\\Storage Card\\Profiles\\guest\\Temporary Internet Files");
            Open();
            ComboBox selector = Control<ComboBox>("StorageName_Selector");

            Assert.Equal("Windows", selector.Items[0]);
            Assert.Equal("...", selector.Items[selector.Items.Count - 1]);
            // "Storage Card" is not a root folder here, so the browse entry stands selected.
            Assert.Equal(selector.Items.Count - 1, selector.SelectedIndex);

            // Choosing the Windows root rewrites all four shell folders, Cache, Cookies, History
            // and AppData, under it. The preview follows the new Cache path.
            selector.SelectedIndex = 0;
            string cache = (string)Harness.Get(Registry.CurrentUser, ShellFolders, "Cache");
            Assert.StartsWith("\\", cache);
            Assert.Contains("Windows", cache);
            Assert.EndsWith("Temporary Internet Files", cache);
            Assert.EndsWith("Cookies", (string)Harness.Get(Registry.CurrentUser, ShellFolders, "Cookies"));
            Assert.EndsWith("History", (string)Harness.Get(Registry.CurrentUser, ShellFolders, "History"));
            Assert.EndsWith("Application Data", (string)Harness.Get(Registry.CurrentUser, ShellFolders, "AppData"));
            Assert.Equal(cache, Control<TextBox>("CacheFolderPreview").Text);

            // The last entry opens a folder browse; answering Cancel leaves the Cache value as it
            // was.
            Harness.Answer(form, DialogResult.Cancel, delegate { selector.SelectedIndex = selector.Items.Count - 1; });
            Assert.Equal(cache, Harness.Get(Registry.CurrentUser, ShellFolders, "Cache"));
        }

        [Fact]
        public void CacheLimits_SwitchedOffDeleteTheirValue_SwitchedOnWriteIt()
        {
            Open();

            // Unchecking a limit deletes its CacheLimit value and disables its spin box. Checking
            // one writes the spin's value, 1024 for Cookies here, and later changes to the spin
            // write through.
            Harness.ClickOn(Control<CheckBox>("ContentLimit_CheckBox"));
            Assert.Null(Harness.Get(Registry.CurrentUser, IS + @"\5.0\Cache\Content", "CacheLimit"));
            Assert.False(Control<NumericUpDown>("ContentLimit").Enabled);

            Harness.ClickOn(Control<CheckBox>("CookiesLimit_CheckBox"));
            Assert.Equal(1024, Harness.Get(Registry.CurrentUser, IS + @"\5.0\Cache\Cookies", "CacheLimit"));
            Control<NumericUpDown>("CookiesLimit").Value = 2048;
            Assert.Equal(2048, Harness.Get(Registry.CurrentUser, IS + @"\5.0\Cache\Cookies", "CacheLimit"));
        }

        [Fact]
        public void CacheLimits_SubkeysAreDeletedAndCreatedThroughASaveAndLoad()
        {
            Open();
            Harness.ClickOn(Control<CheckBox>("ContentLimit_CheckBox"));
            Harness.ClickOn(Control<CheckBox>("CookiesLimit_CheckBox"));
            // RegFileWrite and RegFileRead are called directly with the temp path, which skips the
            // file dialogs.
            Harness.Call(form, "RegFileWrite", file);
            Harness.Close(form);

            string text = File.ReadAllText(file);
            // In .reg syntax a leading minus deletes the key. A switched-off limit is therefore
            // saved as a key deletion, and a switched-on one as the key with its value.
            Assert.Contains("[-HKEY_CURRENT_USER\\" + IS + "\\5.0\\Cache\\Content]", text);
            Assert.Contains("[HKEY_CURRENT_USER\\" + IS + "\\5.0\\Cache\\Cookies]", text);

            // Loading that file into a fresh registry removes the Content key and recreates
            // Cookies with 1024.
            Harness.ResetRegistry();
            Open();
            Harness.Call(form, "RegFileRead", file);

            Assert.Null(Registry.CurrentUser.OpenSubKey(IS + @"\5.0\Cache\Content"));
            Assert.Equal(1024, Harness.Get(Registry.CurrentUser, IS + @"\5.0\Cache\Cookies", "CacheLimit"));
        }

        [Fact]
        public void UserAgent_PresetFillsTheFiveFields_AndTheTokenIsTheValueName()
        {
            Open();
            ComboBox presets = Control<ComboBox>("UserAgent_Selector");
            // The presets are read from the presets XML and listed in this order.
            Assert.Equal(new object[] { "Pocket IE (標準)", "Pocket IE (PPC)", "Internet Explorer 6 (PC)" }, new ArrayList(presets.Items).ToArray());

            // The PC preset writes Version and Platform and leaves Post Platform with one unnamed
            // value. The preview therefore ends in an empty token after "Windows NT 5.1; ".
            presets.SelectedIndex = 2;

            Assert.Equal("MSIE 6.0", Harness.Get(Registry.LocalMachine, UA, "Version"));
            Assert.Equal("Windows NT 5.1", Harness.Get(Registry.LocalMachine, UA, "Platform"));
            Assert.Equal(new string[] { "" }, PostPlatformNames());
            Assert.Equal("Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; )", Control<TextBox>("UserAgent_Preview").Text);

            // The UserAgent box writes the key's default value, whose name is empty.
            Control<TextBox>("UserAgent").Text = "Opera/9.0";
            Assert.Equal("Opera/9.0", Harness.Get(Registry.LocalMachine, UA, ""));
        }

        [Fact]
        public void PostPlatform_TypingRenamesTheValue_AndAReloadShowsIt()
        {
            Open();
            TextBox token = Control<TextBox>("PostPlatform");

            // Each edit renames the value, so A becomes AB and no A is left behind; the data stays
            // empty.
            token.Text = "A";
            token.Text = "AB";

            Assert.Equal(new string[] { "AB" }, PostPlatformNames());
            Assert.Equal("", Harness.Get(Registry.LocalMachine, PP, "AB"));

            // The value is swapped directly in the registry, and only a reload brings XYZ into the
            // box.
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(PP, true))
            {
                rk.DeleteValue("AB");
                rk.SetValue("XYZ", "");
            }
            Harness.Click(form, "MenuReload_Click");
            Assert.Equal("XYZ", token.Text);
        }

        [Fact]
        public void UserAgentPresets_AnUnreadableFileDisablesTheSelector()
        {
            string presets = Path.Combine(Harness.Dir, "PocketHand2_IE_UserAgent.xml");
            string kept = File.ReadAllText(presets);
            try
            {
                // A cut-off XML document makes the presets unreadable. The selector is disabled
                // while the box still shows the registry's user agent.
                File.WriteAllText(presets, "<UserAgentList><UserAgentSet Name=");
                Open();
                Assert.False(Control<ComboBox>("UserAgent_Selector").Enabled);
                Assert.Equal("Mozilla/4.0", Control<TextBox>("UserAgent").Text);
            }
            finally
            {
                // The presets file is put back so other tests see the real list.
                File.WriteAllText(presets, kept);
            }
        }

        [Fact]
        public void CustomUserAgent_EnableAndTextWriteCustom_DisableDeletesIt()
        {
            Open();
            CheckBox enable = Control<CheckBox>("UserAgentIEM6_Enable");
            Assert.False(enable.Checked);

            // Enabling and typing write the Custom value under HKLM, and the preview appends it to
            // the fixed IEMobile string. Disabling deletes the value.
            Harness.ClickOn(enable);
            Control<TextBox>("UserAgentIEM6").Text = "foo";
            Assert.Equal("foo", Harness.Get(Registry.LocalMachine, @"Security\Internet Explorer\User Agent", "Custom"));
            Assert.Equal("Mozilla/4.0 (compatible; MSIE 6.0; Windows CE; IEMobile 6.12) foo", Control<TextBox>("UserAgentIEM6_Preview").Text);

            Harness.ClickOn(enable);
            Assert.Null(Harness.Get(Registry.LocalMachine, @"Security\Internet Explorer\User Agent", "Custom"));
        }

        [Fact]
        public void Reload_ShowsWhatTheRegistryHoldsNow()
        {
            Open();
            // The registry is changed after the form has loaded, so only Reload can show 8.
            Harness.Set(Registry.CurrentUser, IS, "MaxConnectionsPerServer", 8);

            Harness.Click(form, "MenuReload_Click");

            Assert.Equal(8m, Control<NumericUpDown>("MaxConnectionsPerServer").Value);
        }

        [Fact]
        public void RestoreStartupState_AsksFirst_ThenWritesTheDefaultsAndTheStartupToken()
        {
            Open();
            Control<NumericUpDown>("MaxConnectionsPerServer").Value = 10;
            Control<TextBox>("PostPlatform").Text = "Q";

            // No on the confirmation leaves the changed value in place. Yes writes the defaults: 4
            // connections, ShowScriptErrors 1 and the single token PPC, which the box then shows.
            Harness.Answer(form, DialogResult.No, delegate { Harness.Click(form, "MenuLoadDefault_Click"); });
            Assert.Equal(10, Harness.Get(Registry.CurrentUser, IS, "MaxConnectionsPerServer"));

            Harness.Answer(form, DialogResult.Yes, delegate { Harness.Click(form, "MenuLoadDefault_Click"); });
            Assert.Equal(4, Harness.Get(Registry.CurrentUser, IS, "MaxConnectionsPerServer"));
            Assert.Equal(1, Harness.Get(Registry.CurrentUser, @"Software\Microsoft\Internet Explorer\Main", "ShowScriptErrors"));
            Assert.Equal(new string[] { "PPC" }, PostPlatformNames());
            Assert.Equal("PPC", Control<TextBox>("PostPlatform").Text);
        }

        [Fact]
        public void SaveToFile_WritesTheBranchesAsARegFile()
        {
            Open();
            // The temp file is removed first so the test reads only what the save wrote.
            File.Delete(file);

            // The save dialog is answered OK with the temp path.
            Harness.Answer(form, DialogResult.OK, Harness.FileDialog(file), delegate { Harness.Click(form, "MenuRegWrite_Click"); });

            string text = File.ReadAllText(file);
            Assert.StartsWith("Windows Registry Editor Version 5.00", text);
            // Carriage returns are dropped so a key header and its first value can be matched
            // across one line break. Backslashes in string data are doubled, as .reg files
            // require.
            Assert.Contains("[HKEY_CURRENT_USER\\" + IS + "]\n\"MaxConnectionsPerServer\"=dword:00000004", text.Replace("\r", ""));
            Assert.Contains("@=\"Mozilla/4.0\"", text);
            Assert.Contains("\"Cache\"=\"\\\\Windows\\\\Profiles\\\\guest\\\\Temporary Internet Files\"", text);
            Assert.Contains("[HKEY_LOCAL_MACHINE\\" + PP + "]\n\"PPC\"=\"\"", text.Replace("\r", ""));
        }

        [Fact]
        public void LoadFromFile_WritesTheFileIntoTheRegistryAndShowsIt()
        {
            // dword:0000000c is 12, and the Post Platform key holds the single token NEW.
            File.WriteAllText(file, "Windows Registry Editor Version 5.00\n\n[HKEY_CURRENT_USER\\" + IS + "]\n\"MaxConnectionsPerServer\"=dword:0000000c\n\n[HKEY_LOCAL_MACHINE\\" + PP + "]\n\"NEW\"=\"\"\n");
            Open();

            Harness.Answer(form, DialogResult.OK, Harness.FileDialog(file), delegate { Harness.Click(form, "MenuRegRead_Click"); });

            Assert.Equal(12, Harness.Get(Registry.CurrentUser, IS, "MaxConnectionsPerServer"));
            Assert.Equal(12m, Control<NumericUpDown>("MaxConnectionsPerServer").Value);
            Assert.Equal(new string[] { "NEW" }, PostPlatformNames());
            Assert.Equal("NEW", Control<TextBox>("PostPlatform").Text);
        }

        [Fact]
        public void CommandLine_WriteSavesAndReadLoadsWithoutAWindow_OtherwiseUsage()
        {
            // /write saves the registry to the file without showing a window and sets
            // CommandLineMode.
            PocketHand2_IE writer = new PocketHand2_IE(new string[] { "/write", file });
            Assert.True(writer.CommandLineMode);
            Assert.Contains("\"MaxConnectionsPerServer\"=dword:00000004", File.ReadAllText(file));

            Harness.Set(Registry.CurrentUser, IS, "MaxConnectionsPerServer", 9);
            // /read puts the saved 4 back over the 9 set in between.
            new PocketHand2_IE(new string[] { "/read", file });
            Assert.Equal(4, Harness.Get(Registry.CurrentUser, IS, "MaxConnectionsPerServer"));

            // Any other switch shows the usage text; no form exists yet, so null is passed.
            ArrayList usage = Harness.Answer(null, DialogResult.OK, delegate { new PocketHand2_IE(new string[] { "/help", file }); });
            Assert.Equal(new object[] { Harness.Text(typeof(PocketHand2_IE), "Message_CommandLineUsage") }, usage.ToArray());
        }

        [Fact]
        public void About_ShowsNameVersionDate_AndEachHelpOpensItsTopic()
        {
            Open();
            // The About handler brings its panel to the front with the program's name and version.
            Harness.Click(form, "MenuChange_About_Click");
            Assert.Equal(0, form.Controls.GetChildIndex(Control<Panel>("Panel_About")));
            Assert.Equal("Pocket の手 - IE Mobile 設定", Control<Label>("About_ThisName").Text);
            Assert.StartsWith("Ver. 1.0.0.0 ( ", Control<Label>("About_ThisVersion").Text);

            // Each pair is a help handler and the topic id that its url must end with.
            Help.AssertTopics(form, "PocketHand2_IE.html", new string[] {
                "HelpButton_Click", "050006000000",
                "MaxConnectionsPerServer_Help_Click", "050006030000",
                "OptionsTree_Help_Click", "050006040000",
                "CacheFolder_Help_Click", "050006050000",
                "CacheLimit_Help_Click", "050006060000",
                "UserAgent_Help_Click", "050006070000",
                "UserAgentIEM6_Help_Click", "050006080000" });
        }
    }
}
