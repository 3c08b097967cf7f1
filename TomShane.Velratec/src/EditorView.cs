/*
 * Shows an activity's track points in an editable grid and passes each ribbon or context-menu
 * command to the owning EditorModule, which does the data work. Grid selection changes are
 * throttled and turned into a TrackSelection on the module. SyncControls then recomputes which
 * commands are enabled from the focused row, whether the grid is empty and the module's
 * DataChanged flag. Map and chart views are child modules that are added and removed as their
 * toggle buttons change, and a ChildRemoved handler keeps the buttons in step when a child goes
 * away from elsewhere. Grid and dialog edits only set DataChanged; Apply Changes hands them to
 * Module.ApplyChanges, and closing asks for confirmation while the flag is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace TomShane.Velratec {
    /// <summary>
    /// Form for one editor module; several handlers dereference Module directly, so it must be
    /// attached before commands run.
    /// </summary>
    internal class EditorView : DocumentView, IActivityDocumentView {
        /// <summary>
        /// Non-null only while the Map toggle is down and its child module is attached; set and
        /// cleared in bmiMap_ItemClick and cleared in ChildModuleRemoved.
        /// </summary>
        private MapModule map;
        /// <summary>
        /// Non-null only while the Chart toggle is down and its child module is attached, with the
        /// same lifecycle as map.
        /// </summary>
        private ChartModule chart;

        private System.ComponentModel.IContainer components;

        private DocumentRibbon rbcMain;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar stbMain;
        private DevExpress.XtraBars.Ribbon.RibbonPage rbpEditor;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgView;
        private DevExpress.Utils.ImageCollection imcSmall;
        private DevExpress.Utils.ImageCollection imcLarge;
        private DevExpress.XtraBars.BarButtonItem bmiRefresh;
        private DevExpress.XtraEditors.PanelControl pnlClient;
        private GridControlEx grdData;
        private GridViewEx grvData;
        private DevExpress.XtraGrid.Columns.GridColumn colNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRawElevation;
        private DevExpress.XtraGrid.Columns.GridColumn colLatitude;
        private DevExpress.XtraGrid.Columns.GridColumn colLongitude;
        private DevExpress.XtraGrid.Columns.GridColumn colDuration;
        private DevExpress.XtraGrid.Columns.GridColumn colElapsedTime;
        private DevExpress.XtraGrid.Columns.GridColumn colRawDistance;
        private DevExpress.XtraGrid.Columns.GridColumn colRawGradient;
        private DevExpress.XtraGrid.Columns.GridColumn colRawSpeed;
        private DevExpress.XtraGrid.Columns.GridColumn colHeartRate;
        private DevExpress.XtraGrid.Columns.GridColumn colCadence;
        private DevExpress.XtraGrid.Columns.GridColumn colPower;
        private DevExpress.XtraGrid.Columns.GridColumn colSplit;
        private DevExpress.XtraGrid.Columns.GridColumn colTemperature;
        private DevExpress.XtraGrid.Columns.GridColumn colStop;
        private DevExpress.XtraBars.BarButtonItem bmiApplyChanges;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgData;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgLayout;
        private DevExpress.XtraBars.BarButtonItem bmiMap;
        private DevExpress.XtraBars.BarButtonItem bmiChart;
        private DevExpress.XtraBars.BarButtonItem bmiDelete;
        private DevExpress.XtraGrid.Columns.GridColumn colLength;
        private DevExpress.XtraGrid.Columns.GridColumn colDistance;
        private DevExpress.XtraGrid.Columns.GridColumn colTime;
        private DevExpress.XtraBars.BarButtonItem bmiEdit;
        private DevExpress.XtraBars.BarSubItem bmiSelection;
        private DevExpress.XtraBars.BarButtonItem bmiSelectAll;
        private DevExpress.XtraBars.BarButtonItem bmiSelectSplit;
        private DevExpress.XtraBars.BarButtonItem bmiNewActivity;
        private DevExpress.XtraBars.BarButtonItem bmiNewSplit;
        private BarSubItem bmiCalculate;
        private BarButtonItem bmiCalculateDistance;
        private BarButtonItem bmiCalculateSpeed;
        private GridColumn colElevation;
        private GridColumn colSpeed;
        private PopupMenu mnuContext;
        private RepositoryItemUnitsEdit repRawDistance;
        private GridColumn colAscent;
        private RepositoryItemUnitsEdit repRawElevation;
        private RepositoryItemUnitsEdit repRawSpeed;
        private RepositoryItemUnitsEdit repRawGradient;
        private RepositoryItemUnitsEdit repHeartRate;
        private RepositoryItemUnitsEdit repCadence;
        private RepositoryItemUnitsEdit repPower;
        private RepositoryItemUnitsEdit repTemperature;
        private GridColumn colGradient;
        private GridColumn colBearing;
        private BarSubItem bmiViews;
        private BarButtonItem bmiSetDistance;
        private BarButtonItem bmiDeleteMerge;
        private BarButtonItem bmiSetDistanceWeighted;

        /// <summary>
        /// Cast of the base module; it is null when the base module is not an EditorModule, which
        /// OnLoad checks for but the command handlers do not.
        /// </summary>
        public EditorModule Module {
            get {
                return base.Module as EditorModule;
            }
        }

        public GridControlEx Grid {
            get { return grdData; }
        }

        public GridViewEx GridView {
            get { return grvData; }
        }

        public MapModule Map {
            get { return map; }
        }

        public ChartModule Chart {
            get { return chart; }
        }

        /// <summary>
        /// Background for editable, unselected cells, picked once per instance from the theme at
        /// construction, so a later theme switch does not change it.
        /// </summary>
        private Color cellColor = (Context.Options.Theme ==
            Theme.Dark) ? Color.FromArgb(70, 80, 70) :
            Color.FromArgb(240, 250, 240);

        /// <summary>
        /// Time of the last handled selection change, used by grvData_SelectionChanged to throttle
        /// to one update per 100 ms.
        /// </summary>
        private DateTime timer = DateTime.Now;

        /// <summary>
        /// After the component setup, the Editor page is also added to the ribbon's default page
        /// category.
        /// </summary>
        public EditorView() {
            InitializeComponent();
            rbcMain.DefaultCategory.Pages.Add(rbpEditor);
        }

        public override void OnLocalizeStrings() {
            base.OnLocalizeStrings();
        }

        protected override void OnLoadOptions() {
            base.OnLoadOptions();
        }

        /// <summary>
        /// Options are persisted through Context.Options.SaveChanges after the base class has
        /// written its own.
        /// </summary>
        protected override void OnSaveOptions() {
            base.OnSaveOptions();
            Context.Options.SaveChanges();
        }

        /// <summary>
        /// Registers the grid under the key "EditorView.Grid" with the view manager, which uses the
        /// bmiViews submenu for the saved views.
        /// </summary>
        protected override void OnLoadLayout() {
            base.OnLoadLayout();
            ViewManager.SetupViews("EditorView.Grid",
                bmiViews, grvData, null);
        }

        protected override void OnSaveLayout() {
            base.OnSaveLayout();
        }

        /// <summary>
        /// Subscribing to ChildRemoved lets the Map and Chart toggles follow children that are
        /// removed outside this form; in the free version a notice is shown once here, while the
        /// read-only state itself is enforced in SyncControls.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if (Module != null) {
                Module.ChildRemoved +=
                    new EventHandler<ModuleEventArgs>(ChildModuleRemoved);
            }
            if (ActivationKeeper.FreeVersion) {
                XtraMessageBox.Show(this,
                    "Track Editor works only in read-only mode in free version.",
                    Global.Strings["Information"],
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Gives columns unit-aware formatters; some cells and their footers use different ones,
        /// e.g. Duration cells show whole seconds with an " s" suffix while the Sum footer goes
        /// through TimeFormatter, and Length cells use DistanceFormatterEx while the footer uses
        /// DistanceFormatter.
        /// </summary>
        protected override void OnSetupEditors() {
            base.OnSetupEditors();
            colDuration.DisplayFormat.Format = new SimpleFormater(0, " s");
            colDuration.SummaryItem.Format = new TimeFormatter();
            colLength.DisplayFormat.Format = new DistanceFormatterEx(true, true);
            colLength.SummaryItem.Format = new DistanceFormatter(true, true);
            // Latitude and longitude are shown with six decimals.
            colLatitude.DisplayFormat.Format = new SimpleFormater(6, "");
            colLongitude.DisplayFormat.Format = new SimpleFormater(6, "");
            colElevation.DisplayFormat.Format = new ElevationFormatter(true, true);
            colDistance.DisplayFormat.Format = new DistanceFormatter(true, true);
            colSpeed.DisplayFormat.Format = new SpeedFormatter(true, true);
            colAscent.DisplayFormat.Format = new ElevationFormatter(true, true);
            colGradient.DisplayFormat.Format = new GradientFormatter(true, true);
            colBearing.DisplayFormat.Format = new SimpleFormater(0, "°");
            // The chained assignment makes the elapsed-time cells, its Max footer and the Time
            // column share one TimeFormatter instance.
            colElapsedTime.DisplayFormat.Format =
                colElapsedTime.SummaryItem.Format =
                colTime.DisplayFormat.Format = new TimeFormatter();
        }

        private void bmiRefresh_ItemClick(object sender, ItemClickEventArgs e) {
            Module.Refresh(RefreshReason.SelfRefresh);
        }

        /// <summary>
        /// Any in-grid edit marks the module dirty, which enables Apply Changes on the next
        /// SyncControls and triggers the warning in OnClosing.
        /// </summary>
        private void grvData_CellValueChanged(object sender,
            DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
            Module.DataChanged = true;
        }

        private void bmiApplyChanges_ItemClick(object sender, ItemClickEventArgs e) {
            // The wait cursor is restored in finally even if ApplyChanges throws.
            Cursor.Current = Cursors.WaitCursor;
            try {
                Module.ApplyChanges();
            } finally {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Wired to DownChanged despite its name. A map is created only when the button is pressed
        /// and none exists, and removed only when it is released and one exists; this lets
        /// ChildModuleRemoved release the button after nulling map without causing a second
        /// RemoveChild.
        /// </summary>
        private void bmiMap_ItemClick(object sender, ItemClickEventArgs e) {
            if (bmiMap.Down && map == null) {
                map = new MapModule();
                Module.AddChild(map);
            } else if (!bmiMap.Down && map != null) {
                Module.RemoveChild(map);
                map = null;
            }
        }

        /// <summary>
        /// Same toggle pattern as the map: create on press when absent, remove and drop the
        /// reference on release when present.
        /// </summary>
        private void bmiChart_DownChanged(object sender, ItemClickEventArgs e) {
            if (bmiChart.Down && chart == null) {
                chart = new ChartModule();
                Module.AddChild(chart);
            } else if (!bmiChart.Down && chart != null) {
                Module.RemoveChild(chart);
                chart = null;
            }
        }

        private void grvData_SelectionChanged(object sender,
            DevExpress.Data.SelectionChangedEventArgs e) {
            // Changes arriving within 100 ms of the last handled one are ignored, not deferred;
            // e.g. events at 0, 40 and 120 ms: the first and third run, the second does nothing.
            DateTime now = DateTime.Now;
            if ((now - timer).TotalMilliseconds >= 100) {
                timer = now;
                if (grvData.SelectedRowsCount > 0) {
                    // Only the first and last selected rows are read, so the selection is treated
                    // as the range between them.
                    TrackPoint start = (grvData.GetRow(
                        grvData.GetSelectedRows().First()) as TrackPoint);
                    TrackPoint end = (grvData.GetRow(
                        grvData.GetSelectedRows().Last()) as TrackPoint);
                    TrackPoint oldStart = (Module.Selection != null) ?
                        Module.Selection.Start : null;
                    TrackPoint oldEnd = (Module.Selection != null) ?
                        Module.Selection.End : null;
                    // The stored selection may hold its start after its end by No; the pair is
                    // swapped so it compares in the same order as the grid's first/last rows, e.g.
                    // Start No 50 and End No 10 become 10..50.
                    TrackPoint temp = oldStart;
                    if (Module.Selection != null && oldStart != null &&
                        oldEnd != null && oldStart.No > oldEnd.No) {
                        oldStart = oldEnd;
                        oldEnd = temp;
                    }
                    // A new TrackSelection is built only when there was none or the range ends
                    // differ; a single selected row (start equals end) gets a null activity.
                    if (Module.Selection == null ||
                        oldStart != start || oldEnd != end) {
                        Module.Selection = new TrackSelection(Module,
                            (start != end) ? Module.Activity : null, start, end);
                    }
                } else if (Module.Selection != null) {
                    Module.Selection = new TrackSelection(Module, null, null, null);
                }
                // Runs after every handled change, including when the selection object was kept.
                SyncControls();
            }
        }

        private void grvData_CustomDrawCell(object sender,
            DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            // Only columns not marked ReadOnly (the raw values, heart rate, cadence, power,
            // temperature) are tinted, and selected rows are left alone so the selection highlight
            // stays visible.
            if (!e.Column.ReadOnly && !grvData.IsRowSelected(e.RowHandle)) {
                e.Appearance.BackColor = cellColor;
            }
        }

        private void bmiDelete_ItemClick(object sender, ItemClickEventArgs e) {
            if (XtraMessageBox.Show(this,
                "Are you sure you want to delete all selected points?",
                Global.Strings["Confirmation"],
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes) {
                DeleteSelected(false);
            }
        }

        private void bmiDeleteMerge_ItemClick(object sender, ItemClickEventArgs e) {
            // When the activity has GPS positions, the prompt changes to a stronger warning with
            // an exclamation icon; either way only Yes proceeds.
            string m = "Are you sure you want to delete selected " +
                "points and merge remaining track parts together?";
            MessageBoxIcon i = MessageBoxIcon.Question;
            if (Module.Activity.PositionAvailable) {
                m = "The track contains GPS position data. " +
                    "Merging track data is not recommended in this case, " +
                    "since it might yield unwanted results.\n\n" +
                    "Are you sure you want to continue?";
                i = MessageBoxIcon.Exclamation;
            }
            if (XtraMessageBox.Show(this,
                m, Global.Strings["Confirmation"],
                MessageBoxButtons.YesNo, i) == DialogResult.Yes) {
                DeleteSelected(true);
            }
        }

        /// <summary>
        /// The merge flag goes straight to Module.DeleteSelected; the cursor is reset in finally.
        /// </summary>
        private void DeleteSelected(bool merge) {
            Cursor.Current = Cursors.WaitCursor;
            try {
                Module.DeleteSelected(merge);
            } finally {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Edit, Delete, New Split and New Activity need a focused row; Select All and Select Split
        /// need a non-empty grid; Set Total Distance also needs no pending changes; distance can be
        /// calculated from position or speed, speed from position or distance.
        /// </summary>
        public void SyncControls() {
            bool focused = (grvData.GetFocusedRow() != null);
            bmiApplyChanges.Enabled = Module.DataChanged;
            bmiEdit.Enabled = bmiDelete.Enabled = bmiNewSplit.Enabled =
                bmiNewActivity.Enabled = focused;
            bmiSelectAll.Enabled = bmiSelectSplit.Enabled = !grvData.IsEmpty;
            bmiSetDistance.Enabled = !grvData.IsEmpty && !Module.DataChanged;
            bmiCalculateDistance.Enabled = focused &&
                (Module.PositionAvailable || Module.SpeedAvailable);
            bmiCalculateSpeed.Enabled = focused &&
                (Module.PositionAvailable || Module.DistanceAvailable);
            // This block runs last, so in the free version it overrides every enable state above
            // and also turns off editing in the grid.
            if (ActivationKeeper.FreeVersion) {
                bmiSetDistance.Enabled =
                    bmiApplyChanges.Enabled = bmiDelete.Enabled =
                    bmiEdit.Enabled = bmiNewActivity.Enabled = bmiNewSplit.Enabled =
                    bmiCalculateDistance.Enabled = bmiCalculateSpeed.Enabled = false;
                grvData.OptionsBehavior.Editable = false;
                grvData.OptionsBehavior.ReadOnly = true;
            }
        }

        private void bmiNewActivity_ItemClick(object sender, ItemClickEventArgs e) {
            Module.CreateActivity();
        }

        /// <summary>
        /// Asks first because the module's CreateSplit replaces the existing split data.
        /// </summary>
        private void bmiNewSplit_ItemClick(object sender, ItemClickEventArgs e) {
            if (XtraMessageBox.Show(this,
                "Are you sure you want to create new split from " +
                "selected points? This action deletes original split data.",
                Global.Strings["Confirmation"],
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Exclamation) == DialogResult.Yes) {
                Module.CreateSplit();
            }
        }

        /// <summary>
        /// Must be paired with EndUpdate; layout updating is suspended first and data updating
        /// second, and EndUpdate resumes them in reverse order.
        /// </summary>
        public void BeginUpdate() {
            GridView.BeginUpdate();
            GridView.BeginDataUpdate();
        }

        public void EndUpdate() {
            GridView.EndDataUpdate();
            GridView.EndUpdate();
        }

        private void bmiSelectAll_ItemClick(object sender, ItemClickEventArgs e) {
            grvData.SelectAll();
        }

        /// <summary>
        /// Selection is batched between BeginSelection and EndSelection so the change is reported
        /// once. The focused row's Split picks the points, and rows are found by passing each
        /// point's No to GetRowHandle, so this relies on No matching the point's index in the
        /// grid's data source.
        /// </summary>
        private void bmiSelectSplit_ItemClick(object sender, ItemClickEventArgs e) {
            grvData.BeginSelection();
            grvData.ClearSelection();
            int split = (grvData.GetFocusedRow() as TrackPoint).Split;
            // Points are taken in Module.Data order; the first and last bound a contiguous range,
            // e.g. split 2 with Nos 100..180 selects every row from 100 to 180.
            var points = Module.Data.Where(x => x.Split == split).ToList();
            if (points.Count > 0) {
                int rowHandle1 = grvData.GetRowHandle(points.First().No);
                int rowHandle2 = grvData.GetRowHandle(points.Last().No);
                grvData.SelectRows(rowHandle1, rowHandle2);
            }
            grvData.EndSelection();
        }

        /// <summary>
        /// Focus decides several enable states, so every focus move resyncs the commands.
        /// </summary>
        private void grvData_FocusedRowChanged(object sender,
            DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            SyncControls();
        }

        private void bmiCalculateDistance_ItemClick(object sender, ItemClickEventArgs e) {
            Cursor.Current = Cursors.WaitCursor;
            try {
                Module.CalculateDistance();
            } finally {
                Cursor.Current = Cursors.Default;
            }
        }

        private void bmiCalculateSpeed_ItemClick(object sender, ItemClickEventArgs e) {
            Cursor.Current = Cursors.WaitCursor;
            try {
                Module.CalculateSpeed();
            } finally {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The reference is cleared before the button is released, so the DownChanged handler then
        /// sees no child and does not call RemoveChild again.
        /// </summary>
        private void ChildModuleRemoved(object sender, ModuleEventArgs e) {
            if (e.Module is ChartModule) {
                chart = null;
                bmiChart.Down = false;
            } else if (e.Module is MapModule) {
                map = null;
                bmiMap.Down = false;
            }
        }

        /// <summary>
        /// The built-in row menu is always suppressed; a right-click on a data row (handle 0 or
        /// more) focuses that row and opens mnuContext at the hit point converted to screen
        /// coordinates, while negative handles such as group or filter rows get no menu.
        /// </summary>
        private void grvData_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e) {
            if (e.MenuType == GridMenuType.Row) {
                e.Allow = false;
                GridView view = sender as GridView;
                GridHitInfo info = view.CalcHitInfo(e.Point);
                if (info.InRow && info.RowHandle >= 0) {
                    view.FocusedRowHandle = info.RowHandle;
                    mnuContext.ShowPopup(
                        grdData.PointToScreen(info.HitPoint));
                }
            }
        }

        /// <summary>
        /// With several rows selected the dialog opens with every value unset, so only fields the
        /// user fills in change; with one row it is prefilled from the focused point. The result is
        /// applied to all selected rows.
        /// </summary>
        private void bmiEdit_ItemClick(object sender, ItemClickEventArgs e) {
            EditorUpdateValues values = null;
            if (grvData.SelectedRowsCount > 1) {
                values = new EditorUpdateValues {
                    Absolute = true,
                    Increment = false,
                };
            } else {
                TrackPoint point = grvData.GetFocusedRow() as TrackPoint;
                values = new EditorUpdateValues {
                    Absolute = true,
                    Increment = false,
                    Elevation = point.RawElevation,
                    Distance = point.RawDistance,
                    Speed = point.RawSpeed,
                    Gradient = point.RawGradient,
                    HeartRate = point.HeartRate,
                    Cadence = point.Cadence,
                    Power = point.Power,
                    Temperature = point.Temperature
                };
            }
            // Point properties are changed directly, bypassing the grid's cell-edit path, so the
            // grid is refreshed, DataChanged is set here and open map and chart children are told
            // to refresh.
            using (EditorUpdateView f = new EditorUpdateView(values)) {
                if (f.ShowDialog(this) == DialogResult.OK) {
                    Cursor.Current = Cursors.WaitCursor;
                    try {
                        UpdateValues(f.Values);
                        grvData.RefreshData();
                        Module.DataChanged = true;
                        if (map != null) {
                            map.Refresh(RefreshReason.Activity);
                        }
                        if (chart != null) {
                            chart.Refresh(RefreshReason.Activity);
                        }
                    } finally {
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing for null values or an empty selection; handles that return no TrackPoint,
        /// such as group rows, are skipped.
        /// </summary>
        private void UpdateValues(EditorUpdateValues values) {
            if (values != null && grvData.SelectedRowsCount > 0) {
                int[] rows = grvData.GetSelectedRows();
                foreach (int i in rows) {
                    TrackPoint point = grvData.GetRow(i) as TrackPoint;
                    if (point != null) {
                        UpdatePoint(point, values);
                    }
                }
            }
        }

        /// <summary>
        /// In absolute mode each field with a value replaces the point's field; otherwise it is
        /// added as an offset. Fields left null are untouched in both modes, e.g. RawElevation 120
        /// with Elevation 5 gives 5 when absolute and 125 when relative. Increment is not read
        /// here.
        /// </summary>
        private void UpdatePoint(TrackPoint point, EditorUpdateValues values) {
            if (values.Absolute) {
                point.RawElevation = (values.Elevation != null) ?
                    Convert.ToDouble(values.Elevation) :
                    point.RawElevation;
                point.RawDistance = (values.Distance != null) ?
                    Convert.ToDouble(values.Distance) :
                    point.RawDistance;
                point.RawSpeed = (values.Speed != null) ?
                    Convert.ToDouble(values.Speed) :
                    point.RawSpeed;
                point.RawGradient = (values.Gradient != null) ?
                    Convert.ToDouble(values.Gradient) :
                    point.RawGradient;
                point.HeartRate = (values.HeartRate != null) ?
                    Convert.ToDouble(values.HeartRate) :
                    point.HeartRate;
                point.Cadence = (values.Cadence != null) ?
                    Convert.ToDouble(values.Cadence) :
                    point.Cadence;
                point.Power = (values.Power != null) ?
                    Convert.ToDouble(values.Power) :
                    point.Power;
                point.Temperature = (values.Temperature != null) ?
                    Convert.ToDouble(values.Temperature) :
                    point.Temperature;
            } else {
                point.RawElevation += (values.Elevation != null) ?
                    Convert.ToDouble(values.Elevation) :
                    0.0;
                point.RawDistance += (values.Distance != null) ?
                    Convert.ToDouble(values.Distance) :
                    0.0;
                point.RawSpeed += (values.Speed != null) ?
                    Convert.ToDouble(values.Speed) :
                    0.0;
                point.RawGradient += (values.Gradient != null) ?
                    Convert.ToDouble(values.Gradient) :
                    0.0;
                point.HeartRate += (values.HeartRate != null) ?
                    Convert.ToDouble(values.HeartRate) :
                    0.0;
                point.Cadence += (values.Cadence != null) ?
                    Convert.ToDouble(values.Cadence) :
                    0.0;
                point.Power += (values.Power != null) ?
                    Convert.ToDouble(values.Power) :
                    0.0;
                point.Temperature += (values.Temperature != null) ?
                    Convert.ToDouble(values.Temperature) :
                    0.0;
            }
        }

        protected override void OnClosing(CancelEventArgs e) {
            base.OnClosing(e);
            // Cancel is reset after the base call, so only the unsaved-changes prompt below
            // decides whether the window stays open.
            e.Cancel = false;
            // The prompt appears only while DataChanged is set, and any answer but Yes cancels
            // closing.
            if (Module.DataChanged && XtraMessageBox.Show(this,
                "Editor window contains changes that were not applied. Do you want to close window and discard unsaved changes?",
                Global.Strings["Warning"],
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes) {
                e.Cancel = true;
            }
        }

        private void bmiSetDistance_ItemClick(object sender, ItemClickEventArgs e) {
            // The input box is prefilled with the current total distance; the module receives a
            // value only when the user confirms with OK.
            double d = Module.Activity.Distance;
            if (Helpers.DistanceInputBox(
                "Track Distance", "Distance:", ref d) ==
                DialogResult.OK) {
                Module.SetDistance(d);
            }
        }

        private void bmiSetDistanceWeighted_ItemClick(object sender, ItemClickEventArgs e) {
            // Same input flow as Set Total Distance, but the confirmed value goes to the module's
            // weighted variant.
            double d = Module.Activity.Distance;
            if (Helpers.DistanceInputBox(
                "Track Distance (weighted)", "Distance:", ref d) ==
                DialogResult.OK) {
                Module.SetDistanceWeighted(d);
            }
        }

        protected override void Dispose(bool disposing) {
            // Disposes components registered with the container, such as the image collections and
            // context menu, before the base form cleans up.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the ribbon, status bar, grid and context menu and wires the handlers; the Map and
        /// Chart buttons are check buttons bound to DownChanged, the grid allows multi-select and
        /// sorts by No ascending, the raw-value columns edit through RepositoryItemUnitsEdit with
        /// two-decimal edit format, and derived columns are read-only.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditorView));
            this.rbcMain = new TomShane.Velratec.DocumentRibbon();
            this.imcSmall = new DevExpress.Utils.ImageCollection(this.components);
            this.bmiRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.bmiApplyChanges = new DevExpress.XtraBars.BarButtonItem();
            this.bmiMap = new DevExpress.XtraBars.BarButtonItem();
            this.bmiChart = new DevExpress.XtraBars.BarButtonItem();
            this.bmiDelete = new DevExpress.XtraBars.BarButtonItem();
            this.bmiEdit = new DevExpress.XtraBars.BarButtonItem();
            this.bmiSelection = new DevExpress.XtraBars.BarSubItem();
            this.bmiSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.bmiSelectSplit = new DevExpress.XtraBars.BarButtonItem();
            this.bmiNewActivity = new DevExpress.XtraBars.BarButtonItem();
            this.bmiNewSplit = new DevExpress.XtraBars.BarButtonItem();
            this.bmiCalculate = new DevExpress.XtraBars.BarSubItem();
            this.bmiCalculateDistance = new DevExpress.XtraBars.BarButtonItem();
            this.bmiCalculateSpeed = new DevExpress.XtraBars.BarButtonItem();
            this.bmiSetDistance = new DevExpress.XtraBars.BarButtonItem();
            this.bmiViews = new DevExpress.XtraBars.BarSubItem();
            this.bmiDeleteMerge = new DevExpress.XtraBars.BarButtonItem();
            this.imcLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.rbpEditor = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rbgData = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbgView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbgLayout = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.stbMain = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.pnlClient = new DevExpress.XtraEditors.PanelControl();
            this.grdData = new TomShane.Velratec.GridControlEx();
            this.grvData = new TomShane.Velratec.GridViewEx();
            this.colNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colElapsedTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSplit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLatitude = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLongitude = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRawElevation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repRawElevation = new TomShane.Velratec.RepositoryItemUnitsEdit();
            this.colRawDistance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repRawDistance = new TomShane.Velratec.RepositoryItemUnitsEdit();
            this.colRawSpeed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repRawSpeed = new TomShane.Velratec.RepositoryItemUnitsEdit();
            this.colRawGradient = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repRawGradient = new TomShane.Velratec.RepositoryItemUnitsEdit();
            this.colHeartRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repHeartRate = new TomShane.Velratec.RepositoryItemUnitsEdit();
            this.colCadence = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repCadence = new TomShane.Velratec.RepositoryItemUnitsEdit();
            this.colPower = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repPower = new TomShane.Velratec.RepositoryItemUnitsEdit();
            this.colTemperature = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repTemperature = new TomShane.Velratec.RepositoryItemUnitsEdit();
            this.colStop = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLength = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colElevation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDistance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSpeed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAscent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGradient = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBearing = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mnuContext = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bmiSetDistanceWeighted = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.rbcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlClient)).BeginInit();
            this.pnlClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repRawElevation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repRawDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repRawSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repRawGradient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repHeartRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCadence)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repPower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mnuContext)).BeginInit();
            this.SuspendLayout();
            // 
            // rbcMain
            // 
            this.rbcMain.ApplicationButtonText = null;
            this.rbcMain.AutoSizeItems = true;
            // 
            // 
            // 
            this.rbcMain.ExpandCollapseItem.Id = 0;
            this.rbcMain.ExpandCollapseItem.Name = "";
            this.rbcMain.Images = this.imcSmall;
            this.rbcMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.rbcMain.ExpandCollapseItem,
            this.bmiRefresh,
            this.bmiApplyChanges,
            this.bmiMap,
            this.bmiChart,
            this.bmiDelete,
            this.bmiEdit,
            this.bmiSelection,
            this.bmiSelectAll,
            this.bmiSelectSplit,
            this.bmiNewActivity,
            this.bmiNewSplit,
            this.bmiCalculate,
            this.bmiCalculateDistance,
            this.bmiCalculateSpeed,
            this.bmiViews,
            this.bmiSetDistance,
            this.bmiDeleteMerge,
            this.bmiSetDistanceWeighted});
            this.rbcMain.ItemsVertAlign = DevExpress.Utils.VertAlignment.Top;
            this.rbcMain.LargeImages = this.imcLarge;
            this.rbcMain.Location = new System.Drawing.Point(0, 0);
            this.rbcMain.MaxItemId = 25;
            this.rbcMain.Name = "rbcMain";
            this.rbcMain.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rbpEditor});
            this.rbcMain.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.rbcMain.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.rbcMain.ShowToolbarCustomizeItem = false;
            this.rbcMain.Size = new System.Drawing.Size(831, 144);
            this.rbcMain.StatusBar = this.stbMain;
            this.rbcMain.Toolbar.ShowCustomizeItem = false;
            this.rbcMain.TransparentEditors = true;
            // 
            // imcSmall
            // 
            this.imcSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcSmall.ImageStream")));
            this.imcSmall.Images.SetKeyName(0, "Refresh.png");
            this.imcSmall.Images.SetKeyName(1, "ApplyChanges.png");
            this.imcSmall.Images.SetKeyName(2, "ActivityChart.png");
            this.imcSmall.Images.SetKeyName(3, "ActivityMap.png");
            this.imcSmall.Images.SetKeyName(4, "ActivityNew.png");
            this.imcSmall.Images.SetKeyName(5, "Selection.png");
            this.imcSmall.Images.SetKeyName(6, "Calculate.png");
            this.imcSmall.Images.SetKeyName(7, "Delete.png");
            this.imcSmall.Images.SetKeyName(8, "Edit.png");
            this.imcSmall.Images.SetKeyName(9, "DeleteMerge.png");
            // 
            // bmiRefresh
            // 
            this.bmiRefresh.Caption = "Refresh";
            this.bmiRefresh.Id = 5;
            this.bmiRefresh.ImageIndex = 0;
            this.bmiRefresh.LargeImageIndex = 0;
            this.bmiRefresh.Name = "bmiRefresh";
            this.bmiRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiRefresh_ItemClick);
            // 
            // bmiApplyChanges
            // 
            this.bmiApplyChanges.Caption = "Apply Changes";
            this.bmiApplyChanges.Id = 6;
            this.bmiApplyChanges.ImageIndex = 1;
            this.bmiApplyChanges.LargeImageIndex = 1;
            this.bmiApplyChanges.Name = "bmiApplyChanges";
            this.bmiApplyChanges.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiApplyChanges_ItemClick);
            // 
            // bmiMap
            // 
            this.bmiMap.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiMap.Caption = "Map";
            this.bmiMap.Id = 7;
            this.bmiMap.ImageIndex = 3;
            this.bmiMap.LargeImageIndex = 3;
            this.bmiMap.Name = "bmiMap";
            this.bmiMap.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiMap_ItemClick);
            // 
            // bmiChart
            // 
            this.bmiChart.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiChart.Caption = "Chart";
            this.bmiChart.Id = 8;
            this.bmiChart.ImageIndex = 2;
            this.bmiChart.LargeImageIndex = 2;
            this.bmiChart.Name = "bmiChart";
            this.bmiChart.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiChart_DownChanged);
            // 
            // bmiDelete
            // 
            this.bmiDelete.Caption = "Delete";
            this.bmiDelete.Id = 9;
            this.bmiDelete.ImageIndex = 7;
            this.bmiDelete.LargeImageIndex = 7;
            this.bmiDelete.Name = "bmiDelete";
            this.bmiDelete.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bmiDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiDelete_ItemClick);
            // 
            // bmiEdit
            // 
            this.bmiEdit.Caption = "Edit";
            this.bmiEdit.Id = 11;
            this.bmiEdit.ImageIndex = 8;
            this.bmiEdit.LargeImageIndex = 8;
            this.bmiEdit.Name = "bmiEdit";
            this.bmiEdit.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bmiEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiEdit_ItemClick);
            // 
            // bmiSelection
            // 
            this.bmiSelection.Caption = "Selection";
            this.bmiSelection.Id = 13;
            this.bmiSelection.ImageIndex = 5;
            this.bmiSelection.LargeImageIndex = 5;
            this.bmiSelection.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiSelectSplit),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiNewActivity, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiNewSplit)});
            this.bmiSelection.Name = "bmiSelection";
            // 
            // bmiSelectAll
            // 
            this.bmiSelectAll.Caption = "Select All";
            this.bmiSelectAll.Id = 14;
            this.bmiSelectAll.Name = "bmiSelectAll";
            this.bmiSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiSelectAll_ItemClick);
            // 
            // bmiSelectSplit
            // 
            this.bmiSelectSplit.Caption = "Select Current Split";
            this.bmiSelectSplit.Id = 15;
            this.bmiSelectSplit.Name = "bmiSelectSplit";
            this.bmiSelectSplit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiSelectSplit_ItemClick);
            // 
            // bmiNewActivity
            // 
            this.bmiNewActivity.Caption = "Create New Activity";
            this.bmiNewActivity.Id = 16;
            this.bmiNewActivity.Name = "bmiNewActivity";
            this.bmiNewActivity.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiNewActivity_ItemClick);
            // 
            // bmiNewSplit
            // 
            this.bmiNewSplit.Caption = "Create New Split";
            this.bmiNewSplit.Id = 17;
            this.bmiNewSplit.Name = "bmiNewSplit";
            this.bmiNewSplit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiNewSplit_ItemClick);
            // 
            // bmiCalculate
            // 
            this.bmiCalculate.Caption = "Calculate";
            this.bmiCalculate.Id = 18;
            this.bmiCalculate.ImageIndex = 6;
            this.bmiCalculate.LargeImageIndex = 6;
            this.bmiCalculate.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiCalculateDistance),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiCalculateSpeed),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiSetDistance, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiSetDistanceWeighted)});
            this.bmiCalculate.Name = "bmiCalculate";
            // 
            // bmiCalculateDistance
            // 
            this.bmiCalculateDistance.Caption = "Distance";
            this.bmiCalculateDistance.Id = 19;
            this.bmiCalculateDistance.Name = "bmiCalculateDistance";
            this.bmiCalculateDistance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiCalculateDistance_ItemClick);
            // 
            // bmiCalculateSpeed
            // 
            this.bmiCalculateSpeed.Caption = "Speed";
            this.bmiCalculateSpeed.Id = 20;
            this.bmiCalculateSpeed.Name = "bmiCalculateSpeed";
            this.bmiCalculateSpeed.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiCalculateSpeed_ItemClick);
            // 
            // bmiSetDistance
            // 
            this.bmiSetDistance.Caption = "Set Total Distance...";
            this.bmiSetDistance.Id = 22;
            this.bmiSetDistance.Name = "bmiSetDistance";
            this.bmiSetDistance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiSetDistance_ItemClick);
            // 
            // bmiViews
            // 
            this.bmiViews.Id = 21;
            this.bmiViews.Name = "bmiViews";
            // 
            // bmiDeleteMerge
            // 
            this.bmiDeleteMerge.Caption = "Cut and Merge";
            this.bmiDeleteMerge.Id = 23;
            this.bmiDeleteMerge.ImageIndex = 9;
            this.bmiDeleteMerge.LargeImageIndex = 9;
            this.bmiDeleteMerge.Name = "bmiDeleteMerge";
            this.bmiDeleteMerge.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiDeleteMerge_ItemClick);
            // 
            // imcLarge
            // 
            this.imcLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.imcLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcLarge.ImageStream")));
            this.imcLarge.Images.SetKeyName(0, "Refresh_.png");
            this.imcLarge.Images.SetKeyName(1, "ApplyChanges_.png");
            this.imcLarge.Images.SetKeyName(2, "ActivityChart_.png");
            this.imcLarge.Images.SetKeyName(3, "ActivityMap_.png");
            this.imcLarge.Images.SetKeyName(4, "ActivityNew_.png");
            this.imcLarge.Images.SetKeyName(5, "Selection_.png");
            this.imcLarge.Images.SetKeyName(6, "Calculate_.png");
            this.imcLarge.Images.SetKeyName(7, "Delete_.png");
            this.imcLarge.Images.SetKeyName(8, "Edit_.png");
            this.imcLarge.Images.SetKeyName(9, "DeleteMerge_.png");
            // 
            // rbpEditor
            // 
            this.rbpEditor.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbgData,
            this.rbgView,
            this.rbgLayout});
            this.rbpEditor.MergeOrder = 64;
            this.rbpEditor.Name = "rbpEditor";
            this.rbpEditor.Text = "Editor";
            // 
            // rbgData
            // 
            this.rbgData.ItemLinks.Add(this.bmiApplyChanges);
            this.rbgData.ItemLinks.Add(this.bmiEdit, true);
            this.rbgData.ItemLinks.Add(this.bmiDelete);
            this.rbgData.ItemLinks.Add(this.bmiDeleteMerge, true);
            this.rbgData.ItemLinks.Add(this.bmiCalculate, true);
            this.rbgData.ItemLinks.Add(this.bmiSelection);
            this.rbgData.Name = "rbgData";
            this.rbgData.ShowCaptionButton = false;
            this.rbgData.Text = "Data";
            // 
            // rbgView
            // 
            this.rbgView.ItemLinks.Add(this.bmiViews, true);
            this.rbgView.ItemLinks.Add(this.bmiRefresh, true);
            this.rbgView.Name = "rbgView";
            this.rbgView.ShowCaptionButton = false;
            this.rbgView.Text = "View";
            // 
            // rbgLayout
            // 
            this.rbgLayout.ItemLinks.Add(this.bmiMap);
            this.rbgLayout.ItemLinks.Add(this.bmiChart);
            this.rbgLayout.Name = "rbgLayout";
            this.rbgLayout.ShowCaptionButton = false;
            this.rbgLayout.Text = "Layout";
            // 
            // stbMain
            // 
            this.stbMain.Location = new System.Drawing.Point(0, 464);
            this.stbMain.Name = "stbMain";
            this.stbMain.Ribbon = this.rbcMain;
            this.stbMain.Size = new System.Drawing.Size(831, 31);
            // 
            // pnlClient
            // 
            this.pnlClient.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlClient.Appearance.Options.UseBackColor = true;
            this.pnlClient.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlClient.Controls.Add(this.grdData);
            this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClient.Location = new System.Drawing.Point(0, 144);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Padding = new System.Windows.Forms.Padding(1);
            this.pnlClient.Size = new System.Drawing.Size(831, 320);
            this.pnlClient.TabIndex = 11;
            // 
            // grdData
            // 
            this.grdData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdData.Location = new System.Drawing.Point(1, 1);
            this.grdData.MainView = this.grvData;
            this.grdData.MenuManager = this.rbcMain;
            this.grdData.Name = "grdData";
            this.grdData.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repRawDistance,
            this.repRawElevation,
            this.repRawSpeed,
            this.repRawGradient,
            this.repHeartRate,
            this.repCadence,
            this.repPower,
            this.repTemperature});
            this.grdData.Size = new System.Drawing.Size(829, 318);
            this.grdData.TabIndex = 0;
            this.grdData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvData});
            // 
            // grvData
            // 
            this.grvData.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grvData.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNo,
            this.colTime,
            this.colElapsedTime,
            this.colDuration,
            this.colSplit,
            this.colLatitude,
            this.colLongitude,
            this.colRawElevation,
            this.colRawDistance,
            this.colRawSpeed,
            this.colRawGradient,
            this.colHeartRate,
            this.colCadence,
            this.colPower,
            this.colTemperature,
            this.colStop,
            this.colLength,
            this.colElevation,
            this.colDistance,
            this.colSpeed,
            this.colAscent,
            this.colGradient,
            this.colBearing});
            this.grvData.GridControl = this.grdData;
            this.grvData.Name = "grvData";
            this.grvData.OptionsBehavior.AllowIncrementalSearch = true;
            this.grvData.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.grvData.OptionsLayout.LayoutVersion = "1";
            this.grvData.OptionsMenu.EnableFooterMenu = false;
            this.grvData.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.grvData.OptionsSelection.EnableAppearanceHideSelection = false;
            this.grvData.OptionsSelection.MultiSelect = true;
            this.grvData.OptionsView.EnableAppearanceEvenRow = true;
            this.grvData.OptionsView.ShowAutoFilterRow = true;
            this.grvData.OptionsView.ShowDetailButtons = false;
            this.grvData.OptionsView.ShowFooter = true;
            this.grvData.OptionsView.ShowGroupPanel = false;
            this.grvData.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.grvData.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.grvData.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colNo, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.grvData.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.grvData_CustomDrawCell);
            this.grvData.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.grvData_PopupMenuShowing);
            this.grvData.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.grvData_SelectionChanged);
            this.grvData.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grvData_FocusedRowChanged);
            this.grvData.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.grvData_CellValueChanged);
            // 
            // colNo
            // 
            this.colNo.FieldName = "No";
            this.colNo.Name = "colNo";
            this.colNo.OptionsColumn.AllowEdit = false;
            this.colNo.OptionsColumn.ReadOnly = true;
            this.colNo.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count)});
            this.colNo.Visible = true;
            this.colNo.VisibleIndex = 0;
            // 
            // colTime
            // 
            this.colTime.Caption = "Time";
            this.colTime.FieldName = "Time.TimeOfDay";
            this.colTime.Name = "colTime";
            this.colTime.OptionsColumn.AllowEdit = false;
            this.colTime.OptionsColumn.ReadOnly = true;
            // 
            // colElapsedTime
            // 
            this.colElapsedTime.AppearanceCell.Options.UseTextOptions = true;
            this.colElapsedTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colElapsedTime.FieldName = "ElapsedTime";
            this.colElapsedTime.Name = "colElapsedTime";
            this.colElapsedTime.OptionsColumn.AllowEdit = false;
            this.colElapsedTime.OptionsColumn.ReadOnly = true;
            this.colElapsedTime.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Max)});
            this.colElapsedTime.Visible = true;
            this.colElapsedTime.VisibleIndex = 1;
            // 
            // colDuration
            // 
            this.colDuration.Caption = "Duration";
            this.colDuration.FieldName = "Duration.TotalSeconds";
            this.colDuration.Name = "colDuration";
            this.colDuration.OptionsColumn.AllowEdit = false;
            this.colDuration.OptionsColumn.ReadOnly = true;
            this.colDuration.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum)});
            this.colDuration.Visible = true;
            this.colDuration.VisibleIndex = 2;
            // 
            // colSplit
            // 
            this.colSplit.FieldName = "Split";
            this.colSplit.Name = "colSplit";
            this.colSplit.OptionsColumn.AllowEdit = false;
            this.colSplit.OptionsColumn.ReadOnly = true;
            this.colSplit.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Max)});
            this.colSplit.Visible = true;
            this.colSplit.VisibleIndex = 12;
            // 
            // colLatitude
            // 
            this.colLatitude.FieldName = "Latitude";
            this.colLatitude.Name = "colLatitude";
            this.colLatitude.OptionsColumn.AllowEdit = false;
            this.colLatitude.OptionsColumn.ReadOnly = true;
            // 
            // colLongitude
            // 
            this.colLongitude.FieldName = "Longitude";
            this.colLongitude.Name = "colLongitude";
            this.colLongitude.OptionsColumn.AllowEdit = false;
            this.colLongitude.OptionsColumn.ReadOnly = true;
            // 
            // colRawElevation
            // 
            this.colRawElevation.ColumnEdit = this.repRawElevation;
            this.colRawElevation.FieldName = "RawElevation";
            this.colRawElevation.Name = "colRawElevation";
            this.colRawElevation.Visible = true;
            this.colRawElevation.VisibleIndex = 4;
            // 
            // repRawElevation
            // 
            this.repRawElevation.AutoHeight = false;
            this.repRawElevation.EditFormat.FormatString = "{0:N2}";
            this.repRawElevation.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repRawElevation.FormatterType = TomShane.Velratec.FormatterType.Elevation;
            this.repRawElevation.Name = "repRawElevation";
            this.repRawElevation.UseBaseUnits = false;
            // 
            // colRawDistance
            // 
            this.colRawDistance.ColumnEdit = this.repRawDistance;
            this.colRawDistance.FieldName = "RawDistance";
            this.colRawDistance.Name = "colRawDistance";
            this.colRawDistance.Visible = true;
            this.colRawDistance.VisibleIndex = 5;
            // 
            // repRawDistance
            // 
            this.repRawDistance.AutoHeight = false;
            this.repRawDistance.EditFormat.FormatString = "{0:N2}";
            this.repRawDistance.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repRawDistance.FormatterType = TomShane.Velratec.FormatterType.Distance;
            this.repRawDistance.Name = "repRawDistance";
            this.repRawDistance.UseBaseUnits = false;
            // 
            // colRawSpeed
            // 
            this.colRawSpeed.ColumnEdit = this.repRawSpeed;
            this.colRawSpeed.FieldName = "RawSpeed";
            this.colRawSpeed.Name = "colRawSpeed";
            this.colRawSpeed.Visible = true;
            this.colRawSpeed.VisibleIndex = 6;
            // 
            // repRawSpeed
            // 
            this.repRawSpeed.AutoHeight = false;
            this.repRawSpeed.EditFormat.FormatString = "{0:N2}";
            this.repRawSpeed.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repRawSpeed.FormatterType = TomShane.Velratec.FormatterType.Speed;
            this.repRawSpeed.Name = "repRawSpeed";
            this.repRawSpeed.UseBaseUnits = false;
            // 
            // colRawGradient
            // 
            this.colRawGradient.ColumnEdit = this.repRawGradient;
            this.colRawGradient.FieldName = "RawGradient";
            this.colRawGradient.Name = "colRawGradient";
            this.colRawGradient.Visible = true;
            this.colRawGradient.VisibleIndex = 7;
            // 
            // repRawGradient
            // 
            this.repRawGradient.AutoHeight = false;
            this.repRawGradient.EditFormat.FormatString = "{0:N2}";
            this.repRawGradient.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repRawGradient.FormatterType = TomShane.Velratec.FormatterType.Gradient;
            this.repRawGradient.Name = "repRawGradient";
            this.repRawGradient.UseBaseUnits = false;
            // 
            // colHeartRate
            // 
            this.colHeartRate.ColumnEdit = this.repHeartRate;
            this.colHeartRate.FieldName = "HeartRate";
            this.colHeartRate.Name = "colHeartRate";
            this.colHeartRate.Visible = true;
            this.colHeartRate.VisibleIndex = 8;
            // 
            // repHeartRate
            // 
            this.repHeartRate.AutoHeight = false;
            this.repHeartRate.EditFormat.FormatString = "{0:N2}";
            this.repHeartRate.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repHeartRate.FormatterType = TomShane.Velratec.FormatterType.HeartRate;
            this.repHeartRate.Name = "repHeartRate";
            this.repHeartRate.UseBaseUnits = false;
            // 
            // colCadence
            // 
            this.colCadence.ColumnEdit = this.repCadence;
            this.colCadence.FieldName = "Cadence";
            this.colCadence.Name = "colCadence";
            this.colCadence.Visible = true;
            this.colCadence.VisibleIndex = 9;
            // 
            // repCadence
            // 
            this.repCadence.AutoHeight = false;
            this.repCadence.EditFormat.FormatString = "{0:N2}";
            this.repCadence.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repCadence.FormatterType = TomShane.Velratec.FormatterType.Cadence;
            this.repCadence.Name = "repCadence";
            this.repCadence.UseBaseUnits = false;
            // 
            // colPower
            // 
            this.colPower.ColumnEdit = this.repPower;
            this.colPower.FieldName = "Power";
            this.colPower.Name = "colPower";
            this.colPower.Visible = true;
            this.colPower.VisibleIndex = 10;
            // 
            // repPower
            // 
            this.repPower.AutoHeight = false;
            this.repPower.EditFormat.FormatString = "{0:N2}";
            this.repPower.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repPower.FormatterType = TomShane.Velratec.FormatterType.Power;
            this.repPower.Name = "repPower";
            this.repPower.UseBaseUnits = false;
            // 
            // colTemperature
            // 
            this.colTemperature.ColumnEdit = this.repTemperature;
            this.colTemperature.FieldName = "Temperature";
            this.colTemperature.Name = "colTemperature";
            this.colTemperature.Visible = true;
            this.colTemperature.VisibleIndex = 11;
            // 
            // repTemperature
            // 
            this.repTemperature.AutoHeight = false;
            this.repTemperature.EditFormat.FormatString = "{0:N2}";
            this.repTemperature.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repTemperature.FormatterType = TomShane.Velratec.FormatterType.Temperature;
            this.repTemperature.Name = "repTemperature";
            this.repTemperature.UseBaseUnits = false;
            // 
            // colStop
            // 
            this.colStop.FieldName = "Stop";
            this.colStop.Name = "colStop";
            this.colStop.OptionsColumn.AllowEdit = false;
            this.colStop.OptionsColumn.ReadOnly = true;
            this.colStop.Visible = true;
            this.colStop.VisibleIndex = 13;
            // 
            // colLength
            // 
            this.colLength.FieldName = "Length";
            this.colLength.Name = "colLength";
            this.colLength.OptionsColumn.AllowEdit = false;
            this.colLength.OptionsColumn.ReadOnly = true;
            this.colLength.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum)});
            this.colLength.Visible = true;
            this.colLength.VisibleIndex = 3;
            // 
            // colElevation
            // 
            this.colElevation.FieldName = "Elevation";
            this.colElevation.Name = "colElevation";
            this.colElevation.OptionsColumn.AllowEdit = false;
            this.colElevation.OptionsColumn.ReadOnly = true;
            // 
            // colDistance
            // 
            this.colDistance.FieldName = "Distance";
            this.colDistance.Name = "colDistance";
            this.colDistance.OptionsColumn.AllowEdit = false;
            this.colDistance.OptionsColumn.ReadOnly = true;
            // 
            // colSpeed
            // 
            this.colSpeed.FieldName = "Speed";
            this.colSpeed.Name = "colSpeed";
            this.colSpeed.OptionsColumn.AllowEdit = false;
            this.colSpeed.OptionsColumn.ReadOnly = true;
            // 
            // colAscent
            // 
            this.colAscent.FieldName = "Ascent";
            this.colAscent.Name = "colAscent";
            this.colAscent.OptionsColumn.AllowEdit = false;
            this.colAscent.OptionsColumn.ReadOnly = true;
            // 
            // colGradient
            // 
            this.colGradient.FieldName = "Gradient";
            this.colGradient.Name = "colGradient";
            this.colGradient.OptionsColumn.AllowEdit = false;
            this.colGradient.OptionsColumn.ReadOnly = true;
            // 
            // colBearing
            // 
            this.colBearing.FieldName = "Bearing";
            this.colBearing.Name = "colBearing";
            this.colBearing.OptionsColumn.AllowEdit = false;
            this.colBearing.OptionsColumn.ReadOnly = true;
            // 
            // mnuContext
            // 
            this.mnuContext.ItemLinks.Add(this.bmiEdit, true);
            this.mnuContext.ItemLinks.Add(this.bmiDelete);
            this.mnuContext.ItemLinks.Add(this.bmiDeleteMerge, true);
            this.mnuContext.ItemLinks.Add(this.bmiCalculate, true);
            this.mnuContext.ItemLinks.Add(this.bmiSelection);
            this.mnuContext.ItemLinks.Add(this.bmiApplyChanges, true);
            this.mnuContext.MenuCaption = "Track Point";
            this.mnuContext.Name = "mnuContext";
            this.mnuContext.Ribbon = this.rbcMain;
            this.mnuContext.ShowCaption = true;
            // 
            // bmiSetDistanceWeighted
            // 
            this.bmiSetDistanceWeighted.Caption = "Set Total Distance (weighted)...";
            this.bmiSetDistanceWeighted.Id = 24;
            this.bmiSetDistanceWeighted.Name = "bmiSetDistanceWeighted";
            this.bmiSetDistanceWeighted.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiSetDistanceWeighted_ItemClick);
            // 
            // EditorView
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(831, 495);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.stbMain);
            this.Controls.Add(this.rbcMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EditorView";
            this.Ribbon = this.rbcMain;
            this.StatusBar = this.stbMain;
            this.Text = "Editor";
            ((System.ComponentModel.ISupportInitialize)(this.rbcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlClient)).EndInit();
            this.pnlClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repRawElevation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repRawDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repRawSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repRawGradient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repHeartRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCadence)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mnuContext)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
