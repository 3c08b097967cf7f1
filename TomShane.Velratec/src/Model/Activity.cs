/*
 * Defines the stored record of one activity for the DevExpress XPO object layer. Each persisted
 * value is kept in an internal unit and written through SetPropertyValue, so XPO sees every
 * change. An InUnits reader next to it converts that value to the unit chosen in Context.Options
 * each time it is read. Other members are worked out on each read, either from stored fields (end
 * time, stopped time, intensity) or from the lazily loaded TrackPoints collection (the Available
 * checks). The per-activity track-processing settings can be copied out as a TrackProcessorParams
 * snapshot.
 */
using System;
using System.Globalization;
using System.Linq;
using System.ComponentModel;

using DevExpress.Xpo;

using System.Diagnostics.CodeAnalysis;

namespace TomShane.Velratec.Model
{
    /// <summary>
    /// Maps the class to the Activities table; OwnTable inheritance gives it a table of its own for
    /// its fields, apart from the base class's storage.
    /// </summary>
    [Persistent("Activities"), MapInheritance(MapInheritanceType.OwnTable)]
    internal class Activity : SyncObject
    {
        /// <summary>
        /// Holds a UI selection state only; [NonPersistent] on the property keeps it out of the
        /// database.
        /// </summary>
        private bool selected;

        [NonPersistent]
        public bool Selected
        {
            get { return selected; }
            // Writes the field directly instead of using SetPropertyValue, so selecting an
            // activity raises no change notification and does not mark the object as modified.
            set { selected = value; }
        }

        /// <summary>
        /// Each new instance starts with the localized text stored under this key, so a freshly
        /// created activity already shows a name before the user types one.
        /// </summary>
        private string name = Global.Strings["Data.NewActivity"];

        /// <summary>
        /// Size(64) limits the database column to 64 characters.
        /// </summary>
        [LocalizableDisplayName("Activity.Name")]
        [Size(64)]
        [ActivityPropertyCategory(ActivityPropertyCategory.Overall, false)]
        public string Name
        {
            get { return name; }
            set { SetPropertyValue("Name", ref name, value); }
        }

        [LocalizableDisplayName("Activity.Record")]
        public bool Record
        {
            get
            {
                // True when at least one record item attached to this activity is the current
                // record of its own template. It loads the RecordItems collection to check, and it
                // is false when the collection is empty.
                return this.RecordItems.Any(x => x == x.Template.CurrentRecord);
            }
        }

        /// <summary>
        /// Set to the local clock time when the object is constructed.
        /// </summary>
        private DateTime date = DateTime.Now;

        [LocalizableDisplayName("Activity.Date")]
        public DateTime Date
        {
            get { return date; }
            set { SetPropertyValue("Date", ref date, value); }
        }

        public DateTime DateOnly
        {
            get
            {
                // Drops the time part, so two activities on the same calendar day give equal
                // values whatever time each started.
                return date.Date;
            }
        }

        [LocalizableDisplayName("Activity.Weekday")]
        public string Weekday
        {
            get
            {
                // The "dddd" pattern gives the full day name in the current culture. Some cultures
                // write day names in lower case, which is why the next step raises the first
                // letter.
                string weekday = date.ToString("dddd");

                // Guards the index and Substring calls against an empty result.
                if (weekday.Length > 0)
                {
                    // Only the first character changes. A lower-case name such as "lundi" becomes
                    // "Lundi", and a name that is already capitalised stays as it is.
                    weekday = Char.ToUpper(weekday[0]) + weekday.Substring(1);
                }

                return weekday;
            }
        }

        public DateTime EndTime
        {
            // Start plus duration. An activity starting at 08:00 with a TotalTime of 1:30 ends at
            // 09:30.
            get { return Date + TotalTime; }
        }

        /// <summary>
        /// Size(32) limits the stored course text to 32 characters.
        /// </summary>
        [LocalizableDisplayName("Activity.Course")]
        [Size(32)]
        public string Course
        {
            get { return course; } 
            set { SetPropertyValue("Course", ref course, value); }
        }

        [LocalizableDisplayName("Activity.Category")]
        public ActivityCategory Category
        {
            get { return category; }
            set { SetPropertyValue("Category", ref category, value); }
        }

        [LocalizableDisplayName("Activity.Event")]
        public ActivityEvent Event
        {
            get { return eventType; }
            set { SetPropertyValue("Event", ref eventType, value); }
        }

        [LocalizableDisplayName("Activity.Region")]
        public ActivityRegion Region
        {
            get { return region; }
            set { SetPropertyValue("Region", ref region, value); }
        }

