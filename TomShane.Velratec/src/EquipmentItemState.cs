/*
 * Equipment states with LookupValue keys; Active is 0 and so the default.
 */
namespace TomShane.Velratec
{
	enum EquipmentItemState
	{
		[LookupValue("EquipmentItemState.Active")]
		Active = 0,
		[LookupValue("EquipmentItemState.Warning")]
		Warning = 1,
		[LookupValue("EquipmentItemState.Retired")]
		Retired = 2
	}
}
