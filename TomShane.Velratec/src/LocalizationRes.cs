/*
 * Declares the zone kinds and the weight units. Each member carries a LookupValue key string.
 */
namespace TomShane.Velratec
{
	#region EnumsLocalization
	using DevExpress.Utils;

	#region ZoneType
	internal enum ZoneType {
		[LookupValue("ZoneType.Speed")]
		Speed,
		[LookupValue("ZoneType.Gradient")]
		Gradient,
		[LookupValue("ZoneType.HeartRate")]
		HeartRate,
		[LookupValue("ZoneType.Cadence")]
		Cadence,
		[LookupValue("ZoneType.Power")]
		Power
	}
	#endregion
	#region WeightUnits
	/// <summary>
	/// Each weight unit also carries a UnitsDisplayString with its short label, "kg" or "lbs".
	/// </summary>
	internal enum WeightUnits {
		[LookupValue("WeightUnits.Kilograms")]
		[UnitsDisplayString("kg")]
		Kg,
		[LookupValue("WeightUnits.Pounds")]
		[UnitsDisplayString("lbs")]
		Lbs
	}
	#endregion
	#endregion
}
