/*
 * For each zone type, walks the zones by index from 1 until Units.GetZoneByIndex returns null, and
 * gathers the points whose value for that type falls in the zone. It sums their length and
 * duration into one TrackBreakdownItem per zone, so Data is ordered by zone type and then by zone
 * number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	/// <summary>
	/// How an activity's time and distance fall into the zones of each zone type.
	/// </summary>
	internal class TrackBreakdown
	{
		private List<TrackBreakdownItem> data = new List<TrackBreakdownItem>();

		public List<TrackBreakdownItem> Data
		{
			get { return data; }
		}

		public TrackBreakdown(Activity activity, bool movementOnly)
		{
			// With movementOnly, stop points are removed before anything is summed, so both the
			// zone times and the percentage base cover moving time only.
			var points = activity.TrackPoints.Where(x => !movementOnly || !x.Stop).ToList();
			double totalSeconds = points.Sum(x => x.Duration.TotalSeconds);

			foreach (ZoneType type in Enum.GetValues(typeof(ZoneType)))
			{
				Zone zone;
				for (int no = 1; (zone = Units.GetZoneByIndex(type, no)) != null; no++)
				{
					// the last zone takes everything above it
					Zone next = Units.GetZoneByIndex(type, no + 1);
					// Low is inclusive and High is exclusive: with zones 0–10 and 10–20, a value
					// of 10 falls in the second zone.
					var inZone = points.Where(x => GetValue(type, x) >= zone.Low && (GetValue(type, x) < zone.High || next == null)).ToList();
					double length = inZone.Sum(x => x.Length);

					var item = new TrackBreakdownItem
					{
						ZoneType = type,
						Name = zone.Name,
						Zone = zone.No,
						Low = zone.Low,
						High = zone.High,
						// in the user's units: MainView's column formats it without converting
						Distance = Length.Convert(length, Units.InternalDistance, Context.Options.DistanceUnits),
						Time = TimeSpan.FromSeconds(inZone.Sum(x => x.Duration.TotalSeconds))
					};

					// An empty zone leaves Minimum, Maximum and Average at their defaults, since
					// Min, Max and Average throw on an empty sequence.
					if (inZone.Count > 0)
					{
						item.Minimum = inZone.Min(x => GetValue(type, x));
						item.Maximum = inZone.Max(x => GetValue(type, x));
						item.Average = inZone.Average(x => GetValue(type, x));
					}
					// For example, 600 s in the zone out of 1800 s in total gives 33.3.
					item.Percent = totalSeconds > 0 ? item.Time.TotalSeconds / totalSeconds * 100 : 0;
					// Length per second is treated as m/s and converted to internal speed units; a
					// zone with no time gets 0.
					item.AverageSpeed = item.Time.TotalSeconds > 0 ? Speed.Convert(length / item.Time.TotalSeconds, SpeedUnits.Ms, Units.InternalSpeed) : 0;

					data.Add(item);
				}
			}
		}

		private static double GetValue(ZoneType type, TrackPoint point)
		{
			switch (type)
			{
				case ZoneType.Speed: return point.Speed;
				case ZoneType.Gradient: return point.Gradient;
				case ZoneType.HeartRate: return point.HeartRate;
				case ZoneType.Cadence: return point.Cadence;
				// Power and any other zone type read the point's power.
				default: return point.Power;
			}
		}
	}
}
