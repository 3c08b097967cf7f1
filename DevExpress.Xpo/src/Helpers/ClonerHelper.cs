/*
 * Deep-copies persistent objects from one session into another that shares the same metadata
 * dictionary. The private Clone creates each copy through the class info and copies its persistent
 * properties. Referenced objects are cloned recursively, ICloneable values are copied through
 * Clone, and association lists are filled with copies of their items. Mapping ties each source
 * object to its copy for the life of one ClonerHelper, so shared and cyclic references lead to one
 * copy. The overloads that take several collections or classes return that mapping.
 */
namespace DevExpress.Xpo.Helpers {
	using System;
	using System.Collections;
	using DevExpress.Xpo.Metadata;

	public sealed class ClonerHelper {
		readonly Session Src;
		readonly Session Dst;
		readonly IDictionary Mapping = new ObjectDictionary<object>(); 
		ClonerHelper(Session sourceSession, Session destinationSession) {
			if(!Object.ReferenceEquals(sourceSession.Dictionary, destinationSession.Dictionary))
				throw new InvalidOperationException(Res.GetString("Helpers_SameDictionaryExpected"));
			Src = sourceSession;
			Dst = destinationSession;
		}
		object Clone(object proto) {
			object r = Mapping[proto];
			if(r != null) return r;
			XPClassInfo mapType = Src.GetClassInfo(proto);
			r = mapType.CreateNewObject(Dst);
			// The pair is mapped before members are copied, so a reference back to proto yields r
			// instead of recursing without end.
			Mapping.Add(proto, r);
			foreach(XPMemberInfo mi in mapType.PersistentProperties) {
				object val = mi.GetValue(proto);
				// Null and other values are assigned as they are.
				if(val != null)
					if(mi.ReferenceType != null)
						val = Clone(val);
					else
						if(val is ICloneable)
							val = ((ICloneable)val).Clone();
				mi.SetValue(r, val);
			}
			foreach(XPMemberInfo mi in mapType.AssociationListProperties) {
				IList origCollection = (IList)mi.GetValue(proto);
				IList cloneCollection = (IList)mi.GetValue(r);
				foreach(object o in origCollection)
					cloneCollection.Add( Clone( o ) );
			}
			return r;
		}
		public static object Clone(Session sourceSession, object sourceObject, Session destinationSession) {
			return new ClonerHelper(sourceSession, destinationSession).Clone(sourceObject);
		}
		public static object Clone(IXPSimpleObject sourceObject, Session destinationSession) {
			return Clone(sourceObject.Session, sourceObject, destinationSession);
		}
		public static IDictionary Clone(Session sourceSession, Session destinationSession, params ICollection[] prototypes) {
			ClonerHelper c = new ClonerHelper(sourceSession, destinationSession);
			foreach(ICollection col in prototypes) {
				foreach(object proto in col) {
					c.Clone(proto);
				}
			}
			return c.Mapping;
		}
		public static IDictionary Clone(Session sourceSession, Session destinationSession, params XPClassInfo[] prototypes) {
			ClonerHelper c = new ClonerHelper(sourceSession, destinationSession);
			foreach(XPClassInfo type in prototypes) {
				// Every object of each class, as loaded from the source session, is cloned using
				// the shared mapping.
				foreach(object o in new XPCollection(sourceSession, type)) {
					c.Clone(o);
				}
			}
			return c.Mapping;
		}
		public static IDictionary Clone(Session sourceSession, Session destinationSession, params Type[] prototypes) {
			ClonerHelper c = new ClonerHelper(sourceSession, destinationSession);
			foreach(Type type in prototypes) {
				foreach(object o in new XPCollection(sourceSession, type)) {
					c.Clone(o);
				}
			}
			return c.Mapping;
		}
	}
}
