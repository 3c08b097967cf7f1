/*
 * Two gender values with LookupValue keys; Male is 0 and so the default.
 */
namespace TomShane.Velratec
{
	enum Gender
	{
		[LookupValue("Gender.Male")]
		Male = 0,
		[LookupValue("Gender.Female")]
		Female = 1
	}
}
