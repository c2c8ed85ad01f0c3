using System;
using System.IO;
using Microsoft.Win32;
using SybeVo.Win32.EasyReg;
using Xunit;

namespace PocketHand2.Tests
{
    /// <summary>
    /// The registry library under both programs: saving and loading their branches, and the
    /// converters.
    /// </summary>
    public class EasyRegTests : IDisposable
    {
        private const string IS = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";
        private const string MSIME = @"Software\Microsoft\IMEJP\3.1\MSIME";

        /// <summary>
        /// GetTempFileName creates each file empty; Dispose removes both after every test.
        /// </summary>
        private string ieFile = Path.GetTempFileName();
        private string jaFile = Path.GetTempFileName();

        /// <summary>
        /// xUnit builds a new instance for each test, so every test begins from the freshly loaded
        /// device registry.
        /// </summary>
        public EasyRegTests()
        {
            Harness.ResetRegistry();
        }

        public void Dispose()
        {
            File.Delete(ieFile);
            File.Delete(jaFile);
        }

        [Fact]
        public void RoundTrip_TheProgramsBranchesSavedAndLoadedIntoAnEmptiedRegistryGiveTheSameValues()
        {
            new PocketHand2_IE(new string[] { "/write", ieFile });
            new PocketHand2_Ja(new string[] { "/write", jaFile });

            // The one-argument DeleteSubKeyTree throws when the key is missing, so these keys must
            // exist after the reset and the save.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft");
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\Microsoft");
            Registry.LocalMachine.DeleteSubKeyTree(@"System\GWE");
            // PocketHand2_Ja loads into the MS-IME key that it finds.
            Registry.CurrentUser.CreateSubKey(MSIME).Close();

            new PocketHand2_IE(new string[] { "/read", ieFile });
            new PocketHand2_Ja(new string[] { "/read", jaFile });

            Assert.Equal(4, Harness.Get(Registry.CurrentUser, IS, "MaxConnectionsPerServer"));
            Assert.Equal(5120, Harness.Get(Registry.CurrentUser, IS + @"\5.0\Cache\Content", "CacheLimit"));
            // An empty name reads the key's default value.
            Assert.Equal("Mozilla/4.0", Harness.Get(Registry.LocalMachine, IS + @"\5.0\User Agent", ""));
            Assert.Equal("", Harness.Get(Registry.LocalMachine, IS + @"\5.0\User Agent\Post Platform", "PPC"));
            Assert.Equal(1, Harness.Get(Registry.LocalMachine, @"SOFTWARE\Microsoft\Internet Explorer\Navigation", "4-Way Nav"));
            Assert.Equal("\\Windows\\Profiles\\guest\\Cookies", Harness.Get(Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", "Cookies"));
            Assert.Equal("MSIME_PPC", Harness.Get(Registry.CurrentUser, MSIME, "keystyle"));
            Assert.Equal(0x33000001, Harness.Get(Registry.CurrentUser, MSIME, "AutoAlphaFlag"));
            Assert.Equal(new string[] { "1,http:", "1,file:", "1,ftp:", "1,mailto:", "1,news:", "1,//www.", "1,www.", "2,windows" }, (string[])Harness.Get(Registry.CurrentUser, MSIME, "AutoAlphaStr"));
            Assert.Equal(3, Harness.Get(Registry.LocalMachine, @"System\GWE\EDIT", "IMELEVEL"));
        }

        /// <summary>
        /// AutoAlphaFlag is removed from the registry before saving. CharInKana is written as a
        /// .reg deletion ("=-"), so it must be missing and deletable when read. AutoAlphaFlag is
        /// missing but not deletable, so it has no entry in the file.
        /// </summary>
        [Fact]
        public void MissingValues_OptionalOnesAreSavedAsDeletions_OthersAreLeftAlone()
        {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(MSIME, true))
            {
                rk.DeleteValue("AutoAlphaFlag");
            }
            new PocketHand2_Ja(new string[] { "/write", jaFile });
            string text = File.ReadAllText(jaFile);
            Assert.Contains("\"CharInKana\"=-", text);
            Assert.DoesNotContain("AutoAlphaFlag", text);

            // Both values are then set, and loading the file removes CharInKana and leaves
            // AutoAlphaFlag at 5.
            Harness.Set(Registry.CurrentUser, MSIME, "CharInKana", 1);
            Harness.Set(Registry.CurrentUser, MSIME, "AutoAlphaFlag", 5);
            new PocketHand2_Ja(new string[] { "/read", jaFile });

            Assert.Null(Harness.Get(Registry.CurrentUser, MSIME, "CharInKana"));
            Assert.Equal(5, Harness.Get(Registry.CurrentUser, MSIME, "AutoAlphaFlag"));
        }

        [Fact]
        public void Converters_GiveTheirDefaultForMissingData_AndStoreTheRegistryForm()
        {
            // Null stands for a missing value, and each ToValue(null) yields that converter's
            // default. For example, DefinedDwordConverter(0x0E) gives 0x0E.
            Assert.Equal(0, DwordConverter.GetInstance().ToValue(null));
            Assert.Equal(0x0E, new DefinedDwordConverter(0x0E).ToValue(null));
            Assert.Equal(0, DwordConverter.GetInstance().ToData(false));
            Assert.Equal("", StringConverter.GetInstance().ToValue(null));
            Assert.Equal("MSIME_PPC", new DefinedStringConverter("MSIME_PPC").ToValue(null));
            Assert.Equal(new string[] { "1,http:" }, new DefinedMultiStringConverter("1,http:").ToValue(null));

            Assert.Equal(false, BoolConverter.GetInstance().ToValue(null));
            Assert.Equal(1, BoolConverter.GetInstance().ToData(true));
            Assert.Equal(true, BoolConverter.GetInstance().ToValue(1));
            // NegativeBoolConverter inverts the mapping: true is stored as 0, and 0 reads back as
            // true.
            Assert.Equal(0, NegativeBoolConverter.GetInstance().ToData(true));
            Assert.Equal(true, NegativeBoolConverter.GetInstance().ToValue(0));
            Assert.Equal(false, NegativeBoolConverter.GetInstance().ToValue(1));

            // With TrueValue 2 and FalseValue 3, false is stored as 3, an int 2 passes through as
            // 2, and 2 and 3 read back as true and false.
            DefinedBoolConverter imeLevel = new DefinedBoolConverter();
            imeLevel.TrueValue = 2;
            imeLevel.FalseValue = 3;
            Assert.Equal(2, imeLevel.ToData(2));
            Assert.Equal(3, imeLevel.ToData(false));
            Assert.Equal(true, imeLevel.ToValue(2));
            Assert.Equal(false, imeLevel.ToValue(3));
            Assert.Equal(true, new DefinedBoolConverter(1, 0, true).ToValue(null));
        }
    }
}
