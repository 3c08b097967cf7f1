/*
 * Runs the project, import, update, health, activity and options dialogs of the main module. Each
 * dialog is answered through the fixture's timer-driven Answer, registered before the call that
 * shows it, and the test then checks Context or reads the data back through a fresh UnitOfWork.
 * Values reach a dialog in one of two ways: through its public properties, or by setting editors
 * found by private field name and writing their bindings with Enter, so the bound objects get them
 * as they would get typed input. The units test puts metric units back in a finally block, so the
 * options it saved do not carry on to later tests.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using TomShane.Velratec.Core;
using TomShane.Velratec.Model;
using Xunit;

namespace TomShane.Velratec.Tests
{
	// the jobs of the project, import, option and overview dialogs and pages, run through the main module on a fresh data file
	public class ProjectAndOptionViewTests : MainWindowFixture
	{
		/// <summary>
		/// Two tracks of three and two points. Importing only the first lets the second read find
		/// one track already known and one still new.
		/// </summary>
		private const string TwoTracks = @"<?xml version=""1.0""?>
<gpx version=""1.1"" xmlns=""http://www.topografix.com/GPX/1/1"">
 <trk><name>Morning ride</name><trkseg>
  <trkpt lat=""50"" lon=""14""><ele>100</ele><time>2026-05-01T08:00:00Z</time></trkpt>
  <trkpt lat=""50"" lon=""14.001""><ele>110</ele><time>2026-05-01T08:00:10Z</time></trkpt>
  <trkpt lat=""50"" lon=""14.002""><ele>105</ele><time>2026-05-01T08:00:20Z</time></trkpt>
 </trkseg></trk>
 <trk><name>Evening ride</name><trkseg>
  <trkpt lat=""50"" lon=""14""><ele>100</ele><time>2026-05-01T18:00:00Z</time></trkpt>
  <trkpt lat=""50"" lon=""14.001""><ele>100</ele><time>2026-05-01T18:00:10Z</time></trkpt>
 </trkseg></trk>
</gpx>";

		[Fact]
		public void NewProjectTakesTheValuesOfItsDialogAndIsSaved()
		{
			Answer<NewProjectView>(x => true, x => { x.ProjectName = "Alps 2026"; x.ProjectDescription = "Summer rides"; });
			// NewProject shows the dialog modally, and the answer sets the name and description
			// before OK is clicked.
			module.NewProject();

			Assert.Equal("Alps 2026", Context.CurrentProject.Name);
			using (var session = new UnitOfWork())
			{
				// A separate UnitOfWork finds the project by name, which shows it was committed to
				// the data file.
				Project project = session.FindObject<Project>(CriteriaOperator.Parse("Name = ?", "Alps 2026"));
				Assert.Equal("Summer rides", project.Description);
			}
		}

		[Fact]
		public void OpenProjectOpensTheProjectChosenInItsDialog()
		{
			int id;
			using (var session = new UnitOfWork())
			{
				new Project(session) { Name = "Alps 2026" };
				var project = new Project(session) { Name = "Dolomites 2026" };
				session.CommitChanges();
				id = project.Id;
			}
			// Two projects are saved so the dialog has a choice, and ProjectId picks the second
			// one.
			Answer<OpenProjectView>(x => true, x => x.ProjectId = id);
			module.OpenProject();

			Assert.Equal("Dolomites 2026", Context.CurrentProject.Name);
		}

		[Fact]
		public void ProjectRenamedInItsPropertiesKeepsTheName()
		{
			OpenNewProject();
			// The general page is shown first, then its name box is set and written through its
			// binding before OK.
			Answer<ProjectPropertiesView>(x => true, x => Enter(Get<TextEdit>(ShowPage<ProjectGeneralPage>(x, "pageGeneral"), "txtName"), "Dolomites 2026"));
			module.ShowProjectProperties();

			Assert.Equal("Dolomites 2026", Context.CurrentProject.Name);
		}

		[Fact]
		public void ImportMakesActivitiesOfTheChosenTracksWithTheChosenValuesAndKnowsThemAgain()
		{
			Project project = OpenNewProject();
			string file = Path.Combine(dir, "rides.gpx");
			File.WriteAllText(file, TwoTracks);

			// The match waits until both tracks are read. The first track is renamed, the second
			// is unticked, and the defaults give the category and event to what is imported.
			Answer<ActivityImportView>(x => x.Tracks.Count == 2, x =>
			{
				x.Tracks[0].Name = "Col du Galibier";
				x.Tracks[1].Import = false;
				x.Defaults.Category = ActivityCategory.RoadCycling;
				x.Defaults.Event = ActivityEvent.Race;
			});
			using (var view = new ActivityImportView())
			{
				view.FileNames.Add(new ImportFileInfo { FileName = file });
				view.ShowDialog(module.View);
			}

			Activity activity = project.Activities.Single();
			Assert.Equal("Col du Galibier", activity.Name);
			Assert.Equal(ActivityCategory.RoadCycling, activity.Category);
			Assert.Equal(ActivityEvent.Race, activity.Event);
			// 3 is the number of points in the first track.
			Assert.Equal(3, activity.PointCount);
			Assert.True(activity.Distance > 0);

			// read again, the imported track is known and not offered; the other one still is
			using (var view = new ActivityImportView())
			{
				view.FileNames.Add(new ImportFileInfo { FileName = file });
				// ReadTracks fills the list without showing the dialog. The imported track is now
				// Existing and unticked, and the other is New and ticked.
				view.ReadTracks();
				Assert.Equal(new[] { SyncStatus.Existing, SyncStatus.New }, view.Tracks.Select(x => x.Track.Status).ToArray());
				Assert.Equal(new[] { false, true }, view.Tracks.Select(x => x.Import).ToArray());
			}
		}

		[Fact]
		public void UpdateWithTheSettingsBelowShowsThemWholeAndReprocessesTheActivitiesWithThem()
		{
			Project project = OpenNewProject();
			string file = Path.Combine(dir, "rides.gpx");
			File.WriteAllText(file, TwoTracks);
			Answer<ActivityImportView>(x => x.Tracks.Count == 2, x => { });
			using (var view = new ActivityImportView())
			{
				view.FileNames.Add(new ImportFileInfo { FileName = file });
				view.ShowDialog(module.View);
			}

			bool whole = false;
			Answer<ActivityUpdateView>(x =>
			{
				// The third mode of the radio group is picked, and the processing page is then
				// checked and filled.
				Get<RadioGroup>(x, "grpMode").SelectedIndex = 2;
				ActivityUpdatePage page = Get<ActivityUpdatePage>(x, "fraProcessing");
				// the page's last check box lies within the dialog's frame
				System.Windows.Forms.Control frame = page.Parent;
				// In screen coordinates, checks whether the page's last check box, for energy,
				// lies fully inside the page's parent frame.
				whole = frame.ClientRectangle.Contains(frame.RectangleToClient(page.chkCalculateEnergy.RectangleToScreen(page.chkCalculateEnergy.ClientRectangle)));
				Enter(page.trkSpeedDegree, 7);
				Enter(page.chkCalculateEnergy, true);
				Get<SimpleButton>(x, "btnStart").PerformClick();
				// Start runs the update. Messages are pumped until the started flag clears and OK
				// is enabled, and only then does Answer click OK.
				while (Get<bool>(x, "started") || !OkButton(x).Enabled)
					System.Windows.Forms.Application.DoEvents();
			});
			module.UpdateActivity(project.Activities.ToList());

			Assert.True(whole);
			// Every activity was reprocessed with smoothing degree 7 and with energy calculation
			// on.
			Assert.All(project.Activities, x => Assert.Equal(7, x.SpeedSmoothingDegree));
			Assert.All(project.Activities, x => Assert.True(x.CalculateEnergy));
		}

		// the time entered, then a date picked: the record keeps the time of day
		[Fact]
		public void HealthRecordKeepsTheTimeEnteredBeforeItsDateAndShowsItsBmiAndBmrInItsDialogAsTheWeightIsEntered()
		{
			OpenNewProject();
			var health = new HealthModule();
			module.ShowDocument(health, false);
			HealthRecord record = null;
			string bmi = null;
			object bmr = null;
			Answer<HealthRecordView>(x =>
			{
				Enter(Get<TimeEdit>(x, "txtTime"), new DateTime(2026, 12, 11, 7, 30, 0));
				DateEdit date = Get<DateEdit>(x, "txtDate");
				// The date is picked in the inner DateTimePicker and then written through the
				// DateEdit's binding. The record must keep the 7:30 entered before it.
				date.Controls.OfType<System.Windows.Forms.DateTimePicker>().Single().Value = new DateTime(2026, 11, 28);
				Enter(date, date.EditValue);
				Enter(Get<UnitsEdit>(x, "txtWeight"), 72.5);
				// Lets the BMI and BMR boxes update from the weight before they are read.
				System.Windows.Forms.Application.DoEvents();
				record = x.Record;
				bmi = Get<TextEditEx>(x, "txtBmi").Text;
				bmr = Get<UnitsEdit>(x, "txtBmr").EditValue;
			});
			Get<DevExpress.XtraBars.BarItem>(health.View, "bmiNew").PerformClick();

			// The dialog shows the record's BMI as the 0.0 format gives it, to one decimal place.
			Assert.Equal(record.BodyMassIndex.ToString("0.0"), bmi);
			Assert.True(record.BasalMetabolicRate > 0);
			Assert.Equal(record.BasalMetabolicRate, bmr);
			Assert.Equal(new DateTime(2026, 11, 28, 7, 30, 0), record.Date);

			// a body fat mass kept without a weight is read back as it was stored
			var kept = new HealthRecord(Context.Session) { BodyFatMass = 12 };
			Context.Session.CommitChanges();
			// A record holding only a body fat mass of 12 is committed, then read through a new
			// UnitOfWork, which must give back 12.
			Assert.Equal(12, new UnitOfWork().GetObjectByKey<HealthRecord>(kept.Id).BodyFatMass);
		}

		// with another ride selected in the activity list, the new activity becomes the list's selection alone
		[Fact]
		public void NewActivityTakesTheNameEnteredOnItsGeneralPageAndIsTheListsSelection()
		{
			Project project = OpenNewProject();
			var ride = new Activity(Context.Session) { Name = "Morning ride", Date = new DateTime(2026, 5, 1), Project = project };
			Context.Session.CommitChanges();
			module.View.Activities.Add(ride);
			GridViewEx grid = module.View.ActivityGrid;
			// The existing ride is focused, so the test can see the new activity replace it as the
			// selection.
			grid.FocusedRowHandle = grid.GetRowHandle(module.View.Activities.IndexOf(ride));

			Answer<ActivityView>(x => true, x => Enter(Get<TextEdit>(ShowPage<ActivityGeneralPage>(x, "pageGeneral"), "txtName"), "Evening loop"));
			// ShowActivity with null opens the dialog for a new activity.
			module.ShowActivity(null);

			Activity added = project.Activities.Single(x => x != ride);
			Assert.Equal("Evening loop", added.Name);
			// The selected rows hold the new activity and nothing else.
			Assert.Equal(new[] { added }, grid.GetSelectedRows().Select(grid.GetRow));
		}

		[Fact]
		public void UnitsSetAsASystemOrOneByOneInTheOptionsAreSaved()
		{
			try
			{
				Answer<TomShane.Velratec.OptionsView>(x => true, x =>
				{
					OptionsUnitsPage page = ShowPage<OptionsUnitsPage>(x, "pageUnits");
					Get<LookUpEdit>(page, "txtDisplayUnits").EditValue = DisplayUnits.Statute;
					// Statute sets distance, elevation and temperature to miles, feet and
					// Fahrenheit. Choosing km/h for speed afterwards turns the system to Custom.
					Get<LookUpEdit>(page, "txtSpeed").EditValue = SpeedUnits.Kmh;
				});
				module.ShowOptions();

				Assert.Equal(LengthUnits.Mi, Context.Options.DistanceUnits);
				Assert.Equal(LengthUnits.Ft, Context.Options.ElevationUnits);
				Assert.Equal(TemperatureUnits.F, Context.Options.TemperatureUnits);
				Assert.Equal(SpeedUnits.Kmh, Context.Options.SpeedUnitsEx);
				Assert.Equal(DisplayUnits.Custom, Context.Options.DisplayUnits);
			}
			finally
			{
				// Metric units are restored and saved even when an assertion fails.
				Context.Options.DisplayUnits = DisplayUnits.Metric;
				Context.Options.DistanceUnits = LengthUnits.Km;
				Context.Options.ElevationUnits = LengthUnits.M;
				Context.Options.TemperatureUnits = TemperatureUnits.C;
				Context.Options.SaveChanges();
			}
		}

		[Fact]
		public void OverviewsListAndSumUpTheActivitiesOfTheProject()
		{
			Project project = OpenNewProject();
			project.Activities.Add(new Activity(Context.Session) { Name = "A", Date = DateTime.Today, Category = ActivityCategory.RoadCycling, Distance = 20000 });
			project.Activities.Add(new Activity(Context.Session) { Name = "B", Date = DateTime.Today, Category = ActivityCategory.MountainBiking, Distance = 10000 });
			// Two activities in two categories, saved to the data file.
			Context.SaveProject();

			var list = new OverviewListModule();
			module.ShowDocument(list, false);
			// The list module shows one row per activity.
			Assert.Equal(2, list.View.GridView.DataRowCount);

			var summary = new OverviewSummaryModule();
			module.ShowDocument(summary, false);
			object activities = ((IList)Get<DevExpress.XtraGrid.GridControl>(summary.View.Page, "grdSummary").DataSource)[0];
			// The first summary row's Value is the activity count as the text 2, and the chart has
			// one point per category, here two.
			Assert.Equal("2", activities.GetType().GetProperty("Value").GetValue(activities));
			Assert.Equal(2, ((IList)summary.View.Page.Chart.Series[0].DataSource).Count);
		}
	}
}
