/*
 * Keeps the data file version in a single SystemData row with key 0, read once into a static field
 * through the default session. GetDatafileVersion creates and saves that row with a fixed initial
 * version when it is missing. SetDatafileVersion creates the row if needed and saves the given
 * value. Optimistic locking uses the SystemLock field.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace TomShane.Velratec.Model
{
    [Persistent("SystemData")]
    [OptimisticLocking("SystemLock", Enabled = true)]
    [DeferredDeletion(false)]
    internal class SystemData : XPBaseObject
    {
        static Session session = Session.DefaultSession;
        /// <summary>
        /// Loaded during type initialization; null when no row with key 0 exists yet.
        /// </summary>
        static SystemData systemData = session.GetObjectByKey<SystemData>(0);

        int id;
        string datafileVersion;

        [Key]
        public int Id { get { return id; } set { SetPropertyValue("Id", ref id, value); } }

        [Size(10)]
        public string DatafileVersion
        {
            get { return datafileVersion; }
            set { SetPropertyValue("DatafileVersion", ref datafileVersion, value); }
        }

        /// <summary>
        /// Private, so instances come only from the static methods. The id is never assigned, so a
        /// new row keeps key 0, the key the static lookup uses.
        /// </summary>
        SystemData()
            : base(session)
        {

        }
        public static string GetDatafileVersion()
        {
            if (systemData == null)
            {
                systemData = new SystemData();
                // First-time default, saved at once so the row exists for later reads.
                systemData.DatafileVersion = "2013.03.21";
                systemData.Save();
            }
            return systemData.DatafileVersion;
        }
        public static void SetDatafileVersion(string version)
        {
            if (systemData == null)
            {
                systemData = new SystemData();
            }
            systemData.DatafileVersion = version;
            systemData.Save();
        }
    }
}
