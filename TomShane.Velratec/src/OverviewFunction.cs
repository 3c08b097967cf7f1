/*
 * How overview values are combined, each with a LookupValue key; the order matches FunctionType's
 * Sum, Avg, Min, Max.
 */
namespace TomShane.Velratec
{
	enum OverviewFunction
	{
		[LookupValue("OverviewFunction.Total")]
		Total = 0,
		[LookupValue("OverviewFunction.Average")]
		Average = 1,
		[LookupValue("OverviewFunction.Minimum")]
		Minimum = 2,
		[LookupValue("OverviewFunction.Maximum")]
		Maximum = 3
	}
}
