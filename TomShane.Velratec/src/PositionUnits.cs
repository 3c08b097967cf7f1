/*
 * Position display formats with LookupValue keys; Decimal is 0 and so the default.
 */
namespace TomShane.Velratec
{
	enum PositionUnits
	{
		[LookupValue("PositionUnits.DecimalDegrees")]
		Decimal = 0,
		[LookupValue("PositionUnits.DMS")]
		Degrees = 1
	}
}
