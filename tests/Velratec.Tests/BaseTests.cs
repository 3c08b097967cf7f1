/*
 * Tests for the app's base dialog, page, view and module classes, and a document test for the map
 * module. OptionsView and OptionsPage log which overridden steps the dialog base runs and in what
 * order. FakeView and FakeModule count how often the view is made and disposed, and ButtonGroup is
 * driven through a click made by reflection. The map test works on Context's shared static session
 * over a fresh data file in a temp folder. Before and after, it clears Context's private static
 * SessionChanged and SessionSaved event fields by reflection so that no handlers attached to them
 * run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TomShane.Velratec.Core;
using TomShane.Velratec.Map;
using TomShane.Velratec.Model;
using Xunit;

namespace TomShane.Velratec.Tests
{
	// named after a real dialog, so that it reads the [OptionsView] section of the strings file
	class OptionsView : DialogView
	{
		/// <summary>
		/// Each overridden step appends its name here, so the first test can check the order. The
		/// four load steps come first, so indexes 4 and 5 hold the save steps.
		/// </summary>
		public List<string> Calls = new List<string>();
		/// <summary>
		/// Added to the dialog's controls, so the test can see that localizing and saving reach a
		/// hosted page too.
		/// </summary>
		public OptionsPage Page = new OptionsPage();

		public OptionsView()
		{
			// These flags give the dialog the OK button that ClickOk presses.
			this.Buttons = DialogButtons.Ok | DialogButtons.Cancel;
			this.Controls.Add(this.Page);
		}

		public void ClickOk() { this.OkButton.PerformClick(); }

		/// <summary>
		/// The caption comes from the View.Caption key of this class's section, and the test
		/// expects "Options".
		/// </summary>
		protected override void OnLocalizeStrings() { base.OnLocalizeStrings(); this.Caption = this.Strings["View.Caption"]; this.Calls.Add("localize"); }
		protected override void OnSetupEditors() { this.Calls.Add("editors"); }
		protected override void OnLoadLayout() { this.Calls.Add("load layout"); }
		protected override void OnLoadOptions() { this.Calls.Add("load options"); }
		protected override void OnSaveOptions() { this.Calls.Add("save options"); }
		protected override void OnSaveLayout() { this.Calls.Add("save layout"); }
	}

	class OptionsPage : BasePage
	{
		public string Label;
		public bool Saved;

		/// <summary>
		/// The key is read with a second argument, and the test expects the label to read
		/// "Language:".
		/// </summary>
		protected override void OnLocalizeStrings() { base.OnLocalizeStrings(); this.Label = this.Strings["EnvironmentPage.Label.Language", ":"]; }
		protected override void OnSaveOptions() { this.Saved = true; }
	}

	/// <summary>
	/// A view that only records what happens to it. Close raises FormClosed at once, so the
	/// module's close handling runs inside the call. Dispose just sets Disposed, so the test can
	/// tell whether the module disposed the view.
	/// </summary>
	class FakeView : IView
	{
		public IModule Module { get; set; }
		public string Text { get; set; }
		public bool Disposed;
		public event FormClosedEventHandler FormClosed;
		public void Show() { }
		public void Close() { this.FormClosed(this, new FormClosedEventArgs(CloseReason.UserClosing)); }
		public void Dispose() { this.Disposed = true; }
	}

	class FakeModule : BaseModule
	{
		public int Created;
		public int Disposals;
		/// <summary>
		/// Counts CreateView calls, so the test can check that the view is made only once however
		/// often View is read.
		/// </summary>
		protected override void CreateView() { this.Created++; this.View = new FakeView(); }
		/// <summary>
		/// Counts every Dispose(bool) call; the test expects one even after a second Dispose.
		/// </summary>
		protected override void Dispose(bool disposing) { this.Disposals++; base.Dispose(disposing); }
	}

	public class BaseTests
	{
		[Fact]
		public void DialogRunsItsStepsReadsItsSectionAndClosesWithItsButtons()
		{
			using (var dialog = new OptionsView())
			{
				dialog.Show();
				// Pumps the message queue so the load steps, which run when the dialog is shown,
				// finish before Calls is checked.
				Application.DoEvents();
				Assert.Equal(new[] { "localize", "editors", "load layout", "load options" }, dialog.Calls);
				Assert.Equal("Options", dialog.Caption);
				// the page reads the section of the dialog that hosts it
				Assert.Equal("Language:", dialog.Page.Label);

				dialog.ClickOk();
				Assert.Equal(DialogResult.OK, dialog.DialogResult);
				dialog.Close();
				// Closing after OK runs the save steps after the four load steps, options before
				// layout.
				Assert.Equal("save options", dialog.Calls[4]);
				Assert.Equal("save layout", dialog.Calls[5]);
				Assert.True(dialog.Page.Saved);
			}
		}

		[Fact]
		public void ModuleMakesItsViewOnceAndIsDisposedOnceWhenTheViewCloses()
		{
			var module = new FakeModule();
			// The first read of View creates the FakeView; the second read must return the same
			// one without calling CreateView again.
			var view = (FakeView)module.View;
			Assert.Same(view, module.View);
			Assert.Same(module, view.Module);
			Assert.Equal(1, module.Created);

			// the closed view is let go (it disposes itself) and the module goes once
			module.Close();
			Assert.False(view.Disposed);
			Assert.True(module.IsDisposed);
			// A second Dispose after the one driven by closing must not run Dispose(bool) again.
			module.Dispose();
			Assert.Equal(1, module.Disposals);
			Assert.Null(module.View);

			// disposing a module disposes its open view
			var other = new FakeModule();
			var open = (FakeView)other.View;
			// Here the view is still open when the module goes, so the module disposes it.
			other.Dispose();
			Assert.True(open.Disposed);
		}

		[Fact]
		public void FormsFindAnEmptyResourceSetForTheirImages()
		{
			foreach (string form in new[] { "DocumentView", "MainView", "SplashScreenView" })
			{
				// Each form's resources are looked up by full name in the assembly that holds
				// Global, and the icon entry must be missing.
				var resources = new System.Resources.ResourceManager("TomShane.Velratec." + form, typeof(Global).Assembly);
				Assert.Null(resources.GetObject("$this.Icon"));
			}
		}

		[Fact]
		public void ButtonGroupKeepsOneStateAndFallsBackToTheBaseUnits()
		{
			// With these constructor arguments Extra is not taken, and the group keeps Base.
			var group = new ButtonGroup(false, true);
			group.SetState(UnitsConverterTarget.Extra);
			Assert.Equal(UnitsConverterTarget.Base, group.State);

			int changes = 0;
			group.StateChanged += (sender, e) => changes++;
			// OnClick is protected, so it is invoked by reflection to act as a click on the "Z"
			// button. Exactly one StateChanged must follow.
			foreach (Control button in group.Controls)
				if (button.Text == "Z")
					typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
			Assert.Equal(UnitsConverterTarget.Zone, group.State);
			Assert.Equal(1, changes);
		}
	}

	// activities, colours and a selection of a document module go on to its child, through the map and its chart
	public class ActivityDocumentModuleTests
	{
		/// <summary>
		/// Builds a track with one point every 10 seconds, each 0.001 degrees of latitude (about
		/// 111 m) north of the last, and turns it into an activity of the current project. For
		/// example, 10 points span 90 seconds.
		/// </summary>
		private static Activity Ride(DateTime date, int points)
		{
			var track = new SourceTrack { Name = "Ride", Date = date, Points = new List<SourceTrackPoint>() };
			for (int i = 0; i < points; i++)
				track.Points.Add(new SourceTrackPoint { Time = date.AddSeconds(10 * i), Latitude = 50 + 0.001 * i, Longitude = 14, Elevation = 300 });
			Activity activity = new TrackProcessor(Context.Session).CreateActivity(track);
			activity.Project = Context.CurrentProject;
			return activity;
		}

		[Fact]
		public void MapHandsItsActivitiesColoursAndSelectionToItsChartAndTakesTheChartsSelection()
		{
			// The data file sits in a new folder with a unique name, so the test neither reads nor
			// changes any other data.
			Datafile.Initialize(Path.Combine(Path.GetTempPath(), "velratec-document-" + Guid.NewGuid().ToString("N"), Datafile.FileName));
			Context.ResetSession();
			foreach (string name in new[] { "SessionChanged", "SessionSaved" })
				typeof(Context).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			var module = new MainModule();
			Context.Options.AutoOpenProjects = false;
			module.View.Show();
			try
			{
				var project = new Project(Context.Session) { Name = "Document", Created = DateTime.Now };
				Context.Session.CommitChanges();
				// The project is committed first so it has an Id to open it by.
				module.OpenProject(project.Id);
				Activity first = Ride(new DateTime(2026, 5, 1, 8, 0, 0, DateTimeKind.Utc), 10);
				Activity second = Ride(new DateTime(2026, 5, 2, 8, 0, 0, DateTimeKind.Utc), 20);
				// Has no track points, so the map draws no track for it and the chart must not get
				// it.
				var manual = new Activity(Context.Session) { Name = "Manual", Project = Context.CurrentProject };
				Context.Session.CommitChanges();

				var map = new MapModule();
				module.ShowDocument(map, true);
				map.AddActivity(first);
				// the map's chart button adds a chart, which gets the map's activities
				var button = (DevExpress.XtraBars.BarButtonItem)typeof(MapView).GetField("bmiChart", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(map.View);
				button.Down = true;
				Application.DoEvents();
				ChartModule chart = Assert.IsType<ChartModule>(Assert.Single(map.Children));
				Assert.Same(map, chart.Parent);
				Assert.Equal(new[] { first }, chart.Activities);

				// added and removed on the map, on the chart too; an activity without a track is on neither
				map.AddActivity(second);
				map.AddActivity(manual);
				map.RemoveActivity(first);
				Assert.Equal(new[] { second }, map.Activities);
				Assert.Equal(new[] { second }, chart.Activities);

				second.Color = Color.Orange.ToArgb();
				map.SetActivityColor(second);
				// The private tracks dictionary lets the test check that the colour reached the
				// drawn track.
				var tracks = (Dictionary<Activity, MapTrack>)typeof(MapModule).GetField("tracks", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(map);
				Assert.Equal(Color.Orange.ToArgb(), tracks[second].Color.ToArgb());

				// a selection made on the chart goes to the map, one made on the map to the chart
				var onChart = new TrackSelection(chart);
				chart.Selection = onChart;
				Assert.Same(onChart, map.Selection);
				var onMap = new TrackSelection(map);
				map.Selection = onMap;
				Assert.Same(onMap, chart.Selection);
			}
			finally
			{
				// Saves, closes the main view, pumps messages so closing completes, and clears the
				// event fields again for the tests that follow.
				Context.SaveProject();
				module.View.Close();
				Application.DoEvents();
				foreach (string name in new[] { "SessionChanged", "SessionSaved" })
					typeof(Context).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			}
		}
	}
}
