/*
 * Event handlers for the main ribbon form that tie the activities grid to the tabbed document
 * area, the docked panels and the ribbon. The grid's focus and selection feed the splits and
 * breakdown panels, which are rebuilt from module.SelectedActivity, and they seed newly opened
 * activity documents. SyncSelection then mirrors the active document's activities into the grid's
 * Selected check column, and ticking that column adds or removes activities on the active
 * document's module. Document modules are built by reflection through parameterless constructors:
 * ShowModule reuses an open document of the same exact type, while ShowActivityModule always
 * creates a new one. Most ribbon buttons hand the currently selected activities to the shared
 * `module` field.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraGrid.Menu;

using DevExpress.XtraCharts;

#endregion

namespace TomShane.Velratec
{
	#region Definitions

	partial class MainView : RibbonForm, IView
	{
        #region Activities

        /// <summary>
        /// Returns the activity on the focused row, or the first selected row's activity when the
        /// focused row yields no object, or null when neither exists.
        /// </summary>
        TomShane.Velratec.Model.Activity GetSelectedRow()
		{
            TomShane.Velratec.Model.Activity activity = (TomShane.Velratec.Model.Activity)grvActivities.GetFocusedRow();

			if (activity == null)
			{
                // The count check keeps FirstOrDefault from returning the default handle 0 when
                // nothing is selected.
                activity = grvActivities.SelectedRowsCount > 0 ? (TomShane.Velratec.Model.Activity)grvActivities.GetRow(grvActivities.GetSelectedRows().FirstOrDefault()) : null;
			}

			return activity;
		}

		/// <summary>
		/// Keeps the focused row selected whenever the selection would otherwise be empty, so
		/// handlers that read GetSelectedRows (delete, export, update, course) still have a row to
		/// work on.
		/// </summary>
		void grvActivities_FocusedRowChanged(Object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			if (grvActivities.SelectedRowsCount == 0 && grvActivities.GetFocusedRow() != null)
			{
                grvActivities.SelectRow(grvActivities.FocusedRowHandle);
			}
		}

		/// <summary>
		/// Custom grouping for the distance and total time columns only; Helpers compares the two
		/// raw values and decides whether they fall in the same interval group. Setting Handled
		/// stops the grid's default value grouping, and every other column falls through to that
		/// default.
		/// </summary>
		void grvActivities_CustomColumnGroup(Object sender, CustomColumnSortEventArgs e)
		{
			if (e.Column == colActivityDistance)
			{
				e.Result = Helpers.GetDistanceColumnGroup(Convert.ToDouble(e.Value1), Convert.ToDouble(e.Value2));
				e.Handled = true;
			}
			else if (e.Column == colActivityTotalTime)
			{
				e.Result = Helpers.GetTimeColumnGroup((TimeSpan)e.Value1, (TimeSpan)e.Value2);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Rewrites the caption of distance and time group rows so that they show the interval
		/// label from Helpers instead of the raw group value; any other row info or column keeps
		/// its default text.
		/// </summary>
		void grvActivities_CustomDrawGroupRow(Object sender, RowObjectCustomDrawEventArgs e)
		{
			GridGroupRowInfo info = e.Info as GridGroupRowInfo;

			if (info == null)
			{
				return;
			}

			if (info.Column == colActivityDistance)
			{
				String range = Helpers.GetDistanceColumnInterval(grvActivities.GetGroupRowValue(info.RowHandle));
				String summary = grvActivities.GetGroupSummaryText(info.RowHandle);

				// Wraps the summary in parentheses only when group summaries are defined, so the
				// caption becomes label + range + "(summary)".
				if (grvActivities.GroupSummary.Count > 0)
				{
					summary = "(" + summary + ")";
				}

				// The field label comes from Global.Fields with ": " as its second argument, and
				// the interval text and summary follow directly after it.
				info.GroupText = Global.Fields["Activity.Distance", ": "] + range + summary;
			}
			else if (info.Column == colActivityTotalTime)
			{
				String range = Helpers.GetTimeColumnInterval(grvActivities.GetGroupRowValue(info.RowHandle));
				String summary = grvActivities.GetGroupSummaryText(info.RowHandle);

				if (grvActivities.GroupSummary.Count > 0)
				{
					summary = "(" + summary + ")";
				}

				info.GroupText = Global.Fields["Activity.TotalTime", ": "] + range + summary;
			}
		}

        void bmiActivityImport_ItemClick(Object sender, ItemClickEventArgs e)
        {
            module.ImportActivity();
        }

        #endregion

        #region Splits

        /// <summary>
        /// Rebuilds the splits grid for the selected activity, and does nothing when no project is
        /// open. The grid is bound to an empty list first so that splits from a previously selected
        /// activity never linger, and real splits are computed only when an activity exists and the
        /// grid is visible.
        /// </summary>
        public void UpdateSplits()
        {
            if (Context.CurrentProject != null)
            {
                TomShane.Velratec.Model.Activity activity = module.SelectedActivity;

                grdSplits.DataSource = new List<TrackSplitItem>();

                if (activity != null && grdSplits.Visible)
                {
                    // Get the split
                    TrackSplits split = new TrackSplits(activity, module.SplitDistance, module.SplitDistance < 0);
                    // TrackSplits gets SplitDistance together with a flag that is true exactly
                    // when SplitDistance is negative; the resulting Data list becomes the grid
                    // source.
                    grdSplits.DataSource = split.Data;
                }
            }
        }

        /// <summary>
        /// During the Finalize pass of a total summary, replaces the totals for AverageSpeed,
        /// MovingSpeed and AverageHeartRate with the owning activity's overall values instead of an
        /// aggregate over the split rows. The activity is taken from the row at e.RowHandle. All
        /// split rows come from one activity (see UpdateSplits), so any row leads to the same
        /// values. Totals for other field names are left untouched.
        /// </summary>
        void grvSplits_CustomSummaryCalculate(Object sender, DevExpress.Data.CustomSummaryEventArgs e)
		{
			if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize && e.IsTotalSummary)
			{
                GridSummaryItem summary = e.Item as GridSummaryItem;
                String name = summary.FieldName;

				TrackSplitItem item = (TrackSplitItem)(sender as GridView).GetRow(e.RowHandle);

				if (item != null)
				{
					if (name == "AverageSpeed")
					{
						e.TotalValue = item.Activity.AverageSpeed;
					}

					if (name == "MovingSpeed")
					{
						e.TotalValue = item.Activity.MovingSpeed;
					}

					if (name == "AverageHeartRate")
					{
						e.TotalValue = item.Activity.AverageHeartRate;
					}
				}
			}
		}

        #endregion

        #region Delete

        /// <summary>
        /// Deletes every selected activity after a Yes/No confirmation, then moves focus to a
        /// nearby row and refreshes all open documents.
        /// </summary>
        void bmiActivityDelete_ItemClick(Object sender, ItemClickEventArgs e)
        {
            if (XtraMessageBox.Show(this, Global.Messages["ConfirmActivityDelete"], Global.Strings["Confirmation"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Get list of selected
                int[] selectedRows = grvActivities.GetSelectedRows();

                // Activities are collected into a list before any deletion, because deleting rows
                // changes the grid's row handles and would make later GetRow calls return the
                // wrong objects.
                List<TomShane.Velratec.Model.Activity> list = new List<TomShane.Velratec.Model.Activity>();

                foreach (int row in selectedRows)
                {
                    TomShane.Velratec.Model.Activity activity = (TomShane.Velratec.Model.Activity)grvActivities.GetRow(row);
                    list.Add(activity);
                }

                // Iterate
                foreach (var activity in list)
                {
                    module.DeleteActivity(activity);
                }

                // Focus goes to the row just above the first previously selected handle, clamped
                // to 0. For example, with rows [3, 5] selected, row 2 is focused; with [0], row 0
                // is focused.
                int handle = selectedRows[0] - 1;
                grvActivities.ClearSelection();
                grvActivities.FocusedRowHandle = handle >= 0 ? handle : 0;
                grvActivities.SelectRow(grvActivities.FocusedRowHandle);
                // Documents are refreshed after the grid selection changes so that views showing
                // the deleted activities update.
                RefreshDocuments(DocumentTypes.All, RefreshReason.Activity);
            }
        }

        #endregion

        #region Breakdown

        /// <summary>
        /// Rebuilds the zone breakdown only while the breakdown dock panel is visible. Like
        /// UpdateSplits, it clears the grid first, and the Down state of the movement-only toggle
        /// is passed to TrackBreakdown.
        /// </summary>
        public void UpdateBreakdown()
        {
            if (Context.CurrentProject != null && dckBreakdown.Visibility == DockVisibility.Visible)
            {
                TomShane.Velratec.Model.Activity activity = module.SelectedActivity;

                grdBreakdown.DataSource = new List<TrackBreakdownItem>();

                if (activity != null && grdBreakdown.Visible)
                {
                    // Get the breakdown
                    TrackBreakdown breakdown = new TrackBreakdown(activity, bmiBreakdownMovementOnly.Down);
                    grdBreakdown.DataSource = breakdown.Data;
                }
            }
        }

        /// <summary>
        /// Formats the low, high, minimum, maximum and average cells with the unit formatter that
        /// matches the row's zone type, so that each row shows its own units (cadence, gradient,
        /// heart rate, power, speed) within the same column.
        /// </summary>
        void grvBreakdown_CustomColumnDisplayText(Object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == colBreakdownLow || e.Column == colBreakdownHigh || e.Column == colBreakdownMinimum || e.Column == colBreakdownMaximum || e.Column == colBreakdownAverage)
            {
                TrackBreakdownItem breakdown = grvBreakdown.GetRow(e.RowHandle) as TrackBreakdownItem;

                if (breakdown != null)
                {
                    UnitsFormatter formatter = null;

                    switch (breakdown.ZoneType)
                    {
                        case ZoneType.Cadence:
                            formatter = new CadenceFormatter(true);
                            break;

                        case ZoneType.Gradient:
                            formatter = new GradientFormatter(true);
                            break;

                        case ZoneType.HeartRate:
                            formatter = new HeartRateFormatter(true);
                            break;

                        case ZoneType.Power:
                            formatter = new PowerFormatter(true);
                            break;

                        case ZoneType.Speed:
                            formatter = new SpeedFormatter(true);
                            break;
                    }

                    // The formatter is passed as its own format provider, with the value formatted
                    // through "{0}".
                    e.DisplayText = formatter.Format("{0}", e.Value, formatter);
                }
            }
        }

        #endregion

        /// <summary>
        /// Opens the activity only on a left double-click over a data row; group rows have negative
        /// handles and are excluded by the RowHandle &gt;= 0 test.
        /// </summary>
        void grvActivities_DoubleClick(Object sender, EventArgs e)
        {
            GridHitInfo hitInfo = grvActivities.CalcHitInfo((e as MouseEventArgs).Location);

            if (hitInfo.InRow && hitInfo.RowHandle >= 0 && (e as MouseEventArgs).Button == MouseButtons.Left)
            {
                // GetSelectedRow resolves the focused row, which the double-click has just set.
                TomShane.Velratec.Model.Activity activity = GetSelectedRow();
                module.ShowActivity(activity);
            }
        }

        /// <summary>
        /// When a hosted document's ribbon merges, its pages and status bar items are merged into
        /// the main ribbon and the main ribbon switches to the child's selected page.
        /// </summary>
        void rbcMain_Merge(Object sender, RibbonMergeEventArgs e)
        {
            Ribbon.MergeRibbon(e.MergedChild);
            Ribbon.StatusBar.MergeStatusBar(e.MergedChild.StatusBar);

            Ribbon.SelectedPage = e.MergedChild.SelectedPage;
        }

        /// <summary>
        /// Reverses both merges from rbcMain_Merge when the document deactivates.
        /// </summary>
        void rbcMain_UnMerge(Object sender, RibbonMergeEventArgs e)
        {
            Ribbon.UnMergeRibbon();
            Ribbon.StatusBar.UnMergeStatusBar();
        }

        #region Document

        /// <summary>
        /// On document activation, sets whether the Selected column can be edited and mirrors that
        /// document's activities into the grid. A single-activity document that already holds an
        /// activity locks the column, and a non-activity module locks it too. Forms that are not
        /// IDocumentView unlock it and clear every selection mark. SyncSelection recomputes the
        /// read-only flag again whenever a project is open.
        /// </summary>
        void View_DocumentActivated(Object sender, DocumentEventArgs e)
        {
            if (e.Document.Form is IDocumentView)
            {
                IDocumentModule module = (e.Document.Form as IDocumentView).Module;

                if (module is IActivityDocumentModule)
                {
                    colActivitySelected.OptionsColumn.ReadOnly = (module as IActivityDocumentModule).AllowSingleActivity && (module as IActivityDocumentModule).Activities.Count > 0;
                }
                else
                {
                    colActivitySelected.OptionsColumn.ReadOnly = true;
                }

                SyncSelection(module);
            }
            else
            {
                colActivitySelected.OptionsColumn.ReadOnly = false;
                SyncSelection(null);
            }
        }

        /// <summary>
        /// Returns the module behind the active document, or null when no document is active.
        /// </summary>
        public IDocumentModule GetActiveModule()
        {
            if (DocumentManager.View.ActiveDocument != null)
            {
                return (DocumentManager.View.ActiveDocument.Form as IDocumentView).Module;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// When a DocumentView leaves the manager, restores its own status bar (hidden in
        /// View_DocumentAdded) and turns off its ribbon category caption. Once the last document is
        /// gone, the grid's selection marks are cleared.
        /// </summary>
        void View_DocumentRemoved(Object sender, DocumentEventArgs e)
        {
            if (e.Document.Form is DocumentView)
            {
                RibbonControl ribbon = (e.Document.Form as DocumentView).Ribbon;
                
                if (ribbon != null)
                {
                    ribbon.ShowCategoryInCaption = false;
                }

                RibbonStatusBar rstBar = (e.Document.Form as DocumentView).StatusBar;

                if (rstBar != null)
                {
                    rstBar.Visible = true;
                }

                if (docManager.View.Documents.Count == 0)
                {
                    SyncSelection(null);
                }
            }
        }

        /// <summary>
        /// Hides a hosted document's own status bar, because rbcMain_Merge brings its items into
        /// the main status bar instead.
        /// </summary>
        void View_DocumentAdded(Object sender, DocumentEventArgs e)
        {
            if (e.Document.Form is DocumentView)
            {
                RibbonStatusBar rstBar = (e.Document.Form as DocumentView).StatusBar;

                if (rstBar != null)
                {
                    rstBar.Visible = false;
                }
            }
        }

        /// <summary>
        /// A document that stops floating is re-synced so that the grid again reflects that
        /// document's activities.
        /// </summary>
        void View_EndFloating(Object sender, DocumentEventArgs e)
        {
            if (e.Document.Form is DocumentView)
            {
                IDocumentModule module = (e.Document.Form as DocumentView).Module;
                SyncSelection(module);
            }
        }

        #endregion
        
        #region Selection

        /// <summary>
        /// Makes the grid's Selected flags match exactly the activities held by the given module,
        /// and does nothing without a current project. Every flag is cleared first, so a null or
        /// non-activity module leaves nothing checked. The column is locked unless the module is an
        /// activity module that accepts more activities.
        /// </summary>
        public void SyncSelection(IDocumentModule module)
        {
            if (Context.CurrentProject != null)
            {
                colActivitySelected.OptionsColumn.ReadOnly = true;

                foreach (var activity in Activities)
                {
                    activity.Selected = false;
                }

                if (module is IActivityDocumentModule)
                {
                    colActivitySelected.OptionsColumn.ReadOnly = (module as IActivityDocumentModule).AllowSingleActivity && (module as IActivityDocumentModule).Activities.Count > 0;

                    foreach (var activity in (module as IActivityDocumentModule).Activities)
                    {
                        TomShane.Velratec.Model.Activity clone = activity;

                        // Activities held in a NestedUnitOfWork are mapped back to their
                        // parent-session object, so that the flag is set on the instance from the
                        // parent session rather than on the nested copy.
                        if (clone.Session is NestedUnitOfWork)
                        {
                            clone = (clone.Session as NestedUnitOfWork).GetParentObject<TomShane.Velratec.Model.Activity>(activity);
                        }

                        clone.Selected = true;
                    }
                }

                // RefreshData redraws the check column after the flags change on the underlying
                // objects.
                grvActivities.RefreshData();
            }
        }

        /// <summary>
        /// Turns grid edits into document changes. Ticking Selected adds the row's activity to the
        /// active activity document, provided that document accepts several activities or is a
        /// single-activity document that is still empty. Any other case, including unticking, calls
        /// RemoveActivity. A colour change is written to the activity and pushed to every open
        /// activity document view.
        /// </summary>
        void grvActivities_CellValueChanging(Object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column == colActivitySelected)
            {
                BaseDocument document = docManager.View.ActiveDocument;

                if (document != null)
                {
                    IDocumentModule module = (document.Form as IDocumentView).Module;

                    if (module is IActivityDocumentModule)
                    {
                        TomShane.Velratec.Model.Activity activity = (TomShane.Velratec.Model.Activity)grvActivities.GetRow(e.RowHandle);

                        // Worked cases: a multi-activity module with a tick adds the activity; a
                        // single-activity module with 0 activities and a tick adds it; any untick
                        // removes it.
                        if ((bool)e.Value && (((module as IActivityDocumentModule).AllowSingleActivity && (module as IActivityDocumentModule).Activities.Count == 0) || !(module as IActivityDocumentModule).AllowSingleActivity))
                        {
                            (module as IActivityDocumentModule).AddActivity(activity);
                        }
                        else
                        {
                            (module as IActivityDocumentModule).RemoveActivity(activity);
                        }
                    }
                }
            }
            else if (e.Column == colActivityColor)
            {
                foreach (var document in docManager.View.Documents.Where(x => x.Form is IActivityDocumentView))
                {
                    TomShane.Velratec.Model.Activity activity = (TomShane.Velratec.Model.Activity)grvActivities.GetRow(e.RowHandle);
                    // The new colour is unboxed as int, so the column's edit value must be a boxed
                    // int.
                    activity.Color = (int)e.Value;

                    ((document.Form as DocumentView).Module as IActivityDocumentModule).SetActivityColor(activity);
                }
            }
        }

        #endregion

        #region Calendar

        void bmiHomeCalendar_ItemClick(Object sender, ItemClickEventArgs e)
        {
            OpenCalendar();
        }

        /// <summary>
        /// Opens or reuses the calendar document and subscribes to its events. Because ShowModule
        /// can return an already open calendar, the handlers are removed before they are added,
        /// which keeps them attached exactly once; removing a handler that was never attached does
        /// nothing in C#.
        /// </summary>
        public void OpenCalendar()
        {
            CalendarModule module = (CalendarModule)ShowModule(typeof(CalendarModule));

            // Detach and attach events
            module.AllProjectsChanged -= new EventHandler<AllProjectsChangedEventArgs>(Event_AllProjectsChanged);
            module.SelectionChanged -= new EventHandler<SelectionChangedEventArgs>(Event_SelectionChanged);

            module.AllProjectsChanged += new EventHandler<AllProjectsChangedEventArgs>(Event_AllProjectsChanged);
            module.SelectionChanged += new EventHandler<SelectionChangedEventArgs>(Event_SelectionChanged);
        }

        /// <summary>
        /// Mirrors a calendar selection into the activities grid. Each activity's index in
        /// Activities is turned into a row handle and selected, and the last activity in the list
        /// gets focus. BeginSelection and EndSelection batch the changes so that selection handlers
        /// run once rather than once per row.
        /// </summary>
        void Event_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            if (e.Activities != null)
            {
                grvActivities.BeginSelection();
                grvActivities.ClearSelection();

                foreach (var activity in e.Activities)
                {
                    grvActivities.SelectRow(grvActivities.GetRowHandle(Activities.IndexOf(activity)));
                }

                // Focus is moved only for a non-empty list, so an empty calendar selection just
                // clears the grid selection.
                if (e.Activities.Any())
                {
                    grvActivities.FocusedRowHandle = grvActivities.GetRowHandle(Activities.IndexOf(e.Activities.LastOrDefault()));
                }

                grvActivities.EndSelection();
            }
        }

        /// <summary>
        /// Keeps the all-projects ribbon toggle in step with the calendar's state.
        /// </summary>
        void Event_AllProjectsChanged(Object sender, AllProjectsChangedEventArgs e)
        {
            bmiAllProjects.Down = e.State;
        }
        #endregion

        #region Challenges

        void bmiHomeChallenges_ItemClick(Object sender, ItemClickEventArgs e)
        {
            ShowModule(typeof(ChallengesModule));
        }

        #endregion

        #region Map

        void bmiActivityMap_ItemClick(Object sender, ItemClickEventArgs e)
        {
            ShowActivityModule(typeof(MapModule));
        }

        /// <summary>
        /// Adds the grid's selected activities to a new document module in selection order.
        /// </summary>
        void AddSelectedActivities(IActivityDocumentModule module)
        {
            int[] selectedRows = grvActivities.GetSelectedRows();

            foreach (int row in selectedRows)
            {
                TomShane.Velratec.Model.Activity activity = (TomShane.Velratec.Model.Activity)grvActivities.GetRow(row);
                module.AddActivity(activity);
            }
        }

        #endregion

        #region Module

        /// <summary>
        /// Always creates a fresh activity document of the given type through its parameterless
        /// constructor and shows it. The cursor is reset in the finally block even if construction
        /// or display throws.
        /// </summary>
        public void ShowActivityModule(Type type)
        {
            Cursor = Cursors.WaitCursor;

            try
            {
                IActivityDocumentModule module = (ActivityDocumentModule)type.GetConstructor(new Type[] { }).Invoke(null);
                this.module.ShowDocument(module, true);

                // Add selected and sync
                if (!this.module.RestoringLayout)
                {
                    AddSelectedActivities(module);
                }

                SyncSelection(module);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the document of the given type, reusing an open one found by FindModule and
        /// constructing a new one only when none exists. It returns the module so that callers such
        /// as OpenCalendar can attach events to it.
        /// </summary>
        public IDocumentModule ShowModule(Type type)
        {
            Cursor = Cursors.WaitCursor;

            try
            {
                IDocumentModule module = FindModule(type);

                if (module == null)
                {
                    module = (DocumentModule)type.GetConstructor(new Type[] { }).Invoke(null);
                }

                this.module.ShowDocument(module, false);
                return module;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Elevation

        void bmiActivityElevation_ItemClick(Object sender, ItemClickEventArgs e)
        {
            // Uses the SelectedActivity property rather than GetSelectedRow.
            module.ShowElevationCorrection(SelectedActivity);
        }

        #endregion

        #region Equipment
        void bmiHomeEquipment_ItemClick(Object sender, ItemClickEventArgs e)
        {
            ShowModule(typeof(EquipmentModule));
        }

        #endregion

        #region Find

        /// <summary>
        /// Finds the first open DocumentView whose module's runtime type equals the given type
        /// exactly; subclasses do not match. Returns null when there is no such document.
        /// </summary>
        public IDocumentModule FindModule(Type type)
        {
            IDocumentModule found = null;
            BaseDocument document = docManager.View.Documents.FirstOrDefault(x => x.Form is DocumentView && (x.Form as DocumentView).Module.GetType() == type);

            if (document != null)
            {
                found = (document.Form as DocumentView).Module;
            }

            return found;
        }

        #endregion

        #region Health
        void bmiHomeHealth_ItemClick(Object sender, ItemClickEventArgs e)
        {
            ShowModule(typeof(HealthModule));
        }

        #endregion

        #region Stops

        /// <summary>
        /// Opens the stop cleanup dialog for the selected row. After OK, the grid, the breakdown
        /// panel and all documents are refreshed so that they reflect the edited activity.
        /// </summary>
        void bmiActivityStops_ItemClick(Object sender, ItemClickEventArgs e)
        {
            using (StopCleanupView view = new StopCleanupView(GetSelectedRow()))
            {
                if (view.ShowDialog(this) == DialogResult.OK)
                {
                    RefreshView();
                    UpdateBreakdown();
                    RefreshDocuments(DocumentTypes.All, RefreshReason.Activity);
                }
            }
        }
        #endregion

        #region Chart

        void bmiActivityChart_ItemClick(Object sender, ItemClickEventArgs e)
        {
            ShowActivityModule(typeof(ChartModule));
        }

        /// <summary>
        /// After the preset dialog closes with OK, only chart documents are refreshed, with the
        /// Presets reason.
        /// </summary>
        void bmiToolsPresets_ItemClick(Object sender, ItemClickEventArgs e)
        {
            using (ChartPresetView view = new ChartPresetView())
            {
                if (view.ShowDialog(this) == DialogResult.OK)
                {
                    RefreshDocuments(DocumentTypes.Chart, RefreshReason.Presets);
                }
            }
        }

        #endregion

        #region Dockers

        /// <summary>
        /// Recomputes a panel's contents when it becomes active, because UpdateSplits and
        /// UpdateBreakdown skip the work while their panels are hidden.
        /// </summary>
        void dckManager_ActivePanelChanged(Object sender, ActivePanelChangedEventArgs e)
		{
			if (e.Panel == dckSplits)
			{
                UpdateSplits();
			}

            if (e.Panel == dckBreakdown)
            {
                UpdateBreakdown();
            }
        }

        /// <summary>
        /// Draws value cells in the selection grid with the control's font and the theme's text
        /// colour.
        /// </summary>
        void grdSelection_CustomDrawRowValueCell(Object sender, CustomDrawRowValueCellEventArgs e)
        {
            e.Appearance.Font = grdSelection.Font;
            e.Appearance.ForeColor = Helpers.GetThemeTextColor();
        }

        #endregion

        #region Grid View Selection
        /// <summary>
        /// A left click on a split row selects that split's start-to-end range in the active
        /// activity document. This happens only when that document contains the split's activity;
        /// otherwise the click is ignored.
        /// </summary>
        void grvSplits_RowClick(Object sender, RowClickEventArgs e)
        {
            TrackSplitItem item = (TrackSplitItem)grvSplits.GetRow(e.RowHandle);

            if (item != null && e.Button == MouseButtons.Left && docManager.View.ActiveDocument != null && docManager.View.ActiveDocument.Form is IDocumentView && (docManager.View.ActiveDocument.Form as IDocumentView).Module is IActivityDocumentModule)
            {
                IActivityDocumentModule module = (IActivityDocumentModule)(docManager.View.ActiveDocument.Form as IDocumentView).Module;

                if (module.Activities.Contains(item.Activity))
                {
                    module.Selection = new TrackSelection(Module, item.Activity, item.StartPoint, item.EndPoint);
                }
            }
        }

        /// <summary>
        /// Rebuilds the breakdown so that the movement-only toggle takes effect at once.
        /// </summary>
        void bmiBreakdownMovementOnly_ItemClick(Object sender, ItemClickEventArgs e)
        {
            UpdateBreakdown();
        }
        #endregion

        #region Form Methods

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        void bmiFileExit_ItemClick(Object sender, ItemClickEventArgs e)
        {
            Close();
        }

        #endregion

        #region Cleanup
        /// <summary>
        /// Sends the selected activities for update after Distinct removes duplicate entries, using
        /// the activity type's equality.
        /// </summary>
        void bmiActivityUpdate_ItemClick(Object sender, ItemClickEventArgs e)
        {
            List<TomShane.Velratec.Model.Activity> list = new List<TomShane.Velratec.Model.Activity>();
            int[] selectedRows = grvActivities.GetSelectedRows();

            foreach (int row in selectedRows)
            {
                list.Add((TomShane.Velratec.Model.Activity)grvActivities.GetRow(row));
            }

            module.UpdateActivity(list.Distinct().ToList());
        }

        #endregion

        #region Context Menus

        /// <summary>
        /// Replaces the grid's built-in row menu with mnuActivities. The right-clicked data row is
        /// focused first, so commands that use GetSelectedRow act on it. The hit point is converted
        /// to screen coordinates through grdActivities, the control that hosts the view.
        /// </summary>
        void grvActivities_PopupMenuShowing(Object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Row)
            {
                // Don't show menu at all
                e.Allow = false;

                // Show custom menu
                GridView view = (GridView)sender;
                GridHitInfo hitInfo = view.CalcHitInfo(e.Point);

                if (hitInfo.InRow && hitInfo.RowHandle >= 0)
                {
                    view.FocusedRowHandle = hitInfo.RowHandle;
                    mnuActivities.ShowPopup(grdActivities.PointToScreen(hitInfo.HitPoint));
                }
            }
        }

        #endregion

        #region Regions
        void bmiToolsRegions_ItemClick(Object sender, ItemClickEventArgs e)
        {
            module.ShowRegions();
        }
        #endregion

        #region About
        void bmiToolsAbout_ItemClick(Object sender, ItemClickEventArgs e)
        {
            module.ShowAbout();
        }
        #endregion

        #region Layout
        /// <summary>
        /// Handles every layout check item; the sender decides which panel or bar is shown or
        /// hidden to match its Checked state.
        /// </summary>
        void PanelCheckedChanged(Object sender, ItemClickEventArgs e)
        {
            if (sender == bmiLayoutStatusBar)
            {
                stbMain.Visible = bmiLayoutStatusBar.Checked;
            }
            else if (sender == bmiLayoutNavigation)
            {
                dckNavigation.Visibility = bmiLayoutNavigation.Checked ? DockVisibility.Visible : DockVisibility.Hidden;
            }
            else if (sender == bmiLayoutProperties)
            {
                dckProperties.Visibility = bmiLayoutProperties.Checked ? DockVisibility.Visible : DockVisibility.Hidden;
            }
            else if (sender == bmiLayoutSplits)
            {
                dckSplits.Visibility = bmiLayoutSplits.Checked ? DockVisibility.Visible : DockVisibility.Hidden;
            }
            else if (sender == bmiLayoutBreakdown)
            {
                dckBreakdown.Visibility = bmiLayoutBreakdown.Checked ? DockVisibility.Visible : DockVisibility.Hidden;
            }
            else if (sender == bmiLayoutSelection)
            {
                dckSelection.Visibility = bmiLayoutSelection.Checked ? DockVisibility.Visible : DockVisibility.Hidden;
            }
        }

        /// <summary>
        /// Closing a panel from its own caption leaves the layout check items out of date, so they
        /// are re-synced from the panels.
        /// </summary>
        void PanelClosed(Object sender, DockPanelEventArgs e)
        {
            SyncLayoutChecks();
        }

        #endregion

        #region Activity

        /// <summary>
        /// Exports the selected activities in selection order; unlike the update command, no
        /// Distinct is applied.
        /// </summary>
        void bmiActivityExport_ItemClick(Object sender, ItemClickEventArgs e)
        {
            int[] selectedRows = grvActivities.GetSelectedRows();
            List<TomShane.Velratec.Model.Activity> list = new List<TomShane.Velratec.Model.Activity>();

            foreach (int row in selectedRows)
            {
                TomShane.Velratec.Model.Activity activity = (TomShane.Velratec.Model.Activity)grvActivities.GetRow(row);
                list.Add(activity);
            }

            module.ExportActivity(list);
        }

        /// <summary>
        /// Builds a course from the selected activities, collected in the same way as for export.
        /// </summary>
        void bmiActivityCreateCourse_ItemClick(Object sender, ItemClickEventArgs e)
        {
            int[] selectedRows = grvActivities.GetSelectedRows();
            List<TomShane.Velratec.Model.Activity> list = new List<TomShane.Velratec.Model.Activity>();

            foreach (int row in selectedRows)
            {
                TomShane.Velratec.Model.Activity activity = (TomShane.Velratec.Model.Activity)grvActivities.GetRow(row);
                list.Add(activity);
            }

            module.CreateCourse(list);
        }

        #endregion

        #region Project
        void bmiHomeProperties_ItemClick(Object sender, ItemClickEventArgs e)
        {
            module.ShowProjectProperties();
        }

        #endregion

        #region Grouping
        /// <summary>
        /// Expands every group row in the activities grid; the collapse handler below is its
        /// counterpart.
        /// </summary>
        void bmiExpandAll_ItemClick(Object sender, ItemClickEventArgs e)
        {
            grvActivities.ExpandAllGroups();
        }

        void bmiCollapseAll_ItemClick(Object sender, ItemClickEventArgs e)
        {
            grvActivities.CollapseAllGroups();
        }
        
        #endregion
    }

	#endregion
}
