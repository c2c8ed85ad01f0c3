using System;

namespace SybeVo.Win32.EasyReg
{
    /// <summary>
    /// A registry value: the leaf kind of branch. Its data is read through its branch's accessor
    /// when it is made, and converted by its converter both ways.
    /// </summary>
    public class RegistryValue : RegBranch
    {
        private RegValueConverter valueConverter;
        private bool deletable;
        private object data;

        //====================================================================
        // コンストラクタ
        //====================================================================
        public RegistryValue(RegBranch branch, string name, RegValueConverter converter)
            : this(branch, name, converter, false)
        {
        }

        /// <summary>
        /// deletable marks a value that can be deleted or may be missing: when it is missing on
        /// read, it is recorded as deleted.
        /// </summary>
        public RegistryValue(RegBranch branch, string name, RegValueConverter converter, bool deletable)
            : base(branch, name)
        {
            this.valueConverter = converter;
            this.deletable = deletable;

            Read(this);
        }

        //====================================================================
        // プロパティ
        //====================================================================
        /// <summary>
        /// A value lives in its branch's key.
        /// </summary>
        public override string Key
        {
            get { return Parent.Key; }
        }

        public RegValueConverter ValueConverter
        {
            get { return valueConverter; }
        }

        public bool Deletable
        {
            get { return deletable; }
        }

        public object Value
        {
            get { return valueConverter.ToValue(data); }
            set { data = valueConverter.ToData(value); }
        }

        /// <summary>
        /// The data as the registry holds it, or null when the value is missing.
        /// </summary>
        internal object Data
        {
            get { return data; }
            set { data = value; }
        }

        //====================================================================
        // 読み書き
        //====================================================================
        public bool Write()
        {
            Command = RegCommandOperation.Create;
            try
            {
                TreeAccessor.WriteValue(this);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool Delete()
        {
            Command = RegCommandOperation.Delete;
            try
            {
                TreeAccessor.DeleteValue(this);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
