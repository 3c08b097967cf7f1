/*
 * checks the calendar, challenges, chart presets, charts, records, category colours and elevation
 * correction through the main module and its dialogs. Each test adds activities through
 * AddActivity, which builds a track and commits it to the shared session, then opens a module or
 * dialog and checks what it shows or saves. Dialogs are modal, so each test registers its answer
 * with Answer before the call that opens the dialog. The answer fills or clicks the dialog and
 * closes it, and the test checks the result afterwards.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using TomShane.Velratec.Model;
using Xunit;

namespace TomShane.Velratec.Tests
{
	// the jobs of the calendar, challenges, chart presets, records, category colours and elevation correction,
	// run through the main module on a fresh data file
	public class DocumentViewTests : MainWindowFixture
	{
		/// <summary>
		/// the project opened for this test; AddActivity attaches every activity to it.
		/// </summary>
		private readonly Project project;

		public DocumentViewTests()
		{
			// xUnit makes a new instance for each test, so every test starts with a project of its
			// own on a fresh data file.
			project = OpenNewProject();
		}

		private DialogResult Run<T>(T dialog, Action<T> fill) where T : DialogView
		{
			// registered first because ShowDialog does not return until the dialog closes; fill
			// does the user's part and must leave the dialog closed.
			Answer(fill);
			return dialog.ShowDialog(Context.MainModule.View);
		}

		// an activity of the current project with track data: one point every 10 seconds, 100 m apart, at the given elevations
		private Activity AddActivity(string name, DateTime date, params double[] elevations)
		{
			// the date is turned to UTC, so points are timed from the same UTC instant.
			var track = new SourceTrack { Name = name, Date = date.ToUniversalTime(), Points = new System.Collections.Generic.List<SourceTrackPoint>() };
			for (int i = 0; i < elevations.Length; i++)
				track.Points.Add(new SourceTrackPoint { Time = track.Date.AddSeconds(10 * i), Latitude = 50, Longitude = 14 + 0.0014 * i, Elevation = elevations[i] });
			// the processor works out the activity's figures from the points; it is then attached
			// to the project and committed so the main window and other sessions find it.
			Activity activity = new TrackProcessor(Context.Session).CreateActivity(track);
			activity.Project = project;
			Context.Session.CommitChanges();
			return activity;
		}

		[Fact]
		public void CalendarListsTheActivitiesOfTheDayAndTellsTheMainWindowItsSelectionAndProjects()
		{
			Activity morning = AddActivity("Morning ride", new DateTime(2026, 5, 1, 8, 0, 0), 100, 110, 105);
			AddActivity("Next day", new DateTime(2026, 5, 2, 8, 0, 0), 100, 100);
			// the main window's list is reloaded so it holds the activities just committed.
			module.View.RefreshView();

			module.View.OpenCalendar();
			var calendar = (CalendarModule)module.View.FindModule(typeof(CalendarModule));
			// with the same day as start and end, only the first day's ride is returned; the next
			// day's ride is left out.
			Assert.Equal(new[] { morning }, calendar.GetActivities(new DateTime(2026, 5, 1), new DateTime(2026, 5, 1)));

			// choosing in the calendar sets the main window's selection, which is what the next
			// assertion reads.
			calendar.SelectActivities(new System.Collections.Generic.List<Activity> { morning });
			Assert.Same(morning, module.View.SelectedActivity);

			// the calendar's option is passed on to the main window.
			calendar.AllProjects = true;
			Assert.True(module.View.AllProjects);
			calendar.AllProjects = false; // the main window's option would outlast the test and empty the next one's list
		}

		[Fact]
		public void ChallengesShowTheCurrentProjectsOnesOrThoseOfAllProjects()
		{
			UnitOfWork session = Context.Session;
			new Challenge(session) { Name = "Mine", Project = project };
			// a challenge of another project, which shows only with AllProjects.
			new Challenge(session) { Name = "Other", Project = new Project(session) { Name = "Dolomites 2026" } };
			session.CommitChanges();

			module.View.ShowModule(typeof(ChallengesModule));
			var challenges = (ChallengesModule)module.View.FindModule(typeof(ChallengesModule));
			// only the challenge of the open project is listed by default.
			Assert.Equal(new[] { "Mine" }, challenges.Data.Select(x => x.Name));

			challenges.AllProjects = true;
			// both challenges once the option is on.
			Assert.Equal(2, challenges.Data.Count);
		}

		[Fact]
		public void ChartPresetMadeInItsDialogIsSavedAndChosen()
		{
			using (var view = new ChartPresetView())
			{
				Assert.Equal(DialogResult.OK, Run(view, x =>
				{
					// the new preset gets one item plotting elevation; OK closes the dialog and
					// the preset becomes the view's choice.
					x.AddPreset().Name = "Climbs";
					x.AddItem().Data = ChartData.Elevation;
				}));
				Assert.Equal("Climbs", view.Preset.Name);
			}
			using (var session = new UnitOfWork())
			{
				// a separate unit of work reads the data store, so the preset and its item must
				// have been committed, not only held by the dialog.
				ChartPreset preset = session.FindObject<ChartPreset>(CriteriaOperator.Parse("Name = ?", "Climbs"));
				Assert.Equal(ChartData.Elevation, preset.Items.Single().Data);
			}
		}

		// the chart of the activity selected in the main window's list
		private ChartModule ShowChart(Activity activity)
		{
			module.View.RefreshView();
			// the chart takes its activity from the main window's selection, so the list is
			// refreshed and the ride selected before the chart opens.
			module.View.SelectedActivity = activity;
			module.View.ShowActivityModule(typeof(ChartModule));
			return (ChartModule)module.View.FindModule(typeof(ChartModule));
		}

		// a preset of these items made in the chart's Presets dialog and chosen with OK
		private bool ShowNewPreset(ChartModule chart, string name, params ChartData[] data)
		{
			// the dialog's answer is registered first because ShowPresets blocks until it closes;
			// its result is returned.
			Answer<ChartPresetView>(x =>
			{
				x.AddPreset().Name = name;
				foreach (ChartData item in data)
					x.AddItem().Data = item;
			});
			return chart.ShowPresets();
		}

		[Fact]
		public void ChartListsTheActivityAndTakesThePresetChosenInItsDialog()
		{
			Activity activity = AddActivity("Morning ride", new DateTime(2026, 5, 1, 8, 0, 0), 100, 110, 105);
			ChartModule chart = ShowChart(activity);

			Assert.True(ShowNewPreset(chart, "Climbs", ChartData.Elevation));

			Assert.Equal("Climbs", chart.Preset.Name);
			// cast to IEnumerable so the grid's data source is compared item by item with the
			// selected activity.
			Assert.Equal(new[] { activity }, (System.Collections.IEnumerable)chart.View.Grid.GridView.GridControl.DataSource);
		}

		[Fact]
		public void ChallengeMadeWithNewShowsItsProgressAtOnce()
		{
			// the ride is dated a minute past today's midnight, so it falls on today.
			AddActivity("Morning ride", DateTime.Today.AddMinutes(1), 100, 110, 105);
			module.View.ShowModule(typeof(ChallengesModule));
			var challenges = (ChallengesModule)module.View.FindModule(typeof(ChallengesModule));

			Answer<ChallengeItemView>(x =>
			{
				// a Frequency challenge with target 2 is entered in the item dialog that the New
				// button opens.
				Enter(Get<LookUpEdit>(x, "txtType"), ChallengeType.Frequency);
				Enter(Get<UnitsEdit>(x, "txtTarget"), 2.0);
			});
			Get<DevExpress.XtraBars.BarItem>(challenges.View, "bmiNew").PerformClick();

			Challenge challenge = challenges.Data.Single();
			Assert.Equal(1, challenge.Current);
			// one ride against a target of 2 gives current 1 and progress 1 / 2 = 50.
			Assert.Equal(50, challenge.Progress);
		}

		[Fact]
		public void PresetItemsChangedInTheDialogReachTheOpenChart()
		{
			Activity activity = AddActivity("Morning ride", new DateTime(2026, 5, 1, 8, 0, 0), 100, 110, 105);
			ChartModule chart = ShowChart(activity);
			ShowNewPreset(chart, "Climbs", ChartData.Elevation, ChartData.HeartRate);

			Answer<ChartPresetView>(x =>
			{
				// the first item (Elevation) is hidden and the second changes from heart rate to
				// speed.
				x.Preset.Items[0].Visible = false;
				x.Preset.Items[1].Data = ChartData.Speed;
			});
			Assert.True(chart.ShowPresets());

			var series = chart.View.Chart.Series.Cast<DevExpress.XtraCharts.Series>();
			// each series carries its activity and preset item in Tag; the hidden item draws none,
			// so the single series left must plot Speed.
			Assert.Equal(ChartData.Speed, Assert.Single(series.Select(x => ((System.Collections.Generic.KeyValuePair<Activity, ChartPresetItem>)x.Tag).Value.Data)));
		}

		[Fact]
		public void RecordTemplateIsSavedAndItsHistoryFindsTheRecords()
		{
			AddActivity("Short", new DateTime(2026, 5, 1, 8, 0, 0), 100, 100);
			// two points are about 100 m, four points about 300 m, so this ride holds the longest
			// distance.
			Activity longer = AddActivity("Long", new DateTime(2026, 5, 2, 8, 0, 0), 100, 100, 100, 100);

			RecordTemplate template;
			using (var view = new RecordTemplateView(null))
			{
				Run(view, x =>
				{
					Enter(Get<TextEdit>(x, "txtName"), "Longest ride");
					Enter(Get<LookUpEdit>(x, "txtCriteria"), RecordCriteria.LongestDistance);
				});
				// the dialog edits its template in a nested unit of work; GetParentObject gives
				// the parent session's copy, which shows what OK saved back.
				template = (RecordTemplate)((NestedUnitOfWork)view.Item.Session).GetParentObject(view.Item);
			}
			Assert.Equal("Longest ride", template.Name);
			// Maximum is expected here, with only LongestDistance chosen in the dialog.
			Assert.Equal(RecordType.Maximum, template.Type);

			using (var view = new RecordHistoryView(template))
				Run(view, x => x.GenerateHistory());
			Assert.Same(longer, template.CurrentRecord.Activity);
		}

		// a Distance record's history chart labels its bars as times, as the records grid shows them
		[Fact]
		public void DistanceRecordsHistoryBarsAreLabelledAsTimes()
		{
			AddActivity("Ride", new DateTime(2026, 5, 1, 8, 0, 0), 100, 100, 100, 100);
			// a Distance record for 300 m, built and filled without the dialogs, then committed so
			// the Records module loads it.
			var template = new RecordTemplate(Context.Session) { Name = "300 m", Criteria = RecordCriteria.Distance, Type = RecordType.Distance, Value = 300 };
			new RecordTracker(template).GenerateHistory();
			Context.Session.CommitChanges();

			module.View.ShowModule(typeof(RecordsModule));
			RecordsView view = ((RecordsModule)module.View.FindModule(typeof(RecordsModule))).View;
			var grid = Get<DevExpress.XtraGrid.Views.Grid.GridView>(view, "grvData");
			// the first row is focused, so the chart shows that template's history.
			grid.FocusedRowHandle = grid.GetRowHandle(0);
			var chart = Get<DevExpress.XtraCharts.ChartControl>(view, "chart");
			var labels = new System.Collections.Generic.List<string>();
			// each point's label text is collected while Refresh draws the chart.
			chart.CustomDrawSeriesPoint += (sender, e) => labels.Add(e.LabelText);
			chart.Refresh();

			// the ride covers its 300 m in three 10 s steps, so every bar reads 0:00:30.
			Assert.Equal("0:00:30", Assert.Single(labels.Distinct()));
		}

		// red picked in a Color cell's colour dialog, and then Tab: the keys are back in the cell's box, which closes with red
		[Fact]
		public void CategoryColorPickedInItsCellsDialogAndTakenByTabColoursTheCategory()
		{
			// declared apart from its value so the lambda can call itself; it lists every control
			// under c at any depth.
			Func<Control, System.Collections.Generic.IEnumerable<Control>> all = null;
			all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
			bool keysBack = false;
			using (var view = new CategoryColorsView())
				Run(view, x =>
				{
					x.AddColor().Category = ActivityCategory.RoadCycling;
					var grid = Get<DevExpress.XtraGrid.Views.Grid.GridView>(x, "grvData");
					// the editor is opened on the Color cell of the new row, which puts a
					// ColorEdit somewhere inside the dialog.
					grid.FocusedColumn = Get<DevExpress.XtraGrid.Columns.GridColumn>(x, "colColor");
					grid.ShowEditor();
					ColorEdit edit = all(x).OfType<ColorEdit>().Single();
					// Mono's colour dialog: its red swatch, then OK
					Answer(d => all(d).Any(c => c.GetType().Name == "SmallColorControl"), d =>
					{
						// the red swatch is found by its InternalColor, read by reflection, and
						// clicked through the protected OnClick, as a mouse click would do.
						Control red = all(d).First(c => c.GetType().Name == "SmallColorControl" && ((System.Drawing.Color)c.GetType().GetProperty("InternalColor").GetValue(c)).ToArgb() == System.Drawing.Color.Red.ToArgb());
						typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(red, new object[] { EventArgs.Empty });
						all(d).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
					});
					// the edit's single button opens the colour dialog that the handler above
					// answers.
					edit.Controls.OfType<Button>().Single().PerformClick();
					TextBox box = edit.Controls.OfType<TextBox>().Single();
					// read before Tab: the focus must be back in the cell's text box once the
					// colour dialog closes.
					keysBack = box.Focused;
					Press(box, Keys.Tab);
				});

			Assert.True(keysBack);
			Assert.Equal(System.Drawing.Color.Red.ToArgb(), Helpers.GetCategoryColor(ActivityCategory.RoadCycling).ToArgb());
			// Running had no colour picked and reads WhiteSmoke.
			Assert.Equal(System.Drawing.Color.WhiteSmoke.ToArgb(), Helpers.GetCategoryColor(ActivityCategory.Running).ToArgb());
		}

		[Fact]
		public void ElevationCorrectionShiftsTheActivitysElevation()
		{
			Activity activity = AddActivity("Morning ride", new DateTime(2026, 5, 1, 8, 0, 0), 100, 110, 105);
			// the offset below is then in metres.
			Context.Options.ElevationUnits = LengthUnits.M;

			Answer<ElevationCorrectionView>(x =>
			{
				Get<SpinEdit>(x, "txtOffset").EditValue = 50m;
				// offset 50 with degree 0 adds 50 to every point: 100, 110 and 105 become 150, 160
				// and 155.
				Get<SpinEdit>(x, "txtDegree").EditValue = 0m;
			});
			module.ShowElevationCorrection(activity);

			Assert.Equal(new[] { 150.0, 160.0, 155.0 }, activity.TrackPoints.Select(x => x.RawElevation));
			// the activity's maximum is worked out again: 110 + 50 = 160.
			Assert.Equal(160, activity.MaximumElevation, 1);
		}

		[Fact]
		public void ChartsFocusedItemHasItsZonesOnItsAxisWhenChosenOnItsRibbonAndAfterItsDataChanges()
		{
			Activity activity = AddActivity("Morning ride", new DateTime(2026, 5, 1, 8, 0, 0), 100, 110, 105);
			using (var session = new UnitOfWork())
			{
				// the zone is made in its own unit of work, so the project is fetched there by
				// key; committing lets the chart's session find it.
				new Zone(session, ZoneType.HeartRate, 1, "Threshold", 150, 170, System.Drawing.Color.Red.ToArgb()) { Project = session.GetObjectByKey<Project>(project.Id) };
				session.CommitChanges();
			}
			ChartModule chart = ShowChart(activity);
			ShowNewPreset(chart, "Heart", ChartData.Elevation, ChartData.HeartRate);
			ChartPresetItem heart = chart.Preset.Items.Single(x => x.Data == ChartData.HeartRate);

			// setting the ribbon's focused editor is like choosing Heart rate there, which puts
			// its zones on its axis and colours it.
			Get<DevExpress.XtraBars.BarEditItem>(chart.View, "bmiFocused").EditValue = heart;

			DevExpress.XtraCharts.AxisYBase axis = chart.AxesY[heart];
			// the one strip starts at the zone's lower bound, 150.
			Assert.Equal(150.0, Assert.Single(axis.Strips.Cast<DevExpress.XtraCharts.Strip>()).MinValue);
			Assert.Equal(ChartModule.FocusedAxisColor, axis.Color);
			// no other axis carries a strip.
			Assert.Empty(chart.AxesY.Where(x => x.Key != heart).SelectMany(x => x.Value.Strips.Cast<DevExpress.XtraCharts.Strip>()));

			// its data changed in the Presets dialog, the item (kept by the preset) stays focused: no zones for Elevation, its own for Heart rate
			foreach (ChartData data in new[] { ChartData.Elevation, ChartData.HeartRate })
			{
				// the second item becomes Elevation, then Heart rate again; the preset keeps the
				// same item object through both changes.
				Answer<ChartPresetView>(x => x.Preset.Items[1].Data = data);
				Assert.True(chart.ShowPresets());
				Assert.Same(heart, chart.FocusedItem);
				// the Threshold zone is for heart rate, so there is a strip only while the item
				// plots HeartRate.
				Assert.Equal(data == ChartData.HeartRate ? 1 : 0, chart.AxesY.Sum(x => x.Value.Strips.Count));
			}
			Assert.Equal(150.0, Assert.Single(chart.AxesY[heart].Strips.Cast<DevExpress.XtraCharts.Strip>()).MinValue);
		}

		[Fact]
		public void ChartsLineItemIsDrawnAsALine()
		{
			Activity activity = AddActivity("Morning ride", new DateTime(2026, 5, 1, 8, 0, 0), 100, 110, 105);
			ChartModule chart = ShowChart(activity);

			// with no preset chosen, the chart's preset has a single item, of type Line.
			Assert.Equal(ChartType.Line, chart.Preset.Items.Single().Type);
			Assert.IsType<DevExpress.XtraCharts.LineSeriesView>(Assert.Single(chart.View.Chart.Series.Cast<DevExpress.XtraCharts.Series>()).View);
		}
	}
}
