/*
 * Breakdown keys; only Intensity has a LookupValue, which holds "Intensity Rating".
 */
namespace TomShane.Velratec
{
	enum OverviewSummaryBreakdown
	{
		Region = 0,
		Category = 1,
		Event = 2,
		Feeling = 3,
		Conditions = 4,
		[LookupValue("Intensity Rating")]
		Intensity = 5
	}
}
