/*
 * Attribute that tags a member with an ActivityCategoryGroup value through its settable Group
 * property.
 */
using System;

namespace TomShane.Velratec
{
    class ActivityCategoryGroupAttribute : Attribute
    {
        public ActivityCategoryGroup Group { get; set; }

        public ActivityCategoryGroupAttribute(ActivityCategoryGroup group)
        {
            this.Group = group;
        }
    }
}
