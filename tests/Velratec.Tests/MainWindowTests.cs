/*
 * Works the main window as a user would, on activities made from generated tracks or built
 * directly and added to the current project. Mouse input reaches a control by invoking its
 * protected On... handlers through reflection. Application.DoEvents lets queued work run before
 * results are read. The tests cover a drag on the chart filling the selection grid, a right-click
 * merge over two selected rows, a colour typed into the grid's Color cell, one breakdown point per
 * category, and reopening a project from the File menu's recent items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TomShane.Velratec.Model;
using Xunit;

namespace TomShane.Velratec.Tests
{
	// the main window's selection panel, overview breakdown and recent items, through the main module on a fresh data file
	public class MainWindowTests : MainWindowFixture
	{
		[Fact]
		public void DragOverTheChartFillsTheSelectionPanel()
		{
			OpenNewProject();
			// A hundred points ten seconds apart, each 0.001 degree further east, so the ride
			// lasts 990 seconds. Elevation cycles through seven values.
			var track = new SourceTrack { Name = "Ride", Date = new DateTime(2026, 5, 1, 8, 0, 0, DateTimeKind.Utc), Points = new List<SourceTrackPoint>() };
			for (int i = 0; i < 100; i++)
				track.Points.Add(new SourceTrackPoint { Time = track.Date.AddSeconds(10 * i), Latitude = 50, Longitude = 14 + 0.001 * i, Elevation = 300 + i % 7 });
			Activity activity = new TrackProcessor(Context.Session).CreateActivity(track);
			activity.Project = Context.CurrentProject;
			Context.Session.CommitChanges();

			var chart = new ChartModule();
			module.ShowDocument(chart, true);
			chart.AddActivity(activity);
			Application.DoEvents();

			// a drag from a quarter to three quarters of the chart's width
			Control control = chart.View.Chart;
			foreach (string mouse in new[] { "OnMouseDown", "OnMouseMove" })
			{
				// The press is at a quarter of the width and the move, with the left button, is at
				// three quarters. No release is sent, yet the panel already shows the span.
				int x = mouse == "OnMouseDown" ? control.Width / 4 : control.Width * 3 / 4;
				typeof(Control).GetMethod(mouse, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, control.Height / 2, 0) });
			}

			var data = Assert.IsType<SelectionData>(module.View.SelectionGrid.SelectedObject);
			Assert.Equal("Ride", data.Activity);
			Assert.Same(activity, chart.Selection.Activity);
			// The panel's distance must equal the gap between the selection's end and start to six
			// decimal places.
			Assert.Equal(chart.Selection.End.Distance - chart.Selection.Start.Distance, data.Distance, 6);
			// Half of the 990-second ride is about 495 seconds, and 300 to 700 seconds brackets
			// that for the middle half of the chart.
			Assert.InRange(data.TotalTime, TimeSpan.FromSeconds(300), TimeSpan.FromSeconds(700));
		}

		// two rides selected and one of them right-clicked: both stay selected, and the context menu's Merge merges them
		[Fact]
		public void MergeFromTheContextMenuOfTwoSelectedRidesLeavesTheMergedActivityInThePropertiesPanel()
		{
			OpenNewProject();
			var rides = new List<Activity>();
			foreach (string name in new[] { "Ride A", "Ride B" })
			{
				// The ride's position in the list sets its day, so the two rides fall on different
				// days.
				var track = new SourceTrack { Name = name, Date = new DateTime(2026, 5, rides.Count + 1, 8, 0, 0, DateTimeKind.Utc), Points = new List<SourceTrackPoint>() };
				for (int i = 0; i < 20; i++)
					track.Points.Add(new SourceTrackPoint { Time = track.Date.AddSeconds(10 * i), Latitude = 50, Longitude = 14 + 0.001 * i, Elevation = 300 });
				Activity ride = new TrackProcessor(Context.Session).CreateActivity(track);
				ride.Project = Context.CurrentProject;
				Context.Session.CommitChanges();
				module.View.Activities.Add(ride);
				rides.Add(ride);
			}

			// both selected, B focused, as A clicked and then B ctrl-clicked leave them; then B right-clicked
			GridViewEx grid = module.View.ActivityGrid;
			// GetRowHandle turns the list index into the grid's row handle, which the focus and
			// selection calls use.
			int b = grid.GetRowHandle(module.View.Activities.IndexOf(rides[1]));
			grid.FocusedRowHandle = b;
			grid.SelectRow(grid.GetRowHandle(module.View.Activities.IndexOf(rides[0])));
			DataGridView table = grid.GridControl.Controls.OfType<DataGridView>().Single();
			// Walks the table's displayed rows for a point 40 pixels in and halfway down that the
			// grid's hit test places on B. The table's offset is added because the hit test works
			// in the grid control's coordinates.
			Point at = Enumerable.Range(0, table.RowCount).Select(i => table.GetRowDisplayRectangle(i, true)).Select(r => new Point(r.X + 40, r.Y + r.Height / 2))
				.First(p => grid.CalcHitInfo(new Point(p.X + table.Left, p.Y + table.Top)).RowHandle == b);
			foreach (string mouse in new[] { "OnMouseDown", "OnMouseUp" })
				typeof(Control).GetMethod(mouse, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0) });
			Application.DoEvents();
			// The right click must keep both rows selected, while the properties panel follows the
			// focused row, B.
			Assert.Equal(2, grid.GetSelectedRows().Length);
			Assert.Same(rides[1], Get<PropertyList>(module.View, "ctrlProperties").Activity);

			Answer<ActivityMergeView>(x => { });
			// The popup's menu strip is read from its private strip field, and Merge is found by
			// its text.
			var menu = Get<ContextMenuStrip>(Get<DevExpress.XtraBars.PopupMenu>(module.View, "mnuActivities"), "strip");
			menu.Items.Cast<ToolStripItem>().Single(x => x.Text == "Merge").PerformClick();

			// After the merge only A is left in the list, and the properties panel now shows it.
			Assert.Equal(new[] { rides[0] }, module.View.Activities.Cast<Activity>());
			Assert.Same(rides[0], Get<PropertyList>(module.View, "ctrlProperties").Activity);
		}

		// a colour typed in the activity list's Color cell as the cell shows it, and Tab: the program closes the editor as it takes the colour
		[Fact]
		public void ColourTypedInTheActivityListsColorCellIsTakenByTabAndAWrongOneRefused()
		{
			OpenNewProject();
			var ride = new Activity(Context.Session) { Name = "Ride", Date = new DateTime(2026, 5, 1, 8, 0, 0), Project = Context.CurrentProject };
			Context.Session.CommitChanges();
			module.View.Activities.Add(ride);
			GridViewEx grid = module.View.ActivityGrid;
			grid.FocusedRowHandle = grid.GetRowHandle(module.View.Activities.IndexOf(ride));
			grid.FocusedColumn = Get<DevExpress.XtraGrid.Columns.GridColumn>(module.View, "colActivityColor");
			grid.ShowEditor();
			DataGridView table = grid.GridControl.Controls.OfType<DataGridView>().Single();
			// The ColorEdit shown in the cell is a child of the table, and its TextBox takes the
			// typed text.
			TextBox box = table.Controls.OfType<DevExpress.XtraEditors.ColorEdit>().Single().Controls.OfType<TextBox>().Single();

			box.Text = "abc";
			Press(box, Keys.Tab);
			// abc is not a colour, so Tab leaves the editor in the table.
			Assert.True(table.Controls.Contains(box.Parent));
			// Red, green and blue components. 0, 128, 0 is Color.Green, which the ride keeps once
			// Tab closes the editor.
			box.Text = "0, 128, 0";
			Press(box, Keys.Tab);

			Assert.Empty(table.Controls.OfType<DevExpress.XtraEditors.ColorEdit>());
			Assert.Equal(Color.Green.ToArgb(), ride.Color);
		}

		[Fact]
		public void OverviewBreakdownChartHasAPointPerCategory()
		{
			OpenNewProject();
			Project project = Context.CurrentProject;
			// Three activities but only two categories, with road cycling twice, so the breakdown
			// has two points.
			foreach (var category in new[] { ActivityCategory.RoadCycling, ActivityCategory.MountainBiking, ActivityCategory.RoadCycling })
				project.Activities.Add(new Activity(Context.Session) { Name = "A", Date = DateTime.Today, Category = category, Distance = 10000 });
			Context.SaveProject();

			var summary = new OverviewSummaryModule();
			module.ShowDocument(summary, false);

			var series = summary.View.Page.Chart.Series.Single();
			// The points come from the series' private GetPoints method.
			var points = (IList)typeof(DevExpress.XtraCharts.Series).GetMethod("GetPoints", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(series, null);
			Assert.Equal(2, points.Count);
		}

		[Fact]
		public void RecentItemReopensItsProject()
		{
			int id = OpenNewProject().Id;
			// Closing the project puts it among the recent items. On this fresh data file the test
			// expects it to be the only one.
			module.CloseProject();
			Assert.Null(Context.CurrentProject);

			// the File menu shows the recent items; a click on the project's name opens it
			Get<DevExpress.XtraBars.Ribbon.ApplicationMenu>(module.View, "mnuFile").ShowPopup(module.View.PointToScreen(System.Drawing.Point.Empty));
			Application.DoEvents();
			var item = Get<Control>(module.View, "pnlRecentItems").Controls.OfType<AppMenuFileLabel>().Single();
			// The click goes to the item's label, as a mouse click on the name would.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<Label>(item, "lblText"), new object[] { EventArgs.Empty });
			Application.DoEvents();

			Assert.Equal(id, Context.CurrentProject.Id);
			// The title starts with the project's name, followed by a dash.
			Assert.StartsWith("Alps 2026 - ", module.View.Text);
		}
	}
}
