// The map of Velratec. The original showed map tiles fetched from an online map server; that
// server can't be had here, so this map fetches no tiles and draws the tracks and markers on a
// plain background (Mode is kept for the callers but changes nothing on screen).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using TomShane.Velratec.Core;

namespace TomShane.Velratec.Map
{
	/// <summary>
	/// Shows polylines and markers at geographic positions, projected by Web Mercator (256 pixels
	/// for the world at zoom 0, twice as many at each level). Drags to pan, wheels to zoom.
	/// </summary>
	public class MapControl : UserControl
	{
		const int TileSize = 256;
		/// <summary>
		/// Latitudes are clamped to this so the Mercator y stays finite; at it y reaches 0 or 1 and
		/// the world is square.
		/// </summary>
		const double MaxLatitude = 85.05112878;
		/// <summary>
		/// Pixels kept free on each side by SetBounds. They are dropped when the smaller side is 32
		/// pixels or less.
		/// </summary>
		const int FitMargin = 8;

		List<MapOverlay> overlays = new List<MapOverlay>();
		// the centre in Mercator coordinates, 0..1 from west to east and from north to south
		double centerX = 0.5;
		double centerY = 0.5;
		int zoom;
		MapMode mode;
		bool dragging;
		Point dragFrom;
		/// <summary>
		/// The last position seen by OnMouseMove, reported by MouseLeave, which has no mouse
		/// location of its own.
		/// </summary>
		IGeoPoint3 lastPosition = new GeoPoint3();
		ToolTip toolTip = new ToolTip();
		string toolTipText;

		public event EventHandler<EventArgs> MapLoaded;
		public event EventHandler<EventArgs> MapChanged;
		public event EventHandler<EventArgs> ZoomChanged;
		public event EventHandler<EventArgs> DragEnd;
		/// <summary>
		/// These hide the Control events, so a handler added through a Control reference gets the
		/// base events instead.
		/// </summary>
		public new event EventHandler<MapMouseEventArgs> MouseMove;
		public new event EventHandler<MapMouseEventArgs> MouseUp;
		public new event EventHandler<MapMouseEventArgs> MouseLeave;

		public MapControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			BackColor = Color.FromArgb(233, 231, 226);
		}

		/// <summary>
		/// Whether the left mouse button pans the map.
		/// </summary>
		public bool Draggable { get; set; }

		public int MaxZoom { get { return 21; } }

		public int Zoom
		{
			get { return zoom; }
			set
			{
				// Out-of-range levels are clamped to 0..MaxZoom, not rejected.
				value = Math.Max(0, Math.Min(MaxZoom, value));
				if (zoom != value)
				{
					zoom = value;
					Invalidate();
					if (ZoomChanged != null)
						ZoomChanged(this, EventArgs.Empty);
				}
			}
		}

