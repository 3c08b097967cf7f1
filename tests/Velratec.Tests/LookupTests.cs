/*
 * Runs the main module's dialogs the way a user would. Each dialog is answered by a timer that is
 * registered before the call that shows it modally; that call blocks until the timer clicks OK.
 * Import writes one GPX file per day and imports it, either picking a region row or picking none.
 * A challenge is made through the challenges module's New handler. The options dialog's
 * maintenance page resets layouts while a second timer answers the message boxes. Each test then
 * checks the data that was saved.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using TomShane.Velratec.Core;
using TomShane.Velratec.Model;
using Xunit;

namespace TomShane.Velratec.Tests
{
	// look-ups (a row as the value, an empty value), references bound as "Name!" and collections deleted, through the main module's dialogs
	public class LookupTests : MainWindowFixture
	{
		/// <summary>
		/// The {0} in each time is filled with the day, so every file's track gets its own date.
		/// Because a 0 comes before it, the day must be a single digit.
		/// </summary>
		private const string Ride = @"<?xml version=""1.0""?>
<gpx version=""1.1"" xmlns=""http://www.topografix.com/GPX/1/1"">
 <trk><name>Ride</name><trkseg>
  <trkpt lat=""50"" lon=""14""><ele>100</ele><time>2026-05-0{0}T08:00:00Z</time></trkpt>
  <trkpt lat=""50"" lon=""14.001""><ele>110</ele><time>2026-05-0{0}T08:00:10Z</time></trkpt>
 </trkseg></trk>
</gpx>";

		public override void Dispose()
		{
			// Context.ResetLayout is cleared before the fixture closes the main window, so a value
			// left by the reset test does not reach that close.
			Context.ResetLayout = false;
			base.Dispose();
		}

		private static void Click(object owner, string handler)
		{
			// The private handler gets null for both the sender and the event arguments, so it
			// must not depend on them.
			owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, null });
		}

		// OK is clicked as a click would: the focus goes to it first
		private protected override void ClickOk(Form dialog)
		{
			SimpleButton ok = OkButton(dialog);
			ok.Focus();
			// If the focused box rejects its value on validation, the focus stays in that box and
			// the test fails here with the reason.
			Assert.True(ok.Focused, "validation keeps the focus in the dialog's box");
			ok.PerformClick();
		}

		// the user goes into the region box, picks the row (or none) and clicks OK
		private void Import(int day, int region)
		{
			string file = Path.Combine(dir, "ride" + day + ".gpx");
			File.WriteAllText(file, string.Format(Ride, day));
			// The match waits until the dialog has read the file's one track before the region box
			// is touched.
			Answer<ActivityImportView>(x => x.Tracks.Count == 1, x =>
			{
				var box = Get<LookUpEdit>(x, "txtRegion");
				box.Focus();
				// A negative region leaves the box alone, so no row is picked. Otherwise ItemIndex
				// picks that row, and 0 is the first.
				if (region >= 0)
					box.ItemIndex = region;
			});
			using (var view = new ActivityImportView())
			{
				view.FileNames.Add(new ImportFileInfo { FileName = file });
				view.ShowDialog(module.View);
			}
		}

		[Fact]
		public void ImportedActivityGetsNoRegionOrTheRegionChosenInTheImportDialog()
		{
			Project project = OpenNewProject();
			var alps = new ActivityRegion(Context.Session) { Name = "Alps" };
			Context.Session.CommitChanges();

			// The day 1 ride gets no region, and the day 2 ride gets row 0, the only region, Alps.
			Import(1, -1);
			Import(2, 0);

			Activity[] activities = project.Activities.OrderBy(x => x.Date).ToArray();
			Assert.Equal(2, activities.Length);
			Assert.Null(activities[0].Region);
			Assert.Same(alps, activities[1].Region);
		}

		[Fact]
		public void ChallengeMadeInItsDialogBelongsToTheProjectAndCountsItsActivities()
		{
			Project project = OpenNewProject();
			project.Activities.Add(new Activity(Context.Session) { Name = "Ride", Date = DateTime.Today });
			Context.Session.CommitChanges();
			var challenges = (ChallengesModule)module.View.ShowModule(typeof(ChallengesModule));

			Answer<ChallengeItemView>(x => true, x =>
			{
				// typed into the name box, whose string was null; the project box shows the current project
				var name = Get<TextEditEx>(x, "txtName");
				name.Focus();
				// The text goes into the edit's inner box, Controls[0], as typed text would.
				name.Controls[0].Text = "Two rides";
				var type = Get<LookUpEdit>(x, "txtType");
				type.Focus();
				type.EditValue = ChallengeType.Frequency;
				var target = Get<UnitsEdit>(x, "txtTarget");
				target.Focus();
				target.EditValue = 2.0;
				Get<LookUpEdit>(x, "txtProject").Focus();
			});
			// The New handler shows the challenge dialog modally, and the timer registered above
			// answers it.
			Click(challenges.View, "bmiNew_ItemClick");

			Challenge challenge = challenges.Data.Single();
			Assert.Equal("Two rides", challenge.Name);
			Assert.Same(project, challenge.Project);
			// One activity against a target of two rides, so PerformCheck gives a progress of 50.
			challenge.PerformCheck();
			Assert.Equal(50, challenge.Progress);
		}

		[Fact]
		public void ResetLayoutsOfTheMaintenancePageDeletesEveryLayout()
		{
			using (var session = new UnitOfWork())
			{
				// Two layouts are saved so that an empty table afterwards shows the reset deleted
				// them.
				new LayoutData(session) { Name = "MainView.Grid" };
				new LayoutData(session) { Name = "ActivityRegionsView.Grid" };
				session.CommitChanges();
			}
			// the confirmation and the report of success are answered Yes / OK
			var timer = new Timer { Interval = 50 };
			timer.Tick += (sender, e) =>
			{
				// Message boxes are found by their type name. Setting DialogResult on a modal form
				// closes it, which answers both the confirmation and the success report.
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList())
					box.DialogResult = DialogResult.Yes;
			};
			timer.Start();
			Answer<Velratec.OptionsView>(x => true, x =>
			{
				var page = Get<OptionsMaintenancePage>(x, "pageMaintenance");
				x.GetType().GetMethod("ShowPage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(x, new object[] { page });
				Click(page, "btnResetLayouts_Click");
			});
			module.ShowOptions();
			timer.Dispose();

			// A fresh unit of work reads the layouts from the data file, not from a session's
			// cache.
			using (var session = new UnitOfWork())
			using (var layouts = new XPCollection<LayoutData>(session))
				Assert.Empty(layouts);
		}
	}
}
