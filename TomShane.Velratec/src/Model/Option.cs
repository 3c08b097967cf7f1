/*
 * Stores one persisted key/value setting, optionally tied to a project, with the value passed
 * through OptionConverter into a column of at most 256 characters. The typed readers convert with
 * a fixed culture, so parsing does not follow the user's locale, and they return the caller's
 * default when the value is null.
 */
using System;
using System.Globalization;
using DevExpress.Xpo;

namespace TomShane.Velratec.Model
{
    [Persistent("Options")]
    sealed class Option : BaseObject
    {
        /// <summary>
        /// A fixed en-GB culture, so "1.5" always reads as 1.5 whatever the machine's regional
        /// settings are.
        /// </summary>
        public static CultureInfo ValueFormat { get { return valueFormat; } }
        static CultureInfo valueFormat = new CultureInfo("en-gb");

        Project project;
        string key;
        object value;

        [Association("Project-Option")]
        public Project Project { get { return project; } set { SetPropertyValue("Project", ref project, value); } }

        [Size(64)]
        public string Key { get { return key; } set { SetPropertyValue("Key", ref key, value); } }

        [ValueConverter(typeof(OptionConverter)), Size(256)]
        public object Value { get { return value; } set { SetPropertyValue("Value", ref this.value, value); } }

        public Option() : base() { }
        public Option(Session session) : base(session) { }


        /// <summary>
        /// Converts without the fixed culture. A null value gives def.
        /// </summary>
        public string ToString(string def = "") { return value == null ? def : Convert.ToString(value); }
        public bool ToBool(bool def = false) { return value == null ? def : Convert.ToBoolean(value, valueFormat); }
        public byte ToByte(byte def = 0) { return value == null ? def : Convert.ToByte(value, valueFormat); }
        /// <summary>
        /// The only reader that swallows conversion errors. A stored "abc" or an out-of-range
        /// number makes ToInt(5) return 5, while the other readers throw.
        /// </summary>
        public int ToInt(int def = 0) { var i = def; try { if (value != null) i = Convert.ToInt32(value, valueFormat); } catch { } return i; }
        public long ToLong(long def = 0) { return value == null ? def : Convert.ToInt64(value, valueFormat); }
        public double ToDouble(double def = 0) { return value == null ? def : Convert.ToDouble(value, valueFormat); }
        /// <summary>
        /// Has no default parameter, so callers must pass their own fallback date.
        /// </summary>
        public DateTime ToDateTime(DateTime def) { return value == null ? def : Convert.ToDateTime(value, valueFormat); }
    }
}
