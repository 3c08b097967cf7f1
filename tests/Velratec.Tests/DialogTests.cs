/*
 * Tests of the equipment, activity, zone, chart preset and challenge dialogs, run through the main
 * module of MainWindowFixture. Each test first tells Answer what to do with a dialog type, then
 * triggers the action that opens that dialog, and checks the results once the call returns. xUnit
 * makes a new instance for every test, so the constructor opens a new project per test.
 * AddActivity puts activities with tracks into that project and into the main view's list.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using TomShane.Velratec.Model;
using Xunit;

namespace TomShane.Velratec.Tests
{
	// the equipment item, activity and chart preset dialogs, run through the main module on a fresh data file
	public class DialogTests : MainWindowFixture
	{
		private readonly Project project;

		public DialogTests()
		{
			project = OpenNewProject();
		}

		// an activity of the current project with track data: one point every 10 seconds, 100 m apart
		private Activity AddActivity(string name, DateTime date, int points)
		{
			// Points 0.0014 degrees of longitude apart at latitude 50 lie about 100 m apart, and
			// the heart rate rises by one per point. So 5 points give 400 m and an average of 132
			// bpm.
			var track = new SourceTrack { Name = name, Date = date.ToUniversalTime(), Points = new System.Collections.Generic.List<SourceTrackPoint>() };
			for (int i = 0; i < points; i++)
				track.Points.Add(new SourceTrackPoint { Time = track.Date.AddSeconds(10 * i), Latitude = 50, Longitude = 14 + 0.0014 * i, Elevation = 100, HeartRate = 130 + i });
			Activity activity = new TrackProcessor(Context.Session).CreateActivity(track);
			activity.Project = project;
			Context.Session.CommitChanges();
			// Added to the main view's list as well, so the module's calls work on an activity it
			// shows.
			module.View.Activities.Add(activity);
			return activity;
		}

		[Fact]
		public void EquipmentItemMadeInItsDialogIsCountedFromAnActivity()
		{
			// Made before the dialog opens, so its groups list has an entry at index 0 to tick.
			new EquipmentGroup(Context.Session) { Name = "Road" };
			Context.Session.CommitChanges();
			Activity activity = AddActivity("Morning ride", new DateTime(2026, 5, 1, 8, 0, 0), 5);

			module.View.ShowModule(typeof(EquipmentModule));
			EquipmentView equipment = ((EquipmentModule)module.View.FindModule(typeof(EquipmentModule))).View;
			Answer<EquipmentItemView>(x =>
			{
				Get<TextEditEx>(x, "txtModel").EditValue = "Road bike";
				Get<CheckedListBoxControl>(x, "txtGroups").SetItemChecked(0, true);
			});
			Get<BarButtonItem>(equipment, "bmiNewItem").PerformClick();
			// InTransaction counts the session's uncommitted objects as well as stored ones, and
			// exactly one item must exist.
			EquipmentItem item = new XPCollection<EquipmentItem>(PersistentCriteriaEvaluationBehavior.InTransaction, Context.Session, null).Single();
			Assert.Equal("Road", item.Groups);
			// saving the dialog's unit of work does not retire the item
			Assert.Null(item.DateRetired);

			// the activity's equipment page takes the group's items
			Answer<ActivityView>(x =>
			{
				ActivityEquipmentPage page = ShowPage<ActivityEquipmentPage>(x, "pageEquipment");
				// Choosing the single group on the activity's page puts the group's items on the
				// activity, so the item's distance must match the activity's.
				Get<LookUpEdit>(page, "txtGroups").EditValue = Get<XPCollection<EquipmentGroup>>(page, "groups").Single();
			});
			module.ShowActivity(activity);

			Assert.True(activity.Distance > 0);
			Assert.Equal(activity.Distance, item.CurrentDistance);
		}

		// New, a name typed in the name box and Tab, twice: each name goes to its own group
		[Fact]
		public void EachNewEquipmentGroupIsNamedFromTheNameBox()
		{
			module.View.ShowModule(typeof(EquipmentModule));
			EquipmentView equipment = ((EquipmentModule)module.View.FindModule(typeof(EquipmentModule))).View;
			Answer<EquipmentGroupsView>(x =>
			{
				foreach (string name in new[] { "Road bikes", "Spare" })
				{
					Get<SimpleButton>(x, "btnNew").PerformClick();
					TextEditEx box = Get<TextEditEx>(x, "txtGroupName");
					box.Controls.OfType<TextBox>().Single().Text = name;
					// OnValidating is protected, so it is invoked by reflection to stand for
					// leaving the box with Tab, which takes the typed name.
					typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new System.ComponentModel.CancelEventArgs() });
				}
			});
			Get<BarButtonItem>(equipment, "bmiGroups").PerformClick();

			var groups = new XPCollection<EquipmentGroup>(PersistentCriteriaEvaluationBehavior.InTransaction, Context.Session, null);
			Assert.Equal(new[] { "Road bikes", "Spare" }, groups.Select(x => x.Name).OrderBy(x => x));
		}

		[Fact]
		public void PropertiesAndPerformancePagesShowTheActivitysValuesInTheirUnits()
		{
			Activity activity = AddActivity("Morning ride", new DateTime(2026, 5, 1, 8, 0, 0), 5);
			Context.Options.DistanceUnits = LengthUnits.Km;

			string distance = null, heartRate = null;
			Answer<ActivityView>(x =>
			{
				distance = Get<UnitsEdit>(ShowPage<ActivityPropertiesPage>(x, "pageProperties"), "txtDistance").Text;
				heartRate = Get<UnitsEdit>(ShowPage<ActivityPerformancePage>(x, "pagePerformance"), "txtHeartRateAvg").Text;
			});
			module.ShowActivity(activity);

			// Four gaps of about 100 m give 0.40 km, and heart rates 130 to 134 average to 132.
			Assert.Equal("0.40 km", distance);
			Assert.Equal("132 bpm", heartRate);
		}

		[Fact]
		public void ZoneValueTypedWrongThenCorrectedIsTakenByTabAndStoredByOk()
		{
			new Zone(Context.Session, ZoneType.Speed, 1, "Slow", 0, 10, 0) { Project = project };
			new Zone(Context.Session, ZoneType.Speed, 2, "Fast", 10, 90, 0) { Project = project };
			Context.Session.CommitChanges();
			int id = 0;
			bool refusedKept = false, closed = false;
			Answer<ZonesView>(x =>
			{
				ZonesPage page = Get<ZonesPage>(x, "pageSpeed");
				var view = Get<DevExpress.XtraGrid.Views.Grid.GridView>(page, "grvMain");
				// Row handle 1 is the grid's second row. Its zone's Id is kept so the zone can be
				// read back after OK.
				view.FocusedRowHandle = 1;
				view.FocusedColumn = Get<DevExpress.XtraGrid.Columns.GridColumn>(page, "colLow");
				id = ((Zone)view.GetFocusedRow()).Id;
				view.ShowEditor();
				// the cell's editor, typed in and left with Tab as Mono's message loop hands the key on: "abc" is refused and stays to be corrected
				var table = Get<Control>(page, "grdMain").Controls.OfType<DataGridView>().Single();
				var box = table.Controls.OfType<TextEdit>().Single().Controls.OfType<TextBox>().Single();
				foreach (string text in new[] { "abc", "12" })
				{
					box.Text = text;
					Press(box, Keys.Tab);
					// True only if, after "abc", the editor is still inside the grid's table.
					refusedKept |= text == "abc" && table.Controls.Contains(box.Parent);
				}
				// After "12" and Tab, the grid should hold no editor.
				closed = !table.Controls.OfType<TextEdit>().Any();
			});
			module.ShowZones();

			Assert.True(refusedKept);
			Assert.True(closed);
			// A fresh UnitOfWork reads the stored zone. The 12 was typed in the speed units set in
			// the options, so it is compared after conversion to internal units.
			Assert.Equal(Speed.Convert(12, Context.Options.SpeedUnitsEx, Units.InternalSpeed, -1), new UnitOfWork().GetObjectByKey<Zone>(id).Low, 6);
		}

		// "abc" typed in Distance and Tab: the box is refused and keeps the keyboard, so the correction typed next is taken
		[Fact]
		public void DistanceRefusedOnTabKeepsTheKeyboardForItsCorrection()
		{
			Activity activity = AddActivity("Morning ride", new DateTime(2026, 5, 1, 8, 0, 0), 5);
			Context.Options.DistanceUnits = LengthUnits.Km;
			bool kept = false;
			Answer<ActivityView>(x =>
			{
				TextBox box = Get<UnitsEdit>(ShowPage<ActivityPropertiesPage>(x, "pageProperties"), "txtDistance").Controls.OfType<TextBox>().Single();
				box.Focus();
				box.Text = "abc";
				// Stands for Tab; the pumped messages let a refusal take effect before focus is
				// checked.
				x.SelectNextControl(box, true, true, true, true);
				Application.DoEvents();
				kept = box.Focused;
				box.Text = "43";
				x.SelectNextControl(box, true, true, true, true);
			});
			module.ShowActivity(activity);

			Assert.True(kept);
			// 43 typed with km as the distance unit is stored as 43000.
			Assert.Equal(43000, activity.Distance, 6);
		}

		[Fact]
		public void ChartPresetsDialogReturnsTheChartsPreset()
		{
			Activity activity = AddActivity("Morning ride", new DateTime(2026, 5, 1, 8, 0, 0), 5);
			module.View.SelectedActivity = activity;
			module.View.ShowActivityModule(typeof(ChartModule));
			var chart = (ChartModule)module.View.FindModule(typeof(ChartModule));
			ChartPreset preset = chart.Preset;

			// The dialog is answered without changes. ShowPresets must report true and leave the
			// chart's preset as it was.
			Answer<ChartPresetView>(x => { });
			Assert.True(chart.ShowPresets());

			Assert.Equal(preset.Id, chart.Preset.Id);
		}

		[Fact]
		public void ChallengeEndDateFollowsItsStartAndPeriodInItsDialog()
		{
			var challenges = (ChallengesModule)module.View.ShowModule(typeof(ChallengesModule));
			bool endEnabled = true;
			Answer<ChallengeItemView>(x =>
			{
				// A yearly period that starts on the first day of the twelfth month is expected to
				// end the day before the same day a year on, which is the 30th of the eleventh
				// month of the next year. The end date box is expected to be disabled.
				Enter(Get<DateEdit>(x, "txtStartDate"), new DateTime(2026, 12, 1));
				Enter(Get<LookUpEdit>(x, "txtPeriod"), ChallengePeriod.Year);
				endEnabled = Get<DateEdit>(x, "txtEndDate").Enabled;
			});
			Get<BarItem>(challenges.View, "bmiNew").PerformClick();

			Assert.Equal(new DateTime(2027, 11, 30), challenges.Data.Single().EndDate);
			Assert.False(endEnabled);
		}
	}
}
