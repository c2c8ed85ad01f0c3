// Device stand-in: writes the stock registry of a Japanese Windows Mobile 6 device (device.reg)
// into Mono's registry, which stands in for the device's registry here.
using System;
using System.IO;
using SybeVo.Win32.EasyReg;

namespace DeviceRegistry
{
    public class DeviceRegistryLoader
    {
        /// <summary>
        /// Loads the .reg file named on the command line, or device.reg beside the .exe.
        /// </summary>
        public static void Main(string[] argv)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "device.reg");
            if (argv.Length > 0)
            {
                path = argv[0];
            }
            Load(path);
        }

        public static void Load(string path)
        {
            RegFileFacade file = new RegFileFacade(new StreamReader(path));
            Copy(file, RegBaseKey.CurrentUser, string.Empty);
            Copy(file, RegBaseKey.LocalMachine, string.Empty);
        }

        private static void Copy(RegFileFacade file, RegBaseKey baseKey, string key)
        {
            RegTreeFacade registry = RegTreeFacade.GetInstance();

            if (file.KeyState(baseKey, key) == RegCommandOperation.Create)
            {
                registry.CreateKey(baseKey, key);
            }
            foreach (string name in file.GetValueNames(baseKey, key))
            {
                registry.SetValue(baseKey, key, name, file.GetValue(baseKey, key, name));
            }
            foreach (string subKey in file.GetSubKeyNames(baseKey, key))
            {
                if (key.Length == 0)
                {
                    Copy(file, baseKey, subKey);
                }
                else
                {
                    Copy(file, baseKey, key + @"\" + subKey);
                }
            }
        }
    }
}
