/*
 * Energy units labelled kcal and kJ through UnitsDisplayString; Kcal is 0 and so the default.
 */
namespace TomShane.Velratec
{
	enum EnergyUnits
	{
		[UnitsDisplayString("kcal")]
		Kcal = 0,
		[UnitsDisplayString("kJ")]
		Kj = 1
	}
}
