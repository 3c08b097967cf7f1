/*
 * Display-name attribute whose constructor argument is a key; DisplayName looks the localized text
 * up in Global.Fields on every read.
 */
using System.ComponentModel;

namespace TomShane.Velratec
{
    class LocalizableDisplayNameAttribute : DisplayNameAttribute {
        public LocalizableDisplayNameAttribute(string displayName) : base(displayName) { }

        public override string DisplayName
        {
            get
            {
                string key = this.DisplayNameValue;
                return Global.Fields[key];
            }
        }
    }
}
