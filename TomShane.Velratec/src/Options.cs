/*
 * Keeps application settings as persistent Option records and exposes them as typed properties.
 * Each record is identified by a key and is either global, with no project, or tied to the current
 * project. All reads and writes go through the indexer, which finds or creates the record in a
 * private unit of work, so changes stay pending until SaveChanges commits them or CancelChanges
 * reverts them. The theme, most units and the heart-rate and power references are copied into
 * fields by ReloadCachedValues and read from there; the other values are converted from the stored
 * record on every get. Health records can overwrite resting and maximum heart rate and weight, and
 * project-scoped defaults can be seeded from the global ones.
 */
using System;
using System.Linq;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.Utils.Drawing;
using System.Data;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Helpers;
using System.Windows.Forms;
using TomShane.Velratec;
using TomShane.Velratec.Model;
using System.Reflection.Emit;
using TomShane.Velratec.Weather;
using System.Media;

namespace TomShane.Velratec
{
	/// <summary>
	/// Owns its unit of work and the option collection loaded from it; both are released in
	/// Dispose, after which the indexer returns null.
	/// </summary>
	class Options : Disposable
	{
		/// <summary>
		/// Looks up an option by exact, case-sensitive key. When global is true or no project is
		/// open, only records without a project match; otherwise only records whose project id
		/// equals the current project's. A missing record is created in the unit of work and added
		/// to the collection, so reading any key leaves a new unsaved record that the next
		/// SaveChanges stores. Returns null only when the collection is null, as after Dispose.
		/// </summary>
		public Option this[string key, bool global = true]
		{
			get {
				if (collection != null)
				{
					Option option = collection.FirstOrDefault(x => x.Key == key && (global || Context.CurrentProject == null ? x.Project == null : (x.Project != null && x.Project.Id == Context.CurrentProject.Id)));
					if (option != null)
						return option;

					option = new Option(session) { Key = key, Project = global || Context.CurrentProject == null ? null : Context.GetCurrentProject(session) };
					collection.Add(option);
					return option;
				}
				return null;
			}
		}

