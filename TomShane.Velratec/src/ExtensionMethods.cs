/*
 * Helpers for enums, dates and activity lists: reflection maps an enum member to the value of its
 * lookup attribute, a date is moved back to a chosen start of week, and a running sum finds the
 * activity that reaches a target.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TomShane.Velratec.Model;
namespace TomShane.Velratec {
	internal static class ExtensionMethods
	{
		public static string ToLookupValue(this Enum en)
		{
			Type type = en.GetType();
			// If the enum's name matches no declared member, as with a combined or undefined
			// value, the method falls back to ToString.
			MemberInfo[] memInfo = type.GetMember(en.ToString());
			if(memInfo != null && memInfo.Length > 0) {
				object[] attrs = memInfo[0].GetCustomAttributes(typeof(LookupValueAttribute), false);
				if(attrs != null && attrs.Length > 0)
					return ((LookupValueAttribute)attrs[0]).Value;
			}
			return en.ToString();
		}
		public static object ToLookupKey(this Enum en)
		{
			Type type = en.GetType();
			MemberInfo[] memInfo = type.GetMember(en.ToString());
			if(memInfo != null && memInfo.Length > 0) {
				object[] attrs = memInfo[0].GetCustomAttributes(typeof(LookupKeyAttribute), false);
				if(attrs != null && attrs.Length > 0)
					return ((LookupKeyAttribute)attrs[0]).Key;
			}
			return en.ToString();
		}
		public static DateTime StartOfWeek(this DateTime date, DayOfWeek startOfWeek) {
			// Subtracting DayOfWeek values gives -6 to 6, and adding 7 to a negative result keeps
			// it within 0 to 6. For example, Wednesday (3) with a Monday (1) start gives 2 days
			// back, and Sunday (0) gives -1+7=6.
			int diff = date.DayOfWeek - startOfWeek;
			if(diff < 0)
				diff += 7;
			return date.AddDays(-1 * diff).Date;
		}
		public static Activity FirstBeyondSum(this IEnumerable<Activity> source, Func<Activity, double> property, double target) {
			double sum = 0;
			foreach(var item in source) {
				// Returns the first item at which the running total reaches the target, or null if
				// the total never gets there.
				sum += property(item);
				if(sum >= target)
					return item;
			}
			return null;
		}
	}
}
