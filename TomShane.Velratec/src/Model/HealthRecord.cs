using System;
using TomShane.Velratec.Core;
using DevExpress.Xpo;

namespace TomShane.Velratec.Model
{
    /// <summary>
    /// Represents a Health Record
    /// </summary>
    [Persistent("HealthRecords")]
    [MapInheritance(MapInheritanceType.OwnTable)]
    class HealthRecord : SyncObject
    {
        double weight, resHeartRate, maxHeartRate, sysPressure, diaPressure, basalMetabolicRate;
        double activeMetabolicRate, muscleMass, boneMass, bodyWater, skinFold, bodyFatMass;
        double visceralFatMass, physiqueRating, visceralRating, metabolicAge, sleep;
        string notes;
        /// <summary>
        /// New records default to the moment of creation; loaded records take the stored value
        /// instead.
        /// </summary>
        DateTime date = DateTime.Now;

        /// <summary>
        /// Date of this record
        /// </summary>
        [LocalizableDisplayName("HealthRecord.Date")]
        public DateTime Date
        {
            get { return date; }
            set { SetPropertyValue("Date", ref date, value); }
        }

        /// <summary>
        /// Time of this record.
        /// </summary>
        [NonPersistent]
        [LocalizableDisplayName("HealthRecord.Time")]
        public DateTime Time => Date;

        /// <summary>
        /// Name of the weekday for this observation
        /// </summary>
        [LocalizableDisplayName("HealthRecord.Weekday")]
        public string Weekday
        {
            get
            {
                // The day name depends on the current culture. Some cultures give it in lower
                // case, hence the capitalisation below. The length check covers an empty name.
                string weekday = Date.ToString("dddd");

                // Capitalize
                if (weekday.Length > 0) weekday = char.ToUpper(weekday[0]) + weekday.Substring(1);

                return weekday;
            }
        }

        /// <summary>
        /// Your weight
        /// </summary>
        [LocalizableDisplayName("HealthRecord.Weight")]
        public double Weight
        {
            get { return weight; }
            set { SetPropertyValue("Weight", ref weight, value); }
        }

        /// <summary>
        /// Your resting heart rate
        /// </summary>
        [LocalizableDisplayName("HealthRecord.RestingHeartRate")]
        public double RestingHeartRate
        {
            get { return resHeartRate; }
            set { SetPropertyValue("RestingHeartRate", ref resHeartRate, value); }
        }

        /// <summary>
        /// Your maximum heart rate
        /// </summary>
        [LocalizableDisplayName("HealthRecord.MaximumHeartRate")]
        public double MaximumHeartRate
        {
            get { return maxHeartRate; }
            set { SetPropertyValue("MaximumHeartRate", ref maxHeartRate, value); }
        }

        /// <summary>
        /// Your measured systolic blood pressure
        /// </summary>
        [LocalizableDisplayName("HealthRecord.SystolicPressure")]
        public double SystolicPressure
        {
            get { return sysPressure; }
            set { SetPropertyValue("SystolicPressure", ref sysPressure, value); }
        }

        /// <summary>
        /// Your measured diastolic blood pressure
        /// </summary>
        [LocalizableDisplayName("HealthRecord.DiastolicPressure")]
        public double DiastolicPressure
        {
            get { return diaPressure; }
            set { SetPropertyValue("DiastolicPressure", ref diaPressure, value); }
        }

        /// <summary>
        /// Your estimated basal metabolic rate
        /// </summary>
        [LocalizableDisplayName("HealthRecord.BasalMetabolicRate")]
        public double BasalMetabolicRate
        {
            get { return basalMetabolicRate; }
            set { SetPropertyValue("BasalMetabolicRate", ref basalMetabolicRate, value); }
        }

        /// <summary>
        /// Your estimated active metabolic rate
        /// </summary>
        [LocalizableDisplayName("HealthRecord.ActiveMetabolicRate")]
        public double ActiveMetabolicRate
        {
            get { return activeMetabolicRate; }
            set { SetPropertyValue("ActiveMetabolicRate", ref activeMetabolicRate, value); }
        }

        /// <summary>
        /// Your muscle mass
        /// </summary>
        [LocalizableDisplayName("HealthRecord.MuscleMass")]
        public double MuscleMass
        {
            get { return muscleMass; }
            set { SetPropertyValue("MuscleMass", ref muscleMass, value); }
        }

        /// <summary>
        /// Your bone mass
        /// </summary>
        [LocalizableDisplayName("HealthRecord.BoneMass")]
        public double BoneMass
        {
            get { return boneMass; }
            set { SetPropertyValue("BoneMass", ref boneMass, value); }
        }

