/*
 * Shows health measurements over a chosen time span as a chart and a grid. GetData loads
 * HealthRecord objects from the context session, filtered by the HealthFilter span, and records
 * whether any visceral fat mass is present; the grid binds directly to that collection.
 * SetupSeries picks one or two numeric properties for the selected HealthData, turns records with
 * positive values into date/value points, and binds them to the first two chart series, colored by
 * a palette entry chosen from the HealthData value. Changing HealthFilter reloads and re-binds
 * through Refresh, while changing HealthData only rebuilds the series from records already loaded.
 */
using System.Drawing;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraCharts;
using TomShane.Velratec.Model;
using System;
using System.Collections.Generic;

namespace TomShane.Velratec
{
    class HealthModule : DocumentModule
    {
        private XPCollection<HealthRecord> data;
        private PaletteEntry[] palette;
        private HealthData healthData;
        /// <summary>
        /// Set by GetData from the loaded records; SetupSeries reads it to decide whether the
        /// VisceralFat choice plots VisceralFatRatio or VisceralRating.
        /// </summary>
        private bool isVisceralFatMassAvailable;
        private bool trendLine;
        private HealthFilter healthFilter = HealthFilter.Month;

        public HealthView View 
        {
            get { return base.View as HealthView; }
        }

        public bool IsVisceralFatMassAvailable
        {
            get { return isVisceralFatMassAvailable; }
        }

        public bool TrendLine 
        {
            get { return trendLine; }
            // Toggles the first indicator of each of the first two series, so both series views
            // are assumed to be LineSeriesView instances that each have at least one indicator.
            set 
            {
                trendLine = value;
                LineSeriesView lv1 = Chart.Series[0].View as LineSeriesView;
                LineSeriesView lv2 = Chart.Series[1].View as LineSeriesView;
                lv1.Indicators[0].Visible = value;
                lv2.Indicators[0].Visible = value;
            }
        }

        public HealthData HealthData
        {
            get { return healthData; }
            // Rebuilds the chart series at once from the records already loaded; nothing is
            // reloaded from the session here.
            set
            {
                healthData = value;
                SetupSeries(healthData);
            }
        }

        public HealthFilter HealthFilter
        {
            get { return healthFilter; }
            // Reloads records for the new span through Refresh, which also re-binds the grid and
            // rebuilds the series.
            set 
            {
                healthFilter = value;
                Refresh(RefreshReason.SelfRefresh);
            }
        }

        /// <summary>
        /// Date and measured value for one plotted point, built by SetupSeries from a HealthRecord.
        /// </summary>
        class ChartPoint 
        {
            private double value;
            private DateTime argument;

            public double Value
            {
                get { return value; }
                set { this.value = value; }
            }

            public DateTime Argument
            {
                get { return argument; }
                set { argument = value; }
            }

            public ChartPoint(DateTime argument, double value)
            {
                this.argument = argument;
                this.value = value;
            }
        }

        ChartControl Chart 
        {
            get { return View.Chart; }
        }

        XYDiagram Diagram 
        {
            get { return View.Chart.Diagram as XYDiagram; }
        }

        /// <summary>
        /// Order matters: the view's chart must already exist for the palette, data must be loaded
        /// before the HealthData setter builds the series, and SetupSeries reads both data and the
        /// visceral fat flag that GetData sets.
        /// </summary>
        public HealthModule()
        {
            ImageIndex = 7;
            // SetupColors indexes this array by the numeric HealthData value, so those values have
            // to stay below 16.
            palette = Chart.GetPaletteEntries(16);
            data = GetData();
            View.Grid.DataSource = data;
            HealthData = HealthData.Weight;
        }

        protected override void Dispose(bool disposing) 
        {
            if (disposing && data != null) 
            {
                data.Dispose();
                data = null;
            }
            base.Dispose(disposing);
        }

        protected override void CreateView()
        {
            base.View = new HealthView();
        }

