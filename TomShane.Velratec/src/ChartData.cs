/*
 * Series a chart can show, each with a LookupValue key; Elevation and RawElevation are separate
 * members.
 */
namespace TomShane.Velratec
{
	enum ChartData
	{
		[LookupValue("ChartData.Elevation")]
		Elevation = 0,
		[LookupValue("ChartData.RawElevation")]
		RawElevation = 1,
		[LookupValue("ChartData.Speed")]
		Speed = 2,
		[LookupValue("ChartData.Gradient")]
		Gradient = 3,
		[LookupValue("ChartData.HeartRate")]
		HeartRate = 4,
		[LookupValue("ChartData.Cadence")]
		Cadence = 5,
		[LookupValue("ChartData.Power")]
		Power = 6,
		[LookupValue("ChartData.Temperature")]
		Temperature = 7,
		/// <summary>
		/// Distance and Time are 8 and 9 here but 0 and 1 in ChartArgument.
		/// </summary>
		[LookupValue("ChartData.Distance")]
		Distance = 8,
		[LookupValue("ChartData.Time")]
		Time = 9
	}
}
