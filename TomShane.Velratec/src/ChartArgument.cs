/*
 * Chart argument choices; Distance is 0 here but 8 in ChartData, so casts between the two
 * mismatch.
 */
namespace TomShane.Velratec
{
	enum ChartArgument
	{
		[LookupValue("ChartArgument.Distance")]
		Distance = 0,
		[LookupValue("ChartArgument.Time")]
		Time = 1
	}
}
