using System;
using System.Drawing;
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
	}
}
