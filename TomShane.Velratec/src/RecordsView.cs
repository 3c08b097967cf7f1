/*
 * Shows every RecordTemplate in a grouped, read-only, multi-select grid, with a bar chart
 * underneath for the focused template's record history. OnSetupEditors fills the lookup editors,
 * creates an XPCollection on the context session, binds it to the grid and restores the saved grid
 * layout. Dispose saves that layout and releases the collection. Ribbon and context-menu commands
 * open dialogs or call RecordTracker on templates. They then run the same sequence: refresh the
 * grid data, rebuild the chart, and call SyncControls to enable buttons from focus and selection.
 * Cell texts and bar labels pick a distance, time or elevation formatter from the template's
 * criteria.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Data.Selection;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using TomShane.Velratec.Model;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Columns;
using DevExpress.Skins;
using DevExpress.XtraCharts.Designer;
using DevExpress.XtraCharts.Native;
using DevExpress.Data;
using TomShane.Velratec.Weather;

namespace TomShane.Velratec
{
    /// <summary>
    /// Expects to be hosted by a RecordsModule. The Module property casts the base module, so it
    /// yields null under any other module type.
    /// </summary>
    class RecordsView: DocumentView
    {
        /// <summary>
        /// Grid data source. It is null until OnSetupEditors creates it and again after Dispose
        /// clears it; bmiNew_ItemClick adds new templates to it.
        /// </summary>
        XPCollection<RecordTemplate> data;
        public new RecordsModule Module { get { return base.Module as RecordsModule; } }

        /// <summary>
        /// Returns the same collection instance the grid is bound to.
        /// </summary>
        public XPCollection<RecordTemplate> Data { get { return data; } }

        public RecordsView()
        {
            // Controls must exist before the Records page can be registered, so
            // InitializeComponent runs first.
            InitializeComponent();

            // Default Ribbon Page
            rbcMain.DefaultCategory.Pages.Add(rbpRecords);
        }

        #region Module Methods

        protected override void Dispose(bool disposing)
        {
            // The layout is saved under "RecordsView.Grid", the same key that OnSetupEditors loads
            // and OnLoadLayout passes to ViewManager. It is saved before the bound collection is
            // disposed.
            if (disposing)
            {
                // Save Layout
                LayoutData.SaveState(null, "RecordsView.Grid", grvData);

                if (data != null)
                {
                    data.Dispose();
                    data = null;
                }
            }

            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        public override void OnLocalizeStrings()
        {
            base.OnLocalizeStrings();
        }

        protected override void OnLoadOptions()
        {
            base.OnLoadOptions();
        }

        protected override void OnSaveOptions()
        {
            // The base class stores its options first; the context then commits all pending option
            // changes in one call.
            base.OnSaveOptions();

            // Store all new options
            Context.Options.SaveChanges();
        }

        protected override void OnLoadLayout()
        {
            base.OnLoadLayout();
            // Binds the Views sub-menu to this grid view under the shared layout key.
            ViewManager.SetupViews("RecordsView.Grid", bmiViews, grvData);
        }

        protected override void OnSaveLayout()
        {
            base.OnSaveLayout();
        }

        protected override void OnSetupEditors()
        {
            base.OnSetupEditors();

            // States
            repState.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(RecordState.None.ToLookupValue(), RecordState.None, 0));
            // Each item's last argument indexes imcStates: 0 for None, 1 for Confirmed and 2 for
            // Discarded.
            repState.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(RecordState.Confirmed.ToLookupValue(), RecordState.Confirmed, 1));
            repState.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(RecordState.Discarded.ToLookupValue(), RecordState.Discarded, 2));

            // Populate lookup values
            Helpers.SetupLookupEdit(ref repCategory, typeof(ActivityCategory), 0);
            // Each lookup repository is filled from an enum type. It is passed by ref, so the
            // helper may replace the instance the grid uses.
            Helpers.SetupLookupEdit(ref repEvent, typeof(ActivityEvent), 0);
            Helpers.SetupLookupEdit(ref repCriteria, typeof(RecordCriteria), 0);
            Helpers.SetupLookupEdit(ref repConditions, typeof(ActivityConditions), 0);

            // Lookup
            data = new XPCollection<RecordTemplate>(PersistentCriteriaEvaluationBehavior.InTransaction, Context.Session, null);
            // The collection has no criteria, so it loads every RecordTemplate in the context
            // session. InTransaction makes criteria evaluation include uncommitted changes in that
            // session. It is bound only after the editors above are populated.
            grdData.DataSource = data;

            // Expand all
            grvData.ExpandAllGroups();

            // Load Layout
            LayoutData.LoadState(null, "RecordsView.Grid", grvData);

            // Runs last, so the buttons match whatever row is focused after binding and restoring
            // the layout.
            SyncControls();
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Acts only on the focused row. On OK it reruns the tracker update, then refreshes the
        /// grid, the chart and the button states in that order. On Cancel nothing is refreshed.
        /// Both the Edit button and a left double-click on a row reach this.
        /// </summary>
        void EditItem()
        {
            var item = grvData.GetFocusedRow() as RecordTemplate;
            if (item != null)
            {
                using (RecordTemplateView dialog = new RecordTemplateView(item as RecordTemplate))
                    if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {

                        // We need to update records template
                        new RecordTracker(item).Update(true);

                        // refresh grid
                        grvData.RefreshData();

                        // Refresh Chart
                        RefreshCurrentChart();

                        SyncControls();
                    }
            }
        }

        void SyncControls()
        {
            RecordTemplate item = grvData.GetFocusedRow() as RecordTemplate;
            // Example: a focused template with three rows selected enables only Search and Delete.
            // Those two act on every selected row, while the other commands need exactly one
            // selected row.
            bool singleSelected = (grvData.SelectedRowsCount == 1);
            // Edit
            bmiEdit.Enabled = (item != null) ? singleSelected : false;
            
            // History
            bmiHistoryData.Enabled = (item != null && singleSelected == true && item.RecordItems.Any());
            // Generate History needs one selected template but no existing record items. History
            // Data additionally needs at least one record item.
            bmiHistoryGenerate.Enabled = (item != null) ? singleSelected : false;

            // Activity
            bmiActivity.Enabled = (item != null && singleSelected == true && item.CurrentRecord != null && item.CurrentRecord.Activity != null);

            // Search, Delete
            bmiSearch.Enabled = bmiDelete.Enabled = (item != null);
        }

        private void grvData_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Selection changes can alter the selected row count without moving focus, so the
            // buttons are re-evaluated here too.
            SyncControls();
        }

        private void grvData_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // When focus lands on something that is not a RecordTemplate, RefreshCurrentChart does
            // nothing and the chart keeps its previous data.
            SyncControls();

            // Refresh chart
            RefreshCurrentChart();
        }

        private void grvData_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Replaces the grid's built-in row menu with mnuContext. The menu only opens over data
            // rows; negative handles, which are group rows, are excluded.
            if (e.MenuType == GridMenuType.Row)
            {
                e.Allow = false;
                GridView view = sender as GridView;

                GridHitInfo hitInfo = view.CalcHitInfo(e.Point);
                if (hitInfo.InRow && hitInfo.RowHandle >= 0)
                {
                    // The clicked row is focused first so the menu commands, which read the
                    // focused row, act on it.
                    view.FocusedRowHandle = hitInfo.RowHandle;

                    // Show popup menu.
                    mnuContext.ShowPopup(grdData.PointToScreen(hitInfo.HitPoint));
                }
            }
        }

        private void bmiSearch_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (XtraMessageBox.Show(this, "Are you sure you want to search for new records?", Global.Strings["Confirmation"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Get selected rows
                int[] rows = grvData.GetSelectedRows();

                // Search on each of the selected rows
                foreach (int row in rows)
                {
                    // Row handles that do not resolve to a RecordTemplate, such as group rows, are
                    // skipped. The grid, chart and button refresh below runs once for the whole
                    // batch.
                    RecordTemplate item = grvData.GetRow(row) as RecordTemplate;
                    if (item != null)
                    {
                        // search
                        new RecordTracker(item).Update(true);
                    }
                }

                // refresh grid
                grvData.RefreshData();

                // Refresh Chart
                RefreshCurrentChart();

                SyncControls();
            }
        }

        private void RefreshCurrentChart()
        {
            RecordTemplate item = grvData.GetFocusedRow() as RecordTemplate;
            // With no focused template the chart is left unchanged rather than cleared.
            if (item != null)
                UpdateChart(item);
        }

        private void grvData_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            // Value, record, best
            RecordTemplate item = grvData.GetRow(e.RowHandle) as RecordTemplate;
            // Only the Value and Record columns get custom text, and the formatter depends on the
            // row's Criteria.
            if (item != null)
            {
                // Value
                if (e.Column == colValue)
                {
                    // The Value column is formatted in the criterion's own measure. Example: a
                    // Distance template shows its Value through DistanceFormatter, and a TotalTime
                    // or MovingTime template through TimeFormatter.
                    switch (item.Criteria)
                    {
                        case RecordCriteria.Distance:
                            // Distance
                            e.DisplayText = string.Format(new DistanceFormatter(true), "{0}", e.Value);
                            break;
                        case RecordCriteria.TotalTime:
                        case RecordCriteria.MovingTime:
                            // Time
                            e.DisplayText = string.Format(new TimeFormatter(), "{0}", e.Value);
                            break;
                        case RecordCriteria.ElevationGain:
                            // Elevation
                            e.DisplayText = string.Format(new ElevationFormatter(true), "{0}", e.Value);
                            break;
                        default:
                            // N/A
                            e.DisplayText = string.Format("", e.Value);
                            break;
                    }
                }

                // Record
                if (e.Column == colRecord)
                {
                    // The Record column, bound to CurrentRecord.Value, uses the counterpart
                    // measure. Example: a Distance template's record is shown as a time, a
                    // TotalTime template's as a distance. chart_CustomDrawSeriesPoint applies this
                    // same mapping to bar labels, so keep the two switches in step.
                    switch (item.Criteria)
                    {
                        case RecordCriteria.Distance:
                        case RecordCriteria.ElevationGain:
                        case RecordCriteria.LongestTime:
                        case RecordCriteria.LongestMovingTime:
                            // Time
                            e.DisplayText = string.Format(new TimeFormatter(), "{0}", e.Value);
                            break;
                        case RecordCriteria.TotalTime:
                        case RecordCriteria.LongestDistance:
                        case RecordCriteria.MovingTime:
                            // Distance
                            e.DisplayText = string.Format(new DistanceFormatter(true), "{0}", e.Value);
                            break;
                        case RecordCriteria.HighestClimb:
                            // Elevation
                            e.DisplayText = string.Format(new ElevationFormatter(true), "{0}", e.Value);
                            break;
                        default:
                            // N/A
                            e.DisplayText = string.Format("", e.Value);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the first series, the "History" series built in InitializeComponent. Discarded
        /// items are left out and the rest are ordered by activity date. ToList takes a snapshot,
        /// so later changes to RecordItems need another call. Bars bind to each item's Argument and
        /// Value members. BeginUpdate/EndUpdate bracket the change so the chart redraws once.
        /// </summary>
        private void UpdateChart(RecordTemplate template)
        {
            // Update graph
            chart.Series.BeginUpdate();
            
            // Values
            Series series = chart.Series[0];
            series.DataSource = template.RecordItems.Where(x => x.State != RecordState.Discarded).OrderBy(x => x.Activity.Date).ToList();
            series.ArgumentDataMember = "Argument";
            series.ValueDataMembers[0] = "Value";
            chart.Series.EndUpdate();
        }

        private void chart_CustomDrawAxisLabel(object sender, CustomDrawAxisLabelEventArgs e)
        {
            // The X axis uses a qualitative scale, so each label value is cast to a string. A
            // non-empty one is converted to a DateTime and redrawn with the short date pattern.
            if (e.Item.Axis == ((chart.Diagram as XYDiagram).AxisX)) 
                if (!string.IsNullOrEmpty((string)e.Item.AxisValue))
                    e.Item.Text =  string.Format("{0:d}", Convert.ToDateTime(e.Item.AxisValue));
        }

        /// <summary>
        /// Formats each bar label by the Criteria of the template focused at draw time, not the
        /// template passed to UpdateChart. Criteria not listed below keep the chart's default
        /// label.
        /// </summary>
        private void chart_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            // Get current row
            RecordTemplate row = grvData.GetFocusedRow() as RecordTemplate;

            // Update series data
            if (row != null)
            {
                switch (row.Criteria)
                {
                    case RecordCriteria.Distance:
                    case RecordCriteria.ElevationGain:
                    case RecordCriteria.LongestTime:
                    case RecordCriteria.LongestMovingTime:
                        e.LabelText = string.Format(new TimeFormatter(), "{0}", e.SeriesPoint.Values[0]);
                        break;
                    case RecordCriteria.LongestDistance:
                    case RecordCriteria.TotalTime:
                    case RecordCriteria.MovingTime:
                        e.LabelText = string.Format(new DistanceFormatter(true), "{0}", e.SeriesPoint.Values[0]);
                        break;
                    case RecordCriteria.HighestClimb:
                        e.LabelText = string.Format(new ElevationFormatter(true), "{0}", e.SeriesPoint.Values[0]);
                        break;
                }
            }
        }

        private void bmiActivity_ItemClick(object sender, ItemClickEventArgs e)
        {
            RecordTemplate item = grvData.GetFocusedRow() as RecordTemplate;
            // Repeats the same conditions SyncControls uses to enable this button, then hands the
            // record's activity to the main module.
            if (item != null && item.CurrentRecord != null && item.CurrentRecord.Activity != null)
            {
                Context.MainModule.ShowActivity(item.CurrentRecord.Activity);
            }
        }

        private void barGenerate_ItemClick(object sender, ItemClickEventArgs e)
        {
            RecordTemplate item = grvData.GetFocusedRow() as RecordTemplate;
            if (item != null) 
            {
                // Generation replaces the template's record history, so the user is asked first.
                // The chart is rebuilt from this item directly instead of rereading the focus.
                if (XtraMessageBox.Show(this, "Are you sure you want to generate records history for this template? All records will be lost.", Global.Strings["Confirmation"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    new RecordTracker(item).GenerateHistory();

                    // refresh grid
                    grvData.RefreshData();

                    // update chart
                    UpdateChart(item);

                    // Sync controls
                    SyncControls();
                }
            }
        }

        /// <summary>
        /// Handles both the History drop-down button and its History Data item. After OK in the
        /// history dialog, the tracker update reruns so the current record reflects the edited
        /// history.
        /// </summary>
        private void bmiHistory_ItemClick(object sender, ItemClickEventArgs e)
        {
            RecordTemplate item = grvData.GetFocusedRow() as RecordTemplate;
            if (item != null)
            {
                using (RecordHistoryView dialog = new RecordHistoryView(item))
                    if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        new RecordTracker(item).Update(true);

                        // refresh grid
                        grvData.RefreshData();

                        // update chart
                        UpdateChart(item);

                        // Sync
                        SyncControls();
                    }
            }
        }

        #endregion

        #region Records Handlers

        private void bmiNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Passing null opens the dialog on a new template.
            using (RecordTemplateView dialog = new RecordTemplateView(null))
            {
                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // dialog.Item lives in a NestedUnitOfWork. GetParentObject returns the
                    // matching object in the parent session, and that object is the one added to
                    // the grid's collection.
                    var item = (dialog.Item.Session as NestedUnitOfWork).GetParentObject(dialog.Item);

                    // IMPORTANT: We need to force ObjectChanged event, since above operates wrongly...
                    item.TriggerObjectChanged();
                    data.Add(item as RecordTemplate);

                    // We need to update records template
                    new RecordTracker(item as RecordTemplate).Update(true);

                    // refresh grid
                    grvData.RefreshData();

                    // Refresh Chart
                    RefreshCurrentChart();
                    
                    SyncControls();
                }
            }
        }
                    
        private void bmiEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditItem();
        }

        private void grvData_DoubleClick(object sender, EventArgs e)
        {
            // The EventArgs is read as MouseEventArgs for its location and button. Only a left
            // double-click on a data row opens the editor.
            GridHitInfo info = grvData.CalcHitInfo((e as System.Windows.Forms.MouseEventArgs).Location);

            // Disable clicks on grid lines or nothing at all...
            if (info.InRow && info.RowHandle >= 0 && (e as System.Windows.Forms.MouseEventArgs).Button == MouseButtons.Left)
                 EditItem();
        }


        /// <summary>
        /// Lets outside callers redraw the grid and the chart from current data without any dialog.
        /// </summary>
        public void RefreshView()
        {
            // refresh grid
            grvData.RefreshData();

            // Refresh Chart
            RefreshCurrentChart();
        }

        private void bmiDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Every selected row is affected, not just the focused one.
            if (XtraMessageBox.Show(this, "Are you sure you want to delete selected records?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Get selected rows
                int[] rows = grvData.GetSelectedRows();

                // Collect selected rows
                List<RecordTemplate> items = new List<RecordTemplate>();
                // All templates are collected before any Delete call, so the loop over row handles
                // runs against an unchanged grid. Distinct removes any template gathered twice.
                foreach (int row in rows)
                {
                    RecordTemplate item = grvData.GetRow(row) as RecordTemplate;
                    if (item != null)
                    {
                        items.Add(item);
                    }
                }

                // Delete selected items
                foreach (RecordTemplate item in items.Distinct())
                {
                    item.Delete();
                }
            }
        }

        private void bmiRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Reloading goes through the owning module with SelfRefresh as the reason.
            Module.Refresh(RefreshReason.SelfRefresh);
        }
        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;
        private DocumentRibbon rbcMain;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar stbMain;
        private DevExpress.XtraBars.Ribbon.RibbonPage rbpRecords;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgTemplate;
        private GridControlEx grdData;
        /// <summary>
        /// Grouped by its first sort column (GroupCount is 1 and the sorts are State then Name), so
        /// rows group by State and sort by Name within each group. Groups auto-expand and editing
        /// is off.
        /// </summary>
        private GridViewEx grvData;
        private DevExpress.XtraBars.BarButtonItem bmiNew;
        private DevExpress.Utils.ImageCollection imcSmall;
        private DevExpress.XtraBars.BarButtonItem bmiEdit;
        private DevExpress.XtraBars.BarButtonItem bmiDelete;
        private DevExpress.Utils.ImageCollection imcLarge;
        private DevExpress.XtraBars.BarButtonItem bmiRefresh;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgView;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colCategory;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colEvent;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repEvent;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repState;
        private DevExpress.XtraBars.PopupMenu mnuContext;
        private DevExpress.XtraBars.BarSubItem bmiViews;
        private DevExpress.XtraBars.BarButtonItem bmiSearch;
        private DevExpress.XtraGrid.Columns.GridColumn colCriteria;
        private DevExpress.XtraGrid.Columns.GridColumn colValue;
        private DevExpress.XtraGrid.Columns.GridColumn colRecord;
        private DevExpress.XtraGrid.Columns.GridColumn colState;
        private DevExpress.Utils.ImageCollection imcStates;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repCriteria;
        private DevExpress.XtraBars.BarButtonItem bmiHistory;
        private DevExpress.XtraBars.BarButtonItem bmiActivity;
        private DevExpress.XtraGrid.Columns.GridColumn colCourse;
        private DevExpress.XtraGrid.Columns.GridColumn colTolerance;
        private DevExpress.XtraGrid.Columns.GridColumn colCheckSplits;
        private DevExpress.XtraGrid.Columns.GridColumn colDate;
        private DevExpress.XtraGrid.Columns.GridColumn colActivity;
        private DevExpress.XtraEditors.SplitContainerControl sptControl;
        /// <summary>
        /// Bottom panel of sptControl. Its single designer series uses qualitative arguments, so
        /// each record gets its own bar.
        /// </summary>
        private DevExpress.XtraCharts.ChartControl chart;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgRecord;
        private DevExpress.XtraBars.PopupMenu mnuHistory;
        private DevExpress.XtraBars.BarButtonItem bmiHistoryData;
        private DevExpress.XtraBars.BarButtonItem bmiHistoryGenerate;
        private DevExpress.XtraGrid.Columns.GridColumn colSplit;
        private DevExpress.XtraGrid.Columns.GridColumn colConditions;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repConditions;
        private DevExpress.XtraGrid.Columns.GridColumn colStartDate;
        private DevExpress.XtraGrid.Columns.GridColumn colEndDate;

        /// <summary>
        /// Besides building the controls, this wires every handler above. bmiHistory and
        /// bmiHistoryData both call bmiHistory_ItemClick, and bmiHistoryGenerate calls
        /// barGenerate_ItemClick. Value, Criteria, Tolerance, Check Splits, Start Date and End Date
        /// are created hidden; a restored layout or the Views menu may show them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordsView));
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel1 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            DevExpress.XtraCharts.SideBySideBarSeriesView sideBySideBarSeriesView1 = new DevExpress.XtraCharts.SideBySideBarSeriesView();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel2 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            this.rbcMain = new DocumentRibbon();
            this.imcSmall = new DevExpress.Utils.ImageCollection(this.components);
            this.bmiNew = new DevExpress.XtraBars.BarButtonItem();
            this.bmiEdit = new DevExpress.XtraBars.BarButtonItem();
            this.bmiDelete = new DevExpress.XtraBars.BarButtonItem();
            this.bmiRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.bmiViews = new DevExpress.XtraBars.BarSubItem();
            this.bmiSearch = new DevExpress.XtraBars.BarButtonItem();
            this.bmiHistory = new DevExpress.XtraBars.BarButtonItem();
            this.mnuHistory = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bmiHistoryData = new DevExpress.XtraBars.BarButtonItem();
            this.bmiHistoryGenerate = new DevExpress.XtraBars.BarButtonItem();
            this.bmiActivity = new DevExpress.XtraBars.BarButtonItem();
            this.imcLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.rbpRecords = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rbgTemplate = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbgRecord = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbgView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.stbMain = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.grdData = new GridControlEx();
            this.grvData = new GridViewEx();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repCategory = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colEvent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repEvent = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCriteria = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repCriteria = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRecord = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repState = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imcStates = new DevExpress.Utils.ImageCollection(this.components);
            this.colCourse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTolerance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCheckSplits = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colActivity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSplit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colConditions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repConditions = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colStartDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEndDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mnuContext = new DevExpress.XtraBars.PopupMenu(this.components);
            this.sptControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.chart = new DevExpress.XtraCharts.ChartControl();
            ((System.ComponentModel.ISupportInitialize)(this.rbcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mnuHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCriteria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcStates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repConditions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mnuContext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sptControl)).BeginInit();
            this.sptControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).BeginInit();
            this.SuspendLayout();
            // 
            // rbcMain
            // 
            this.rbcMain.ApplicationButtonText = null;
            this.rbcMain.AutoSizeItems = true;
            this.rbcMain.ExpandCollapseItem.Id = 0;
            this.rbcMain.Images = this.imcSmall;
            this.rbcMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.rbcMain.ExpandCollapseItem,
            this.bmiNew,
            this.bmiEdit,
            this.bmiDelete,
            this.bmiRefresh,
            this.bmiViews,
            this.bmiSearch,
            this.bmiHistory,
            this.bmiActivity,
            this.bmiHistoryData,
            this.bmiHistoryGenerate});
            this.rbcMain.ItemsVertAlign = DevExpress.Utils.VertAlignment.Top;
            this.rbcMain.LargeImages = this.imcLarge;
            this.rbcMain.Location = new System.Drawing.Point(0, 0);
            this.rbcMain.MaxItemId = 19;
            this.rbcMain.Name = "rbcMain";
            this.rbcMain.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rbpRecords});
            this.rbcMain.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.rbcMain.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.rbcMain.ShowToolbarCustomizeItem = false;
            this.rbcMain.Size = new System.Drawing.Size(829, 144);
            this.rbcMain.StatusBar = this.stbMain;
            this.rbcMain.Toolbar.ShowCustomizeItem = false;
            this.rbcMain.TransparentEditors = true;
            // 
            // imcSmall
            // 
            this.imcSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcSmall.ImageStream")));
            this.imcSmall.Images.SetKeyName(0, "NewItem.png");
            this.imcSmall.Images.SetKeyName(1, "EditItem.png");
            this.imcSmall.Images.SetKeyName(2, "DeleteItem.png");
            this.imcSmall.Images.SetKeyName(3, "Refresh.png");
            this.imcSmall.Images.SetKeyName(4, "Search.png");
            this.imcSmall.Images.SetKeyName(5, "Accept.png");
            this.imcSmall.Images.SetKeyName(6, "History.png");
            this.imcSmall.Images.SetKeyName(7, "Activity.png");
            this.imcSmall.Images.SetKeyName(8, "Records.png");
            // 
            // bmiNew
            // 
            this.bmiNew.Caption = "New";
            this.bmiNew.Id = 5;
            this.bmiNew.ImageIndex = 0;
            this.bmiNew.LargeImageIndex = 0;
            this.bmiNew.Name = "bmiNew";
            this.bmiNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiNew_ItemClick);
            // 
            // bmiEdit
            // 
            this.bmiEdit.Caption = "Edit";
            this.bmiEdit.Id = 6;
            this.bmiEdit.ImageIndex = 1;
            this.bmiEdit.LargeImageIndex = 1;
            this.bmiEdit.Name = "bmiEdit";
            this.bmiEdit.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bmiEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiEdit_ItemClick);
            // 
            // bmiDelete
            // 
            this.bmiDelete.Caption = "Delete";
            this.bmiDelete.Id = 7;
            this.bmiDelete.ImageIndex = 2;
            this.bmiDelete.LargeImageIndex = 2;
            this.bmiDelete.Name = "bmiDelete";
            this.bmiDelete.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bmiDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiDelete_ItemClick);
            // 
            // bmiRefresh
            // 
            this.bmiRefresh.Caption = "Refresh";
            this.bmiRefresh.Id = 8;
            this.bmiRefresh.ImageIndex = 3;
            this.bmiRefresh.LargeImageIndex = 3;
            this.bmiRefresh.Name = "bmiRefresh";
            this.bmiRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiRefresh_ItemClick);
            // 
            // bmiViews
            // 
            this.bmiViews.Id = 11;
            this.bmiViews.Name = "bmiViews";
            // 
            // bmiSearch
            // 
            this.bmiSearch.Caption = "Search";
            this.bmiSearch.Id = 12;
            this.bmiSearch.ImageIndex = 4;
            this.bmiSearch.LargeImageIndex = 4;
            this.bmiSearch.Name = "bmiSearch";
            this.bmiSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiSearch_ItemClick);
            // 
            // bmiHistory
            // 
            this.bmiHistory.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bmiHistory.Caption = "History";
            this.bmiHistory.DropDownControl = this.mnuHistory;
            this.bmiHistory.Id = 14;
            this.bmiHistory.ImageIndex = 6;
            this.bmiHistory.LargeImageIndex = 6;
            this.bmiHistory.Name = "bmiHistory";
            this.bmiHistory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiHistory_ItemClick);
            // 
            // mnuHistory
            // 
            this.mnuHistory.ItemLinks.Add(this.bmiHistoryData);
            this.mnuHistory.ItemLinks.Add(this.bmiHistoryGenerate);
            this.mnuHistory.Name = "mnuHistory";
            this.mnuHistory.Ribbon = this.rbcMain;
            // 
            // bmiHistoryData
            // 
            this.bmiHistoryData.Caption = "History Data";
            this.bmiHistoryData.Id = 17;
            this.bmiHistoryData.Name = "bmiHistoryData";
            this.bmiHistoryData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiHistory_ItemClick);
            // 
            // bmiHistoryGenerate
            // 
            this.bmiHistoryGenerate.Caption = "Generate History";
            this.bmiHistoryGenerate.Id = 18;
            this.bmiHistoryGenerate.Name = "bmiHistoryGenerate";
            this.bmiHistoryGenerate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barGenerate_ItemClick);
            // 
            // bmiActivity
            // 
            this.bmiActivity.Caption = "Activity";
            this.bmiActivity.Id = 15;
            this.bmiActivity.ImageIndex = 7;
            this.bmiActivity.LargeImageIndex = 7;
            this.bmiActivity.Name = "bmiActivity";
            this.bmiActivity.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiActivity_ItemClick);
            // 
            // imcLarge
            // 
            this.imcLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.imcLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcLarge.ImageStream")));
            this.imcLarge.Images.SetKeyName(0, "NewItem_.png");
            this.imcLarge.Images.SetKeyName(1, "EditItem_.png");
            this.imcLarge.Images.SetKeyName(2, "DeleteItem_.png");
            this.imcLarge.Images.SetKeyName(3, "Refresh_.png");
            this.imcLarge.Images.SetKeyName(4, "Search_.png");
            this.imcLarge.Images.SetKeyName(5, "Accept_.png");
            this.imcLarge.Images.SetKeyName(6, "History_.png");
            this.imcLarge.Images.SetKeyName(7, "Activity_.png");
            this.imcLarge.Images.SetKeyName(8, "Records_.png");
            // 
            // rbpRecords
            // 
            this.rbpRecords.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbgTemplate,
            this.rbgRecord,
            this.rbgView});
            this.rbpRecords.Name = "rbpRecords";
            this.rbpRecords.Text = "Records";
            // 
            // rbgTemplate
            // 
            this.rbgTemplate.ItemLinks.Add(this.bmiNew);
            this.rbgTemplate.ItemLinks.Add(this.bmiEdit);
            this.rbgTemplate.ItemLinks.Add(this.bmiDelete);
            this.rbgTemplate.Name = "rbgTemplate";
            this.rbgTemplate.ShowCaptionButton = false;
            this.rbgTemplate.Text = "Template";
            // 
            // rbgRecord
            // 
            this.rbgRecord.ItemLinks.Add(this.bmiActivity, true);
            this.rbgRecord.ItemLinks.Add(this.bmiSearch);
            this.rbgRecord.ItemLinks.Add(this.bmiHistory, true);
            this.rbgRecord.Name = "rbgRecord";
            this.rbgRecord.ShowCaptionButton = false;
            this.rbgRecord.Text = "Record";
            // 
            // rbgView
            // 
            this.rbgView.ItemLinks.Add(this.bmiViews);
            this.rbgView.ItemLinks.Add(this.bmiRefresh, true);
            this.rbgView.Name = "rbgView";
            this.rbgView.ShowCaptionButton = false;
            this.rbgView.Text = "View";
            // 
            // stbMain
            // 
            this.stbMain.Location = new System.Drawing.Point(0, 517);
            this.stbMain.Name = "stbMain";
            this.stbMain.Ribbon = this.rbcMain;
            this.stbMain.Size = new System.Drawing.Size(829, 31);
            // 
            // grdData
            // 
            this.grdData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdData.Location = new System.Drawing.Point(0, 0);
            this.grdData.MainView = this.grvData;
            this.grdData.MenuManager = this.rbcMain;
            this.grdData.Name = "grdData";
            this.grdData.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repCategory,
            this.repEvent,
            this.repState,
            this.repCriteria,
            this.repConditions});
            this.grdData.Size = new System.Drawing.Size(829, 160);
            this.grdData.TabIndex = 5;
            this.grdData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvData});
            // 
            // grvData
            // 
            this.grvData.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grvData.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colCategory,
            this.colEvent,
            this.colCriteria,
            this.colValue,
            this.colRecord,
            this.colState,
            this.colCourse,
            this.colTolerance,
            this.colCheckSplits,
            this.colDate,
            this.colActivity,
            this.colSplit,
            this.colConditions,
            this.colStartDate,
            this.colEndDate});
            this.grvData.CustomizationFormBounds = new System.Drawing.Rectangle(1003, 509, 216, 178);
            this.grvData.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.grvData.GridControl = this.grdData;
            this.grvData.GroupCount = 1;
            this.grvData.GroupRowHeight = 20;
            this.grvData.Name = "grvData";
            this.grvData.OptionsBehavior.AllowIncrementalSearch = true;
            this.grvData.OptionsBehavior.AutoExpandAllGroups = true;
            this.grvData.OptionsBehavior.Editable = false;
            this.grvData.OptionsBehavior.ReadOnly = true;
            this.grvData.OptionsLayout.LayoutVersion = "1";
            this.grvData.OptionsMenu.EnableFooterMenu = false;
            this.grvData.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvData.OptionsSelection.MultiSelect = true;
            this.grvData.OptionsView.EnableAppearanceEvenRow = true;
            this.grvData.OptionsView.RowAutoHeight = true;
            this.grvData.OptionsView.ShowDetailButtons = false;
            this.grvData.OptionsView.ShowGroupPanel = false;
            this.grvData.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.grvData.OptionsView.ShowIndicator = false;
            this.grvData.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grvData.RowHeight = 20;
            this.grvData.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colState, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.grvData.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.grvData_PopupMenuShowing);
            this.grvData.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.grvData_SelectionChanged);
            this.grvData.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grvData_FocusedRowChanged);
            this.grvData.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.grvData_CustomColumnDisplayText);
            this.grvData.DoubleClick += new System.EventHandler(this.grvData_DoubleClick);
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 256;
            // 
            // colCategory
            // 
            this.colCategory.Caption = "Category";
            this.colCategory.ColumnEdit = this.repCategory;
            this.colCategory.FieldName = "Category";
            this.colCategory.Name = "colCategory";
            this.colCategory.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.colCategory.Visible = true;
            this.colCategory.VisibleIndex = 2;
            this.colCategory.Width = 88;
            // 
            // repCategory
            // 
            this.repCategory.AutoHeight = false;
            this.repCategory.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repCategory.Name = "repCategory";
            // 
            // colEvent
            // 
            this.colEvent.Caption = "Event";
            this.colEvent.ColumnEdit = this.repEvent;
            this.colEvent.FieldName = "Event";
            this.colEvent.Name = "colEvent";
            this.colEvent.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.colEvent.Visible = true;
            this.colEvent.VisibleIndex = 3;
            this.colEvent.Width = 88;
            // 
            // repEvent
            // 
            this.repEvent.AutoHeight = false;
            this.repEvent.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repEvent.Name = "repEvent";
            // 
            // colCriteria
            // 
            this.colCriteria.Caption = "Criteria";
            this.colCriteria.ColumnEdit = this.repCriteria;
            this.colCriteria.FieldName = "Criteria";
            this.colCriteria.Name = "colCriteria";
            // 
            // repCriteria
            // 
            this.repCriteria.AutoHeight = false;
            this.repCriteria.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repCriteria.Name = "repCriteria";
            // 
            // colValue
            // 
            this.colValue.Caption = "Value";
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            this.colValue.OptionsFilter.AllowAutoFilter = false;
            this.colValue.OptionsFilter.AllowFilter = false;
            // 
            // colRecord
            // 
            this.colRecord.Caption = "Record";
            this.colRecord.FieldName = "CurrentRecord.Value";
            this.colRecord.Name = "colRecord";
            this.colRecord.OptionsFilter.AllowAutoFilter = false;
            this.colRecord.OptionsFilter.AllowFilter = false;
            this.colRecord.Visible = true;
            this.colRecord.VisibleIndex = 8;
            this.colRecord.Width = 98;
            // 
            // colState
            // 
            this.colState.Caption = "State";
            this.colState.ColumnEdit = this.repState;
            this.colState.FieldName = "State";
            this.colState.Name = "colState";
            this.colState.Visible = true;
            this.colState.VisibleIndex = 7;
            // 
            // repState
            // 
            this.repState.AutoHeight = false;
            this.repState.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repState.Name = "repState";
            this.repState.SmallImages = this.imcStates;
            // 
            // imcStates
            // 
            this.imcStates.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcStates.ImageStream")));
            this.imcStates.Images.SetKeyName(0, "StateBlue.png");
            this.imcStates.Images.SetKeyName(1, "StateGreen.png");
            this.imcStates.Images.SetKeyName(2, "StateRed.png");
            this.imcStates.Images.SetKeyName(3, "StateYellow.png");
            // 
            // colCourse
            // 
            this.colCourse.Caption = "Course";
            this.colCourse.FieldName = "Course";
            this.colCourse.Name = "colCourse";
            this.colCourse.Visible = true;
            this.colCourse.VisibleIndex = 1;
            this.colCourse.Width = 128;
            // 
            // colTolerance
            // 
            this.colTolerance.Caption = "Tolerance";
            this.colTolerance.DisplayFormat.FormatString = "{0:N1}%";
            this.colTolerance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colTolerance.FieldName = "Tolerance";
            this.colTolerance.Name = "colTolerance";
            // 
            // colCheckSplits
            // 
            this.colCheckSplits.Caption = "Check Splits";
            this.colCheckSplits.FieldName = "CheckSplits";
            this.colCheckSplits.Name = "colCheckSplits";
            // 
            // colDate
            // 
            this.colDate.AppearanceCell.Options.UseTextOptions = true;
            this.colDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colDate.Caption = "Date";
            this.colDate.FieldName = "CurrentRecord.Activity.Date";
            this.colDate.Name = "colDate";
            this.colDate.Visible = true;
            this.colDate.VisibleIndex = 7;
            this.colDate.Width = 95;
            // 
            // colActivity
            // 
            this.colActivity.Caption = "Activity";
            this.colActivity.FieldName = "CurrentRecord.Activity.Name";
            this.colActivity.Name = "colActivity";
            this.colActivity.Visible = true;
            this.colActivity.VisibleIndex = 5;
            this.colActivity.Width = 95;
            // 
            // colSplit
            // 
            this.colSplit.Caption = "Split";
            this.colSplit.FieldName = "CurrentRecord.Split.No";
            this.colSplit.Name = "colSplit";
            this.colSplit.Visible = true;
            this.colSplit.VisibleIndex = 6;
            // 
            // colConditions
            // 
            this.colConditions.Caption = "Conditions";
            this.colConditions.ColumnEdit = this.repConditions;
            this.colConditions.FieldName = "Conditions";
            this.colConditions.Name = "colConditions";
            this.colConditions.Visible = true;
            this.colConditions.VisibleIndex = 4;
            // 
            // repConditions
            // 
            this.repConditions.AutoHeight = false;
            this.repConditions.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repConditions.Name = "repConditions";
            // 
            // colStartDate
            // 
            this.colStartDate.Caption = "Start Date";
            this.colStartDate.FieldName = "StartDate";
            this.colStartDate.Name = "colStartDate";
            // 
            // colEndDate
            // 
            this.colEndDate.Caption = "End Date";
            this.colEndDate.FieldName = "EndDate";
            this.colEndDate.Name = "colEndDate";
            // 
            // mnuContext
            // 
            this.mnuContext.ItemLinks.Add(this.bmiNew);
            this.mnuContext.ItemLinks.Add(this.bmiEdit);
            this.mnuContext.ItemLinks.Add(this.bmiDelete);
            this.mnuContext.ItemLinks.Add(this.bmiActivity, true);
            this.mnuContext.ItemLinks.Add(this.bmiSearch);
            this.mnuContext.ItemLinks.Add(this.bmiHistory, true);
            this.mnuContext.Name = "mnuContext";
            this.mnuContext.Ribbon = this.rbcMain;
            this.mnuContext.ShowCaption = true;
            // 
            // sptControl
            // 
            this.sptControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sptControl.Appearance.Options.UseBackColor = true;
            this.sptControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.sptControl.Horizontal = false;
            this.sptControl.Location = new System.Drawing.Point(0, 144);
            this.sptControl.Name = "sptControl";
            this.sptControl.Panel1.Controls.Add(this.grdData);
            this.sptControl.Panel1.Text = "Panel1";
            this.sptControl.Panel2.Controls.Add(this.chart);
            this.sptControl.Panel2.Text = "Panel2";
            this.sptControl.Size = new System.Drawing.Size(829, 373);
            this.sptControl.SplitterPosition = 160;
            this.sptControl.TabIndex = 8;
            this.sptControl.Text = "splitContainerControl1";
            // 
            // chart
            // 
            this.chart.BorderOptions.Visible = false;
            this.chart.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.False;
            xyDiagram1.AxisX.DateTimeOptions.Format = DevExpress.XtraCharts.DateTimeFormat.MonthAndDay;
            xyDiagram1.AxisX.GridLines.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Dot;
            xyDiagram1.AxisX.GridLines.Visible = true;
            xyDiagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisX.Tickmarks.Length = 4;
            xyDiagram1.AxisX.Tickmarks.MinorVisible = false;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.GridLines.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Dot;
            xyDiagram1.AxisY.Interlaced = true;
            xyDiagram1.AxisY.InterlacedFillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            xyDiagram1.AxisY.Label.Visible = false;
            xyDiagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Tickmarks.Length = 4;
            xyDiagram1.AxisY.Tickmarks.MinorVisible = false;
            xyDiagram1.AxisY.Visible = false;
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.DefaultPane.BorderVisible = false;
            xyDiagram1.Margins.Bottom = 0;
            xyDiagram1.Margins.Left = 0;
            xyDiagram1.Margins.Right = 0;
            xyDiagram1.Margins.Top = 8;
            xyDiagram1.PaneDistance = 0;
            this.chart.Diagram = xyDiagram1;
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart.Legend.Visible = false;
            this.chart.Location = new System.Drawing.Point(0, 0);
            this.chart.Name = "chart";
            this.chart.Padding.Bottom = 8;
            this.chart.Padding.Left = 0;
            this.chart.Padding.Right = 0;
            this.chart.Padding.Top = 0;
            this.chart.RefreshDataOnRepaint = false;
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Qualitative;
            sideBySideBarSeriesLabel1.LineLength = 8;
            sideBySideBarSeriesLabel1.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Dot;
            sideBySideBarSeriesLabel1.LineVisible = true;
            series1.Label = sideBySideBarSeriesLabel1;
            series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
            series1.Name = "History";
            series1.ShowInLegend = false;
            sideBySideBarSeriesView1.BarWidth = 0.9D;
            sideBySideBarSeriesView1.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            sideBySideBarSeriesView1.Transparency = ((byte)(96));
            series1.View = sideBySideBarSeriesView1;
            this.chart.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series1};
            sideBySideBarSeriesLabel2.LineVisible = true;
            this.chart.SeriesTemplate.Label = sideBySideBarSeriesLabel2;
            this.chart.Size = new System.Drawing.Size(829, 208);
            this.chart.TabIndex = 0;
            this.chart.CustomDrawSeriesPoint += new DevExpress.XtraCharts.CustomDrawSeriesPointEventHandler(this.chart_CustomDrawSeriesPoint);
            this.chart.CustomDrawAxisLabel += new DevExpress.XtraCharts.CustomDrawAxisLabelEventHandler(this.chart_CustomDrawAxisLabel);
            // 
            // RecordsView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 548);
            this.Controls.Add(this.sptControl);
            this.Controls.Add(this.stbMain);
            this.Controls.Add(this.rbcMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RecordsView";
            this.Ribbon = this.rbcMain;
            this.StatusBar = this.stbMain;
            this.Text = "Records";
            ((System.ComponentModel.ISupportInitialize)(this.rbcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mnuHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCriteria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcStates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repConditions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mnuContext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sptControl)).EndInit();
            this.sptControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
