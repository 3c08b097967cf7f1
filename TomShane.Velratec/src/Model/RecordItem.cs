/*
 * Links one activity, or one split of it, to a record template and exposes the figure that the
 * template ranks on. Value picks that figure from the template's Criteria, reading the split when
 * one is set and the whole activity otherwise. RecordTemplate.GetCurrentRecord sorts items on the
 * same figures, so the two switches must stay in step. Argument gives the activity date, or
 * DateTime.MinValue when no activity is linked.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace TomShane.Velratec.Model
{
    [Persistent("RecordItems")]
    class RecordItem: BaseObject
    {
        #region Members

        private RecordTemplate template;
        private Activity activity;
        private ActivitySplit split;
        private RecordState state;

        #endregion

        #region Properties

        /// <summary>
        /// Together with the Activity and Split fields this index is unique, so one template holds
        /// at most one item for each activity and split pair. An item for a whole activity has a
        /// null Split.
        /// </summary>
        [Association("RecordTemplate-RecordItem")]
        [Indexed("Activity;Split", Unique = true)]
        public RecordTemplate Template
        {
            get
            {
                return template;
            }
            set
            {
                SetPropertyValue<RecordTemplate>("Template", ref template, value);
            }
        }

        [Association("Activity-RecordItem")]
        public Activity Activity
        {
            get
            {
                return activity;
            }
            set
            {
                SetPropertyValue<Activity>("Activity", ref activity, value);
            }
        }

        [Association("ActivitySplit-RecordItem")]
        public ActivitySplit Split
        {
            get
            {
                return split;
            }
            set
            {
                SetPropertyValue<ActivitySplit>("Split", ref split, value);
            }
        }

        /// <summary>
        /// Per-item status; RecordTemplate leaves out items in the Discarded state when it chooses
        /// the current record.
        /// </summary>
        public RecordState State
        {
            get
            {
                return state;
            }
            set
            {
                SetPropertyValue<RecordState>("State", ref state, value);
            }
        }


        /// <summary>
        /// Computed on each read and reads template without a check, so Template must be set first.
        /// Distance and ElevationGain give a time in seconds, TotalTime and MovingTime give a
        /// distance, and the Longest and Highest cases give the quantity they name. Example: a
        /// Distance template with an item whose split took 00:05:30 gives 330.
        /// </summary>
        public double Value
        {
            get
            {
                // General Params
                switch (template.Criteria)
                {
                    case RecordCriteria.Distance:
                        // A null split means the item stands for the whole activity, so the
                        // activity's totals are read instead.
                        return split == null ? activity.TotalTime.TotalSeconds : split.Time.TotalSeconds;

                    case RecordCriteria.TotalTime:
                    case RecordCriteria.MovingTime:
                        return split == null ? activity.Distance : split.Distance;

                    case RecordCriteria.ElevationGain:
                        return split == null ? activity.TotalTime.TotalSeconds : split.Time.TotalSeconds;

                    // Distance Params
                    case RecordCriteria.LongestDistance:
                        return split == null ? activity.Distance : split.Distance;

                    // Time Params
                    case RecordCriteria.LongestTime:
                        return split == null ? activity.TotalTime.TotalSeconds : split.Time.TotalSeconds;
                    case RecordCriteria.LongestMovingTime:
                        return split == null ? activity.MovingTime.TotalSeconds : split.MovingTime.TotalSeconds;

                    // Climb Params
                    case RecordCriteria.HighestClimb:
                        return split == null ? activity.ElevationGain : split.ElevationGain;
                }

                // Criteria values not handled above give 0.
                return 0;
            }
        }

        public DateTime Argument
        {
            get
            {
                return activity == null ? DateTime.MinValue : activity.Date;
            }
        }

        #endregion

        #region Constructors

        public RecordItem()
            : base()
        {
        }

        public RecordItem(Session session)
            : base(session)
        {
        }

        #endregion

        #region Methods

        protected override void OnLoaded()
        {
            base.OnLoaded();
        }

        #endregion
    }
}
