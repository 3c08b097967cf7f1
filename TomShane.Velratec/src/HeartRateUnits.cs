/*
 * Heart rate units labelled "bpm", "%" and "z" through UnitsDisplayString; Bpm is the default.
 */
namespace TomShane.Velratec
{
	enum HeartRateUnits
	{
		[UnitsDisplayString("bpm")]
		Bpm = 0,
		[UnitsDisplayString("%")]
		Hrr = 1,
        [UnitsDisplayString("z")]
        Zone = 2
    }
}