        [LocalizableDisplayName("Activity.Feeling")]
        public ActivityFeeling Feeling
        {
            get { return feeling; }
            set { SetPropertyValue("Feeling", ref feeling, value); }
        }

        [LocalizableDisplayName("Activity.Conditions")]
        public ActivityConditions Conditions
        {
            get { return conditions; }
            set { SetPropertyValue("Conditions", ref conditions, value); }
        }

        /// <summary>
        /// SizeAttribute.Unlimited maps Description to an unbounded text column rather than a
        /// fixed-length one.
        /// </summary>
        [LocalizableDisplayName("Activity.Description")]
        [Size(SizeAttribute.Unlimited)]
        public string Description
        {
            get { return description; }
            set { SetPropertyValue("Description", ref description, value); }
        }

        [LocalizableDisplayName("Activity.Notes")]
        [Size(SizeAttribute.Unlimited)]
        public string Notes
        {
            get { return notes; }
            set { SetPropertyValue("Notes", ref notes, value); }
        }

        [LocalizableDisplayName("Activity.Color")]
        public int Color
        {
            get { return color; }
            set { SetPropertyValue("Color", ref color, value); }
        }

        /// <summary>
        /// The TypeConverter controls how the TimeSpan is shown and parsed in property grids. The
        /// stored value itself stays a plain TimeSpan.
        /// </summary>
        [LocalizableDisplayName("Activity.TotalTime")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Time, true)]
        [TypeConverter(typeof(TimeConverter))]
        public TimeSpan TotalTime
        {
            get { return totalTime; }
            set { SetPropertyValue("TotalTime", ref totalTime, value); }
        }

