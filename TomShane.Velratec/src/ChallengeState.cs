/*
 * States a challenge can be in, each with a LookupValue key; NotStarted is 0 and so the default.
 */
namespace TomShane.Velratec
{
	enum ChallengeState
	{
		[LookupValue("ChallengeState.NotStarted")]
		NotStarted = 0,
		[LookupValue("ChallengeState.InProgress")]
		InProgress = 1,
		[LookupValue("ChallengeState.Completed")]
		Completed = 2,
		[LookupValue("ChallengeState.Failed")]
		Failed = 3
	}
}
