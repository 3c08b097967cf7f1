/*
 * checks main-window jobs through the main module: closing, deleting, comparing, merging, stops
 * cleanup, updating, health records, layouts, the free limits, project and region deletion, charts
 * and training score. Activities are built by AddActivity from longitudes and committed to the
 * shared session. Modal dialogs and message boxes are answered by handlers registered before the
 * ribbon click or module call that opens them. What a job saved is read back with Stored, which
 * opens the data file in a session of its own. So a change counts only once SaveProject or
 * CloseProject has written it. The free-limit tests show that a project over its limit is refused
 * at save and the file keeps its old contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using TomShane.Velratec.Core;
using TomShane.Velratec.Model;
using Xunit;

namespace TomShane.Velratec.Tests
{
	// the main window's jobs of closing, deleting, comparing, merging, stops cleanup, updating, health records,
	// layouts, a chart's rides and the free limit of activities, run through the main module on a fresh data file
	public class JobTests : MainWindowFixture
	{
		/// <summary>
		/// not readonly: Start replaces it with the project object of the newly opened session.
		/// </summary>
		private Project project;

		public JobTests()
		{
			project = OpenNewProject();
		}

		// the grid shows the project's own activities (an earlier test may have left All Projects on)
		private protected override void BeforeStart()
		{
			// the option lives in the options, which outlast a test, so it is reset before the
			// main window starts.
			Context.Options["MainView.AllProjects"].Value = false;
		}

		// a main module, its window shown and the project opened, as at the program's start
		private void Start(int projectId)
		{
			ShowMainWindow();
			// the project is read anew, so the field is set from the context afterwards.
			module.OpenProject(projectId);
			project = Context.CurrentProject;
		}

		private void Click(string item)
		{
			// a ribbon item is found by name in the main view and clicked as the user would.
			Get<BarItem>(module.View, item).PerformClick();
		}

		// answers the next message box (Mono's) with its button of the given result; its text goes to said
		private void AnswerMessage(DialogResult result, List<string> said = null)
		{
			Answer(x => x.GetType().Name == "MessageBoxForm", x =>
			{
				said?.Add(Get<string>(x, "msgbox_text"));
				// the button whose text is the name of the result, such as "Yes" for
				// DialogResult.Yes, closes the box.
				x.Controls.OfType<Button>().First(b => b.Text == result.ToString()).PerformClick();
			});
		}

		// the names of the objects of type T that the data file holds
		private List<string> Stored<T>(Func<T, string> name)
		{
			// a session of its own on the data file, without creating it, so it sees only what was
			// saved there and not what the main session still holds.
			using (var session = new UnitOfWork(new SimpleDataLayer(new InMemoryDataStore(Path.Combine(dir, Datafile.FileName), AutoCreateOption.None))))
				return new XPCollection<T>(session).Select(name).OrderBy(x => x).ToList();
		}

		// an activity of the project with track data: a point every 10 seconds at the given longitudes
		// (0.0014° apart is about 100 m; the same twice is a stand-still)
		private Activity AddActivity(string name, DateTime date, params double[] longitudes)
		{
			var track = new SourceTrack { Name = name, Date = date.ToUniversalTime(), Points = new List<SourceTrackPoint>() };
			for (int i = 0; i < longitudes.Length; i++)
				track.Points.Add(new SourceTrackPoint { Time = track.Date.AddSeconds(10 * i), Latitude = 50, Longitude = longitudes[i], Elevation = 100 });
			Activity activity = new TrackProcessor(Context.Session).CreateActivity(track);
			activity.Project = project;
			Context.Session.CommitChanges();
			return activity;
		}

		// the activities of the given rows of the main window's grid are selected
		private void Select(params int[] rows)
		{
			module.View.RefreshView();
			// cleared first because SelectRow adds to the selection.
			module.View.ActivityGrid.ClearSelection();
			foreach (int row in rows)
				module.View.ActivityGrid.SelectRow(row);
		}

		[Fact]
		public void ClosingAProjectWithUnsavedChangesAsksAndSavesThemOnlyOnYes()
		{
			int id = project.Id;
			var said = new List<string>();
			project.Description = "Summer rides";
			AnswerMessage(DialogResult.No, said);
			Assert.True(module.CloseProject());
			Assert.Null(Context.CurrentProject);
			Assert.Equal(new[] { Global.Messages["ProjectChanged"] }, said);
			// answering No closes without saving, so the stored description stays empty; null is
			// read as "".
			Assert.Equal(new[] { "" }, Stored<Project>(x => x.Description ?? ""));

			module.OpenProject(id);
			// the description is changed again on the project object of the new session.
			Context.CurrentProject.Description = "Summer rides";
			AnswerMessage(DialogResult.Yes);
			Assert.True(module.CloseProject());
			Assert.Equal(new[] { "Summer rides" }, Stored<Project>(x => x.Description));
		}

		[Fact]
		public void DeletingTwoSelectedActivitiesRemovesBothFromTheProjectAndTheDataFile()
		{
			AddActivity("Morning ride", new DateTime(2026, 5, 1, 8, 0, 0), 14, 14.0014);
			AddActivity("Evening ride", new DateTime(2026, 5, 1, 18, 0, 0), 14, 14.0014);
			AddActivity("Next day", new DateTime(2026, 5, 2, 8, 0, 0), 14, 14.0014);
			// the first and last rows are selected; the row between them is the one that must be
			// kept.
			Select(0, 2);
			var kept = (Activity)module.View.ActivityGrid.GetRow(1);

			AnswerMessage(DialogResult.Yes);
			Click("bmiActivityDelete");
			// the deletion reaches the data file only with the save.
			module.SaveProject();

			Assert.Same(kept, project.Activities.Single());
			Assert.Equal(new[] { kept.Name }, Stored<Activity>(x => x.Name));
		}

		[Fact]
		public void ComparisonShowsTheFiguresOfEachSelectedActivity()
		{
			Activity shorter = AddActivity("Short", new DateTime(2026, 5, 1, 8, 0, 0), 14, 14.0014);
			Activity longer = AddActivity("Long", new DateTime(2026, 5, 2, 8, 0, 0), 14, 14.0014, 14.0028, 14.0042);
			Select(0, 1);
			Click("bmiActivityComparison");

			var comparison = (ComparisonModule)module.View.FindModule(typeof(ComparisonModule));
			var table = comparison.View.ActivitiesGrid.Controls.OfType<DataGridView>().Single();
			var shown = table.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToList();
			// the first row's cells 1 and 2 name the two activities in the order the table chose,
			// so they are sorted before comparing.
			var activities = new[] { shown[0][1], shown[0][2] };
			Assert.Equal(new[] { "Long", "Short" }, activities.OrderBy(x => x));
			Func<Activity, string> distance = x => string.Format(new DistanceFormatter(true), "{0}", x.Distance);
			// Array.IndexOf + 1 gives each activity's column; some row must hold each one's
			// distance as DistanceFormatter(true) writes it.
			Assert.Contains(shown, r => r[Array.IndexOf(activities, "Short") + 1] == distance(shorter) && r[Array.IndexOf(activities, "Long") + 1] == distance(longer));
		}

		[Fact]
		public void MergingTwoActivitiesLeavesOneWithBothTracksPointsAndDeletesTheOther()
		{
			Activity first = AddActivity("Morning ride", new DateTime(2026, 5, 1, 8, 0, 0), 14, 14.0014, 14.0028);
			// the second ride starts where the first one ends.
			Activity second = AddActivity("Evening ride", new DateTime(2026, 5, 1, 18, 0, 0), 14.0028, 14.0042);
			Select(0, 1);

			// the merge dialog is accepted as it opens.
			Answer<ActivityMergeView>(x => { });
			Click("bmiActivityMerge");
			module.SaveProject();

			Assert.Same(first, project.Activities.Single());
			// the merged ride holds the 3 points of the first and the 2 of the second: 5 in all.
			Assert.Equal(5, first.TrackPoints.Count);
			Assert.True(second.IsDeleted);
			Assert.Equal(new[] { "Morning ride" }, Stored<Activity>(x => x.Name));
		}

		[Fact]
		public void StopsCleanupRemovesAStandStillFromTheTrack()
		{
			// five points 10 s apart, the middle three in the same place: 40 s in all, of which 20
			// s stand still.
			Activity activity = AddActivity("Morning ride", new DateTime(2026, 5, 1, 8, 0, 0), 14, 14.0014, 14.0014, 14.0014, 14.0028);
			// without smoothing, that the stand-still is seen
			new TrackProcessor(Context.Session).RecalcTrack(activity, new TrackProcessorParams { ZeroSpeedThreshold = 1.5, CalculateSpeed = true });
			Assert.Equal(TimeSpan.FromSeconds(20), activity.StoppedTime);
			Select(0);

			// Start runs the cleanup inside the dialog the Stops item opens.
			Answer<StopCleanupView>(x => Get<SimpleButton>(x, "btnStart").PerformClick());
			Click("bmiActivityStops");

			Assert.Equal(3, activity.TrackPoints.Count);
			Assert.Equal(TimeSpan.Zero, activity.StoppedTime);
			// the two equal points are dropped, leaving 3 points, 20 s and no stopped time.
			Assert.Equal(TimeSpan.FromSeconds(20), activity.TotalTime);
		}

		[Fact]
		public void UpdatingAnActivityReprocessesItWithTheProjectsSettings()
		{
			Activity activity = AddActivity("Morning ride", new DateTime(2026, 5, 1, 8, 0, 0), 14, 14.0014, 14.0028);
			// processed once with a threshold of its own under which every point is a stop
			new TrackProcessor(Context.Session).RecalcTrack(activity, new TrackProcessorParams { ZeroSpeedThreshold = 100 });
			Assert.Equal(TimeSpan.Zero, activity.MovingTime);
			Select(0);

			Answer<ActivityUpdateView>(x =>
			{
				// the first mode is chosen before Start.
				Get<RadioGroup>(x, "grpMode").SelectedIndex = 0;
				Get<SimpleButton>(x, "btnStart").PerformClick();
				// the activities are processed on another thread; the dialog's buttons come back when it is done
				while (Get<bool>(x, "started") || !OkButton(x).Enabled)
					Application.DoEvents();
			});
			Click("bmiActivityUpdate");

			Assert.Equal(Context.Options.ZeroSpeedThreshold, activity.ZeroSpeedThreshold);
			// with the project's threshold the two 100 m steps count as moving: 20 s.
			Assert.Equal(TimeSpan.FromSeconds(20), activity.MovingTime);
		}

		// a scale's weight FIT file: its file id says weight (9), then a weight a minute from the given time
		private static byte[] ScaleFile(DateTime start, params double[] weights)
		{
			// the bytes after the 14-byte header are gathered first so the header can give their
			// count.
			var data = new List<byte> { 0x40, 0, 0, 0, 0, 1, 0, 1, 0x00, 0x00, 9 };
			data.AddRange(new byte[] { 0x41, 0, 0, 30, 0, 2, 253, 4, 0x86, 0, 2, 0x84 });
			for (int i = 0; i < weights.Length; i++)
			{
				data.Add(0x01);
				// each record's time is written as a uint of whole seconds from the FIT epoch, and
				// its weight as a ushort of hundredths, so 71.5 becomes 7150.
				data.AddRange(BitConverter.GetBytes((uint)(start.AddMinutes(i) - new DateTime(1989, 12, 31, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds));
				data.AddRange(BitConverter.GetBytes((ushort)(weights[i] * 100)));
			}
			var bytes = new List<byte> { 12, 0x10, 0x08, 0x08 };
			// the count of the bytes built above goes into the header, followed by the ".FIT"
			// mark.
			bytes.AddRange(BitConverter.GetBytes(data.Count));
			bytes.AddRange(System.Text.Encoding.ASCII.GetBytes(".FIT"));
			bytes.AddRange(data);
			return bytes.ToArray();
		}

		[Fact]
		public void HealthRecordsAddedAndImportedFromAScaleCountAgainstTheFreeLimit()
		{
			Click("bmiHomeHealth");
			var health = (HealthModule)module.View.FindModule(typeof(HealthModule));
			// two weighings are entered one at a time through the New button's dialog.
			foreach (double weight in new[] { 71.5, 71.0 })
			{
				Answer<HealthRecordView>(x => Enter(Get<UnitsEdit>(x, "txtWeight"), weight));
				Get<BarItem>(health.View, "bmiNew").PerformClick();
			}
			module.SaveProject();
			// stored weights are read as invariant text in ordinal order, where 71.0 is "71".
			Assert.Equal(new[] { "71", "71.5" }, Stored<HealthRecord>(x => x.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture)));

			// 19 weighings more make 21, past the free version's 20: the project is not saved
			string scale = Path.Combine(dir, "weight.fit");
			// 19 weighings of 70, a minute apart, starting at the start of yesterday (UTC).
			File.WriteAllBytes(scale, ScaleFile(DateTime.UtcNow.Date.AddDays(-1), Enumerable.Range(0, 19).Select(x => 70.0).ToArray()));
			using (var view = new HealthImportView(scale))
				view.Run(health.View);
			// the module is refreshed so its grid takes up the imported records.
			health.Refresh(RefreshReason.SelfRefresh);
			// 2 entered plus 19 imported are 21 in the session before saving.
			Assert.Equal(21, ((System.Collections.ICollection)health.View.Grid.DataSource).Count);

			var said = new List<string>();
			AnswerMessage(DialogResult.OK, said);
			module.SaveProject();
			Assert.Equal(new[] { string.Format(Global.Messages["ActivationKeeper.HealthRecordLimit"], 20) }, said);
			// the save refused at 21 leaves the file with only the 2 saved before.
			Assert.Equal(2, Stored<HealthRecord>(x => "").Count);
		}

		[Fact]
		public void LayoutSavedFromTheLayoutMenuIsChosenAgainAndRestoredInANewMainWindow()
		{
			var menu = Get<BarSubItem>(module.View, "bmiHomeLayout");
			// items are found by Name or by Caption, as a saved layout is listed under the name it
			// was given.
			Func<string, BarButtonItem> item = name => menu.ItemLinks.Cast<BarItemLink>().Select(x => x.Item).OfType<BarButtonItem>().First(x => x.Name == name || x.Caption == name);
			// whether the splits panel is shown, read from its check item.
			Func<bool> splits = () => Get<BarCheckItem>(module.View, "bmiLayoutSplits").Checked;
			Action<string> save = name =>
			{
				// the layout's name is asked for in an input box
				Answer(x => x.GetType() == typeof(XtraForm), x =>
				{
					x.Controls.OfType<TextEdit>().Single().Text = name;
					x.Controls.OfType<SimpleButton>().First(b => b.DialogResult == DialogResult.OK).PerformClick();
				});
				item("bmiViewSaveAs").PerformClick();
			};

			// a layout with the overview list open and the splits panel hidden, and one without
			Click("bmiOverviewList");
			// clicked only when the panel is shown, so "Rides" is always saved with it hidden.
			if (splits())
				Click("bmiLayoutSplits");
			save("Rides");
			// all documents are closed, so "Plain" has no overview list, and the splits panel is
			// shown again before it is saved.
			module.View.CloseDocuments(false);
			Click("bmiLayoutSplits");
			save("Plain");
			// the layout saved last is the chosen one.
			Assert.True(item("Plain").Down);
			Assert.Null(module.View.FindModule(typeof(OverviewListModule)));

			item("Rides").PerformClick();
			Assert.NotNull(module.View.FindModule(typeof(OverviewListModule)));
			Assert.False(splits());

			// the main window made anew shows the layout chosen last
			module.View.Close();
			// the messages are handled so the old window is closed before Start makes a new one.
			Application.DoEvents();
			Start(project.Id);
			Assert.True(item("Rides").Down);
			Assert.NotNull(module.View.FindModule(typeof(OverviewListModule)));
			Assert.False(splits());
		}

		[Fact]
		public void ImportPastTheFreeLimitOfTenActivitiesIsNotSaved()
		{
			// ten rides reach the free limit.
			for (int i = 0; i < 10; i++)
				AddActivity("Ride " + i, new DateTime(2026, 4, 1 + i, 8, 0, 0), 14, 14.0014);
			string gpx = Path.Combine(dir, "ride.gpx");
			File.WriteAllText(gpx, @"<gpx version=""1.1"" xmlns=""http://www.topografix.com/GPX/1/1""><trk><name>Eleventh</name><trkseg>
<trkpt lat=""50"" lon=""14""><time>2026-05-01T08:00:00Z</time></trkpt><trkpt lat=""50"" lon=""14.001""><time>2026-05-01T08:00:10Z</time></trkpt></trkseg></trk></gpx>");

			// the answer waits until the dialog has read the one track of the file, so OK does not
			// come before there is a track to import.
			Answer(x => x is ActivityImportView && ((ActivityImportView)x).Tracks.Count == 1, x => OkButton(x).PerformClick());
			using (var view = new ActivityImportView())
			{
				view.FileNames.Add(new ImportFileInfo { FileName = gpx });
				view.ShowDialog(module.View);
			}
			// the eleventh ride is in the project before saving.
			Assert.Equal(11, project.Activities.Count);

			var said = new List<string>();
			AnswerMessage(DialogResult.OK, said);
			module.SaveProject();
			Assert.Equal(new[] { string.Format(Global.Messages["ActivationKeeper.ActivityLimit"], 10) }, said);
			// the refused save leaves the file with the first ten rides.
			Assert.Equal(10, Stored<Activity>(x => x.Name).Count);
			Assert.DoesNotContain("Eleventh", Stored<Activity>(x => x.Name));
		}

		[Fact]
		public void ChartsAxisFollowsTheRideLeftWhenTheOtherIsUnticked()
		{
			// rides that climb from 100 m to the given height
			Func<string, double, Activity> ride = (name, top) =>
			{
				var track = new SourceTrack { Name = name, Date = new DateTime(2026, 5, 1, 8, 0, 0, DateTimeKind.Utc), Points = new List<SourceTrackPoint>() };
				// 60 points with steps of 0.001°; i / 59 makes the last point (i = 59) reach the
				// top exactly.
				for (int i = 0; i < 60; i++)
					track.Points.Add(new SourceTrackPoint { Time = track.Date.AddSeconds(10 * i), Latitude = 50, Longitude = 14 + 0.001 * i, Elevation = 100 + (top - 100) * i / 59 });
				Activity activity = new TrackProcessor(Context.Session).CreateActivity(track);
				activity.Project = project;
				Context.Session.CommitChanges();
				return activity;
			};
			Activity low = ride("Low", 150), high = ride("High", 400);
			var chart = new ChartModule();
			module.ShowDocument(chart, true);
			chart.AddActivity(low);
			chart.AddActivity(high);
			// the messages are handled so the chart is drawn with both rides before one is
			// removed.
			Application.DoEvents();

			// unticked in the main window's list (MainView's grvActivities_CellValueChanging), the chart is drawn anew
			chart.RemoveActivity(high);
			chart.View.Chart.Refresh();
			var axis = chart.AxesY.Values.Single();
			// with High (up to 400 m) gone, the axis must fit Low, which climbs to 150 m.
			Assert.InRange(Convert.ToDouble(axis.Range.MaxValue), 140, 160);
		}

		[Fact]
		public void HealthChartOfOneRecordShowsItsPointInsideTheAxis()
		{
			Click("bmiHomeHealth");
			var health = (HealthModule)module.View.FindModule(typeof(HealthModule));
			Answer<HealthRecordView>(x => Enter(Get<UnitsEdit>(x, "txtWeight"), 72.5));
			Get<BarItem>(health.View, "bmiNew").PerformClick();

			var chart = Get<DevExpress.XtraCharts.ChartControl>(health.View, "chart");
			chart.Refresh();
			var range = ((DevExpress.XtraCharts.XYDiagram)chart.Diagram).AxisY.Range;
			// the single point must lie at least 0.1 inside both ends of the axis.
			Assert.InRange(72.5, Convert.ToDouble(range.MinValue) + 0.1, Convert.ToDouble(range.MaxValue) - 0.1);
		}

		[Fact]
		public void ProjectDeletedInTheOpenDialogGoesWithItsActivitiesOnlyOnYes()
		{
			AddActivity("Morning ride", new DateTime(2026, 5, 1, 8, 0, 0), 14, 14.0014);
			// closed first, so OpenProject below shows the open dialog.
			Assert.True(module.CloseProject());
			var said = new List<string>();
			int left = -1;
			Answer(x => x is OpenProjectView, x =>
			{
				// the dialog's delete button is its nonpublic CustomButton, read by reflection.
				var delete = (SimpleButton)typeof(DialogView).GetProperty("CustomButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(x);
				// the first delete is answered No and keeps the project; the second is answered
				// Yes and its message text is kept.
				AnswerMessage(DialogResult.No);
				delete.PerformClick();
				AnswerMessage(DialogResult.Yes, said);
				delete.PerformClick();
				// the projects left in the dialog's list after the delete.
				left = Get<XPCollection<Project>>(x, "projects").Count;
				((OpenProjectView)x).CancelButton.PerformClick();
			});
			// without an id, OpenProject shows the dialog answered above, which is then cancelled.
			module.OpenProject();

			Assert.Equal(new[] { string.Format(new Localization("OpenProjectView")["Message.ConfirmDelete"], "Alps 2026") }, said);
			Assert.Equal(0, left);
			Assert.Empty(Stored<Project>(x => x.Name));
			// the project's activity was removed from the file together with it.
			Assert.Empty(Stored<Activity>(x => x.Name));
		}

		// a region removed in the regions dialog is taken from its activity only when the dialog closes with OK
		[Fact]
		public void RegionRemovedInItsDialogLeavesItsActivityOnlyOnOk()
		{
			Activity ride = AddActivity("Morning ride", new DateTime(2026, 5, 1, 8, 0, 0), 14, 14.0014);
			ride.Region = new ActivityRegion(Context.Session) { Name = "Alps" };
			Context.Session.CommitChanges();
			// first with Cancel, then with OK; only the second run may leave the ride without its
			// region.
			foreach (bool ok in new[] { false, true })
			{
				Answer(x => x is ActivityRegionsView, x =>
				{
					AnswerMessage(DialogResult.Yes);
					// the Yes answer is registered before Remove, then the dialog is closed with
					// OK or Cancel; the cast gives both branches one type.
					Get<SimpleButton>(x, "btnRemove").PerformClick();
					(ok ? OkButton(x) : (IButtonControl)x.CancelButton).PerformClick();
				});
				module.ShowRegions();
				Assert.Equal(ok, ride.Region == null);
			}
		}

		[Fact]
		public void ImportedRideHasTheTrainingScoreOfItsMinutesInTheHeartRateZone()
		{
			// 150 bpm for 60 minutes, a point every 10 seconds
			string gpx = Path.Combine(dir, "ride.gpx");
			// 361 points at 10 s span 3600 s, 60 minutes, each at 150 bpm.
			File.WriteAllText(gpx, @"<gpx version=""1.1"" xmlns=""http://www.topografix.com/GPX/1/1"" xmlns:gpxtpx=""http://www.garmin.com/xmlschemas/TrackPointExtension/v1""><trk><name>Hour</name><trkseg>"
				+ string.Concat(Enumerable.Range(0, 361).Select(i => string.Format(System.Globalization.CultureInfo.InvariantCulture,
					@"<trkpt lat=""50"" lon=""{0}""><time>{1:yyyy-MM-ddTHH:mm:ss}Z</time><extensions><gpxtpx:TrackPointExtension><gpxtpx:hr>150</gpxtpx:hr></gpxtpx:TrackPointExtension></extensions></trkpt>",
					14 + 0.001 * i, new DateTime(2026, 5, 1, 8, 0, 0).AddSeconds(10 * i))))
				+ "</trkseg></trk></gpx>");
			// with a maximum of 200, the 150 bpm of the file is 75 % of it.
			Context.Options.MaximumHeartRate = 200;

			Answer(x => x is ActivityImportView && ((ActivityImportView)x).Tracks.Count == 1, x => OkButton(x).PerformClick());
			using (var view = new ActivityImportView())
			{
				view.FileNames.Add(new ImportFileInfo { FileName = gpx });
				view.ShowDialog(module.View);
			}

			Activity ride = project.Activities.Single();
			// compared to 6 decimal places.
			Assert.Equal(180, ride.TrainingScore, 6);
			Assert.Equal((IntensityRating)6, ride.IntensityRating);
		}
	}
}
