/*
 * Turns an imported track into an activity and recomputes its per-point and summary figures.
 * CreateActivity copies the points in time order, adds a split for each lap energy and hands off
 * to RecalcTrack. RecalcTrack stores the chosen parameters on the activity, smooths elevation,
 * derives each point's interval figures from its predecessor, smooths speed, marks stops and
 * accumulates distance and times. UpdateSplits then totals each split, and UpdateFigures builds
 * the activity's summaries, leaving any group whose lock flag is set untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using TomShane.Velratec.Core;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	/// <summary>
	/// Computes an activity's figures (distance, times, speeds, elevation, heart rate, cadence,
	/// power, temperature, energy and its splits) from its track points.
	/// </summary>
	class TrackProcessor
	{
		/// <summary>
		/// XPO session in which CreateActivity and UpdateSplits create new activities and splits.
		/// </summary>
		private readonly Session session;

		public TrackProcessor(Session session)
		{
			this.session = session;
		}

		/// <summary>
		/// Makes an activity of an imported track, processed with the options' parameters.
		/// </summary>
		public Activity CreateActivity(SourceTrack track)
		{
			var activity = new Activity(session);
			activity.Name = track.Name;
			activity.Description = track.Description;
			activity.Date = ToLocal(track.Date);
			activity.DeviceData = true;
			activity.RawEnergyBurned = track.TotalEnergy;

			// Points are sorted by time and numbered by position, so RecalcTrack's ordering by No
			// follows time; Elevation starts raw and is replaced by the smoothed value on
			// recalculation.
			var points = new TrackPointCollection(track.Points.Count);
			foreach (SourceTrackPoint p in track.Points.OrderBy(x => x.Time))
			{
				points.Add(new TrackPoint
				{
					No = points.Count,
					Time = ToLocal(p.Time),
					Latitude = p.Latitude,
					Longitude = p.Longitude,
					RawElevation = p.Elevation,
					Elevation = p.Elevation,
					RawDistance = p.Distance,
					RawSpeed = p.Speed,
					RawGradient = p.Gradient,
					HeartRate = p.HeartRate,
					Cadence = p.Cadence,
					Power = p.Power,
					Temperature = p.Temperature,
					Split = p.Split
				});
			}
			Helpers.UpdateSplits(points);
			activity.TrackPoints = points;

			// the energy of each lap goes to its split
			for (int i = 0; i < track.EnergyList.Count; i++)
			{
				// Lap energies are numbered from 1, and UpdateSplits later matches point groups to
				// these splits by No.
				var split = new ActivitySplit(session) { No = i + 1, RawEnergyBurned = track.EnergyList[i] };
				activity.ActivitySplits.Add(split);
			}

			RecalcTrack(activity, TrackProcessorMode.OptionsValues);
			return activity;
		}

		// files give times in UTC; activities keep them in the time zone of the options
		private static DateTime ToLocal(DateTime time)
		{
			return DateTime.SpecifyKind(Time.Convert(time, TimeUnits.Utc, TimeUnits.Local), DateTimeKind.Local);
		}

		public void RecalcTrack(Activity activity, TrackProcessorMode mode)
		{
			// OptionsValues takes the current global options; any other mode reuses the parameters
			// last stored on the activity.
			RecalcTrack(activity, mode == TrackProcessorMode.OptionsValues ? GetOptionsParams() : activity.GetProcessorParams());
		}

		public void RecalcTrack(Activity activity, TrackProcessorParams p)
		{
			// Parameters are stored before the empty check, so a track with no points still
			// records them but keeps its old figures.
			SetParams(activity, p);

			var points = activity.TrackPoints.OrderBy(x => x.No).ToList();
			if (points.Count == 0)
				return;

			// Raw device values are used only when calculation is off and at least one point
			// carries a nonzero value; an all-zero raw column falls back to computed figures.
			bool rawDistance = !p.CalculateDistance && points.Any(x => x.RawDistance != 0);
			bool rawSpeed = !p.CalculateSpeed && points.Any(x => x.RawSpeed != 0);
			bool rawGradient = !p.CalculateGradient && points.Any(x => x.RawGradient != 0);

			double[] elevation = Smooth(points.Select(x => x.RawElevation).ToArray(), p.ElevationSmoothingDegree, p.ElevationSmoothingPasses);
			double[] speed = new double[points.Count];

			// lengths, times, ascents, gradients and bearings from the previous point
			for (int i = 0; i < points.Count; i++)
			{
				TrackPoint point = points[i];
				point.Elevation = elevation[i];

				// The first point has no predecessor, so its interval figures are zero and only
				// raw gradient or speed can give it a value.
				if (i == 0)
				{
					point.Duration = TimeSpan.Zero;
					point.Length = point.FlatLength = point.Ascent = point.Bearing = 0;
					point.Gradient = rawGradient ? point.RawGradient : 0;
					speed[i] = rawSpeed ? point.RawSpeed : 0;
					continue;
				}

				TrackPoint prev = points[i - 1];
				point.Duration = point.Time - prev.Time;
				point.Ascent = point.Elevation - prev.Elevation;

				if (rawDistance)
				{
					// Cumulative raw distance is differenced and clamped at zero, so a falling
					// counter gives no negative length; flat length follows by Pythagoras, e.g.
					// length 10 and ascent 6 give 8, and clamping keeps it from becoming NaN.
					point.Length = Math.Max(0, Length.Convert(point.RawDistance - prev.RawDistance, Units.InternalDistance, LengthUnits.M));
					point.FlatLength = Math.Sqrt(Math.Max(0, point.Length * point.Length - point.Ascent * point.Ascent));
				}
				else if (HasPosition(prev) && HasPosition(point))
				{
					point.Length = GeoPoint3.GetDistance(prev, point);
					point.FlatLength = GeoPoint3.GetDistance2(prev, point);
				}
				else
					point.Length = point.FlatLength = 0;

				point.Bearing = HasPosition(prev) && HasPosition(point) ? GetBearing(prev, point) : 0;

				// Computed gradient is percent rise over flat run, e.g. ascent 5 over flat length
				// 100 gives 5; with no flat length the previous gradient carries over.
				if (rawGradient)
					point.Gradient = point.RawGradient;
				else
					point.Gradient = point.FlatLength > 0 ? point.Ascent / point.FlatLength * 100 : prev.Gradient;

				// Length over seconds is taken as meters per second and converted to the internal
				// speed unit; an interval of zero time gives 0.
				if (rawSpeed)
					speed[i] = point.RawSpeed;
				else
					speed[i] = point.Duration.TotalSeconds > 0 ? Speed.Convert(point.Length / point.Duration.TotalSeconds, SpeedUnits.Ms, Units.InternalSpeed) : 0;
			}

			speed = Smooth(speed, p.SpeedSmoothingDegree, p.SpeedSmoothingPasses);

			// stops, distance and the running times
			TimeSpan stops = TimeSpan.Zero;
			double distance = 0;
			double flatDistance = 0;
			for (int i = 0; i < points.Count; i++)
			{
				TrackPoint point = points[i];
				point.Speed = speed[i];
				// Duration is the interval ending at this point, so a stop excludes that
				// interval's length from distance and adds its time to the stops; the first point
				// is never a stop.
				point.Stop = i > 0 && point.Speed < p.ZeroSpeedThreshold;

				if (point.Stop)
					stops += point.Duration;
				else
				{
					distance += point.Length;
					flatDistance += point.FlatLength;
				}

				point.Distance = distance;
				point.FlatDistance = flatDistance;
				point.ElapsedTime = point.Time - points[0].Time;
				point.ElapsedStops = stops;
			}

			// UpdateSplits must run first, because UpdateFigures sums the split energies it sets.
			UpdateSplits(activity, points, p);
			UpdateFigures(activity, points, p);
		}

		private static TrackProcessorParams GetOptionsParams()
		{
			var o = Context.Options;
			return new TrackProcessorParams
			{
				CalculateDistance = o.CalculateDistance,
				CalculateEnergy = o.CalculateEnergy,
				CalculateGradient = o.CalculateGradient,
				CalculateSpeed = o.CalculateSpeed,
				ElevationSmoothingDegree = o.ElevationSmoothingDegree,
				ElevationSmoothingPasses = o.ElevationSmoothingPasses,
				SpeedSmoothingDegree = o.SpeedSmoothingDegree,
				SpeedSmoothingPasses = o.SpeedSmoothingPasses,
				ZerosInCadence = o.ZerosInCadence,
				ZerosInPower = o.ZerosInPower,
				ZeroSpeedThreshold = o.ZeroSpeedThreshold
			};
		}

		private static void SetParams(Activity activity, TrackProcessorParams p)
		{
			activity.CalculateDistance = p.CalculateDistance;
			activity.CalculateEnergy = p.CalculateEnergy;
			activity.CalculateGradient = p.CalculateGradient;
			activity.CalculateSpeed = p.CalculateSpeed;
			activity.ElevationSmoothingDegree = p.ElevationSmoothingDegree;
			activity.ElevationSmoothingPasses = p.ElevationSmoothingPasses;
			activity.SpeedSmoothingDegree = p.SpeedSmoothingDegree;
			activity.SpeedSmoothingPasses = p.SpeedSmoothingPasses;
			activity.ZerosInCadence = p.ZerosInCadence;
			activity.ZerosInPower = p.ZerosInPower;
			activity.ZeroSpeedThreshold = p.ZeroSpeedThreshold;
		}

		// moving average over degree points on each side, repeated passes times
		private static double[] Smooth(double[] values, int degree, int passes)
		{
			// A degree of 0 or less returns the input array itself, and zero passes return it
			// unchanged.
			if (degree <= 0)
				return values;

			for (int pass = 0; pass < passes; pass++)
			{
				var result = new double[values.Length];
				for (int i = 0; i < values.Length; i++)
				{
					// The window shrinks at the ends: [0, 3, 6, 9] with degree 1 and one pass
					// gives [1.5, 3, 6, 7.5].
					int from = Math.Max(0, i - degree);
					int to = Math.Min(values.Length - 1, i + degree);
					double sum = 0;
					for (int j = from; j <= to; j++)
						sum += values[j];
					result[i] = sum / (to - from + 1);
				}
				values = result;
			}
			return values;
		}

		private static bool HasPosition(TrackPoint point)
		{
			// Either coordinate being exactly zero counts as no position, so such points get no
			// geometric length or bearing.
			return point.Latitude != 0 && point.Longitude != 0;
		}

		private static double GetBearing(TrackPoint from, TrackPoint to)
		{
			double lat1 = Utilities.ToRadians(from.Latitude);
			double lat2 = Utilities.ToRadians(to.Latitude);
			double dLon = Utilities.ToRadians(to.Longitude - from.Longitude);
			double y = Math.Sin(dLon) * Math.Cos(lat2);
			double x = Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dLon);
			// Initial bearing clockwise from north, mapped into 0 to under 360: due north gives 0,
			// due east along the equator 90.
			return (Utilities.ToDegrees(Math.Atan2(y, x)) + 360) % 360;
		}

		// kcal a minute from the heart rate (Keytel et al., 2005) for the user's weight, age and gender
		private static double GetEnergy(List<TrackPoint> points)
		{
			var o = Context.Options;
			double energy = 0;
			// Only moving points with a heart rate count, each weighted by its interval in
			// minutes; a male of weight 70 and age 30 at 150 beats gives about 14.2 kcal a minute.
			// Negative rates become 0, and any gender other than Male uses the second formula.
			foreach (TrackPoint point in points.Where(x => x.HeartRate > 0 && !x.Stop))
			{
				double perMinute = o.Gender == Gender.Male
					? (-55.0969 + 0.6309 * point.HeartRate + 0.1988 * o.Weight + 0.2017 * o.Age) / 4.184
					: (-20.4022 + 0.4472 * point.HeartRate - 0.1263 * o.Weight + 0.074 * o.Age) / 4.184;
				energy += Math.Max(0, perMinute) * point.Duration.TotalMinutes;
			}
			return Energy.Convert(energy, EnergyUnits.Kcal, Units.InternalEnergy);
		}

		private void UpdateSplits(Activity activity, List<TrackPoint> points, TrackProcessorParams p)
		{
			// A split number with no matching split gets a new one, so every split number in the
			// track ends up with a record.
			foreach (var group in points.GroupBy(x => x.Split))
			{
				ActivitySplit split = activity.ActivitySplits.FirstOrDefault(x => x.No == group.Key);
				if (split == null)
				{
					split = new ActivitySplit(session) { No = group.Key };
					activity.ActivitySplits.Add(split);
				}

				var list = group.ToList();
				// Time includes the interval ending at the split's first point; moving time and
				// distance skip stop points.
				split.Time = TimeSpan.FromSeconds(list.Sum(x => x.Duration.TotalSeconds));
				split.MovingTime = TimeSpan.FromSeconds(list.Where(x => !x.Stop).Sum(x => x.Duration.TotalSeconds));
				split.Distance = list.Where(x => !x.Stop).Sum(x => x.Length);
				split.ElevationGain = list.Where(x => x.Ascent > 0).Sum(x => x.Ascent);
				// Heart-rate energy replaces the lap value only when energy calculation is on and
				// the split has heart-rate data.
				split.EnergyBurned = p.CalculateEnergy && list.Any(x => x.HeartRate > 0) ? GetEnergy(list) : split.RawEnergyBurned;
			}
		}

		private static void UpdateFigures(Activity activity, List<TrackPoint> points, TrackProcessorParams p)
		{
			// Needs at least one point, which RecalcTrack guarantees; intervals skip the first
			// point because its duration is zero.
			TrackPoint last = points[points.Count - 1];
			var intervals = points.Skip(1).Select(x => x.Duration).ToList();

			activity.PointCount = points.Count;
			activity.MinimumInterval = intervals.Count > 0 ? intervals.Min() : TimeSpan.Zero;
			activity.MaximumInterval = intervals.Count > 0 ? intervals.Max() : TimeSpan.Zero;
			activity.AverageInterval = intervals.Count > 0 ? TimeSpan.FromSeconds(intervals.Average(x => x.TotalSeconds)) : TimeSpan.Zero;

			var positions = points.Where(x => x.Latitude != 0 && x.Longitude != 0).ToList();
			if (positions.Count > 0)
			{
				activity.MinimumLatitude = positions.Min(x => x.Latitude);
				activity.MaximumLatitude = positions.Max(x => x.Latitude);
				activity.MinimumLongitude = positions.Min(x => x.Longitude);
				activity.MaximumLongitude = positions.Max(x => x.Longitude);
			}

			if (!activity.LockOverall)
			{
				activity.Distance = last.Distance;
				activity.TotalTime = last.ElapsedTime;
				activity.MovingTime = last.ElapsedTime - last.ElapsedStops;
				// the splits' energy where the laps give it, else the whole activity's
				double splitEnergy = activity.ActivitySplits.Sum(x => x.EnergyBurned);
				// With no positive split sum, heart-rate energy over all points is used when
				// calculation is on, else the imported raw total.
				activity.EnergyBurned = splitEnergy > 0 ? splitEnergy : (p.CalculateEnergy ? GetEnergy(points) : activity.RawEnergyBurned);
				activity.TrainingScore = Helpers.CalcTrainingScore(activity);
			}

			if (!activity.LockSpeed)
			{
				// Speeds use the activity's stored Distance and times, so under LockOverall they
				// follow the locked values rather than the track.
				activity.AverageSpeed = GetSpeed(activity.Distance, activity.TotalTime);
				activity.MovingSpeed = GetSpeed(activity.Distance, activity.MovingTime);
				activity.MaximumSpeed = points.Max(x => x.Speed);
			}

			if (!activity.LockElevation)
			{
				activity.ElevationGain = points.Where(x => x.Ascent > 0).Sum(x => x.Ascent);
				activity.ElevationLoss = Math.Abs(points.Where(x => x.Ascent < 0).Sum(x => x.Ascent));
				activity.MinimumElevation = points.Min(x => x.Elevation);
				activity.MaximumElevation = points.Max(x => x.Elevation);
			}

			if (!activity.LockGradient)
			{
				double up = points.Where(x => x.Ascent > 0).Sum(x => x.FlatLength);
				double down = points.Where(x => x.Ascent < 0).Sum(x => x.FlatLength);
				// Average climb is total ascent over the flat length of climbing intervals:
				// ascents 10 and 20 over 200 and 300 give 6.
				activity.AverageAscent = up > 0 ? points.Where(x => x.Ascent > 0).Sum(x => x.Ascent) / up * 100 : 0;
				activity.AverageDescent = down > 0 ? Math.Abs(points.Where(x => x.Ascent < 0).Sum(x => x.Ascent)) / down * 100 : 0;
				// Clamping at 0 keeps an all-downhill track from reporting a negative maximum
				// ascent, and likewise for descent.
				activity.MaximumAscent = Math.Max(0, points.Max(x => x.Gradient));
				activity.MaximumDescent = Math.Max(0, -points.Min(x => x.Gradient));
			}

			if (!activity.LockTemperature)
			{
				var values = points.Where(x => x.Temperature != 255).Select(x => x.Temperature).ToList();
				activity.AverageTemperature = values.Count > 0 ? values.Average() : 0;
				activity.MinimumTemperature = values.Count > 0 ? values.Min() : 0;
				activity.MaximumTemperature = values.Count > 0 ? values.Max() : 0;
			}

			if (!activity.LockHeartRate)
			{
				var values = points.Where(x => x.HeartRate > 0).Select(x => x.HeartRate).ToList();
				activity.AverageHeartRate = values.Count > 0 ? values.Average() : 0;
				activity.MinimumHeartRate = values.Count > 0 ? values.Min() : 0;
				activity.MaximumHeartRate = values.Count > 0 ? values.Max() : 0;
			}

			if (!activity.LockCadence)
			{
				// With ZerosInCadence zero readings count and negative ones never do: 0, 80 and 90
				// average about 56.7 with it and 85 without; power follows the same rule.
				var values = points.Where(x => p.ZerosInCadence ? x.Cadence >= 0 : x.Cadence > 0).Select(x => x.Cadence).ToList();
				activity.AverageCadence = values.Count > 0 ? values.Average() : 0;
				activity.MaximumCadence = values.Count > 0 ? values.Max() : 0;
			}

			if (!activity.LockPower)
			{
				var values = points.Where(x => p.ZerosInPower ? x.Power >= 0 : x.Power > 0).Select(x => x.Power).ToList();
				activity.AveragePower = values.Count > 0 ? values.Average() : 0;
				activity.MaximumPower = values.Count > 0 ? values.Max() : 0;
			}
		}

		private static double GetSpeed(double distance, TimeSpan time)
		{
			// Distance is treated as meters, as for point speeds; a time of zero or less gives 0.
			return time.TotalSeconds > 0 ? Speed.Convert(distance / time.TotalSeconds, SpeedUnits.Ms, Units.InternalSpeed) : 0;
		}
	}
}