		public MapMode Mode
		{
			get { return mode; }
			set
			{
				if (mode != value)
				{
					mode = value;
					if (MapChanged != null)
						MapChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The map needs nothing to load: it is ready once it has a window.
		/// </summary>
		public bool IsInitialized()
		{
			return IsHandleCreated;
		}

		/// <summary>
		/// Centres the map on the area between two corners and zooms in as far as it fits.
		/// </summary>
		public void SetBounds(IGeoPoint3 corner1, IGeoPoint3 corner2)
		{
			double x1 = ToMercatorX(Math.Min(corner1.Longitude, corner2.Longitude));
			double x2 = ToMercatorX(Math.Max(corner1.Longitude, corner2.Longitude));
			double y1 = ToMercatorY(Math.Max(corner1.Latitude, corner2.Latitude));
			double y2 = ToMercatorY(Math.Min(corner1.Latitude, corner2.Latitude));
			centerX = (x1 + x2) / 2;
			centerY = (y1 + y2) / 2;
			// The margin is used only when both sides exceed 4 * FitMargin, leaving some room to
			// fit into.
			int margin = Math.Min(ClientSize.Width, ClientSize.Height) > 4 * FitMargin ? FitMargin : 0;
			double width = Math.Max(1, ClientSize.Width - 2 * margin);
			double height = Math.Max(1, ClientSize.Height - 2 * margin);
			// Start at the deepest level and step out until both spans fit. Example: an x span of
			// 0.01 in 500 pixels allows 256 * 2^z <= 50000, so z = 7. At zoom 0 the loop stops
			// even if the area still does not fit.
			int z = MaxZoom;
			while (z > 0 && ((x2 - x1) * WorldSize(z) > width || (y2 - y1) * WorldSize(z) > height))
				z--;
			// The centre changed even if the level did not, and Zoom only repaints on a change of
			// level.
			Invalidate();
			Zoom = z;
		}

		public void SetCenter(IGeoPoint3 center)
		{
			centerX = ToMercatorX(center.Longitude);
			centerY = ToMercatorY(center.Latitude);
			Invalidate();
		}

		public GeoBounds GetBounds()
		{
			// The bottom-left corner has the smallest latitude and longitude and the top-right the
			// largest, as GeoBounds expects.
			IGeoPoint3 a = FromClient(new PointF(0, ClientSize.Height));
			IGeoPoint3 b = FromClient(new PointF(ClientSize.Width, 0));
			return new GeoBounds { LeftTop = a, RightBottom = b };
		}

		#region Projection

		static double WorldSize(int zoom)
		{
			// Zoom 0 gives 256 pixels for the world and zoom 1 gives 512.
			return TileSize * Math.Pow(2, zoom);
		}

		static double ToMercatorX(double longitude)
		{
			// -180 maps to 0, 0 to 0.5 and 180 to 1.
			return (longitude + 180) / 360;
		}

		static double ToMercatorY(double latitude)
		{
			double r = Math.Max(-MaxLatitude, Math.Min(MaxLatitude, latitude)) * Math.PI / 180;
			// Latitude 0 gives 0.5. Northern latitudes give smaller y, because client y grows
			// downward.
			return (1 - Math.Log(Math.Tan(r) + 1 / Math.Cos(r)) / Math.PI) / 2;
		}

		/// <summary>
		/// The client point of a geographic position.
		/// </summary>
		internal PointF ToClient(IGeoPoint3 position)
		{
			double size = WorldSize(zoom);
			return new PointF(
				(float)((ToMercatorX(position.Longitude) - centerX) * size + ClientSize.Width / 2.0),
				(float)((ToMercatorY(position.Latitude) - centerY) * size + ClientSize.Height / 2.0));
		}

		/// <summary>
		/// The geographic position of a client point.
		/// </summary>
		internal GeoPoint3 FromClient(PointF point)
		{
			double size = WorldSize(zoom);
			double x = centerX + (point.X - ClientSize.Width / 2.0) / size;
			double y = centerY + (point.Y - ClientSize.Height / 2.0) / size;
			// This is the inverse of ToMercatorX/Y. x is not wrapped into 0..1, so after panning
			// east or west the longitude follows it past ±180.
			return new GeoPoint3(Math.Atan(Math.Sinh(Math.PI * (1 - 2 * y))) * 180 / Math.PI, x * 360 - 180, 0);
		}

		#endregion

		#region Overlays

		internal void AddOverlay(MapOverlay overlay)
		{
			overlays.Add(overlay);
			Invalidate();
		}

		internal void RemoveOverlay(MapOverlay overlay)
		{
			overlays.Remove(overlay);
			Invalidate();
		}

		IEnumerable<MapPolyline> Lines
		{
			// OrderBy is stable, so lines of equal ZOrder keep the order in which they were added.
			get { return overlays.OfType<MapPolyline>().OrderBy(x => x.ZOrder); }
		}

		MapPolyline LineAt(Point p)
		{
			// Reversed so the line drawn last, the topmost, takes the mouse.
			return Lines.Reverse().FirstOrDefault(x => x.Visible && x.ListenToEvents && x.HitTest(p));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// Lines go in ZOrder and markers after them, so markers always sit on top. The loop
			// runs over a copied list.
			foreach (MapOverlay overlay in Lines.Cast<MapOverlay>().Concat(overlays.OfType<MapMarker>()).ToList())
			{
				if (overlay.Visible)
					overlay.Draw(e.Graphics);
			}
		}

		#endregion

		#region Mouse

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// IsInitialized becomes true at the same moment, since both depend on the window
			// handle.
			if (MapLoaded != null)
				MapLoaded(this, EventArgs.Empty);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			MapPolyline line = LineAt(e.Location);
			if (line != null)
				line.OnMouseDown(new MapMouseEventArgs(e.Button, FromClient(e.Location)));
			// a line's handler may have turned dragging off
			if (Draggable && e.Button == MouseButtons.Left)
			{
				dragging = true;
				dragFrom = e.Location;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (dragging)
			{
				double size = WorldSize(zoom);
				// x is left unclamped so the map can pan freely east and west. y is held to 0..1
				// so the view centre stays between the poles.
				centerX -= (e.X - dragFrom.X) / size;
				centerY = Math.Max(0, Math.Min(1, centerY - (e.Y - dragFrom.Y) / size));
				// Each move pans by its own step, so the drag origin follows the mouse.
				dragFrom = e.Location;
				Invalidate();
			}
			MapMouseEventArgs args = new MapMouseEventArgs(e.Button, lastPosition = FromClient(e.Location));
			MapPolyline line = LineAt(e.Location);
			// A line under the mouse takes the event. The map's MouseMove fires only when no line
			// is hit.
			if (line != null)
				line.OnMouseMove(args);
			else if (MouseMove != null)
				MouseMove(this, args);

			// The topmost listening marker that has Text provides the tooltip. No such marker
			// clears it.
			MapMarker marker = overlays.OfType<MapMarker>().LastOrDefault(x => x.Visible && x.ListenToEvents && x.Text != null && x.HitTest(e.Location));
			string text = marker != null ? marker.Text : null;
			// The tooltip is set only when the text changes, not on every move.
			if (text != toolTipText)
			{
				toolTipText = text;
				toolTip.SetToolTip(this, text);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (dragging)
			{
				dragging = false;
				// DragEnd fires only after a left-button drag that began while Draggable was true.
				if (DragEnd != null)
					DragEnd(this, EventArgs.Empty);
			}
			MapMouseEventArgs args = new MapMouseEventArgs(e.Button, FromClient(e.Location));
			MapPolyline line = LineAt(e.Location);
			if (line != null)
				line.OnMouseUp(args);
			else if (MouseUp != null)
				MouseUp(this, args);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (MouseLeave != null)
				MouseLeave(this, new MapMouseEventArgs(MouseButtons.None, lastPosition));
		}

		/// <summary>
		/// Zooms one level in or out, keeping the position under the mouse in place.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			GeoPoint3 fixedPoint = FromClient(e.Location);
			// Each wheel event moves exactly one level, whatever the size of Delta.
			int z = Math.Max(0, Math.Min(MaxZoom, zoom + Math.Sign(e.Delta)));
			if (z == zoom)
				return;
			double size = WorldSize(z);
			// The centre is solved for the new level so that fixedPoint lands back under e.X, e.Y.
			centerX = ToMercatorX(fixedPoint.Longitude) - (e.X - ClientSize.Width / 2.0) / size;
			centerY = ToMercatorY(fixedPoint.Latitude) - (e.Y - ClientSize.Height / 2.0) / size;
			// This is set last, so the repaint and ZoomChanged see the new centre. z differs from
			// zoom here, so both always happen.
			Zoom = z;
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
