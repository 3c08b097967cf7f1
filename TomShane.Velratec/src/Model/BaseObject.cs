/*
 * Provides the common persistent base for the model classes: an XPO-generated integer key,
 * optimistic locking through the SystemLock field, physical rather than deferred deletion, and no
 * table of its own. A non-persisted ImmediateUpdate flag lets a caller switch off the base class's
 * edit bracketing, and TriggerObjectChanged lets outside code raise a change notification
 * directly.
 */
using DevExpress.Xpo;
using System.ComponentModel;

namespace TomShane.Velratec.Model
{
    [DeferredDeletionAttribute(false)]
    [OptimisticLockingAttribute("SystemLock", Enabled = true)]
    [NonPersistent]
    abstract class BaseObject : XPBaseObject
    {
        #region Members

        private int id;
        /// <summary>
        /// Held only in memory; when it is true, the three edit overrides below skip their base
        /// calls.
        /// </summary>
        private bool immediateUpdate;
        #endregion

        #region Properties


        /// <summary>
        /// Key(true) has XPO generate the value when the object is saved, and the unique index
        /// enforces one row per value.
        /// </summary>
        [Key(true)]
        [Indexed(Unique = true)]
        [Browsable(false)]
        public virtual int Id
        {
            get
            {
                return id;
            }
            set
            {
                SetPropertyValue("Id", ref id, value);
            }
        }

        [NonPersistent]
        [Browsable(false)]
        public virtual bool ImmediateUpdate
        {
            get
            {
                return immediateUpdate;
            }
            set
            {
                immediateUpdate = value;
            }
        }

        #endregion

        #region Constructors

        public BaseObject()
            : base()
        {
        }

        public BaseObject(Session session)
            : base(session)
        {
        }

        #endregion

        #region Methods

        protected override void BeginEdit()
        {
            if (!ImmediateUpdate) base.BeginEdit();
        }

        protected override void EndEdit()
        {
            if (!ImmediateUpdate) base.EndEdit();
        }

        protected override void CancelEdit()
        {
            if (!ImmediateUpdate) base.CancelEdit();
        }

        /// <summary>
        /// Raises a change notification with reason Unknown, for cases where bound views must
        /// refresh although no property setter ran.
        /// </summary>
        public void TriggerObjectChanged()
        {
            this.TriggerObjectChanged(new ObjectChangeEventArgs(Session, this, ObjectChangeReason.Unknown));
        }

        #endregion
    }
}
