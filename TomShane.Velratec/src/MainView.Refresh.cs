/*
 * Fills the main ribbon form's captions from lookup tables and keeps ribbon buttons enabled to
 * match the open project and the selected activity rows. It also pushes refreshes to open document
 * modules and binds the activity, split and breakdown grids. Startup runs through MainForm_Load,
 * which restores docks, layout and saved options while the form is hidden, then builds the grids,
 * splits and recent-items panel. OnShown then queues opening or creating a project. Methods share
 * the Context object (project, session, options), the allProjects flag and the mnuProjects menu.
 * SetupProjectsMenu rebuilds that menu and SyncControls reads it, so SyncControls must run after
 * any change to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using TomShane.Velratec;
using TomShane.Velratec.Model;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraCharts;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using System.Management;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace TomShane.Velratec
{
	internal partial class MainView : DevExpress.XtraBars.Ribbon.RibbonForm, IView
	{
		/// <summary>
		/// Ribbon, dock and menu text comes from the strings table, while grid columns and the
		/// selection grid's categories and rows take their captions from Global.Fields.
		/// </summary>
		private void LocalizeStrings()
		{
			this.Text = Application.ProductName;

			lblrecentItems.Text = strings["Label.RecentItems"];

			dckNavigation.Text = strings["Dock.Navigation"];
			dckProperties.Text = strings["Dock.Properties"];
			dckSplits.Text = strings["Dock.Splits"];
			dckBreakdown.Text = strings["Dock.Breakdown"];
			dckSelection.Text = strings["Dock.Selection"];

			nbgActivities.Caption = strings["NavGroup.Activities"];

			rbcMain.ApplicationButtonText = strings["RibbonPage.File"];
			rbpHome.Text = strings["RibbonPage.Home"];
			rbpActivity.Text = strings["RibbonPage.Activity"];
			rbpTools.Text = strings["RibbonPage.Tools"];

			rbgHomeProject.Text = strings["RibbonGroup.Project"];
			rbgHomeView.Text = strings["RibbonGroup.View"];
			rbgHomeDesktop.Text = strings["RibbonGroup.Desktop"];
			rbgTools.Text = strings["RibbonGroup.Tools"];
			rbgActivity.Text = strings["RibbonGroup.Activity"];
			rbgActivityTrack.Text = strings["RibbonGroup.ActivityTrack"];
			rbgActivityView.Text = strings["RibbonGroup.ActivityView"];
			rbgToolsData.Text = strings["RibbonGroup.ToolsData"];

			bmiFileExit.Caption = strings["Button.FileExit"];
			bmiFileHelp.Caption = strings["Button.FileHelp"];

			bmiHomeNew.Caption = strings["Button.HomeNew"];
			bmiHomeOpen.Caption = strings["Button.HomeOpen"];
			bmiHomeSave.Caption = strings["Button.HomeSave"];
			bmiHomeClose.Caption = strings["Button.HomeClose"];
			bmiHomeProperties.Caption = strings["Button.HomeProperties"];
			bmiHomeOverview.Caption = strings["Button.HomeOverview"];
			bmiHomeCalendar.Caption = strings["Button.HomeCalendar"];
			bmiHomeChallenges.Caption = strings["Button.HomeChallenges"];
			bmiHomeRecords.Caption = strings["Button.HomeRecords"];
			bmiHomeEquipment.Caption = strings["Button.HomeEquipment"];
			bmiHomeHealth.Caption = strings["Button.HomeHealth"];

			bmiHomePanels.Caption = strings["Button.HomePanels"];
			bmiHomeWindows.Caption = strings["Button.HomeWindows"];
			bmiHomeLayout.Caption = strings["Button.HomeLayout"];

			bmiHomePanels.MenuCaption = strings["MenuItem.PanelsCaption"];
			bmiHomeWindows.MenuCaption = strings["MenuItem.WindowsCaption"];

			bmiLayoutNavigation.Caption = strings["MenuItem.Navigation"];
			bmiLayoutProperties.Caption = strings["MenuItem.Properties"];
			bmiLayoutSplits.Caption = strings["MenuItem.Splits"];
			bmiLayoutBreakdown.Caption = strings["MenuItem.Breakdown"];
			bmiLayoutStatusBar.Caption = strings["MenuItem.StatusBar"];
			bmiLayoutSelection.Caption = strings["MenuItem.Selection"];

			bmiOverviewChart.Caption = strings["MenuItem.OverviewChart"];
			bmiOverviewList.Caption = strings["MenuItem.OverviewList"];
			bmiOverviewSummary.Caption = strings["MenuItem.OverviewSummary"];

			bmiActivityNew.Caption = strings["Button.ActivityNew"];
			bmiActivityProperties.Caption = strings["Button.ActivityProperties"];
			bmiActivityDelete.Caption = strings["Button.ActivityDelete"];
			bmiActivityMove.Caption = strings["Button.ActivityMove"];
			bmiActivityImport.Caption = strings["Button.ActivityImport"];
			bmiActivityUpdate.Caption = strings["Button.ActivityUpdate"];
			bmiActivityExport.Caption = strings["Button.ActivityExport"];
			bmiActivityElevation.Caption = strings["Button.ActivityElevation"];
			bmiActivityStops.Caption = strings["Button.ActivityStops"];
			bmiActivityMap.Caption = strings["Button.ActivityMap"];
			bmiActivityChart.Caption = strings["Button.ActivityChart"];
			bmiActivityComparison.Caption = strings["Button.ActivityComparison"];
			bmiActivityEditor.Caption = strings["Button.ActivityEditor"];
			bmiActivityMerge.Caption = strings["Button.ActivityMerge"];

			mnuActivities.MenuCaption = strings["Menu.Activity"];
			mnuActivityExport.MenuCaption = strings["Menu.ExportActivity"];
			mnuActivityImport.MenuCaption = strings["Menu.ImportActivity"];
			mnuOverview.MenuCaption = strings["Menu.Overview"];
			mnuProjects.MenuCaption = strings["Menu.MoveActivity"];

			bmiActivityImportFiles.Caption = strings["MenuItem.ActivityImportFiles"];
			bmiActivityImportDevice.Caption = strings["Menu.ImportDevice"];
			bmiActivityExportFiles.Caption = strings["MenuItem.ActivityExportFiles"];
			bmiActivityCreateCourse.Caption = strings["MenuItem.ActivityCreateCourse"];

			bmiSummaryDistance.Caption = strings["Button.SummaryDistance"];
			bmiSummaryTime.Caption = strings["Button.SummaryTime"];
			bmiSummaryCount.Caption = strings["Button.SummaryCount"];

			bmiExpandAll.Caption = strings["MenuItem.ExpandAll"];
			bmiCollapseAll.Caption = strings["MenuItem.CollapseAll"];

			bmiToolCategoryColors.Caption = strings["Button.ToolsCategoryColors"];
			bmiToolsOptions.Caption = strings["Button.ToolsOptions"];
			bmiToolsZones.Caption = strings["Button.ToolsZones"];
			bmiToolsPresets.Caption = strings["Button.ToolsPresets"];
			bmiToolsRegions.Caption = strings["Button.ToolsRegions"];
			bmiToolsAbout.Caption = strings["Buttton.ToolsAbout"];
			bmiToolsUpdate.Caption = strings["Button.ToolsUpdate"];
			bmiToolsActivate.Caption = strings["Button.ToolsActivate"];

			bmiSplitsLaps.Caption = strings["MenuItem.SplitsLaps"];
			bmiSplitsClimbs.Caption = strings["MenuItem.SplitsClimbs"];
			bmiSplitsCustom.Caption = strings["MenuItem.SplitsCustom"];
			bmiSplitsSetDistance.Caption = strings["MenuItem.SplitsDistance"];

			bmiBreakdownMovementOnly.Caption = strings["Button.BreakdownMovementOnly"];
			// The hint reuses the caption's key, so the tooltip shows the same text as the button.
			bmiBreakdownMovementOnly.Hint = strings["Button.BreakdownMovementOnly"];

			colActivityRegion.Caption = Global.Fields["Activity.Region"];
			colActivityTime.Caption = Global.Fields["Activity.Time"];
			
			catElevation.Properties.Caption = Global.Fields["SelectionData.Elevation"];
			catGeneral.Properties.Caption = Global.Fields["SelectionData.General"];
			catPerformace.Properties.Caption = Global.Fields["SelectionData.Performance"];
			catSpeed.Properties.Caption = Global.Fields["SelectionData.Speed"];
			catTime.Properties.Caption = Global.Fields["SelectionData.Time"];
			rowActivity.Properties.Caption = Global.Fields["SelectionData.Activity"];
			rowDistance.Properties.Caption = Global.Fields["Activity.Distance"];
			rowTotalTime.Properties.Caption = Global.Fields["Activity.TotalTime"];
			rowMovingTime.Properties.Caption = Global.Fields["Activity.MovingTime"];
			rowStoppedTime.Properties.Caption = Global.Fields["Activity.StoppedTime"];
			rowAverageSpeed.Properties.Caption = Global.Fields["Activity.AverageSpeed"];
			rowMovingSpeed.Properties.Caption = Global.Fields["Activity.MovingSpeed"];
			rowMaximumSpeed.Properties.Caption = Global.Fields["Activity.MaximumSpeed"];
			rowElevationGain.Properties.Caption = Global.Fields["Activity.ElevationGain"];
			rowElevationLoss.Properties.Caption = Global.Fields["Activity.ElevationLoss"];
			rowAverageAscent.Properties.Caption = Global.Fields["Activity.AverageAscent"];
			rowAverageDescent.Properties.Caption = Global.Fields["Activity.AverageDescent"];
			rowAverageHeartRate.Properties.Caption = Global.Fields["Activity.AverageHeartRate"];
			rowAverageCadence.Properties.Caption = Global.Fields["Activity.AverageCadence"];
			rowAveragePower.Properties.Caption = Global.Fields["Activity.AveragePower"];

			// Links in these two menus show their captions on one line, because each newline in a
			// caption is replaced with a single space.
			foreach (BarItemLink link in mnuActivities.ItemLinks)
			{
				link.Caption = link.Caption.Replace(Environment.NewLine, " ");
			}
			foreach (BarItemLink link in mnuCalendar.ItemLinks)
			{
				link.Caption = link.Caption.Replace(Environment.NewLine, " ");
			}
		}

		public void SetSkin(string skin)
		{
			dlfMain.LookAndFeel.SetSkinStyle(skin);
		}

		public UserLookAndFeel GetLookAndFeel()
		{
			return dlfMain.LookAndFeel.ActiveLookAndFeel;
		}

		/// <summary>
		/// Does nothing when no project is open, so the menu keeps whatever items it already had.
		/// Other projects are listed by name, excluding the current one by Id. Each button's Tag
		/// holds its Project, and the click handler reads the project back from args.Item.Tag
		/// rather than from the loop variable.
		/// </summary>
		public void SetupProjectsMenu()
		{
			if (Context.CurrentProject != null)
			{
				Session session = Context.Session;
				var projects = from x in session.Query<Project>()
							   where x.Id != Context.CurrentProject.Id
							   orderby x.Name
							   select x;

				// Old buttons are removed before new ones are added, so repeated calls never stack
				// duplicate project entries.
				ClearProjectsMenu();
				foreach (Project project in projects.ToList())
				{
					var button = new BarButtonItem();
					button.Caption = project.Name;
					button.Tag = project;
					button.ItemClick += (sender, args) => MoveActivities((Project)args.Item.Tag);
					mnuProjects.AddItem(button);
				}
				// bmiActivityMove's enabled state depends on how many links mnuProjects now holds,
				// so the buttons are resynced after the rebuild.
				SyncControls();
			}
		}

		/// <summary>
		/// Items are copied into a separate list first, so the loop over ItemLinks finishes before
		/// any item is disposed.
		/// </summary>
		private void ClearProjectsMenu()
	    {
		    var items = new List<BarItem>();
			foreach (BarItemLink link in mnuProjects.ItemLinks)
			{
				items.Add(link.Item);
			}
			while (items.Count > 0)
			{
				items[0].Dispose();
				items.Remove(items[0]);
			}
	    }

		/// <summary>
		/// Precondition: a project must be open, since Context.CurrentProject.Session is
		/// dereferenced. An activity from a nested unit of work is a separate object from the one
		/// held in Activities. GetParentObject maps it back to its parent-session copy so that
		/// IndexOf can find it. A session that differs but is not nested keeps the original object.
		/// </summary>
		public void SetFocusedActivity(Activity activity)
		{
			Activity temp = activity;
			if (activity.Session != Context.CurrentProject.Session)
			{
				if (activity.Session is NestedUnitOfWork)
				{
					temp = (activity.Session as NestedUnitOfWork).GetParentObject(activity);
				}
			}
			int rowIndex = Activities.IndexOf(temp);
			int rowHandle = grvActivities.GetRowHandle(rowIndex);
			// A negative handle, such as one for an activity not found in the list, leaves the
			// grid's focus where it was.
			if (rowHandle >= 0)
			{
				grvActivities.FocusedRowHandle = rowHandle;
			}
		}

		/// <summary>
		/// The properties panel takes the activity first, then the buttons, splits and breakdown
		/// are brought in line with it.
		/// </summary>
		public void SetSelectedActivity(Activity activity)
		{
			ctrlProperties.Activity = activity;
			SyncControls();
			UpdateSplits();
			UpdateBreakdown();
		}

		/// <summary>
		/// Zones are reloaded even when no document is refreshed, so Units always reflect the
		/// latest zone settings. Documents refresh only with AutoRefresh on or forceRefresh set,
		/// and only forms implementing IDocumentView are visited.
		/// </summary>
		public void RefreshDocuments(DocumentTypes types, RefreshReason reason, bool forceRefresh = false)
		{
			if (reason == RefreshReason.Zones)
			{
				Units.ReloadZones();
			}
			if (Context.Options.AutoRefresh || forceRefresh)
			{
				foreach (var document in DocumentManager.View.Documents.Where(x => x.Form is IDocumentView))
				{
					var module = ((IDocumentView)document.Form).Module;
						// The else-if chain refreshes each module at most once. Every document
						// refreshes only when all bits of DocumentTypes.All are set. Otherwise the
						// module's type must match a requested flag. For example, Calendar|Chart
						// refreshes calendar and chart documents but leaves a map document alone.
						// The Overview flag covers both the chart and list overview modules.
						if ((types & DocumentTypes.All) == DocumentTypes.All) module.Refresh(reason);
						else if ((types & DocumentTypes.Calendar) == DocumentTypes.Calendar && module is CalendarModule) module.Refresh(reason);
						else if ((types & DocumentTypes.Equipment) == DocumentTypes.Equipment && module is EquipmentModule) module.Refresh(reason);
						else if ((types & DocumentTypes.Health) == DocumentTypes.Health && module is HealthModule) module.Refresh(reason);
						else if ((types & DocumentTypes.Chart) == DocumentTypes.Chart && module is ChartModule) module.Refresh(reason);
						else if ((types & DocumentTypes.Map) == DocumentTypes.Map && module is MapModule) module.Refresh(reason);
						else if ((types & DocumentTypes.Overview) == DocumentTypes.Overview && (module is OverviewChartModule || module is OverviewListModule)) module.Refresh(reason);
						else if ((types & DocumentTypes.Challenge) == DocumentTypes.Challenge && module is ChallengesModule) module.Refresh(reason);
						else if ((types & DocumentTypes.Editor) == DocumentTypes.Editor && module is EditorModule) module.Refresh(reason);
				}
			}
		}

		public void RefreshProperties()
		{
			ctrlProperties.Refresh();
		}

		/// <summary>
		/// Refreshes the properties panel and then every grid, so RefreshProperties plus
		/// RefreshGrids gives the same result.
		/// </summary>
		public void RefreshView()
		{
			ctrlProperties.Refresh();
			RefreshGrids();
		}

		/// <summary>
		/// The three grid views re-read their bound data, and the selection grid is repainted.
		/// </summary>
		public void RefreshGrids()
		{
			grvActivities.RefreshData();
			grvSplits.RefreshData();
			grvBreakdown.RefreshData();
			grdSelection.Refresh();
		}

		/// <summary>
		/// With null data the activity grid gets an empty list and the split and breakdown grids
		/// are unbound. With non-null data only the activity grid is rebound and the other two keep
		/// their sources. In all-projects mode the argument is ignored and Activities is bound
		/// instead.
		/// </summary>
		public void SetDataSource(XPCollection<Activity> data)
		{
			if (data == null)
			{
				grdActivities.DataSource = new List<Activity>();
				grdSplits.DataSource = null;
				grdBreakdown.DataSource = null;
			}
			else
			{
				if (allProjects)
				{
					grdActivities.DataSource = Activities;
				}
				else
				{
					grdActivities.DataSource = data;
				}
			}
		}

		public void RefreshActivities()
		{
			grvActivities.RefreshData();
		}

		/// <summary>
		/// activity is the row from GetSelectedRow, and selectedSingleActivity records whether
		/// exactly one row is selected. Example: with two device-data rows selected, Merge, Map,
		/// Chart, Update and Export are enabled, while Properties, Elevation, Stops and Editor are
		/// disabled. Moving needs a real project view (not all projects), a row, and at least one
		/// other project in mnuProjects.
		/// </summary>
		public void SyncControls()
		{
			Activity activity = GetSelectedRow();
			bool selectedSingleActivity = grvActivities.SelectedRowsCount == 1;

			// The chained assignment enables or disables both the all-projects toggle and Close
			// together.
			bmiAllProjects.Enabled = bmiHomeClose.Enabled = Context.CurrentProject != null;
			bmiHomeSave.Enabled = Context.ProjectChanged && Context.CurrentProject != null;
			bmiHomeProperties.Enabled = Context.CurrentProject != null;
			rbgHomeView.Visible = Context.CurrentProject != null;
			rbpActivity.Visible = Context.CurrentProject != null;			
			bmiActivityProperties.Enabled = activity == null ? false : selectedSingleActivity;
			bmiActivityMove.Enabled = !allProjects && activity != null && mnuProjects.ItemLinks.Count > 0;
			bmiActivityDelete.Enabled = activity != null;
			bmiActivityUpdate.Enabled = bmiActivityExport.Enabled = activity != null && activity.DeviceData == true;
			// Merge is enabled whenever the selection is not exactly one row, provided
			// GetSelectedRow returned an activity with device data.
			bmiActivityMerge.Enabled = activity != null && !selectedSingleActivity && activity.DeviceData == true;
			bmiActivityElevation.Enabled = bmiActivityStops.Enabled = activity != null && (selectedSingleActivity == true) && activity.DeviceData == true;
			bmiActivityEditor.Enabled = activity != null && (selectedSingleActivity == true) && activity.DeviceData == true;
			bmiActivityMap.Enabled = bmiActivityChart.Enabled = activity != null && activity.DeviceData == true;
			bmiActivityComparison.Enabled = activity != null;
			bmiToolsActivate.Enabled = ActivationKeeper.FreeVersion;
			bmiHomeLayout.Enabled = Context.CurrentProject != null;
		}

		/// <summary>
		/// Reverses MergeRibbon by detaching both the merged child ribbon and its status bar.
		/// </summary>
		public void UnmergeRibbon()
		{
			rbcMain.UnMergeRibbon();
			rbcMain.StatusBar.UnMergeStatusBar();
		}

		/// <summary>
		/// The child's status bar is merged along with its ribbon, so UnmergeRibbon must undo both.
		/// </summary>
		public void MergeRibbon(RibbonControl child)
		{
			rbcMain.MergeRibbon(child);
			rbcMain.StatusBar.MergeStatusBar(child.StatusBar);
		}

		/// <summary>
		/// The documents view is held in an update block while modules close. Modules are collected
		/// with ToList before any is closed, so closing does not change the sequence being
		/// enumerated. Only DocumentView forms are considered. With clearWelcome false, welcome
		/// documents stay open. Each module is closed and then disposed.
		/// </summary>
		public void CloseDocuments(bool clearWelcome)
		{
			docManager.View.BeginUpdate();
			var modules = (from x in docManager.View.Documents
						  where x.Form is DocumentView && (clearWelcome || !(((DocumentView)x.Form).Module is WelcomeModule))
						  select ((DocumentView)x.Form).Module).ToList();

			foreach (IDocumentModule module in modules)
			{
				module.Close();
				module.Dispose();
			}
			docManager.View.EndUpdate();
		}
		public void SetApplicationCaption()
		{
			// A project named "Alps" gives "Alps - " followed by the product name. With no project
			// open, the caption is the product name alone.
			rbcMain.ApplicationCaption = Context.CurrentProject!=null?Context.CurrentProject.Name + " - " + Application.ProductName:Application.ProductName;
		}

		/// <summary>
		/// The form stays hidden while docks, saved layout and options are applied, and is made
		/// visible before the layout checks are synced and the grid is set up. The recent-items
		/// panel gets its two pin images from imcPins. The splash screen closes only after all of
		/// this finishes.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			Visible = false;
			SyncControls();
			SetupGroupSummary();
			LayoutManager.LoadLastDocks("MainView.Layout", dckManager);
			LoadLayout();
			LoadOptions();
			Visible = true;
			SyncLayoutChecks();
			SetupGrid();
			UpdateSplits();
			recentItems = new RecentItemList(pnlRecentItems, imcPins.Images[0], imcPins.Images[1]);
			recentItems.LoadItems();
			recentItems.ItemClick += new EventHandler(RecentItemClick);
			SplashScreen.Close();
			// When the session holds no saved desktop layout, the welcome module is queued with
			// BeginInvoke, so it opens after the load handler returns.
			if (!Context.Session.Query<LayoutData>().Any(x => x.Type == LayoutDataType.DesktopLayout))
			{
				BeginInvoke(new MethodInvoker(() => ShowModule(typeof(WelcomeModule))));
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Mono raises Shown inside the Load handler; the project opens once the window has loaded
			BeginInvoke(new MethodInvoker(() => {
			// With AutoOpenProjects off nothing happens. Otherwise an existing project is opened
			// when the session has any, and a new one is created when it has none.
			if (Context.Options.AutoOpenProjects)
			{
				if (Context.Session.Query<Project>().Any())
				{
					module.OpenProject();
				}
				else
				{
					module.NewProject();
				}
			}
			}));
		}

		/// <summary>
		/// Each option is read with a fallback default: the overall property group and distance
		/// summary start on, while the other groups and summaries start off. The custom split
		/// distance and all-projects toggle fall back to the field values they already hold. The
		/// property control's updates are batched between BeginUpdate and EndUpdate.
		/// </summary>
		private void LoadOptions()
		{
			ctrlProperties.BeginUpdate();
			ctrlProperties.OverallGroup.Expanded = Context.Options["PropertyList.OverallExpanded", true].ToBool(true);
			ctrlProperties.TimeGroup.Expanded = Context.Options["PropertyList.TimeExpanded", true].ToBool(false);
			ctrlProperties.SpeedGroup.Expanded = Context.Options["PropertyList.SpeedExpanded", true].ToBool(false);
			ctrlProperties.ElevationGroup.Expanded = Context.Options["PropertyList.ElevationExpanded", true].ToBool(false);
			ctrlProperties.GradientGroup.Expanded = Context.Options["PropertyList.GradientExpanded", true].ToBool(false);
			ctrlProperties.HeartRateGroup.Expanded = Context.Options["PropertyList.HeartRateExpanded", true].ToBool(false);
			ctrlProperties.PerformanceGroup.Expanded = Context.Options["PropertyList.PerformanceExpanded", true].ToBool(false);
			ctrlProperties.TemperatureGroup.Expanded = Context.Options["PropertyList.TemperatureExpanded", true].ToBool(false);
			ctrlProperties.EndUpdate();
			bmiBreakdownMovementOnly.Down = Context.Options["MainView.BreakdownMode", true].ToBool(false);
			module.SplitDistance = Context.Options["MainView.SplitDistance", true].ToDouble(0);
			customDistance = Context.Options["MainView.SplitCustomDistance", true].ToDouble(customDistance);
			bmiSummaryDistance.Down = Context.Options["MainView.SummaryDistance", true].ToBool(true);
			bmiSummaryTime.Down = Context.Options["MainView.SummaryTime", true].ToBool(false);
			bmiSummaryCount.Down = Context.Options["MainView.SummaryCount", true].ToBool(false);
			bmiAllProjects.Down = Context.Options["MainView.AllProjects", true].ToBool(allProjects);
			// Runs last, so the splits menu reflects the split distance and custom distance that
			// were just loaded.
			SyncSplitsMenu();
		}
	}
}
