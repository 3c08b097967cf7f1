/*
 * Gradient units labelled "%" and "z" through UnitsDisplayString; Pct is the default.
 */
namespace TomShane.Velratec
{
	enum GradientUnits
	{
		[UnitsDisplayString("%")]
		Pct = 0,
		[UnitsDisplayString("z")]
        Zone = 1
	}
}
