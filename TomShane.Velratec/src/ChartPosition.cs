/*
 * Two chart positions with LookupValue keys; Left is 0 and so the default.
 */
namespace TomShane.Velratec
{
	enum ChartPosition
	{
		[LookupValue("ChartPosition.Left")]
		Left = 0,
		[LookupValue("ChartPosition.Right")]
		Right = 1
	}
}
