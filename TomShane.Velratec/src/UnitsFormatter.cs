using System;

namespace TomShane.Velratec
{
    internal class UnitsFormatter : global::System.IFormatProvider, System.ICustomFormatter
    {
        private bool convertValue;
        protected virtual bool ConvertValue
        {
            get { return convertValue; }
        }

        protected virtual bool DisplayUnits
        {
            get { return displayUnits; }
        }

        /// <summary>
        /// Chains to the two-flag constructor with no conversion and units displayed.
        /// </summary>
        public UnitsFormatter() :
            this(false, true)
        { }

        public UnitsFormatter(bool convertValue) :
            this(convertValue, true)
        { }

        private bool displayUnits = true;
        public UnitsFormatter(bool convertValue, bool displayUnits)
        {
            this.convertValue = convertValue;
            this.displayUnits = displayUnits;
        }

        public virtual object GetFormat(Type formatType)
        {
            // Returning itself for ICustomFormatter lets string.Format pass each argument to
            // Format; any other requested type gets null, so the caller uses its default
            // formatting.
            if (formatType == typeof(global::System.ICustomFormatter)) { return this; }
            return null;
        }

        public virtual string Format(string format, object arg, System.IFormatProvider formatProvider)
        {
            // A null argument gives null; any other argument gives its own ToString result,
            // without reading the format string or provider.
            if (arg == null) { return null; }
            return arg.ToString();
        }
    }
}