        /// <summary>
        /// Your body water
        /// </summary>
        [LocalizableDisplayName("HealthRecord.BodyWater")]
        public double BodyWater
        {
            get { return bodyWater; }
            set { SetPropertyValue("BodyWater", ref bodyWater, value); }
        }

        /// <summary>
        /// Your skin fold
        /// </summary>
        [LocalizableDisplayName("HealthRecord.SkinFold")]
        public double SkinFold
        {
            get { return skinFold; }
            set { SetPropertyValue("SkinFold", ref skinFold, value); }
        }

        /// <summary>
        /// Your body fat mass
        /// </summary>
        [LocalizableDisplayName("HealthRecord.BodyFatMass")]
        public double BodyFatMass
        {
            get { return bodyFatMass; }
            set { SetPropertyValue("BodyFatMass", ref bodyFatMass, value); }
        }

        /// <summary>
        /// Your body fat ratio
        /// </summary>
        [LocalizableDisplayName("HealthRecord.BodyFatRatio")]
        public double BodyFatRatio
        {
            // Percentage of weight, 0 when weight is not positive. Example: weight 80 and fat mass
            // 16 give 20.
            get
            {
                if (weight > 0) return bodyFatMass / weight * 100;
                else return 0;
            }
            // This property is persisted, so while loading the stored ratio is ignored rather than
            // recomputing BodyFatMass from a weight that may not be loaded yet. The mass is
            // derived from the current weight, so set Weight first.
            set { if (!IsLoading) BodyFatMass = weight * (value / 100.0); }
        }

        /// <summary>
        /// Your visceral fat mass
        /// </summary>
        [LocalizableDisplayName("HealthRecord.VisceralFatMass")]
        public double VisceralFatMass
        {
            get { return visceralFatMass; }
            set { SetPropertyValue("VisceralFatMass", ref visceralFatMass, value); }
        }

        /// <summary>
        /// Your visceral fat ratio
        /// </summary>
        [LocalizableDisplayName("HealthRecord.VisceralFatRatio")]
        [NonPersistent]
        public double VisceralFatRatio
        {
            get
            {
                if (weight > 0) return visceralFatMass / weight * 100;
                else return 0;
            }
            // Derived from the current Weight: weight 80 and a ratio of 5 set the mass to 4. Not
            // persisted, so no loading check is needed.
            set { VisceralFatMass = weight * (value / 100.0); }
        }

        /// <summary>
        /// Your body mass index
        /// </summary>
        [LocalizableDisplayName("HealthRecord.BodyMassIndex")]
        [NonPersistent]
        public double BodyMassIndex
        {
            // Weight divided by the square of Context.Options.Height, 0 when the height is 0.
            // Example: height 1.8 and weight 81 give 25.
            get
            {
                var height = Context.Options.Height;
                return height == 0 ? 0 : weight / (height * height);
            }
        }

        /// <summary>
        /// Your visceral rating
        /// </summary>
        [LocalizableDisplayName("HealthRecord.VisceralRating")]
        public double VisceralRating
        {
            get { return visceralRating; }
            set { SetPropertyValue("VisceralRating", ref visceralRating, value); }
        }

        /// <summary>
        /// Your physique rating
        /// </summary>
        [LocalizableDisplayName("HealthRecord.PhysiqueRating")]
        public double PhysiqueRating
        {
            get { return physiqueRating; }
            set { SetPropertyValue("PhysiqueRating", ref physiqueRating, value); }
        }

        /// <summary>
        /// Your metabolic age
        /// </summary>
        [LocalizableDisplayName("HealthRecord.MetabolicAge")]
        public double MetabolicAge
        {
            get { return metabolicAge; }
            set { SetPropertyValue("MetabolicAge", ref metabolicAge, value); }
        }

        /// <summary>
        /// Your actual age
        /// </summary>
        [LocalizableDisplayName("HealthRecord.ActualAge")]
        public double ActualAge => Helpers.CalcAge(Context.Options.Birthdate, Date);

        /// <summary>
        /// Your sleep time
        /// </summary>
        [LocalizableDisplayName("HealthRecord.Sleep")]
        public double Sleep
        {
            get { return sleep; }
            set { SetPropertyValue("Sleep", ref sleep, value); }
        }

        /// <summary>
        /// Notes taken during observation
        /// </summary>
        [LocalizableDisplayName("HealthRecord.Notes")]
        [Size(SizeAttribute.Unlimited)]
        public string Notes
        {
            get { return notes; }
            set { SetPropertyValue("Notes", ref notes, value); }
        }

        /// <summary>
        /// Create a new health record.
        /// </summary>
        public HealthRecord()
        {

        }

        /// <summary>
        /// Create a new health record.
        /// </summary>
        public HealthRecord(Session session) : base(session)
        {

        }
    }
}
