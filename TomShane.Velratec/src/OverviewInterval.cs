/*
 * Ways an overview groups activities, each with a LookupValue key.
 */
namespace TomShane.Velratec
{
	enum OverviewInterval
	{
		/// <summary>
		/// Day to Year (0–3) name calendar spans; Region to Project (4–9) name activity properties,
		/// such as the IntensityRating enum.
		/// </summary>
		[LookupValue("OverviewInterval.Day")]
		Day = 0,
		[LookupValue("OverviewInterval.Week")]
		Week = 1,
		[LookupValue("OverviewInterval.Month")]
		Month = 2,
		[LookupValue("OverviewInterval.Year")]
		Year = 3,
		[LookupValue("OverviewInterval.Region")]
		Region = 4,
		[LookupValue("OverviewInterval.Category")]
		Category = 5,
		[LookupValue("OverviewInterval.Event")]
		Event = 6,
		[LookupValue("OverviewInterval.Conditions")]
		Conditions = 7,
		[LookupValue("OverviewInterval.IntensityRating")]
		IntensityRating = 8,
		[LookupValue("OverviewInterval.Project")]
		Project = 9
	}
}
