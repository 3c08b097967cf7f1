/*
 * Holds the statistics for one track selection, shown as the selected object of a property grid.
 * SelectionViewer.GetData fills every property. The TypeConverter attribute on each numeric or
 * time property names the converter the grid uses to turn the raw value into text, so stored
 * values stay in internal units and only their display changes. Activity has no converter and
 * shows as plain text.
 */
using System;
using System.ComponentModel;

namespace TomShane.Velratec
{
    internal class SelectionData
    {
        public string Activity { get; set; }
        [TypeConverter(typeof(DistanceConverter))]
        public double Distance { get; set; }
        [TypeConverter(typeof(TimeConverter))]
        public TimeSpan TotalTime { get; set; }
        [TypeConverter(typeof(TimeConverter))]
        public TimeSpan MovingTime { get; set; }
        [TypeConverter(typeof(TimeConverter))]
        public TimeSpan StoppedTime { get; set; }
        /// <summary>
        /// GetData stores these three speeds in Units.InternalSpeed, converted from metres per
        /// second, and sets them to 0 when the matching time is zero.
        /// </summary>
        [TypeConverter(typeof(SpeedConverter))]
        public double AverageSpeed { get; set; }
        [TypeConverter(typeof(SpeedConverter))]
        public double MovingSpeed { get; set; }
        [TypeConverter(typeof(SpeedConverter))]
        public double MaximumSpeed { get; set; }
        [TypeConverter(typeof(ElevationConverter))]
        public double ElevationGain { get; set; }
        [TypeConverter(typeof(ElevationConverter))]
        public double ElevationLoss { get; set; }
        /// <summary>
        /// Percent gradient: metres of climb or drop per 100 units of length over the points that
        /// climb or drop.
        /// </summary>
        [TypeConverter(typeof(GradientConverter))]
        public double AverageAscent { get; set; }
        [TypeConverter(typeof(GradientConverter))]
        public double AverageDescent { get; set; }
        /// <summary>
        /// Left at 0 when no point in the range has a positive reading; the same holds for cadence
        /// and power.
        /// </summary>
        [TypeConverter(typeof(HeartRateConverter))]
        public double AverageHeartRate { get; set; }
        [TypeConverter(typeof(CadenceConverter))]
        public double AverageCadence { get; set; }
        [TypeConverter(typeof(PowerConverter))]
        public double AveragePower { get; set; }
    }
}
