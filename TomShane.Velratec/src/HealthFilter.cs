/*
 * Time windows for health data, from All (0) through Year (5).
 */
namespace TomShane.Velratec
{
	enum HealthFilter
	{
		All = 0,
		Week = 1,
		Month = 2,
		ThreeMonths = 3,
		SixMonths = 4,
		Year = 5
	}
}
