/*
 * Groups activity properties into eight categories numbered 0–7, each with a LookupValue key.
 */
namespace TomShane.Velratec
{
	enum ActivityPropertyCategory
	{
		[LookupValue("ActivityPropertyCategory.Overall")]
		Overall = 0,
		[LookupValue("ActivityPropertyCategory.Time")]
		Time = 1,
		[LookupValue("ActivityPropertyCategory.Speed")]
		Speed = 2,
		[LookupValue("ActivityPropertyCategory.Elevation")]
		Elevation = 3,
		[LookupValue("ActivityPropertyCategory.Gradient")]
		Gradient = 4,
		/// <summary>
		/// These numbers differ from OverviewSummaryCategory, where None takes 0: HeartRate is 5
		/// here and 6 there, so a cast between the two mismatches.
		/// </summary>
		[LookupValue("ActivityPropertyCategory.HeartRate")]
		HeartRate = 5,
		[LookupValue("ActivityPropertyCategory.Performance")]
		Performance = 6,
		[LookupValue("ActivityPropertyCategory.Temperature")]
		Temperature = 7
	}
}