        [LocalizableDisplayName("Activity.Distance")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Overall, false)]
        [TypeConverter(typeof(DistanceConverter))]
        public double Distance
        {
            get { return distance; }
            set { SetPropertyValue("Distance", ref distance, value); }
        }

        /// <summary>
        /// Shares its display name with Distance. It is a plain number with no category or
        /// converter attribute, so it suits grids and charts that need a figure already in the
        /// user's unit.
        /// </summary>
        [LocalizableDisplayName("Activity.Distance")]
        public double DistanceInUnits
        {
            // Converts from the internal distance unit to the unit currently set in
            // Context.Options.DistanceUnits. Because the option is read each time, changing the
            // setting changes every later read without touching stored data.
            get { return Length.Convert(distance, Units.InternalDistance, Context.Options.DistanceUnits, 2); }
        }

        [LocalizableDisplayName("Activity.AverageSpeed")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Speed, true)]
        [TypeConverter(typeof(SpeedConverter))]
        public double AverageSpeed
        {
            get { return averageSpeed; }
            set { SetPropertyValue("AverageSpeed", ref averageSpeed, value); }
        }

        [LocalizableDisplayName("Activity.AverageSpeed")]
        public double AverageSpeedInUnits
        {
            // Same pattern as DistanceInUnits, applied to speed. The last argument varies between
            // these readers (2, 1, 0 or -1) and is passed unchanged to the conversion helper.
            get { return Speed.Convert(averageSpeed, Units.InternalSpeed, Context.Options.SpeedUnits, 1); }
        }

        [LocalizableDisplayName("Activity.ElevationGain")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Elevation, true)]
        [TypeConverter(typeof(ElevationConverter))]
        public double ElevationGain
        {
            get { return elevationGain; }
            set { SetPropertyValue("ElevationGain", ref elevationGain, value); }
        }

        [LocalizableDisplayName("Activity.ElevationGain")]
        public double ElevationGainInUnits
        {
            get { return Length.Convert(elevationGain, Units.InternalElevation, Context.Options.ElevationUnits, 0); }
        }

        /// <summary>
        /// Has no display name or category attribute, so it does not join the categorised
        /// properties the way EnergyBurned does. Both values are stored independently, and neither
        /// is computed from the other in this class.
        /// </summary>
        public double RawEnergyBurned
        {
            get { return rawEnergyBurned; }
            set { SetPropertyValue("RawEnergyBurned", ref rawEnergyBurned, value); }
        }

        [LocalizableDisplayName("Activity.EnergyBurned")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Overall, false)]
        [TypeConverter(typeof(EnergyConverter))]
        public double EnergyBurned
        {
            get { return energyBurned; }
            set { SetPropertyValue("EnergyBurned", ref energyBurned, value);}
        }

        [LocalizableDisplayName("Activity.EnergyBurned")]
        public double EnergyBurnedInUnits
        {
            get { return Energy.Convert(energyBurned, Units.InternalEnergy, Context.Options.EnergyUnits, 0); }
        }

        [LocalizableDisplayName("Activity.TrainingScore")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Overall, false)]
        [TypeConverter(typeof(IntegerConverter))]
        public double TrainingScore
        {
            get { return trainingScore; }
            set { SetPropertyValue("TrainingScore", ref trainingScore, value); }
        }
        
        [LocalizableDisplayName("Activity.IntensityRating")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Overall, false)]
        [TypeConverter(typeof(IntensityConverter))]
        public IntensityRating IntensityRating
        {
            get 
            {
                // Both zero checks are needed. A zero duration would divide by zero, and a zero
                // score would give rating 0 anyway, so either case returns None directly.
                if (totalTime.TotalMinutes != 0 && trainingScore != 0)
                    return (IntensityRating)(int)((trainingScore / totalTime.TotalMinutes) * 2);
                
                return IntensityRating.None;
            }
        }
        
        [LocalizableDisplayName("Activity.MovingTime")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Time, false)]
        [TypeConverter(typeof(TimeConverter))]
        public TimeSpan MovingTime
        {
            get { return movingTime; }
            set { SetPropertyValue("MovingTime", ref movingTime, value); }
        }

        [LocalizableDisplayName("Activity.StoppedTime")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Time, false)]
        [TypeConverter(typeof(TimeConverter))]
        public TimeSpan StoppedTime
        {
            // Computed on each read from the two stored times and has no field of its own. A
            // TotalTime of 2:00 with a MovingTime of 1:45 gives 0:15.
            get { return totalTime - movingTime; }
        }

        [LocalizableDisplayName("Activity.MovingSpeed")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Speed, false)]
        [TypeConverter(typeof(SpeedConverter))]
        public double MovingSpeed
        {
            get { return movingSpeed; }
            set { SetPropertyValue("MovingSpeed", ref movingSpeed, value); }
        }

        [LocalizableDisplayName("Activity.MovingSpeed")]
        public double MovingSpeedInUnits
        {
            // Uses the same conversion pattern as the other speed readers, with -1 as the final
            // argument.
            get { return Speed.Convert(movingSpeed, Units.InternalSpeed, Context.Options.SpeedUnits, -1); }
        }

        [LocalizableDisplayName("Activity.MaximumSpeed")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Speed, false)]
        [TypeConverter(typeof(SpeedConverter))]
        public double MaximumSpeed
        {
            get { return maximumSpeed; }
            set { SetPropertyValue("MaximumSpeed", ref maximumSpeed, value); }
        }
        
        [LocalizableDisplayName("Activity.MaximumSpeed")]
        public double MaximumSpeedInUnits
        {
            get { return Speed.Convert(maximumSpeed, Units.InternalSpeed, Context.Options.SpeedUnits, -1); }
        }

        [LocalizableDisplayName("Activity.ElevationLoss")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Elevation, false)]
        [TypeConverter(typeof(ElevationConverter))]
        public double ElevationLoss
        {
            get { return elevationLoss; }
            set { SetPropertyValue("ElevationLoss", ref elevationLoss, value); }
        }

        [LocalizableDisplayName("Activity.ElevationLoss")]
        public double ElevationLossInUnits
        {
            get { return Length.Convert(elevationLoss, Units.InternalElevation, Context.Options.ElevationUnits, 0); }
        }

        [LocalizableDisplayName("Activity.MinimumElevation")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Elevation, false)]
        [TypeConverter(typeof(ElevationConverter))]
        public double MinimumElevation
        {
            get { return minimumElevation; }
            set { SetPropertyValue("MinimumElevation", ref minimumElevation, value); }
        }

        [LocalizableDisplayName("Activity.MinimumElevation")]
        public double MinimumElevationInUnits
        {
            get { return Length.Convert(minimumElevation, Units.InternalElevation, Context.Options.ElevationUnits, 0); }
        }
        
        [LocalizableDisplayName("Activity.MaximumElevation")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Elevation, false)]
        [TypeConverter(typeof(ElevationConverter))]
        public double MaximumElevation
        {
            get { return maximumElevation; }
            set { SetPropertyValue("MaximumElevation", ref maximumElevation, value); }
        }

        [LocalizableDisplayName("Activity.MaximumElevation")]
        public double MaximumElevationInUnits
        {
            get { return Length.Convert(maximumElevation, Units.InternalElevation, Context.Options.ElevationUnits, 0); }
        }
    
        [LocalizableDisplayName("Activity.AverageAscent")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Gradient, false)]
        [TypeConverter(typeof(GradientConverter))]
        public double AverageAscent
        {
            get { return averageAscent; }
            set { SetPropertyValue("AverageAscent", ref averageAscent, value); }
        }

        [LocalizableDisplayName("Activity.AverageAscent")]
        public double AverageAscentInUnits
        {
            // Gradient readers convert from Units.InternalGradient to the gradient unit chosen in
            // Context.Options.
            get { return Gradient.Convert(averageAscent, Units.InternalGradient, Context.Options.GradientUnits, -1); }
        }

        [LocalizableDisplayName("Activity.AverageDescent")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Gradient, false)]
        [TypeConverter(typeof(GradientConverter))]
        public double AverageDescent
        {
            get { return averageDescent; }
            set { SetPropertyValue("AverageDescent", ref averageDescent, value); }
        }

        [LocalizableDisplayName("Activity.AverageDescent")]
        public double AverageDescentInUnits
        {
            get { return Gradient.Convert(averageDescent, Units.InternalGradient, Context.Options.GradientUnits, -1); }
        }

        [LocalizableDisplayName("Activity.MaximumAscent")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Gradient, false)]
        [TypeConverter(typeof(GradientConverter))]
        public double MaximumAscent
        {
            get { return maximumAscent; }
            set { SetPropertyValue("MaximumAscent", ref maximumAscent, value); }
        }
        
        [LocalizableDisplayName("Activity.MaximumAscent")]
        public double MaximumAscentInUnits
        {
            get { return Gradient.Convert(maximumAscent, Units.InternalGradient, Context.Options.GradientUnits, -1); }
        }

        [LocalizableDisplayName("Activity.MaximumDescent")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Gradient, false)]
        [TypeConverter(typeof(GradientConverter))]
        public double MaximumDescent
        {
            get { return maximumDescent; }
            set { SetPropertyValue("MaximumDescent", ref maximumDescent, value); }
        }

        [LocalizableDisplayName("Activity.MaximumDescent")]
        public double MaximumDescentInUnits
        {
            get { return Gradient.Convert(maximumDescent, Units.InternalGradient, Context.Options.GradientUnits, -1); }
        }

        [LocalizableDisplayName("Activity.AverageTemperature")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Temperature, false)]
        [TypeConverter(typeof(TemperatureConverter))]
        public double AverageTemperature
        {
            get { return averageTemperature; }
            set { SetPropertyValue("AverageTemperature", ref averageTemperature, value); }
        }

        [LocalizableDisplayName("Activity.AverageTemperature")]
        public double AverageTemperatureInUnits
        {
            // Temperature readers pass 1 as the final argument, like AverageSpeedInUnits.
            get { return Temperature.Convert(averageTemperature, Units.InternalTemperature, Context.Options.TemperatureUnits, 1); }
        }

        [LocalizableDisplayName("Activity.MinimumTemperature")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Temperature, false)]
        [TypeConverter(typeof(TemperatureConverter))]
        public double MinimumTemperature
        {
            get { return minimumTemperature; }
            set { SetPropertyValue("MinimumTemperature", ref minimumTemperature, value); }
        }

        [LocalizableDisplayName("Activity.MinimumTemperature")]
        public double MinimumTemperatureInUnits
        {
            get { return Temperature.Convert(minimumTemperature, Units.InternalTemperature, Context.Options.TemperatureUnits, 1); }
        }

        [LocalizableDisplayName("Activity.MaximumTemperature")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Temperature, false)]
        [TypeConverter(typeof(TemperatureConverter))]
        public double MaximumTemperature
        {
            get { return maximumTemperature; }
            set { SetPropertyValue("MaximumTemperature", ref maximumTemperature, value); }
        }

        [LocalizableDisplayName("Activity.MaximumTemperature")]
        public double MaximumTemperatureInUnits
        {
            get { return Temperature.Convert(maximumTemperature, Units.InternalTemperature, Context.Options.TemperatureUnits, 1); }
        }

        [LocalizableDisplayName("Activity.AverageHeartRate")]
        [ActivityPropertyCategory(ActivityPropertyCategory.HeartRate, false)]
        [TypeConverter(typeof(HeartRateConverter))]
        public double AverageHeartRate
        {
            get { return averageHeartRate; }
            set { SetPropertyValue("AverageHeartRate", ref averageHeartRate, value); }
        }

        [LocalizableDisplayName("Activity.AverageHeartRate")]
        public double AverageHeartRateInUnits
        {
            // Heart-rate readers convert through HeartRate.Convert between the internal heart-rate
            // unit and Context.Options.HeartRateUnits.
            get { return HeartRate.Convert(averageHeartRate, Units.InternalHeartRate, Context.Options.HeartRateUnits, -1); }
        }

        [LocalizableDisplayName("Activity.MinimumHeartRate")]
        [ActivityPropertyCategory(ActivityPropertyCategory.HeartRate, false)]
        [TypeConverter(typeof(HeartRateConverter))]
        public double MinimumHeartRate
        {
            get { return minimumHeartRate; }
            set { SetPropertyValue("MinimumHeartRate", ref minimumHeartRate, value); }
        }

        [LocalizableDisplayName("Activity.MinimumHeartRate")]
        public double MinimumHeartRateInUnits
        {
            get { return HeartRate.Convert(minimumHeartRate, Units.InternalHeartRate, Context.Options.HeartRateUnits, -1); }
        }

        [LocalizableDisplayName("Activity.MaximumHeartRate")]
        [ActivityPropertyCategory(ActivityPropertyCategory.HeartRate, false)]
        [TypeConverter(typeof(HeartRateConverter))]
        public double MaximumHeartRate
        {
            get { return maximumHeartRate; }
            set { SetPropertyValue("MaximumHeartRate", ref maximumHeartRate, value); }
        }
        
        [LocalizableDisplayName("Activity.MaximumHeartRate")]
        public double MaximumHeartRateInUnits
        {
            get { return HeartRate.Convert(maximumHeartRate, Units.InternalHeartRate, Context.Options.HeartRateUnits, -1); }
        }
        
        [LocalizableDisplayName("Activity.AverageCadence")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Performance, false)]
        [TypeConverter(typeof(CadenceConverter))]
        public double AverageCadence
        {
            get { return averageCadence; }
            set { SetPropertyValue("AverageCadence", ref averageCadence, value); }
        }

        [LocalizableDisplayName("Activity.AverageCadence")]
        public double AverageCadenceInUnits
        {
            // Cadence readers follow the same pattern, using Units.InternalCadence and
            // Context.Options.CadenceUnits.
            get { return Cadence.Convert(averageCadence, Units.InternalCadence, Context.Options.CadenceUnits, -1); }
        }

        [LocalizableDisplayName("Activity.MaximumCadence")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Performance, false)]
        [TypeConverter(typeof(CadenceConverter))]
        public double MaximumCadence
        {
            get { return maximumCadence; }
            set { SetPropertyValue("MaximumCadence", ref maximumCadence, value); }
        }

        [LocalizableDisplayName("Activity.MaximumCadence")]
        public double MaximumCadenceInUnits
        {
            get { return Cadence.Convert(maximumCadence, Units.InternalCadence, Context.Options.CadenceUnits, -1); }
        }

        [LocalizableDisplayName("Activity.AveragePower")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Performance, false)]
        [TypeConverter(typeof(PowerConverter))]
        public double AveragePower
        {
            get { return averagePower; }
            set { SetPropertyValue("AveragePower", ref averagePower, value); }
        }

        [LocalizableDisplayName("Activity.AveragePower")]
        public double AveragePowerInUnits
        {
            // Power readers follow the same pattern, using Units.InternalPower and
            // Context.Options.PowerUnits.
            get { return Power.Convert(averagePower, Units.InternalPower, Context.Options.PowerUnits, -1); }
        }

        [LocalizableDisplayName("Activity.MaximumPower")]
        [ActivityPropertyCategory(ActivityPropertyCategory.Performance, false)]
        [TypeConverter(typeof(PowerConverter))]
        public double MaximumPower
        {
            get { return maximumPower; }
            set { SetPropertyValue("MaximumPower", ref maximumPower, value); }
        }

        [LocalizableDisplayName("Activity.MaximumPower")]
        public double MaximumPowerInUnits
        {
            get { return Power.Convert(maximumPower, Units.InternalPower, Context.Options.PowerUnits, -1); }
        }

        public string OverviewWeek
        {
            // Gives the first day of the activity's week, as computed by Helpers.FirstDateOfWeek,
            // formatted as a short date. Activities in the same week therefore share one text key
            // to group by.
            get { return Helpers.FirstDateOfWeek(Date).ToShortDateString(); }
        }

        public string OverviewMonth
        {
            // The month name comes from the current culture, followed by a space and the
            // four-digit year. Every activity in one calendar month gets identical text.
            get { return DateTimeFormatInfo.CurrentInfo.GetMonthName(Date.Month) + " " + Date.Year.ToString(); }
        }

        public string OverviewDay
        {
            // Short-date text of the calendar day only, so activities on the same day compare
            // equal as strings.
            get { return Date.Date.ToShortDateString(); }
        }

        public string OverviewYear
        {
            get { return Date.Year.ToString(); }
        }

        public string OverviewCategory
        {
            // Gives the text that ToLookupValue produces for the stored category, for grouping or
            // display by category.
            get { return category.ToLookupValue(); }
        }

        public string OverviewEvent
        {
            get { return eventType.ToLookupValue(); }
        }

        public string OverviewConditions
        {
            get { return conditions.ToLookupValue(); }
        }

        public string OverviewIntensityRating
        {
            // Goes through the computed IntensityRating, so this text changes whenever TotalTime
            // or TrainingScore changes, even though it is never stored.
            get { return this.IntensityRating.ToLookupValue(); }
        }

        /// <summary>
        /// The points are stored in the TrackPoints column by way of TrackConverter. Because the
        /// property is delayed, the point data is fetched when first read rather than when the
        /// activity loads.
        /// </summary>
        [ValueConverter(typeof(TrackConverter))]
        [Persistent("TrackPoints")]
        [Delayed(false)]
        public TrackPointCollection TrackPoints
        {
            // The XPO delayed-property accessors replace a backing field. Any read, including
            // those made by the Available checks below, can trigger that first load.
            get { return GetDelayedPropertyValue<TrackPointCollection>("TrackPoints"); }
            set { SetDelayedPropertyValue<TrackPointCollection>("TrackPoints", value); }
        }

        /// <summary>
        /// The Activity side of the Project-Activity association. Setting it through
        /// SetPropertyValue lets XPO keep the project's collection in step.
        /// </summary>
        [Association("Project-Activity")]
        public Project Project 
        {
            get { return project; }
            set { SetPropertyValue("Project", ref project, value); }
        }

        /// <summary>
        /// Aggregated means XPO deletes these equipment links together with the activity. Without
        /// it, deleting an activity would leave orphaned link rows.
        /// </summary>
        [Aggregated]
        [Association("Activity-ActivityEquipmentLink", typeof(ActivityEquipmentLink))]
        public XPCollection<ActivityEquipmentLink> ActivityEquipmentLinks
        {
            get { return GetCollection<ActivityEquipmentLink>("ActivityEquipmentLinks"); }
        }

        /// <summary>
        /// Splits are aggregated too, so they belong to this activity and are removed with it.
        /// </summary>
        [Association("Activity-ActivitySplit", typeof(ActivitySplit))]
        [Aggregated]
        public XPCollection<ActivitySplit> ActivitySplits
        {
            get { return GetCollection<ActivitySplit>("ActivitySplits"); }
        }

        /// <summary>
        /// Record items belong to this activity and are deleted with it. The Record property above
        /// reads this collection.
        /// </summary>
        [Aggregated]
        [Association("Activity-RecordItem", typeof(RecordItem))]
        public XPCollection<RecordItem> RecordItems
        {
            get { return GetCollection<RecordItem>("RecordItems"); }
        }

        /// <summary>
        /// Backing fields for the properties in this class. Until a value is set they hold the
        /// language defaults (zero, false or null), and those defaults are what a new activity
        /// stores.
        /// </summary>
        private Project project;
        private bool deviceData;
        /// <summary>
        /// The smoothing degrees and passes are bytes, so each setting ranges from 0 to 255.
        /// </summary>
        private byte elevationSmoothingDegree;
        private byte elevationSmoothingPasses;
        private byte speedSmoothingDegree;
        private byte speedSmoothingPasses;
        private double zeroSpeedThreshold;
        private bool calculateDistance;
        private bool calculateSpeed;
        private bool calculateGradient;
        private bool calculateEnergy;
        private bool zerosInCadence;
        private bool zerosInPower;
        /// <summary>
        /// The lock flags are stored only. Nothing in this class reads them, and GetProcessorParams
        /// does not copy them.
        /// </summary>
        private bool lockOverall;
        private bool lockSpeed;
        private bool lockElevation;
        private bool lockGradient;
        private bool lockTemperature;
        private bool lockHeartRate;
        private bool lockCadence;
        private bool lockPower;

        /// <summary>
        /// The point count, interval statistics and coordinate bounds are stored as given. This
        /// class never derives them from TrackPoints, so whatever code changes the points must also
        /// keep these values in step.
        /// </summary>
        private int pointCount;
        private TimeSpan minimumInterval;
        private TimeSpan maximumInterval;
        private TimeSpan averageInterval;
        private double minimumLatitude;
        private double maximumLatitude;
        private double minimumLongitude;
        private double maximumLongitude;
        private string course;
        private ActivityCategory category;
        private ActivityEvent eventType;
        private ActivityRegion region;
        private ActivityFeeling feeling;
        private ActivityConditions conditions;
        private string description; 
        private string notes;
        private int color;
        private double rawEnergyBurned;
        private double energyBurned;
        private double trainingScore;
        private double distance;
        private TimeSpan totalTime;
        private TimeSpan movingTime;
        private double averageSpeed;
        private double movingSpeed;
        private double maximumSpeed;
        private double elevationGain;
        private double elevationLoss;
        private double maximumElevation;
        private double minimumElevation;
        private double averageAscent;
        private double averageDescent;
        private double maximumAscent;
        private double maximumDescent;
        private double averageTemperature;
        private double minimumTemperature;
        private double maximumTemperature;
        private double averageHeartRate;
        private double minimumHeartRate;
        private double maximumHeartRate;
        private double averageCadence;
        private double maximumCadence;
        private double averagePower;
        private double maximumPower;

        public bool DeviceData
        {
            get { return deviceData; }
            set { SetPropertyValue("DeviceData", ref deviceData, value); }
        }

        public byte ElevationSmoothingDegree
        {
            get { return elevationSmoothingDegree; }
            set { SetPropertyValue("ElevationSmoothingDegree", ref elevationSmoothingDegree, value); }
        }

        public byte ElevationSmoothingPasses
        {
            get { return elevationSmoothingPasses; }
            set { SetPropertyValue("ElevationSmoothingPasses", ref elevationSmoothingPasses, value); }
        }

        public byte SpeedSmoothingDegree
        {
            get { return speedSmoothingDegree; }
            set { SetPropertyValue("SpeedSmoothingDegree", ref speedSmoothingDegree, value); }
        }

        public byte SpeedSmoothingPasses
        {
            get { return speedSmoothingPasses; }
            set { SetPropertyValue("SpeedSmoothingPasses", ref speedSmoothingPasses, value); }
        }

        public double ZeroSpeedThreshold
        {
            get { return zeroSpeedThreshold; }
            set { SetPropertyValue("ZeroSpeedThreshold", ref zeroSpeedThreshold, value); }
        }

        public bool ZerosInCadence
        {
            get { return zerosInCadence; }
            set { SetPropertyValue("ZerosInCadence", ref zerosInCadence, value); }
        }

        public bool ZerosInPower
        {
            get { return zerosInPower; }
            set { SetPropertyValue("ZerosInPower", ref zerosInPower, value); }
        }

        public bool CalculateDistance
        {
            get { return calculateDistance; }
            set { SetPropertyValue("CalculateDistance", ref calculateDistance, value); }
        }

        public bool CalculateSpeed
        {
            get { return calculateSpeed; }
            set { SetPropertyValue("CalculateSpeed", ref calculateSpeed, value); }
        }

        public bool CalculateGradient
        {
            get { return calculateGradient; }
            set { SetPropertyValue("CalculateGradient", ref calculateGradient, value); }
        }

        public bool CalculateEnergy
        {
            get { return calculateEnergy; }
            set { SetPropertyValue("CalculateEnergy", ref calculateEnergy, value); }
        }

        public bool PositionAvailable
        {
            get
            {
                // A point counts as positioned only when both latitude and longitude are non-zero.
                // The scan stops at the first such point and returns false for an empty
                // collection.
                return TrackPoints.Any(x => x.Latitude != 0 && x.Longitude != 0);
            }
        }

        public bool SpeedAvailable
        {
            get
            {
                // Tests the raw speed of each point, not a processed or smoothed value. A single
                // non-zero reading is enough to make this true.
                return TrackPoints.Any(x => x.RawSpeed != 0);
            }
        }

        public bool DistanceAvailable
        {
            get
            {
                // Like SpeedAvailable, it checks the raw per-point distance and stops at the first
                // non-zero value.
                return TrackPoints.Any(x => x.RawDistance != 0);
            }
        }

        public bool CadenceAvailable
        {
            get
            {
                // Any non-zero cadence on any point makes this true. A track whose cadence is
                // recorded as all zeros reports no cadence.
                return TrackPoints.Any(x => x.Cadence != 0);
            }
        }

        public bool PowerAvailable
        {
            get
            {
                return TrackPoints.Any(x => x.Power != 0);
            }
        }

        public bool HeartRateAvailable
        {
            get
            {
                // Returns false when every point has a heart rate of zero, which includes the case
                // of no points at all.
                return TrackPoints.Any(x => x.HeartRate != 0);
            }
        }

        public bool GradientAvailable
        {
            get
            {
                // Uses the raw gradient of each point, in the same way SpeedAvailable and
                // DistanceAvailable use raw values.
                return TrackPoints.Any(x => x.RawGradient != 0);
            }
        }

        public bool TemperatureAvailable
        {
            get
            {
                // Temperature is tested against 255 rather than 0, so a reading of exactly zero
                // still counts as available temperature data.
                return TrackPoints.Any(x => x.Temperature != 255);
            }
        }

        public int PointCount
        {
            get { return pointCount; }
            set { SetPropertyValue("PointCount", ref pointCount, value); }
        }

        public int SplitCount
        {
            // Counts the associated splits, which loads the ActivitySplits collection if it has
            // not been loaded yet.
            get { return ActivitySplits.Count; }
        }

        public TimeSpan MinimumInterval
        {
            get { return minimumInterval; }
            set { SetPropertyValue("MinimumInterval", ref minimumInterval, value); }
        }

        public TimeSpan MaximumInterval
        {
            get { return maximumInterval; }
            set { SetPropertyValue("MaximumInterval", ref maximumInterval, value); }
        }

        public TimeSpan AverageInterval
        {
            get { return averageInterval; }
            set { SetPropertyValue("AverageInterval", ref averageInterval, value); }
        }

        public double MinimumLatitude
        {
            get { return minimumLatitude;}
            set { SetPropertyValue("MinimumLatitude", ref minimumLatitude, value); }
        }

        public double MaximumLatitude
        {
            get { return maximumLatitude; }
            set { SetPropertyValue("MaximumLatitude", ref maximumLatitude, value); }
        }

        public double MinimumLongitude
        {
            get { return minimumLongitude; }
            set { SetPropertyValue("MinimumLongitude", ref minimumLongitude, value); }
        }

        public double MaximumLongitude
        {
            get { return maximumLongitude; }
            set { SetPropertyValue("MaximumLongitude", ref maximumLongitude, value); }
        }

        public bool LockOverall
        {
            get { return lockOverall; }
            set { SetPropertyValue("LockOverall", ref lockOverall, value); }
        }

        public bool LockSpeed
        {
            get { return lockSpeed; }
            set { SetPropertyValue("LockSpeed", ref lockSpeed, value); }
        }

        public bool LockElevation
        {
            get { return lockElevation; }
            set { SetPropertyValue("LockElevation", ref lockElevation, value); }
        }

        public bool LockGradient
        {
            get { return lockGradient; }
            set { SetPropertyValue("LockGradient", ref lockGradient, value); }
        }

        public bool LockTemperature
        {
            get { return lockTemperature; }
            set { SetPropertyValue("LockTemperature", ref lockTemperature, value); }
        }

        public bool LockHeartRate
        {
            get { return lockHeartRate; }
            set { SetPropertyValue("LockHeartRate", ref lockHeartRate, value); }
        }

        public bool LockCadence
        {
            get { return lockCadence; }
            set { SetPropertyValue("LockCadence", ref lockCadence, value); }
        }

        public bool LockPower
        {
            get { return lockPower; }
            set { SetPropertyValue("LockPower", ref lockPower, value); }
        }

        /// <summary>
        /// Creates the object without an explicit session, leaving session handling to the base
        /// class.
        /// </summary>
        public Activity()
        {
        }

        /// <summary>
        /// XPO uses this constructor when it builds objects in a given session, including objects
        /// loaded from the database.
        /// </summary>
        public Activity(Session session) : base(session)
        {
        }

        /// <summary>
        /// XPO calls this hook only for newly created objects, not for loaded ones. A new activity
        /// therefore starts with an empty point collection, while a stored activity keeps the
        /// points read from its TrackPoints column.
        /// </summary>
        public override void AfterConstruction()
        {
            // Calls the base hook first so its setup runs before this class adds its own.
            base.AfterConstruction();

            TrackPoints = new TrackPointCollection();
        }

        protected override void OnChanged(string propertyName, Object oldValue, Object newValue)
        {
            // Forwards every change notification except one named "Selected". A change reported
            // under that name neither marks the activity as modified nor reaches base-class
            // handlers.
            if (propertyName != "Selected")
                base.OnChanged(propertyName, oldValue, newValue);
        }

        /// <summary>
        /// Copies the eleven processing settings (the four Calculate flags, the four smoothing
        /// values, both zero flags and the zero-speed threshold) into a new object. Since all are
        /// value types, later edits to the activity do not affect a snapshot already handed out.
        /// </summary>
        public TrackProcessorParams GetProcessorParams()
        {
            return new TrackProcessorParams
                       {
                           CalculateDistance = this.CalculateDistance,
                           CalculateEnergy = this.CalculateEnergy,
                           CalculateGradient = this.CalculateGradient,
                           CalculateSpeed = this.CalculateSpeed,
                           ElevationSmoothingDegree =
                               this.ElevationSmoothingDegree,
                           ElevationSmoothingPasses =
                               this.ElevationSmoothingPasses,
                           SpeedSmoothingDegree = this.SpeedSmoothingDegree,
                           SpeedSmoothingPasses = this.SpeedSmoothingPasses,
                           ZerosInCadence = this.ZerosInCadence,
                           ZerosInPower = this.ZerosInPower,
                           ZeroSpeedThreshold = this.ZeroSpeedThreshold
                       };
        }
    }
}
