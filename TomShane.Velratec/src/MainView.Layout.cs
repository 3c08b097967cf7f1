/*
 * Saves, restores and wires up the main window's state: window bounds, status bar, property-group
 * expansion, summary and breakdown toggles, grid formatters, event handlers and the ribbon
 * commands that drive the project module. LoadLayout reads the stored options with fallbacks and
 * applies them, while SaveLayout and SaveOptions write the same keys back and commit them with
 * SaveChanges. On shutdown, OnClosing saves window bounds only when the project check lets the
 * form close, and OnClosed then saves the activity grid state, the options and the recent-items
 * list. SetupGroupSummary must capture the three group summary items before SyncGroupSummary runs,
 * because SyncGroupSummary clears the collection and rebuilds it only from those saved fields.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils.Serializing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Outlook;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Exceptions;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    partial class MainView : DevExpress.XtraBars.Ribbon.RibbonForm, IView
    {
        /// <summary>
        /// Stores each property group's expanded flag and the pressed state of the breakdown, split
        /// and summary toggles, plus the split distances, and commits them all with one SaveChanges
        /// call at the end.
        /// </summary>
        private void SaveOptions()
        {
            Context.Options["PropertyList.OverallExpanded"].Value = ctrlProperties.OverallGroup.Expanded;
            Context.Options["PropertyList.TimeExpanded"].Value = ctrlProperties.TimeGroup.Expanded;
            Context.Options["PropertyList.SpeedExpanded"].Value = ctrlProperties.SpeedGroup.Expanded;
            Context.Options["PropertyList.ElevationExpanded"].Value = ctrlProperties.ElevationGroup.Expanded;
            Context.Options["PropertyList.GradientExpanded"].Value = ctrlProperties.GradientGroup.Expanded;
            Context.Options["PropertyList.HeartRateExpanded"].Value = ctrlProperties.HeartRateGroup.Expanded;
            Context.Options["PropertyList.TemperatureExpanded"].Value = ctrlProperties.TemperatureGroup.Expanded;
            Context.Options["PropertyList.PerformanceExpanded"].Value = ctrlProperties.PerformanceGroup.Expanded;
            // Stores whether the movement-only breakdown button is pressed, not a mode number.
            Context.Options["MainView.BreakdownMode"].Value = bmiBreakdownMovementOnly.Down;
            Context.Options["MainView.SplitDistance"].Value = module.SplitDistance;
            Context.Options["MainView.SplitCustomDistance"].Value = customDistance;
            Context.Options["MainView.SummaryDistance"].Value = bmiSummaryDistance.Down;
            Context.Options["MainView.SummaryTime"].Value = bmiSummaryTime.Down;
            Context.Options["MainView.SummaryCount"].Value = bmiSummaryCount.Down;
            Context.Options["MainView.AllProjects"].Value = bmiAllProjects.Down;
            Context.Options.SaveChanges();
        }

        /// <summary>
        /// Called from OnClosing only after the close is confirmed, so a cancelled close leaves the
        /// stored bounds untouched.
        /// </summary>
        private void SaveLayout()
        {
            Context.Options["MainView.Layout.StatusBar"].Value = stbMain.Visible;
            Context.Options["MainView.Layout.WindowState"].Value = (int)WindowState;
            // Bounds are stored only in the normal state, because a maximized or minimized form
            // does not report its normal-window size and position; the last normal bounds are kept
            // instead.
            if (WindowState == FormWindowState.Normal)
            {
                Context.Options["MainView.Layout.WindowLeft"].Value = Left;
                Context.Options["MainView.Layout.WindowTop"].Value = Top;
                Context.Options["MainView.Layout.WindowWidth"].Value = Width;
                Context.Options["MainView.Layout.WindowHeight"].Value = Height;
            }
            Context.Options.SaveChanges();
        }

        public void SetupLayouts()
        {
            LayoutManager.SetupLayouts("MainView.Layout", bmiHomeLayout, docManager.View as DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView, dckManager, null);
        }

        /// <summary>
        /// Each ToInt or ToBool call supplies the value used when no option is stored, so a first
        /// run gets a centred 1024x768 window with the status bar visible.
        /// </summary>
        private void LoadLayout()
        {
            var appBounds = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            int screenWidth = appBounds.Width;

            // SuspendLayout and ResumeLayout batch the many bound and visibility changes into a
            // single layout pass.
            SuspendLayout();
            int width = Context.Options["MainView.Layout.WindowWidth"].ToInt(1024);
            int height = Context.Options["MainView.Layout.WindowHeight"].ToInt(768);
            // Centred fallback position, used only when no Left or Top is stored; for example, a
            // working area of 1920x1040 and the default 1024x768 size give left = (1920 - 1024) /
            // 2 = 448 and top = (1040 - 768) / 2 = 136.
            int left = (screenWidth - width) / 2;
            int top = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - height) / 2;
            Left = Context.Options["MainView.Layout.WindowLeft"].ToInt(left);
            Top = Context.Options["MainView.Layout.WindowTop"].ToInt(top);
            Width = width;
            Height = height;
            // The state is applied after the bounds, so the stored normal size and position are
            // already set when the form is maximized or minimized.
            WindowState = (FormWindowState)Context.Options["MainView.Layout.WindowState"].ToInt((int)(FormWindowState.Normal));
            // Only the activities grid gets a change callback, which keeps the auto-columns button
            // in step with the view that was loaded.
            ViewManager.SetupViews("MainView.Grid.Activities", bmiActivitiesViews, grvActivities, ActivityViewChanged);
            ViewManager.SetupViews("MainView.Grid.Splits", bmiSplitsViews, grvSplits, null);
            ViewManager.SetupViews("MainView.Grid.Breakdown", bmiBreakdownViews, grvBreakdown, null);
            stbMain.Visible = Context.Options["MainView.Layout.StatusBar"].ToBool(true);
            ResumeLayout();
        }

        /// <summary>
        /// Mirrors the activities view's ColumnAutoWidth onto the Auto Columns button whenever
        /// ViewManager switches the view.
        /// </summary>
        private void ActivityViewChanged()
        {
            bmiAutoColumns.Down = grvActivities.OptionsView.ColumnAutoWidth;
        }

        /// <summary>
        /// Any dock visibility other than Hidden, such as auto-hide, counts as shown, so the
        /// matching menu check stays ticked.
        /// </summary>
        public void SyncLayoutChecks()
        {
            bmiLayoutNavigation.Checked = dckNavigation.Visibility != DockVisibility.Hidden;
            bmiLayoutBreakdown.Checked = dckBreakdown.Visibility != DockVisibility.Hidden;
            bmiLayoutSplits.Checked = dckSplits.Visibility != DockVisibility.Hidden;
            bmiLayoutProperties.Checked = dckProperties.Visibility != DockVisibility.Hidden;
            bmiLayoutSelection.Checked = dckSelection.Visibility != DockVisibility.Hidden;
            bmiLayoutStatusBar.Checked = stbMain.Visible;
        }

        /// <summary>
        /// Relies on the designer order of the group summaries (distance at 0, time at 1, count at
        /// 2) and keeps references to them so SyncGroupSummary can add them back after clearing.
        /// </summary>
        private void SetupGroupSummary()
        {
            grvActivities.GroupSummary[0].DisplayFormat = "{0:N02}";
            grvActivities.GroupSummary[0].Format = new DistanceFormatter(false);
            grvActivities.GroupSummary[1].DisplayFormat = "{0}";
            grvActivities.GroupSummary[1].Format = new TimeFormatter();
            grvActivities.GroupSummary[2].DisplayFormat = "{0:N0}";
            sumDistance = grvActivities.GroupSummary[0];
            sumTime = grvActivities.GroupSummary[1];
            sumCount = grvActivities.GroupSummary[2];
        }

        /// <summary>
        /// Rebuilds the group summaries from the three toggle buttons, keeping the fixed order
        /// distance, time, count.
        /// </summary>
        private void SyncGroupSummary()
        {
            grvActivities.GroupSummary.Clear();
            if (bmiSummaryDistance.Down) grvActivities.GroupSummary.Add(sumDistance);
            if (bmiSummaryTime.Down) grvActivities.GroupSummary.Add(sumTime);
            if (bmiSummaryCount.Down) grvActivities.GroupSummary.Add(sumCount);
            // Index {2} holds the summary text, so it is wrapped in parentheses only when at least
            // one summary exists; with none, the row avoids showing an empty "()".
            grvActivities.GroupFormat = (grvActivities.GroupSummary.Count > 0) ? "{0}: [#image]{1} ({2})" : "{0}: [#image]{1} {2}";
        }        

        private void SetupGrid()
        {
            // Group summaries are synced before the column formatters are set, using the summary
            // items captured earlier by SetupGroupSummary.
            SyncGroupSummary();

            // Each chained assignment shares one formatter instance between a column's cell
            // display and its footer summary.
            colActivityDistance.DisplayFormat.Format = colActivityDistance.SummaryItem.Format = new DistanceFormatter(false);
            colActivityTotalTime.DisplayFormat.Format = colActivityTotalTime.SummaryItem.Format = colActivityMovingTime.DisplayFormat.Format = colActivityMovingTime.SummaryItem.Format = new TimeFormatter();
            colActivityEnergyBurned.DisplayFormat.Format = colActivityEnergyBurned.SummaryItem.Format = new EnergyFormatter(false);
            // Training score is formatted with zero decimals and an empty suffix.
            colActivityTrainingScore.DisplayFormat.Format = colActivityTrainingScore.SummaryItem.Format = new SimpleFormater(0, "");
            colActivityIntensityRating.DisplayFormat.Format = new EnumFormatter<IntensityRating>();

            colActivityAverageSpeed.DisplayFormat.Format = colActivityAverageSpeed.SummaryItem.Format = colActivityMovingSpeed.DisplayFormat.Format = colActivityMovingSpeed.SummaryItem.Format =
                colActivityMaximumSpeed.DisplayFormat.Format = colActivityMaximumSpeed.SummaryItem.Format = new SpeedFormatter(false);

            colActivityElevationLoss.DisplayFormat.Format = colActivityElevationLoss.SummaryItem.Format = colActivityElevationGain.DisplayFormat.Format = colActivityElevationGain.SummaryItem.Format =
                colActivityMinimumElevation.DisplayFormat.Format = colActivityMinimumElevation.SummaryItem.Format = colActivityMaximumElevation.DisplayFormat.Format = colActivityMaximumElevation.SummaryItem.Format = new ElevationFormatter(false);

            colActivityAverageAscent.DisplayFormat.Format = colActivityAverageAscent.SummaryItem.Format = colActivityAverageDescent.DisplayFormat.Format = colActivityAverageDescent.SummaryItem.Format =
                colActivityMaximumAscent.DisplayFormat.Format = colActivityMaximumAscent.SummaryItem.Format = colActivityMaximumDescent.DisplayFormat.Format = colActivityMaximumDescent.SummaryItem.Format = new GradientFormatter(false);

            colActivityAverageTemperature.DisplayFormat.Format = colActivityAverageTemperature.SummaryItem.Format = colActivityMinimumTemperature.DisplayFormat.Format = colActivityMinimumTemperature.SummaryItem.Format =
                colActivityMaximumTemperature.DisplayFormat.Format = colActivityMaximumTemperature.SummaryItem.Format = new TemperatureFormatter(false);

            colActivityAverageHeartRate.DisplayFormat.Format = colActivityAverageHeartRate.SummaryItem.Format = colActivityMinimumHeartRate.DisplayFormat.Format = colActivityMinimumHeartRate.SummaryItem.Format =
                colActivityMaximumHeartRate.DisplayFormat.Format = colActivityMaximumHeartRate.SummaryItem.Format = new HeartRateFormatter(false);

            colActivityAverageCadence.DisplayFormat.Format = colActivityAverageCadence.SummaryItem.Format = colActivityMaximumCadence.DisplayFormat.Format = colActivityMaximumCadence.SummaryItem.Format = new CadenceFormatter(false);
            colActivityAveragePower.DisplayFormat.Format = colActivityAveragePower.SummaryItem.Format = colActivityMaximumPower.DisplayFormat.Format = colActivityMaximumPower.SummaryItem.Format = new PowerFormatter(false);

            // The lookup editors are passed by ref, so SetupLookupEdit can replace the repository
            // item for each of the four activity fields.
            Helpers.SetupLookupEdit(ref repActivityCategory, typeof(ActivityCategory));
            Helpers.SetupLookupEdit(ref repActivityConditions, typeof(ActivityConditions));
            Helpers.SetupLookupEdit(ref repActivityEvent, typeof(ActivityEvent));
            Helpers.SetupLookupEdit(ref repActivityFeeling, typeof(ActivityFeeling));

            // The splits grid and the breakdown and property rows create formatters with true,
            // while the activities grid uses false.
            colSplitsElapsedTime.DisplayFormat.Format = colSplitsElapsedTime.SummaryItem.Format = colSplitsMovingTime.DisplayFormat.Format = colSplitsMovingTime.SummaryItem.Format = colSplitsTime.DisplayFormat.Format = colSplitsTime.SummaryItem.Format = new TimeFormatter();

            colSplitsElapsedDistance.DisplayFormat.Format = colSplitsDistance.DisplayFormat.Format = new DistanceFormatter(true);

            colSplitsMaxSpeed.DisplayFormat.Format = colSplitsMovingSpeed.DisplayFormat.Format = colSplitsSpeed.DisplayFormat.Format = new SpeedFormatter(true);

            colSplitsElevationLoss.DisplayFormat.Format = colSplitsElevationGain.DisplayFormat.Format = new ElevationFormatter(true);

            colSplitsMaxHeartRate.DisplayFormat.Format = colSplitsHeartRate.DisplayFormat.Format = new HeartRateFormatter(true);

            colSplitsEnergyBurned.DisplayFormat.Format = new EnergyFormatter(true);

            // Split summaries get their own formatter instances, separate from the display ones;
            // elapsed distance gets no summary format.
            colSplitsDistance.SummaryItem.Format = new DistanceFormatter(true);

            colSplitsMaxSpeed.SummaryItem.Format = colSplitsMovingSpeed.SummaryItem.Format = colSplitsSpeed.SummaryItem.Format = new SpeedFormatter(true);

            colSplitsElevationLoss.SummaryItem.Format = colSplitsElevationGain.SummaryItem.Format = new ElevationFormatter(true);

            colSplitsMaxHeartRate.SummaryItem.Format = colSplitsHeartRate.SummaryItem.Format = new HeartRateFormatter(true);

            colSplitsEnergyBurned.SummaryItem.Format = new EnergyFormatter(true);

            colBreakdownZoneType.DisplayFormat.Format = new EnumFormatter<ZoneType>();
            colBreakdownDistance.DisplayFormat.Format = new DistanceFormatter(false);
            colBreakdownTime.DisplayFormat.Format = new TimeFormatter();
            colBreakdownSpeed.DisplayFormat.Format = new SpeedFormatter(true);
            // Breakdown percent uses a standard numeric format string instead of a custom
            // formatter, so 12.345 is shown as "12.3%".
            colBreakdownPercent.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colBreakdownPercent.DisplayFormat.FormatString = "{0:N1}%";

            // FormatType is set to Custom on each property row so the assigned formatter object is
            // used for display.
            rowAverageHeartRate.Properties.Format.FormatType = DevExpress.Utils.FormatType.Custom;
            rowAverageHeartRate.Properties.Format.Format = new HeartRateFormatter(true);
            rowAverageCadence.Properties.Format.FormatType = DevExpress.Utils.FormatType.Custom;
            rowAverageCadence.Properties.Format.Format = new CadenceFormatter(true);
            rowAveragePower.Properties.Format.FormatType = DevExpress.Utils.FormatType.Custom;
            rowAveragePower.Properties.Format.Format = new PowerFormatter(true);
            rowAverageAscent.Properties.Format.FormatType = DevExpress.Utils.FormatType.Custom;
            rowAverageAscent.Properties.Format.Format = new GradientFormatter(true);
            rowAverageDescent.Properties.Format.FormatType = DevExpress.Utils.FormatType.Custom;
            rowAverageDescent.Properties.Format.Format = new GradientFormatter(true);
            rowAverageSpeed.Properties.Format.FormatType = DevExpress.Utils.FormatType.Custom;
            rowAverageSpeed.Properties.Format.Format = new SpeedFormatter(true);
            rowMaximumSpeed.Properties.Format.FormatType = DevExpress.Utils.FormatType.Custom;
            rowMaximumSpeed.Properties.Format.Format = new SpeedFormatter(true);
            rowMovingSpeed.Properties.Format.FormatType = DevExpress.Utils.FormatType.Custom;
            rowMovingSpeed.Properties.Format.Format = new SpeedFormatter(true);
        }

        private void AttachEvents()
        {
            // Turns off the ribbon's right-click customization menu.
            Ribbon.ShowCustomizationMenu += (sender, e) => e.ShowCustomizationMenu = false;

            // Whenever the navigation control's cursor switches to the hand cursor, it is reset to
            // the arrow.
            nbcNavigation.CursorChanged += (sender, e) => { if (Cursor.Current == Cursors.Hand) nbcNavigation.SetCursor(Cursors.Arrow); };

            // Closing the editor as soon as a colour is picked commits the value without waiting
            // for the cell to lose focus.
            repActivityColor.EditValueChanged += (sender, e) => grvActivities.CloseEditor();

            docManager.View.DocumentRemoved += View_DocumentRemoved;
            docManager.View.DocumentAdded += View_DocumentAdded;
            docManager.View.DocumentActivated += View_DocumentActivated;
            docManager.View.EndFloating += View_EndFloating;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The base call raises Closing first, so the CanCloseProject result decides the final
            // Cancel value, replacing any value a handler set.
            base.OnClosing(e);
            e.Cancel = !Context.CanCloseProject(this);
            if (!e.Cancel) SaveLayout();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Grid state is stored per project, so it is skipped when no project is open.
            if (Context.CurrentProject != null) LayoutData.SaveState(Context.CurrentProject, "MainView.Grid.Activities", ActivityGrid);
            SaveOptions();
            recentItems.SaveItems();
        }

        private void RecentItemClick(object sender, EventArgs e)
        {
            mnuFile.HidePopup();
            // A recent item's sender is the boxed project id.
            int projectId = (int)sender;
            // Choosing the project that is already open does nothing; otherwise the current
            // project must close successfully before the chosen one opens.
            if (Context.CurrentProject == null || Context.CurrentProject.Id != projectId)
            {
                if (module.CloseProject()) module.OpenProject((int)sender);
            }
        }

        private void bmiHomeNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            module.NewProject();
        }

        private void bmiHomeSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            module.SaveProject();
        }

        private void bmiHomeOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            module.OpenProject();
        }

        private void bmiHomeClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The selected activity is cleared only when the close succeeds.
            if (module.CloseProject()) SetSelectedActivity(null);
        }

        private void bmiToolsOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            module.ShowOptions();
        }

        private void bmiActivityNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Passing null opens the activity editor for a new activity rather than an existing
            // one.
            module.ShowActivity(null);
        }

        private void btnToolsZones_ItemClick(object sender, ItemClickEventArgs e)
        {
            module.ShowZones();
        }

        private void bmiActivityEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            module.ShowActivity(GetSelectedRow());
        }

        private void grvActivities_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // With no rows selected, the module's selected activity is cleared; otherwise it takes
            // the current row.
            if (grvActivities.SelectedRowsCount == 0)
            {
                module.SelectedActivity = null;
            }
            else module.SelectedActivity = GetSelectedRow();
            // Listeners get the full list of selected activities, which may hold several rows,
            // after the module's single selection has been updated.
            if (ActivitiesSelectionChanged != null) ActivitiesSelectionChanged(this, new SelectionChangedEventArgs(GetSelectedActivities()));
        }
    }
}
