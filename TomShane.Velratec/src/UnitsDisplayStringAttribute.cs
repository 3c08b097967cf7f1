/*
 * Field-only attribute storing a units display string and returning it exactly as given, with no
 * localization lookup.
 */
using System;

namespace TomShane.Velratec
{
    [global::System.AttributeUsage(global::System.AttributeTargets.Field)]
    class UnitsDisplayStringAttribute : Attribute
    {
        string displayString = "";
        public string DisplayString { get { return displayString; } }

        public UnitsDisplayStringAttribute(string displayString)
        {
            this.displayString = displayString;
        }
    }
}
