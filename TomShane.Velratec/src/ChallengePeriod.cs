/*
 * Spans a challenge can cover (Week, Month, Year or Custom), each with a LookupValue key.
 */
namespace TomShane.Velratec
{
	enum ChallengePeriod
	{
		[LookupValue("ChallengePeriod.Week")]
		Week = 0,
		[LookupValue("ChallengePeriod.Month")]
		Month = 1,
		[LookupValue("ChallengePeriod.Year")]
		Year = 2,
		[LookupValue("ChallengePeriod.Custom")]
		Custom = 3
	}
}
