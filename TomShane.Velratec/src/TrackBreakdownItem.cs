/*
 * Holds one row of a track breakdown: the figures for one zone of a given zone type.
 */
using System;

namespace TomShane.Velratec
{
    internal class TrackBreakdownItem
    {
        /// <summary>
        /// Each string passed to LocalizableDisplayName is a key, so the column captions for these
        /// properties come from localized text.
        /// </summary>
        [LocalizableDisplayName("Breakdown.ZoneType")]
        public ZoneType ZoneType { get; set; }
        [LocalizableDisplayName("Breakdown.Name")]
        public string Name { get; set; }
        [LocalizableDisplayName("Breakdown.Zone")]
        public int Zone { get; set; }
        [LocalizableDisplayName("Breakdown.Low")]
        public double Low { get; set; }
        [LocalizableDisplayName("Breakdown.High")]
        public double High { get; set; }
        [LocalizableDisplayName("Breakdown.Minimum")]
        public double Minimum { get; set; }
        [LocalizableDisplayName("Breakdown.Maximum")]
        public double Maximum { get; set; }
        [LocalizableDisplayName("Breakdown.Average")]
        public double Average { get; set; }
        [LocalizableDisplayName("Breakdown.Distance")]
        public double Distance { get; set; }
        [LocalizableDisplayName("Breakdown.Time")]
        public TimeSpan Time { get; set; }
        [LocalizableDisplayName("Breakdown.Percent")]
        public double Percent { get; set; }
        [LocalizableDisplayName("Breakdown.Speed")]
        public double AverageSpeed { get; set; }
    }
}
