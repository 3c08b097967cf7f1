/*
 * Length units with LookupValue keys and display labels; Cm has neither and is marked SkipLookup.
 */
namespace TomShane.Velratec
{
	enum LengthUnits
	{
		[LookupValue("LengthUnits.Meters")]
		[UnitsDisplayString("m")]
		M = 0,
		[LookupValue("LengthUnits.Feet")]
		[UnitsDisplayString("ft")]
		Ft = 1,
		[LookupValue("LengthUnits.Kilometers")]
		[UnitsDisplayString("km")]
		Km = 2,
		[LookupValue("LengthUnits.Miles")]
		[UnitsDisplayString("mi")]
		Mi = 3,
		[SkipLookup]
		Cm = 4
	}
}
