
/*
 * Holds the settings for one recalculation: smoothing window sizes and pass counts, the stop speed
 * threshold, whether zero cadence and power readings count, and whether distance, speed, gradient
 * and energy are computed.
 */
namespace TomShane.Velratec
{
	internal class TrackProcessorParams
	{
		#region properties

		public byte						ElevationSmoothingDegree { get; set; }

		public byte						ElevationSmoothingPasses { get; set; }

		public byte						SpeedSmoothingDegree { get; set; }

		public byte						SpeedSmoothingPasses { get; set; }

		public double					ZeroSpeedThreshold { get; set; }

		public bool						ZerosInCadence { get; set; }

		public bool						ZerosInPower { get; set; }

		public bool						CalculateSpeed { get; set; }

		public bool						CalculateDistance { get; set; }

		public bool						CalculateGradient { get; set; }

		public bool						CalculateEnergy { get; set; }

		#endregion
	}
}
