/*
 * Three chart aggregations; unlike OverviewFunction, Average is 0 here rather than 1.
 */
namespace TomShane.Velratec
{
	enum ChartFunction
	{
		[LookupValue("ChartFunction.Average")]
		Average = 0,
		[LookupValue("ChartFunction.Minimum")]
		Minimum = 1,
		[LookupValue("ChartFunction.Maximum")]
		Maximum = 2
	}
}
