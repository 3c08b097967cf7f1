using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.Xpo;
using TomShane.Velratec.Core;
using TomShane.Velratec.Model;
using Xunit;

namespace TomShane.Velratec.Tests
{
	// what the settings do once set: default zones of a new data file, category colours and a region's weather station,
	// run through the main module on a fresh data file
	public class SettingsTests : MainWindowFixture
	{
		// the tests' config file points WeatherService at this port (App.config)
		private const int Port = 48470;

		/// <summary>
		/// The first track has heart rates of 130, 150, 160 and 160 bpm, 10 s apart. The second has
		/// none.
		/// </summary>
		private const string Ride = @"<?xml version=""1.0""?>
<gpx version=""1.1"" xmlns=""http://www.topografix.com/GPX/1/1"" xmlns:tpx=""http://www.garmin.com/xmlschemas/TrackPointExtension/v1"">
 <trk><name>Morning ride</name><trkseg>
  <trkpt lat=""50"" lon=""14""><ele>100</ele><time>2026-05-01T08:00:00Z</time><extensions><tpx:TrackPointExtension><tpx:hr>130</tpx:hr></tpx:TrackPointExtension></extensions></trkpt>
  <trkpt lat=""50"" lon=""14.001""><ele>100</ele><time>2026-05-01T08:00:10Z</time><extensions><tpx:TrackPointExtension><tpx:hr>150</tpx:hr></tpx:TrackPointExtension></extensions></trkpt>
  <trkpt lat=""50"" lon=""14.002""><ele>100</ele><time>2026-05-01T08:00:20Z</time><extensions><tpx:TrackPointExtension><tpx:hr>160</tpx:hr></tpx:TrackPointExtension></extensions></trkpt>
  <trkpt lat=""50"" lon=""14.003""><ele>100</ele><time>2026-05-01T08:00:30Z</time><extensions><tpx:TrackPointExtension><tpx:hr>160</tpx:hr></tpx:TrackPointExtension></extensions></trkpt>
 </trkseg></trk>
 <trk><name>Evening ride</name><trkseg>
  <trkpt lat=""50"" lon=""14""><ele>100</ele><time>2026-05-01T18:00:00Z</time></trkpt>
  <trkpt lat=""50"" lon=""14.001""><ele>100</ele><time>2026-05-01T18:00:10Z</time></trkpt>
 </trkseg></trk>
</gpx>";

		public SettingsTests()
		{
			File.WriteAllText(Path.Combine(dir, "rides.gpx"), Ride);
		}

