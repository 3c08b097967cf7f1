/*
 * Three field-only attributes. LookupKeyAttribute stores an arbitrary key object.
 * LookupValueAttribute stores a key into Global.Enums and returns the localized text on every
 * read. SkipLookupAttribute carries a flag that is true by default, so [SkipLookup] alone sets it
 * and SkipLookup(false) clears it.
 */
using System;

namespace TomShane.Velratec
{
    [global::System.AttributeUsage(global::System.AttributeTargets.Field)]
    class LookupKeyAttribute : Attribute
    {
        object key;
        public object Key { get { return key; } }

        public LookupKeyAttribute(object key)
        {
            this.key = key;
        }
    }

    [global::System.AttributeUsage(global::System.AttributeTargets.Field)]
    class LookupValueAttribute : Attribute
    {
        string value;
        public string Value { get { return Global.Enums[this.value]; } }

        public LookupValueAttribute(string value)
        {
            this.value = value;
        }
    }


    [global::System.AttributeUsage(global::System.AttributeTargets.Field)]
    class SkipLookupAttribute : Attribute
    {
        bool skip = true;
        public bool Skip { get { return skip; } }

        public SkipLookupAttribute(){}

        public SkipLookupAttribute(bool skip)
        {
            this.skip = skip;
        }
    }
}
