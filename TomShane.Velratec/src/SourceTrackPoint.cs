/*
 * One recorded sample: time, position, per-point measures and a split number; the default has
 * DateTime.MinValue and zeros.
 */
using System;

namespace TomShane.Velratec
{
	struct SourceTrackPoint
	{
		public DateTime Time;
		public double Latitude;
		public double Longitude;
		public double Elevation;
		public double Distance;
		public double Speed;
		public double Gradient;
		public double HeartRate;
		public double Cadence;
		public double Power;
		public double Temperature;
		public int Split;
	}
}
