/*
 * Copies a collection or a single object into another session as if it had been loaded there. If
 * an object is already loaded in the destination under the source key, it is reused. Otherwise the
 * copy is created, registered in the destination identity map under that key, and filled between
 * OnLoading and OnLoaded, with references cloned the same way. Classes are matched by assembly
 * name and full name.
 */
namespace DevExpress.Xpo.Helpers {
	using System;
	using DevExpress.Xpo.Metadata;
	public class CollectionClonerHelper {
		CollectionClonerHelper(){}
		public static XPBaseCollection Clone(XPBaseCollection source, Session destination) {
			XPClassInfo sc = source.GetObjectClassInfo();
			XPClassInfo dc = destination.GetClassInfo(sc.AssemblyName, sc.FullName);
			XPBaseCollection result = new XPCollection(destination, dc, false);
			foreach(object o in source)
				result.BaseAdd(Clone(source.Session, o, destination));
			return result;
		}
		public static object Clone(Session srcSession, object obj, Session dstSession){
			if(obj == null) return null;
			// The copy carries the source key as loaded data, so objects that are new or pending
			// save or delete are refused.
			if(srcSession.IsNewObject(obj, true) || srcSession.IsObjectToSave(obj, true) || srcSession.IsObjectToDelete(obj, true)) {
				throw new InvalidOperationException(Res.GetString("Helpers_CloningObjectModified"));
			}
			XPClassInfo srcType = srcSession.GetClassInfo(obj);
			XPClassInfo dstType = dstSession.GetClassInfo(srcType.AssemblyName, srcType.FullName);
			object srcKey = srcSession.GetKeyValue(obj);
			object res = dstSession.GetLoadedObjectByKey(dstType, srcKey);
			if(res != null) return res;
			res = dstType.CreateObject(dstSession);
			SessionIdentityMap.RegisterObject(dstSession, res, srcKey);
			IXPObject modifiableObject = res as IXPObject;
			if(modifiableObject != null)
				modifiableObject.OnLoading();
			foreach(XPMemberInfo mi in srcType.PersistentProperties) {
				object val = mi.GetValue(obj);
				if(mi.ReferenceType != null) {
					val = Clone(srcSession, val, dstSession);
				}
				else {
					ICloneable c = val as ICloneable;
					if(c != null)
						val = c.Clone();
				}
				XPMemberInfo d = dstType.GetMember(mi.Name);
				d.SetValue(res, val);
			}
			if(modifiableObject != null)
				modifiableObject.OnLoaded();
			return res;
		}
	}
}
