/*
 * Lists the purposes an activity can be logged under, each with a LookupValue key.
 */
namespace TomShane.Velratec
{
	enum ActivityEvent
	{
		[LookupValue("ActivityEvent.None")]
		None = 0,
		[LookupValue("ActivityEvent.Fitness")]
		Fitness = 1,
		[LookupValue("ActivityEvent.Geocaching")]
		Geocaching = 2,
		[LookupValue("ActivityEvent.Race")]
		Race = 3,
		[LookupValue("ActivityEvent.Recreation")]
		Recreation = 4,
		[LookupValue("ActivityEvent.Recovery")]
		Recovery = 5,
		[LookupValue("ActivityEvent.Touring")]
		Touring = 6,
		[LookupValue("ActivityEvent.Training")]
		Training = 7,
		[LookupValue("ActivityEvent.Transportation")]
		Transportation = 8,
		[LookupValue("ActivityEvent.Exploring")]
		Exploring = 9,
		/// <summary>
		/// WarmUp is declared before CoolDown but has the higher value, so Enum.GetValues, which
		/// sorts by value, returns CoolDown first.
		/// </summary>
		[LookupValue("ActivityEvent.WarmUp")]
		WarmUp = 11,
		[LookupValue("ActivityEvent.CoolDown")]
		CoolDown = 10,
		[LookupValue("ActivityEvent.Other")]
		Other = 255
	}
}
