/*
 * Four chart drawing styles with LookupValue keys; Line is 0 and so the default.
 */
namespace TomShane.Velratec
{
	enum ChartType
	{
		[LookupValue("ChartType.Line")]
		Line = 0,
		[LookupValue("ChartType.Spline")]
		Spline = 1,
		[LookupValue("ChartType.Bars")]
		Bars = 2,
		[LookupValue("ChartType.Area")]
		Area = 3
	}
}
