/*
 * Drives the MS-IME and input panel settings window through its controls, menu handlers and
 * command line, and checks each change against the registry. Each test starts from
 * Harness.ResetRegistry, opens the form with no arguments and reaches private fields through
 * Harness. Msime reads a value from the MS-IME 3.1 key under HKCU. Several settings pack many
 * controls into one bit-field value, so tests set a few controls and compare the sum of their
 * bits. ResetNoticeFlag is the form's record that a change needs a soft reset, and the close test
 * shows it as a notice.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace PocketHand2.Tests
{
    /// <summary>
    /// PocketHand2_Ja's jobs, each through the window as Main builds it.
    /// </summary>
    public class PocketHand2_JaTests : IDisposable
    {
        /// <summary>
        /// The MS-IME 3.1 key under HKCU, and the HKLM edit key that holds IMELEVEL.
        /// </summary>
        private const string MSIME = @"Software\Microsoft\IMEJP\3.1\MSIME";
        private const string EDIT = @"System\GWE\EDIT";

        private PocketHand2_Ja form;
        /// <summary>
        /// Temporary .reg file for save and load; Dispose deletes it.
        /// </summary>
        private string file = Path.GetTempFileName();

        public PocketHand2_JaTests()
        {
            // Each test starts from the same registry, which the defaults asserted below depend
            // on.
            Harness.ResetRegistry();
        }

        public void Dispose()
        {
            // Tests that close the form themselves set it to null first.
            if (form != null)
            {
                Harness.Close(form);
            }
            File.Delete(file);
        }

        private PocketHand2_Ja Open()
        {
            form = new PocketHand2_Ja(new string[0]);
            Harness.Show(form);
            return form;
        }

        private T Control<T>(string name)
        {
            return Harness.Field<T>(form, name);
        }

        private static string Text(string key)
        {
            return Harness.Text(typeof(PocketHand2_Ja), key);
        }

        private static object Msime(string name)
        {
            return Harness.Get(Registry.CurrentUser, MSIME, name);
        }

        /// <summary>
        /// The form sets this private flag when a change needs a soft reset. On close it shows
        /// Message_ResetNotice only when the flag is set.
        /// </summary>
        private bool ResetNoticeFlag
        {
            get { return Harness.Field<bool>(form, "ResetNoticeFlag"); }
        }

        [Fact]
        public void Start_OpensOnMSIMEGeneral_AndWithNoIMEKeyTheIMEPanelsAreDisabled()
        {
            Open();
            // With the reset registry the 3.1 key is found and the general panel is enabled.
            Assert.Equal(0, form.Controls.GetChildIndex(Control<Panel>("Panel_MSIME_General")));
            Assert.Equal("3.1", Control<TextBox>("MSIME_Version").Text);
            Assert.True(Control<Panel>("Panel_MSIME_General").Enabled);
            Harness.Close(form);

            // Without any IMEJP key the four MS-IME panels are disabled. The input panel, whose
            // value lives under the HKLM edit key, stays enabled.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft\IMEJP");
            Open();
            Assert.False(Control<Panel>("Panel_MSIME_General").Enabled);
            Assert.False(Control<Panel>("Panel_MSIME_Conversion").Enabled);
            Assert.False(Control<Panel>("Panel_MSIME_MixedJapaneseEnglish").Enabled);
            Assert.False(Control<Panel>("Panel_MSIME_AutoCorrect").Enabled);
            Assert.True(Control<Panel>("Panel_SIP").Enabled);
        }

        /// <summary>
        /// Opens the form, reads the version shown and closes it, setting form to null so Dispose
        /// does not close it again.
        /// </summary>
        private string VersionFound()
        {
            Open();
            string version = Control<TextBox>("MSIME_Version").Text;
            Harness.Close(form);
            form = null;
            return version;
        }

        [Fact]
        public void MSIMEKey_SearchesNewestVersionFirstAndUserBeforeMachine()
        {
            // The search order, traced step by step: HKCU 3.1 wins over HKLM 3.1. Once HKCU 3.1 is
            // gone, HKLM 3.1 wins over any 3.0 key. With no 3.1 key left, HKCU 3.0 wins over HKLM
            // 3.0.
            Harness.Set(Registry.LocalMachine, MSIME, "Version", "3.1 HKLM");
            Harness.Set(Registry.CurrentUser, @"Software\Microsoft\IMEJP\3.0\MSIME", "Version", "3.0 HKCU");
            Assert.Equal("3.1", VersionFound());

            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft\IMEJP\3.1");
            Assert.Equal("3.1 HKLM", VersionFound());

            Registry.LocalMachine.DeleteSubKeyTree(@"Software\Microsoft\IMEJP\3.1");
            Harness.Set(Registry.LocalMachine, @"Software\Microsoft\IMEJP\3.0\MSIME", "Version", "3.0 HKLM");
            Assert.Equal("3.0 HKCU", VersionFound());

            // With no IMEJP key at all, the IME98 key is the fallback.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft\IMEJP");
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\Microsoft\IMEJP");
            string ime98 = @"Software\Microsoft\Windows\CurrentVersion\Ime\Japan\IME98";
            Harness.Set(Registry.CurrentUser, ime98 + @"\MSIME", "Version", "98");
            Harness.Set(Registry.CurrentUser, ime98 + @"\MSIME", "style", "IME98_STYLE");
            // A StyleList subkey named after the style makes IME98_STYLE a known key style.
            Harness.Set(Registry.CurrentUser, ime98 + @"\StyleList\IME98_STYLE", "x", 1);
            Open();
            Assert.Equal("98", Control<TextBox>("MSIME_Version").Text);
            // The IME98 key names its key style "style".
            Assert.Equal("IME98_STYLE", Harness.Field<SybeVo.Win32.EasyReg.RegValueCollection>(form, "rvc")["MSIME_keystyle"].Value);
        }

        [Fact]
        public void InputPanel_IMELEVELStoresTwoCheckedThreeUnchecked_WithANotice()
        {
            Open();
            CheckBox box = Control<CheckBox>("IMELEVEL");
            Assert.False(box.Checked);

            // Checking stores 2, shows a notice and sets the soft-reset flag; unchecking stores 3
            // with no notice.
            ArrayList notices = Harness.Answer(form, DialogResult.OK, delegate { Harness.ClickOn(box); });
            Assert.Equal(2, Harness.Get(Registry.LocalMachine, EDIT, "IMELEVEL"));
            Assert.Equal(new object[] { Text("Message_IMELEVEL") }, notices.ToArray());
            Assert.True(ResetNoticeFlag);

            notices = Harness.Answer(form, DialogResult.OK, delegate { Harness.ClickOn(box); });
            Assert.Equal(3, Harness.Get(Registry.LocalMachine, EDIT, "IMELEVEL"));
            Assert.Empty(notices);
        }

        [Fact]
        public void General_KeyStyleListComesFromStyleList_AndEachSelectorWrites()
        {
            Open();
            ComboBox styles = Control<ComboBox>("MSIME_keystyle_Selector");
            ArrayList names = new ArrayList();
            foreach (object item in styles.Items)
            {
                // Mono's registry keeps key names in lower case.
                names.Add(item.ToString().ToUpperInvariant());
            }
            // Sorting keeps the check independent of the order in which the styles are listed.
            names.Sort();
            Assert.Equal(new object[] { "ATOK", "MSIME", "MSIME_PPC" }, names.ToArray());

            // Moves to the next style, or wraps from the last to the first. The selection
            // therefore always changes, and the handler writes keystyle.
            styles.SelectedIndex = names.Count - 1 - styles.SelectedIndex > 0 ? styles.SelectedIndex + 1 : 0;
            Assert.Equal(styles.SelectedItem, Msime("keystyle"));
            Assert.True(ResetNoticeFlag);

            // Input method starts at 1; setting the three selectors builds option3 from their
            // bits.
            Assert.Equal(1, Control<ComboBox>("MSIME_InputMethod").SelectedIndex);
            Control<ComboBox>("MSIME_InputMethod").SelectedIndex = 0;
            Control<ComboBox>("MSIME_NumericPad").SelectedIndex = 2;
            Control<ComboBox>("MSIME_DefaultInputMode").SelectedIndex = 3;
            // Input method 0, default mode 3 (0xA), numeric pad 2 (0x400).
            Assert.Equal(0x40A, Msime("option3"));
        }

        [Fact]
        public void Option1_IsRebuiltFromTheControlsOnAFixedBase()
        {
            Open();
            // Punctuation 2 and brackets 1 are chosen while the space-key box is on; these are the
            // three settings the sum below adds to the base.
            Control<ComboBox>("MSIME_Punctuation").SelectedIndex = 2;
            Control<ComboBox>("MSIME_BracketsAndSlash").SelectedIndex = 1;
            Assert.True(Control<CheckBox>("MSIME_UseSpaceKey").Checked);

            // The comment's example: 0x00100080 + 0x20000 + 0x40000 + 0x200.
            Assert.Equal(0x00160280, Msime("option1"));

            // Turning on allow-conversion, determine-when-moving and the first conversion node
            // together add 0x400, 0x00800000 and 0x04000000 to option1.
            Harness.ClickOn(Control<CheckBox>("MSIME_AllowConversion"));
            Harness.ClickOn(Control<CheckBox>("MSIME_DetermineWhenMoving"));
            Control<TreeView>("ConversionTreeView").Nodes[0].Checked = true;
            Assert.Equal(0x00160280 + 0x400 + 0x00800000 + 0x04000000, Msime("option1"));
        }

        [Fact]
        public void Conversion_ModeTreeAndCheckBoxesWriteTheirBits()
        {
            Open();
            // Mode 1 sets both bits of the 0x3000 mask in option3.
            Control<ComboBox>("MSIME_ConversionMode").SelectedIndex = 1;
            Assert.Equal(0x3000, (int)Msime("option3") & 0x3000);

            TreeView tree = Control<TreeView>("ConversionTreeView");
            Assert.False(tree.Nodes[0].Nodes[0].Checked);
            Assert.True(tree.Nodes[0].Nodes[1].Checked);
            // Tracing the value: 0xE with bit 0x1 set is 0xF, and clearing 0x4 then leaves 0xB.
            tree.Nodes[0].Nodes[0].Checked = true;
            tree.Nodes[0].Nodes[2].Checked = false;
            // 0xE with child 0 on and child 2 off.
            Assert.Equal(0xB, Msime("Trigger"));

            // The second group writes NonKanjiCandidate in the same way from its checked children.
            tree.Nodes[1].Nodes[2].Checked = true;
            tree.Nodes[1].Nodes[0].Checked = false;
            Assert.Equal(0x00010006, Msime("NonKanjiCandidate"));

            // Both boxes start off, and each writes 1 when checked.
            Harness.ClickOn(Control<CheckBox>("MSIME_CharInKana"));
            Harness.ClickOn(Control<CheckBox>("MSIME_ShowCharComment"));
            Assert.Equal(1, Msime("CharInKana"));
            Assert.Equal(1, Msime("ShowCharComment"));
            Assert.True(ResetNoticeFlag);
        }

        [Fact]
        public void Mixed_CheckBoxesWrite_AndAutoAlphaStringsAreAddedRenamedAndDeleted()
        {
            Open();
            // These three start on. Unchecking the space-key box clears bit 0x200 of option1, and
            // the two shift boxes each write 0.
            Harness.ClickOn(Control<CheckBox>("MSIME_UseSpaceKey"));
            Assert.Equal(0, (int)Msime("option1") & 0x200);
            Harness.ClickOn(Control<CheckBox>("MSIME_Shiftmode"));
            Assert.Equal(0, Msime("shiftmode"));
            Harness.ClickOn(Control<CheckBox>("MSIME_AtshiftModeOut"));
            Assert.Equal(0, Msime("AtShiftModeOut"));

            ComboBox strings = Control<ComboBox>("MSIME_AutoAlphaString_Selector");
            // The selector lists 11 strings while the registry value holds 8 entries, as the
            // length checks below show.
            Assert.Equal(11, strings.Items.Count);

            string name = Text("AutoAlphaStringNewItemName");
            // The new entry takes the resource name, is announced in a notice and is stored with
            // mode 0 as "0,name".
            ArrayList notices = Harness.Answer(form, DialogResult.OK, delegate { Harness.Click(form, "MSIME_AutoAlphaString_NewItemButton_Click"); });
            Assert.Equal(new object[] { string.Format(Text("Message_AddAutoAlphaStringNewItem"), name) }, notices.ToArray());
            Assert.Contains("0," + name, (string[])Msime("AutoAlphaStr"));

            // Entries are stored as "mode,string", so choosing mode 2 rewrites the prefix.
            strings.SelectedIndex = strings.Items.IndexOf(name);
            Control<ComboBox>("MSIME_AutoAlphaString_Mode_Selector").SelectedIndex = 2;
            Assert.Contains("2," + name, (string[])Msime("AutoAlphaStr"));

            strings.SelectedIndex = strings.Items.IndexOf(name);
            TextBox text = Control<TextBox>("MSIME_AutoAlphaString_String");
            text.Text = "https:";
            // Renaming happens when the box loses focus, so the handler is called directly. The
            // old entry is replaced, not kept alongside the new one.
            Harness.Call(form, "MSIME_AutoAlphaString_String_LostFocus", text, EventArgs.Empty);
            string[] stored = (string[])Msime("AutoAlphaStr");
            Assert.Contains("2,https:", stored);
            Assert.DoesNotContain("2," + name, stored);

            strings.SelectedIndex = strings.Items.IndexOf("https:");
            // Answering Yes confirms the delete, which leaves 8 entries again.
            Harness.Answer(form, DialogResult.Yes, delegate { Harness.Click(form, "MSIME_AutoAlphaString_DeleteButton_Click"); });
            Assert.DoesNotContain("2,https:", (string[])Msime("AutoAlphaStr"));
            Assert.Equal(8, ((string[])Msime("AutoAlphaStr")).Length);

            // Checking the flag writes 0x33000000 and disables the string selector.
            Harness.ClickOn(Control<CheckBox>("MSIME_AutoAlphaFlag"));
            Assert.Equal(0x33000000, Msime("AutoAlphaFlag"));
            Assert.False(strings.Enabled);
        }

        [Fact]
        public void AutoAlphaStrings_NewNamesCountUp_FixedStringsAreRefused()
        {
            Open();
            string name = Text("AutoAlphaStringNewItemName");
            // Three adds in a row give the name, then the name with " (1)" and " (2)", so no two
            // entries match.
            Harness.Answer(form, DialogResult.OK, delegate
            {
                Harness.Click(form, "MSIME_AutoAlphaString_NewItemButton_Click");
                Harness.Click(form, "MSIME_AutoAlphaString_NewItemButton_Click");
                Harness.Click(form, "MSIME_AutoAlphaString_NewItemButton_Click");
            });
            string[] stored = (string[])Msime("AutoAlphaStr");
            Assert.Contains("0," + name, stored);
            Assert.Contains("0," + name + " (1)", stored);
            Assert.Contains("0," + name + " (2)", stored);

            ComboBox strings = Control<ComboBox>("MSIME_AutoAlphaString_Selector");
            // The fixed "//" cannot be deleted: a notice is shown and its text box is read-only.
            strings.SelectedIndex = strings.Items.IndexOf("//");
            ArrayList notices = Harness.Answer(form, DialogResult.Yes, delegate { Harness.Click(form, "MSIME_AutoAlphaString_DeleteButton_Click"); });
            Assert.Equal(new object[] { Text("Message_DeleteFixedAutoAlphaString") }, notices.ToArray());
            Assert.True(Control<TextBox>("MSIME_AutoAlphaString_String").ReadOnly);

            strings.SelectedIndex = strings.Items.IndexOf(name);
            TextBox text = Control<TextBox>("MSIME_AutoAlphaString_String");
            // Typing a fixed string into an entry is refused, and AutoAlphaStr stays as it was
            // read after the three adds.
            text.Text = @"c:\";
            notices = Harness.Answer(form, DialogResult.OK, delegate { Harness.Call(form, "MSIME_AutoAlphaString_String_LostFocus", text, EventArgs.Empty); });
            Assert.Equal(new object[] { Text("Message_AddFixedAutoAlphaString") }, notices.ToArray());
            Assert.Equal(stored, (string[])Msime("AutoAlphaStr"));
        }

        [Fact]
        public void AutoAlphaStrings_UnderFiveCharactersOrAnotherEntrysTextAreRefusedAndNothingIsWritten()
        {
            Open();
            ComboBox strings = Control<ComboBox>("MSIME_AutoAlphaString_Selector");
            strings.SelectedIndex = strings.Items.IndexOf("windows");
            TextBox text = Control<TextBox>("MSIME_AutoAlphaString_String");
            // "win" is under five characters, so the rename is refused and windows keeps its
            // entry.
            text.Text = "win";

            ArrayList notices = Harness.Answer(form, DialogResult.OK, delegate { Harness.Call(form, "MSIME_AutoAlphaString_String_LostFocus", text, EventArgs.Empty); });

            Assert.Equal(new object[] { Text("Message_AutoAlphaStringFourOverChars") }, notices.ToArray());
            Assert.Contains("2,windows", (string[])Msime("AutoAlphaStr"));
            Assert.Equal(8, ((string[])Msime("AutoAlphaStr")).Length);

            // The refusal put the focus back in the box; the user leaves it again.
            text.Text = "mailto:";
            // Moving focus to the selector fires the box's LostFocus. mailto: already belongs to
            // another entry, so the rename is refused and both entries stay.
            notices = Harness.Answer(form, DialogResult.OK, delegate { strings.Focus(); });

            Assert.Equal(new object[] { Text("Message_AutoAlphaStringExists") }, notices.ToArray());
            string[] stored = (string[])Msime("AutoAlphaStr");
            Assert.Contains("2,windows", stored);
            Assert.Contains("1,mailto:", stored);
            Assert.Equal(8, stored.Length);
        }

        [Fact]
        public void AutoCorrect_ElevenItemsWriteTheirBits_AndTheSelectedItemShowsItsPreview()
        {
            Open();
            ListView list = Control<ListView>("MSIME_AutoCorrect");
            // Items 9 and 10 start checked; checking item 2 as well gives 0x00030000 + 0xC.
            Assert.Equal(11, list.Items.Count);
            Assert.True(list.Items[9].Checked);
            Assert.True(list.Items[10].Checked);

            list.Items[2].Checked = true;
            // Queued window messages are run before the registry is read.
            Application.DoEvents();
            Assert.Equal(0x00030000 + 0xC, Msime("AutoCorrect"));
            Assert.True(ResetNoticeFlag);

            // Selecting an item replaces the preview with that item's text.
            list.Items[3].Selected = true;
            Assert.Equal(Text("MSIME_AutoCorrect_Preview_Message4"), Control<TextBox>("MSIME_AutoCorrect_Preview").Text);
        }

        [Fact]
        public void Font_EUDCBoxPathAndBrowseWriteTheFont_UncheckingDeletesIt()
        {
            string font = Path.Combine(Path.GetTempPath(), "eudc_test.tte");
            // An empty file is enough here, since the browse only takes its path.
            File.WriteAllText(font, "");
            try
            {
                Open();
                CheckBox box = Control<CheckBox>("EUDC_CheckBox");
                TextBox path = Control<TextBox>("EUDC");
                Assert.False(box.Checked);
                Assert.False(path.Enabled);

                // Checking enables the path box. Its text is then written to SystemDefaultEUDCFont
                // under HKCU\EUDC, and the soft-reset flag is set.
                Harness.ClickOn(box);
                path.Text = @"\Windows\Fonts\eudc.tte";
                Assert.Equal(@"\Windows\Fonts\eudc.tte", Harness.Get(Registry.CurrentUser, "EUDC", "SystemDefaultEUDCFont"));
                Assert.True(ResetNoticeFlag);

                // Browsing with OK writes the chosen path; with Cancel both the box and the value
                // stay unchanged.
                Harness.Answer(form, DialogResult.OK, Harness.FileDialog(font), delegate { Harness.Click(form, "EUDC_BrowseButton_Click"); });
                Assert.Equal(font, Harness.Get(Registry.CurrentUser, "EUDC", "SystemDefaultEUDCFont"));

                Harness.Answer(form, DialogResult.Cancel, delegate { Harness.Click(form, "EUDC_BrowseButton_Click"); });
                Assert.Equal(font, path.Text);
                Assert.Equal(font, Harness.Get(Registry.CurrentUser, "EUDC", "SystemDefaultEUDCFont"));

                // Unchecking deletes the value.
                Harness.ClickOn(box);
                Assert.Null(Harness.Get(Registry.CurrentUser, "EUDC", "SystemDefaultEUDCFont"));
            }
            finally
            {
                File.Delete(font);
            }
        }

        [Fact]
        public void Reload_ShowsWhatTheRegistryHoldsNow()
        {
            Open();
            // The registry is changed after the form has loaded, so only Reload can show the new
            // version.
            Harness.Set(Registry.CurrentUser, MSIME, "Version", "3.1.1");

            Harness.Click(form, "MenuReload_Click");

            Assert.Equal("3.1.1", Control<TextBox>("MSIME_Version").Text);
        }

        [Fact]
        public void RestoreStartupState_AsksFirst_ThenWritesTheDefaults()
        {
            Open();
            // IMELEVEL is changed first, with its notice answered, so the defaults have something
            // to undo.
            Harness.Answer(form, DialogResult.OK, delegate { Harness.ClickOn(Control<CheckBox>("IMELEVEL")); });

            // No keeps option1 at its loaded 0x00150280. Yes writes the defaults, IMELEVEL 2 among
            // them, and clears the soft-reset flag.
            Harness.Answer(form, DialogResult.No, delegate { Harness.Click(form, "MenuLoadDefault_Click"); });
            Assert.Equal(0x00150280, Msime("option1"));

            Harness.Answer(form, DialogResult.Yes, delegate { Harness.Click(form, "MenuLoadDefault_Click"); });
            Assert.Equal(0x00150200, Msime("option1"));
            Assert.Equal(0, Msime("AutoCorrect"));
            Assert.Equal(2, Harness.Get(Registry.LocalMachine, EDIT, "IMELEVEL"));
            Assert.False(ResetNoticeFlag);
        }

        [Fact]
        public void SaveToFile_WritesTheBranchesAsARegFile()
        {
            Open();
            // The file is removed first so only the save's output is read.
            File.Delete(file);

            Harness.Answer(form, DialogResult.OK, Harness.FileDialog(file), delegate { Harness.Click(form, "MenuRegWrite_Click"); });

            // hex(7) is the .reg form of a multi-string value such as AutoAlphaStr; IMELEVEL is 3
            // in the reset registry.
            string text = File.ReadAllText(file).Replace("\r", "");
            Assert.Contains("[HKEY_CURRENT_USER\\" + MSIME + "]", text);
            Assert.Contains("\"option1\"=dword:00150280", text);
            Assert.Contains("\"AutoAlphaStr\"=hex(7):31,00,2c,00,68,00", text);
            Assert.Contains("[HKEY_LOCAL_MACHINE\\" + EDIT + "]\n\"IMELEVEL\"=dword:00000003", text);
        }

        [Fact]
        public void LoadFromFile_WritesTheFileIntoTheRegistryAndShowsIt()
        {
            // The file sets Version and a one-entry AutoAlphaStr under the MS-IME key. Loading
            // writes both values, and the form then shows the loaded version.
            File.WriteAllText(file, "Windows Registry Editor Version 5.00\n\n[HKEY_CURRENT_USER\\" + MSIME + "]\n\"Version\"=\"3.1 loaded\"\n\"AutoAlphaStr\"=hex(7):30,00,2c,00,61,00,62,00,63,00,64,00,65,00,00,00,00,00\n");
            Open();

            Harness.Answer(form, DialogResult.OK, Harness.FileDialog(file), delegate { Harness.Click(form, "MenuRegRead_Click"); });

            Assert.Equal("3.1 loaded", Msime("Version"));
            Assert.Equal(new string[] { "0,abcde" }, (string[])Msime("AutoAlphaStr"));
            Assert.Equal("3.1 loaded", Control<TextBox>("MSIME_Version").Text);
        }

        [Fact]
        public void CommandLine_WriteSavesAndReadLoadsWithoutAWindow()
        {
            // /write saves without showing a window; Trigger is saved as its loaded 0xE.
            PocketHand2_Ja writer = new PocketHand2_Ja(new string[] { "/write", file });
            Assert.True(writer.CommandLineMode);
            Assert.Contains("\"Trigger\"=dword:0000000e", File.ReadAllText(file));

            Harness.Set(Registry.CurrentUser, MSIME, "Trigger", 1);
            // /read restores 0xE over the 1 set in between.
            new PocketHand2_Ja(new string[] { "/read", file });
            Assert.Equal(0xE, Msime("Trigger"));

            // With no MS-IME key there are no IME values to save, but the rest is saved.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft\IMEJP");
            new PocketHand2_Ja(new string[] { "/write", file });
            Assert.Contains("\"IMELEVEL\"=dword:00000003", File.ReadAllText(file));
        }

        [Fact]
        public void About_ShowsNameVersionDate_AndEachHelpOpensItsTopic()
        {
            Open();
            // The About handler brings its panel to the front with the version line.
            Harness.Click(form, "MenuChange_About_Click");
            Assert.Equal(0, form.Controls.GetChildIndex(Control<Panel>("Panel_About")));
            Assert.StartsWith("Ver. 1.0.0.0 ( ", Control<Label>("About_ThisVersion").Text);

            // Pairs of help handler and topic id; each topic must be the url's anchor and an id in
            // PocketHand2_Ja.html.
            Help.AssertTopics(form, "PocketHand2_Ja.html", new string[] {
                "HelpButton_Click", "050010010000",
                "IMELEVEL_Help_Click", "050010010100",
                "MSIME_keystyle_Help_Click", "050010010200",
                "MSIME_InputMethod_Help_Click", "050010010300",
                "MSIME_DefaultInputMode_Help_Click", "050010050000",
                "MSIME_Punctuation_Help_Click", "050010010500",
                "MSIME_BracketsAndSlash_Help_Click", "050010010600",
                "MSIME_NumericPad_Help_Click", "050010010700",
                "MSIME_ConversionMode_Help_Click", "050010010800",
                "ConversionTreeView_Help_Click", "050010010900",
                "MSIME_DetermineWhenMoving_Help_Click", "050010011100",
                "MSIME_CharInKana_Help_Click", "050010011200",
                "MSIME_ShowCharComment_Help_Click", "050010011300",
                "MSIME_UseSpaceKey_Help_Click", "050010011400",
                "MSIME_AllowConversion_Help_Click", "050010011500",
                "MSIME_Shiftmode_Help_Click", "050010011600",
                "MSIME_AtshiftModeOut_Help_Click", "050010011700",
                "MSIME_AutoAlphaFlag_Help_Click", "050010011800",
                "MSIME_AutoCorrect_Help_Click", "050010011900",
                "EUDC_Help_Click", "050010012000" });
        }

        [Fact]
        public void Close_ShowsTheSoftResetNoticeOnlyAfterAChangeThatNeedsIt()
        {
            Open();
            // With no change made, closing shows no dialog.
            Assert.Empty(Harness.Close(form));

            Open();
            // A shift mode change needs a soft reset, so closing shows the reset notice once.
            Harness.ClickOn(Control<CheckBox>("MSIME_Shiftmode"));
            ArrayList notices = Harness.Close(form);
            form = null;
            Assert.Equal(new object[] { Text("Message_ResetNotice") }, notices.ToArray());
        }
    }
}
