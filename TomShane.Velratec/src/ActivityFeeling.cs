/*
 * Rates how an activity felt, from Bad (1) to Excellent (5), with None as 0 and so the default.
 */
namespace TomShane.Velratec
{
	enum ActivityFeeling
	{
		[LookupValue("ActivityFeeling.None")]
		None = 0,
		[LookupValue("ActivityFeeling.Bad")]
		Bad = 1,
		[LookupValue("ActivityFeeling.CouldBeBetter")]
		CouldBeBetter = 2,
		[LookupValue("ActivityFeeling.Average")]
		Average = 3,
		[LookupValue("ActivityFeeling.Good")]
		Good = 4,
		[LookupValue("ActivityFeeling.Excellent")]
		Excellent = 5
	}
}