		public UnitOfWork Session { get { return session; } }
		public string Language { get { return ConfigFile.Langugage; } set { ConfigFile.Langugage = value; } }
		public bool ForceLanguage { get { return ConfigFile.ForceLanguage; } set { ConfigFile.ForceLanguage = value; } }
		/// <summary>
		/// Setters of the cached properties write the stored record and the field together, while
		/// their getters read only the field, so a stored value changed another way is seen only
		/// after ReloadCachedValues.
		/// </summary>
		public Theme Theme { get { return theme; } set { this["Options.Theme"].Value = (int)value; theme = value; } }
		public bool AutoOpenProjects { get { return this["Options.AutoOpenProjects"].ToBool(true); } set { this["Options.AutoOpenProjects"].Value = value; } }
		public bool AutoRefresh { get { return this["Options.AutoRefresh"].ToBool(true); } set { this["Options.AutoRefresh"].Value = value; } }
		public bool DetectProxy { get { return this["Options.DetectProxy"].ToBool(false); } set { this["Options.DetectProxy"].Value = value; } }
		/// <summary>
		/// FindSystemTimeZoneById throws when the stored id is not a time zone known on this
		/// machine; TimeZoneId returns the raw string without that lookup.
		/// </summary>
		public TimeZoneInfo TimeZone { get { return TimeZoneInfo.FindSystemTimeZoneById(this["Options.TimeZone"].ToString(TimeZoneInfo.Local.Id)); } set { this["Options.TimeZone"].Value = value.Id; } }
		public string TimeZoneId { get { return this["Options.TimeZone"].ToString(TimeZoneInfo.Local.Id); } set { this["Options.TimeZone"].Value = value; } }
		public bool ImportUseFileName { get { return this["Options.ImportUseFileName"].ToBool(true); } set { this["Options.ImportUseFileName"].Value = value; } }
		public bool PreferGpsElevation { get { return this["Options.PreferGpsElevation"].ToBool(false); } set { this["Options.PreferGpsElevation"].Value = value; } }
		public bool IgnoreInvalidPosition { get { return this["Options.IgnoreInvalidPosition"].ToBool(false); } set { this["Options.IgnoreInvalidPosition"].Value = value; } }
		public DisplayUnits DisplayUnits { get { return (DisplayUnits)this["Options.DisplayUnits"].ToInt(0); } set { this["Options.DisplayUnits"].Value = (int)value; } }
		public LengthUnits DistanceUnits { get { return distanceUnits; } set { this["Options.DistanceUnits"].Value = (int)value; distanceUnits = value; } }
		public LengthUnits ElevationUnits { get { return elevationUnits; } set { this["Options.ElevationUnits"].Value = (int)value; elevationUnits = value; } }
		public WeightUnits WeightUnits { get { return weightUnits; } set { this["Options.WeightUnits"].Value = (int)value; weightUnits = value; } }
		public TemperatureUnits TemperatureUnits { get { return temperatureUnits; } set { this["Options.TemperatureUnits"].Value = (int)value; temperatureUnits = value; } }
		public PositionUnits PositionUnits { get { return positionUnits; } set { this["Options.PositionUnits"].Value = (int)value; positionUnits = value; } }
		/// <summary>
		/// Stores the chosen speed unit and mirrors it into SpeedUnits, except while SpeedUnits is
		/// Zone, which is then kept. SpeedUnits itself is never stored, so ReloadCachedValues
		/// resets it to the stored unit and drops a Zone choice.
		/// </summary>
		public SpeedUnits SpeedUnitsEx { get { return speedUnitsEx; } set { this["Options.SpeedUnits"].Value = (int)value; speedUnitsEx = value; if (speedUnits != SpeedUnits.Zone) speedUnits = speedUnitsEx; } }
		/// <summary>
		/// DisplayPace and the heart rate, cadence, power and gradient units live only in fields
		/// and are never written to the store; DisplayPace is set back to false on every reload.
		/// </summary>
		public bool DisplayPace { get { return displayPace; } set { displayPace = value; } }
		public SpeedUnits SpeedUnits { get { return speedUnits; } set { speedUnits = value; } }
		public HeartRateUnits HeartRateUnits { get { return heartRateUnits; } set { heartRateUnits = value; } }
		public CadenceUnits CadenceUnits { get { return cadenceUnits; } set { cadenceUnits = value; } }
		public PowerUnits PowerUnits { get { return powerUnits; } set { powerUnits = value; } }
		public GradientUnits GradientUnits { get { return gradientUnits; } set { gradientUnits = value; } }
		public EnergyUnits EnergyUnits { get { return EnergyUnits.Kcal; } }
		public string Name { get { return this["Options.Name"].ToString(Environment.UserName); } set { this["Options.Name"].Value = value; } }
		public int Age { get { return Helpers.CalcAge(Birthdate); } }
		/// <summary>
		/// Without a stored value the default is twenty years before now; the setter keeps only the
		/// date part, dropping the time of day.
		/// </summary>
		public DateTime Birthdate { get { return this["Options.Birthdate"].ToDateTime(DateTime.Now.AddYears(-20)); } set { this["Options.Birthdate"].Value = value.Date; } }
		public Gender Gender { get { return (Gender)this["Options.Gender"].ToInt(0); } set { this["Options.Gender"].Value = (int)value; } }
		public double Height { get { return this["Options.Height"].ToDouble(1.8); } set { this["Options.Height"].Value = value; } }
		public double Weight { get { return this["Options.Weight"].ToDouble(70.0); } set { this["Options.Weight"].Value = value; } }
		public double ThresholdPower { get { return thresholdPower; } set { this["Options.ThresholdPower"].Value = value; thresholdPower = value; } }
		public double RestingHeartRate { get { return restingHeartRate; } set { this["Options.RestingHeartRate"].Value = value; restingHeartRate = value; } }
		public double MaximumHeartRate { get { return maximumHeartRate; } set { this["Options.MaximumHeartRate"].Value = value; maximumHeartRate = value; } }
		public bool UseHealthData { get { return this["Options.UseHealthData"].ToBool(false); } set { this["Options.UseHealthData"].Value = value; } }
		/// <summary>
		/// Keys read with global false belong to the open project, or resolve to the global record
		/// when no project is open.
		/// </summary>
		public bool UseDefaultZones { get { return this["Options.DefaultZones", false].ToBool(false); } set { this["Options.DefaultZones", false].Value = value; } }
		/// <summary>
		/// Stores only the region's id, or null to clear it; the getter resolves that id in
		/// Context.Session rather than in this unit of work.
		/// </summary>
		public ActivityRegion DefaultActivityRegion { get { return GetDefaultActivityRegion(Context.Session); } set { this["Options.DefaultActivityRegion", false].Value = value != null ? (object)value.Id : null; } }
		public ActivityEvent DefaultActivityEvent { get { return (ActivityEvent)this["Options.DefaultActivityEvent", false].ToInt(0); } set { this["Options.DefaultActivityEvent", false].Value = (int)value; } }
		public ActivityCategory DefaultActivityCategory { get { return (ActivityCategory)this["Options.DefaultActivityCategory", false].ToInt(0); } set { this["Options.DefaultActivityCategory", false].Value = (int)value; } }
		public ActivityConditions DefaultActivityConditions { get { return (ActivityConditions)this["Options.DefaultActivityConditions", false].ToInt(0); } set { this["Options.DefaultActivityConditions", false].Value = (int)value; } }
		public EquipmentGroup DefaultActivityEquipment { get { return GetDefaultActivityEquipment(Context.Session); } set { this["Options.DefaultActivityEquipment", false].Value = (value != null ? (object)value.Id : null); } }
		public int DefaultActivityColor { get { return this["Options.DefaultActivityColor", false].ToInt(Color.OrangeRed.ToArgb()); } set { this["Options.DefaultActivityColor", false].Value = value; } }
		public bool UseCategoryColor { get { return this["Options.UseCategoryColor", false].ToBool(false); } set { this["Options.UseCategoryColor", false].Value = value; } }
		public byte ElevationSmoothingDegree { get { return this["Options.ElevationSmoothingDegree", false].ToByte(3); } set { this["Options.ElevationSmoothingDegree", false].Value = value; } }
		public byte ElevationSmoothingPasses { get { return this["Options.ElevationSmoothingPasses", false].ToByte(2); } set { this["Options.ElevationSmoothingPasses", false].Value = value; } }
		public byte SpeedSmoothingDegree { get { return this["Options.SpeedSmoothingDegree", false].ToByte(2); } set { this["Options.SpeedSmoothingDegree", false].Value = value; } }
		public byte SpeedSmoothingPasses { get { return this["Options.SpeedSmoothingPasses", false].ToByte(6); } set { this["Options.SpeedSmoothingPasses", false].Value = value; } }
		public double ZeroSpeedThreshold { get { return this["Options.ZeroSpeedThreshold", false].ToDouble(1.5); } set { this["Options.ZeroSpeedThreshold", false].Value = value; } }
		public bool ZerosInCadence { get { return this["Options.ZerosInCadence", false].ToBool(false); } set { this["Options.ZerosInCadence", false].Value = value; } }
		public bool ZerosInPower { get { return this["Options.ZerosInPower", false].ToBool(false); } set { this["Options.ZerosInPower", false].Value = value; } }
		public bool CalculateSpeed { get { return this["Options.CalculateSpeed", false].ToBool(false); } set { this["Options.CalculateSpeed", false].Value = value; } }
		public bool CalculateDistance { get { return this["Options.CalculateDistance", false].ToBool(false); } set { this["Options.CalculateDistance", false].Value = value; } }
		public bool CalculateGradient { get { return this["Options.CalculateGradient", false].ToBool(false); } set { this["Options.CalculateGradient", false].Value = value; } }
		public bool CalculateEnergy { get { return this["Options.CalculateEnergy", false].ToBool(false); } set { this["Options.CalculateEnergy", false].Value = value; } }

