using System;
using System.Collections;

namespace SybeVo.Win32.EasyReg
{
    /// <summary>
    /// The values a form edits, each under a key of the form's own with its startup default.
    /// </summary>
    public class RegValueCollection
    {
        private Hashtable values = new Hashtable();
        private Hashtable defaults = new Hashtable();

        public void Add(string key, RegBranch value, object defaultValue)
        {
            values.Add(key, value);
            defaults.Add(key, defaultValue);
        }

        public RegistryValue this[string key]
        {
            get { return (RegistryValue)values[key]; }
        }

        public void Clear()
        {
            values.Clear();
            defaults.Clear();
        }

        /// <summary>
        /// Sets each value to its default and writes it.
        /// </summary>
        public void WriteDefault()
        {
            foreach (string key in values.Keys)
            {
                RegistryValue value = (RegistryValue)values[key];
                value.Value = defaults[key];
                if (!value.Write())
                {
                    throw new InvalidOperationException(key);
                }
            }
        }
    }
}
