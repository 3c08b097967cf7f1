/*
 * What a challenge measures, each with a LookupValue key; Time is 0 and so the default.
 */
namespace TomShane.Velratec
{
	enum ChallengeType
	{
		[LookupValue("ChallengeType.Time")]
		Time = 0,
		[LookupValue("ChallengeType.Distance")]
		Distance = 1,
		[LookupValue("ChallengeType.ElevationGain")]
		ElevationGain = 2,
		[LookupValue("ChallengeType.EnergyBurned")]
		EnergyBurned = 3,
		[LookupValue("ChallengeType.Frequency")]
		Frequency = 4
	}
}