		/// <summary>
		/// Unit of work holding every Option record, a separate instance from Context.Session, so
		/// settings are committed on their own.
		/// </summary>
		UnitOfWork session = new UnitOfWork();
		/// <summary>
		/// Loaded from session in the constructor; null after Dispose.
		/// </summary>
		XPCollection<Option> collection;

		/// <summary>
		/// These starting values are replaced when the constructor calls ReloadCachedValues.
		/// </summary>
		LengthUnits distanceUnits = LengthUnits.Km;
		SpeedUnits speedUnitsEx = SpeedUnits.Kmh;
		PositionUnits positionUnits = PositionUnits.Degrees;
		SpeedUnits speedUnits = SpeedUnits.Kmh;

		Theme theme;
		LengthUnits elevationUnits;
		WeightUnits weightUnits;
		TemperatureUnits temperatureUnits;
		double restingHeartRate;
		double maximumHeartRate;
		double thresholdPower;
		bool displayPace;

		HeartRateUnits heartRateUnits;
		GradientUnits gradientUnits;
		CadenceUnits cadenceUnits;
		PowerUnits powerUnits;

		public Options()
		{
			// The collection has to exist before ReloadCachedValues runs, because the indexer
			// yields null without it.
			collection = new XPCollection<Option>(session);
			ReloadCachedValues();
		}

