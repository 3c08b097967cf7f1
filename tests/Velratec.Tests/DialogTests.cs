using System;
using System.IO;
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
	public class DialogTests : IDisposable
	{
		private readonly string dir = Path.Combine(Path.GetTempPath(), "velratec-dialogs-" + Guid.NewGuid().ToString("N"));
		private readonly MainModule module;
		private readonly Project project;

		public DialogTests()
		{
			Datafile.Initialize(Path.Combine(dir, Datafile.FileName));
			Context.ResetSession();
			module = new MainModule();
			Context.Options.AutoOpenProjects = false;
			module.View.Show();
			Application.DoEvents();

			int id;
			using (var session = new UnitOfWork())
			{
				var p = new Project(session) { Name = "Alps 2026", Created = DateTime.Now };
				session.CommitChanges();
				id = p.Id;
			}
			module.OpenProject(id);
			project = Context.CurrentProject;
		}

		public void Dispose()
		{
			if (Context.ProjectChanged)
				Context.SaveProject();
			if (!module.IsDisposed)
				module.View.Close();
			Application.DoEvents();

			// the closed main module must not hear the next test's session
			foreach (string name in new[] { "SessionChanged", "SessionSaved" })
				typeof(Context).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}

		private static T Get<T>(object owner, string field)
		{
			return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		// shows a page of a dialog as its navigation bar would
		private static T ShowPage<T>(Form dialog, string field) where T : BasePage
		{
			T page = Get<T>(dialog, field);
			dialog.GetType().GetMethod("ShowPage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { page });
			return page;
		}

		// answers the next dialog of type T: fill sets its values, then its OK button is clicked
		private static void Answer<T>(Action<T> fill) where T : DialogView
		{
			var timer = new Timer { Interval = 50 };
			timer.Tick += (sender, e) =>
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
				if (dialog == null)
					return;
				timer.Stop();
				timer.Dispose();
				fill(dialog);
				((SimpleButton)typeof(DialogView).GetProperty("OkButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
			};
			timer.Start();
		}

		// an activity of the current project with track data: one point every 10 seconds, 100 m apart
		private Activity AddActivity(string name, DateTime date, int points)
		{
			var track = new SourceTrack { Name = name, Date = date.ToUniversalTime(), Points = new System.Collections.Generic.List<SourceTrackPoint>() };
			for (int i = 0; i < points; i++)
				track.Points.Add(new SourceTrackPoint { Time = track.Date.AddSeconds(10 * i), Latitude = 50, Longitude = 14 + 0.0014 * i, Elevation = 100, HeartRate = 130 + i });
			Activity activity = new TrackProcessor(Context.Session).CreateActivity(track);
			activity.Project = project;
			Context.Session.CommitChanges();
			module.View.Activities.Add(activity);
			return activity;
		}

		[Fact]
		public void EquipmentItemMadeInItsDialogIsCountedFromAnActivity()
		{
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
			EquipmentItem item = new XPCollection<EquipmentItem>(PersistentCriteriaEvaluationBehavior.InTransaction, Context.Session, null).Single();
			Assert.Equal("Road", item.Groups);
			// saving the dialog's unit of work does not retire the item
			Assert.Null(item.DateRetired);

			// the activity's equipment page takes the group's items
			Answer<ActivityView>(x =>
			{
				ActivityEquipmentPage page = ShowPage<ActivityEquipmentPage>(x, "pageEquipment");
				Get<LookUpEdit>(page, "txtGroups").EditValue = Get<XPCollection<EquipmentGroup>>(page, "groups").Single();
			});
			module.ShowActivity(activity);

			Assert.True(activity.Distance > 0);
			Assert.Equal(activity.Distance, item.CurrentDistance);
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

			Assert.Equal("0.40 km", distance);
			Assert.Equal("132 bpm", heartRate);
		}

		[Fact]
		public void ChartPresetsDialogReturnsTheChartsPreset()
		{
			Activity activity = AddActivity("Morning ride", new DateTime(2026, 5, 1, 8, 0, 0), 5);
			module.View.SelectedActivity = activity;
			module.View.ShowActivityModule(typeof(ChartModule));
			var chart = (ChartModule)module.View.FindModule(typeof(ChartModule));
			ChartPreset preset = chart.Preset;

			Answer<ChartPresetView>(x => { });
			Assert.True(chart.ShowPresets());

			Assert.Equal(preset.Id, chart.Preset.Id);
		}
	}
}
