/*
 * Zone kinds for charts, with no LookupValue keys; Auto sits apart at 255.
 */
namespace TomShane.Velratec
{
	enum ChartZones
	{
		None = 0,
		Speed = 1,
		Gradient = 2,
		HeartRate = 3,
        Cadence = 4,
        Power = 5,
		Auto = 255
	}
}