        /// <summary>
        /// Does nothing unless the diagram is an XYDiagram. prop gives the first series' value;
        /// prop2 is set only for HeartRate, BloodPressure and Metabolism and feeds the second
        /// series, e.g. BloodPressure plots systolic in series 0 and diastolic in series 1.
        /// </summary>
        public void SetupSeries(HealthData value) 
        {
            if (Diagram != null)
            {
                Func<HealthRecord, double> prop = null;
                Func<HealthRecord, double> prop2 = null;

                switch (value)
                {
                    case HealthData.Weight:
                        prop = x => x.Weight;
                        break;
                    case HealthData.BodyMassIndex:
                        prop = x => x.BodyMassIndex;
                        break;
                    case HealthData.MuscleMass:
                        prop = x => x.MuscleMass;
                        break;
                    case HealthData.BoneMass:
                        prop = x => x.BoneMass;
                        break;
                    case HealthData.BodyWater:
                        prop = x => x.BodyWater;
                        break;
                    case HealthData.SkinFold:
                        prop = x => x.SkinFold;
                        break;
                    case HealthData.BodyFat:
                        prop = x => x.BodyFatRatio;
                        break;
                    case HealthData.PhysiqueRating:
                        prop = x => x.PhysiqueRating;
                        break;
                    case HealthData.MetabolicAge:
                        prop = x => x.MetabolicAge;
                        break;
                    case HealthData.Sleep:
                        prop = x => x.Sleep;
                        break;
                    case HealthData.HeartRate:
                        prop = x => x.RestingHeartRate;
                        prop2 = x => x.MaximumHeartRate;
                        break;
                    case HealthData.BloodPressure:
                        prop = x => x.SystolicPressure;
                        prop2 = x => x.DiastolicPressure;
                        break;
                    case HealthData.Metabolism:
                        prop = x => x.BasalMetabolicRate;
                        prop2 = x => x.ActiveMetabolicRate;
                        break;
                    case HealthData.VisceralFat:
                        // If all loaded records have VisceralFatMass 0, the flag is false and
                        // VisceralRating is plotted instead of VisceralFatRatio.
                        if (IsVisceralFatMassAvailable)
                            prop = x => x.VisceralFatRatio;
                        else 
                            prop = x => x.VisceralRating;
                        break;
                }

                Series s1 = Chart.Series[0];
                Series s2 = Chart.Series[1];

                SetupColors(s1, value);

                // Records whose selected value is zero or negative are left out, so unmeasured
                // entries are not plotted as zero points.
                var dep1 = data.Where(x => prop(x) > 0);

                IEnumerable<ChartPoint> list = dep1.Select(x => new ChartPoint(x.Date, prop(x)));
                // Count() enumerates the query; when no record qualifies, the series is given a
                // new empty list instead.
                if (list.Count() > 0)
                    s1.DataSource = list;
                else
                    s1.DataSource = new List<ChartPoint>();

                if (prop2 != null)
                {
                    // Both series get the same color, because the palette entry depends only on
                    // the HealthData value.
                    SetupColors(s2, value);

                    var dep2 = data.Where(x => prop2(x) > 0);

                    IEnumerable<ChartPoint> lis = dep2.Select(x => new ChartPoint(x.Date, prop2(x)));
                    if (lis.Count() > 0)
                        s2.DataSource = lis;
                    else
                        s2.DataSource = new List<ChartPoint>();

                    // The second series is shown only for the paired measurements and hidden for
                    // every single-value choice.
                    s2.Visible = true;
                }
                else 
                {
                    s2.Visible = false;
                }
            }
        }

        /// <summary>
        /// Applies one palette color to the series line and its markers; the series view must be a
        /// LineSeriesView for the marker color to be set.
        /// </summary>
        private void SetupColors(Series series, HealthData value) 
        {
            Color color = palette[(int)value].Color;

            series.View.Color = color;

            (series.View as LineSeriesView).LineMarkerOptions.Color = color;
        }

        /// <summary>
        /// Builds a "Date &gt; ?" criterion from today minus the span: Week subtracts 7 days, Month
        /// one month, ThreeMonths three, SixMonths six, Year one year. Any other HealthFilter value
        /// leaves the criterion null, so no date condition applies.
        /// </summary>
        private XPCollection<HealthRecord> GetData() 
        {
            CriteriaOperator crit = null;
            DateTime today = DateTime.Today;

            if (healthFilter == TomShane.Velratec.HealthFilter.Month)
            {
                crit = CriteriaOperator.Parse("Date > ?", today.AddMonths(-1));
            }
            else if (healthFilter == TomShane.Velratec.HealthFilter.ThreeMonths) 
            {
                crit = CriteriaOperator.Parse("Date > ?", today.AddMonths(-3));
            }
            else if (healthFilter == TomShane.Velratec.HealthFilter.SixMonths) 
            {
                crit = CriteriaOperator.Parse("Date > ?", today.AddMonths(-6));
            }
            else if (healthFilter == TomShane.Velratec.HealthFilter.Week)
            {
                crit = CriteriaOperator.Parse("Date > ?", today.AddDays(-7));
            }
            else if (healthFilter == TomShane.Velratec.HealthFilter.Year)
            {
                crit = CriteriaOperator.Parse("Date > ?", today.AddYears(-1));
            }

            // InTransaction evaluation applies the criterion inside the session's current
            // transaction, so uncommitted changes made in that session are included.
            XPCollection<HealthRecord> list = new XPCollection<HealthRecord>(PersistentCriteriaEvaluationBehavior.InTransaction, Context.Session, crit);

            // Summing enumerates every loaded record; any non-zero total marks visceral fat mass
            // as available.
            double vf = list.Sum(x => x.VisceralFatMass);
            isVisceralFatMassAvailable = (vf != 0);

            return list;
        }
        /// <summary>
        /// Only All and SelfRefresh reload; other reasons go straight to the base class. Data is
        /// reloaded before SetupSeries so the series and the visceral fat flag match the new span.
        /// </summary>
        public override void Refresh(RefreshReason reason)
        {
            if (reason == RefreshReason.All || reason == RefreshReason.SelfRefresh) 
            {
                data = GetData();
                View.Grid.DataSource = data;

                SetupSeries(healthData);
            }
            base.Refresh(reason);
        }
    }
}
