/*
 * Equipment check kinds. None is 255, so an unset value is Distance (0), and Enum.GetValues lists
 * None last even though it is declared first.
 */
namespace TomShane.Velratec
{
	enum EquipmentCheckType
	{
		[LookupValue("EquipmentCheckType.None")]
		None = 255,
		[LookupValue("EquipmentCheckType.Distance")]
		Distance = 0,
		[LookupValue("EquipmentCheckType.Hours")]
		Hours = 1,
		[LookupValue("EquipmentCheckType.Months")]
		Months = 2,
		[LookupValue("EquipmentCheckType.Uses")]
		Uses = 3
	}
}
