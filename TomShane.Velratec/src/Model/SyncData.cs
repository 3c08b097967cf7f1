/*
 * Stores one synchronization record per row in the SyncData table, linking a sync type, date and
 * numeric tag to a synced object and to a project through the Project-SyncData association.
 */
using System;
using DevExpress.Xpo;

namespace TomShane.Velratec.Model
{
    [Persistent("SyncData")]
    class SyncData : BaseObject
    {
        SyncType type;
        Project project;
        SyncObject objectx;
        DateTime date;
        double tag;

        public SyncType Type { get { return type; } set { SetPropertyValue("Type", ref type, value); } }
        [Association("Project-SyncData")]
        public Project Project { get { return project; } set { SetPropertyValue("Project", ref project, value); } }
        /// <summary>
        /// NoForeignKey stops XPO from creating a database foreign-key constraint for this
        /// reference column.
        /// </summary>
        [NoForeignKey]
        public SyncObject Object { get { return objectx; } set { SetPropertyValue("Object", ref objectx, value); } }
        public DateTime Date { get { return date; } set { SetPropertyValue("Date", ref date, value); } }
        public double Tag { get { return tag; } set { SetPropertyValue("Tag", ref tag, value); } }

        public SyncData() { }
        public SyncData(Session session) : base(session) { }
    }
}
