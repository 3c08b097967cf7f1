/*
 * Lists weather and place conditions for an activity, each with a LookupValue key.
 */
namespace TomShane.Velratec
{
	enum ActivityConditions
	{
		[LookupValue("ActivityConditions.None")]
		None = 0,
		[LookupValue("ActivityConditions.Clear")]
		Clear = 1,
		[LookupValue("ActivityConditions.Cloudy")]
		Cloudy = 2,
		[LookupValue("ActivityConditions.Flurries")]
		Flurries = 3,
		[LookupValue("ActivityConditions.Fog")]
		Fog = 4,
		[LookupValue("ActivityConditions.Hazy")]
		Hazy = 5,
		[LookupValue("ActivityConditions.Rain")]
		Rain = 6,
		[LookupValue("ActivityConditions.Sleet")]
		Sleet = 7,
		[LookupValue("ActivityConditions.Snow")]
		Snow = 8,
		[LookupValue("ActivityConditions.Sunny")]
		Sunny = 9,
		[LookupValue("ActivityConditions.Thunderstorms")]
		Thunderstorms = 10,
		/// <summary>
		/// Indoors and Other sit at 254 and 255, apart from the run 1–10, which leaves 11–253
		/// unused; every value fits in a byte.
		/// </summary>
		[LookupValue("ActivityConditions.Indoors")]
		Indoors = 254,
		[LookupValue("ActivityConditions.Other")]
		Other = 255
	}
}
