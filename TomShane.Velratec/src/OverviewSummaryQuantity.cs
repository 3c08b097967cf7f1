/*
 * Quantities an overview summary shows. Each is tagged with the OverviewSummaryCategory it belongs
 * to and, for all but Activity, the formatter type for its value. Members are numbered in runs by
 * category: Overall 0–3, Time 4–6, Speed 7–9, Elevation 10–13, Gradient 14–17, HeartRate 18–20,
 * Performance 21–24, Temperature 25–27, so no category's members are split. No member uses
 * OverviewSummaryCategory.None.
 */
namespace TomShane.Velratec
{
	enum OverviewSummaryQuantity
	{
		/// <summary>
		/// Activity is the only member without a ValueFormatter; its LookupValue is the plural
		/// "Activities".
		/// </summary>
		[OverviewSummaryCategory(OverviewSummaryCategory.Overall)][LookupValue("Activities")]
		Activity = 0,
		/// <summary>
		/// Distance is the only member without a LookupValue attribute.
		/// </summary>
		[ValueFormatter(typeof(DistanceFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Overall)]
        Distance = 1,
		[ValueFormatter(typeof(EnergyFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Overall)][LookupValue("Energy Burned")]
		EnergyBurned = 2,
		/// <summary>
		/// Overall mixes four formatting choices, one per member: none, DistanceFormatter,
		/// EnergyFormatter and SimpleFormater.
		/// </summary>
		[ValueFormatter(typeof(SimpleFormater))][OverviewSummaryCategory(OverviewSummaryCategory.Overall)][LookupValue("Training Score")]
		TrainingScore = 3,
		/// <summary>
		/// All three Time members share TimeFormatter, so a change to that formatter affects total,
		/// moving and stopped time together.
		/// </summary>
		[ValueFormatter(typeof(TimeFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Time)][LookupValue("Total Time")]
		TotalTime = 4,
		[ValueFormatter(typeof(TimeFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Time)][LookupValue("Moving Time")]
		MovingTime = 5,
		[ValueFormatter(typeof(TimeFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Time)][LookupValue("Stopped Time")]
		StoppedTime = 6,
		/// <summary>
		/// Speed has average, moving and maximum members but no minimum, just as Speed in
		/// OverviewQuantity has no Min marker.
		/// </summary>
		[ValueFormatter(typeof(SpeedFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Speed)][LookupValue("Average Speed")]
        AverageSpeed = 7,
		[ValueFormatter(typeof(SpeedFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Speed)][LookupValue("Moving Speed")]
        MovingSpeed = 8,
		[ValueFormatter(typeof(SpeedFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Speed)][LookupValue("Maximum Speed")]
        MaximumSpeed = 9,
		/// <summary>
		/// Elevation covers gain, loss and the lowest and highest values, all through
		/// ElevationFormatter.
		/// </summary>
		[ValueFormatter(typeof(ElevationFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Elevation)][LookupValue("Elevation Gain")]
        ElevationGain = 10,
		[ValueFormatter(typeof(ElevationFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Elevation)][LookupValue("Elevation Loss")]
        ElevationLoss = 11,
		[ValueFormatter(typeof(ElevationFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Elevation)][LookupValue("Minimum Elevation")]
        MinimumElevation = 12,
		[ValueFormatter(typeof(ElevationFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Elevation)][LookupValue("Maximum Elevation")]
        MaximumElevation = 13,
		/// <summary>
		/// Gradient gives ascent and descent an average and a maximum each, all through
		/// GradientFormatter.
		/// </summary>
		[ValueFormatter(typeof(GradientFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Gradient)][LookupValue("Average Ascent")]
        AverageAscent = 14,
		[ValueFormatter(typeof(GradientFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Gradient)][LookupValue("Average Descent")]
        AverageDescent = 15,
		[ValueFormatter(typeof(GradientFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Gradient)][LookupValue("Maximum Ascent")]
        MaximumAscent = 16,
		[ValueFormatter(typeof(GradientFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Gradient)][LookupValue("Maximum Descent")]
        MaximumDescent = 17,
		/// <summary>
		/// HeartRate and Temperature each have average, minimum and maximum members, three per run.
		/// </summary>
		[ValueFormatter(typeof(HeartRateFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.HeartRate)][LookupValue("Average Heart Rate")]
        AverageHeartRate = 18,
		[ValueFormatter(typeof(HeartRateFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.HeartRate)][LookupValue("Minimum Heart Rate")]
        MinimumHeartRate = 19,
		[ValueFormatter(typeof(HeartRateFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.HeartRate)][LookupValue("Maximum Heart Rate")]
        MaximumHeartRate = 20,
		/// <summary>
		/// Performance uses two formatters: CadenceFormatter for 21–22 and PowerFormatter for
		/// 23–24, each with average and maximum only.
		/// </summary>
		[ValueFormatter(typeof(CadenceFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Performance)][LookupValue("Average Cadence")]
        AverageCadence = 21,
		[ValueFormatter(typeof(CadenceFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Performance)][LookupValue("Maximum Cadence")]
        MaximumCadence = 22,
		[ValueFormatter(typeof(PowerFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Performance)][LookupValue("Average Power")]
        AveragePower = 23,
		[ValueFormatter(typeof(PowerFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Performance)][LookupValue("Maximum Power")]
        MaximumPower = 24,
		[ValueFormatter(typeof(TemperatureFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Temperature)][LookupValue("Average Temperature")]
        AverageTemperature = 25,
		[ValueFormatter(typeof(TemperatureFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Temperature)][LookupValue("Minimum Temperature")]
        MinimumTemperature = 26,
		[ValueFormatter(typeof(TemperatureFormatter))][OverviewSummaryCategory(OverviewSummaryCategory.Temperature)][LookupValue("Maximum Temperature")]
        MaximumTemperature = 27,
	}
}
