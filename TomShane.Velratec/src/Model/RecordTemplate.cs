/*
 * Stores a personal-record definition as persisted settings: name, course, category, event,
 * conditions, date range, ranking criteria, value, tolerance and option flags. The template owns
 * its RecordItems. GetCurrentRecord picks the best item by sorting on the figure the Criteria
 * names, taking the lowest for Distance and ElevationGain and the highest for the others.
 * CurrentRecord and State build on it and ignore discarded items.
 */
using System;
using System.Linq;
using DevExpress.Xpo;

namespace TomShane.Velratec.Model
{
    [Persistent("RecordTemplates")]
    class RecordTemplate : BaseObject
    {
        #region Members

        /// <summary>
        /// New templates start with a localized default name, a tolerance of 3 and notification
        /// switched on. Values loaded from the database replace these defaults.
        /// </summary>
        private string name = Global.Strings["Data.NewRecord"];
        private string course;
        private ActivityCategory category;
        /// <summary>
        /// Named eventx because event is a C# keyword.
        /// </summary>
        private ActivityEvent eventx;
        private ActivityConditions conditions;
        private RecordCriteria criteria;
        private double value;
        private double tolerance = 3;
        private bool checkSplits;
        private bool notification = true;
        private byte type;
        private DateTime startDate;
        private DateTime endDate;

        #endregion

        #region Properties

        /// <summary>
        /// Size(32) gives the Name and Course columns a length of 32 characters.
        /// </summary>
        [Size(32)]
        [LocalizableDisplayName("RecordTemplate.Name")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                SetPropertyValue<string>("Name", ref name, value);
            }
        }

        [Size(32)]
        [LocalizableDisplayName("RecordTemplate.Course")]
        public string Course
        {
            get
            {
                return course;
            }
            set
            {
                SetPropertyValue<string>("Course", ref course, value);
            }
        }

        [LocalizableDisplayName("RecordTemplate.Category")]
        public ActivityCategory Category
        {
            get
            {
                return category;
            }
            set
            {
                SetPropertyValue<ActivityCategory>("Category", ref category, value);
            }
        }

        [LocalizableDisplayName("RecordTemplate.Event")]
        public ActivityEvent Event
        {
            get
            {
                return eventx;
            }
            set
            {
                SetPropertyValue<ActivityEvent>("Event", ref eventx, value);
            }
        }

        [LocalizableDisplayName("RecordTemplate.Conditions")]
        public ActivityConditions Conditions
        {
            get
            {
                return conditions;
            }
            set
            {
                SetPropertyValue<ActivityConditions>("Conditions", ref conditions, value);
            }
        }

        [LocalizableDisplayName("RecordTemplate.StartDate")]
        public DateTime StartDate
        {
            get
            {
                return startDate;
            }
            set
            {
                SetPropertyValue<DateTime>("StartDate", ref startDate, value);
            }
        }

        [LocalizableDisplayName("RecordTemplate.EndDate")]
        public DateTime EndDate
        {
            get
            {
                return endDate;
            }
            set
            {
                SetPropertyValue<DateTime>("EndDate", ref endDate, value);
            }
        }

        [LocalizableDisplayName("RecordTemplate.Criteria")]
        public RecordCriteria Criteria
        {
            get
            {
                return criteria;
            }
            set
            {
                SetPropertyValue<RecordCriteria>("Criteria", ref criteria, value);
            }
        }

        [LocalizableDisplayName("RecordTemplate.Value")]
        public double Value
        {
            get
            {
                // Inside the getter, value refers to the field, because no setter parameter is in
                // scope here.
                return value;
            }
            set
            {
                // In the setter, the bare value is the incoming parameter, so the field has to be
                // reached as this.value.
                SetPropertyValue<double>("Value", ref this.value, value);
            }
        }

        [LocalizableDisplayName("RecordTemplate.Tolerance")]
        public double Tolerance
        {
            get
            {
                return tolerance;
            }
            set
            {
                SetPropertyValue<double>("Tolerance", ref tolerance, value);
            }
        }

        [LocalizableDisplayName("RecordTemplate.CheckSplits")]
        public bool CheckSplits
        {
            get
            {
                return checkSplits;
            }
            set
            {
                SetPropertyValue<bool>("CheckSplits", ref checkSplits, value);
            }
        }


