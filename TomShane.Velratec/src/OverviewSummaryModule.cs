/*
 * Builds a statistics summary of activities for an overview page. The activities can be narrowed
 * by a date range, by project scope and by lists of region, category, condition, event and feeling
 * ids. Each filter property setter stores its value and calls AssignData. AssignData reruns
 * GetData, which loads and filters the activities, works out totals, averages and extremes, and
 * passes both the activity list and the figures to the view's page. BeginUpdate and EndUpdate hold
 * back those reloads while several values change together, as SetPeriod does when it fills both
 * date editors from a preset period.
 */
namespace TomShane.Velratec
{
    using System;
    using System.Linq;
    using DevExpress.Xpo;
    using TomShane.Velratec.Model;

    internal class OverviewSummaryModule : DocumentModule
    {
        /// <summary>
        /// The range starts fully open, so an activity passes the date test in GetData until a
        /// range is set.
        /// </summary>
        private DateTime dateFrom = DateTime.MinValue;
        private DateTime dateTo = DateTime.MaxValue;
        private bool allProjects;
        private OverviewPeriod period;
        /// <summary>
        /// Nesting depth of BeginUpdate calls; AssignData does nothing while it is above zero.
        /// </summary>
        private int updateCounter;
        /// <summary>
        /// Each id list acts as a filter in GetData only when it is non-empty; an empty list lets
        /// every activity through on that attribute.
        /// </summary>
        private System.Collections.Generic.List<int> regions = new System.Collections.Generic.List<int>();
        private System.Collections.Generic.List<int> categories = new System.Collections.Generic.List<int>();
        private System.Collections.Generic.List<int> conditions = new System.Collections.Generic.List<int>();
        private System.Collections.Generic.List<int> events = new System.Collections.Generic.List<int>();
        private System.Collections.Generic.List<int> feeling = new System.Collections.Generic.List<int>();

        public OverviewSummaryModule()
        {
            // Selects the module's icon by index.
            this.ImageIndex = 1;
        }

        protected override void Dispose(bool disposing)
        {
                base.Dispose(disposing);
            }

        protected override void CreateView()
        {
            base.View = new OverviewSummaryView();
        }

        /// <summary>
        /// Hides the base View with a typed version; it returns null if the base view is not an
        /// OverviewSummaryView.
        /// </summary>
        public new OverviewSummaryView View
        {
            get { return base.View as OverviewSummaryView; }
        }

        public bool AllProjects
        {
            get { return this.allProjects; }
            set
            {
                // Reloads only when the flag really changes, so setting the same value twice does
                // not query again.
                if (this.allProjects != value)
                {
                    this.allProjects = value;
                    this.AssignData();
                }
            }
        }

        public OverviewPeriod Period
        {
            get { return this.period; }
            // There is no equality check here, so assigning the current period still reapplies its
            // date range to the editors.
            set
            {
                this.period = value;
                this.SetPeriod(this.period);
            }
        }

        public DateTime DateFrom
        {
            get { return this.dateFrom; }
            set
            {
                if (this.dateFrom != value)
                {
                    this.dateFrom = value;
                    this.AssignData();
                }
            }
        }

        public DateTime DateTo
        {
            // Always reports the end date as the last second of its day, whatever time part the
            // stored field has.
            get { return new DateTime(dateTo.Year, dateTo.Month, dateTo.Day, 23, 59, 59); }
            set
            {
                if (this.dateTo != value)
                {
                    // The stored end is moved to 23:59:59 so that the inclusive test in GetData
                    // keeps activities from any time on the last day.
                    this.dateTo = new DateTime(value.Year, value.Month, value.Day, 23, 59, 59);
                    this.AssignData();
                }
            }
        }

        public string Regions
        {
            // The list is exposed as a comma separated string; ListToString and StringToList turn
            // it into text and back.
            get { return ListToString(this.regions); }
            set
            {
                // The comparison is made on the string form, so a value that formats the same as
                // the current list does not trigger a reload.
                if (this.Regions != value)
                {
                    this.regions = this.StringToList(value);
                    this.AssignData();
                }
            }
        }

        /// <summary>
        /// Returns the live list itself; adding to it or removing from it changes the filter but
        /// does not call AssignData, so the caller must refresh afterwards.
        /// </summary>
        public System.Collections.Generic.List<int> RegionsList
        {
            get { return this.regions; }
        }

        public string Categories
        {
            get { return ListToString(this.categories); }
            set
            {
                if (this.Categories != value)
                {
                    this.categories = this.StringToList(value);
                    this.AssignData();
                }
            }
        }

        public System.Collections.Generic.List<int> CategoriesList
        {
            get { return this.categories; }
        }

        public System.Collections.Generic.List<int> FeelingList
        {
            get { return this.feeling; }
        }