		// the program has one data file a run: the options and zones are read from this data file,
		// as a project's ones are found only there
		private protected override void BeforeStart()
		{
			typeof(Context).GetField("options", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new Options());
			typeof(Units).GetField("zones", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		}

		// a new project made through its dialog, as Project > New does
		private void NewProject()
		{
			Answer<NewProjectView>(x => true, x => x.ProjectName = "Alps 2026");
			module.NewProject();
		}

		// imports the track of the ride file with the given number, with the values fill chooses in the import dialog
		private Activity Import(int track, Action<ImportDefaultValues> fill)
		{
			Answer<ActivityImportView>(x => x.Tracks.Count == 2, x =>
			{
				// Only the chosen track is imported. The other stays in the file for a later
				// import.
				for (int i = 0; i < 2; i++)
					x.Tracks[i].Import = i == track;
				fill(x.Defaults);
			});
			using (var view = new ActivityImportView())
			{
				view.FileNames.Add(new ImportFileInfo { FileName = Path.Combine(dir, "rides.gpx") });
				view.ShowDialog(module.View);
			}
			// Found by the track's name as the file gives it.
			return Context.CurrentProject.Activities.Single(x => x.Name == (track == 0 ? "Morning ride" : "Evening ride"));
		}

		[Fact]
		public void NewProjectGetsTheDefaultZonesAndLayoutsAndTheBreakdownShowsTimePerHeartRateZone()
		{
			NewProject();
			// the Layout menu of the new project offers to save a layout
			Assert.Contains(Get<DevExpress.XtraBars.BarSubItem>(module.View, "bmiHomeLayout").ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>(), x => x.Item.Name == "bmiViewSaveAs");
			// The selected activity is the one the breakdown shows.
			Activity activity = module.View.SelectedActivity = Import(0, x => { });
			// the Breakdown tab of the panels clicked
			Get<DevExpress.XtraBars.Docking.DockManager>(module.View, "dckManager").ActivePanel = Get<DevExpress.XtraBars.Docking.DockPanel>(module.View, "dckBreakdown");

			var breakdown = (List<TrackBreakdownItem>)Get<DevExpress.XtraGrid.GridControl>(module.View, "grdBreakdown").DataSource;
			var heartRate = breakdown.Where(x => x.ZoneType == ZoneType.HeartRate).ToList();
			Assert.Equal(new[] { "Healthy", "Recovery", "Aerobic", "Anaerobic", "Redline" }, heartRate.Select(x => x.Name));
			// Four points make three 10 s intervals, 30 s in all, split 10 s and 20 s by the
			// default zones.
			Assert.Equal(new[] { 0d, 10, 20, 0, 0 }, heartRate.Select(x => x.Time.TotalSeconds));
			// in the user's units, as the activity list shows its distance
			Assert.Equal(activity.DistanceInUnits, Math.Round(heartRate.Sum(x => x.Distance), 2));
		}

		[Fact]
		public void WithUseCategoryColorImportedActivitiesTakeTheColoursOfTheirCategories()
		{
			NewProject();
			Context.Options.UseCategoryColor = true;
			// Committed in a session of their own, so the import finds the colours in the data
			// file.
			using (var session = new UnitOfWork())
			{
				new CategoryColor(session) { Category = ActivityCategory.RoadCycling, Color = Color.Red.ToArgb() };
				new CategoryColor(session) { Category = ActivityCategory.MountainBiking, Color = Color.Green.ToArgb() };
				session.CommitChanges();
			}

			Assert.Equal(Color.Red.ToArgb(), Import(0, x => x.Category = ActivityCategory.RoadCycling).Color);
			Assert.Equal(Color.Green.ToArgb(), Import(1, x => x.Category = ActivityCategory.MountainBiking).Color);
		}

		[Fact]
		public void ActivityImportedIntoARegionWithAStationTakesTheConditionsOfItsNearestObservation()
		{
			string file = Path.Combine(dir, "weather.xml");
			// The morning ride at 08:00 is 2 h from the 06:00 fog and 14 h from the 20:00 rain.
			// The evening ride at 18:00 is 2 h from the rain.
			File.WriteAllText(file, @"<weather>
  <station key='Czech Republic/Prague' name='LKPR' country='Czech Republic' state='' city='Prague-Ruzyne' distance='11000' airport='true'>
    <observation time='2026-05-01T06:00:00' temperature='9.0' conditions='Fog' />
    <observation time='2026-05-01T20:00:00' temperature='14.0' conditions='Rain' />
  </station>
</weather>");
			NewProject();
			var region = new ActivityRegion(Context.Session) { Name = "Prague", Country = "CZ", City = "Prague" };
			region.Station = new WeatherStation(Context.Session) { Key = "Czech Republic/Prague", Name = "LKPR" };
			Context.SaveProject();

			using (var server = new WeatherServer.WeatherServer(file, Port))
			{
				server.Start();
				// The station's conditions replace the Sunny default chosen in the dialog.
				Assert.Equal(ActivityConditions.Fog, Import(0, x => { x.Region = region; x.Conditions = ActivityConditions.Sunny; }).Conditions);
				Assert.Equal(ActivityConditions.Rain, Import(1, x => { x.Region = region; x.Conditions = ActivityConditions.Sunny; }).Conditions);
			}
		}
	}
}
