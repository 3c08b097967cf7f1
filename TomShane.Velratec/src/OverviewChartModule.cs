/*
 * Turns activities from the current project, or from every project in the session, into
 * argument/value pairs that feed the first series of an overview chart. Public properties hold the
 * grouping interval, aggregate function, measured quantity, date range and id lists for region,
 * category, conditions, event and feeling, and most setters call AssignData while instant mode is
 * on. AssignData calls GetData. GetData builds a Dynamic LINQ filter with BuildFilter, groups and
 * aggregates the activities using the lookup tables from SetupLists, can merge the groups into
 * zero-valued time buckets, and trims zero entries at both ends. SetPeriod turns a named period
 * into dates on the view's date editors, and Refresh reloads the chart for most refresh reasons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using TomShane.Velratec.Model;
 
namespace TomShane.Velratec
{
  internal class OverviewChartModule : DocumentModule
  {
    #region Mode


    /// <summary>
    /// Casts the base view set by CreateView; the cast gives null if the base view is not an
    /// OverviewChartView.
    /// </summary>
    public OverviewChartView View
    {
      get { return base.View as OverviewChartView; }
    }

    #endregion
    #region Regions


    /// <summary>
    /// The getter writes the ids as "3, 5" and the setter parses them with StringToList, which
    /// accepts the spaces after the commas. Comparing the text first means that assigning the same
    /// ids does not reload.
    /// </summary>
    public string Regions
    {
      get { return ListToString( regions ); }
      set
      {
        if ( Regions != value )
        {
          regions = StringToList( value );
          // Filter lists reload only while filtering is also on, because BuildFilter ignores every
          // list when applyFilter is false.
          if ( instantMode && applyFilter )
            AssignData();
        }
      }
    }

    /// <summary>
    /// Returns the live list, so a caller that edits it skips the reload that the Regions setter
    /// would do.
    /// </summary>
    public List<int> RegionsList
    {
      get { return regions; }
    }

    #endregion
    #region Categories


    public string Categories
    {
      get { return ListToString( categories ); }
      set
      {
        if ( Categories != value )
        {
          categories = StringToList( value );
          if ( instantMode && applyFilter )
            AssignData();
        }
      }
    }

    /// <summary>
    /// GetData, GetMinDate and GetMaxDate read this flag to choose between all activities in the
    /// session and those of the current project. It reloads under instant mode whether or not
    /// filtering is on.
    /// </summary>
    public bool AllProjects
    {
      get { return allProjects; }
      set
      {
        if ( allProjects != value )
        {
          allProjects = value;
          if ( instantMode )
            AssignData();
        }
      }
    }

    public List<int> CategoriesList
    {
      get { return categories; }
    }

    #endregion

    #region Events


    public string Events
    {
      get { return ListToString( events ); }
      set
      {
        if ( Events != value )
        {
          events = StringToList( value );
          if ( instantMode && applyFilter )
            AssignData();
        }
      }
    }

    public List<int> EventsList
    {
      get { return events; }
    }

    #endregion
    #region Feeling


    public string Feeling
    {
      get { return ListToString( feeling ); }
      set
      {
        if ( Feeling != value )
        {
          feeling = StringToList( value );
          if ( instantMode && applyFilter )
            AssignData();
        }
      }
    }

    public List<int> FeelingList
    {
      get { return feeling; }
    }

    #endregion
    #region Conditions


    public string Conditions
    {
      get { return ListToString( conditions ); }
      set
      {
        if ( Conditions != value )
        {
          conditions = StringToList( value );
          if ( instantMode && applyFilter )
            AssignData();
        }
      }
    }

    public List<int> ConditionsList
    {
      get { return conditions; }
    }

    #endregion

    #region Interval


    /// <summary>
    /// Interval, Function and Quantity reload on every assignment while in instant mode, even when
    /// the value is unchanged.
    /// </summary>
    public OverviewInterval Interval
    {
      get { return interval; }
      set
      {
        interval = value;
        if ( instantMode )
          AssignData();
      }
    }

    private OverviewInterval interval = OverviewInterval.Month;

    public OverviewFunction Function
    {
      get { return function; }
      set
      {
        function = value;
        if ( instantMode )
          AssignData();
      }
    }


    public OverviewQuantity Quantity
    {
      get { return quantity; }
      set
      {
        quantity = value;
        if ( instantMode )
          AssignData();
      }
    }

    #endregion
    #region Filters


    public bool ApplyFilter
    {
      get { return applyFilter; }
      set
      {
        applyFilter = value;
        if ( instantMode )
          AssignData();
      }
    }

    private bool applyFilter = true;

    /// <summary>
    /// SetPeriod only writes the view's date editors; dateFrom and dateTo change only through the
    /// DateFrom and DateTo setters.
    /// </summary>
    public OverviewPeriod Period
    {
      get { return period; }
      set
      {
        period = value;
        SetPeriod( period );
        if ( instantMode && applyFilter )
          AssignData();
      }
    }


    public DateTime DateFrom
    {
      get { return dateFrom; }
      set
      {
        if ( dateFrom != value )
        {
          dateFrom = value;
          if ( instantMode && applyFilter )
            AssignData();
        }
      }
    }

    public DateTime DateTo
    {
      get { return new DateTime(dateTo.Year, dateTo.Month, dateTo.Day, 23, 59, 59); }
      set
      {
        if ( dateTo != value )
        {
          dateTo = new DateTime(value.Year, value.Month, value.Day, 23, 59, 59);
          if ( instantMode && applyFilter )
            AssignData();
        }
      }
    }

    /// <summary>
    /// Turning instant mode back on reloads once, so the chart catches up with the settings changed
    /// while it was off.
    /// </summary>
    public bool InstantMode
    {
      get { return instantMode; }
      set
      {
        if ( instantMode != value )
        {
          instantMode = value;
          if ( instantMode )
            AssignData();
        }
      }
    }

    private bool instantMode = true;

    #endregion
    #region Range


    private List<int> regions = new List<int>();
    private List<int> categories = new List<int>();
    private List<int> feeling = new List<int>();
    private List<int> conditions = new List<int>();
    private List<int> events = new List<int>();
    /// <summary>
    /// Before any setter runs, the range is the current calendar year.
    /// </summary>
    private DateTime dateFrom = new DateTime(DateTime.Now.Year, 1, 1);
    private DateTime dateTo = new DateTime(DateTime.Now.Year, 12, 31);

    #endregion
    #region Empty


    /// <summary>
    /// Reloads on every assignment, regardless of instantMode.
    /// </summary>
    public bool EmptyIntervals
    {
      get { return emptyIntervals; }
      set
      {
        emptyIntervals = value;
        AssignData();
      }
    }

    #endregion


    /// <summary>
    /// SetupLists must run before the first AssignData, because GetData indexes the tables it
    /// fills.
    /// </summary>
    public OverviewChartModule()
    {
      ImageIndex = 1;

      SetupLists();
    }

    protected override void Dispose( bool disposing )
    {
      base.Dispose( disposing );
    }

    protected override void CreateView()
    {
      base.View = new OverviewChartView();
    }

    public override void Show( Form parent )
    {
      base.Show( parent );
    }


    #region Lists


    /// <summary>
    /// arg maps an interval to the Dynamic LINQ key expression for GroupBy, and fnc maps a function
    /// to its aggregate name. sum, avg, max and min map a quantity to the member that the chosen
    /// function aggregates.
    /// </summary>
    Dictionary<OverviewInterval, string> arg;
    Dictionary<OverviewFunction, string> fnc;
    Dictionary<OverviewQuantity, string> sum;
    Dictionary<OverviewQuantity, string> avg;
    Dictionary<OverviewQuantity, string> max;
    Dictionary<OverviewQuantity, string> min;

    /// <summary>
    /// If the chosen function's table has no entry for a quantity, the indexer in GetData throws
    /// KeyNotFoundException. GetData's catch turns that into a null data source; for example, Speed
    /// has no entry in sum.
    /// </summary>
    private void SetupLists()
    {
      arg = new Dictionary<OverviewInterval, string>();
      arg.Add( OverviewInterval.Day, "OverviewDay" );
      arg.Add( OverviewInterval.Week, "OverviewWeek" );
      arg.Add( OverviewInterval.Month, "OverviewMonth" );
      arg.Add( OverviewInterval.Year, "OverviewYear" );
      arg.Add( OverviewInterval.Region, "Region" );
      arg.Add( OverviewInterval.Category, "OverviewCategory" );
      arg.Add( OverviewInterval.Event, "OverviewEvent" );
      arg.Add( OverviewInterval.Conditions, "OverviewConditions" );
      arg.Add( OverviewInterval.IntensityRating, "OverviewIntensityRating" );
      arg.Add( OverviewInterval.Project, "Project.Name" );


      fnc = new Dictionary<OverviewFunction, string>();
      fnc.Add( OverviewFunction.Average, "Average" );
      fnc.Add( OverviewFunction.Total, "Sum" );
      fnc.Add( OverviewFunction.Minimum, "Min" );
      fnc.Add( OverviewFunction.Maximum, "Max" );


      sum = new Dictionary<OverviewQuantity, string>();
      sum.Add( OverviewQuantity.Distance, "Distance" );
      sum.Add( OverviewQuantity.Time, "TotalTime.TotalSeconds" );
      sum.Add( OverviewQuantity.MovingTime, "MovingTime.TotalSeconds" );
      sum.Add( OverviewQuantity.ElevationGain, "ElevationGain" );
      sum.Add( OverviewQuantity.ElevationLoss, "ElevationLoss" );
      sum.Add( OverviewQuantity.EnergyBurned, "EnergyBurned" );
      sum.Add( OverviewQuantity.TrainingScore, "TrainingScore" );
      // Activity maps to a constant because GetData reads Count, not Value, for that quantity.
      sum.Add( OverviewQuantity.Activity, "0" );


      avg = new Dictionary<OverviewQuantity, string>();
      avg.Add( OverviewQuantity.Distance, "Distance" );
      avg.Add( OverviewQuantity.Time, "TotalTime.TotalSeconds" );
      avg.Add( OverviewQuantity.MovingTime, "MovingTime.TotalSeconds" );
      avg.Add( OverviewQuantity.Speed, "AverageSpeed" );
      avg.Add( OverviewQuantity.MovingSpeed, "MovingSpeed" );
      avg.Add( OverviewQuantity.ElevationGain, "ElevationGain" );
      avg.Add( OverviewQuantity.ElevationLoss, "ElevationLoss" );
      avg.Add( OverviewQuantity.AscentGradient, "AverageAscent" );
      avg.Add( OverviewQuantity.DescentGradient, "AverageDescent" );
      avg.Add( OverviewQuantity.HeartRate, "AverageHeartRate" );
      avg.Add( OverviewQuantity.Cadence, "AverageCadence" );
      avg.Add( OverviewQuantity.Power, "AveragePower" );
      avg.Add( OverviewQuantity.Temperature, "AverageTemperature" );
      avg.Add( OverviewQuantity.EnergyBurned, "EnergyBurned" );
      avg.Add( OverviewQuantity.TrainingScore, "TrainingScore" );


      max = new Dictionary<OverviewQuantity, string>();
      max.Add( OverviewQuantity.Distance, "Distance" );
      max.Add( OverviewQuantity.Time, "TotalTime.TotalSeconds" );
      max.Add( OverviewQuantity.MovingTime, "MovingTime.TotalSeconds" );
      max.Add( OverviewQuantity.Speed, "MaximumSpeed" );
      max.Add( OverviewQuantity.AverageSpeed, "AverageSpeed" );
      max.Add( OverviewQuantity.AverageMovingSpeed, "MovingSpeed" );
      max.Add( OverviewQuantity.ElevationGain, "ElevationGain" );
      max.Add( OverviewQuantity.ElevationLoss, "ElevationLoss" );
      max.Add( OverviewQuantity.AscentGradient, "MaximumAscent" );
      max.Add( OverviewQuantity.DescentGradient, "MaximumDescent" );
      max.Add( OverviewQuantity.AverageAscentGradient, "AverageAscent" );
      max.Add( OverviewQuantity.AverageDescentGradient, "AverageDescent" );
      max.Add( OverviewQuantity.EnergyBurned, "EnergyBurned" );
      max.Add( OverviewQuantity.TrainingScore, "TrainingScore" );
      max.Add( OverviewQuantity.HeartRate, "MaximumHeartRate" );
      max.Add( OverviewQuantity.AverageHeartRate, "AverageHeartRate" );
      max.Add( OverviewQuantity.Cadence, "MaximumCadence" );
      max.Add( OverviewQuantity.AverageCadence, "AverageCadence" );
      max.Add( OverviewQuantity.Power, "MaximumPower" );
      max.Add( OverviewQuantity.AveragePower, "AveragePower" );
      max.Add( OverviewQuantity.Temperature, "MaximumTemperature" );
      max.Add( OverviewQuantity.AverageTemperature, "AverageTemperature" );


      min = new Dictionary<OverviewQuantity, string>();
      min.Add( OverviewQuantity.Distance, "Distance" );
      min.Add( OverviewQuantity.Time, "TotalTime.TotalSeconds" );
      min.Add( OverviewQuantity.MovingTime, "MovingTime.TotalSeconds" );
      min.Add( OverviewQuantity.AverageSpeed, "AverageSpeed" );
      min.Add( OverviewQuantity.AverageMovingSpeed, "MovingSpeed" );
      min.Add( OverviewQuantity.ElevationGain, "ElevationGain" );
      min.Add( OverviewQuantity.ElevationLoss, "ElevationLoss" );
      min.Add( OverviewQuantity.AscentGradient, "MaximumAscent" );
      min.Add( OverviewQuantity.DescentGradient, "MaximumDescent" );
      min.Add( OverviewQuantity.AverageAscentGradient, "AverageAscent" );
      min.Add( OverviewQuantity.AverageDescentGradient, "AverageDescent" );
      min.Add( OverviewQuantity.EnergyBurned, "EnergyBurned" );
      min.Add( OverviewQuantity.TrainingScore, "TrainingScore" );
      min.Add( OverviewQuantity.HeartRate, "MinimumHeartRate" );
      min.Add( OverviewQuantity.AverageHeartRate, "AverageHeartRate" );
      min.Add( OverviewQuantity.AverageCadence, "AverageCadence" );
      min.Add( OverviewQuantity.AveragePower, "AveragePower" );
      min.Add( OverviewQuantity.Temperature, "MinimumTemperature" );
      min.Add( OverviewQuantity.AverageTemperature, "AverageTemperature" );
    }

    #endregion

    /// <summary>
    /// Binds the series to the Argument and Value properties of the OverviewData items that
    /// AssignData supplies.
    /// </summary>
    public void SetupChart()
    {
      Series s = View.Chart.Series[0];
      if ( s != null )
      {
        s.ArgumentDataMember = "Argument";
        s.ValueDataMembers.Clear();
        s.ValueScaleType = ScaleType.Numerical;
        s.ValueDataMembers.AddRange( new string[] { "Value" } );
      }
    }

    /// <summary>
    /// GetData can return null, and that null becomes the series data source; the totals are
    /// refreshed after the new source is set.
    /// </summary>
    public void AssignData()
    {
      Series s = View.Chart.Series[0];
      if ( s != null )
      {
        s.DataSource = GetData();
        View.UpdateTotals();
      }
    }

    #region Filter


    private OverviewFilter BuildFilter( bool xpoMode )
    {
      OverviewFilter result = new OverviewFilter();
      if ( applyFilter )
      {
        List<object> param = new List<object>();
        param.Add( DateFrom );
        param.Add( DateTo );

        string fIntbl = "Date";
        string fr = xpoMode ? String.Format( "{0} >= ? and {0} <= ?", fIntbl ) : String.Format( "{0} >= @0 and {0} <= @1", fIntbl );
        string fRegion = BuildSubFilter( "Region.Id", regions, param, xpoMode );
        // Guards Region.Id against activities without a region, but only when the region clause is
        // real and not the "1=1" placeholder.
        if ( regions != null && regions.Count > 0 )
          fRegion = " (Region != null) and (" + fRegion + ")";

        string fCategory = BuildSubFilter( "Category", categories.Cast<ActivityCategory>().ToList(), param, xpoMode );
        string fConditions = BuildSubFilter( "Conditions", conditions.Cast<ActivityConditions>().ToList(), param, xpoMode );
        string fEvents = BuildSubFilter( "Event", events.Cast<ActivityEvent>().ToList(), param, xpoMode );
        string fFeeling = BuildSubFilter( "Feeling", feeling.Cast<ActivityFeeling>().ToList(), param, xpoMode );

        // With regions [3, 5] and category [2], the command is "(Date >= @0 and Date <= @1) and (
        // (Region != null) and (Region.Id=@2 or Region.Id=@3)) and (Category=@4) and (1=1) and
        // (1=1) and (1=1)". The params are [from, to, 3, 5, category 2].
        result.Command = string.Format( "({0}) and ({1}) and ({2}) and ({3}) and ({4}) and ({5})", fr, fRegion, fCategory, fConditions, fEvents, fFeeling );
        result.Params = param.ToArray();
      }
      else
        result.Command = "1=1";
      return result;
    }

    private string BuildSubFilter( string property, IList list, List<object> param, bool xpoMode )
    {
      string result = "";
      if ( list != null )
        foreach ( var x in list )
        {
          string mask = xpoMode ? "?" : String.Format( "@{0}", param.Count );
          result += String.Format( " or {0}={1}", property, mask );
          param.Add( x );
        }
      // An empty or null list gives "1=1", which matches everything. Otherwise Substring(4)
      // removes the leading " or ".
      if ( result == "" )
        result = "1=1";
      else result = result.Substring( 4 );
      return result;
    }

    #endregion
    #region Data


    /// <summary>
    /// Returns null when there is no current project, no activities, or any exception. Otherwise it
    /// returns one OverviewData per non-null group key, with zero entries trimmed at both ends.
    /// </summary>
    private List<OverviewData> GetData()
    {
      if ( Context.CurrentProject == null )
        return null;

      // Snapshots the field so the whole query uses one function value.
      OverviewFunction function = this.function;

      List<Activity> activities = allProjects ? Context.Session.QueryInTransaction<Activity>().ToList() : Context.CurrentProject.Activities.ToList();
      if ( activities.Count == 0 ) return null;

      OverviewFilter filter = BuildFilter( false );
      System.Linq.IQueryable data = null;

      try
      {
        // Total, Maximum and Minimum share one pipeline: filter, order by Date, group by the
        // interval key, then project an anonymous type with Argument, Count and the aggregate of
        // the table member as Value.
        if ( function == OverviewFunction.Total )
          data = activities.AsQueryable().Where( filter.Command, filter.Params ).OrderBy( "Date" ).GroupBy( arg[interval], "it" ).Select( string.Format( "new (Key as Argument, Count() as Count, {0}({1}) as Value)", fnc[function], sum[quantity] ) );
        else if ( function == OverviewFunction.Maximum )
          data = activities.AsQueryable().Where( filter.Command, filter.Params ).OrderBy( "Date" ).GroupBy( arg[interval], "it" ).Select( string.Format( "new (Key as Argument, Count() as Count, {0}({1}) as Value)", fnc[function], max[quantity] ) );
        else if ( function == OverviewFunction.Minimum )
          data = activities.AsQueryable().Where( filter.Command, filter.Params ).OrderBy( "Date" ).GroupBy( arg[interval], "it" ).Select( string.Format( "new (Key as Argument, Count() as Count, {0}({1}) as Value)", fnc[function], min[quantity] ) );
        else if ( function == OverviewFunction.Average )
          switch ( quantity )
          {
            case OverviewQuantity.Speed:
              // Takes total distance over total seconds instead of a mean of speeds. For 10000 in
              // 1000 s and 2000 in 2000 s the result is 12000/3000 = 4, while the mean of the two
              // speeds would be 5.5.
              data = activities.AsQueryable().Where( filter.Command, filter.Params ).OrderBy( "Date" ).GroupBy( arg[interval], "it" ).Select( string.Format( "new (Key as Argument, Count() as Count, sum(Distance)/sum(TotalTime.TotalSeconds) as Value)" ) );
              break;
            case OverviewQuantity.MovingSpeed:
              data = activities.AsQueryable().Where( filter.Command, filter.Params ).OrderBy( "Date" ).GroupBy( arg[interval], "it" ).Select( string.Format( "new (Key as Argument, Count() as Count, sum(Distance)/sum(MovingTime.TotalSeconds) as Value)" ) );
              break;
            case OverviewQuantity.AscentGradient:
            case OverviewQuantity.DescentGradient:
            case OverviewQuantity.HeartRate:
            case OverviewQuantity.Cadence:
            case OverviewQuantity.Power:
            case OverviewQuantity.Temperature:
              // Weights each activity's average by PointCount + 1. For example, 150 with 99 points
              // and 120 with 0 points gives (100·150 + 1·120)/101 ≈ 149.7. The +1 keeps activities
              // that have no points in the sum and the divisor above zero.
              String filterString = "(1=1)";
              // Activities with a zero average for these sensor quantities are dropped before
              // grouping, so a missing reading does not pull the average down.
              if ( quantity == OverviewQuantity.HeartRate 
                || quantity == OverviewQuantity.Cadence 
                || quantity == OverviewQuantity.Power 
                || quantity == OverviewQuantity.Temperature)
                filterString = string.Format( "{0} != 0", avg[quantity] );
              data = activities.AsQueryable().Where( filter.Command, filter.Params ).Where( filterString ).OrderBy( "Date" ).GroupBy( arg[interval], "it" ).Select(
                string.Format( "new (Key as Argument, Count() as Count, sum((PointCount + 1) * {0}) / sum(PointCount + 1) as Value)", avg[quantity] ) );
              break;
            default:
              data = activities.AsQueryable().Where( filter.Command, filter.Params ).OrderBy( "Date" ).GroupBy( arg[interval], "it" ).Select( string.Format( "new (Key as Argument, Count() as Count, {0}({1}) as Value)", fnc[function], avg[quantity] ) );
              break;
          }

        List<OverviewData> result = new List<OverviewData>();

        // Seeds zero buckets only for the four time intervals. A group fills a bucket only when
        // its key text equals the bucket label exactly; otherwise the group is appended after the
        // seeded buckets.
        if ( emptyIntervals )
          switch ( interval )
          {
            case OverviewInterval.Year:
              result = GetYearList();
              break;
            case OverviewInterval.Month:
              result = GetMonthList();
              break;
            case OverviewInterval.Week:
              result = GetWeekList();
              break;
            case OverviewInterval.Day:
              result = GetDayList();
              break;
          }

        if ( data != null )
        {
          int count = data.Count();
        }

        foreach ( var tmp in data )
        {
          OverviewData od = new OverviewData();

          // Dynamic LINQ projects into runtime anonymous types, so the properties are read through
          // reflection.
          object argument = tmp.GetType().GetProperty( "Argument" ).GetValue( tmp, null );
          if ( argument != null )
          {
            // Region keys are labelled by their Name, and other keys by ToString. A key whose
            // label is already in the list overwrites that entry's value.
            string arg = argument is ActivityRegion ? ( argument as ActivityRegion ).Name : argument.ToString();
            OverviewData cOd = result.Find( x => x.Argument == arg );
            if ( cOd != null )
              od = cOd;
            else
              result.Add( od );
            od.Argument = arg;
            if ( quantity == OverviewQuantity.Activity )
              od.Value = (int)tmp.GetType().GetProperty( "Count" ).GetValue( tmp, null );
            else
            {
              od.Value = Math.Round( (double)tmp.GetType().GetProperty( "Value" ).GetValue( tmp, null ), 3 );
              // A 0/0 aggregate, such as a speed over groups with zero distance and zero time,
              // gives NaN and is charted as 0.
              if ( double.IsNaN( od.Value ) )
                od.Value = 0;
              if ( function == OverviewFunction.Average )
                if ( quantity == OverviewQuantity.Speed || quantity == OverviewQuantity.MovingSpeed )
                  od.Value = Speed.Convert( od.Value, SpeedUnits.Ms, Units.InternalSpeed );
            }
          }
        }

        // Leading and trailing zero entries are dropped, so seeded empty buckets remain only
        // between intervals that have data.
        TrimDataLeft( result );
        TrimDataRight( result );

        return result;
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// Runs at most the original count times, so an all-zero list empties without indexing past its
    /// end. The loop stops at the first non-zero value.
    /// </summary>
    private void TrimDataLeft( List<OverviewData> list )
    {
      int count = list.Count;
      for ( int i = 0; i < count; i++ )
      {
        if ( list[ 0 ].Value == 0 )
          list.Remove( list[ 0 ] );
        else if ( list[ 0 ].Value != 0 )
          break;
      }
    }

    /// <summary>
    /// Mirrors TrimDataLeft from the end of the list.
    /// </summary>
    private void TrimDataRight( List<OverviewData> list )
    {
      int count = list.Count;
      for ( int i = count - 1; i >= 0; i-- )
      {
        if ( list[ list.Count - 1 ].Value == 0 )
          list.Remove( list[ list.Count - 1 ] );
        else if ( list[ list.Count - 1 ].Value != 0 )
          break;
      }
    }

    /// <summary>
    /// One bucket per year from the earliest to the latest date in range. A range from year Y to
    /// Y+2 gives three labels.
    /// </summary>
    List<OverviewData> GetYearList()
    {
      List<OverviewData> Results = new List<OverviewData>();
      int iStartYear, iEndYear, iCount;

      iStartYear = GetMinDate().Year;
      iEndYear = GetMaxDate().Year;

      for ( iCount = iStartYear; iCount <= iEndYear; ++iCount )
        Results.Add( new OverviewData( iCount.ToString(), 0.0 ) );

      return Results;
    }

    List<OverviewData> GetMonthList()
    {
      List<OverviewData> Results = new List<OverviewData>();
      DateTime dStartDate = GetMinDate();
      DateTime dEndDate = GetMaxDate();

      // Steps one month at a time from the earliest activity date and stops once a step passes the
      // latest date. Labels are the culture's month name followed by the year.
      for ( DateTime dCurrDate = dStartDate; dCurrDate <= dEndDate; dCurrDate = dCurrDate.AddMonths( 1 ) )
      {
        string sLabel = DateTimeFormatInfo.CurrentInfo.GetMonthName( dCurrDate.Month ) + " " + dCurrDate.Year.ToString();
        Results.Add( new OverviewData( sLabel, 0.0 ) );
      }
      return Results;
    }

    List<OverviewData> GetWeekList()
    {
      List<OverviewData> Results = new List<OverviewData>();
      DateTime dStartDate = GetMinDate();
      // Moves back to Monday: a Wednesday has DayOfWeek 3 and goes back 2 days. A Sunday has
      // DayOfWeek 0 and so moves forward one day.
      DateTime dWs = dStartDate.AddDays( -( (int)dStartDate.DayOfWeek - 1 ) );
      DateTime dEndDate = GetMaxDate();

      for ( DateTime dCurrDate = dWs; dCurrDate <= dEndDate; dCurrDate = dCurrDate.AddDays( 7 ) )
      {
        string sLabel = Helpers.FirstDateOfWeek( dCurrDate.Date ).ToShortDateString();
        Results.Add( new OverviewData( sLabel, 0.0 ) );
      }
      return Results;
    }

    List<OverviewData> GetDayList()
    {
      List<OverviewData> Results = new List<OverviewData>();
      DateTime dStartDate = GetMinDate();
      DateTime dEndDate = GetMaxDate();

      // One bucket per day, labelled with the current culture's short date format.
      for ( DateTime dCurrDate = dStartDate; dCurrDate <= dEndDate; dCurrDate = dCurrDate.AddDays( 1 ) )
      {
        string sLabel = dCurrDate.Date.ToShortDateString();
        Results.Add( new OverviewData( sLabel, 0.0 ) );
      }
      return Results;
    }


    /// <summary>
    /// Only the date lower bound applies here, not the region or other list filters. With no
    /// matching activity, the current time is used.
    /// </summary>
    private DateTime GetMinDate()
    {
      List<Activity> activities = allProjects ? Context.Session.QueryInTransaction<Activity>().ToList() : Context.CurrentProject.Activities.ToList();
      DateTime? temp = activities.Where( d => d.Date >= dateFrom || !applyFilter ).Select( d => (DateTime?)d.Date ).Min();
      return temp == null ? DateTime.Now : temp.Value;
    }

    private DateTime GetMaxDate()
    {
      List<Activity> activities = allProjects ? Context.Session.QueryInTransaction<Activity>().ToList() : Context.CurrentProject.Activities.ToList();
      DateTime? temp = activities.Where( d => d.Date <= dateTo || !applyFilter ).Select( d => (DateTime?)d.Date ).Max();
      return temp == null ? DateTime.Now : temp.Value;
    }

    #endregion


    #region Util


    /// <summary>
    /// Null or empty text gives an empty list. Int32.Parse throws on any item that is not an
    /// integer, and that exception reaches the property setter's caller.
    /// </summary>
    private List<int> StringToList( string values )
    {
      List<int> result = new List<int>();
      if ( values != "" && values != null )
      {
        string[] tt = values.Split( ',' );
        foreach ( string tmp in tt )
          result.Add( Int32.Parse( tmp ) );

      }
      return result;
    }

    /// <summary>
    /// Joins the ids with ", " and removes the trailing separator; an empty list gives "".
    /// </summary>
    private string ListToString( List<int> list )
    {
      string result = "";
      foreach ( int i in list )
        result += i.ToString() + ", ";
      if ( result != "" )
        result = result.Remove( result.Length - 2 );
      return result;
    }

    /// <summary>
    /// Unlike the InstantMode setter, this sets the flag without reloading.
    /// </summary>
    public void SetInstantMode( bool state )
    {
      instantMode = state;
    }

    #endregion
    #region Period - Custom Range


    /// <summary>
    /// The date editors are editable only for Custom. Custom, and any period without a case here,
    /// leaves their values as they are.
    /// </summary>
    private void SetPeriod( OverviewPeriod period )
    {
      View.DateToEdit.Enabled = View.DateFromEdit.Enabled = period == OverviewPeriod.Custom;
      int Month = DateTime.Today.Month;
      int Year = DateTime.Today.Year;
      CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
      DayOfWeek iWeekStarts = cultureInfo.DateTimeFormat.FirstDayOfWeek;

      switch ( period )
      {
        case OverviewPeriod.Everything:
          View.DateFromEdit.EditValue = new DateTime( 1950, 1, 1 );
          View.DateToEdit.EditValue = new DateTime( 2050, 1, 1 );
          break;
        case OverviewPeriod.Last30Days:
          // Today minus 29 days gives 30 days including today; the 7 and 365 day cases follow the
          // same rule.
          View.DateFromEdit.EditValue = DateTime.Today.AddDays( -29 );
          View.DateToEdit.EditValue = DateTime.Today;
          break;
        case OverviewPeriod.Last365Days:
          View.DateFromEdit.EditValue = DateTime.Today.AddDays( -364 );
          View.DateToEdit.EditValue = DateTime.Today;
          break;
        case OverviewPeriod.Last7Days:
          View.DateFromEdit.EditValue = DateTime.Today.AddDays( -6 );
          View.DateToEdit.EditValue = DateTime.Today;
          break;
        case OverviewPeriod.LastMonth:
          // In January, last month is December of the previous year.
          int iMonth = Month <= 1 ? 12 : Month - 1;
          int iYear = Month <= 1 ? Year - 1 : Year;
          View.DateFromEdit.EditValue = new DateTime( iYear, iMonth, 1 );
          View.DateToEdit.EditValue = new DateTime( iYear, iMonth, DateTime.DaysInMonth( iYear, iMonth ) );
          break;
        case OverviewPeriod.LastWeek:
          // Starts from the beginning of the current week under the culture's first day of week,
          // then goes back 7 days to cover the previous full week.
          DateTime sw = DateTime.Today.StartOfWeek( iWeekStarts ).AddDays( -7 );
          View.DateFromEdit.EditValue = sw;
          View.DateToEdit.EditValue = sw.AddDays( 6 );
          break;
        case OverviewPeriod.LastYear:
          View.DateFromEdit.EditValue = new DateTime( Year - 1, 1, 1 );
          View.DateToEdit.EditValue = new DateTime( Year - 1, 12, 31 );
          break;
        case OverviewPeriod.ThisMonth:
          View.DateFromEdit.EditValue = new DateTime( Year, Month, 1 );
          View.DateToEdit.EditValue = new DateTime( Year, Month, DateTime.DaysInMonth( Year, Month ) );
          break;
        case OverviewPeriod.ThisWeek:
          DateTime ws = DateTime.Today.StartOfWeek( iWeekStarts );
          View.DateFromEdit.EditValue = ws;
          View.DateToEdit.EditValue = ws.AddDays( 6 );
          break;
        case OverviewPeriod.ThisYear:
          View.DateFromEdit.EditValue = new DateTime( Year, 1, 1 );
          View.DateToEdit.EditValue = new DateTime( Year, 12, 31 );
          break;
      }
    }

    private OverviewPeriod period;

    #endregion

    #region Refresh

    public override void Refresh( RefreshReason reason )
    {
      // Splits, Zones and Presets refreshes leave the chart as it is. Every other reason reloads
      // data and the view's region and value editors before the base refresh.
      if ( reason == RefreshReason.Splits || reason == RefreshReason.Zones || reason == RefreshReason.Presets )
      { }
      else
      {
        AssignData();
        View.SetupRegions();
        View.RefreshValueEditor();
      }
      base.Refresh( reason );
    }

    #endregion

    /// <summary>
    /// Until assigned, function and quantity hold their enum's zero value, and emptyIntervals and
    /// allProjects are false.
    /// </summary>
    private OverviewFunction function;
    private OverviewQuantity quantity;
    private bool emptyIntervals;
    private bool allProjects;
  }
}
