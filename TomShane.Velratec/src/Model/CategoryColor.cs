using DevExpress.Xpo;

namespace TomShane.Velratec.Model
{
    /// <summary>
    /// The colour (ARGB) the user gave to an activity category.
    /// </summary>
    [Persistent("CategoryColors")]
    class CategoryColor : BaseObject
    {
        ActivityCategory category;
        int color;

        public ActivityCategory Category { get { return category; } set { SetPropertyValue("Category", ref category, value); } }
        /// <summary>
        /// This holds a packed ARGB value, with alpha in the high byte, so an alpha of 128 or more
        /// makes the int negative.
        /// </summary>
        public int Color { get { return color; } set { SetPropertyValue("Color", ref color, value); } }

        public CategoryColor() { }
        public CategoryColor(Session session) : base(session) { }
    }
}
