/*
 * Supplies attributes and data holders for overview summaries, where each value is tagged with a
 * quantity and a summary category. ValueFormatterAttribute creates a format provider from a type.
 * An OverviewSummaryData built from a quantity alone takes its category from the
 * OverviewSummaryCategoryAttribute on that enum member. OverviewSummaryDataCollection pairs those
 * data points with the activities they were computed from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TomShane.Velratec.Model;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using System.ComponentModel;
using System.Reflection;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;

namespace TomShane.Velratec
{               
    internal class ValueFormatterAttribute : Attribute
    {
        public IFormatProvider Formatter { get; set; }

        public ValueFormatterAttribute(Type type)
        {
            // Formatter types with a (bool) constructor are created with true, in the same way as
            // new DistanceFormatter(true). Any other type needs a public parameterless
            // constructor, or CreateInstance throws.
            if (type.GetConstructor(new Type[] { typeof(bool) }) != null)
                Formatter = (IFormatProvider)Activator.CreateInstance(type, new object[] { true });
            else
                Formatter = (IFormatProvider)Activator.CreateInstance(type);
        }
    }        

    internal class OverviewSummaryCategoryAttribute : Attribute
    {
        public OverviewSummaryCategory Category { get; set; }

        public OverviewSummaryCategoryAttribute(OverviewSummaryCategory category)
        {
            Category = category;
        }
    }

    internal class OverviewSummaryDataCollection
    {
        public List<OverviewSummaryData> Data { get; set; }

        public List<Activity> Source { get; set; }

        public OverviewSummaryDataCollection()
        { 
            // Both lists start empty, so neither is null after construction.
            Data = new List<OverviewSummaryData>();
            Source = new List<Activity>();
        }
    }

    internal class OverviewSummaryData
    {
        private OverviewSummaryQuantity argument;
        public OverviewSummaryQuantity Argument { 
            get { return argument; } set { argument = value; } 
        }

        /// <summary>
        /// Only the parameterless constructor leaves this default of Overall in place; the category
        /// has no setter afterwards.
        /// </summary>
        private OverviewSummaryCategory category = OverviewSummaryCategory.Overall;
        public OverviewSummaryCategory Category { get { return category; } }

        private double value;
        public double Value { get { return value; } set { this.value = value; } }

        public OverviewSummaryData() { }

        public OverviewSummaryData(OverviewSummaryQuantity argument, double value)
        {
            this.argument = argument;
            this.value = value;
            // The category comes from the attribute on the argument's enum member, not from the
            // caller.
            this.category = GetCategory(argument);
        }

        public OverviewSummaryData(OverviewSummaryQuantity argument, OverviewSummaryCategory category, double value)
        {
            this.argument = argument;
            this.value = value;
            this.category = category;
        }

        private OverviewSummaryCategory GetCategory(OverviewSummaryQuantity en)
        {
            Type type = en.GetType();
            // A value with no named member, such as a cast integer, has ToString give digits, so
            // GetMember returns an empty array and the result is None.
            MemberInfo[] members = type.GetMember(en.ToString());
            if (members != null && members.Length > 0)
            {
                var attr = members[0].GetCustomAttributes(typeof(OverviewSummaryCategoryAttribute), false).FirstOrDefault() as OverviewSummaryCategoryAttribute;
                if (attr != null)
                    return attr.Category;
            }

            // None is also returned for a named member that has no
            // OverviewSummaryCategoryAttribute.
            return OverviewSummaryCategory.None;
        }
    }
}
