/*
 * Shows the activities of a ChartModule in a DevExpress chart with their list below, and turns the
 * ribbon's edits and the mouse into settings and selections on the module. OnSetupEditors fills
 * the ribbon edits, OnLoadOptions loads their saved values and OnSaveOptions writes them back
 * under the same keys; each edit's change handler copies its value into the module. The mouse
 * handlers share three fields: dragStart holds the argument where a left-button drag began,
 * cursorX holds the x of the cursor line drawn by chtMain_Paint, and selectionStrip holds the
 * strip DrawSelection put on the argument axis. Arguments are distances or elapsed seconds, as the
 * preset's Argument chooses, and ArgumentOf and PointAt convert between track points and
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraCharts;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    /// <summary>
    /// The chart of the activities' track data: the chart the module draws its series in, and below it
    /// the list of the charted activities.
    /// </summary>
    internal partial class ChartView : DocumentView, IActivityDocumentView
    {
        /// <summary>
        /// The strip DrawSelection last added to the argument axis, kept so the next call can
        /// remove it; null when no selection is shown.
        /// </summary>
        Strip selectionStrip;
        /// <summary>
        /// Argument of the chart where the left button went down; NaN means no drag is in progress,
        /// and chtMain_MouseMove then makes no selection.
        /// </summary>
        double dragStart = double.NaN;
        /// <summary>
        /// X of the cursor line in chart pixels; -1 while the mouse is outside the diagram, and
        /// chtMain_Paint then draws nothing.
        /// </summary>
        int cursorX = -1;

        public ChartView()
        {
            InitializeComponent();
            // The ribbon page is added to the ribbon's default category, and the chart's mouse,
            // paint and axis-label events are routed to the handlers below.
            rbcMain.DefaultCategory.Pages.Add(rbpChart);
            chtMain.MouseDown += chtMain_MouseDown;
            chtMain.MouseMove += chtMain_MouseMove;
            chtMain.MouseLeave += chtMain_MouseLeave;
            chtMain.Paint += chtMain_Paint;
            chtMain.CustomDrawAxisLabel += chtMain_CustomDrawAxisLabel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        public new ChartModule Module
        {
            // Null when the view's module is not a ChartModule; the paint and axis-label handlers
            // check for that before using it.
            get { return base.Module as ChartModule; }
        }

        public ChartControl Chart
        {
            get { return chtMain; }
        }

        public ActivityListPage Grid
        {
            get { return grdActivities; }
        }

        public override void OnLocalizeStrings()
        {
            base.OnLocalizeStrings();
            Text = Strings["View.Title"];
            rbpChart.Text = Strings["RibbonPage.Chart"];
            rbgChart.Text = Strings["RibbonGroup.Chart"];
            bmiPresets.Caption = Strings["Button.Presets"];
            rbgStyle.Text = Strings["RibbonGroup.Style"];
            rbgView.Text = Strings["RibbonGroup.View"];
            rbgZones.Text = Strings["RibbonGroup.Zones"];
            bmiDetail.Caption = Strings["Edit.Detail", ":"];
            bmiLine.Caption = Strings["Edit.Line", ":"];
            bmiOpacity.Caption = Strings["Edit.Opacity", ":"];
            bmiZones.Caption = Strings["Edit.Zones", ":"];
            bmiFocused.Caption = Strings["Edit.Focused", ":"];
            bmiSplits.Caption = Strings["Check.Splits"];
            bmiGrid.Caption = Strings["Check.Grid"];
            bmiTicks.Caption = Strings["Check.Ticks"];
            bmiPoints.Caption = Strings["Check.Points"];
            bmiUnits.Caption = Strings["Check.Units"];
            bmiCursor.Caption = Strings["Check.Cursor"];
            bmiGrayFill.Caption = Strings["Check.GrayFill"];
            bmiRemoveStops.Caption = Strings["Check.RemoveStops"];
            bmiAdjustRanges.Caption = Strings["Check.AdjustRanges"];
            bmiZoomSelection.Caption = Strings["Button.ZoomSelection"];
            bmiResetZoom.Caption = Strings["Button.ResetZoom"];
        }

        protected override void OnSetupEditors()
        {
            base.OnSetupEditors();

            repOpacity.DataSource = Helpers.CreateOpacityLookupList();
            Helpers.SetupLookupEdit(ref repOpacity, bmiOpacity.Width);

            repLine.DataSource = Helpers.CreateLineLookupList();
            Helpers.SetupLookupEdit(ref repLine, bmiLine.Width);

            // The position in this array is the lookup key, so Full is 0 and Lowest is 5; the
            // edit's value is that int, which bmiDetail_EditValueChanged hands to Module.Detail.
            string[] details = { "Full", "Highest", "High", "Medium", "Low", "Lowest" };
            repDetail.DataSource = details.Select((x, i) => new Lookup(i, Strings["MenuItem.Detail" + x])).ToList();
            Helpers.SetupLookupEdit(ref repDetail, bmiDetail.Width);

            // Each ChartZones value is keyed by its int, and bmiZones_EditValueChanged casts the
            // edit's value back to ChartZones.
            repZones.DataSource = Enum.GetValues(typeof(ChartZones)).Cast<ChartZones>().Select(x => new Lookup((int)x, Strings["MenuItem.Zones" + x])).ToList();
            Helpers.SetupLookupEdit(ref repZones, bmiZones.Width);
        }

        /// <summary>
        /// The chart starts with the preset it showed last, else the first one; with none, a preset of the elevation is made.
        /// </summary>
        protected override void OnLoadOptions()
        {
            base.OnLoadOptions();
            // The saved preset id defaults to 0; when no preset has that key the first stored
            // preset is taken, and when none is stored a new elevation preset is created and
            // committed to the session.
            ChartPreset preset = Module.Session.GetObjectByKey<ChartPreset>(Context.Options["ChartView.Preset", true].ToInt(0))
                ?? new XPCollection<ChartPreset>(Module.Session).FirstOrDefault();
            if (preset == null)
            {
                preset = new ChartPreset(Module.Session);
                preset.Items.Add(new ChartPresetItem(Module.Session) { Data = ChartData.Elevation });
                Module.Session.CommitChanges();
            }
            // The handler is attached before Preset is assigned, so a PresetChanged raised by that
            // assignment fills the focused-item list.
            Module.PresetChanged += Module_PresetChanged;
            Module.Preset = preset;

            // Each edit gets its saved value, or the module's current value when none is saved;
            // these keys must match those written in OnSaveOptions.
            bmiDetail.EditValue = Context.Options["ChartView.Detail", true].ToInt(Module.Detail);
            bmiLine.EditValue = Context.Options["ChartView.LineWeight", true].ToInt(Module.LineWeight);
            bmiOpacity.EditValue = Context.Options["ChartView.ChartOpacity", true].ToDouble(Module.ChartOpacity);
            bmiZones.EditValue = Context.Options["ChartView.ZonesVisible", true].ToInt((int)Module.ZonesVisible);
            bmiSplits.Down = Context.Options["ChartView.SplitsVisible", true].ToBool(Module.SplitsVisible);
            bmiGrid.Down = Context.Options["ChartView.GridVisible", true].ToBool(Module.GridVisible);
            bmiTicks.Down = Context.Options["ChartView.TicksVisible", true].ToBool(Module.TicksVisible);
            bmiPoints.Down = Context.Options["ChartView.PointsVisible", true].ToBool(Module.PointsVisible);
            bmiUnits.Down = Context.Options["ChartView.UnitsVisible", true].ToBool(Module.UnitsVisible);
            bmiCursor.Down = Context.Options["ChartView.CursorVisible", true].ToBool(Module.CursorVisible);
            bmiGrayFill.Down = Context.Options["ChartView.GrayFill", true].ToBool(Module.GrayFill);
            bmiRemoveStops.Down = Context.Options["ChartView.RemoveStops", true].ToBool(Module.RemoveStops);
            bmiAdjustRanges.Down = Context.Options["ChartView.AdjustRanges", true].ToBool(Module.AdjustRanges);
        }

        protected override void OnSaveOptions()
        {
            base.OnSaveOptions();
            // The preset id is written only when there is a preset, so otherwise the stored option
            // is left as it was.
            if (Module != null && Module.Preset != null)
            {
                Context.Options["ChartView.Preset", true].Value = Module.Preset.Id;
            }
            Context.Options["ChartView.Detail", true].Value = bmiDetail.EditValue;
            Context.Options["ChartView.LineWeight", true].Value = bmiLine.EditValue;
            Context.Options["ChartView.ChartOpacity", true].Value = bmiOpacity.EditValue;
            Context.Options["ChartView.ZonesVisible", true].Value = bmiZones.EditValue;
            Context.Options["ChartView.SplitsVisible", true].Value = bmiSplits.Down;
            Context.Options["ChartView.GridVisible", true].Value = bmiGrid.Down;
            Context.Options["ChartView.TicksVisible", true].Value = bmiTicks.Down;
            Context.Options["ChartView.PointsVisible", true].Value = bmiPoints.Down;
            Context.Options["ChartView.UnitsVisible", true].Value = bmiUnits.Down;
            Context.Options["ChartView.CursorVisible", true].Value = bmiCursor.Down;
            Context.Options["ChartView.GrayFill", true].Value = bmiGrayFill.Down;
            Context.Options["ChartView.RemoveStops", true].Value = bmiRemoveStops.Down;
            Context.Options["ChartView.AdjustRanges", true].Value = bmiAdjustRanges.Down;
            Context.Options.SaveChanges();
        }

        /// <summary>
        /// Lists the activities the chart shows.
        /// </summary>
        public void SetupActivityList()
        {
            // A list of the module's activities as they are at this call is bound, so the grid
            // shows changes to them only after another call.
            grdActivities.GridView.GridControl.DataSource = Module.Activities.ToList();
        }

        /// <summary>
        /// Marks the selected part of the track on the argument axis.
        /// </summary>
        public void DrawSelection(TrackSelection selection)
        {
            // Only an XYDiagram has the argument axis the strip goes on; with any other diagram
            // nothing is drawn.
            XYDiagram diagram = chtMain.Diagram as XYDiagram;
            if (diagram == null)
                return;
            // The old strip is removed and the chart repainted before the checks below, so a null
            // or incomplete selection still clears the mark.
            if (selectionStrip != null)
                diagram.AxisX.Strips.Remove(selectionStrip);
            selectionStrip = null;
            chtMain.Invalidate();

            if (selection == null || selection.Start == null || selection.End == null || Module.Preset == null)
                return;

            // Both ends become arguments and are put in order, so a drag from right to left gives
            // the same strip: ends at 300 and 120 m give a strip from 120 to 300.
            double start = ArgumentOf(selection.Start);
            double end = ArgumentOf(selection.End);
            selectionStrip = new Strip("Selection", System.Math.Min(start, end), System.Math.Max(start, end));
            selectionStrip.Color = ChartModule.SelectionColor;
            diagram.AxisX.Strips.Add(selectionStrip);
            chtMain.Invalidate();
        }

        /// <summary>
        /// A drag over the chart selects that part of the first activity's track.
        /// </summary>
        private void chtMain_MouseDown(object sender, MouseEventArgs e)
        {
            XYDiagram diagram = chtMain.Diagram as XYDiagram;
            // Only a left press over an XYDiagram starts a drag; any other press sets NaN, ending
            // a drag begun earlier.
            dragStart = e.Button == MouseButtons.Left && diagram != null ? diagram.PointToDiagram(e.Location).NumericalArgument : double.NaN;
        }

        private void chtMain_MouseMove(object sender, MouseEventArgs e)
        {
            XYDiagram diagram = chtMain.Diagram as XYDiagram;
            // The cursor follows the mouse only inside the diagram, where PointToDiagram gives
            // non-empty coordinates; the chart is repainted on each move so chtMain_Paint redraws
            // the line.
            cursorX = diagram != null && !diagram.PointToDiagram(e.Location).IsEmpty ? e.X : -1;
            chtMain.Invalidate();
            // A selection is made only while the left button is held after a drag start, with a
            // preset and a current activity that has track points, since PointAt needs at least
            // one point.
            if (e.Button != MouseButtons.Left || double.IsNaN(dragStart) || diagram == null || Module.CurrentActivity == null || Module.Preset == null || !Module.CurrentActivity.TrackPoints.Any())
                return;
            DiagramCoordinates end = diagram.PointToDiagram(e.Location);
            // Both ends snap to the nearest track points of the current activity, and a new
            // selection is handed to the module on every move of the drag.
            if (!end.IsEmpty)
                Module.Selection = new TrackSelection(Module, Module.CurrentActivity, PointAt(dragStart), PointAt(end.NumericalArgument));
        }

        // the track point nearest an argument of the chart
        private TrackPoint PointAt(double argument)
        {
            // Points are ordered by their gap to the argument and the closest is taken; OrderBy
            // keeps input order, so of two equally close points the earlier wins. With points at
            // 0, 100 and 250 m and argument 180, the gaps are 180, 80 and 70, giving the 250 m
            // point. First throws on an activity without points.
            return Module.CurrentActivity.TrackPoints.OrderBy(x => Math.Abs(ArgumentOf(x) - argument)).First();
        }

        // a track point's place on the chart's argument axis
        private double ArgumentOf(TrackPoint point)
        {
            // Needs a preset. Any argument other than Distance is treated as time: a point reached
            // 1 min 30 s after the start sits at 90.
            return Module.Preset.Argument == ChartArgument.Distance ? point.Distance : point.ElapsedTime.TotalSeconds;
        }

        private void bmiPresets_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Module.ShowPresets();
        }

        // the focused item is chosen from the visible items of the chart's preset, the first one to start with
        private void Module_PresetChanged(object sender, EventArgs e)
        {
            // With no preset the list is empty, so the focused edit ends up null.
            List<Lookup> items = Module.Preset == null ? new List<Lookup>() :
                Module.Preset.Items.Where(x => x.Visible).Select(x => new Lookup(x, Global.Enums["ChartData." + x.Data])).ToList();
            repFocused.DataSource = items;
            Helpers.SetupLookupEdit(ref repFocused, bmiFocused.Width);
            // The module's focused item is kept while it is still among the visible items;
            // otherwise the first visible item is taken, or null when none is visible.
            bmiFocused.EditValue = items.Select(x => x.Key).FirstOrDefault(x => x == Module.FocusedItem) ?? items.Select(x => x.Key).FirstOrDefault();
            // the chart was set up anew: its focused item's zones too, though the item (kept by the preset) is the same
            bmiFocused_EditValueChanged(bmiFocused, EventArgs.Empty);
        }

        private void bmiFocused_EditValueChanged(object sender, EventArgs e)
        {
            // A null value, or one that is not a preset item, leaves no focused item; zones are
            // set up after the item changes so they follow it.
            Module.FocusedItem = bmiFocused.EditValue as ChartPresetItem;
            Module.SetupZones();
        }

        private void bmiZones_EditValueChanged(object sender, EventArgs e)
        {
            // A null value, from a cleared edit, leaves the module's setting unchanged; the
            // detail, line and opacity handlers keep the same guard.
            if (bmiZones.EditValue != null)
                Module.ZonesVisible = (ChartZones)(int)bmiZones.EditValue;
        }

        private void bmiDetail_EditValueChanged(object sender, EventArgs e)
        {
            if (bmiDetail.EditValue != null)
                Module.Detail = (int)bmiDetail.EditValue;
        }

        private void bmiLine_EditValueChanged(object sender, EventArgs e)
        {
            if (bmiLine.EditValue != null)
                Module.LineWeight = (int)bmiLine.EditValue;
        }

        private void bmiOpacity_EditValueChanged(object sender, EventArgs e)
        {
            if (bmiOpacity.EditValue != null)
                Module.ChartOpacity = (double)bmiOpacity.EditValue;
        }

        private void bmiSplits_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Module.SplitsVisible = bmiSplits.Down;
        }

        private void bmiGrid_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Module.GridVisible = bmiGrid.Down;
        }

        private void bmiTicks_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Module.TicksVisible = bmiTicks.Down;
        }

        private void bmiPoints_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Module.PointsVisible = bmiPoints.Down;
        }

        private void bmiUnits_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Module.UnitsVisible = bmiUnits.Down;
        }

        private void bmiCursor_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Module.CursorVisible = bmiCursor.Down;
            // The cursor is drawn by this view's Paint handler, not by the module, so the chart is
            // repainted to show or hide it at once.
            chtMain.Invalidate();
        }

        private void bmiGrayFill_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Module.GrayFill = bmiGrayFill.Down;
        }

        private void bmiRemoveStops_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Module.RemoveStops = bmiRemoveStops.Down;
        }

        private void bmiAdjustRanges_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Module.AdjustRanges = bmiAdjustRanges.Down;
        }

        private void bmiZoomSelection_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TrackSelection selection = Module.Selection;
            // Zooms only with a complete selection and a preset, passing the arguments of the
            // selection's start and end points.
            if (selection != null && selection.Start != null && selection.End != null && Module.Preset != null)
                Module.ZoomToSelection(ArgumentOf(selection.Start), ArgumentOf(selection.End));
        }

        private void bmiResetZoom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Module.ResetZoom();
        }

        // the cursor: a line at the mouse over the diagram
        private void chtMain_Paint(object sender, PaintEventArgs e)
        {
            // Drawn over the chart after it paints itself, from the top to the bottom of the
            // control at cursorX; nothing is drawn when the module's cursor is off or the mouse is
            // outside the diagram.
            if (Module != null && Module.CursorVisible && cursorX >= 0)
                using (Pen pen = new Pen(ChartModule.CursorColor, ChartModule.CursorWidth))
                    e.Graphics.DrawLine(pen, cursorX, 0, cursorX, chtMain.Height);
        }

        private void chtMain_MouseLeave(object sender, EventArgs e)
        {
            // Clears the line, since no further MouseMove comes to reset cursorX once the mouse
            // has left.
            cursorX = -1;
            chtMain.Invalidate();
        }

        // with units shown, a value axis' labels end with the unit of its item's data, the argument axis' with metres
        private void chtMain_CustomDrawAxisLabel(object sender, CustomDrawAxisLabelEventArgs e)
        {
            // Labels are left alone when units are hidden, when there is no preset, and on an axis
            // that has custom labels.
            if (Module == null || !Module.UnitsVisible || Module.Preset == null || e.Item.Axis.CustomLabels.Count > 0)
                return;
            // AxesY pairs each preset item with its value axis; when no pair matches, the default
            // pair's null Key marks the argument axis.
            ChartPresetItem item = Module.AxesY.FirstOrDefault(x => x.Value == e.Item.Axis).Key;
            // On the argument axis only distance gets a unit; with time as the argument, units is
            // null and the label keeps its text. A value axis takes the unit of its item's data.
            Enum units = item == null ? (Module.Preset.Argument == ChartArgument.Distance ? Units.InternalDistance : (Enum)null) : UnitsOf(item.Data);
            if (units != null)
                e.Item.Text += " " + Units.ToString(units);
        }

        /// <summary>
        /// Maps chart data to its unit; raw elevation shares elevation's unit, and data not listed
        /// gives null, so its labels get no unit.
        /// </summary>
        private static Enum UnitsOf(ChartData data)
        {
            switch (data)
            {
                case ChartData.Elevation:
                case ChartData.RawElevation: return Units.InternalElevation;
                case ChartData.Distance: return Units.InternalDistance;
                case ChartData.Speed: return Units.InternalSpeed;
                case ChartData.Gradient: return Units.InternalGradient;
                case ChartData.HeartRate: return Units.InternalHeartRate;
                case ChartData.Cadence: return Units.InternalCadence;
                case ChartData.Power: return Units.InternalPower;
                case ChartData.Temperature: return Units.InternalTemperature;
            }
            return null;
        }
    }
}