        public string Feeling
        {
            get { return ListToString(this.feeling); }
            set
            {
                if (this.Feeling != value)
                {
                    this.feeling = this.StringToList(value);
                    this.AssignData();
                }
            }
        }

        public string Events
        {
            get { return ListToString(this.events); }
            set
            {
                if (this.Events != value)
                {
                    this.events = this.StringToList(value);
                    this.AssignData();
                }
            }
        }

        public System.Collections.Generic.List<int> EventsList
        {
            get { return this.events; }
        }

        public string Conditions
        {
            get { return ListToString(this.conditions); }
            set
            {
                if (this.Conditions != value)
                {
                    this.conditions = this.StringToList(value);
                    this.AssignData();
                }
            }
        }

        public System.Collections.Generic.List<int> ConditionsList
        {
            get { return this.conditions; }
        }

        public void BeginUpdate()
        {
            this.updateCounter++;
        }

        /// <summary>
        /// Every BeginUpdate needs a matching EndUpdate; the reload runs once the counter falls
        /// back to zero or below.
        /// </summary>
        public void EndUpdate()
        {
            this.updateCounter--;
            if (this.updateCounter <= 0)
                this.AssignData();
        }

        /// <summary>
        /// Entry point for redrawing; it recomputes everything from scratch on each call rather
        /// than updating figures piece by piece.
        /// </summary>
        public void AssignData()
        {
            if (this.updateCounter <= 0)
            {
                OverviewSummaryDataCollection summary = this.GetData();
                this.View.Page.SetData(summary.Source, summary.Data);
            }
        }

