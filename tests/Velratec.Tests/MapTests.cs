using System;
using System.Drawing;
using System.Windows.Forms;
using TomShane.Velratec.Core;
using TomShane.Velratec.Map;
using Xunit;

namespace TomShane.Velratec.Tests
{
	public class MapControlTests
	{
		[Fact]
		public void ProjectsByWebMercatorAndBack()
		{
			using (var map = new MapControl { Size = new Size(256, 256) })
			{
				map.SetCenter(new GeoPoint3(0, 0, 0));
				Assert.Equal(0, map.Zoom);
				// at zoom 0 the whole world is 256 pixels wide, centred here
				Assert.Equal(new PointF(128, 128), map.ToClient(new GeoPoint3(0, 0, 0)));
				Assert.Equal(256, map.ToClient(new GeoPoint3(0, 180, 0)).X, 3);
				Assert.Equal(0, map.ToClient(new GeoPoint3(85.05112878, 0, 0)).Y, 3);
				// north is up
				Assert.True(map.ToClient(new GeoPoint3(50, 0, 0)).Y < 128);

				map.Zoom = 14;
				map.SetCenter(new GeoPoint3(50.08, 14.42, 0));
				var p = new GeoPoint3(50.0812, 14.4133, 0);
				var back = map.FromClient(map.ToClient(p));
				Assert.Equal(p.Latitude, back.Latitude, 4);
				Assert.Equal(p.Longitude, back.Longitude, 4);
				Assert.Equal(new PointF(128, 128), map.ToClient(new GeoPoint3(50.08, 14.42, 0)));
			}
		}

		[Fact]
		public void FitsATracksBoundsAtTheHighestZoomThatShowsThem()
		{
			using (var map = new MapControl { Size = new Size(400, 300) })
			{
				int changes = 0;
				map.ZoomChanged += (s, e) => changes++;
				// corners as MapModule.FitMap gives them: (min lat, min lon), (max lat, max lon)
				var a = new GeoPoint3(50.00, 14.30, 0);
				var b = new GeoPoint3(50.10, 14.55, 0);
				map.SetBounds(a, b);
				Assert.Equal(1, changes);

				var view = new RectangleF(0, 0, 400, 300);
				Assert.True(view.Contains(map.ToClient(a)) && view.Contains(map.ToClient(b)));
				var bounds = map.GetBounds();
				Assert.True(bounds.LeftTop.Latitude < 50.00 && bounds.LeftTop.Longitude < 14.30);
				Assert.True(bounds.RightBottom.Latitude > 50.10 && bounds.RightBottom.Longitude > 14.55);

				// one level closer and the track no longer fits
				map.Zoom++;
				Assert.False(view.Contains(map.ToClient(a)) && view.Contains(map.ToClient(b)));

				// a single point zooms in as far as the map goes
				map.SetBounds(a, a);
				Assert.Equal(map.MaxZoom, map.Zoom);
				Assert.Equal(new PointF(200, 150), map.ToClient(a));
			}
		}

		class TestMap : MapControl
		{
			public void Mouse(string what, int x, int y, MouseButtons button = MouseButtons.Left, int delta = 0)
			{
				var e = new MouseEventArgs(button, 1, x, y, delta);
				if (what == "down") OnMouseDown(e);
				else if (what == "move") OnMouseMove(e);
				else if (what == "up") OnMouseUp(e);
				else OnMouseWheel(e);
			}
		}

		[Fact]
		public void MouseGoesToTheTrackUnderItOrPansAndZoomsTheMap()
		{
			using (var map = new TestMap { Size = new Size(400, 300), Draggable = true })
			{
				var track = new MapPolyline { ListenToEvents = true, Weight = 3 };
				track.Positions.AddRange(new[] { new GeoPoint3(50, 14.3, 0), new GeoPoint3(50, 14.5, 0) });
				track.Map = map;
				map.SetBounds(track.Positions[0], track.Positions[1]);
				var log = new System.Collections.Generic.List<string>();
				// as MapModule does: a press on the track starts a selection instead of a pan
				track.MouseDown += (s, e) => { log.Add("track down " + e.Position.Longitude.ToString("0.0")); map.Draggable = false; };
				track.MouseMove += (s, e) => log.Add("track move");
				map.MouseMove += (s, e) => log.Add("map move " + e.Button);
				map.MouseUp += (s, e) => log.Add("map up");
				map.DragEnd += (s, e) => log.Add("drag end");

				PointF onTrack = map.ToClient(new GeoPoint3(50, 14.4, 0));
				map.Mouse("down", (int)onTrack.X, (int)onTrack.Y);
				map.Mouse("move", (int)onTrack.X + 5, (int)onTrack.Y);
				map.Mouse("move", (int)onTrack.X + 5, (int)onTrack.Y + 40);
				map.Mouse("up", (int)onTrack.X + 5, (int)onTrack.Y + 40);
				Assert.Equal(new[] { "track down 14.4", "track move", "map move Left", "map up" }, log);
				Assert.Equal(onTrack, map.ToClient(new GeoPoint3(50, 14.4, 0)));

				// a press beside the track pans the map by the distance dragged
				log.Clear();
				map.Draggable = true;
				map.Mouse("down", 10, 10);
				map.Mouse("move", 30, 0);
				map.Mouse("up", 30, 0);
				Assert.Equal(new[] { "map move Left", "drag end", "map up" }, log);
				Assert.Equal(new PointF(onTrack.X + 20, onTrack.Y - 10), map.ToClient(new GeoPoint3(50, 14.4, 0)));

				// the wheel zooms one level about the point under the mouse
				int zoom = map.Zoom;
				var under = map.FromClient(new PointF(100, 80));
				map.Mouse("wheel", 100, 80, MouseButtons.None, 120);
				Assert.Equal(zoom + 1, map.Zoom);
				Assert.Equal(100, map.ToClient(under).X, 2);
				Assert.Equal(80, map.ToClient(under).Y, 2);
			}
		}
	}
}
