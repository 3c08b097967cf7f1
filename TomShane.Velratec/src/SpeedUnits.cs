/*
 * Speed units with display labels; the first four also have LookupValue keys.
 */
namespace TomShane.Velratec
{
	enum SpeedUnits
	{
		[LookupValue("SpeedUnits.MetersPerSecond")]
		[UnitsDisplayString("m/s")]
		Ms = 0,
		[LookupValue("SpeedUnits.FeetPerSecond")]
		[UnitsDisplayString("ft/s")]
		Fts = 1,
		[LookupValue("SpeedUnits.KilometersPerHour")]
		[UnitsDisplayString("km/h")]
		Kmh = 2,
		[LookupValue("SpeedUnits.MilesPerHour")]
		[UnitsDisplayString("mph")]
		Mph = 3,

		/// <summary>
		/// Tkm, Tmi and Zone are marked SkipLookup; Tkm and Tmi are labelled as minutes per
		/// distance.
		/// </summary>
		[SkipLookup]
		[UnitsDisplayString("min/km")]
		Tkm = 4,
		[SkipLookup]
		[UnitsDisplayString("min/mi")]
		Tmi = 5,
        [SkipLookup]
		[UnitsDisplayString("z")]
        Zone = 6
	}
}
