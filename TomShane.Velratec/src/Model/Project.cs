/*
 * Holds a persisted project that owns its activities, zones, options, sync data, challenges and
 * saved layouts through aggregated associations. Under XPO's Aggregated rule, deleting the project
 * deletes these children with it. Count, Distance and Time are computed from the activities on
 * every read and are never stored.
 */
using System;
using System.Linq;
using DevExpress.Xpo;

namespace TomShane.Velratec.Model
{
    [Persistent("Projects")]
    class Project : BaseObject
    {
        /// <summary>
        /// New projects start with a localized default name.
        /// </summary>
        string name = Global.Strings["Data.NewProject"];
        string description;
        DateTime created;
        DateTime modified;

        /// <summary>
        /// The unique index forbids two projects with the same name.
        /// </summary>
        [Indexed(Unique = true), LocalizableDisplayName("Project.Name"), Size(64)]
        public string Name { get { return name; } set { SetPropertyValue("Name", ref name, value); } }

        [Size(SizeAttribute.Unlimited), LocalizableDisplayName("Project.Description")]
        public string Description { get { return description; } set { SetPropertyValue("Description", ref description, value); } }
        
        [LocalizableDisplayName("Project.Created")]
        public DateTime Created { get { return created; } set { SetPropertyValue("Created", ref created, value); } }

        [LocalizableDisplayName("Project.Modified")]
        public DateTime Modified { get { return modified; } set { SetPropertyValue("Modified", ref modified, value); } }

        /// <summary>
        /// Each read walks Activities, which loads the collection if it is not loaded yet.
        /// </summary>
        [LocalizableDisplayName("Project.Count")]
        public int Count { get { return Activities.Count; } }

        /// <summary>
        /// Plain sum of the activities' distances, in whatever unit Activity stores.
        /// </summary>
        [LocalizableDisplayName("Project.Distance")]
        public double Distance { get { return Activities.Sum(x => x.Distance); } }
        
        /// <summary>
        /// Sums seconds and converts once. Activities of 1800 s and 2700 s give a Time of 1 h 15
        /// min.
        /// </summary>
        [LocalizableDisplayName("Project.Time")]
        public TimeSpan Time { get { return TimeSpan.FromSeconds(Activities.Sum(x => x.TotalTime.TotalSeconds)); } }

        [Association("Project-Activity", typeof(Activity)), Aggregated]
        public XPCollection<Activity> Activities { get { return GetCollection<Activity>("Activities"); } }

        [Association("Project-Zone", typeof(Zone)), Aggregated]
        public XPCollection<Zone> Zones { get { return GetCollection<Zone>("Zones"); } }

        [Association("Project-Option", typeof(Option)), Aggregated]
        public XPCollection<Option> Options { get { return GetCollection<Option>("Options"); } }
        
        [Association("Project-SyncData", typeof(SyncData)), Aggregated]
        public XPCollection<SyncData> SyncData { get { return GetCollection<SyncData>("SyncData"); } }

        [Association("Project-Challenge", typeof(Challenge)), Aggregated]
        public XPCollection<Challenge> Challenges { get { return GetCollection<Challenge>("Challenges"); } }

        [Association("Project-LayoutData", typeof(LayoutData)), Aggregated]
        public XPCollection<LayoutData> LayoutData { get { return GetCollection<LayoutData>("LayoutData"); } }

        public Project() : base() { }
        public Project(Session session) : base(session) { }
    }
}
