/*
 * Record kinds with LookupValue labels; the values are not in declaration order, and None is
 * marked SkipLookup.
 */
namespace TomShane.Velratec
{
	enum RecordCriteria
	{
		/// <summary>
		/// Enum.GetValues sorts by unsigned magnitude, so -1 comes last and MovingTime (6) comes
		/// after HighestClimb (5).
		/// </summary>
		[SkipLookup]
		None = -1,
		[LookupValue("Distance")]
		Distance = 0,
		[LookupValue("Total Time")]
		TotalTime = 1,
		[LookupValue("Moving Time")]
		MovingTime = 6,
		[LookupValue("Elevation Gain")]
		ElevationGain = 2,
		[LookupValue("Longest Distance")]
		LongestDistance = 3,
		[LookupValue("Longest Time")]
		LongestTime = 4,
		[LookupValue("Longest Moving Time")]
		LongestMovingTime = 7,
		[LookupValue("Highest Climb")]
		HighestClimb = 5
	}
}
