/*
 * Maps the facade's key, value and subkey operations onto Microsoft.Win32.Registry under HKCU or
 * HKLM, opening a fresh RegistryKey for each call and disposing it before the call returns. Reads
 * report a missing key as None, null or an empty array rather than throwing. Writes create the key
 * path as needed, and deletes pass over missing keys and values. One shared instance, made on the
 * first GetInstance call, serves both tree accessors and the device loader.
 */
using System;
using Microsoft.Win32;

namespace SybeVo.Win32.EasyReg
{
    /// <summary>
    /// The real registry, through Microsoft.Win32.Registry.
    /// </summary>
    public class RegTreeFacade : RegFacade
    {
        private static RegTreeFacade instance;

        public static RegTreeFacade GetInstance()
        {
            if (instance == null)
            {
                instance = new RegTreeFacade();
            }
            return instance;
        }

        private RegTreeFacade()
        {
        }

        /// <summary>
        /// Any base key other than CurrentUser maps to LocalMachine.
        /// </summary>
        private static RegistryKey Root(RegBaseKey baseKey)
        {
            if (baseKey == RegBaseKey.CurrentUser)
            {
                return Registry.CurrentUser;
            }
            return Registry.LocalMachine;
        }

        /// <summary>
        /// A key that opens counts as Create and a missing one as None; the handle is released at
        /// once, since only its existence matters.
        /// </summary>
        public override RegCommandOperation KeyState(RegBaseKey baseKey, string key)
        {
            using (RegistryKey rk = Root(baseKey).OpenSubKey(key))
            {
                if (rk == null)
                {
                    return RegCommandOperation.None;
                }
                return RegCommandOperation.Create;
            }
        }

        /// <summary>
        /// Goes through GetValue, so a missing key and a missing value both give None.
        /// </summary>
        public override RegCommandOperation ValueState(RegBaseKey baseKey, string key, string name)
        {
            if (GetValue(baseKey, key, name) == null)
            {
                return RegCommandOperation.None;
            }
            return RegCommandOperation.Create;
        }

        public override object GetValue(RegBaseKey baseKey, string key, string name)
        {
            using (RegistryKey rk = Root(baseKey).OpenSubKey(key))
            {
                if (rk == null)
                {
                    return null;
                }
                // RegistryKey.GetValue gives null for an absent name, which ValueState and
                // RegistryValue.Data treat as a missing value.
                return rk.GetValue(name);
            }
        }

        public override string[] GetSubKeyNames(RegBaseKey baseKey, string key)
        {
            using (RegistryKey rk = Root(baseKey).OpenSubKey(key))
            {
                if (rk == null)
                {
                    // An empty array lets callers such as the device loader's recursive copy loop
                    // without a null check.
                    return new string[0];
                }
                return rk.GetSubKeyNames();
            }
        }

        public override string[] GetValueNames(RegBaseKey baseKey, string key)
        {
            using (RegistryKey rk = Root(baseKey).OpenSubKey(key))
            {
                if (rk == null)
                {
                    return new string[0];
                }
                return rk.GetValueNames();
            }
        }

        public override void CreateKey(RegBaseKey baseKey, string key)
        {
            // CreateSubKey opens the key if it exists and creates every missing level otherwise;
            // Close frees the handle it returns.
            Root(baseKey).CreateSubKey(key).Close();
        }

        public override void DeleteKey(RegBaseKey baseKey, string key)
        {
            // Passing false makes a missing key a no-op rather than an exception, so deleting a
            // key already gone succeeds.
            Root(baseKey).DeleteSubKeyTree(key, false);
        }

        public override void SetValue(RegBaseKey baseKey, string key, string name, object data)
        {
            // CreateSubKey gives a writable key, making the path first if it is missing.
            using (RegistryKey rk = Root(baseKey).CreateSubKey(key))
            {
                rk.SetValue(name, data);
            }
        }

        public override void DeleteValue(RegBaseKey baseKey, string key, string name)
        {
            // The key is opened writable, since DeleteValue needs write access; a missing key
            // means nothing to delete.
            using (RegistryKey rk = Root(baseKey).OpenSubKey(key, true))
            {
                if (rk != null)
                {
                    rk.DeleteValue(name, false);
                }
            }
        }
    }
}
