/*
 * Reads tracks from GPX, TCX, FIT, HRM and zipped STE files through TrackImporter, turns them into
 * activities with TrackProcessor, and checks the figures against values worked out by hand from
 * the points. Import collects tracks through the TrackAdded event. MakeActivity creates the
 * activity on a session over an in-memory store and recalculates it with Plain.
 * TrackProcessorTests builds point lists directly to check stops and splits. FitFile writes a FIT
 * file byte by byte, with its header and CRCs, so the binary reader can be checked on known
 * records and on a corrupted copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using ICSharpCode.SharpZipLib.Zip;
using TomShane.Velratec.Core;
using TomShane.Velratec.Model;
using Xunit;

namespace TomShane.Velratec.Tests
{
	public class TrackImportTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so each test writes into its own folder, and
		/// Dispose removes it with everything in it.
		/// </summary>
		private readonly string dir = Path.Combine(Path.GetTempPath(), "velratec-track-" + Guid.NewGuid().ToString("N"));

		// no smoothing, so that the figures are the points' own
		internal static readonly TrackProcessorParams Plain = new TrackProcessorParams { ZeroSpeedThreshold = 1.5 };

		public TrackImportTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		private string Write(string name, string text)
		{
			string path = Path.Combine(dir, name);
			File.WriteAllText(path, text);
			return path;
		}

		/// <summary>
		/// Each track must arrive both through TrackAdded and in TrackData, in the same order.
		/// Tracks that fail to read are returned too, marked as errors, as the malformed-file test
		/// shows.
		/// </summary>
		internal static List<SourceTrack> Import(params string[] files)
		{
			var importer = new TrackImporter();
			var added = new List<SourceTrack>();
			importer.TrackAdded += (sender, track) => added.Add(track);
			importer.ImportTracks(files.Select(x => new ImportFileInfo { FileName = x }).ToList());
			Assert.Equal(importer.TrackData, added);
			return added;
		}

		// activities live in a unit of work on an in-memory store; the zones are read through the default layer
		internal static UnitOfWork NewSession()
		{
			// The layer is set only while none exists; after that every session shares whatever
			// layer is in place.
			if (XpoDefault.DataLayer == null)
				XpoDefault.DataLayer = new SimpleDataLayer(new InMemoryDataStore());
			return new UnitOfWork();
		}

		internal static Activity MakeActivity(SourceTrack track)
		{
			var processor = new TrackProcessor(NewSession());
			Activity activity = processor.CreateActivity(track);
			processor.RecalcTrack(activity, Plain);
			return activity;
		}

		private const string Gpx = @"<?xml version=""1.0""?>
<gpx version=""1.1"" xmlns=""http://www.topografix.com/GPX/1/1"" xmlns:tpx=""http://www.garmin.com/xmlschemas/TrackPointExtension/v1"">
 <trk><name>Morning ride</name><trkseg>
  <trkpt lat=""50"" lon=""14""><ele>100</ele><time>2026-05-01T08:00:00Z</time><extensions><tpx:TrackPointExtension><tpx:hr>100</tpx:hr></tpx:TrackPointExtension></extensions></trkpt>
  <trkpt lat=""50"" lon=""14.001""><ele>110</ele><time>2026-05-01T08:00:10Z</time><extensions><tpx:TrackPointExtension><tpx:hr>120</tpx:hr></tpx:TrackPointExtension></extensions></trkpt>
  <trkpt lat=""50"" lon=""14.002""><ele>105</ele><time>2026-05-01T08:00:20Z</time><extensions><tpx:TrackPointExtension><tpx:hr>140</tpx:hr></tpx:TrackPointExtension></extensions></trkpt>
  <trkpt lat=""50"" lon=""14.003""><ele>120</ele><time>2026-05-01T08:00:30Z</time><extensions><tpx:TrackPointExtension><tpx:hr>160</tpx:hr></tpx:TrackPointExtension></extensions></trkpt>
 </trkseg></trk>
</gpx>";

		[Fact]
		public void GpxBecomesAnActivityWithTheFiguresOfItsPoints()
		{
			// One trk element yields one track, named from its name and dated at the first point's
			// time in UTC.
			var track = Import(Write("ride.gpx", Gpx)).Single();
			Assert.Equal("Morning ride", track.Name);
			Assert.Equal(new DateTime(2026, 5, 1, 8, 0, 0, DateTimeKind.Utc), track.Date);

			Activity activity = MakeActivity(track);
			var p = activity.TrackPoints;
			// The expected distance is the sum of the three legs as GeoPoint3 measures them, so
			// the test holds whatever formula that uses.
			double distance = GeoPoint3.GetDistance(p[0], p[1]) + GeoPoint3.GetDistance(p[1], p[2]) + GeoPoint3.GetDistance(p[2], p[3]);

			Assert.Equal(4, activity.PointCount);
			Assert.Equal(distance, activity.Distance, 6);
			Assert.InRange(activity.Distance, 217, 218);
			Assert.Equal(TimeSpan.FromSeconds(30), activity.TotalTime);
			// Moving time equals total time because each leg covers about 72 m in 10 s, well above
			// the threshold in Plain.
			Assert.Equal(TimeSpan.FromSeconds(30), activity.MovingTime);
			Assert.Equal(distance / 30 * 3.6, activity.AverageSpeed, 6);
			// Elevations 100, 110, 105, 120 give a gain of 10 + 15 = 25, a loss of 5 and a range
			// of 100 to 120. Heart rates average (100 + 120 + 140 + 160) / 4 = 130.
			Assert.Equal(25, activity.ElevationGain, 6);
			Assert.Equal(5, activity.ElevationLoss, 6);
			Assert.Equal(100, activity.MinimumElevation, 6);
			Assert.Equal(120, activity.MaximumElevation, 6);
			Assert.Equal(130, activity.AverageHeartRate, 6);
			Assert.Equal(100, activity.MinimumHeartRate, 6);
			Assert.Equal(160, activity.MaximumHeartRate, 6);

			// a point without a time takes the time of the point before it
			var untimed = Import(Write("untimed.gpx", Gpx.Replace("<time>2026-05-01T08:00:20Z</time>", ""))).Single();
			// Removing the third point's time leaves Points[2] with the 08:00:10 of Points[1].
			Assert.Equal(untimed.Points[1].Time, untimed.Points[2].Time);
		}

		[Fact]
		public void TcxLapsBecomeSplitsWithTheirEnergy()
		{
			string tcx = @"<?xml version=""1.0""?>
<TrainingCenterDatabase xmlns=""http://www.garmin.com/xmlschemas/TrainingCenterDatabase/v2"" xmlns:x=""http://www.garmin.com/xmlschemas/ActivityExtension/v2"">
 <Activities><Activity Sport=""Biking""><Id>Evening loop</Id>
  <Lap StartTime=""2026-05-01T18:00:00Z""><Calories>40</Calories><Track>
   <Trackpoint><Time>2026-05-01T18:00:00Z</Time><AltitudeMeters>200</AltitudeMeters><DistanceMeters>0</DistanceMeters><HeartRateBpm><Value>110</Value></HeartRateBpm><Cadence>80</Cadence></Trackpoint>
   <Trackpoint><Time>2026-05-01T18:01:00Z</Time><AltitudeMeters>210</AltitudeMeters><DistanceMeters>500</DistanceMeters><HeartRateBpm><Value>130</Value></HeartRateBpm><Cadence>90</Cadence><Extensions><x:TPX><x:Speed>8</x:Speed><x:Watts>200</x:Watts></x:TPX></Extensions></Trackpoint>
  </Track></Lap>
  <Lap StartTime=""2026-05-01T18:01:00Z""><Calories>60</Calories><Track>
   <Trackpoint><Time>2026-05-01T18:02:00Z</Time><AltitudeMeters>205</AltitudeMeters><DistanceMeters>1000</DistanceMeters><HeartRateBpm><Value>150</Value></HeartRateBpm><Cadence>100</Cadence><Extensions><x:TPX><x:Speed>8</x:Speed></x:TPX></Extensions></Trackpoint>
  </Track></Lap>
 </Activity></Activities>
</TrainingCenterDatabase>";
			var track = Import(Write("loop.tcx", tcx)).Single();
			Assert.Equal("Evening loop", track.Name);
			// Each Lap's Calories becomes one EnergyList entry, and TotalEnergy is their sum, 40 +
			// 60 = 100.
			Assert.Equal(new double[] { 40, 60 }, track.EnergyList);
			Assert.Equal(100, track.TotalEnergy);
			// Splits count laps from 1 for each trackpoint: the first lap's two points get 1 and
			// the second lap's point gets 2.
			Assert.Equal(new[] { 1, 1, 2 }, track.Points.Select(x => x.Split));
			// The extension speed is in m/s and is kept in km/h, 8 × 3.6 = 28.8. Power is given
			// only on the second point.
			Assert.Equal(8 * 3.6, track.Points[1].Speed, 6);
			Assert.Equal(200, track.Points[1].Power);

			Activity activity = MakeActivity(track);
			// Distance follows the last point's DistanceMeters, 1000. Average cadence is (80 + 90
			// + 100) / 3 = 90.
			Assert.Equal(1000, activity.Distance, 6);
			Assert.Equal(TimeSpan.FromMinutes(2), activity.TotalTime);
			Assert.Equal(100, activity.EnergyBurned, 6);
			Assert.Equal(90, activity.AverageCadence, 6);
			var splits = activity.ActivitySplits.OrderBy(x => x.No).ToList();
			// The second split is counted from the first lap's last point at 500 m to 1000 m, so
			// both are 500 m, and each split keeps its lap's calories.
			Assert.Equal(new double[] { 500, 500 }, splits.Select(x => x.Distance));
			Assert.Equal(new double[] { 40, 60 }, splits.Select(x => x.EnergyBurned));
		}

		[Fact]
		public void FitRecordsEventsAndLapsAreRead()
		{
			string path = Path.Combine(dir, "ride.fit");
			File.WriteAllBytes(path, FitFile.Build());

			var track = Import(path).Single();
			Assert.Null(track.Message);
			var points = track.Points;
			// FIT time stamps count seconds from the epoch built here, so the first record, at T0,
			// is the track's date.
			var start = new DateTime(1989, 12, 31, 0, 0, 0, DateTimeKind.Utc).AddSeconds(FitFile.T0);

			// three records (the third with a compressed time stamp that rolls over), a stop, a start and one more record
			Assert.Equal(new double[] { 0, 10, 40, 45, 85, 95 }, points.Select(x => (x.Time - start).TotalSeconds));
			Assert.Equal(start, track.Date);
			// The points at 45 s and 85 s come from the stop and start events. They repeat the
			// last record's heart rate and distance with zero speed.
			Assert.Equal(new double[] { 120, 125, 130, 130, 130, 135 }, points.Select(x => x.HeartRate));
			// Stored distances 0, 5000, 10000, 15000 read as 0, 50, 100, 150 m, a scale of 100.
			// The stored speed of 5000 reads as 5 m/s, shown as 18 km/h.
			Assert.Equal(new double[] { 0, 50, 100, 100, 100, 150 }, points.Select(x => Math.Round(x.Distance, 2)));
			Assert.Equal(new double[] { 5 * 3.6, 5 * 3.6, 5 * 3.6, 0, 0, 5 * 3.6 }, points.Select(x => Math.Round(x.Speed, 6)));
			// The stored altitude (250 + 500) × 5 = 3750 reads back as 250 m.
			Assert.Equal(250, points[0].Elevation, 3);
			Assert.Equal(50, points[1].Latitude, 5);
			Assert.Equal(14, points[1].Longitude, 5);
			// The single lap message gives the one energy entry, 150.
			Assert.Equal(new double[] { 150 }, track.EnergyList);
			Assert.Equal(150, track.TotalEnergy);
		}

		[Fact]
		public void HrmRowsBecomePointsWithDistanceFromSpeed()
		{
			// Five rows at a 5 s interval from StartTime, each holding a heart rate and a speed.
			string hrm = "[Params]\r\nVersion=106\r\nMonitor=22\r\nSMode=10000000\r\nDate=20260115\r\nStartTime=10:00:00.0\r\n" +
				"Length=00:00:20.0\r\nInterval=5\r\n\r\n[IntTimes]\r\n\r\n[HRData]\r\n120\t360\r\n125\t360\r\n130\t360\r\n135\t360\r\n140\t360\r\n";
			var track = Import(Write("ride.hrm", hrm)).Single();
			Assert.Null(track.Message);
			Assert.Equal(new double[] { 120, 125, 130, 135, 140 }, track.Points.Select(x => x.HeartRate));
			Assert.Equal(new double[] { 0, 5, 10, 15, 20 }, track.Points.Select(x => (x.Time - track.Date).TotalSeconds));
			// The stored 360 reads as 36 km/h.
			Assert.All(track.Points, x => Assert.Equal(36, x.Speed, 6));
			// 36 km/h over the 5 s interval: 50 m a row
			Assert.Equal(new double[] { 50, 100, 150, 200, 250 }, track.Points.Select(x => Math.Round(x.Distance, 6)));

			Activity activity = MakeActivity(track);
			// The activity counts distance from the first point, 250 − 50 = 200 m, which matches
			// 20 s at 36 km/h (10 m/s).
			Assert.Equal(200, activity.Distance, 6);
			Assert.Equal(36, activity.MovingSpeed, 6);
		}

		[Fact]
		public void SteZipIsUnpackedAndItsLogRead()
		{
			string log = @"<?xml version=""1.0""?>
<SUUNTO><MSG>
 <LOGTITLE>Hill repeats</LOGTITLE><STARTTIME>15/01/2026 10:00:00</STARTTIME><DURATION>20</DURATION><DISTANCE>200</DISTANCE><TOTENERGYCONSUMPTION>30</TOTENERGYCONSUMPTION>
 <LAP><L_SP>20</L_SP><L_ST>20</L_ST></LAP>
 <SAMPLE><TM>15/01/2026 10:00:00</TM><ALT>300</ALT><HR>110</HR><HS>10</HS><DS>0</DS></SAMPLE>
 <SAMPLE><TM>15/01/2026 10:00:10</TM><ALT>320</ALT><HR>130</HR><HS>10</HS><DS>100</DS></SAMPLE>
 <SAMPLE><TM>15/01/2026 10:00:20</TM><ALT>310</ALT><HR>150</HR><HS>10</HS><DS>200</DS></SAMPLE>
</MSG></SUUNTO>";
			string path = Path.Combine(dir, "repeats.ste");
			// The .ste file is a zip whose one entry holds the XML log. Disposing the stream
			// finishes the archive before the import opens it.
			using (var zip = new ZipOutputStream(File.Create(path)))
			{
				zip.PutNextEntry(new ZipEntry("log.xml"));
				byte[] data = Encoding.UTF8.GetBytes(log);
				zip.Write(data, 0, data.Length);
			}

			var track = Import(path).Single();
			Assert.Null(track.Message);
			Assert.Equal("Hill repeats", track.Name);
			// TOTENERGYCONSUMPTION gives the one energy entry.
			Assert.Equal(new double[] { 30 }, track.EnergyList);

			Activity activity = MakeActivity(track);
			Assert.Equal(200, activity.Distance, 6);
			// Altitudes 300, 320, 310 give a gain of 20 and a loss of 10. Heart rates 110, 130,
			// 150 average 130.
			Assert.Equal(20, activity.ElevationGain, 6);
			Assert.Equal(10, activity.ElevationLoss, 6);
			Assert.Equal(TimeSpan.FromSeconds(20), activity.TotalTime);
			Assert.Equal(130, activity.AverageHeartRate, 6);
		}

		[Fact]
		public void ExportedGpxAndTcxReadBackAsTheSameTrack()
		{
			// The GPX ride is exported to each format and read back. Heart rate, time and
			// elevation must match point for point, distance to two decimals and gain to six.
			Activity activity = MakeActivity(Import(Write("ride.gpx", Gpx)).Single());

			foreach (string name in new[] { "out.gpx", "out.tcx" })
			{
				string path = Path.Combine(dir, name);
				new TrackExporter().ExportTrack(path, new List<Activity> { activity });
				var back = MakeActivity(Import(path).Single());

				Assert.Equal(activity.TrackPoints.Select(x => x.HeartRate), back.TrackPoints.Select(x => x.HeartRate));
				Assert.Equal(activity.TrackPoints.Select(x => x.Time), back.TrackPoints.Select(x => x.Time));
				Assert.Equal(activity.TrackPoints.Select(x => x.Elevation), back.TrackPoints.Select(x => x.Elevation));
				Assert.Equal(activity.Distance, back.Distance, 2);
				Assert.Equal(activity.ElevationGain, back.ElevationGain, 6);
			}
		}

		[Fact]
		public void MalformedFilesAreRefusedWithAnErrorTrack()
		{
			byte[] fit = FitFile.Build();
			// Byte 20 lies past the 14-byte header, inside the first definition message, so
			// flipping it leaves the sizes alone but breaks the file CRC.
			fit[20] ^= 0xFF;
			string badFit = Path.Combine(dir, "bad.fit");
			File.WriteAllBytes(badFit, fit);
			// Version 105 is below the 1.06 that the reader accepts.
			string oldHrm = Write("old.hrm", "[Params]\r\nVersion=105\r\n");
			string badGpx = Write("bad.gpx", "<gpx><trk>");

			var tracks = Import(badFit, oldHrm, badGpx);
			// Every bad file still yields a track, in the order given, marked Error with the
			// localized UnableToReadFile text followed by a space and the reason.
			Assert.Equal(new[] { "bad.fit", "old.hrm", "bad.gpx" }, tracks.Select(x => x.FileName));
			Assert.All(tracks, x => Assert.Equal(SyncStatus.Error, x.Status));
			Assert.All(tracks, x => Assert.StartsWith(Global.Messages["UnableToReadFile"] + " ", x.Message));
			Assert.EndsWith("File integrity check failed.", tracks[0].Message);
			Assert.EndsWith("Only version 1.06 and newer is supported.", tracks[1].Message);
		}
	}

	public class TrackProcessorTests
	{
		// a point every 10 s, 0.0005° of latitude (55.6 m) apart unless the rider stands still
		private static Activity Ride(params (bool moving, int split)[] steps)
		{
			// Starts at point 0 in split 1 and adds a point for each step, 10 s later, moving
			// north only when the step moves. CalculateSpeed is set because the points carry no
			// speed of their own.
			var activity = new Activity(TrackImportTests.NewSession());
			var points = new TrackPointCollection();
			var time = new DateTime(2026, 5, 1, 8, 0, 0);
			double latitude = 50;
			points.Add(new TrackPoint { No = 0, Time = time, Latitude = latitude, Longitude = 14, Split = 1 });
			foreach (var step in steps)
			{
				time = time.AddSeconds(10);
				latitude += step.moving ? 0.0005 : 0;
				points.Add(new TrackPoint { No = points.Count, Time = time, Latitude = latitude, Longitude = 14, Split = step.split });
			}
			activity.TrackPoints = points;
			new TrackProcessor(activity.Session).RecalcTrack(activity, new TrackProcessorParams { ZeroSpeedThreshold = 1.5, CalculateSpeed = true });
			return activity;
		}

		[Fact]
		public void StandingStillIsStoppedTimeAndLeavesTheDistance()
		{
			var activity = Ride((true, 1), (true, 1), (false, 1), (false, 1), (true, 1));
			var points = activity.TrackPoints;
			double step = points[1].Length;

			// A point is a stop when the leg ending at it did not move. Steps three and four stand
			// still, so points 3 and 4 stop, giving 20 s stopped and three moving legs of 30 s.
			Assert.Equal(new[] { false, false, false, true, true, false }, points.Select(x => x.Stop));
			Assert.Equal(TimeSpan.FromSeconds(50), activity.TotalTime);
			Assert.Equal(TimeSpan.FromSeconds(30), activity.MovingTime);
			Assert.Equal(TimeSpan.FromSeconds(20), activity.StoppedTime);
			// ElapsedStops adds up the stopped time up to a point, 20 s by point 5.
			Assert.Equal(TimeSpan.FromSeconds(20), points[5].ElapsedStops);
			Assert.Equal(3 * step, activity.Distance, 3);
			Assert.Equal(3 * step / 30 * 3.6, activity.MovingSpeed, 3);
			Assert.Equal(3 * step / 50 * 3.6, activity.AverageSpeed, 3);
			// Moving due north gives a bearing of 0.
			Assert.Equal(0, points[1].Bearing, 6);

			// with a higher threshold every point is a stop
			new TrackProcessor(activity.Session).RecalcTrack(activity, new TrackProcessorParams { ZeroSpeedThreshold = 100, CalculateSpeed = true });
			// With a threshold of 100, every leg of about 56 m in 10 s counts as stopped, and
			// stopped legs add no distance.
			Assert.Equal(TimeSpan.Zero, activity.MovingTime);
			Assert.Equal(0, activity.Distance);
		}

		[Fact]
		public void SplitsFollowTheLapsOrTheDistance()
		{
			// Points 0 to 2 are in split 1 and points 3 to 5 in split 2; the leg into point 3
			// stands still.
			var activity = Ride((true, 1), (true, 1), (false, 2), (true, 2), (true, 2));
			double step = activity.TrackPoints[1].Length;

			var laps = activity.ActivitySplits.OrderBy(x => x.No).ToList();
			Assert.Equal(new[] { 1, 2 }, laps.Select(x => x.No));
			// Lap 1 is two moving legs, 20 s. Lap 2 spans from point 2 at 20 s to point 5 at 50 s,
			// 30 s, and its standing leg is left out of the 20 s moving time.
			Assert.Equal(2 * step, laps[0].Distance, 3);
			Assert.Equal(TimeSpan.FromSeconds(20), laps[0].MovingTime);
			Assert.Equal(TimeSpan.FromSeconds(30), laps[1].Time);
			Assert.Equal(TimeSpan.FromSeconds(20), laps[1].MovingTime);

			// A distance of 0 groups the points by their Split numbers and gives the same two
			// stretches.
			var bySplit = new TrackSplits(activity, 0, false).Data;
			Assert.Equal(new[] { 1, 2 }, bySplit.Select(x => x.Split));
			Assert.Equal(2 * step, bySplit[1].Distance, 3);
			Assert.Equal(step * 2 / 20 * 3.6, bySplit[1].MovingSpeed, 3);

			// every 100 m: the points fall into 100 m stretches by their distance so far
			var byDistance = new TrackSplits(activity, 100, false).Data;
			// Four moving legs of about 55.6 m make about 222 m, so 100 m stretches give three
			// splits, and their distances add back to the total.
			Assert.Equal(new[] { 1, 2, 3 }, byDistance.Select(x => x.Split));
			Assert.Equal(activity.Distance, byDistance.Sum(x => x.Distance), 6);
		}
	}

	// builds a small FIT activity file byte by byte
	internal static class FitFile
	{
		/// <summary>
		/// 1000000000 is a multiple of 32, so T0's low five bits are 0, which the compressed time
		/// stamp below relies on.
		/// </summary>
		public const uint T0 = 1000000000;

		public static byte[] Build()
		{
			var data = new List<byte>();
			// local 0: record with time stamp, position, altitude, heart rate, distance, speed
			data.AddRange(Definition(0, 20, 253, 4, 0x86, 0, 4, 0x85, 1, 4, 0x85, 2, 2, 0x84, 3, 1, 0x02, 5, 4, 0x86, 6, 2, 0x84));
			data.AddRange(Record(0x00, T0, 120, 0));
			data.AddRange(Record(0x00, T0 + 10, 125, 5000));
			// local 1: record without time stamp, for a compressed time stamp header
			data.AddRange(Definition(1, 20, 0, 4, 0x85, 1, 4, 0x85, 2, 2, 0x84, 3, 1, 0x02, 5, 4, 0x86, 6, 2, 0x84));
			// Compressed header: 0x80, local type 1 in bits 5 and 6, and the time's low five bits.
			// The last full stamp is T0 + 10, low bits 10, and the new bits are 8, so the reader
			// rolls over by (8 − 10) mod 32 = 30 s, reaching T0 + 40.
			data.Add((byte)(0x80 | 1 << 5 | (int)((T0 + 40) & 0x1F)));
			data.AddRange(Record(null, 0, 130, 10000));
			// local 2: event (timer stop all, then start)
			data.AddRange(Definition(2, 21, 253, 4, 0x86, 3, 4, 0x86, 0, 1, 0x00, 1, 1, 0x00, 4, 1, 0x02));
			// Each event carries its time, a data value of 0 and the given type; the stop at 45 s
			// and the start at 85 s frame a pause.
			data.AddRange(Event(T0 + 45, 4));
			data.AddRange(Event(T0 + 85, 0));
			data.AddRange(Record(0x00, T0 + 95, 135, 15000));
			// local 3: lap with its calories
			data.AddRange(Definition(3, 19, 253, 4, 0x86, 11, 2, 0x84));
			// A data header for local 3, then its fields in the order of its definition: time
			// stamp, then calories.
			data.Add(0x03);
			data.AddRange(BitConverter.GetBytes(T0 + 95));
			data.AddRange(BitConverter.GetBytes((ushort)150));

			// The header is 14 bytes: its own size, protocol and profile bytes, the data size, the
			// .FIT tag and a CRC over the twelve bytes before it.
			var file = new List<byte> { 14, 0x10, 0x08, 0x08 };
			file.AddRange(BitConverter.GetBytes((uint)data.Count));
			file.AddRange(Encoding.ASCII.GetBytes(".FIT"));
			file.AddRange(BitConverter.GetBytes(Crc(file)));
			file.AddRange(data);
			// The closing CRC covers the header and the data together.
			file.AddRange(BitConverter.GetBytes(Crc(file)));
			return file.ToArray();
		}

		private static byte[] Definition(byte local, ushort mesg, params byte[] fields)
		{
			// 0x40 marks a definition message for the local number in the low bits. A reserved
			// byte and an architecture byte follow.
			var bytes = new List<byte> { (byte)(0x40 | local), 0, 0 };
			bytes.AddRange(BitConverter.GetBytes(mesg));
			// Fields come in triples, so the count is the array length divided by 3.
			bytes.Add((byte)(fields.Length / 3));
			bytes.AddRange(fields);
			return bytes.ToArray();
		}

		// 50° N, 14° E, 250 m, 5 m/s
		private static byte[] Record(byte? header, uint time, byte heartRate, uint distance)
		{
			var bytes = new List<byte>();
			// A null header leaves out both the header and the time stamp, for the record that
			// follows a compressed header written by the caller.
			if (header != null)
			{
				bytes.Add(header.Value);
				bytes.AddRange(BitConverter.GetBytes(time));
			}
			// Positions are stored as semicircles: degrees / 180 × (2^31 − 1).
			bytes.AddRange(BitConverter.GetBytes((int)(50 / 180.0 * 2147483647)));
			bytes.AddRange(BitConverter.GetBytes((int)(14 / 180.0 * 2147483647)));
			bytes.AddRange(BitConverter.GetBytes((ushort)((250 + 500) * 5)));
			bytes.Add(heartRate);
			bytes.AddRange(BitConverter.GetBytes(distance));
			bytes.AddRange(BitConverter.GetBytes((ushort)5000));
			return bytes.ToArray();
		}

		private static byte[] Event(uint time, byte type)
		{
			var bytes = new List<byte> { 0x02 };
			bytes.AddRange(BitConverter.GetBytes(time));
			bytes.AddRange(BitConverter.GetBytes(0u));
			bytes.AddRange(new byte[] { 0, type, 0 });
			return bytes.ToArray();
		}

		/// <summary>
		/// Bitwise CRC-16, taken low bit first with polynomial 0xA001; empty input gives 0.
		/// </summary>
		private static ushort Crc(IEnumerable<byte> bytes)
		{
			ushort crc = 0;
			foreach (byte b in bytes)
			{
				crc ^= b;
				for (int i = 0; i < 8; i++)
					crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
			}
			return crc;
		}
	}
}
