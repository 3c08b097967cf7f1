/*
 * Drives a health-records document view: a chart of one chosen measurement sits above a read-only,
 * multi-select grid of records, and ribbon buttons steer both. Choices made here go to the
 * HealthModule: the chart-data menu sets Module.HealthData, the period menu sets
 * Module.HealthFilter, and the trend button sets Module.TrendLine. The view itself only toggles
 * chart styling and runs the record dialogs. Toggle states and the filter are persisted in
 * Context.Options under "HealthView.*" keys, restored in OnLoadOptions and written back in
 * OnSaveOptions. Every change to records is followed by a module refresh or SetupSeries and by
 * Context.Options.UpdateHealthReferences().
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Charts.Native;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    internal partial class HealthView : DocumentView
    {
        #region Properties

        public HealthModule Module
        {
            // Uses an "as" cast, so this is null when the base module is not a HealthModule; the
            // handlers below dereference it without checking.
            get { return (base.Module as HealthModule); }
        }

        public DevExpress.XtraGrid.GridControl Grid
        {
            // Exposes the designer-created grid control; inside the view, record access goes
            // through its grvData view.
            get { return grdData; }
        }

        public ChartControl Chart
        {
            // Exposes the designer-created chart, which holds two line series that the handlers
            // below address by index 0 and 1.
            get { return chart; }
        }

        #endregion
        #region Construction


        /// <summary>
        /// Initializes a new instance of the <see cref="HealthView"/> class.
        /// </summary>
        public HealthView()
        {
            this.InitializeComponent();

            // Adds the health page to the ribbon's default category.
            rbcMain.DefaultCategory.Pages.Add(rbpHealth);    
        }

        #endregion
        #region Event Handling

        protected override void OnLoadOptions()
        {
            base.OnLoadOptions();

            // Each ToBool default applies only when no value is stored. These buttons are wired to
            // DownChanged, so assigning Down runs their handlers whenever the stored value differs
            // from the designer's initial state, bringing the chart in line.
            bmiAdjustRanges.Down = Context.Options["HealthView.AdjustRanges", true].ToBool(true);
            // The trend line default comes from the module's current TrendLine setting rather than
            // a constant.
            bmiTrendLine.Down = Context.Options["HealthView.TrendLine", true].ToBool(Module.TrendLine);
            bmiGridLines.Down = Context.Options["HealthView.GridLines", true].ToBool(true);
            bmiChartPoints.Down = Context.Options["HealthView.ChartPoints", true].ToBool(true);
            bmiChartLabels.Down = Context.Options["HealthView.ChartLabels", true].ToBool(false);

            // The filter is stored as an int and cast back to HealthFilter, mirroring the (int)
            // cast in OnSaveOptions.
            Module.HealthFilter = (HealthFilter)Context.Options["HealthView.Filter", true].ToInt(2);
            // Routes through the same path as a menu click, so button states, the Filter caption
            // and Module.HealthFilter all end up consistent; an unrecognised stored value becomes
            // HealthFilter.All via GetFilterItem.
            ClickFilterItem(GetFilterItem(Module.HealthFilter));
        }

        protected override void OnSaveOptions()
        {
            base.OnSaveOptions();
 
            // Writes the same keys that OnLoadOptions reads; renaming a key on one side only would
            // lose the stored setting.
            Context.Options["HealthView.AdjustRanges", true].Value = bmiAdjustRanges.Down;
            Context.Options["HealthView.TrendLine", true].Value = bmiTrendLine.Down;
            Context.Options["HealthView.GridLines", true].Value = bmiGridLines.Down;
            Context.Options["HealthView.ChartPoints", true].Value = bmiChartPoints.Down;
            Context.Options["HealthView.ChartLabels", true].Value = bmiChartLabels.Down;
            Context.Options["HealthView.Filter", true].Value = (int)Module.HealthFilter;
            // Commits the values assigned above; without this call they stay pending in
            // Context.Options.
            Context.Options.SaveChanges();
        }

        protected override void OnLoadLayout()
        {
            base.OnLoadLayout();
            // Hands the grid view and the bmiViews submenu to ViewManager under the
            // "HealthView.Grid" key.
            ViewManager.SetupViews("HealthView.Grid", bmiViews, grvData, null);
        }

        protected override void OnSaveLayout()
        {
            // Adds nothing beyond the base behaviour.
            base.OnSaveLayout();
        }

        #endregion
        #region Implementation

        public override void OnLocalizeStrings()
        {
            base.OnLocalizeStrings();

            Text = Strings["View.Title"];
            rbpHealth.Text = Strings["RibbonPage.Health"];
            rbgRecord.Text = Strings["RibbonGroup.Record"];
            rbgView.Text = Strings["RibbonGroup.View"];
            bmiNew.Caption = Strings["Button.New"];
            bmiEdit.Caption = Strings["Button.Edit"];
            bmiDelete.Caption = Strings["Button.Delete"];
            bmiRefresh.Caption = Strings["Button.Refresh"];
            bmiTrendLine.Caption = Strings["Button.TrendLine"];
            bmiAdjustRanges.Caption = Strings["Button.AdjustRanges"];
            bmiChartLabels.Caption = Strings["Button.ChartLabels"];
            bmiChartPoints.Caption = Strings["Button.ChartPoints"];
            bmiGridLines.Caption = Strings["Button.GridLines"];

            bmiChart.Caption = Strings["Button.Chart"];
            bmiChartBloodPressure.Caption = Strings["MenuItem.ChartBloodPressure"];
            bmiChartBodyFat.Caption = Strings["MenuItem.ChartBodyFat"];
            bmiChartBodyWater.Caption = Strings["MenuItem.ChartBodyWater"];
            bmiChartBoneMass.Caption = Strings["MenuItem.ChartBoneMass"];
            bmiChartHeartRate.Caption = Strings["MenuItem.ChartHeartRate"];
            bmiChartMetabolicAge.Caption = Strings["MenuItem.ChartMetabolicAge"];
            bmiChartMetabolism.Caption = Strings["MenuItem.ChartMetabolism"];
            bmiChartMuscleMass.Caption = Strings["MenuItem.ChartMuscleMass"];
            bmiChartPhysiqueRating.Caption = Strings["MenuItem.ChartPhysiqueRating"];
            bmiChartSkinFold.Caption = Strings["MenuItem.ChartSkinFold"];
            bmiChartSleep.Caption = Strings["MenuItem.ChartSleep"];
            bmiChartVisceralFat.Caption = Strings["MenuItem.ChartVisceralFat"];
            bmiChartWeight.Caption = Strings["MenuItem.ChartWeight"];
            bmiChartBodyMassIndex.Caption = Strings["MenuItem.ChartBodyMassIndex"];

            bmiImport.Caption = Strings["Button.Import"];
            bmiImportFile.Caption = Strings["MenuItem.ImportFile"];

            // ClickFilterItem also overwrites this caption with the selected period's caption, so
            // whichever of the two runs last decides what the Filter button shows.
            bmiFilter.Caption = Strings["Button.Filter"];
            bmiFilterAll.Caption = Strings["MenuItem.FilterAll"];
            bmiFilterMonth.Caption = Strings["MenuItem.FilterMonth"];
            bmiFilterSixMonths.Caption = Strings["MenuItem.FilterSixMonths"];
            bmiFilterThreeMonths.Caption = Strings["MenuItem.FilterThreeMonths"];
            bmiFilterWeek.Caption = Strings["MenuItem.FilterWeek"];
            bmiFilterYear.Caption = Strings["MenuItem.FilterYear"];

            mnuContext.MenuCaption = Strings["Menu.Context"];
            mnuImport.MenuCaption = Strings["Menu.Import"];
            bmiFilter.MenuCaption = Strings["Menu.Filter"];
            bmiChart.MenuCaption = Strings["Menu.Chart"];
        }

        protected override void OnSetupEditors()
        {
            base.OnSetupEditors();

            // These column formats match the providers returned by GetFormatProvider for the same
            // measurement, so grid cells and chart labels show the same units and precision;
            // change both places together.
            colWeight.DisplayFormat.Format = new WeightFormatter(true);
            colRestingHeartRate.DisplayFormat.Format = new HeartRateFormatter(true);
            colMaximumHeartRate.DisplayFormat.Format = new HeartRateFormatter(true);
            colSystolicPressure.DisplayFormat.Format = new SimpleFormater(0, " mmHg");
            colDiastolicPressure.DisplayFormat.Format = new SimpleFormater(0, " mmHg");
            colBasalMetabolicRate.DisplayFormat.Format = new EnergyFormatter(true);
            colActiveMetabolicRate.DisplayFormat.Format = new EnergyFormatter(true);
            colMuscleMass.DisplayFormat.Format = new WeightFormatter(true);
            colBoneMass.DisplayFormat.Format = new WeightFormatter(true);
            colBodyWater.DisplayFormat.Format = new SimpleFormater(1, "%");
            colSkinFold.DisplayFormat.Format = new SimpleFormater(0, " mm");
            colBodyFatMass.DisplayFormat.Format = new WeightFormatter(true);
            colBodyFatRatio.DisplayFormat.Format = new SimpleFormater(1, "%");
            colVisceralFatMass.DisplayFormat.Format = new WeightFormatter(true);
            colVisceralFatRatio.DisplayFormat.Format = new SimpleFormater(1, "%");
            colVisceralRating.DisplayFormat.Format = new SimpleFormater(0, "");
            colBodyMassIndex.DisplayFormat.Format = new SimpleFormater(1, "");
            colPhysiqueRating.DisplayFormat.Format = new SimpleFormater(0, "");
            colMetabolicAge.DisplayFormat.Format = new SimpleFormater(0, " yr");
            colActualAge.DisplayFormat.Format = new SimpleFormater(0, " yr");
            colSleep.DisplayFormat.Format = new SimpleFormater(1, " hr");

            // Sets the initial enabled state of Edit and Delete for the grid's current focus and
            // selection.
            SyncControls();
        }

        /// <summary>
        /// Shared by bmiImport and its dropdown entry bmiImportFile. Cancelling the dialog changes
        /// nothing.
        /// </summary>
        private void bmiImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenFileDialog dlgFile = new OpenFileDialog();

            dlgFile.DefaultExt = "fit";
            dlgFile.Filter = "Weight FIT Files (*.fit)|*.fit|All Files (*.*)|*.*";

            if (dlgFile.ShowDialog(this) == DialogResult.OK)
            {
                HealthImportView view = new HealthImportView(dlgFile.FileName);

                // The module is refreshed only after Run returns, so the chart and grid pick up
                // whatever the import view added.
                view.Run(this);
                Module.Refresh(RefreshReason.SelfRefresh);
                Context.Options.UpdateHealthReferences();
            }
        }

        private void bmiChart_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Makes the chart submenu behave as a radio group: every linked item is released
            // before the clicked one is pressed. This relies on every link being a BarButtonItem.
            foreach (BarButtonItemLink link in bmiChart.ItemLinks)
                (link.Item as BarButtonItem).Down = false;

            (e.Item as BarButtonItem).Down = true;

            // An item with no branch here stays pressed but leaves Module.HealthData unchanged.
            if (e.Item == bmiChartWeight)
            {
                Module.HealthData = HealthData.Weight;
            }
            else if (e.Item == bmiChartBodyMassIndex)
            {
                Module.HealthData = HealthData.BodyMassIndex;
            }
            else if (e.Item == bmiChartHeartRate)
            {
                Module.HealthData = HealthData.HeartRate;
            }
            else if (e.Item == bmiChartBloodPressure)
            {
                Module.HealthData = HealthData.BloodPressure;
            }
            else if (e.Item == bmiChartMetabolism)
            {
                Module.HealthData = HealthData.Metabolism;
            }
            else if (e.Item == bmiChartMuscleMass)
            {
                Module.HealthData = HealthData.MuscleMass;
            }
            else if (e.Item == bmiChartBoneMass)
            {
                Module.HealthData = HealthData.BoneMass;
            }
            else if (e.Item == bmiChartBodyWater)
            {
                Module.HealthData = HealthData.BodyWater;
            }
            else if (e.Item == bmiChartSkinFold)
            {
                Module.HealthData = HealthData.SkinFold;
            }
            else if (e.Item == bmiChartBodyFat)
            {
                Module.HealthData = HealthData.BodyFat;
            }
            else if (e.Item == bmiChartVisceralFat)
            {
                Module.HealthData = HealthData.VisceralFat;
            }
            else if (e.Item == bmiChartPhysiqueRating)
            {
                Module.HealthData = HealthData.PhysiqueRating;
            }
            else if (e.Item == bmiChartMetabolicAge)
            {
                Module.HealthData = HealthData.MetabolicAge;
            }
            else if (e.Item == bmiChartSleep)
            {
                Module.HealthData = HealthData.Sleep;
            }
        }

        private void chart_CustomDrawAxisLabel(object sender, CustomDrawAxisLabelEventArgs e)
        {
            // Only value-axis labels are reformatted; the X axis keeps the chart's own date-time
            // labels.
            if (e.Item.Axis is AxisY)
                e.Item.Text = String.Format(GetFormatProvider(Module.HealthData), "{0}", e.Item.AxisValue);
        }

        private void bmiFilter_ItemClick(object sender, ItemClickEventArgs e)
        {
            ClickFilterItem(e.Item as BarButtonItem);
        }

        /// <summary>
        /// Shared by menu clicks and OnLoadOptions. Uses the same release-all-then-press pattern as
        /// the chart menu, and copies the item's caption onto the Filter button so the ribbon shows
        /// the active period. The item must not be null; GetFilterItem never returns null.
        /// </summary>
        private void ClickFilterItem(BarButtonItem item)
        {
            foreach (BarButtonItemLink link in bmiFilter.ItemLinks)
                (link.Item as BarButtonItem).Down = false;

            item.Down = true;
            bmiFilter.Caption = item.Caption;
         
            if (item == bmiFilterAll)
            {
                Module.HealthFilter = HealthFilter.All;
            }
            else if (item == bmiFilterWeek)
            {
                Module.HealthFilter = HealthFilter.Week;
            }
            else if (item == bmiFilterMonth)
            {
                Module.HealthFilter = HealthFilter.Month;
            }
            else if (item == bmiFilterThreeMonths)
            {
                Module.HealthFilter = HealthFilter.ThreeMonths;
            }
            else if (item == bmiFilterSixMonths)
            {
                Module.HealthFilter = HealthFilter.SixMonths;
            }
            else if (item == bmiFilterYear)
            {
                Module.HealthFilter = HealthFilter.Year;
            }
        }

        private BarButtonItem GetFilterItem(HealthFilter filter)
        {
            // Any value without an explicit branch, including HealthFilter.All and out-of-range
            // ints read from options, maps to bmiFilterAll.
            if (filter == HealthFilter.Year)
                return bmiFilterYear;
            else if (filter == HealthFilter.Month)
                return bmiFilterMonth;
            else if (filter == HealthFilter.ThreeMonths)
                return bmiFilterThreeMonths;
            else if (filter == HealthFilter.SixMonths)
                return bmiFilterSixMonths;
            else if (filter == HealthFilter.Week)
                return bmiFilterWeek;
            else
                return bmiFilterAll;
        }

        private void bmiRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            Module.Refresh(RefreshReason.SelfRefresh);
        }

        private void bmiTrendLine_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Reads Down after it has changed, because this handler is wired to DownChanged rather
            // than ItemClick.
            Module.TrendLine = bmiTrendLine.Down;
        }

        private void bmiAdjustRanges_ItemClick(object sender, ItemClickEventArgs e)
        {
            (chart.Diagram as XYDiagram).AxisY.Range.AlwaysShowZeroLevel = !bmiAdjustRanges.Down;
        }

        private void chart_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            // Formats only the first value of each point, using the same provider as the Y-axis
            // labels.
            e.LabelText = String.Format(GetFormatProvider(Module.HealthData),
                "{0}", e.SeriesPoint.Values[0]);
        }

        private IFormatProvider GetFormatProvider(HealthData value)
        {
            // Stays null for any HealthData value without a case; String.Format then falls back to
            // the current culture's default formatting.
            IFormatProvider result = null;

            switch (value)
            {
                case (HealthData.Weight):
                    result = new WeightFormatter(true);
                    break;
                case (HealthData.BodyMassIndex):
                    result = new SimpleFormater(1, "");
                    break;
                case (HealthData.HeartRate):
                    result = new HeartRateFormatter(true);
                    break;
                // Both blood pressure series share this single provider, since it depends only on
                // the measurement kind.
                case (HealthData.BloodPressure):
                    result = new SimpleFormater(0, " mmHg");
                    break;
                case (HealthData.Metabolism):
                    result = new EnergyFormatter(true);
                    break;
                case (HealthData.MuscleMass):
                    result = new WeightFormatter(true);
                    break;
                case (HealthData.BoneMass):
                    result = new WeightFormatter(true);
                    break;
                case (HealthData.BodyWater):
                    result = new SimpleFormater(1, "%");
                    break;
                case (HealthData.SkinFold):
                    result = new SimpleFormater(0, " mm");
                    break;
                case (HealthData.BodyFat):
                    result = new SimpleFormater(1, "%");
                    break;
                case (HealthData.PhysiqueRating):
                    result = new SimpleFormater(0, "");
                    break;
                case (HealthData.MetabolicAge):
                    result = new SimpleFormater(0, " yr");
                    break;
                case (HealthData.Sleep):
                    result = new SimpleFormater(1, " hr");
                    break;
                case (HealthData.VisceralFat):
                    // Visceral fat is shown as a one-decimal percentage when the module reports
                    // mass data available, otherwise as a plain integer rating.
                    if (Module.IsVisceralFatMassAvailable)
                        result = new SimpleFormater(1, "%");
                    else
                        result = new SimpleFormater(0, "");
                    break;
            }

            return result;
        }

        private void bmiChartLabels_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Applies the setting to both designer series so a two-series chart such as blood
            // pressure stays uniform.
            Chart.Series[0].LabelsVisibility = (bmiChartLabels.Down ? DefaultBoolean.True : DefaultBoolean.False);
            Chart.Series[1].LabelsVisibility = (bmiChartLabels.Down ? DefaultBoolean.True : DefaultBoolean.False);
        }

        private void bmiChartPoints_ItemClick(object sender, ItemClickEventArgs e)
        {
            ((Chart.Series[0].View) as LineSeriesView).MarkerVisibility =
                (bmiChartPoints.Down ? DefaultBoolean.True : DefaultBoolean.False);
            ((Chart.Series[1].View) as LineSeriesView).MarkerVisibility =
                (bmiChartPoints.Down ? DefaultBoolean.True : DefaultBoolean.False);
        }

        private void bmiGridLines_ItemClick(object sender, ItemClickEventArgs e)
        {
            (Chart.Diagram as XYDiagram).AxisY.GridLines.Visible = bmiGridLines.Down;
            (Chart.Diagram as XYDiagram).AxisY.Interlaced = bmiGridLines.Down;
        }

        private void EditRecord()
        {
            // Null when nothing is focused or the focused row is not a HealthRecord, such as a
            // group row; in that case nothing happens.
            HealthRecord current = grvData.GetFocusedRow() as HealthRecord;
            
            if (current != null)
            {
                using (HealthRecordView editor = new HealthRecordView(current))
                {
                    if (editor.ShowDialog(this) == DialogResult.OK)
                    {
                        // Only the current measurement's series is rebuilt; no full Refresh is
                        // run, so the record set is not reloaded.
                        Module.SetupSeries(Module.HealthData);
                        Context.Options.UpdateHealthReferences();
                    }
                }
            }
        }

        private void bmiEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditRecord();
        }

        private void bmiNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Passing null asks the editor for a new record.
            using (HealthRecordView editor = new HealthRecordView(null)) 
            {
                if (editor.ShowDialog(this) == DialogResult.OK) 
                {
                    // The editor's record lives in a nested unit of work; GetParentObject fetches
                    // its counterpart in the parent session, which is the object the module and
                    // grid work with.
                    HealthRecord record = (editor.Record.Session as DevExpress.Xpo.NestedUnitOfWork).GetParentObject<HealthRecord>(editor.Record);

                    record.TriggerObjectChanged();

                    // A full refresh, unlike EditRecord, so the new record is loaded into the grid
                    // as well as the chart.
                    Module.Refresh(RefreshReason.SelfRefresh);
                    Context.Options.UpdateHealthReferences();
                }
            }
        }

        private void grvData_DoubleClick(object sender, EventArgs e)
        {
            // Casts the plain EventArgs to MouseEventArgs to get the click position and button.
            GridHitInfo info = grvData.CalcHitInfo((e as MouseEventArgs).Location);

            // Non-negative handles are data rows; group rows have negative handles and are
            // ignored, as are right and middle double-clicks.
            if (info.InRow && (info.RowHandle >= 0) && ((e as MouseEventArgs).Button == MouseButtons.Left))
            {
                EditRecord();
            }
        }

        private void bmiDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (XtraMessageBox.Show(this, "Are you sure you want to delete selected records?",
                "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Rows are collected first and deleted afterwards, so removals do not shift the
                // handles that are still to be read.
                int[] selectedRows = grvData.GetSelectedRows();
                List<HealthRecord> deleteQueue = new List<HealthRecord>();

                foreach (int i in selectedRows)
                {
                    HealthRecord row = grvData.GetRow(i) as HealthRecord;

                    // Skips handles that do not resolve to a HealthRecord, such as selected group
                    // rows.
                    if (row != null)
                        deleteQueue.Add(row);
                }

                foreach (HealthRecord record in deleteQueue)
                    record.Delete();

                Module.SetupSeries(Module.HealthData);
                Context.Options.UpdateHealthReferences();
            }
        }

        private void grvData_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Row)
            {
                // Suppresses the grid's built-in row menu; other menu types, such as column
                // headers, keep their defaults.
                e.Allow = false;

                GridView view = (sender as GridView);
                GridHitInfo info = view.CalcHitInfo(e.Point);       

                if (info.InRow && (info.RowHandle >= 0))
                {
                    // Focuses the right-clicked row before showing the menu, so Edit and Delete
                    // act on that row.
                    view.FocusedRowHandle = info.RowHandle;
                    // The hit point is in grid coordinates and is converted to screen coordinates
                    // for the popup.
                    mnuContext.ShowPopup(grdData.PointToScreen(info.HitPoint));
                }
            }
        }

        private void grvData_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            SyncControls();
        }

        private void SyncControls()
        {
            // Edit needs a focused record and exactly one selected row; Delete needs only a
            // focused record. For example, with three rows selected Edit is disabled while Delete
            // stays enabled and removes all three.
            HealthRecord current = grvData.GetFocusedRow() as HealthRecord;
            bool single = (grvData.SelectedRowsCount == 1);

            bmiEdit.Enabled = (current != null ? single : false);
            bmiDelete.Enabled = (current != null);
        }

        #endregion
    }
}
