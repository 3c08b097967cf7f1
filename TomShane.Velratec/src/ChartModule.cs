/*
 * Plots the track data of the loaded activities as DevExpress chart series, one series per
 * activity and visible preset item, each tagged with its (activity, item) pair. A preset change or
 * a stop-removal toggle rebuilds the chart through SetupChart. An added or removed activity adds
 * or drops its series through SetupActivity and CleanUpSeries. Each series gets a secondary Y axis
 * per visible item, and a bar series also gets a hidden secondary X axis; its data comes from
 * GetData and its Y range is fitted by SetupRanges. GetData buckets track points by distance or
 * elapsed time and reduces each bucket with the item's function. Focus, color, opacity, zone
 * strips and split markers are then restyled in place through the shared dictionaries axesy, axesx
 * and colorIndices, without rebuilding series.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TomShane.Velratec.Model;
using DevExpress.XtraCharts;
using System.Drawing;
using DevExpress.Charts.Native;

namespace TomShane.Velratec
{
    internal class ChartModule : ActivityDocumentModule
    {
        /// <summary>
        /// The preset whose visible items decide which series and Y axes exist; it is replaced only
        /// through the Preset property, which rebuilds the chart.
        /// </summary>
        private ChartPreset preset;
        /// <summary>
        /// Unit of work created with the module; ShowPresets loads the chosen preset into it and
        /// SetupZones queries zones from it.
        /// </summary>
        private DevExpress.Xpo.UnitOfWork session;
        /// <summary>
        /// Item whose series is drawn last with the stronger fill and whose Y axis gets the focused
        /// color, grid and zone strips.
        /// </summary>
        private ChartPresetItem focusedItem;
        /// <summary>
        /// Backing value, read through CurrentActivity, which falls back to another activity when
        /// this one is no longer loaded.
        /// </summary>
        private Activity currentActivity;
        private bool grayFill = false;
        private bool splitsVisible = false;
        /// <summary>
        /// When set, GetData drops points flagged as stops, and GetData, SetupAxisX and
        /// UpdateSplits all measure time as elapsed time minus stop time.
        /// </summary>
        private bool removeStops = false;
        private bool ticksVisible = false;
        private bool pointsVisible = false;
        private bool unitsVisible = false;
        /// <summary>
        /// Fill opacity of the focused series, expected between 0 and 1 so that (1 - opacity) * 255
        /// fits a byte; 0.25 gives transparency 191.
        /// </summary>
        private double opacity = 0.25;
        private int weight = 1;
        /// <summary>
        /// Passed to Filters.GetChartInterval together with the preset's bar interval to get the
        /// bucket width used by GetData and the bar width.
        /// </summary>
        private int detail = 3;
        /// <summary>
        /// Line tension percent applied to spline area views in SetupSeries.
        /// </summary>
        private int splineTension = 50;

        /// <summary>
        /// Palette slot per activity, assigned on add and freed on remove; GetSeriesBaseColor
        /// darkens the item color by this index when the preset does not use activity colors.
        /// </summary>
        private Dictionary<Activity, int> colorIndices = new Dictionary<Activity, int>();
        /// <summary>
        /// One secondary Y axis per visible item of the current preset, created lazily by GetAxisY
        /// and pruned by CleanUpSeries.
        /// </summary>
        private Dictionary<ChartPresetItem, AxisYBase> axesy = new Dictionary<ChartPresetItem, AxisYBase>();
        /// <summary>
        /// Hidden secondary X axis of each bar series, created by GetAxisX and removed together
        /// with its series in CleanUpSeries.
        /// </summary>
        private Dictionary<Series, AxisXBase> axesx = new Dictionary<Series, AxisXBase>();
        /// <summary>
        /// Split markers for the current activity, replaced by a fresh list in UpdateSplits;
        /// positions use the same argument units as the series.
        /// </summary>
        private List<ChartSplit> splits = new List<ChartSplit>();
        private bool adjustRanges = true;
        /// <summary>
        /// Auto shades the zones of the focused item's data type, None draws no strips, and the
        /// other values pick a fixed data type through GetChartDataByZone.
        /// </summary>
        private ChartZones zonesVisible = ChartZones.Auto;
        private bool gridVisible = true;
        private bool cursorVisible = true;

        public static Color FocusedAxisColor = Color.OrangeRed;

        public static Color CursorColor = Color.OrangeRed;
        public static Color SelectionColor = Color.FromArgb(128, 32, 32, 32);
        public static Color HighlightColor = Color.FromArgb(48, 32, 32, 32);

        public static int CursorWidth = 1;
        public static int SelectionWidth = 1;

        /// <summary>
        /// Multiplier for the RGB channels of the lower gradient color of each zone strip; at 1
        /// both ends share the same RGB, so the fill is flat.
        /// </summary>
        public static double ZoneGradientIndex = 1;

        public static int MarkerSize = 5;

        /// <summary>
        /// Alpha of area borders and focused bar borders; unfocused bars use a third of it,
        /// (byte)(240 * 0.33) = 79.
        /// </summary>
        public static byte BorderLineAlpha = 240;
        /// <summary>
        /// Scales opacity for unfocused bars: with opacity 0.25 their transparency is (1 - 0.25 *
        /// 0.5) * 255 = 223, against 191 for the focused series.
        /// </summary>
        public static double BarAlphaIndex = 0.5;

        /// <summary>
        /// Raised by the Preset setter after the chart has been rebuilt for the new preset.
        /// </summary>
        public event EventHandler PresetChanged;

        #region Properties

        private ChartControl Chart { get { return View.Chart; } }

        /// <summary>
        /// Null while the chart's diagram is not an XYDiagram; most methods check for this before
        /// touching axes.
        /// </summary>
        private XYDiagram Diagram { get { return View.Chart.Diagram as XYDiagram; } }

        public DevExpress.Xpo.UnitOfWork Session { get { return session; } }

        public ChartView View { get { return base.View as ChartView; } }

        public List<ChartSplit> Splits { get { return splits; } }

        /// <summary>
        /// Setting it only reorders and restyles through BringToFront; it does not re-run
        /// SetupAxisY or SetupZones.
        /// </summary>
        public ChartPresetItem FocusedItem
        {
            get { return focusedItem; }
            set
            {
                focusedItem = value;

                BringToFront(FocusedSeries);
            }
        }

        /// <summary>
        /// Looked up on every access by scanning Chart.Series for the tag matching the current
        /// activity and the focused item; null when no series matches.
        /// </summary>
        public Series FocusedSeries { get { return FindSeries(CurrentActivity, focusedItem); } }

        public Activity CurrentActivity
        {
            // Returns the stored activity while it is still in Activities, otherwise the first
            // loaded activity, or null when none are loaded.
            get
            {
                if (currentActivity != null && Activities.Contains(currentActivity))
                {
                    return currentActivity;
                }

                return Activities.FirstOrDefault();
            }
            set
            {
                currentActivity = value;

                BringToFront(FocusedSeries);
                UpdateSplits();
            }
        }

        public Dictionary<ChartPresetItem, AxisYBase> AxesY { get { return axesy; } }

        public ChartPreset Preset
        {
            get { return preset; }
            set
            {
                // SetupChart must run before BringToFront so that FocusedSeries finds a series of
                // the new preset. Splits are rebuilt last because the preset's argument decides
                // whether split positions are distances or seconds.
                preset = value;

                SetupChart();
                BringToFront(FocusedSeries);
                OnPresetChanged();
                UpdateSplits();
            }
        }

        public bool RemoveStops
        {
            set
            {
                // Removing stops changes both the X range and the data of every series, so the
                // whole chart is rebuilt rather than only refreshed.
                if (removeStops != value)
                {
                    removeStops = value;

                    SetupChart();
                    UpdateSplits();
                }
            }
            get { return removeStops; }
        }

        public bool GrayFill
        {
            set
            {
                if (grayFill != value)
                {
                    // Only the fill colors change; area borders and markers keep the series' base
                    // color.
                    grayFill = value;

                    UpdateColors();
                }
            }
            get { return grayFill; }
        }

        public bool SplitsVisible
        {
            set
            {
                if (splitsVisible != value)
                {
                    splitsVisible = value;

                    UpdateSplits();
                }
            }
            get { return splitsVisible; }
        }

        public bool CursorVisible
        {
            set
            {
                if (cursorVisible != value)
                {
                    cursorVisible = value;
                }
            }
            get { return cursorVisible; }
        }

        public ChartZones ZonesVisible
        {
            set
            {
                if (zonesVisible != value)
                {
                    zonesVisible = value;

                    SetupZones();
                }
            }
            get { return zonesVisible; }
        }

        public bool GridVisible
        {
            set
            {
                if (gridVisible != value)
                {
                    gridVisible = value;

                    UpdateSwitches();
                }
            }
            get { return gridVisible; }
        }

        public bool UnitsVisible
        {
            set
            {
                if (unitsVisible != value)
                {
                    unitsVisible = value;

                    Chart.RefreshData();
                }
            }
            get { return unitsVisible; }
        }

        public bool TicksVisible
        {
            set
            {
                if (ticksVisible != value)
                {
                    ticksVisible = value;

                    UpdateSwitches();
                }
            }
            get { return ticksVisible; }
        }

        public bool PointsVisible
        {
            set
            {
                if (pointsVisible != value)
                {
                    pointsVisible = value;

                    UpdateSwitches();
                }
            }
            get { return pointsVisible; }
        }

        public bool AdjustRanges
        {
            set
            {
                if (adjustRanges != value)
                {
                    adjustRanges = value;

                    // Every existing Y axis is refitted, because the flag decides whether a
                    // positive minimum is kept or dropped to 0.
                    foreach (AxisYBase axis in axesy.Values)
                    {
                        SetupRanges(axis);
                    }
                }
            }
            get { return adjustRanges; }
        }

        public double ChartOpacity
        {
            set
            {
                if (opacity != value)
                {
                    opacity = value;

                    UpdateChartOpacity();
                }
            }
            get { return opacity; }
        }

        public int LineWeight
        {
            set
            {
                if (weight != value)
                {
                    weight = value;

                    UpdateLineWeight();
                }
            }
            get { return weight; }
        }

        public int Detail
        {
            set
            {
                if (detail != value)
                {
                    detail = value;

                    // The bucket width depends on detail, so every series gets new data;
                    // RefreshData does not refit the Y ranges.
                    RefreshData();
                }
            }
            get { return detail; }
        }
        #endregion

        public ChartModule()
        {
            ImageIndex = 6;
            session = new DevExpress.Xpo.UnitOfWork();
        }
        protected override void CreateView()
        {
            base.View = new ChartView();
        }
        /// <summary>
        /// Activities without device data are ignored, so they never get series or a color index.
        /// </summary>
        public override void AddActivity(TomShane.Velratec.Model.Activity activity)
        {
            if (activity.DeviceData)
                base.AddActivity(activity);
        }
        protected override void OnAddActivity(Activity activity)
        {
            base.OnAddActivity(activity);

            Chart.SuspendLayout();

            // The color index must exist before SetupActivity, because SetColor reads it through
            // GetColorIndex, whose dictionary lookup throws for an unknown activity.
            AssignColorIndex(activity);
            SetupActivity(activity);
            // The X range is recomputed so that it spans the longest loaded activity, including
            // the new one.
            SetupAxesX(true);
            View.SetupActivityList();
            UpdateSplits();
            SetupZones();

            Chart.ResumeLayout();
        }
        protected override void OnRemoveActivity(Activity activity)
        {
            base.OnRemoveActivity(activity);

            // Freeing the index lets a later activity reuse the lowest free slot. CleanUpSeries
            // then drops this activity's series, because base has already removed it from
            // Activities.
            colorIndices.Remove(activity);
            CleanUpSeries();
            SetupAxesX(true);
            View.SetupActivityList();
            UpdateSplits();
        }
        protected override void OnSelectionChanged(TrackSelection selection)
        {
            base.OnSelectionChanged(selection);

            View.DrawSelection(selection);
        }
        /// <summary>
        /// Rebuilds the chart for the current preset inside one series update batch. Stale series
        /// and axes are removed first, then series are created or reused for every activity, and
        /// finally the primary X range and every Y range are refitted.
        /// </summary>
        private void SetupChart()
        {
            Chart.Series.BeginUpdate();
            CleanUpSeries();

            foreach (Activity activity in Activities)
            {
                SetupActivity(activity);
            }

            if (Diagram != null)
                SetupAxisX(Diagram.AxisX, true);

            foreach (AxisYBase axis in axesy.Values)
            {
                SetupRanges(axis);
            }

            Chart.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.False;

            Chart.Series.EndUpdate();
        }
        /// <summary>
        /// Returns the item's secondary Y axis, creating and registering it on first use. It does
        /// so only for visible items of the current preset and only while Diagram exists; otherwise
        /// it returns null. Alignment is reapplied on each call, so a changed item position takes
        /// effect.
        /// </summary>
        private AxisYBase GetAxisY(ChartPresetItem item)
        {
            AxisYBase axis = null;

            if (Diagram != null && item != null && item.Preset == Preset && item.Visible)
            {
                if (!axesy.ContainsKey(item))
                {
                    axis = new SecondaryAxisY(item.Data.ToString());

                    Diagram.SecondaryAxesY.Add(axis as SecondaryAxisY);

                    axesy.Add(item, axis);
                }
                else
                {
                    axis = axesy[item];
                }

                axis.Alignment = item.Position == ChartPosition.Left ? AxisAlignment.Near : AxisAlignment.Far;
                axis.Visible = true;
            }

            return axis;
        }
        /// <summary>
        /// Prefers the focused item's axis when that axis shows the zone's data type, otherwise the
        /// first axis that does. When no axis does, the default pair from FirstOrDefault gives a
        /// null axis.
        /// </summary>
        private AxisYBase GetAxisForZone(ChartData zone)
        {
            AxisYBase axis = null;

            if (Diagram != null)
            {
                var list = axesy.Where(x => x.Key.Data == zone);

                if(list != null)
                {
                    var focused = GetAxisY(focusedItem);
                    var match = list.FirstOrDefault(x => x.Value == focused);
                    axis = match.Value;
                    if (axis == null)
                    {
                        axis = list.FirstOrDefault().Value;
                    }
                }
            }

            return axis;
        }
        /// <summary>
        /// Each bar series gets its own hidden secondary X axis, which later calls reuse. Every
        /// other series shares the primary X axis, which is made visible.
        /// </summary>
        public AxisXBase GetAxisX(Series series)
        {
            AxisXBase axis = null;

            if (Diagram != null && series != null && series.View is BarSeriesView)
            {
                if (!axesx.ContainsKey(series))
                {
                    axis = new SecondaryAxisX();

                    Diagram.SecondaryAxesX.Add(axis as SecondaryAxisX);

                    axesx.Add(series, axis);
                }
                else
                {
                    axis = axesx[series];
                }

                axis.Visible = false;
            }
            else if (series != null && !(series.View is BarSeriesView))
            {
                axis = Diagram.AxisX;

                axis.Visible = true;
            }

            return axis;
        }
        /// <summary>
        /// Linear search by the (activity, item) tag set in SetupSeries; returns null when no
        /// series matches.
        /// </summary>
        private Series FindSeries(Activity activity, ChartPresetItem item)
        {
            Series series = null;

            foreach (Series s in Chart.Series)
            {
                KeyValuePair<Activity, ChartPresetItem> tag = (KeyValuePair<Activity, ChartPresetItem>)s.Tag;
                if (tag.Key == activity && tag.Value == item)
                {
                    series = s;
                    break;
                }
            }

            return series;
        }
        /// <summary>
        /// Gives the activity the lowest index from 0 to 98 that no other activity holds. When no
        /// entry has index i, FirstOrDefault returns the default pair, whose null key marks i as
        /// free; with 0 and 2 taken, the activity gets 1.
        /// </summary>
        private void AssignColorIndex(Activity activity)
        {
            for (int i = 0; i < 99; i++)
            {
                if (colorIndices.FirstOrDefault(x => x.Value == i).Key == null)
                {
                    colorIndices.Add(activity, i);
                    return;
                }
            }
        }
        private int GetColorIndex(Activity activity)
        {
            return colorIndices[activity];
        }
        /// <summary>
        /// Creates the series for one activity and item, or reuses an existing one. It applies the
        /// view and styling for the item's chart type, binds the series to its axes and data, and
        /// refits its Y axis. ArgumentDataMember and ValueDataMembers name the ChartPoint
        /// properties the data list is read from.
        /// </summary>
        private void SetupSeries(Activity activity, ChartPresetItem item)
        {
            Chart.Series.BeginUpdate();

            Series series = FindSeries(activity, item);
            if (series == null)
            {
                series = new Series();
                series.Tag = new KeyValuePair<Activity, ChartPresetItem>(activity, item);
                series.ArgumentScaleType = ScaleType.Numerical;
                series.ValueScaleType = ScaleType.Numerical;
                series.ArgumentDataMember = "Argument";
                series.ValueDataMembers[0] = "Value";
            }

            // ChangeView also runs on a reused series, so a changed item type replaces the view
            // before the type-specific settings below are applied to it.
            series.ChangeView(GetViewType(item.Type));
            series.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;

            if (!Chart.Series.Contains(series))
            {
                Chart.Series.Add(series);
            }

            // Spline shares the area branch because GetViewType maps it to SplineArea, whose view
            // type derives from AreaSeriesView.
            if (item.Type == ChartType.Area || item.Type == ChartType.Spline)
            {
                AreaSeriesView areaView = series.View as AreaSeriesView;
                areaView.MarkerVisibility = pointsVisible ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
                areaView.MarkerOptions.Kind = MarkerKind.Circle;
                areaView.MarkerOptions.Size = MarkerSize;
                areaView.MarkerOptions.FillStyle.FillMode = FillMode.Solid;
                areaView.MarkerOptions.BorderVisible = false;
                areaView.Border.Thickness = weight;

                if (item.Type == ChartType.Spline)
                {
                    (areaView as SplineAreaSeriesView).LineTensionPercent = splineTension;
                }
            }
            else if (item.Type == ChartType.Line)
            {
                (series.View as LineSeriesView).MarkerVisibility = pointsVisible ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            }
            else if (item.Type == ChartType.Bars)
            {
                SideBySideBarSeriesView barView = series.View as SideBySideBarSeriesView;
                // BarWidth equals the bucket width used by GetData and BarDistance is zero, so
                // each bar, centered by CalcPosition, covers exactly its bucket and neighboring
                // bars touch.
                barView.BarWidth = Filters.GetChartInterval(activity, detail, item.Preset.BarInterval, item.Preset.Argument, item.Type);
                barView.BarDistance = 0;
                barView.BarDistanceFixed = 0;
                barView.EqualBarWidth = true;
                barView.Border.Thickness = 1;
            }

            // GetAxisY returns null for hidden items and while Diagram is missing, and SetupAxisY
            // passes a null axis through untouched.
            AxisYBase ay = SetupAxisY(GetAxisY(item));
            AxisXBase ax = SetupAxisX(GetAxisX(series), true);
            (series.View as XYDiagramSeriesViewBase).AxisY = ay;
            (series.View as XYDiagramSeriesViewBase).AxisX = ax;
            // The diagram's shared options are applied once, when this is the only series in the
            // chart.
            if (Chart.Series.Count == 1) SetupDiagram();

            // Data is bound before SetupRanges because the range is computed from the DataSource
            // lists of all series on this axis.
            series.DataSource = GetData(activity, item);
            SetupRanges(ay);

            Chart.Series.EndUpdate();
        }

        /// <summary>
        /// Hides the primary Y axis, since the series are bound to secondary Y axes. Zooming along
        /// X is allowed by mouse wheel only, and scrolling is turned off.
        /// </summary>
        private void SetupDiagram()
        {
            if (Diagram != null)
            {
                Diagram.AxisY.Visible = false;
                Diagram.AxisY.GridLines.Visible = false;
                Diagram.AxisY.Interlaced = false;

                Diagram.EnableAxisXScrolling = false;
                Diagram.EnableAxisXZooming = true;
                Diagram.ScrollingOptions.UseKeyboard = false;
                Diagram.ScrollingOptions.UseMouse = false;
                Diagram.ScrollingOptions.UseScrollBars = false;
                Diagram.ZoomingOptions.UseKeyboard = false;
                Diagram.ZoomingOptions.UseKeyboardWithMouse = false;
                Diagram.ZoomingOptions.UseMouseWheel = true;
                Diagram.DefaultPane.EnableAxisXZooming = DevExpress.Utils.DefaultBoolean.True;
                Diagram.DefaultPane.BorderVisible = false;
            }
        }

        /// <summary>
        /// Bars and any type not listed fall through to a bar view.
        /// </summary>
        private ViewType GetViewType(ChartType type)
        {
            switch (type)
            {
                case ChartType.Line: return ViewType.Line;
                case ChartType.Area: return ViewType.Area;
                case ChartType.Spline: return ViewType.SplineArea;
            }

            return ViewType.Bar;
        }
        /// <summary>
        /// Applies SetupAxisX to the primary axis and to every secondary X axis, so that bar axes
        /// keep the same range as the primary one.
        /// </summary>
        private void SetupAxesX(bool setupRanges)
        {
            if (Diagram != null)
            {
                Chart.SuspendLayout();

                SetupAxisX(Diagram.AxisX, setupRanges);

                foreach (AxisXBase axis in Diagram.SecondaryAxesX)
                {
                    SetupAxisX(axis, setupRanges);
                }

                Chart.ResumeLayout();
            }
        }
        /// <summary>
        /// Styles an X axis. With setupRanges it also fixes the range from 0 to the longest loaded
        /// activity, in the preset's argument units. Secondary X axes, which carry bar series, get
        /// no grid lines or major ticks.
        /// </summary>
        private AxisXBase SetupAxisX(AxisXBase axis, bool setupRanges)
        {
            bool isPrimary = !(axis is SecondaryAxisX);

            if (setupRanges)
            {
                axis.Range.ScrollingRange.SideMarginsEnabled = false;
                axis.Alignment = AxisAlignment.Near;
                axis.Range.SideMarginsEnabled = false;
                axis.Range.AlwaysShowZeroLevel = true;
                axis.Range.Auto = false;

                double max;

                // Example: activities of 3600 s and 5400 s under a time argument give max 5400;
                // moving time is used instead when stops are removed.
                if (preset.Argument != ChartArgument.Distance)
                {
                    if (!removeStops)
                    {
                        max = Activities.Max(x => x.TotalTime).TotalSeconds;
                    }
                    else
                    {
                        max = Activities.Max(x => x.MovingTime).TotalSeconds;
                    }
                }
                else
                {
                    max = Activities.Max(x => x.Distance);
                }

                // The range is set only when the maximum changes and the new maximum lies above
                // the current minimum.
                if (max != (double)axis.Range.MaxValue && max > (double)axis.Range.MinValue)
                {
                    axis.Range.SetMinMaxValues(0.0, max);
                    axis.Range.ScrollingRange.SetMinMaxValues(0, max);
                }
            }

            axis.Color = Color.Empty;
            axis.Label.TextColor = Color.Empty;
            axis.GridLines.Visible = !gridVisible || IsZoneVisible() ? false : isPrimary;
            axis.GridLines.LineStyle.DashStyle = DashStyle.Dot;
            axis.Tickmarks.Visible = isPrimary;
            axis.Tickmarks.Length = 4;
            axis.Tickmarks.MinorVisible = ticksVisible;
            axis.Tickmarks.MinorLength = 2;
            axis.Tickmarks.CrossAxis = false;
            return axis;
        }
        /// <summary>
        /// Styles a Y axis. When it is the focused item's axis, every Y axis is first reset to
        /// plain, so only the focused one keeps the highlight color, grid and interlacing.
        /// Range.Auto is turned off because SetupRanges sets the ranges explicitly.
        /// </summary>
        private AxisYBase SetupAxisY(AxisYBase axis)
        {
            if (axis != null)
            {
                AxisYBase  focused = GetAxisY(focusedItem);

                if (focused == axis)
                {
                    foreach (AxisYBase a in axesy.Values)
                    {
                        a.GridLines.Visible = false;
                        a.Interlaced = false;
                        a.Color = Color.Empty;
                        a.Label.TextColor = Color.Empty;
                    }
                }
                axis.GridSpacingAuto = true;
                axis.Range.Auto = false;
                axis.Range.AlwaysShowZeroLevel = false;
                axis.Range.SideMarginsEnabled = false;
                axis.GridLines.Visible = focused == axis && gridVisible && !IsZoneVisible();
                axis.GridLines.LineStyle.DashStyle = DashStyle.Dot;
                axis.Color = focused == axis ? FocusedAxisColor : Color.Empty;
                axis.Label.TextColor = focused == axis ? FocusedAxisColor : Color.Empty;
                axis.Interlaced = focused == axis && gridVisible && !IsZoneVisible();
                axis.InterlacedFillStyle.FillMode = FillMode.Solid;
                axis.Tickmarks.Visible = true;
                axis.Tickmarks.Length = 4;
                axis.Tickmarks.MinorVisible = ticksVisible;
                axis.Tickmarks.MinorLength = 2;
                axis.Tickmarks.CrossAxis = false;
            }

            return axis;
        }
        /// <summary>
        /// Fits the Y range to the values of every series drawn on this axis. It adds a 2.5% margin
        /// on each side and rounds the bounds outward to multiples of 5. Axes not in axesy are
        /// ignored.
        /// </summary>
        private void SetupRanges(AxisYBase axis)
        {
            ChartPresetItem item = axesy.FirstOrDefault(x => x.Value == axis).Key;

            if (item != null && Diagram != null)
            {
                double min = double.MaxValue;
                double max = double.MinValue;

                foreach (Series series in Chart.Series)
                {
                    if ((series.View as IXYSeriesView2D).AxisY == axis)
                    {
                        List<ChartPoint> data = series.DataSource as List<ChartPoint>;
                        if (data != null && data.Count > 0)
                        {
                            double m = data.Max(x => x.Value);
                            if (m > max)
                            {
                                max = m;
                            }

                            double n = data.Min(x => x.Value);
                            if (n < min)
                            {
                                min = n;
                            }
                        }
                    }
                }

                // With no data on the axis both bounds start at 0, which the check below widens to
                // 0..1.
                if (min == double.MaxValue) min = 0;
                if (max == double.MinValue) max = 0;

                // Worked example for heart rate values from 12.3 to 187.6: min becomes
                // floor(11.99) = 11 and max ceil(192.29) = 193, and rounding to multiples of 5
                // then gives 10 and 195.
                min = (int)(Math.Floor(min * .975));
                // A negative minimum is clamped to 0 except for gradient, temperature, elevation
                // and raw elevation, which keep it; distance and time axes always start at 0.
                min = min < 0 && item.Data != ChartData.Gradient && item.Data != ChartData.Temperature && item.Data != ChartData.Elevation && item.Data != ChartData.RawElevation
                    || (item.Data == ChartData.Distance || item.Data == ChartData.Time) ? 0 : min;
                max = (int)(Math.Ceiling(max * 1.025));

                // The division is done in double because min is a double, so Math.Floor makes -3
                // into -5 and 11 into 10.
                if (min != 0)
                    min = (int)(Math.Floor(min / 5) * 5);
                if (max != 0)
                    max = (int)(Math.Ceiling(max / 5) * 5);

                // Without range adjustment the minimum drops to 0, except that the four signed
                // data types keep a negative minimum.
                if (!adjustRanges)
                {
                    if (min > 0 || item.Data != ChartData.Gradient && item.Data != ChartData.Temperature && item.Data != ChartData.Elevation && item.Data != ChartData.RawElevation)
                    {
                        min = 0;
                    }
                }

                // Guarantees a non-empty range; an empty axis becomes 0..1.
                if (max <= min)
                {
                    max = min + 1;
                }

                // The range is written only when a bound differs, and any exception thrown while
                // setting it is caught and ignored.
                try
                {
                    if (min != (double)axis.Range.MinValue || max != (double)axis.Range.MaxValue)
                    {
                        axis.Range.SetMinMaxValues(min, max);
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Creates or updates one series per visible preset item for the activity and then colors
        /// them; does nothing while no preset is set.
        /// </summary>
        private void SetupActivity(Activity activity)
        {
            if (Preset != null)
            {
                Chart.Series.BeginUpdate();

                foreach (ChartPresetItem item in Preset.Items.Where(x => x.Visible))
                {
                    SetupSeries(activity, item);
                }

                // Colors are applied after all series exist, since SetColor only finds series that
                // are already in the chart.
                SetColor(activity);

                Chart.Series.EndUpdate();
            }
        }
        /// <summary>
        /// First removes the Y axes of items no longer visible in the current preset. Then it
        /// removes every series whose activity is gone, whose item is not visible or that has no
        /// tag, and disposes the series' own X axis. Removals are collected first because the
        /// collections cannot change while they are being enumerated.
        /// </summary>
        private void CleanUpSeries()
        {
            Chart.Series.BeginUpdate();

            List<Series> seriesRemoveList = new List<Series>();
            List<KeyValuePair<ChartPresetItem, AxisYBase>> axisyRemoveList = new List<KeyValuePair<ChartPresetItem, AxisYBase>>();
            if (Diagram != null)
            {
                foreach (var item in axesy)
                {
                    if (Preset == null || Preset.Items.FirstOrDefault(x => x.Visible && item.Key == x) == null)
                    {
                        Diagram.SecondaryAxesY.Remove(item.Value as SecondaryAxisY);
                        item.Value.Dispose();
                        axisyRemoveList.Add(item);
                    }
                }

                foreach (var item in axisyRemoveList)
                {
                    axesy.Remove(item.Key);
                }

                foreach (Series series in Chart.Series)
                {
                    if (series.Tag != null)
                    {
                        KeyValuePair<Activity, ChartPresetItem> tag = (KeyValuePair<Activity, ChartPresetItem>)series.Tag;

                        if (!Activities.Contains(tag.Key) && !seriesRemoveList.Contains(series))
                        {
                            seriesRemoveList.Add(series);
                        }
                        else
                        {
                            if (Preset != null && Preset.Items.Where(x => x.Visible).Contains(tag.Value))
                            {
                                continue;
                            }

                            if (!seriesRemoveList.Contains(series))
                                seriesRemoveList.Add(series);
                        }
                    }
                    else
                    {
                        seriesRemoveList.Add(series);
                    }
                }

                foreach (Series series in seriesRemoveList)
                {
                    AxisXBase axis = (series.View as XYDiagramSeriesViewBase).AxisX;
                    if (axis is SecondaryAxisX)
                    {
                        Diagram.SecondaryAxesX.Remove(axis as SecondaryAxisX);
                        axis.Dispose();
                        axesx.Remove(series);
                    }

                    Chart.Series.Remove(series);
                    series.Dispose();
                }
            }

            Chart.Series.EndUpdate();
            GC.Collect();
        }
        /// <summary>
        /// Center of a bucket in argument units: bucket 3 with interval 100 covers 200 to 300 and
        /// sits at 3 * 100 - 50 = 250.
        /// </summary>
        private double CalcPosition(int index, double interval)
        {
            return index * interval - interval / 2;
        }
        /// <summary>
        /// Builds the points for one series from the activity's track points. With a positive
        /// interval the points are grouped into buckets of that width, and each bucket is reduced
        /// by the item's function. Otherwise every point is plotted at its raw argument.
        /// </summary>
        private List<ChartPoint> GetData(Activity activity, ChartPresetItem item)
        {
            List<ChartPoint> points = null;
            double interval = Filters.GetChartInterval(activity, detail, item.Preset.BarInterval, item.Preset.Argument, item.Type);
            ChartData type = item.Data;
            Func<TrackPoint, double> value = null;
            Func<TrackPoint, int> arguments = null;
            Func<IGrouping<int, TrackPoint>, double> function = null;
            Func<TrackPoint, bool> stops = null;
            Func<TrackPoint, bool> temp = null;
            Func<TrackPoint, double> argx = null;

            // Value mapping
            if (type == ChartData.Elevation)
            {
                value = delegate(TrackPoint x) { return x.Elevation; };
            }
            else if (type == ChartData.RawElevation)
            {
                value = delegate(TrackPoint x) { return x.RawElevation; };
            }
            else if (type == ChartData.HeartRate)
            {
                value = delegate(TrackPoint x) { return x.HeartRate; };
            }
            else if (type == ChartData.Gradient)
            {
                value = delegate(TrackPoint x) { return x.Gradient; };
            }
            else if (type == ChartData.Cadence)
            {
                value = delegate(TrackPoint x) { return x.Cadence; };
            }
            else if (type == ChartData.Power)
            {
                value = delegate(TrackPoint x) { return x.Power; };
            }
            else if (type == ChartData.Temperature)
            {
                value = delegate(TrackPoint x) { return x.Temperature; };
            }
            else if (type == ChartData.Speed)
            {
                value = delegate(TrackPoint x) { return x.Speed; };
            }
            else if (type == ChartData.Distance)
            {
                value = delegate(TrackPoint x) { return x.Distance; };
            }
            else if (type == ChartData.Time && !removeStops)
            {
                value = delegate(TrackPoint x) { return x.ElapsedTime.TotalSeconds; };
            }
            else if (type == ChartData.Time && removeStops)
            {
                value = delegate(TrackPoint x) { return (x.ElapsedTime - x.ElapsedStops).TotalSeconds; };
            }

            // Arguments mapping
            if (item.Preset.Argument == ChartArgument.Distance)
            {
                // Bucket keys start at 1: distance 250 with interval 100 gives (int)(1 + 2.5) = 3,
                // and distance 0 gives key 1, centered at 50.
                arguments = delegate(TrackPoint x) { return (int)(1 + x.Distance / interval); };
            }
            else if (item.Preset.Argument == ChartArgument.Time && !removeStops)
            {
                arguments = delegate(TrackPoint x) { return (int)(1 + x.ElapsedTime.TotalSeconds / interval); };
            }
            else if (item.Preset.Argument == ChartArgument.Time && removeStops)
            {
                arguments = delegate(TrackPoint x) { return (int)(1 + (x.ElapsedTime - x.ElapsedStops).TotalSeconds / interval); };
            }

            // argx gives the unbucketed argument, used when the interval is not positive.
            if (item.Preset.Argument == ChartArgument.Distance)
            {
                argx = delegate(TrackPoint p) { return p.Distance; };
            }
            else if (item.Preset.Argument == ChartArgument.Time && !removeStops)
            {
                argx = delegate(TrackPoint p) { return p.ElapsedTime.TotalSeconds; };
            }
            else if (item.Preset.Argument == ChartArgument.Time && removeStops)
            {
                argx = delegate(TrackPoint p) { return (p.ElapsedTime - p.ElapsedStops).TotalSeconds; };
            }

            if (item.Function == ChartFunction.Average)
            {
                function = delegate(IGrouping<int, TrackPoint> x) { return x.Average(value); };
            }
            else if (item.Function == ChartFunction.Maximum)
            {
                function = delegate(IGrouping<int, TrackPoint> x) { return x.Max(value); };
            }
            else if (item.Function == ChartFunction.Minimum)
            {
                function = delegate(IGrouping<int, TrackPoint> x) { return x.Min(value); };
            }

            // Stop points are dropped only when time is measured without stops, so the point
            // filter matches the time scale in use.
            if (removeStops)
            {
                stops = delegate(TrackPoint x) { return !x.Stop; };
            }
            else
            {
                stops = delegate(TrackPoint x) { return true; };
            }

            // Temperature series leave out points whose temperature equals 255; other data types
            // keep all points.
            if (type == ChartData.Temperature)
            {
                temp = delegate(TrackPoint x) { return x.Temperature != 255; };
            }
            else
            {
                temp = delegate(TrackPoint x) { return true; };
            }

            if (interval > 0)
            {

                // Groups come out in the order in which their first point appears in TrackPoints,
                // and the list keeps that order.
                var query = from p in activity.TrackPoints.Where(stops).Where(temp)
                            group p by arguments(p)
                                into x
                                select new ChartPoint(CalcPosition(x.Key, interval), function(x));

                points = query.ToList();

                // Line and area series get an extra point at argument 0 with the first bucket's
                // value, so the curve starts at the origin instead of half an interval in. Bars
                // skip it, since the first bar already covers from 0.
                if (item.Type != ChartType.Bars && points.Count > 0)
                {
                    points.Insert(0, new ChartPoint(0, points.First().Value));
                }
            }
            else
            {
                var query = from p in activity.TrackPoints.Where(stops).Where(temp)
                            select new ChartPoint(argx(p), value(p));

                points = query.ToList();
            }

            return points;
        }

        #region Presents
        /// <summary>
        /// Opens the preset dialog and, on OK, applies its choice, with a null choice clearing the
        /// preset. Returns true on OK even when the preset was cleared, and false otherwise.
        /// </summary>
        public bool ShowPresets()
        {
            using (ChartPresetView view = new ChartPresetView())
            {
                view.Preset = preset;

                if (view.ShowDialog(View) == DialogResult.OK)
                {
                    if (view.Preset != null)
                    {
                        // The preset is fetched by Id and reloaded, so the assigned object belongs
                        // to this module's session and carries the stored values.
                        ChartPreset p = session.GetObjectByKey<ChartPreset>(view.Preset.Id);
                        session.Reload(p, true);
                        Preset = p;
                    }
                    else
                    {
                        Preset = null;
                    }
                    return true;
                }
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Recomputes the data of every series from its tag; views, colors and axis ranges are left
        /// as they are.
        /// </summary>
        private void RefreshData()
        {
            Chart.Series.BeginUpdate();

            // Every series is expected to carry an (activity, item) tag here, since the tag is
            // unboxed without a check.
            foreach (Series series in Chart.Series)
            {
                KeyValuePair<Activity, ChartPresetItem> tag = (KeyValuePair<Activity, ChartPresetItem>)series.Tag;
                series.DataSource = GetData(tag.Key, tag.Value);
            }

            Chart.Series.EndUpdate();
        }

        protected virtual void OnPresetChanged()
        {
            if (this.PresetChanged != null)
            {
                PresetChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Splits-only and Zones-only refreshes update just their part. SelfRefresh updates splits,
        /// zones and data, any other reason reloads the series data, and Gears also refreshes the
        /// view's grid.
        /// </summary>
        public override void Refresh(RefreshReason reason)
        {
            if (reason == RefreshReason.Splits || reason == RefreshReason.SelfRefresh)
            {
                UpdateSplits();
            }

            if (reason == RefreshReason.Zones || reason == RefreshReason.SelfRefresh)
            {
                SetupZones();
            }

            if(reason != RefreshReason.Splits && reason != RefreshReason.Zones)
            {
                RefreshData();
            }

            if (reason == RefreshReason.Gears)
            {
                if (View != null && View.Grid != null)
                {
                    View.Grid.GridView.RefreshData();
                }
            }

            base.Refresh(reason);
        }

        /// <summary>
        /// Moves the series to the end of the series collection by swapping it with the current
        /// last one, then restyles both. Its Y axis is then moved ahead of the other axes on the
        /// same side.
        /// </summary>
        private void BringToFront(Series series)
        {
            Series next = series;
            if (next != null && Chart.Series.Count > 0)
            {
                Chart.SuspendLayout();

                Series last = Chart.Series.ToArray().Last();
                if (last != next)
                {
                    Chart.Series.Swap(last, next);
                }

                // The displaced series gets unfocused styling: area fills become fully
                // transparent, while bars fall back to the BarAlphaIndex transparency and a faint
                // border.
                if (last != next)
                {
                    if (last.View is AreaSeriesView)
                    {
                        ((AreaSeriesView)(last.View as AreaSeriesView)).Transparency = 255;
                    }
                    else if (last.View is BarSeriesView)
                    {
                        (last.View as BarSeriesView).Transparency = (byte)((1 - opacity * BarAlphaIndex) * 255);
                        (last.View as BarSeriesView).Border.Color = GetBarBorderColor(last, false);
                    }
                }

                // Focused fill transparency; opacity 0.25 gives (byte)(0.75 * 255) = 191.
                byte tv = (byte)((1 - opacity) * 255);

                if (next.View is AreaSeriesView && (next.View as AreaSeriesView).Transparency != tv)
                {
                    (next.View as AreaSeriesView).Transparency = (byte)((1 - opacity) * 255);
                }
                else if (next.View is BarSeriesView)
                {
                    (next.View as BarSeriesView).Transparency = (byte)((1 - opacity) * 255);
                    (next.View as BarSeriesView).Border.Color = GetBarBorderColor(next, true);
                }

                // The tag supplies the item whose Y axis is moved forward.
                KeyValuePair<Activity, ChartPresetItem> state = (KeyValuePair<Activity, ChartPresetItem>)next.Tag;
                ChartPresetItem item = state.Value;
                
                AxisBase axis = GetAxisY(item);
                // Axes are grouped by side because the focused axis only trades places with the
                // first axis aligned on its own side; with a single axis on that side nothing
                // moves.
                var leftOnlyItems = Diagram.SecondaryAxesY.Cast<IAxis>().Where(x => (x as Axis2D).Alignment == AxisAlignment.Near).ToList();
                var rightOnlyItems = Diagram.SecondaryAxesY.Cast<IAxis>().Where(x => (x as Axis2D).Alignment == AxisAlignment.Far).ToList();
                var axisYList = Diagram.SecondaryAxesY.Cast<IAxis>().ToList();
                if (item.Position == ChartPosition.Right && rightOnlyItems.Count > 1)
                {
                    int sourceIndex = axisYList.IndexOf(axis as IAxis);
                    int targetIndex = axisYList.IndexOf(rightOnlyItems.First());
                    if (sourceIndex != targetIndex)
                    {
                        Diagram.SecondaryAxesY.Swap(targetIndex, sourceIndex);
                    }
                }
                else if (item.Position == ChartPosition.Left && leftOnlyItems.Count > 1)
                {
                    int sourceIndex = axisYList.IndexOf(axis as IAxis);
                    int targetIndex = axisYList.IndexOf(leftOnlyItems.First());
                    if (sourceIndex != targetIndex)
                    {
                        Diagram.SecondaryAxesY.Swap(targetIndex, sourceIndex);
                    }
                }
                Chart.ResumeLayout(true);
            }
        }

        private bool IsZoneVisible()
        {
            return false;
        }

        /// <summary>
        /// Maps a fixed zone choice to its data type; any other value gives Distance, which
        /// SetupZones does not shade.
        /// </summary>
        private ChartData GetChartDataByZone(ChartZones zone)
        {
            switch (zone)
            {
                case ChartZones.Cadence: return ChartData.Cadence;
                case ChartZones.Gradient: return ChartData.Gradient;
                case ChartZones.HeartRate: return ChartData.HeartRate;
                case ChartZones.Power: return ChartData.Power;
                case ChartZones.Speed: return ChartData.Speed;
            }

            return ChartData.Distance;
        }

        /// <summary>
        /// Clears all strips and custom labels and restyles the focused Y axis and the primary X
        /// axis without touching ranges. It then draws zone strips for the chosen data type on the
        /// axis that shows it.
        /// </summary>
        public void SetupZones()
        {
            if (Diagram != null)
            {
                ChartPresetItem item = focusedItem;
                foreach (AxisYBase axis in axesy.Values)
                {
                    // Strips and labels are cleared on every axis, so zones drawn for a previously
                    // focused item disappear.
                    axis.Strips.Clear();
                    axis.CustomLabels.Clear();
                }

                // Restyling through SetupAxisY gives the focused axis its highlight again after a
                // focus change.
                if(axesy.Count > 0)SetupAxisY(GetAxisY(item));

                SetupAxisX(Diagram.AxisX, false);

                if (item != null && zonesVisible != ChartZones.None)
                {
                    ChartData type = zonesVisible == ChartZones.Auto ? item.Data : GetChartDataByZone(zonesVisible);

                    if (type == ChartData.Speed || type == ChartData.Cadence || type == ChartData.Gradient || type == ChartData.HeartRate || type == ChartData.Power)
                    {
                        // Zones of the current project are used, unless no project is open or the
                        // options ask for default zones; in that case zones without a project are
                        // queried.
                        Project project = Context.GetCurrentProject(session);
                        Project active = project != null && !Context.Options.UseDefaultZones ? project : null;
                        var criteria = active != null ? DevExpress.Data.Filtering.CriteriaOperator.Parse("Project = ? and Type = ?", active, GetZoneType(type)) :
                                                        DevExpress.Data.Filtering.CriteriaOperator.Parse("Project is null and Type = ?", GetZoneType(type));

                        var zones = new DevExpress.Xpo.XPCollection<TomShane.Velratec.Model.Zone>(session, criteria);

                        // When no series shows this data type there is no axis, and no strips are
                        // drawn.
                        AxisYBase axis = GetAxisForZone(type);

                        if (axis != null)
                        {
                            axis.Strips.BeginUpdate();

                            // Zones are walked by number. The first zone labels both its low and
                            // high bound and each later zone only its high bound, so adjacent
                            // zones get one label per shared boundary.
                            foreach (var zone in zones.OrderBy(x => x.No))
                            {
                                if (zone.No == 1)
                                    axis.CustomLabels.Add(new CustomAxisLabel(zone.Name, zone.Low));

                                axis.CustomLabels.Add(new CustomAxisLabel(zone.Name, zone.High));

                                var strip = new Strip(zone.Name, zone.Low, zone.High);


                                Color color;
                                // The strip uses the stored ARGB color at the top and, at the
                                // bottom, that color scaled by ZoneGradientIndex with full alpha.
                                strip.Color = color = Color.FromArgb(zone.Color);
                                strip.FillStyle.FillMode = FillMode.Gradient;
                                (strip.FillStyle.Options as RectangleGradientFillOptions).GradientMode = RectangleGradientMode.TopToBottom;
                                (strip.FillStyle.Options as RectangleGradientFillOptions).Color2 = Color.FromArgb((byte)(color.R * ZoneGradientIndex), (byte)(color.G * ZoneGradientIndex), (byte)(color.B * ZoneGradientIndex));
                                strip.ShowAxisLabel = false;

                                axis.Strips.Add(strip);
                            }

                            axis.Strips.EndUpdate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unmapped data types fall back to heart rate zones; SetupZones only calls this for the
        /// five mapped types.
        /// </summary>
        private ZoneType GetZoneType(ChartData type)
        {
            switch (type)
            {
                case ChartData.Cadence:
                    return ZoneType.Cadence;
                case ChartData.Gradient:
                    return ZoneType.Gradient;
                case ChartData.HeartRate:
                    return ZoneType.HeartRate;
                case ChartData.Power:
                    return ZoneType.Power;
                case ChartData.Speed:
                    return ZoneType.Speed;
            }

            return ZoneType.HeartRate;
        }

        /// <summary>
        /// Repaints the activity's series when its color changes.
        /// </summary>
        protected override void OnSetActivityColor(Activity activity)
        {
            base.OnSetActivityColor(activity);

            SetColor(activity);
        }

        /// <summary>
        /// Focused bars get the full border alpha of 240 and unfocused ones (byte)(240 * 0.33) =
        /// 79, both in the series' base color.
        /// </summary>
        private Color GetBarBorderColor(Series series, bool focused)
        {
            Color color = GetSeriesBaseColor(series);
            double tv = BorderLineAlpha * 0.33;
            if (!focused)
            {
                return Color.FromArgb((byte)tv, color);
            }

            return Color.FromArgb(BorderLineAlpha, color);
        }

        /// <summary>
        /// Only items with a Y axis in axesy are visited, which are the visible items of the
        /// current preset.
        /// </summary>
        private void SetColor(Activity activity)
        {
            foreach (ChartPresetItem item in axesy.Keys)
            {
                Series series = FindSeries(activity, item);
                if (series != null)
                {
                    Color color = GetSeriesBaseColor(series);

                    if (grayFill)
                    {
                        series.View.Color = Color.Gray;
                    }
                    else
                    {
                        series.View.Color = color;
                    }

                    if (series.View is AreaSeriesView)
                    {
                        AreaSeriesView view = series.View as AreaSeriesView;

                        // Only the focused area series has a visible fill; the others are fully
                        // transparent and show just their border.
                        view.Transparency = series == FocusedSeries ? (byte)((1 - opacity) * 255) : (byte)255;
                        view.Border.Color = Color.FromArgb(BorderLineAlpha, color);
                        view.MarkerOptions.Color = view.Border.Color;
                    }

                    if (item.Type == ChartType.Bars)
                    {
                        byte tv = (byte)((1 - opacity * BarAlphaIndex) * 255);
                        SideBySideBarSeriesView view = series.View as SideBySideBarSeriesView;

                        view.FillStyle.FillMode = FillMode.Solid;
                        view.Transparency = series == FocusedSeries ? (byte)((1 - opacity) * 255) : tv;
                        view.Border.Color = GetBarBorderColor(series, series == FocusedSeries);
                    }
                }
            }
        }

        private void UpdateColors()
        {
            foreach (Activity activity in Activities)
            {
                SetColor(activity);
            }
        }

        /// <summary>
        /// With activity colors, each series takes its activity's color. Otherwise it takes the
        /// item color darkened by 33% per color index, so a red channel of 200 at index 1 becomes
        /// (byte)(200 * 0.67) = 134, while index 0 keeps the color.
        /// </summary>
        private Color GetSeriesBaseColor(Series series)
        {
            KeyValuePair<Activity, ChartPresetItem> state = (KeyValuePair<Activity, ChartPresetItem>)series.Tag;
            Color color = state.Value.Preset.ActivityColor ? Color.FromArgb(state.Key.Color) : Color.FromArgb(state.Value.Color);

            if (!state.Value.Preset.ActivityColor)
            {
                int index = GetColorIndex(state.Key);
                if (index > 0)
                {
                    color = AdjustColor(color, index * 0.33f);
                }
            }

            return color;
        }

        private Color DesaturateColor(Color color)
        {
            double average = color.R * 0.299 + color.G * 0.587 + color.B * 0.144;
            if (average > 255)
            {
                average = 255;
            }

            return Color.FromArgb((byte)average, (byte)average, (byte)average);
        }

        /// <summary>
        /// Scales each channel by 1 - perc, and the result is fully opaque.
        /// </summary>
        private Color AdjustColor(Color color, double perc)
        {
            byte r = (byte)(color.R * (1 - perc));
            byte g = (byte)(color.G * (1 - perc));
            byte b = (byte)(color.B * (1 - perc));
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Bar borders keep the fixed thickness of 1 set in SetupSeries.
        /// </summary>
        private void UpdateLineWeight()
        {
            foreach (Series series in Chart.Series)
            {
                if (series.View is AreaSeriesView)
                {
                    (series.View as AreaSeriesView).Border.Thickness = weight;
                }
            }
        }

        /// <summary>
        /// Unfocused area series keep their full transparency. Every bar series is recomputed,
        /// because bar transparency depends on opacity whether or not the bar is focused.
        /// </summary>
        private void UpdateChartOpacity()
        {
            foreach (Series series in Chart.Series)
            {
                if (series.View is AreaSeriesViewBase && series == FocusedSeries)
                {
                    (series.View as AreaSeriesViewBase).Transparency = (byte)((1 - opacity) * 255);
                }
                else if (series.View is SideBySideBarSeriesView)
                {
                    byte tv = (byte)((1 - opacity * BarAlphaIndex) * 255);
                    (series.View as SideBySideBarSeriesView).Transparency = series == FocusedSeries ? (byte)((1 - opacity) * 255) : tv;
                    (series.View as SideBySideBarSeriesView).Border.Color = GetBarBorderColor(series, series == FocusedSeries);
                }
            }
        }

        /// <summary>
        /// Applies the grid, tick and marker switches in place. Grid and interlacing change only on
        /// the focused Y axis and the primary X axis, and markers change on every area and line
        /// series.
        /// </summary>
        private void UpdateSwitches()
        {
            if (Diagram != null)
            {
                AxisYBase ay = GetAxisY(FocusedItem);
                AxisX ax = Diagram.AxisX;

                if (ay != null)
                {
                    ay.GridLines.Visible = gridVisible && !IsZoneVisible();
                    ay.Interlaced = gridVisible && !IsZoneVisible();
                    ay.Tickmarks.MinorVisible = ticksVisible;
                }
                ax.GridLines.Visible = gridVisible && !IsZoneVisible();
                ax.Tickmarks.MinorVisible = ticksVisible;

                foreach (Series series in Chart.Series)
                {
                    if (series.View is AreaSeriesViewBase)
                    {
                        (series.View as AreaSeriesViewBase).MarkerVisibility = pointsVisible ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
                    }
                    else if (series.View is LineSeriesView)
                    {
                        (series.View as LineSeriesView).MarkerVisibility = pointsVisible ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the split list for the current activity in the preset's argument units. The
        /// list stays empty when splits are hidden or no activity or preset is set, and the chart
        /// is refreshed in every case.
        /// </summary>
        private void UpdateSplits()
        {
            splits = new List<ChartSplit>();

            if (Diagram != null && CurrentActivity != null && splitsVisible)
            {
                if (Preset != null)
                {
                    double sd = Context.MainModule.SplitDistance;

                    // The sign of the split distance is passed on to TrackSplits as its third
                    // argument.
                    TrackSplits tmpsplits = new TrackSplits(CurrentActivity, sd, Context.MainModule.SplitDistance < 0);

                    foreach (TrackSplitItem split in tmpsplits.Data)
                    {
                        // When stops are removed, time positions subtract the stop time, matching
                        // the arguments GetData produces.
                        ChartSplit d = Preset.Argument == ChartArgument.Distance ?
                            d = new ChartSplit(split.Split, split.EndPoint.Distance) :
                            d = new ChartSplit(split.Split, removeStops ? (split.EndPoint.ElapsedTime - split.EndPoint.ElapsedStops).TotalSeconds : split.EndPoint.ElapsedTime.TotalSeconds);

                        splits.Add(d);
                    }
                }
            }

            Chart.Refresh();
        }

        /// <summary>
        /// Treats (0, 0), any bound of -1 and an empty span as no selection. Otherwise it orders
        /// the bounds and applies them to the primary and all secondary X axes, so bar series zoom
        /// with the rest.
        /// </summary>
        public void ZoomToSelection(double start, double end)
        {
            if (start != 0 || end != 0)
            {
                if (start != -1 && end != -1 && start != end && Diagram != null)
                {
                    Chart.SuspendLayout();

                    if (start > end)
                    {
                        double s = start;
                        start = end;
                        end = s;
                    }

                    Diagram.AxisX.Range.SetMinMaxValues(start, end);

                    foreach (SecondaryAxisX axis in Diagram.SecondaryAxesX)
                    {
                        axis.Range.SetMinMaxValues(start, end);
                    }

                    Chart.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Restores the full X range computed from the loaded activities.
        /// </summary>
        public void ResetZoom()
        {
            SetupAxesX(true);
        }

        #region Helper classes
        /// <summary>
        /// Data item bound to a series; the property names Argument and Value must match the data
        /// members set in SetupSeries.
        /// </summary>
        private class ChartPoint
        {
            private double value = 0;
            private double argument = 0;

            public double Value
            {
                set { this.value = value; }
                get { return value; }
            }

            public double Argument
            {
                set { argument = value; }
                get { return argument; }
            }

            public ChartPoint(double argument, double value)
            {
                this.argument = argument;
                this.value = value;
            }
        }

        /// <summary>
        /// A split number and its position on the X axis, a distance or a number of seconds
        /// depending on the preset argument.
        /// </summary>
        internal class ChartSplit
        {
            public int No { get; set; }
            public double Value { get; set; }

            public ChartSplit(int no, double value)
            {
                No = no;
                Value = value;
            }
        }
        #endregion
    }
}
