/*
 * Cadence units, each carrying its short label in UnitsDisplayString.
 */
namespace TomShane.Velratec
{
	enum CadenceUnits
	{
		[UnitsDisplayString("rpm")]
		Rpm = 0,
		[UnitsDisplayString("z")]
        Zone = 1
	}
}
