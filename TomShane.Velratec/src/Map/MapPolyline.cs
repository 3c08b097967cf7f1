using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using TomShane.Velratec.Core;

namespace TomShane.Velratec.Map
{
	/// <summary>
	/// A line through geographic positions, drawn in a colour, width and opacity.
	/// </summary>
	public class MapPolyline : MapOverlay
	{
		List<IGeoPoint3> positions = new List<IGeoPoint3>();
		Color color = Color.Blue;
		int weight = 3;
		double opacity = 1;
		/// <summary>
		/// A nesting count. Invalidate is ignored until every SuspendUpdate has been matched by a
		/// ResumeUpdate.
		/// </summary>
		int suspended;

		public event EventHandler<MapMouseEventArgs> MouseDown;
		public event EventHandler<MapMouseEventArgs> MouseUp;
		public event EventHandler<MapMouseEventArgs> MouseMove;

		public List<IGeoPoint3> Positions { get { return positions; } }

		public Color Color { get { return color; } set { color = value; Invalidate(); } }

		public int Weight { get { return weight; } set { weight = value; Invalidate(); } }

		/// <summary>
		/// From 0 (invisible) to 1 (opaque).
		/// </summary>
		public double Opacity { get { return opacity; } set { opacity = value; Invalidate(); } }

		/// <summary>
		/// Lines of a higher ZOrder are drawn over those of a lower one.
		/// </summary>
		public int ZOrder { get; set; }

		/// <summary>
		/// Redraws the line after its Positions changed.
		/// </summary>
		public void UpdatePositions()
		{
			Invalidate();
		}

		public void SuspendUpdate()
		{
			suspended++;
		}

		public void ResumeUpdate()
		{
			// An unmatched ResumeUpdate does not go below zero. The repaint still waits while
			// other suspensions remain.
			if (suspended > 0)
				suspended--;
			Invalidate();
		}

		protected override void Invalidate()
		{
			if (suspended == 0)
				base.Invalidate();
		}

		internal override void Draw(Graphics g)
		{
			// With fewer than two positions nothing is drawn, though HitTest still finds a single
			// position.
			if (positions.Count < 2)
				return;
			// Opacity is clamped to 0..1 and scaled to alpha. 0.5 gives 127.5, which Math.Round
			// takes to even, 128.
			using (Pen pen = new Pen(Color.FromArgb((int)Math.Round(Math.Max(0, Math.Min(1, opacity)) * 255), color), weight))
			{
				pen.LineJoin = LineJoin.Round;
				pen.StartCap = pen.EndCap = LineCap.Round;
				// points far outside the view overflow the graphics library: draw the parts in view
				RectangleF view = RectangleF.Inflate(new RectangleF(PointF.Empty, Map.ClientSize), weight + 8, weight + 8);
				List<PointF> run = new List<PointF>();
				PointF a = Map.ToClient(positions[0]);
				for (int i = 1; i < positions.Count; i++)
				{
					PointF b = Map.ToClient(positions[i]);
					PointF c = a, d = b;
					if (Clip(view, ref c, ref d))
					{
						// A visible piece that does not start where the run ended begins a new
						// run. That keeps a part that leaves and re-enters the view from being
						// bridged by a straight line.
						if (run.Count > 0 && run[run.Count - 1] != c)
							DrawRun(g, pen, run);
						if (run.Count == 0)
							run.Add(c);
						run.Add(d);
					}
					// The next segment starts at the unclipped point, not the clipped one.
					a = b;
				}
				DrawRun(g, pen, run);
			}
		}

		static void DrawRun(Graphics g, Pen pen, List<PointF> run)
		{
			if (run.Count > 1)
				g.DrawLines(pen, run.ToArray());
			run.Clear();
		}

		/// <summary>
		/// Cuts the segment a-b to the rectangle (Liang-Barsky); false if none of it is inside.
		/// </summary>
		static bool Clip(RectangleF r, ref PointF a, ref PointF b)
		{
			// t runs from 0 at a to 1 at b. t0 and t1 close in on the visible part.
			double t0 = 0, t1 = 1, dx = b.X - a.X, dy = b.Y - a.Y;
			double[] p = { -dx, dx, -dy, dy };
			double[] q = { a.X - r.Left, r.Right - a.X, a.Y - r.Top, r.Bottom - a.Y };
			for (int i = 0; i < 4; i++)
			{
				// The segment is parallel to this edge. If it lies outside the edge, none of it
				// can be inside.
				if (p[i] == 0)
				{
					if (q[i] < 0)
						return false;
				}
				else
				{
					// A negative p means the segment enters across this edge, which raises t0. A
					// positive p means it leaves, which lowers t1.
					double t = q[i] / p[i];
					if (p[i] < 0)
						t0 = Math.Max(t0, t);
					else
						t1 = Math.Min(t1, t);
				}
			}
			if (t0 > t1)
				return false;
			// a is overwritten before b is computed, so both ends are taken from the original
			// start.
			PointF start = a;
			if (t0 > 0)
				a = new PointF((float)(start.X + t0 * dx), (float)(start.Y + t0 * dy));
			if (t1 < 1)
				b = new PointF((float)(start.X + t1 * dx), (float)(start.Y + t1 * dy));
			return true;
		}

		/// <summary>
		/// Whether a client point lies on the line (within its width and a few pixels).
		/// </summary>
		internal bool HitTest(PointF p)
		{
			// Weight 3 gives a reach of 4.5 pixels from the centre line.
			double reach = weight / 2.0 + 3;
			PointF a = PointF.Empty;
			for (int i = 0; i < positions.Count; i++)
			{
				PointF b = Map.ToClient(positions[i]);
				if (i > 0 && DistanceToSegment(p, a, b) <= reach)
					return true;
				a = b;
			}
			// A single position is hit within reach of its point. An empty line is never hit.
			return positions.Count == 1 && DistanceToSegment(p, a, a) <= reach;
		}

		static double DistanceToSegment(PointF p, PointF a, PointF b)
		{
			double dx = b.X - a.X, dy = b.Y - a.Y;
			double len = dx * dx + dy * dy;
			// t is p's projection onto the segment, clamped to its ends. A zero-length segment
			// measures to a.
			double t = len > 0 ? Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len)) : 0;
			double x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
			return Math.Sqrt(x * x + y * y);
		}

		internal void OnMouseDown(MapMouseEventArgs e)
		{
			if (MouseDown != null)
				MouseDown(this, e);
		}

		internal void OnMouseUp(MapMouseEventArgs e)
		{
			if (MouseUp != null)
				MouseUp(this, e);
		}

		internal void OnMouseMove(MapMouseEventArgs e)
		{
			if (MouseMove != null)
				MouseMove(this, e);
		}
	}
}
