using System;

namespace SybeVo.Win32.EasyReg
{
    /// <summary>
    /// What an accessor needs of a registry source or target: the real registry or a .reg file.
    /// A state is Create where the key or value is there, Delete where the source records its
    /// deletion, and None where it says nothing of it.
    /// </summary>
    public abstract class RegFacade
    {
        public abstract RegCommandOperation KeyState(RegBaseKey baseKey, string key);
        public abstract RegCommandOperation ValueState(RegBaseKey baseKey, string key, string name);
        public abstract object GetValue(RegBaseKey baseKey, string key, string name);
        public abstract string[] GetSubKeyNames(RegBaseKey baseKey, string key);
        public abstract string[] GetValueNames(RegBaseKey baseKey, string key);
        public abstract void CreateKey(RegBaseKey baseKey, string key);
        public abstract void DeleteKey(RegBaseKey baseKey, string key);
        public abstract void SetValue(RegBaseKey baseKey, string key, string name, object data);
        public abstract void DeleteValue(RegBaseKey baseKey, string key, string name);
    }
}
