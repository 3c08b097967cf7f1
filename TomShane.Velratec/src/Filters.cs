using System;
using System.Collections.Generic;
using System.Linq;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	static class Filters
	{
		// the tolerance in metres of the map's detail levels: full, highest, high, medium, low, lowest
		static readonly double[] mapDetails = { 0, 1, 2.5, 5, 10, 20 };

		// the number of steps a chart's line takes along the activity at each detail level: full, highest, high, medium, low, lowest
		static readonly int[] chartSteps = { 10000, 4000, 2000, 1000, 500, 250 };

		/// <summary>
		/// The width of one step of a chart's argument (metres or seconds): a bar covers barInterval kilometres
		/// or minutes; a line divides the activity into the steps of its detail level.
		/// </summary>
		public static double GetChartInterval(Activity activity, int detail, int barInterval, ChartArgument argument, ChartType type)
		{
			if (type == ChartType.Bars)
				return Math.Max(1, barInterval) * (argument == ChartArgument.Distance ? 1000 : 60);

			double length = argument == ChartArgument.Distance ? activity.Distance : activity.TotalTime.TotalSeconds;
			// Out-of-range detail is clamped to the nearest level, e.g. 42,000 m at detail 3 gives
			// 42 m steps.
			double interval = length / chartSteps[Math.Max(0, Math.Min(chartSteps.Length - 1, detail))];
			return interval > 0 ? interval : 1;
		}

		public static double GetMapDetail(int detail)
		{
			return mapDetails[Math.Max(0, Math.Min(mapDetails.Length - 1, detail))];
		}

		/// <summary>
		/// The points with a position that draw the track within the tolerance (metres off the line
		/// between the kept points, Douglas-Peucker); a tolerance of 0 keeps them all.
		/// </summary>
		public static List<TrackPoint> PointReduction(Activity activity, IEnumerable<TrackPoint> points, double tolerance)
		{
			// A zero latitude or longitude counts as no position, so such points are dropped even
			// when tolerance is 0.
			List<TrackPoint> list = points.Where(x => x.Latitude != 0 && x.Longitude != 0).ToList();
			if (tolerance <= 0 || list.Count < 3)
				return list;

			// flat metres around the track's first point
			const double metres = Math.PI / 180 * 6378137;
			// Longitude is scaled by the cosine of the first point's latitude, a flat projection
			// whose east-west error grows as the track moves north or south of that point.
			double scale = Math.Cos(list[0].Latitude * Math.PI / 180);
			double[] x = list.Select(p => p.Longitude * metres * scale).ToArray();
			double[] y = list.Select(p => p.Latitude * metres).ToArray();

			bool[] keep = new bool[list.Count];
			keep[0] = keep[list.Count - 1] = true;
			// Spans are kept on an explicit stack rather than by recursion, so long tracks cannot
			// exhaust the call stack.
			Stack<int[]> spans = new Stack<int[]>();
			spans.Push(new[] { 0, list.Count - 1 });
			while (spans.Count > 0)
			{
				int[] span = spans.Pop();
				int a = span[0], b = span[1], far = -1;
				// Starting the maximum at the tolerance means only a point strictly farther than
				// the tolerance splits a span; otherwise far stays -1 and the span keeps only its
				// ends.
				double max = tolerance;
				for (int i = a + 1; i < b; i++)
				{
					double d = DistanceToSegment(x[i], y[i], x[a], y[a], x[b], y[b]);
					if (d > max)
					{
						max = d;
						far = i;
					}
				}
				if (far >= 0)
				{
					keep[far] = true;
					spans.Push(new[] { a, far });
					spans.Push(new[] { far, b });
				}
			}
			return list.Where((p, i) => keep[i]).ToList();
		}

		static double DistanceToSegment(double px, double py, double ax, double ay, double bx, double by)
		{
			double dx = bx - ax, dy = by - ay;
			double len = dx * dx + dy * dy;
			// The projection is clamped to the segment's ends; a zero-length segment measures to
			// its start.
			double t = len > 0 ? Math.Max(0, Math.Min(1, ((px - ax) * dx + (py - ay) * dy) / len)) : 0;
			double x = ax + t * dx - px, y = ay + t * dy - py;
			return Math.Sqrt(x * x + y * y);
		}
	}
}
