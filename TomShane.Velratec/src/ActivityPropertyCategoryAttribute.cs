using System;

namespace TomShane.Velratec
{
    /// <summary>
    /// Marks an activity property with its category. Both values are fixed at construction.
    /// </summary>
    class ActivityPropertyCategoryAttribute : Attribute
    {
        ActivityPropertyCategory category;
        bool overall;

        public ActivityPropertyCategory Category { get { return category; } }

        /// <summary>
        /// True when this property should be included in activity overview (filter).
        /// </summary>
        public bool Overall { get { return overall; } }

        public ActivityPropertyCategoryAttribute(ActivityPropertyCategory category, bool overall)
        {
            this.category = category;
            this.overall = overall;
        }
    }
}
