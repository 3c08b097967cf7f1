/*
 * Computes statistics for a range of an activity's track points and pushes them to the main
 * window's selection grid. GetData works on the points whose No lies between the two ends,
 * inclusive. Show is the entry point for selection changes: it throttles recomputation through the
 * shared static timer and clears the grid when nothing is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    internal static class SelectionViewer
    {
        /// <summary>
        /// A null start or end stands for the first or last track point, so two nulls cover the
        /// whole activity.
        /// </summary>
        public static SelectionData GetData(Activity activity, TrackPoint start, TrackPoint end)
        {
            SelectionData result = new SelectionData();

            if (end == null)
                end = activity.TrackPoints.Last();

            if (start == null)
                start = activity.TrackPoints.First(); 

            TrackPoint temp = end;

            // Ends given in reverse order are swapped, so dragging a selection backwards gives the
            // same totals.
            if (end.No < start.No)
            {
                end = start;
                start = temp;
            }

            // ElapsedStops and ElapsedTime are running totals, so the difference between the two
            // ends gives the amount for the range.
            TimeSpan stopped = end.ElapsedStops - start.ElapsedStops;
            List<TrackPoint> points = activity.TrackPoints.Where(x => x.No >= start.No && x.No <= end.No).ToList();

            result.Activity = activity.Name;
            result.Distance = end.Distance - start.Distance;
            result.TotalTime = end.ElapsedTime - start.ElapsedTime;
            result.MovingTime = end.ElapsedTime - start.ElapsedTime - stopped;
            result.StoppedTime = stopped;
            // Distance over seconds is treated as metres per second and converted to internal
            // speed units; a zero time gives 0 rather than dividing by zero.
            result.AverageSpeed = result.TotalTime != TimeSpan.Zero ? Speed.Convert(result.Distance / result.TotalTime.TotalSeconds, SpeedUnits.Ms, Units.InternalSpeed, -1) : 0;
            result.MovingSpeed = result.MovingTime != TimeSpan.Zero ? Speed.Convert(result.Distance / result.MovingTime.TotalSeconds, SpeedUnits.Ms, Units.InternalSpeed, -1) : 0;
            // Max throws InvalidOperationException if no track point has a No within the range.
            result.MaximumSpeed = points.Max(x => x.Speed);
            result.ElevationGain = points.Where(x => x.Ascent > 0).Sum(x => x.Ascent);
            result.ElevationLoss = Math.Abs(points.Where(x => x.Ascent < 0).Sum(x => x.Ascent));

            double dist1 = points.Where(x => x.Ascent > 0).Sum(x => x.Length);
            // For example, 50 of gain over ascending points whose lengths sum to 1000 gives 5.
            result.AverageAscent = dist1 > 0 ? result.ElevationGain / dist1 * 100 : 0;

            double dist2 = points.Where(x => x.Ascent < 0).Sum(x => x.Length);
            result.AverageDescent = dist2 > 0 ? result.ElevationLoss / dist2 * 100 : 0;

            if (points.Any(x => x.HeartRate > 0))
                result.AverageHeartRate = points.Where(x => x.HeartRate > 0).Average(x => x.HeartRate); 

            if (points.Any(x => x.Cadence > 0))
            {
                // When the activity allows zeros in cadence, the threshold drops to -1 so zero
                // readings count in the average; otherwise only positive readings do, and power
                // follows the same rule.
                double range1 = activity.ZerosInCadence ? -1 : 0;
                result.AverageCadence = points.Where(x => x.Cadence > range1).Average(x => x.Cadence);
            }

            if (points.Any(x => x.Power > 0))
            {
                double range2 = activity.ZerosInPower ? -1 : 0;
                result.AveragePower = points.Where(x => x.Power > range2).Average(x => x.Power);
            }

            return result;
        }

        /// <summary>
        /// Shared by every module, so one update from any module delays the next non-forced update
        /// from all of them.
        /// </summary>
        private static DateTime timer = DateTime.Now;
        
        public static void Show(IActivityDocumentModule module, TrackSelection selection, bool forceDisplay)
        {
            if (module.IsParent && selection != null && selection.Activity != null)
            {
                DateTime now = DateTime.Now;

                // Recomputes at most once per 100 ms while a selection is changing; forceDisplay
                // skips the wait.
                if (now - timer >= TimeSpan.FromMilliseconds(100) || forceDisplay)
                {
                    timer = now;
                    SelectionData data = GetData(selection.Activity, selection.Start, selection.End);
                    Context.MainModule.View.SelectionGrid.SelectedObject = data;
                }
            }
            else if (module.IsParent)
            {
                if (selection == null || selection.Activity == null)
                    Context.MainModule.View.SelectionGrid.SelectedObject = null;
            }
        }
    }
}
