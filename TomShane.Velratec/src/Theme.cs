/*
 * Themes; Default and Dark use dotted LookupValue keys, while Silver, Blue and Black use plain
 * names.
 */
namespace TomShane.Velratec
{
	enum Theme
	{
		[LookupValue("Theme.Default")]
		Default = 0,
		[LookupValue("Theme.Dark")]
		Dark = 1,
		[LookupValue("Silver")]
		Silver = 2,
		[LookupValue("Blue")]
		Blue = 3,
		[LookupValue("Black")]
		Black = 4
	}
}
