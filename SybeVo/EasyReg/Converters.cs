/*
 * Converts each registry value between the program's type and the data stored for it. ToValue
 * turns what a facade read into the program's value, and gives a default when the data is null
 * because the value is missing; ToData turns the program's value back into data to store. The
 * plain converters are shared single instances from GetInstance, made on first use. The Defined
 * variants carry a default, or a pair of stored numbers, chosen by the caller.
 */
using System;

namespace SybeVo.Win32.EasyReg
{
    /// <summary>
    /// Converts a value between the program's type and the data the registry holds. ToValue is
    /// given null for a missing value.
    /// </summary>
    public abstract class RegValueConverter
    {
        public abstract object ToValue(object data);
        public abstract object ToData(object value);
    }

    //====================================================================
    // DWORD
    //====================================================================
    public class DwordConverter : RegValueConverter
    {
        /// <summary>
        /// Made on the first GetInstance call and returned by every later one.
        /// </summary>
        private static DwordConverter instance;

        public static DwordConverter GetInstance()
        {
            if (instance == null)
            {
                instance = new DwordConverter();
            }
            return instance;
        }

        /// <summary>
        /// What ToValue gives for missing data; subclasses override it to give their own default.
        /// </summary>
        protected virtual int DefaultValue
        {
            get { return 0; }
        }

        public override object ToValue(object data)
        {
            if (data == null)
            {
                return DefaultValue;
            }
            // Data arrives boxed from either facade, so it is converted rather than cast.
            return Convert.ToInt32(data);
        }

        public override object ToData(object value)
        {
            return Convert.ToInt32(value);
        }
    }

    public class DefinedDwordConverter : DwordConverter
    {
        private int defaultValue;

        public DefinedDwordConverter(int defaultValue)
        {
            this.defaultValue = defaultValue;
        }

        /// <summary>
        /// Example: new DefinedDwordConverter(5).ToValue(null) gives 5, where DwordConverter gives
        /// 0.
        /// </summary>
        protected override int DefaultValue
        {
            get { return defaultValue; }
        }
    }

    //====================================================================
    // 文字列
    //====================================================================
    public class StringConverter : RegValueConverter
    {
        private static StringConverter instance;

        public static StringConverter GetInstance()
        {
            if (instance == null)
            {
                instance = new StringConverter();
            }
            return instance;
        }

        /// <summary>
        /// A missing string reads as empty unless a DefinedStringConverter supplies another
        /// default.
        /// </summary>
        protected virtual string DefaultValue
        {
            get { return string.Empty; }
        }

        public override object ToValue(object data)
        {
            if (data == null)
            {
                return DefaultValue;
            }
            return Convert.ToString(data);
        }

        public override object ToData(object value)
        {
            return Convert.ToString(value);
        }
    }

    public class DefinedStringConverter : StringConverter
    {
        private string defaultValue;

        public DefinedStringConverter(string defaultValue)
        {
            this.defaultValue = defaultValue;
        }

        protected override string DefaultValue
        {
            get { return defaultValue; }
        }
    }

    //====================================================================
    // 複数行文字列
    //====================================================================
    public class DefinedMultiStringConverter : RegValueConverter
    {
        private string[] defaultValue;

        public DefinedMultiStringConverter(params string[] defaultValue)
        {
            this.defaultValue = defaultValue;
        }

        /// <summary>
        /// Missing data yields the very array given to the constructor; a constructor call with no
        /// arguments makes that an empty array.
        /// </summary>
        public override object ToValue(object data)
        {
            if (data == null)
            {
                return defaultValue;
            }
            // A cast, not a conversion: the data must already be a string array, as a multi-string
            // read from a facade is.
            return (string[])data;
        }

        public override object ToData(object value)
        {
            return (string[])value;
        }
    }

    //====================================================================
    // 真偽値
    //====================================================================
    /// <summary>
    /// Stores TrueValue for true and FalseValue for false, and reads TrueValue as true.
    /// </summary>
    public class DefinedBoolConverter : RegValueConverter
    {
        private int trueValue;
        private int falseValue;
        private bool defaultValue;

        public DefinedBoolConverter() : this(1, 0, false)
        {
        }

        public DefinedBoolConverter(int trueValue, int falseValue, bool defaultValue)
        {
            this.trueValue = trueValue;
            this.falseValue = falseValue;
            this.defaultValue = defaultValue;
        }

        /// <summary>
        /// Settable after construction, and a change applies to every later read and write; on the
        /// shared BoolConverter and NegativeBoolConverter instances, every value using them sees
        /// it.
        /// </summary>
        public int TrueValue
        {
            get { return trueValue; }
            set { trueValue = value; }
        }

        public int FalseValue
        {
            get { return falseValue; }
            set { falseValue = value; }
        }

        public override object ToValue(object data)
        {
            if (data == null)
            {
                return defaultValue;
            }
            // Only trueValue reads as true. With 1 and 0 a stored 2 reads as false;
            // NegativeBoolConverter reads 0 as true and 1 or any other number as false.
            return Convert.ToInt32(data) == trueValue;
        }

        public override object ToData(object value)
        {
            // Convert.ToBoolean takes the program's value, such as a CheckBox's Checked, and picks
            // one of the two stored numbers.
            if (Convert.ToBoolean(value))
            {
                return trueValue;
            }
            return falseValue;
        }
    }

    /// <summary>
    /// Stores 1 for true and 0 for false.
    /// </summary>
    public class BoolConverter : DefinedBoolConverter
    {
        private static BoolConverter instance;

        public static BoolConverter GetInstance()
        {
            if (instance == null)
            {
                instance = new BoolConverter();
            }
            return instance;
        }

        /// <summary>
        /// Private, so GetInstance is the only way to get one; a missing value reads as false.
        /// </summary>
        private BoolConverter() : base(1, 0, false)
        {
        }
    }

    /// <summary>
    /// Stores 0 for true and 1 for false.
    /// </summary>
    public class NegativeBoolConverter : DefinedBoolConverter
    {
        private static NegativeBoolConverter instance;

        public static NegativeBoolConverter GetInstance()
        {
            if (instance == null)
            {
                instance = new NegativeBoolConverter();
            }
            return instance;
        }

        /// <summary>
        /// A missing value also reads as false here, even though 0 is stored for true.
        /// </summary>
        private NegativeBoolConverter() : base(0, 1, false)
        {
        }
    }
}