		/// <summary>
		/// Disposes the collection before the unit of work it was loaded from, and clears both
		/// fields so later indexer calls return null instead of touching disposed objects.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (collection != null)
				{
					collection.Dispose();
					collection = null;
				}
				if (session != null)
				{
					session.Dispose();
					session = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Reads each cached field from the store, creating any missing record on the way, and uses
		/// the second argument of each conversion as the default when nothing is stored.
		/// </summary>
		private void ReloadCachedValues()
		{
			theme = (Theme)this["Options.Theme"].ToInt(0);
			elevationUnits = (LengthUnits)this["Options.ElevationUnits"].ToInt(0);
			distanceUnits = (LengthUnits)this["Options.DistanceUnits"].ToInt(2);
			// Both speed fields get the same stored value, so a Zone selection in SpeedUnits does
			// not survive a reload.
			speedUnitsEx = speedUnits = (SpeedUnits)this["Options.SpeedUnits"].ToInt(2);
			weightUnits = (WeightUnits)this["Options.WeightUnits"].ToInt(0);
			positionUnits = (PositionUnits)this["Options.PositionUnits"].ToInt(1);
			temperatureUnits = (TemperatureUnits)this["Options.TemperatureUnits"].ToInt(0);
			displayPace = false;

			restingHeartRate = this["Options.RestingHeartRate"].ToDouble(50.0);
			maximumHeartRate = this["Options.MaximumHeartRate"].ToDouble(200.0);
			thresholdPower = this["Options.ThresholdPower"].ToDouble(200.0);
		}

		/// <summary>
		/// Reverts modified records in the unit of work, refreshes the cached fields from them and
		/// then reloads the collection.
		/// </summary>
		public void CancelChanges()
		{
			Session.ReloadChangedObjects();
			ReloadCachedValues();
			collection.Reload();
		}

		public void SaveChanges()
		{
			session.CommitChanges();
		}

		/// <summary>
		/// Resolves the stored equipment id in the session the caller passes, so the returned
		/// object can be used with that session's other objects; with nothing stored, id 0 is
		/// looked up.
		/// </summary>
		public EquipmentGroup GetDefaultActivityEquipment(Session session)
		{
			return session.GetObjectByKey<EquipmentGroup>(this["Options.DefaultActivityEquipment", false].ToInt(0));
		}

		public ActivityRegion GetDefaultActivityRegion(Session session)
		{
			return session.GetObjectByKey<ActivityRegion>(this["Options.DefaultActivityRegion", false].ToInt(0));
		}

		/// <summary>
		/// Overwrites the current project's copy of each listed project-scoped key with the global
		/// value and commits. It goes through Context.Options, not this instance, and does nothing
		/// when no project is open.
		/// </summary>
		public void CopyOptions()
		{
			string[] items = new[]
			{
				"Options.DefaultActivityRegion", "Options.DefaultActivityCategory", "Options.DefaultActivityEvent", "Options.DefaultActivityConditions", "Options.DefaultActivityEquipment", "Options.DefaultActivityColor", "Options.UseCategoryColor",
				"Options.ElevationSmoothingDegree", "Options.ElevationSmoothingPasses", "Options.SpeedSmoothingDegree", "Options.SpeedSmoothingPasses", "Options.ZeroSpeedThreshold", "Options.ZerosInCadence", "Options.ZerosInPower",
				"Options.CalculateSpeed", "Options.CalculateDistance", "Options.CalculateGradient", "Options.CalculateEnergy"
			};
			if (Context.CurrentProject != null)
			{
				foreach (string x in items)
					Context.Options[x, false].Value = Context.Options[x].Value;
				Context.Options.SaveChanges();
			}
		}

		/// <summary>
		/// Unlike the indexer, this matches keys regardless of case and project and never creates a
		/// record, so it can test whether a key was ever stored.
		/// </summary>
		public bool Exists(string key)
		{
			if (collection != null)
				return collection.FirstOrDefault(x => x.Key.ToLower() == key.ToLower()) != null;
			return false;
		}

		/// <summary>
		/// Acts only when UseHealthData is set. For resting heart rate, maximum heart rate and
		/// weight separately, it takes the latest-dated health record with a positive value, writes
		/// it through the setters and then commits. The values can come from different records:
		/// with one record of 1 March holding resting 48 and weight 0 and another of 5 March
		/// holding resting 0 and weight 72, resting becomes 48 and weight becomes 72. A value with
		/// no matching record keeps its setting.
		/// </summary>
		public void UpdateHealthReferences()
		{
			if (UseHealthData)
			{
				// InTransaction makes the query include changes still pending in Context.Session,
				// not only committed data.
				XPCollection<HealthRecord> values = new XPCollection<HealthRecord>(PersistentCriteriaEvaluationBehavior.InTransaction, Context.Session);
				try
				{
					HealthRecord r1 = values.Where(x => x.RestingHeartRate > 0.0).OrderBy(x => x.Date).LastOrDefault();
					HealthRecord r2 = values.Where(x => x.MaximumHeartRate > 0.0).OrderBy(x => x.Date).LastOrDefault();
					HealthRecord r3 = values.Where(x => x.Weight > 0.0).OrderBy(x => x.Date).LastOrDefault();
					if (r1 != null) RestingHeartRate = r1.RestingHeartRate;
					if (r2 != null) MaximumHeartRate = r2.MaximumHeartRate;
					if (r3 != null) this.Weight = r3.Weight;
					SaveChanges();
				}
				finally
				{
					values.Dispose();
				}
			}
		}

		/// <summary>
		/// Uses the same selection as UpdateHealthReferences, but fills the ref arguments instead
		/// of the settings, ignores UseHealthData and saves nothing; an argument with no matching
		/// record keeps its incoming value.
		/// </summary>
		public void ReadHealthData(ref double weight, ref double hrr, ref double hrm)
		{
			XPCollection<HealthRecord> values = new XPCollection<HealthRecord>(PersistentCriteriaEvaluationBehavior.InTransaction, Context.Session);
			try
			{
				HealthRecord r1 = values.Where(x => x.RestingHeartRate > 0.0).OrderBy(x => x.Date).LastOrDefault();
				HealthRecord r2 = values.Where(x => x.MaximumHeartRate > 0.0).OrderBy(x => x.Date).LastOrDefault();
				HealthRecord r3 = values.Where(x => x.Weight > 0.0).OrderBy(x => x.Date).LastOrDefault();
				if (r1 != null) hrr = r1.RestingHeartRate;
				if (r2 != null) hrm = r2.MaximumHeartRate;
				if (r3 != null) weight = r3.Weight;
			}
			finally
			{
				values.Dispose();
			}
		}
	}
}
