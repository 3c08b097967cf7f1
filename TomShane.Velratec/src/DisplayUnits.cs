/*
 * Unit systems for display, each with a LookupValue key; Metric is 0 and so the default.
 */
namespace TomShane.Velratec
{
	enum DisplayUnits
	{
		[LookupValue("DisplayUnits.Metric")]
		Metric = 0,
		[LookupValue("DisplayUnits.Statute")]
		Statute = 1,
		[LookupValue("DisplayUnits.British")]
		British = 2,
		[LookupValue("DisplayUnits.Custom")]
		Custom = 3
	}
}
