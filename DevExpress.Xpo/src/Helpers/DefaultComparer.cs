/*
 * Compares two objects with the framework's default comparer for the current culture.
 */
using System.Collections;

namespace DevExpress.Xpo.Helpers {
	class DefaultComparer {
		public static int Compare(object a, object b) {
			return Comparer.Default.Compare(a, b);
		}
	}
}
