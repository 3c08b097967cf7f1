using System.Collections.Generic;

namespace TomShane.Velratec
{
	/// <summary>
	/// One entry of a look-up edit: the value it stands for (Key) and the text shown (Value).
	/// </summary>
	class Lookup
	{
		public object Key { get; private set; }
		public string Value { get; private set; }

		public Lookup(object key, string value)
		{
			this.Key = key;
			this.Value = value;
		}
	}

	/// <summary>
	/// Keeps entries in insertion order; duplicate keys are not rejected.
	/// </summary>
	class LookupList : List<Lookup>
	{
	}
}
