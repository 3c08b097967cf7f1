/*
 * Checks the map control's Web Mercator projection, its fit to bounds and its mouse handling. Then
 * it checks what the map module draws for an activity, on a main window built by hand rather than
 * through the fixture. TestMap exposes the protected mouse handlers so presses, moves, releases
 * and wheel turns can be sent at pixel positions. The module test makes its own data file and
 * session. Its finally block saves, closes the window and clears Context's SessionChanged and
 * SessionSaved handlers, so later main modules start without them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TomShane.Velratec.Core;
using TomShane.Velratec.Map;
using TomShane.Velratec.Model;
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
				// A new control starts at zoom 0.
				Assert.Equal(0, map.Zoom);
				// at zoom 0 the whole world is 256 pixels wide, centred here
				Assert.Equal(new PointF(128, 128), map.ToClient(new GeoPoint3(0, 0, 0)));
				// Longitude 180 lands on the right edge at 256, and the Mercator limit latitude
				// lands on the top edge at 0.
				Assert.Equal(256, map.ToClient(new GeoPoint3(0, 180, 0)).X, 3);
				Assert.Equal(0, map.ToClient(new GeoPoint3(85.05112878, 0, 0)).Y, 3);
				// north is up
				Assert.True(map.ToClient(new GeoPoint3(50, 0, 0)).Y < 128);

				map.Zoom = 14;
				map.SetCenter(new GeoPoint3(50.08, 14.42, 0));
				var p = new GeoPoint3(50.0812, 14.4133, 0);
				// At zoom 14 a point near the centre goes to pixels and back within four decimal
				// places, and the centre itself maps to the middle of the 256-pixel control.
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
				// The box spans 0.1 degree north to south and 0.25 degree east to west.
				var b = new GeoPoint3(50.10, 14.55, 0);
				map.SetBounds(a, b);
				// The fit raises ZoomChanged exactly once.
				Assert.Equal(1, changes);

				var view = new RectangleF(0, 0, 400, 300);
				Assert.True(view.Contains(map.ToClient(a)) && view.Contains(map.ToClient(b)));
				// The visible area must strictly enclose the track's box.
				var bounds = map.GetBounds();
				Assert.True(bounds.LeftTop.Latitude < 50.00 && bounds.LeftTop.Longitude < 14.30);
				Assert.True(bounds.RightBottom.Latitude > 50.10 && bounds.RightBottom.Longitude > 14.55);

				// one level closer and the track no longer fits
				map.Zoom++;
				// One more level doubles the scale, so the two corners no longer both fit in 400
				// by 300.
				Assert.False(view.Contains(map.ToClient(a)) && view.Contains(map.ToClient(b)));

				// a single point zooms in as far as the map goes
				map.SetBounds(a, a);
				// Equal corners give a box with no size, so the fit goes to MaxZoom and centres
				// the point at 200, 150.
				Assert.Equal(map.MaxZoom, map.Zoom);
				Assert.Equal(new PointF(200, 150), map.ToClient(a));
			}
		}

		class TestMap : MapControl
		{
			public void Mouse(string what, int x, int y, MouseButtons button = MouseButtons.Left, int delta = 0)
			{
				var e = new MouseEventArgs(button, 1, x, y, delta);
				// Any word other than down, move or up is treated as a wheel turn with the given
				// delta.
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
				// A 3-pixel line along latitude 50 from longitude 14.3 to 14.5 that receives mouse
				// events. The map is then fitted to it.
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
				// The press lands on the track's middle, 14.4. The first move stays on the track
				// and goes to it. The second move, 40 pixels down, goes to the map. With dragging
				// turned off no drag end comes, and the map does not move.
				map.Mouse("down", (int)onTrack.X, (int)onTrack.Y);
				map.Mouse("move", (int)onTrack.X + 5, (int)onTrack.Y);
				map.Mouse("move", (int)onTrack.X + 5, (int)onTrack.Y + 40);
				map.Mouse("up", (int)onTrack.X + 5, (int)onTrack.Y + 40);
				Assert.Equal(new[] { "track down 14.4", "track move", "map move Left", "map up" }, log);
				Assert.Equal(onTrack, map.ToClient(new GeoPoint3(50, 14.4, 0)));

				// a press beside the track pans the map by the distance dragged
				log.Clear();
				map.Draggable = true;
				// A press at 10, 10 dragged to 30, 0 shifts the map 20 pixels right and 10 up.
				// This time a drag end comes before the mouse up.
				map.Mouse("down", 10, 10);
				map.Mouse("move", 30, 0);
				map.Mouse("up", 30, 0);
				Assert.Equal(new[] { "map move Left", "drag end", "map up" }, log);
				Assert.Equal(new PointF(onTrack.X + 20, onTrack.Y - 10), map.ToClient(new GeoPoint3(50, 14.4, 0)));

				// the wheel zooms one level about the point under the mouse
				int zoom = map.Zoom;
				var under = map.FromClient(new PointF(100, 80));
				// A wheel delta of 120, one notch, raises the zoom by one level and keeps the
				// place under 100, 80 at that pixel to two decimal places.
				map.Mouse("wheel", 100, 80, MouseButtons.None, 120);
				Assert.Equal(zoom + 1, map.Zoom);
				Assert.Equal(100, map.ToClient(under).X, 2);
				Assert.Equal(80, map.ToClient(under).Y, 2);
			}
		}
	}

	// what the map module puts on the map for an activity, through the main module on a fresh data file
	public class MapModuleTests
	{
		[Fact]
		public void ShowsAnActivitysTrackWithStartAndFinishAndFitsTheMapToIt()
		{
			// A data file of its own in a new temporary directory, with Context's session reset
			// onto it.
			Datafile.Initialize(Path.Combine(Path.GetTempPath(), "velratec-map-" + Guid.NewGuid().ToString("N"), Datafile.FileName));
			Context.ResetSession();
			var module = new MainModule();
			Context.Options.AutoOpenProjects = false;
			module.View.Show();
			try
			{
				var project = new Project(Context.Session) { Name = "Map", Created = DateTime.Now };
				Context.Session.CommitChanges();
				module.OpenProject(project.Id);

				var track = new SourceTrack { Name = "Ride", Date = new DateTime(2026, 5, 1, 8, 0, 0, DateTimeKind.Utc), Points = new List<SourceTrackPoint>() };
				for (int i = 0; i < 20; i++)
					track.Points.Add(new SourceTrackPoint { Time = track.Date.AddSeconds(10 * i), Latitude = 50 + 0.001 * i, Longitude = 14 + 0.002 * i, Elevation = 300 });
				Activity activity = new TrackProcessor(Context.Session).CreateActivity(track);
				activity.Project = Context.CurrentProject;
				// An activity with no track points. The single-track assertion below shows it gets
				// no line.
				var manual = new Activity(Context.Session) { Name = "Manual", Project = Context.CurrentProject };
				Context.Session.CommitChanges();

				var map = new MapModule();
				module.ShowDocument(map, true);
				map.AddActivity(activity);
				map.AddActivity(manual);
				Application.DoEvents();

				// The module's private dictionary from activity to drawn track.
				var tracks = (Dictionary<Activity, MapTrack>)typeof(MapModule).GetField("tracks", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(map);
				MapTrack line = Assert.Single(tracks.Values);
				Assert.Same(map.View.Map, line.Map);
				// The line takes the activity's colour.
				Assert.Equal(Color.FromArgb(activity.Color).ToArgb(), line.Color.ToArgb());
				Assert.Equal(50, line.Positions.First().Latitude, 6);
				Assert.Equal(50.019, line.Positions.Last().Latitude, 6);
				foreach (string marker in new[] { "mkStart", "mkFinish" })
					Assert.NotNull(typeof(MapTrack).GetField(marker, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(line));

				map.FitMap();
				GeoBounds bounds = map.View.Map.GetBounds();
				// After FitMap, both ends of the ride lie within the visible bounds.
				Assert.InRange(50.0, bounds.LeftTop.Latitude, bounds.RightBottom.Latitude);
				Assert.InRange(50.019, bounds.LeftTop.Latitude, bounds.RightBottom.Latitude);
				Assert.InRange(14.0, bounds.LeftTop.Longitude, bounds.RightBottom.Longitude);
				Assert.InRange(14.038, bounds.LeftTop.Longitude, bounds.RightBottom.Longitude);
			}
			finally
			{
				Context.SaveProject();
				module.View.Close();
				Application.DoEvents();
				foreach (string name in new[] { "SessionChanged", "SessionSaved" })
					typeof(Context).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			}
		}
	}
}