        [LocalizableDisplayName("RecordTemplate.Notification")]
        public bool Notification
        {
            get
            {
                return notification;
            }
            set
            {
                SetPropertyValue<bool>("Notification", ref notification, value);
            }
        }

        [LocalizableDisplayName("RecordTemplate.Type")]
        public byte Type
        {
            get
            {
                return type;
            }
            set
            {
                this.SetPropertyValue<byte>("Type", ref type, value);
            }
        }

        /// <summary>
        /// Computed on every read by filtering and sorting all items in memory. Discarded items
        /// never count, and null means no eligible item exists.
        /// </summary>
        public RecordItem CurrentRecord
        {
            get
            {
                return GetCurrentRecord(x => x.State != RecordState.Discarded);
            }
        }

        /// <summary>
        /// Reports the current record's state, or None when there is no current record. A template
        /// whose items are all discarded therefore reports None.
        /// </summary>
        public RecordState State
        {
            get
            {
                var record = CurrentRecord;
                return record == null ? RecordState.None : record.State;
            }
        }

        /// <summary>
        /// Aggregated makes the items part of the template, so deleting a template deletes its
        /// items too. The association name pairs this collection with RecordItem.Template.
        /// </summary>
        [Aggregated]
        [Association("RecordTemplate-RecordItem", typeof(RecordItem))]
        public XPCollection<RecordItem> RecordItems
        {
            get
            {
                return GetCollection<RecordItem>("RecordItems");
            }
        }

        #endregion

        #region Constructors

        public RecordTemplate()
            : base()
        {
        }

        public RecordTemplate(Session session)
            : base(session)
        {
        }

        #endregion

        #region Methods

        protected override void OnLoaded()
        {
            base.OnLoaded();
        }

        /// <summary>
        /// Filters the items with condition and sorts them by the figure that matches Criteria,
        /// using the split's figure when a split is present and the activity's otherwise. Distance
        /// and ElevationGain return the first item, where a smaller time ranks better; every other
        /// case returns the last, where a larger value ranks better. OrderBy keeps collection order
        /// for ties, so LastOrDefault returns the later of two equal items. The sort keys must
        /// match RecordItem.Value.
        /// </summary>
        public RecordItem GetCurrentRecord(Func<RecordItem, bool> condition)
        {
            // General Params
            switch (criteria)
            {
                case RecordCriteria.Distance:
                    // Example: items whose times are 3600 s and 3500 s sort with 3500 s first, so
                    // the 3500 s item is returned.
                    return RecordItems.Where(condition).OrderBy(x => x.Split == null ? x.Activity.TotalTime : x.Split.Time).FirstOrDefault();

                case RecordCriteria.TotalTime:
                case RecordCriteria.MovingTime:
                    // Both time-based criteria rank on distance, so the item that covered the
                    // farthest distance is returned.
                    return RecordItems.Where(condition).OrderBy(x => x.Split == null ? x.Activity.Distance : x.Split.Distance).LastOrDefault();

                case RecordCriteria.ElevationGain:
                    return RecordItems.Where(condition).OrderBy(x => x.Split == null ? x.Activity.TotalTime : x.Split.Time).FirstOrDefault();

                // Distance Params
                case RecordCriteria.LongestDistance:
                    return RecordItems.Where(condition).OrderBy(x => x.Split == null ? x.Activity.Distance : x.Split.Distance).LastOrDefault();

                // Time Params
                case RecordCriteria.LongestTime:
                    // The key is the same one Distance uses, but LastOrDefault makes the longest
                    // time win here.
                    return RecordItems.Where(condition).OrderBy(x => x.Split == null ? x.Activity.TotalTime : x.Split.Time).LastOrDefault();                

                case RecordCriteria.LongestMovingTime:
                    return RecordItems.Where(condition).OrderBy(x => x.Split == null ? x.Activity.MovingTime : x.Split.MovingTime).LastOrDefault();

                // Climb Params
                case RecordCriteria.HighestClimb:
                    return RecordItems.Where(condition).OrderBy(x => x.Split == null ? x.Activity.ElevationGain : x.Split.ElevationGain).LastOrDefault();
            }

            // Criteria values with no case above have no current record.
            return null;
        }

        #endregion
    }
}
