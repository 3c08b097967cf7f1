/*
 * Intensity scale from Rest (0) to Maximal (10), each value holding plain words in its LookupValue
 * rather than a dotted key.
 */
namespace TomShane.Velratec
{
	enum IntensityRating
	{
		[LookupValue("Rest")]
		Rest = 0,
		[LookupValue("Extremely Easy")]
		ExtremelyEasy = 1,
		[LookupValue("Very Easy")]
		VeryEasy = 2,
		[LookupValue("Easy")]
		Easy = 3,
		[LookupValue("Fairly Easy")]
		FairlyEasy = 4,
		[LookupValue("Moderate")]
		Moderate = 5,
		[LookupValue("Somewhat Hard")]
		SomewhatHard = 6,
		[LookupValue("Hard")]
		Hard = 7,
		[LookupValue("Very Hard")]
		VeryHard = 8,
		[LookupValue("Extremely Hard")]
		ExtremelyHard = 9,
		[LookupValue("Maximal")]
		Maximal = 10,
		/// <summary>
		/// None sits at 255, so an unset value is Rest, not None.
		/// </summary>
		[LookupValue("(None)")]
		None = 255
	}
}
