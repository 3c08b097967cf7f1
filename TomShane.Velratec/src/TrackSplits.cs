/*
 * Breaks an activity's track points into rows of per-segment statistics, either by fixed distance
 * or recorded split, or by detected climbs. The constructor picks one of two builders; each clears
 * the shared data list and refills it with TrackSplitItem rows. Each row holds totals, speeds,
 * elevation and heart-rate figures plus the first and last point of its segment. The split builder
 * groups points sorted by number, while the climb builder walks the points in stored order to find
 * climbs and then computes figures over each climb's number range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    /// <summary>
    /// One row of segment statistics; the display-name attributes label the shown columns, while
    /// StartPoint, EndPoint and Activity tie the row back to its source data.
    /// </summary>
    internal class TrackSplitItem
    {
        [LocalizableDisplayName("Splits.Split")]
        public int Split { get; set; }
        [LocalizableDisplayName("Splits.ElapsedTime")]
        public TimeSpan ElapsedTime { get; set; }
        [LocalizableDisplayName("Splits.ElapsedDistance")]
        public double ElapsedDistance { get; set; }
        [LocalizableDisplayName("Splits.Time")]
        public TimeSpan Time { get; set; }
        [LocalizableDisplayName("Splits.MovingTime")]
        public TimeSpan MovingTime { get; set; }
        [LocalizableDisplayName("Splits.Distance")]
        public double Distance { get; set; }
        [LocalizableDisplayName("Splits.AverageSpeed")]
        public double AverageSpeed { get; set; }
        [LocalizableDisplayName("Splits.MovingSpeed")]
        public double MovingSpeed { get; set; }
        [LocalizableDisplayName("Splits.MaximumSpeed")]
        public double MaxSpeed { get; set; }
        [LocalizableDisplayName("Splits.ElevationGain")]
        public double ElevationGain { get; set; }
        [LocalizableDisplayName("Splits.ElevationLoss")]
        public double ElevationLoss { get; set; }
        [LocalizableDisplayName("Splits.HeartRate")]
        public double AverageHeartRate { get; set; }
        [LocalizableDisplayName("Splits.MaximumHeartRate")]
        public double MaxHeartRate { get; set; }
        [LocalizableDisplayName("Splits.EnergyBurned")]
        public double EnergyBurned { get; set; }
        /// <summary>
        /// First point of the segment; for climbs it is the first point whose gradient reached the
        /// threshold.
        /// </summary>
        public TrackPoint StartPoint { get; set; }
        public TrackPoint EndPoint { get; set; }
        public Activity Activity { get; set; }
    }

    internal class TrackSplits
    {
        /// <summary>
        /// Output list shared by both builders, which clear it before filling it.
        /// </summary>
        private List<TrackSplitItem> data = new List<TrackSplitItem>();

        public List<TrackSplitItem> Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// When climbs is true the distance argument is ignored.
        /// </summary>
        public TrackSplits(Activity activity, double distance, bool climbs)
        {
			if (climbs)
                CreateClimbs(activity);
			else
            	CreateSplits(activity, distance);
        }

		private void CreateSplits(Activity activity, double distance)
        {
            // Sorting by No makes the First and Last of each group below the earliest and latest
            // points of that segment, because GroupBy keeps the source order inside a group.
            var points = activity.TrackPoints.OrderBy(x => x.No).ToList();

            // A positive distance buckets points by cumulative distance, so with distance 1000 a
            // point at 2500 gets key 1 + 2 = 3; zero or negative distance uses the split number
            // already stored on each point.
            var grouped = points.GroupBy(x => distance > 0 ? 1 + (int)(x.Distance / distance) : x.Split)
                .Select(g => new
                {
                    Split = g.Key,
                    First = g.First(),
                    Last = g.Last(),
                    Time = TimeSpan.FromSeconds(g.Sum(x => x.Duration.TotalSeconds)),
                    MovingTime = TimeSpan.FromSeconds(g.Where(x => !x.Stop).Sum(x => x.Duration.TotalSeconds)),
                    Distance = g.Where(x => !x.Stop).Sum(x => x.Length),
                    MaxSpeed = g.Max(x => x.Speed),
                    ElevationGain = g.Where(x => x.Ascent > 0).Sum(x => x.Ascent),
                    ElevationLoss = Math.Abs(g.Where(x => x.Ascent < 0).Sum(x => x.Ascent)),
                    HeartRate = g.Average(x => x.HeartRate),
                    MaxHeartRate = g.Max(x => x.HeartRate)
                });

            data.Clear();

            foreach (var r in grouped)
            {
                var item = new TrackSplitItem();

                item.Split = r.Split;
                item.Distance = r.Distance;
                item.ElapsedTime = r.Last.ElapsedTime;
                item.ElapsedDistance = r.Last.Distance;
                item.Time = r.Time;
                item.MovingTime = r.MovingTime;
                item.MaxSpeed = r.MaxSpeed;
                // The ratio is taken as metres per second and converted to the internal speed
                // unit; a zero time yields 0 rather than a division error.
                item.AverageSpeed = (r.Time.TotalSeconds > 0) ? Speed.Convert(r.Distance / r.Time.TotalSeconds, SpeedUnits.Ms, Units.InternalSpeed) : 0;
                item.MovingSpeed = (r.MovingTime.TotalSeconds > 0) ? Speed.Convert(r.Distance / r.MovingTime.TotalSeconds, SpeedUnits.Ms, Units.InternalSpeed) : 0;
                item.ElevationGain = r.ElevationGain;
                item.ElevationLoss = r.ElevationLoss;
                item.AverageHeartRate = r.HeartRate;
                item.MaxHeartRate = r.MaxHeartRate;

                var energyBurned = activity.ActivitySplits.FirstOrDefault(x => x.No == r.Split);
                // Energy comes from the recorded activity splits only when grouping used the
                // stored split numbers, that is when distance is exactly 0, and a split with the
                // same number exists.
                item.EnergyBurned = (activity.SplitCount > 0 && distance == 0 && energyBurned != null) ? energyBurned.EnergyBurned : 0;

                item.Activity = activity;
                item.StartPoint = r.First;
                item.EndPoint = r.Last;

                data.Add(item);
            }
        }
        
        /// <summary>
        /// Finds the last point at or before the given one, in stored order, with any positive
        /// gradient, so a climb ends on its final uphill point; it falls back to the given point
        /// when none exists.
        /// </summary>
        private TrackPoint GetLastAscentPoint(Activity activity, TrackPoint point)
        {
            var result = activity.TrackPoints.Where(x => x.No <= point.No && x.Gradient > 0).LastOrDefault();
            return result ?? point;
        }

        /// <summary>
        /// Scans the points for climbs and then fills each climb's statistics; the thresholds are
        /// in the same units as the points' Gradient and Ascent.
        /// </summary>
        private void CreateClimbs(Activity activity)
        {
            TrackSplitItem climb = null;
            double minimumGradient = 3;
            int split = 1;
            double descent = 0;
            double ascent = 0;

            data.Clear();

            foreach (var point in activity.TrackPoints)
            {
                // A point at or above the gradient threshold opens a climb if none is open; the
                // next check then counts its ascent too.
                if (point.Gradient >= minimumGradient && climb == null)
                {
                    climb = new TrackSplitItem();
                    climb.StartPoint = point;
                    climb.EndPoint = null;
                }
                
                if (point.Gradient >= minimumGradient && climb != null)
                {
                    // Any steep point cancels the descent counted so far, so short dips inside a
                    // climb do not end it.
                    descent = 0;
                    ascent += (point.Ascent > 0) ? point.Ascent : 0;
                }

                if (point.Gradient < minimumGradient && climb != null)
                {
                    // On gentle points the absolute Ascent adds to descent whether it is up or
                    // down. For example, after steep ascents of 60 and 50 (ascent 110), gentle
                    // points with Ascent -4 and -7 make descent 11, which closes the climb and
                    // keeps it.
                    descent += Math.Abs(point.Ascent);
                    if (descent >= 10)
                    {
                        // Climbs that gained less than 100 are dropped, but the counters still
                        // reset.
                        if (ascent >= 100)
                        {
                            climb.EndPoint = GetLastAscentPoint(activity, point);
                            climb.Split = split++;

                            data.Add(climb);
                        }

                        descent = 0;
                        ascent = 0;
                        climb = null;
                    }
                }
            }

            // Handles a climb still open at the last point, ending it at the last uphill point of
            // the track.
            if (climb != null && ascent >= 100)
            {
                climb.EndPoint = GetLastAscentPoint(activity, activity.TrackPoints.Last());
                climb.Split = split++;

                data.Add(climb);
            }

            foreach (var item in data)
            {
                // Selects points by number range, so it relies on StartPoint.No never exceeding
                // EndPoint.No.
                var points = activity.TrackPoints.Where(x => x.No >= item.StartPoint.No && x.No <= item.EndPoint.No).ToList();

                item.Activity = activity;
                item.ElapsedTime = item.EndPoint.ElapsedTime;
                item.ElapsedDistance = item.EndPoint.Distance;
                item.AverageHeartRate = points.Average(x => x.HeartRate);
                item.Time = TimeSpan.FromSeconds(points.Sum(x => x.Duration.TotalSeconds));
                item.MovingTime = TimeSpan.FromSeconds(points.Where(x => !x.Stop).Sum(x => x.Duration.TotalSeconds));
                item.Distance = points.Where(x => !x.Stop).Sum(x => x.Length);
                item.AverageSpeed = (item.Time.TotalSeconds > 0) ? Speed.Convert(item.Distance / item.Time.TotalSeconds, SpeedUnits.Ms, Units.InternalSpeed) : 0;
                item.ElevationGain = points.Where(x => x.Ascent > 0).Sum(x => x.Ascent);
                item.ElevationLoss = Math.Abs(points.Where(x => x.Ascent < 0).Sum(x => x.Ascent));
                // Climbs get no energy figure because recorded splits do not line up with climb
                // segments.
                item.EnergyBurned = 0;
                item.MaxHeartRate = points.Max(x => x.HeartRate);
                item.MaxSpeed = points.Max(x => x.Speed);
                item.MovingSpeed = (item.MovingTime.TotalSeconds > 0) ? Speed.Convert(item.Distance / item.MovingTime.TotalSeconds, SpeedUnits.Ms, Units.InternalSpeed) : 0;
            }
        }
    }
}
