/*
 * Languages whose LookupKey holds an ISO 639-1 code and whose LookupValue holds the language's own
 * name.
 */
namespace TomShane.Velratec
{
	enum Language
	{
		[LookupKey("en")]
		[LookupValue("English")]
		English = 0,
		[LookupKey("cs")]
		[LookupValue("Česky")]
		Czech = 1
	}
}
