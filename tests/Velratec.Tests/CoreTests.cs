/*
 * Tests for GeoPoint3's earth-centred coordinates, chord distances and degree–radian conversions,
 * and for Utilities' text cleaning, country list and temp folder cleanup.
 */
using System;
using System.IO;
using TomShane.Velratec.Core;
using Xunit;

namespace TomShane.Velratec.Tests
{
	public class GeoPoint3Tests
	{
		[Fact]
		public void ConvertsToEarthCentredCoordinates()
		{
			// On the equator at longitude 0, the point lies on the X axis at Radius.
			var equator = new GeoPoint3(0, 0, 0).ToPoint3();
			Assert.Equal(GeoPoint3.Radius, equator.X, 3);
			Assert.Equal(0, equator.Y, 3);
			Assert.Equal(0, equator.Z, 3);

			// the poles lie on the WGS 84 semi-minor axis, raised by the elevation
			var pole = new GeoPoint3(90, 0, 100);
			// Checked to 0 decimal places, that is, to the whole metre.
			Assert.Equal(6356752.314 + 100, pole.Z, 0);
			Assert.Equal(0, pole.X, 3);

			var east = new GeoPoint3(0, 90, 0);
			Assert.Equal(GeoPoint3.Radius, east.Y, 3);
		}

		[Fact]
		public void DistanceIsTheChordBetweenPointsWithAndWithoutElevation()
		{
			var a = new GeoPoint3(0, 0, 0);
			var b = new GeoPoint3(0, 1, 0);
			// Two points one degree apart on the equator are joined by a chord of
			// 2·Radius·sin(0.5°), slightly shorter than the arc between them.
			double chord = 2 * GeoPoint3.Radius * Math.Sin(Utilities.ToRadians(0.5));
			Assert.Equal(chord, GeoPoint3.GetDistance(a, b), 3);
			Assert.Equal(GeoPoint3.GetDistance(a, b), GeoPoint3.GetDistance(b, a), 6);

			var high = new GeoPoint3(0, 0, 500);
			// GetDistance counts the 500 m difference in height; GetDistance2 ignores elevation
			// and gives 0 for the same position.
			Assert.Equal(500, GeoPoint3.GetDistance(a, high), 3);
			Assert.Equal(0, GeoPoint3.GetDistance2(a, high), 3);
		}

		[Fact]
		public void RadiansAndDegreesConvertBothWays()
		{
			Assert.Equal(Math.PI, Utilities.ToRadians(180), 12);
			Assert.Equal(90, Utilities.ToDegrees(Math.PI / 2), 12);
			var p = new GeoPoint3(50.1, 14.4, 300).ToRadians().ToDegrees();
			Assert.Equal(50.1, p.Latitude, 12);
			Assert.Equal(14.4, p.Longitude, 12);
			Assert.Equal(300, p.Elevation);
		}
	}

	public class UtilitiesTests
	{
		[Fact]
		public void TextIsCleanedForNamesAndFiles()
		{
			Assert.Equal("Prilis zlutoucky kun", Utilities.RemoveDiacritics("Příliš žluťoučký kůň"));
			// The first invalid file-name character must become "-", while a valid name is left as
			// it is.
			var invalid = Path.GetInvalidFileNameChars()[0];
			Assert.Equal("a-b", Utilities.MakeValidFileName("a" + invalid + "b"));
			Assert.Equal("ride 1.gpx", Utilities.MakeValidFileName("ride 1.gpx"));
		}

		[Fact]
		public void CountriesAreListedOnceByEnglishName()
		{
			var list = Utilities.GetCountryList();
			Assert.NotEmpty(list);
			Assert.Equal(list.Count, new System.Collections.Generic.HashSet<string>(list.ConvertAll(c => c.Code)).Count);
			for (int i = 1; i < list.Count; i++)
				Assert.True(string.Compare(list[i - 1].EnglishName, list[i].EnglishName) <= 0);
			Assert.Equal("Germany", Utilities.GetCountryName("DE"));
		}

		[Fact]
		public void TempDirIsCleanedUp()
		{
			var dir = Utilities.GetBaseTempDir();
			Assert.Equal(Path.Combine(Path.GetTempPath(), TomShane.Velratec.Core.Constants.TempDir), dir);
			Directory.CreateDirectory(Path.Combine(dir, "sub"));
			// Cleanup must remove the temp folder together with the sub-folder made in it.
			Utilities.CleanupTempDir();
			Assert.False(Directory.Exists(dir));
		}
	}
}
