/*
 * Copies a non-generic collection into a new List sized to its count; the generic form casts each
 * item to T, so an item of another type throws.
 */
namespace DevExpress.Xpo.Helpers {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	class ListHelper {
		public static List<object> FromCollection(ICollection collection) {
			List<object> r = new List<object>(collection.Count);
			foreach(object o in collection)
				r.Add(o);
			return r;
		}
		public static List<T> FromCollection<T>(ICollection collection) {
			List<T> r = new List<T>(collection.Count);
			foreach(T o in collection)
				r.Add(o);
			return r;
		}
	}
}
