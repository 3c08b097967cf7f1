/*
 * Quantities an overview can report, each with a LookupValue key. Each also carries marker
 * attributes OverviewSum, OverviewAvg, OverviewMax and OverviewMin, whose names match the
 * OverviewFunction members Total, Average, Maximum and Minimum. The order of markers on a member
 * has no effect: ElevationGain lists OverviewSum first yet carries the same four markers as
 * Distance.
 */
namespace TomShane.Velratec
{
	enum OverviewQuantity
	{
		[LookupValue("OverviewQuantity.Distance")]
		[OverviewAvg][OverviewSum][OverviewMax][OverviewMin]
		Distance = 0,
		[LookupValue("OverviewQuantity.Time")]
		[OverviewAvg][OverviewSum][OverviewMax][OverviewMin]
		Time = 1,
		[LookupValue("OverviewQuantity.MovingTime")]
		[OverviewAvg][OverviewSum][OverviewMax][OverviewMin]
		MovingTime = 2,
		/// <summary>
		/// Speed, Cadence and Power carry only Avg and Max, with no Min marker, while HeartRate and
		/// Temperature carry Avg, Max and Min.
		/// </summary>
		[LookupValue("OverviewQuantity.Speed")]
		[OverviewAvg][OverviewMax]
		Speed = 3,
		/// <summary>
		/// MovingSpeed carries OverviewAvg alone.
		/// </summary>
		[LookupValue("OverviewQuantity.MovingSpeed")]
		[OverviewAvg]
		MovingSpeed = 4,
		/// <summary>
		/// Each Average-prefixed member carries only Max and Min, with neither Avg nor Sum.
		/// </summary>
		[LookupValue("OverviewQuantity.AverageSpeed")]
		[OverviewMax][OverviewMin]
		AverageSpeed = 5,
		[LookupValue("OverviewQuantity.AverageMovingSpeed")]
		[OverviewMax][OverviewMin]
		AverageMovingSpeed = 6,
		[LookupValue("OverviewQuantity.ElevationGain")]
		[OverviewSum][OverviewAvg][OverviewMax][OverviewMin]
		ElevationGain = 7,
		[LookupValue("OverviewQuantity.ElevationLoss")]
		[OverviewSum][OverviewAvg][OverviewMax][OverviewMin]
		ElevationLoss = 8,
		[LookupValue("OverviewQuantity.AscentGradient")]
		[OverviewAvg][OverviewMax][OverviewMin]
		AscentGradient = 9,
		[LookupValue("OverviewQuantity.DescentGradient")]
		[OverviewAvg][OverviewMax][OverviewMin]
		DescentGradient = 10,
		[LookupValue("OverviewQuantity.AverageAscentGradient")]
		[OverviewMax][OverviewMin]
		AverageAscentGradient = 11,
		[LookupValue("OverviewQuantity.DescentAscentGradient")]
		[OverviewMax][OverviewMin]
		AverageDescentGradient = 12,
		[LookupValue("OverviewQuantity.HeartRate")]
		[OverviewAvg][OverviewMax][OverviewMin]
		HeartRate = 13,
		[LookupValue("OverviewQuantity.AverageHeartRate")]
		[OverviewMax][OverviewMin]
		AverageHeartRate = 14,
		[LookupValue("OverviewQuantity.Cadence")]
		[OverviewAvg][OverviewMax]
		Cadence = 15,
		[LookupValue("OverviewQuantity.AverageCadence")]
		[OverviewMax][OverviewMin]
		AverageCadence = 16,
		[LookupValue("OverviewQuantity.Power")]
		[OverviewAvg][OverviewMax]
		Power = 17,
		[LookupValue("OverviewQuantity.AveragePower")]
		[OverviewMax][OverviewMin]
		AveragePower = 18,
		[LookupValue("OverviewQuantity.Temperature")]
		[OverviewAvg][OverviewMax][OverviewMin]
		Temperature = 19,
		[LookupValue("OverviewQuantity.AverageTemperature")]
		[OverviewMax][OverviewMin]
		AverageTemperature = 20,
		[LookupValue("OverviewQuantity.EnergyBurned")]
		[OverviewSum][OverviewAvg][OverviewMax][OverviewMin]
		EnergyBurned = 21,
		[LookupValue("OverviewQuantity.TrainingScore")]
		[OverviewSum][OverviewAvg][OverviewMax][OverviewMin]
		TrainingScore = 22,
		/// <summary>
		/// Activity carries only OverviewSum; every other member with a Sum marker also has Avg.
		/// </summary>
		[LookupValue("OverviewQuantity.Activity")]
		[OverviewSum]
		Activity = 23
	}
}
