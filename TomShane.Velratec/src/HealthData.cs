/*
 * Health measurements numbered 0–13, without LookupValue keys; Weight is 0 and so the default.
 */
namespace TomShane.Velratec
{
	enum HealthData
	{
		Weight = 0,
		BodyMassIndex = 1,
		HeartRate = 2,
		BloodPressure = 3,
		Metabolism = 4,
		Sleep = 5,
		MuscleMass = 6,
		BoneMass = 7,
		BodyWater = 8,
		SkinFold = 9,
		BodyFat = 10,
		VisceralFat = 11,
		PhysiqueRating = 12,
		MetabolicAge = 13
	}
}
