/*
 * Summary categories with None at 0, so each one shares its name with ActivityPropertyCategory but
 * sits one higher.
 */
namespace TomShane.Velratec
{
	enum OverviewSummaryCategory
	{
		None = 0,
		Overall = 1,
		Time = 2,
		Speed = 3,
		Elevation = 4,
		Gradient = 5,
		[LookupValue("Heart Rate")]
		HeartRate = 6,
		Performance = 7,
		Temperature = 8
	}
}
