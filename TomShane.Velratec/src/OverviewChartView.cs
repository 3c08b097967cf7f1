/*
 * Puts a ribbon-driven bar chart on screen and keeps its settings in step with an
 * OverviewChartModule. Each ribbon editor, toggle and filter combo has a change handler that
 * copies its value into the module. The module is also called to set up the chart and to refresh
 * it. The view itself draws the switch states onto the chart, formats Y-axis and bar labels, and
 * fills the status-bar totals using a formatter picked by the current quantity. Settings are
 * restored from and saved to Context.Options, and instant mode is switched off around bulk edits
 * so that the module receives values one by one without acting in between.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Linq;
using DevExpress.Utils.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraScheduler;
using DevExpress.Utils;
using DevExpress.Xpo;
using TomShane.Velratec.Model;
using System.Linq.Expressions;
using System.Reflection;
using DevExpress.XtraGrid.Columns;
using DevExpress.Xpo.DB;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraVerticalGrid;
using ICSharpCode.SharpZipLib.Zip;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using System.Diagnostics;
using DevExpress.Charts.Native;
using DevExpress.XtraCharts.Native;
using TomShane.Velratec.Core;
using TomShane.Velratec.Weather;
using System.Xml.Linq;

namespace TomShane.Velratec {
    internal partial class OverviewChartView : DocumentView
    {
        /// <summary>
        /// Hides the base Module property with a typed view of it; the as-cast yields null when the
        /// attached module is not an OverviewChartModule, which is why the filter display handlers
        /// test for null.
        /// </summary>
        new public OverviewChartModule Module
        {
            get { return base.Module as OverviewChartModule; }
        }

        /// <summary>
        /// Exposes the chart control to outside code; SetupSwitches and UpdateTotals also reach the
        /// chart through this property.
        /// </summary>
        public DevExpress.XtraCharts.ChartControl Chart {
            get { return chartMain; }
        }

        /// <summary>
        /// Gives outside code direct access to the ribbon's start-date editor.
        /// </summary>
        public DevExpress.XtraBars.BarEditItem DateFromEdit
        {
            get { return bmiDateFrom; }
        }

        /// <summary>
        /// Gives outside code direct access to the ribbon's end-date editor.
        /// </summary>
        public DevExpress.XtraBars.BarEditItem DateToEdit
        {
            get { return bmiDateTo; }
        }

        /// <summary>
        /// Region records loaded from the shared session to fill the region filter combo. The view
        /// owns this collection and disposes it, then sets it to null; SetupRegions tests for that
        /// null.
        /// </summary>
        XPCollection<ActivityRegion> regions = new XPCollection<ActivityRegion>(Context.Session);

        /// <summary>
        /// Builds the designer controls, then wires all five filter combos to the same two
        /// handlers. Those handlers tell the combos apart by comparing the sender.
        /// </summary>
        public OverviewChartView() {

            InitializeComponent();

            // Adds the overview page to the ribbon's default category.
            this.rbcOverview.DefaultCategory.Pages.Add(this.rbpOverview);

            this.txtRegions.CustomDisplayText += new CustomDisplayTextEventHandler(FilterCustomDisplayText);
            this.txtRegions.EditValueChanged += new EventHandler(FilterEditValueChanged);
            this.txtCategories.CustomDisplayText += new CustomDisplayTextEventHandler(FilterCustomDisplayText);
            this.txtCategories.EditValueChanged += new EventHandler(FilterEditValueChanged);
            this.txtEvents.CustomDisplayText += new CustomDisplayTextEventHandler(FilterCustomDisplayText);
            this.txtEvents.EditValueChanged += new EventHandler(FilterEditValueChanged);
            this.txtFeeling.CustomDisplayText += new CustomDisplayTextEventHandler(FilterCustomDisplayText);
            this.txtFeeling.EditValueChanged += new EventHandler(FilterEditValueChanged);
            this.txtConditions.CustomDisplayText += new CustomDisplayTextEventHandler(FilterCustomDisplayText);
            this.txtConditions.EditValueChanged += new EventHandler(FilterEditValueChanged);

        }

        /// <summary>
        /// Releases the region collection before the designer components and then calls the base
        /// class. Nulling the field makes any later SetupRegions call do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            if (disposing && (regions != null))
            {
                regions.Dispose();
                regions = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills every caption from the Strings table; the editor and label keys are looked up with
        /// an extra ":" argument, while button and check captions are not.
        /// </summary>
        public override void OnLocalizeStrings() {
            base.OnLocalizeStrings();

            this.Text = Strings["View.Title"];

            this.rbpOverview.Text = Strings["RibbonPage.Overview"];
            this.rbgFilter.Text = Strings["RibbonGroup.Filter"];
            this.rbgData.Text = Strings["RibbonGroup.Data"];
            this.rbgView.Text = Strings["RibbonGroup.View"];

            this.bmiApplyFilter.Caption = Strings["Button.ApplyFilter"];
            this.bmiPeriod.Caption = Strings["Edit.Period", ":"];
            this.bmiDateFrom.Caption = Strings["Edit.DateFrom", ":"];
            this.bmiDateTo.Caption = Strings["Edit.DateTo", ":"];
            this.bmiFilterOptions.Caption = Strings["Button.FilterOptions"];
            this.lblCategories.Text = Strings["Label.Categories", ":"];
            this.lblConditions.Text = Strings["Label.Conditions", ":"];
            this.lblEvents.Text = Strings["Label.Events", ":"];
            this.lblRegions.Text = Strings["Label.Regions", ":"];
            this.lblFeeling.Text = Strings["Label.Feeling", ":"];
            this.btnClearFilter.Text = Strings["Button.ClearFilter"];
            this.bmiInterval.Caption = Strings["Edit.Interval", ":"];
            this.bmiFunction.Caption = Strings["Edit.Function", ":"];
            this.bmiQuantity.Caption = Strings["Edit.Quantity", ":"];
            this.bmiAllProjects.Caption = Strings["Check.AllProjects"];
            this.bmiInstantMode.Caption = Strings["Check.InstantMode"];
            this.bmiEmptyIntervals.Caption = Strings["Check.EmptyIntervals"];
            this.bmiAdjustRanges.Caption = Strings["Check.AdjustRanges"];
            this.bmiTrendLine.Caption = Strings["Check.TrendLine"];
            this.bmiGridLines.Caption = Strings["Check.GridLines"];
            this.bmiAxisValues.Caption = Strings["Check.AxisValues"];
            this.bmiBarLabels.Caption = Strings["Check.BarLabels"];
            this.bmiRefresh.Caption = Strings["Button.Refresh"];
        }

        /// <summary>
        /// Restores the last-used settings into the ribbon editors. Any key with no stored value
        /// falls back to the module's current value or a fixed default; for example, GridLines,
        /// AxisValues and BarLabels fall back to true, and AdjustRanges and TrendLine to false.
        /// </summary>
        protected override void OnLoadOptions()
        {
            base.OnLoadOptions();

            bool b = Module.InstantMode;
            // Setting each EditValue or Checked below fires that editor's change handler, which
            // writes into the module; instant mode stays off until every value is in place.
            Module.InstantMode = false;

            this.bmiPeriod.EditValue = (OverviewPeriod)Context.Options["OverviewView.Period", true].ToInt((int)Module.Period);
            this.bmiDateFrom.EditValue = Context.Options["OverviewView.DateFrom", true].ToDateTime(Module.DateFrom);
            this.bmiDateTo.EditValue = Context.Options["OverviewView.DateTo", true].ToDateTime(Module.DateTo);

            this.txtRegions.EditValue = Context.Options["OverviewView.Regions", true].Value;
            this.txtCategories.EditValue = Context.Options["OverviewView.Categories", true].Value;
            this.txtEvents.EditValue = Context.Options["OverviewView.Events", true].Value;
            this.txtFeeling.EditValue = Context.Options["OverviewView.Feeling", true].Value;
            this.txtConditions.EditValue = Context.Options["OverviewView.Conditions", true].Value;

            this.bmiInterval.EditValue = (OverviewInterval)Context.Options["OverviewView.Interval", true].ToInt((int)Module.Interval);
            this.bmiFunction.EditValue = (OverviewFunction)Context.Options["OverviewView.Function", true].ToInt((int)Module.Function);
            this.bmiQuantity.EditValue = (OverviewQuantity)Context.Options["OverviewView.Quantity", true].ToInt((int)Module.Quantity);

            this.bmiAllProjects.Checked = Context.Options["OverviewView.AllProjects", true].ToBool(Module.AllProjects);
            this.bmiEmptyIntervals.Checked = Context.Options["OverviewView.EmptyIntervals", true].ToBool(Module.EmptyIntervals);
            // AdjustRanges and TrendLine are check-style buttons, so their state is held in Down
            // rather than Checked.
            this.bmiAdjustRanges.Down = Context.Options["OverviewView.AdjustRanges", true].ToBool(false);
            this.bmiTrendLine.Down = Context.Options["OverviewView.TrendLine", true].ToBool(false);
            this.bmiGridLines.Checked = Context.Options["OverviewView.GridLines", true].ToBool(true);
            this.bmiAxisValues.Checked = Context.Options["OverviewView.AxisValues", true].ToBool(true);
            this.bmiBarLabels.Checked = Context.Options["OverviewView.BarLabels", true].ToBool(true);

            Module.InstantMode = true;

            // The filter combos have just received their stored values, so the bold marker on the
            // filter button is recomputed from them.
            UpdateFilterFont();
        }

        /// <summary>
        /// Writes each editor's current value under its OverviewView key and then commits the whole
        /// set. The (int) unboxing casts need non-null enum values in the period, interval,
        /// function and quantity editors.
        /// </summary>
        protected override void OnSaveOptions()
        {
            base.OnSaveOptions();

            Context.Options["OverviewView.ApplyFilter", true].Value = bmiApplyFilter.Checked;

            Context.Options["OverviewView.Period", true].Value = (int)bmiPeriod.EditValue;
            Context.Options["OverviewView.DateFrom", true].Value = bmiDateFrom.EditValue;
            Context.Options["OverviewView.DateTo", true].Value = bmiDateTo.EditValue;

            Context.Options["OverviewView.Regions", true].Value = txtRegions.EditValue;
            Context.Options["OverviewView.Categories", true].Value = txtCategories.EditValue;
            Context.Options["OverviewView.Events", true].Value = txtEvents.EditValue;
            Context.Options["OverviewView.Feeling", true].Value = txtFeeling.EditValue;
            Context.Options["OverviewView.Conditions", true].Value = txtConditions.EditValue;

            Context.Options["OverviewView.Interval", true].Value = (int)bmiInterval.EditValue;
            Context.Options["OverviewView.Function", true].Value = (int)bmiFunction.EditValue;
            Context.Options["OverviewView.Quantity", true].Value = (int)bmiQuantity.EditValue;

            Context.Options["OverviewView.AllProjects", true].Value = bmiAllProjects.Checked;
            Context.Options["OverviewView.InstantMode", true].Value = bmiInstantMode.Checked;
            Context.Options["OverviewView.EmptyIntervals", true].Value = bmiEmptyIntervals.Checked;
            Context.Options["OverviewView.AdjustRanges", true].Value = bmiAdjustRanges.Down;
            Context.Options["OverviewView.TrendLine", true].Value = bmiTrendLine.Down;
            Context.Options["OverviewView.GridLines", true].Value = bmiGridLines.Checked;
            Context.Options["OverviewView.AxisValues", true].Value = bmiAxisValues.Checked;
            Context.Options["OverviewView.BarLabels", true].Value = bmiBarLabels.Checked;

            Context.Options.SaveChanges();
        }

        /// <summary>
        /// Runs once the form loads and the module is attached. The chart is prepared first, then
        /// the custom-draw hooks are attached, and finally every view toggle is applied once to the
        /// chart.
        /// </summary>
        private void OverviewForm_Load(object sender, EventArgs e)
        {
            Module.SetupChart();
            this.chartMain.CustomDrawAxisLabel += this.chartMain_CustomDrawAxisLabel;
            this.chartMain.CustomDrawSeriesPoint += this.chartMain_CustomDrawSeriesPoint;
            SetupSwitches(null, null);
        }

        /// <summary>
        /// Binds each lookup and checked combo to its list of choices. Instant mode is off while
        /// this happens and is put back to its earlier value afterwards through SetInstantMode.
        /// </summary>
        protected override void OnSetupEditors()
        {
            base.OnSetupEditors();

            bool b = Module.InstantMode;
            Module.InstantMode = false;

            SetupRegions();
            Helpers.SetupLookupEdit(ref this.txtCategories, typeof(ActivityCategory));
            Helpers.SetupLookupEdit(ref this.txtEvents, typeof(ActivityEvent));
            Helpers.SetupLookupEdit(ref this.txtConditions, typeof(ActivityConditions));
            Helpers.SetupLookupEdit(ref this.txtFeeling, typeof(ActivityFeeling));

            // The ribbon lookups get the width of the bar item that hosts them.
            Helpers.SetupLookupEdit(ref this.repInterval, typeof(OverviewInterval), this.bmiInterval.Width);
            Helpers.SetupLookupEdit(ref this.repFunction, typeof(OverviewFunction), this.bmiFunction.Width);
            Helpers.SetupLookupEdit(ref this.repPeriod, typeof(OverviewPeriod), this.bmiPeriod.Width);

            this.Module.SetInstantMode(b);
        }

        /// <summary>
        /// Rebuilds the quantity lookup's list for the function now selected. It does nothing while
        /// no function is chosen.
        /// </summary>
        public void RefreshValueEditor()
        {
            if (this.bmiFunction.EditValue != null)
                Helpers.SetupOverviewLookupEdit(ref this.repValue, this.bmiQuantity.Width, (OverviewFunction)this.bmiFunction.EditValue);
        }

        /// <summary>
        /// Re-reads the regions from the session and binds them to the region combo, with Id as the
        /// key and Name as the text.
        /// </summary>
        public void SetupRegions()
        {
            if (this.regions != null)
            {
                this.regions.Reload();
                Helpers.SetupLookupEdit(ref this.txtRegions, this.regions, "Id", "Name");
            }
        }

        /// <summary>
        /// Asks the module to refresh as a self-initiated refresh.
        /// </summary>
        private void bmiUpdate_ItemClick(object sender, ItemClickEventArgs e)
        {
            Module.Refresh(RefreshReason.SelfRefresh);
        }

        /// <summary>
        /// The null test keeps a cleared lookup from being unboxed into the enum.
        /// </summary>
        private void bmiInterval_EditValueChanged(object sender, EventArgs e)
        {
            if (this.bmiInterval.EditValue != null)
                this.Module.Interval = (OverviewInterval)this.bmiInterval.EditValue;
        }

        /// <summary>
        /// Changing the function can change which quantities are offered, so the quantity list is
        /// rebuilt first. If the current quantity no longer has a row in the rebuilt list, it falls
        /// back to Distance. That assignment fires the quantity handler before the function itself
        /// reaches the module.
        /// </summary>
        private void bmiFunction_EditValueChanged(object sender, EventArgs e)
        {
            RefreshValueEditor();
            if (((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit)this.repValue).GetDataSourceRowByKeyValue(this.bmiQuantity.EditValue) == null)
                this.bmiQuantity.EditValue = OverviewQuantity.Distance;

            if (this.bmiFunction.EditValue != null && this.bmiQuantity.EditValue != null)
                this.Module.Function = (OverviewFunction)this.bmiFunction.EditValue;
        }

        /// <summary>
        /// Passes the chosen quantity to the module and skips null values.
        /// </summary>
        private void bmiValue_EditValueChanged(object sender, EventArgs e)
        {
            if (this.bmiQuantity.EditValue != null)
                this.Module.Quantity = (OverviewQuantity)this.bmiQuantity.EditValue;
        }

        /// <summary>
        /// Forwards the hidden apply-filter check to the module.
        /// </summary>
        private void bmiFilter_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            this.Module.ApplyFilter = this.bmiApplyFilter.Checked;
        }

        /// <summary>
        /// Unboxes the editor value directly as DateTime; the date editors do not accept null
        /// input.
        /// </summary>
        private void bmiDateFrom_EditValueChanged(object sender, EventArgs e)
        {
            this.Module.DateFrom = (DateTime)this.bmiDateFrom.EditValue;
        }

        /// <summary>
        /// Same as the start date, but for the end of the range.
        /// </summary>
        private void bmiDateTo_EditValueChanged(object sender, EventArgs e)
        {
            this.Module.DateTo = (DateTime)this.bmiDateTo.EditValue;
        }

        /// <summary>
        /// Forwards the empty-intervals toggle to the module.
        /// </summary>
        private void bmiEmptyIntervals_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            this.Module.EmptyIntervals = this.bmiEmptyIntervals.Checked;
        }

        #region Chart calculation and formatting

        /// <summary>
        /// Chooses a value formatter by quantity, with average and non-average variants sharing one
        /// formatter. TrainingScore uses a formatter with zero decimals. Any quantity not listed
        /// gets null, and string.Format then formats with the current culture.
        /// </summary>
        private IFormatProvider GetFormatProvider(OverviewQuantity quantity)
        {
            IFormatProvider provider = null;

            switch (quantity)
            {
                case OverviewQuantity.AscentGradient:
                case OverviewQuantity.DescentGradient:
                case OverviewQuantity.AverageAscentGradient:
                case OverviewQuantity.AverageDescentGradient:
                    provider = new GradientFormatter(true);
                    break;

                case OverviewQuantity.Cadence:
                case OverviewQuantity.AverageCadence:
                    provider = new CadenceFormatter(true);
                    break;

                case OverviewQuantity.HeartRate:
                case OverviewQuantity.AverageHeartRate:
                    provider = new HeartRateFormatter(true);
                    break;

                case OverviewQuantity.Speed:
                case OverviewQuantity.MovingSpeed:
                case OverviewQuantity.AverageSpeed:
                case OverviewQuantity.AverageMovingSpeed:
                    provider = new SpeedFormatter(true);
                    break;

                case OverviewQuantity.Power:
                case OverviewQuantity.AveragePower:
                    provider = new PowerFormatter(true);
                    break;

                case OverviewQuantity.Temperature:
                case OverviewQuantity.AverageTemperature:
                    provider = new TemperatureFormatter(true);
                    break;

                case OverviewQuantity.Distance:
                    provider = new DistanceFormatter(true);
                    break;

                case OverviewQuantity.ElevationGain:
                case OverviewQuantity.ElevationLoss:
                    provider = new ElevationFormatter(true);
                    break;

                case OverviewQuantity.EnergyBurned:
                    provider = new EnergyFormatter(true);
                    break;

                case OverviewQuantity.TrainingScore:
                    provider = new SimpleFormater(0);
                    break;

                case OverviewQuantity.Time:
                case OverviewQuantity.MovingTime:
                    provider = new TimeFormatter();
                    break;
            }

            return provider;
        }

        #endregion

        #region Chart rendering

        /// <summary>
        /// Rewrites only the Y-axis labels so they show the current quantity's units and format;
        /// X-axis labels keep the chart's own text.
        /// </summary>
        private void chartMain_CustomDrawAxisLabel(object sender, CustomDrawAxisLabelEventArgs e)
        {
            if (e.Item.Axis == ((XYDiagram)this.chartMain.Diagram).AxisY)
                e.Item.Text = string.Format(GetFormatProvider(Module.Quantity), "{0}", e.Item.AxisValue);
        }

        /// <summary>
        /// Formats every bar label from the point's first value with the same formatter as the Y
        /// axis, so bars and axis agree.
        /// </summary>
        private void chartMain_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            e.LabelText = string.Format(GetFormatProvider(Module.Quantity), "{0}", e.SeriesPoint.Values[0]);
        }

        /// <summary>
        /// Forwards the hidden instant-mode check to the module.
        /// </summary>
        private void bmiInstantMode_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            Module.InstantMode = bmiInstantMode.Checked;
        }


        #endregion

        /// <summary>
        /// Serves as the shared handler for all view toggles and is also called once on load.
        /// Because it reads every toggle's state on each call, the order of clicks has no effect.
        /// Series[0] is the single designer series; Indicators[0] is the dashed regression line it
        /// carries.
        /// </summary>
        private void SetupSwitches(object sender, ItemClickEventArgs e)
        {
            ChartControl chart = this.Chart;
            XYDiagram diagram = chart.Diagram as XYDiagram;
            Series series = chart.Series[0];
            if (series != null)
            {
                series.LabelsVisibility = this.bmiBarLabels.Checked ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
                ((BarSeriesView)series.View).Indicators[0].Visible = this.bmiTrendLine.Down;
            }
            // The grid-line toggle drives the X and Y grid lines together with Y-axis interlacing.
            // The axis-values toggle shows or hides the whole Y axis, its tick marks and its
            // labels.
            if (diagram != null)
            {
                // X-axis settings.
                diagram.AxisX.GridLines.Visible = diagram.AxisY.GridLines.Visible = this.bmiGridLines.Checked;
                // Y-axis settings.
                diagram.AxisY.Interlaced = diagram.AxisY.GridLines.Visible = this.bmiGridLines.Checked;
                diagram.AxisY.Visible = diagram.AxisY.Tickmarks.Visible = diagram.AxisY.Label.Visible = this.bmiAxisValues.Checked;
                // When AdjustRanges is down, the Y range is no longer forced to include zero, so
                // it can fit around the data.
                diagram.AxisY.Range.AlwaysShowZeroLevel = !this.bmiAdjustRanges.Down;
            }
        }

        #region Filter methods

        /// <summary>
        /// Shows a summary word instead of the list of checked names. The Module null test covers
        /// display requests made before a matching module is attached.
        /// </summary>
        private void FilterCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (this.Module != null)
            {
                if (sender == this.txtRegions)
                    e.DisplayText = GetFilterText(this.Module.RegionsList, this.txtRegions.Properties.Items);
                else if (sender == this.txtCategories)
                    e.DisplayText = GetFilterText(this.Module.CategoriesList, this.txtCategories.Properties.Items);
                else if (sender == this.txtEvents)
                    e.DisplayText = GetFilterText(this.Module.EventsList, this.txtEvents.Properties.Items);
                else if (sender == this.txtFeeling)
                    e.DisplayText = GetFilterText(this.Module.FeelingList, this.txtFeeling.Properties.Items);
                else if (sender == this.txtConditions)
                    e.DisplayText = GetFilterText(this.Module.ConditionsList, this.txtConditions.Properties.Items);
            }
        }

        /// <summary>
        /// A checked combo holds its selection as a single string, and the module receives that
        /// string for the filter that changed. Afterwards the filter button's font is recomputed.
        /// </summary>
        private void FilterEditValueChanged(object sender, EventArgs e)
        {
            if (sender == this.txtRegions)
                this.Module.Regions = (string)this.txtRegions.EditValue;
            else if (sender == this.txtCategories)
                this.Module.Categories = (string)this.txtCategories.EditValue;
            else if (sender == this.txtEvents)
                this.Module.Events = (string)this.txtEvents.EditValue;
            else if (sender == this.txtFeeling)
                this.Module.Feeling = (string)this.txtFeeling.EditValue;
            else if (sender == this.txtConditions)
                this.Module.Conditions = (string)this.txtConditions.EditValue;

            UpdateFilterFont();
        }

        /// <summary>
        /// A filter counts as active only when some items are picked but not all. For example, with
        /// 5 items, 0 or 5 picked means no filter and 3 picked means filtered.
        /// </summary>
        private bool IsFiltered(List<int> list, CheckedListBoxItemCollection items)
        {
            return list.Count != 0 && list.Count != items.Count;
        }

        /// <summary>
        /// Makes the filter-options button bold when at least one of the five filters is active.
        /// </summary>
        private void UpdateFilterFont()
        {
            if (this.Module != null)
            {
                bool filtered = IsFiltered(this.Module.RegionsList, this.txtRegions.Properties.Items) ||
                                IsFiltered(this.Module.CategoriesList, this.txtCategories.Properties.Items) ||
                                IsFiltered(this.Module.EventsList, this.txtEvents.Properties.Items) ||
                                IsFiltered(this.Module.FeelingList, this.txtFeeling.Properties.Items) ||
                                IsFiltered(this.Module.ConditionsList, this.txtConditions.Properties.Items);

                SetFilterFont(filtered);
            }
        }

        /// <summary>
        /// Follows the same rule as IsFiltered: an empty list or a list with every item gives
        /// "(All)", and anything in between gives "(Filtered)".
        /// </summary>
        private string GetFilterText(List<int> list, CheckedListBoxItemCollection items)
        {
            string text = "(Filtered)";

            if (list.Count == 0 || list.Count == items.Count)
                text = "(All)";

            return text;
        }

        /// <summary>
        /// Unchecks every item in all five combos while instant mode is off, then restores instant
        /// mode.
        /// </summary>
        private void btnClearFilter_Click(object sender, EventArgs e)
        {
            bool instantMode = Module.InstantMode;
            Module.InstantMode = false;

            this.txtRegions.RefreshEditValue();
            this.txtCategories.RefreshEditValue();
            this.txtEvents.RefreshEditValue();
            this.txtConditions.RefreshEditValue();
            foreach (CheckedListBoxItem item in this.txtRegions.Properties.Items)
                item.CheckState = CheckState.Unchecked;
            this.txtRegions.RefreshEditValue();
            foreach (CheckedListBoxItem item in this.txtCategories.Properties.Items)
                item.CheckState = CheckState.Unchecked;
            this.txtCategories.RefreshEditValue();
            foreach (CheckedListBoxItem item in this.txtEvents.Properties.Items)
                item.CheckState = CheckState.Unchecked;
            this.txtEvents.RefreshEditValue();
            foreach (CheckedListBoxItem item in this.txtFeeling.Properties.Items)
                item.CheckState = CheckState.Unchecked;
            this.txtFeeling.RefreshEditValue();
            foreach (CheckedListBoxItem item in this.txtConditions.Properties.Items)
                item.CheckState = CheckState.Unchecked;
            this.txtConditions.RefreshEditValue();

            Module.InstantMode = instantMode;
        }

        /// <summary>
        /// Forwards the all-projects toggle to the module.
        /// </summary>
        private void bmiAllProjects_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            this.Module.AllProjects = this.bmiAllProjects.Checked;
        }

        #endregion

        /// <summary>
        /// Passes the chosen period to the module by unboxing the lookup value directly.
        /// </summary>
        private void bmiPeriod_EditValueChanged(object sender, EventArgs e)
        {
            this.Module.Period = (OverviewPeriod)this.bmiPeriod.EditValue;
        }

        /// <summary>
        /// The bold font is assigned to all four appearance states every time; UseFont alone
        /// decides whether it shows, so unfiltered leaves the default font.
        /// </summary>
        private void SetFilterFont(bool filtered)
        {
            this.bmiFilterOptions.ItemAppearance.Hovered.Font = this.bmiFilterOptions.ItemAppearance.Pressed.Font = this.bmiFilterOptions.ItemAppearance.Disabled.Font = this.bmiFilterOptions.ItemAppearance.Normal.Font = Helpers.BoldFont;
            this.bmiFilterOptions.ItemAppearance.Hovered.Options.UseFont = this.bmiFilterOptions.ItemAppearance.Pressed.Options.UseFont = this.bmiFilterOptions.ItemAppearance.Disabled.Options.UseFont = this.bmiFilterOptions.ItemAppearance.Normal.Options.UseFont = filtered;
        }

        /// <summary>
        /// Recomputes the status-bar figures from the list bound to the chart's first series. When
        /// the source is null or empty, all four figures are hidden.
        /// </summary>
        public void UpdateTotals() {

            var filtered = (List<OverviewData>)this.Chart.Series[0].DataSource;

            Boolean b = (filtered != null && filtered.Count > 0);

            if (b) {

                var provider = GetFormatProvider(Module.Quantity);

                // Total and Average are shown only for the Total function; Minimum and Maximum are
                // shown for every function. Null entries are skipped. For values 10, 20 and 30
                // this gives Total 60, Average 20, Minimum 10 and Maximum 30.
                if (Module.Function == OverviewFunction.Total) {
                    this.bsiTotal.Caption = string.Format(provider, "{0}: {1}", Strings["Text.Total"], filtered.Where(x => x != null).Sum(x => x.Value));
                    this.bsiAverage.Caption = string.Format(provider, "{0}: {1}", Strings["Text.Average"], filtered.Where(x => x != null).Average(x => x.Value));
                    this.bsiTotal.Visibility = this.bsiAverage.Visibility = BarItemVisibility.Always;
                }
                else
                    this.bsiTotal.Visibility = this.bsiAverage.Visibility = BarItemVisibility.Never;

                this.bsiMinimum.Caption = string.Format(provider, "{0}: {1}", Strings["Text.Minimum"], filtered.Where(x => x != null).Min(x => x.Value));
                this.bsiMaximum.Caption = string.Format(provider, "{0}: {1}", Strings["Text.Maximum"], filtered.Where(x => x != null).Max(x => x.Value));
                this.bsiMinimum.Visibility = this.bsiMaximum.Visibility = BarItemVisibility.Always;
            }
            else
            {
                this.bsiTotal.Visibility = this.bsiAverage.Visibility = this.bsiMinimum.Visibility = this.bsiMaximum.Visibility = BarItemVisibility.Never;
            }
        }
    }
}
