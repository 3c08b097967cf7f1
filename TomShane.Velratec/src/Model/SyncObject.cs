/*
 * Base for persistent objects that are tracked against SyncData records, which are matched by
 * project, sync type, date and an optional tag. GetSyncStatus reports New when no record matches,
 * Deleted when a record exists but no longer links to an object, and Existing otherwise. Deleting
 * an object only clears its record's link, which is what later yields Deleted. UpdateSync links an
 * object to the matching record or creates one. Lookups use InTransaction so uncommitted changes
 * in the session are seen, and nothing here commits.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace TomShane.Velratec.Model
{
    [Persistent("SyncObjects")]
    internal class SyncObject : BaseObject
    {
        public SyncObject()
        {
        }
        public SyncObject(Session session)
            : base(session)
        {
        }

        /// <summary>
        /// Keeps the SyncData record but unlinks it, so a later sync recognises this item as
        /// deleted rather than new. Only the one record FindObject returns is cleared.
        /// </summary>
        protected override void OnDeleting()
        {
            base.OnDeleting();

            SyncData syncData = Session.FindObject<SyncData>(PersistentCriteriaEvaluationBehavior.InTransaction, new BinaryOperator("Object", this));
            if (syncData != null)
                syncData.Object = null;
        }

        public static SyncStatus GetSyncStatus(bool project, SyncType type, DateTime date, double tag)
        {
            SyncStatus result = SyncStatus.New;

            SyncData syncData = null;
            // Double.MinValue means no tag: the Tag term is left out, so a record with any tag
            // matches.
            if (tag > Double.MinValue)
                syncData = Context.Session.FindObject<SyncData>(
                PersistentCriteriaEvaluationBehavior.InTransaction, 
                (project ? new BinaryOperator("Project", Context.CurrentProject) : CriteriaOperator.Parse("Project is null"))  &
                new BinaryOperator("Date", date) & new BinaryOperator("Tag", tag) & new BinaryOperator("Type", type));
            else
                syncData = Context.Session.FindObject<SyncData>(
                PersistentCriteriaEvaluationBehavior.InTransaction, 
                (project ? new BinaryOperator("Project", Context.CurrentProject) : CriteriaOperator.Parse("Project is null")) & 
                new BinaryOperator("Date", date) & new BinaryOperator("Type", type));
           
            if (syncData != null && syncData.Object == null)
                result = SyncStatus.Deleted;
            else if (syncData != null)
                result = SyncStatus.Existing;

            return result;
        }
        public static SyncStatus GetSyncStatus(bool project, SyncType type, DateTime date)
        {
            return GetSyncStatus(project, type, date, Double.MinValue);
        }
        
        /// <summary>
        /// Unlike GetSyncStatus, always matches on Tag, and an unmatched call creates a new record.
        /// With project set, the record is tied to Context.CurrentProject; otherwise Project is
        /// null.
        /// </summary>
        public static void UpdateSync(SyncObject syncObject, bool project, SyncType type, DateTime date, double tag)
        {
            SyncData syncData = Context.Session.FindObject<SyncData>(
                PersistentCriteriaEvaluationBehavior.InTransaction, 
                (project ? new BinaryOperator("Project", Context.CurrentProject) : CriteriaOperator.Parse("Project is null")) & 
                new BinaryOperator("Date", date) & new BinaryOperator("Tag", tag) & new BinaryOperator("Type", type));
            if (syncData != null)
                syncData.Object = syncObject;
            else
            {
                syncData = new SyncData(Context.Session);
                syncData.Type = type;
                syncData.Object = syncObject;
                syncData.Date = date;
                syncData.Tag = tag;
                syncData.Project = project ? Context.CurrentProject : null;
            }
        }
    }
}