        /// <summary>
        /// Collects the filtered activities and one OverviewSummaryData entry per figure, and
        /// returns both in a single collection.
        /// </summary>
        private OverviewSummaryDataCollection GetData()
        {
            OverviewSummaryDataCollection summary = new OverviewSummaryDataCollection();
            System.Collections.Generic.List<OverviewSummaryData> data = new System.Collections.Generic.List<OverviewSummaryData>();

            // Every filter starts as accept-all and is swapped for a real test only when its id
            // list has entries.
            Func<Activity, bool> cat = (x) => { return true; };
            Func<Activity, bool> fln = (x) => { return true; };
            Func<Activity, bool> evn = (x) => { return true; };
            Func<Activity, bool> con = (x) => { return true; };
            Func<Activity, bool> reg = (x) => { return true; };

            // The date test is inclusive at both ends and reads the fields directly, so it uses
            // the stored end of day.
            Func<Activity, bool> c = (x) => x.Date >= this.dateFrom && x.Date <= this.dateTo;

            if (this.categories.Count > 0)
                cat = (x) => this.categories.Contains((int)x.Category);
            if (this.feeling.Count > 0)
                fln = (x) => this.feeling.Contains((int)x.Feeling);
            if (this.events.Count > 0)
                evn = (x) => this.events.Contains((int)x.Event);
            if (this.conditions.Count > 0)
                con = (x) => this.conditions.Contains((int)x.Conditions);
            if (this.regions.Count > 0)
                reg = (x) => x.Region != null && this.regions.Contains(x.Region.Id);

            // The scope chooses between all activities in the session and those of the current
            // project; in both cases the date test runs in memory after AsEnumerable.
            System.Collections.Generic.List<Activity> activities = this.allProjects ?
                (from x in Context.Session.QueryInTransaction<Activity>().AsEnumerable() where c(x) select x).ToList() :
                (from x in Context.CurrentProject.Activities.AsEnumerable() where c(x) select x).ToList();

            activities = (
                from x in activities
                where
                    cat(x) &&
                    evn(x) &&
                    con(x) &&
                    reg(x) &&
                    fln(x)
                select x).ToList();

            // These totals also work on an empty list, because Sum of nothing is zero.
            int activityCount = activities.Count;
            double distance = activities.Sum(x => x.Distance);
            double overallTime = activities.Sum(x => x.TotalTime.TotalSeconds);
            double movingTime = activities.Sum(x => x.MovingTime.TotalSeconds);
            // Speed is total distance over total time, converted from metres per second; for
            // example 10000 over 2000 seconds gives 5 m/s before conversion, and a zero time gives
            // 0 rather than a division by zero.
            double averageSpeed = overallTime > 0 ? Speed.Convert(distance / overallTime, SpeedUnits.Ms, Units.InternalSpeed, -1) : 0D;
            double movingSpeed = movingTime > 0 ? Speed.Convert(distance / movingTime, SpeedUnits.Ms, Units.InternalSpeed, -1) : 0D;
            int pointCount = activities.Sum(x => x.PointCount);

            // The first group of entries is tagged with the Overall category; the entries after it
            // repeat total time, average speed and elevation gain without a category.
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.Activity, activityCount));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.TotalTime, OverviewSummaryCategory.Overall, overallTime));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.Distance, distance));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.AverageSpeed, OverviewSummaryCategory.Overall, averageSpeed));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.ElevationGain, OverviewSummaryCategory.Overall, activities.Sum(x => x.ElevationGain)));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.EnergyBurned, activities.Sum(x => x.EnergyBurned)));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.TrainingScore, activities.Sum(x => x.TrainingScore)));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.TotalTime, overallTime));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.MovingTime, movingTime));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.StoppedTime, activities.Sum(x => x.StoppedTime.TotalSeconds)));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.AverageSpeed, activityCount > 0 ? averageSpeed : 0D));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.MovingSpeed, activityCount > 0 ? movingSpeed : 0D));
            // Min and Max throw on an empty sequence, so each one is guarded by the activity count
            // and falls back to 0.
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.MaximumSpeed, activityCount > 0 ? activities.Max(x => x.MaximumSpeed) : 0D));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.ElevationGain, activities.Sum(x => x.ElevationGain)));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.ElevationLoss, activities.Sum(x => x.ElevationLoss)));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.MinimumElevation, activityCount > 0 ? activities.Min(x => x.MinimumElevation) : 0D));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.MaximumElevation, activityCount > 0 ? activities.Max(x => x.MaximumElevation) : 0D));
            // Ascent and descent figures keep zero values, while the heart rate, cadence, power
            // and average temperature figures below pass true and leave out activities whose value
            // is exactly 0.
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.AverageAscent, this.CalcValue(activities, x => x.AverageAscent, FunctionType.Avg, false)));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.AverageDescent, this.CalcValue(activities, x => x.AverageDescent, FunctionType.Avg, false)));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.MaximumAscent, this.CalcValue(activities, x => x.MaximumAscent, FunctionType.Max, false)));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.MaximumDescent, this.CalcValue(activities, x => x.MaximumDescent, FunctionType.Max, false)));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.AverageHeartRate, this.CalcValue(activities, x => x.AverageHeartRate, FunctionType.Avg, true)));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.MinimumHeartRate, this.CalcValue(activities, x => x.MinimumHeartRate, FunctionType.Min, true)));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.MaximumHeartRate, this.CalcValue(activities, x => x.MaximumHeartRate, FunctionType.Max, true)));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.AverageCadence, this.CalcValue(activities, x => x.AverageCadence, FunctionType.Avg, true)));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.MaximumCadence, this.CalcValue(activities, x => x.MaximumCadence, FunctionType.Max, true)));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.AveragePower, this.CalcValue(activities, x => x.AveragePower, FunctionType.Avg, true)));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.MaximumPower, this.CalcValue(activities, x => x.MaximumPower, FunctionType.Max, true)));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.AverageTemperature, this.CalcValue(activities, x => x.AverageTemperature, FunctionType.Avg, true)));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.MinimumTemperature, this.CalcValue(activities, x => x.MinimumTemperature, FunctionType.Min, false)));
            data.Add(new OverviewSummaryData(OverviewSummaryQuantity.MaximumTemperature, this.CalcValue(activities, x => x.MaximumTemperature, FunctionType.Max, false)));

            summary.Data = data;
            summary.Source = activities;

            return summary;
        }

        /// <summary>
        /// Applies one aggregate to a property over the list and returns 0 when no activity is left
        /// after the optional exclusion.
        /// </summary>
        private double CalcValue(
            System.Collections.Generic.List<Activity> list,
            Func<Activity, double> property,
            FunctionType type,
            bool excludeValues,
            double value = 0D)
        {
            double result = 0;

            Func<Activity, bool> c = (x) => true;

            if (excludeValues)
                c = (x) => property(x) != value;

            list = (from x in list where c(x) select x).ToList();

            if (list.Count > 0)
            {
                if (type == FunctionType.Sum)
                    result = (from x in list select property(x)).Sum();

                if (type == FunctionType.Avg)
                    result = (from x in list select property(x) * (x.PointCount + 1)).Sum() / (from x in list select (x.PointCount + 1)).Sum();

                if (type == FunctionType.Min)
                    result = (from x in list select property(x)).Min();

                if (type == FunctionType.Max)
                    result = (from x in list select property(x)).Max();
            }

            return result;
        }

        /// <summary>
        /// Fills both date editors for a preset period, all inside one update bracket so that at
        /// most one reload happens when EndUpdate runs.
        /// </summary>
        private void SetPeriod(OverviewPeriod period)
        {
            this.BeginUpdate();

            // The date editors can be edited only for the Custom period, which has no case below
            // and so keeps whatever dates are already set.
            this.View.DateToEdit.Enabled = this.View.DateFromEdit.Enabled = period == OverviewPeriod.Custom;

            DateTime t = DateTime.Today;

            int month = DateTime.Today.Month;
            int year = DateTime.Today.Year;
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The start of the week follows the current thread's culture, so ThisWeek and LastWeek
            // can begin on different weekdays on different machines.
            DayOfWeek firstDay = culture.DateTimeFormat.FirstDayOfWeek;

            switch (period)
            {
                case OverviewPeriod.Everything:
                    // A fixed wide range stands in for an unbounded one.
                    this.View.DateFromEdit.EditValue = new DateTime(1950, 1, 1);
                    this.View.DateToEdit.EditValue = new DateTime(2050, 1, 1);
                    break;
                case OverviewPeriod.Last30Days:
                    // Subtracting 29 days and including today gives a span of 30 calendar days;
                    // the 7 and 365 day cases use the same off-by-one reasoning.
                    this.View.DateFromEdit.EditValue = DateTime.Today.AddDays(-29);
                    this.View.DateToEdit.EditValue = DateTime.Today;
                    break;
                case OverviewPeriod.Last365Days:
                    this.View.DateFromEdit.EditValue = DateTime.Today.AddDays(-364);
                    this.View.DateToEdit.EditValue = DateTime.Today;
                    break;
                case OverviewPeriod.Last7Days:
                    this.View.DateFromEdit.EditValue = DateTime.Today.AddDays(-6);
                    this.View.DateToEdit.EditValue = DateTime.Today;
                    break;
                case OverviewPeriod.LastMonth:
                    // In January the previous month is December of the year before; otherwise the
                    // month number simply drops by one in the same year.
                    int m = month <= 1 ? 12 : month - 1;
                    int y = month <= 1 ? year - 1 : year;
                    this.View.DateFromEdit.EditValue = new DateTime(y, m, 1);
                    // DaysInMonth gives the true last day, including February in leap years.
                    this.View.DateToEdit.EditValue = new DateTime(y, m, DateTime.DaysInMonth(y, m));
                    break;
                case OverviewPeriod.LastWeek:
                    // The previous week starts seven days before the start of the current week and
                    // runs for seven days.
                    DateTime w = ExtensionMethods.StartOfWeek(t, firstDay).AddDays(-7);
                    this.View.DateFromEdit.EditValue = w;
                    this.View.DateToEdit.EditValue = w.AddDays(6);
                    break;
                case OverviewPeriod.LastYear:
                    this.View.DateFromEdit.EditValue = new DateTime(year - 1, 1, 1);
                    this.View.DateToEdit.EditValue = new DateTime(year - 1, 12, 31);
                    break;
                case OverviewPeriod.ThisMonth:
                    this.View.DateFromEdit.EditValue = new DateTime(year, month, 1);
                    this.View.DateToEdit.EditValue = new DateTime(year, month, DateTime.DaysInMonth(year, month));
                    break;
                case OverviewPeriod.ThisWeek:
                    DateTime k = ExtensionMethods.StartOfWeek(t, firstDay);
                    this.View.DateFromEdit.EditValue = k;
                    this.View.DateToEdit.EditValue = k.AddDays(6);
                    break;
                case OverviewPeriod.ThisYear:
                    this.View.DateFromEdit.EditValue = new DateTime(year, 1, 1);
                    this.View.DateToEdit.EditValue = new DateTime(year, 12, 31);
                    break;
            }

            this.EndUpdate();
        }

        /// <summary>
        /// Turns a comma separated string into ids; null or empty gives an empty list, which means
        /// no filter.
        /// </summary>
        private System.Collections.Generic.List<int> StringToList(string values)
        {
            System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();

            if (values != "" && values != null)
            {
                string[] idx = values.Split(new char[] { ',' });

                foreach (string i in idx)
                {
                    // int.Parse accepts the spaces that ListToString puts after commas, but an
                    // empty or non-numeric part such as a trailing comma throws a FormatException.
                    list.Add(int.Parse(i));
                }
            }

            return list;
        }

        /// <summary>
        /// Joins ids with ", ", for example 3 and 7 give "3, 7, ", and the trailing separator is
        /// then cut off to leave "3, 7".
        /// </summary>
        private string ListToString(System.Collections.Generic.List<int> list)
        {
            string value = "";

            foreach (int i in list)
            {
                value += i.ToString() + ", ";
            }

            // An empty list leaves the string empty, so there is nothing to trim.
            if (value != "")
                value = value.Remove(value.Length - 2);

            return value;
        }

        public override void Refresh(RefreshReason reason)
        {
            base.Refresh(reason);
            // Any refresh of the module recomputes the summary after the base refresh has run.
            this.AssignData();
        }
    }
}
