/*
 * Date ranges an overview can cover, each with a LookupValue key; Everything is 0 and so the
 * default.
 */
namespace TomShane.Velratec
{
	enum OverviewPeriod
	{
		[LookupValue("OverviewPeriod.Everything")]
		Everything = 0,
		/// <summary>
		/// ThisWeek to LastYear (1–6) name calendar periods, Last7Days to Last365Days (7–9) name
		/// day counts back, and Custom is 10.
		/// </summary>
		[LookupValue("OverviewPeriod.ThisWeek")]
		ThisWeek = 1,
		[LookupValue("OverviewPeriod.LastWeek")]
		LastWeek = 2,
		[LookupValue("OverviewPeriod.ThisMonth")]
		ThisMonth = 3,
		[LookupValue("OverviewPeriod.LastMonth")]
		LastMonth = 4,
		[LookupValue("OverviewPeriod.ThisYear")]
		ThisYear = 5,
		[LookupValue("OverviewPeriod.LastYear")]
		LastYear = 6,
		[LookupValue("OverviewPeriod.Last7Days")]
		Last7Days = 7,
		[LookupValue("OverviewPeriod.Last30Days")]
		Last30Days = 8,
		[LookupValue("OverviewPeriod.Last365Days")]
		Last365Days = 9,
		[LookupValue("OverviewPeriod.Custom")]
		Custom = 10,
	}
}
