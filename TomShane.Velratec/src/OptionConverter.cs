/*
 * Stores option values as strings: non-null values are formatted with Option.ValueFormat when
 * written, and stored values come back unchanged when read.
 */
using System;

using DevExpress.Xpo.Metadata;
using TomShane.Velratec.Model;
using TomShane.Velratec;

namespace TomShane.Velratec
{
    class OptionConverter : ValueConverter
    {
        public override Type StorageType => typeof(string);
        public override object ConvertToStorageType(object value) =>
            value == null ? null : Convert.ToString(value, Option.ValueFormat);
        public override object ConvertFromStorageType(object value) => value;
    }
}
