/*
 * Time basis, Utc (0, the default) or Local, with no attributes.
 */
namespace TomShane.Velratec
{
	enum TimeUnits
	{
		Utc = 0,
		Local = 1
	}
}
