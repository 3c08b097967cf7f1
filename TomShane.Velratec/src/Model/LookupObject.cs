using DevExpress.Xpo;

namespace TomShane.Velratec.Model
{
    /// <summary>
    /// The abstract base has no table of its own. Derived persistent classes store Value and
    /// Description in their own tables.
    /// </summary>
    [NonPersistent]
    abstract class LookupObject : BaseObject
    {
        string value, description;

        public LookupObject() { }
        public LookupObject(Session session) : base(session) { }

        /// <summary>
        /// The unique identifier value of this object.
        /// </summary>
        [Size(32)]
        public virtual string Value { get { return value; } set { SetPropertyValue("Value", ref this.value, value); } }

        /// <summary>
        /// The description of this object.
        /// </summary>
        [Size(128)]
        public virtual string Description { get { return description; } set { SetPropertyValue("Description", ref description, value); } }
    }
}
