/*
 * Names the groups that activity categories fall into. Each group has a LookupValue key, and every
 * group except None also has a colour attribute made of three components, each in the 0–255 range.
 */
namespace TomShane.Velratec
{
	enum ActivityCategoryGroup
	{
		/// <summary>
		/// None is 0, so it is the value of an unset field of this type, and it has no colour
		/// attribute.
		/// </summary>
		[LookupValue("ActivityGroup.None")]
		None = 0,
		/// <summary>
		/// Literals such as 080 and 014 are plain decimal in C#, which has no octal form, so 080 is
		/// eighty.
		/// </summary>
		[LookupValue("ActivityGroup.Walking")]
         [ActivityCategoryGroupColor(255, 127, 080)]
         Walking = 1,
		[LookupValue("ActivityGroup.Running")]
         [ActivityCategoryGroupColor(250, 128, 114)]
         Running = 2,
		[LookupValue("ActivityGroup.Cycling")]
         [ActivityCategoryGroupColor(144, 238, 144)]
         Cycling = 3,
		[LookupValue("ActivityGroup.Skiing")]
         [ActivityCategoryGroupColor(176, 224, 230)]
         Skiing = 4,
		[LookupValue("ActivityGroup.Swimming")]
         [ActivityCategoryGroupColor(176, 196, 222)]
         Swimming = 5,
		[LookupValue("ActivityGroup.Fitness")]
         [ActivityCategoryGroupColor(216, 191, 216)]
         Fitness = 6,
		[LookupValue("ActivityGroup.Transition")]
         [ActivityCategoryGroupColor(119, 136, 153)]
         Transition = 7,
		[LookupValue("ActivityGroup.Other")]
         [ActivityCategoryGroupColor(255, 201, 014)]
         Other = 8,
	}
}
