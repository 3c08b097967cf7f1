namespace TomShane.Velratec
{
	/// <summary>
	/// Defines processor mode
	/// </summary>
	enum TrackProcessorMode
	{
		OptionsValues, ActivityValues
	}

	/// <summary>
	/// Defines the target of units conversion.
	/// </summary>
	enum UnitsConverterTarget
	{
		/// <summary>
		/// Base is an alias of Value, not a separate member, so the two compare equal.
		/// </summary>
		Value, Zone, Percent, Extra, Base = Value
	}
}
