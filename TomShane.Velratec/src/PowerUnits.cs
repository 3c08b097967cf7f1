/*
 * Power units labelled "W", "%" and "z" through UnitsDisplayString; W is the default.
 */
namespace TomShane.Velratec
{
	enum PowerUnits
	{
		[UnitsDisplayString("W")]
		W = 0,
		[UnitsDisplayString("%")]
		Ftp = 1,
        [UnitsDisplayString("z")]
        Zone = 2
	}
}
