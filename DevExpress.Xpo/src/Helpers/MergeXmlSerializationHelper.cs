/*
 * Applies the differences between an original and a changed image of objects to the live objects
 * of a UnitOfWork. A missing changed image deletes the object, and a missing original creates one.
 * Otherwise the object found by key is updated member by member, with references and collections
 * going back into MergeChanges. A LockingException means the destination object is gone or holds a
 * value that matches neither image.
 */
namespace DevExpress.Xpo.Helpers {
	using System;
	using System.Collections;
	using DevExpress.Xpo.Metadata;
	using DevExpress.Xpo.DB.Exceptions;

	public class MergeXmlSerializationHelper {
		/// <summary>
		/// A working copy of the images that finds an item's index by a linear scan, comparing key
		/// values with Equals; it returns -1 if nothing matches.
		/// </summary>
		class ObjListHelper : ArrayList {
			readonly XPClassInfo ClassInfo;
			public ObjListHelper(XPClassInfo ci, ICollection source)
				: base(source) {
				ClassInfo = ci;
			}
			public int FindObjectIndexByKey(object key) {
				for (int i = 0; i < Count; i++) {
					object objKey = ClassInfo.KeyProperty.GetValue(this[i]);
					if (Equals(key, objKey))
						return i;
				}
				return -1;
			}
		}
		public static object MergeChanges(UnitOfWork mergeDestination, XPClassInfo classInfo, object originalObject, object changedObject)
		{
			if(ReferenceEquals(originalObject, null) && ReferenceEquals(changedObject, null))
				return null;
			if(ReferenceEquals(changedObject, null)) { 
				object toDelete = mergeDestination.GetObjectByKey(classInfo, classInfo.KeyProperty.GetValue(originalObject));
				if(ReferenceEquals(toDelete, null))
					throw new LockingException();
				mergeDestination.Delete(toDelete);
				return null;
			}
			if(ReferenceEquals(originalObject, null)) {
				object created = classInfo.CreateNewObject(mergeDestination);
				return UpdateObject(mergeDestination, classInfo, created, null, changedObject);
			}
			object m1 = mergeDestination.GetObjectByKey(classInfo, classInfo.KeyProperty.GetValue(changedObject));
			object m2 = mergeDestination.GetObjectByKey(classInfo, classInfo.KeyProperty.GetValue(originalObject));
			// Both images must resolve by key to the same destination object, and that object must
			// still exist.
			if(!ReferenceEquals(m1, m2)) throw new InvalidOperationException(Res.GetString("Helpers_DifferentObjectsKeys"));
			if(ReferenceEquals(m1, null)) throw new LockingException();
			return UpdateObject(mergeDestination, classInfo, m1, originalObject, changedObject);
		}
		static object UpdateObject(UnitOfWork mergeDestination, XPClassInfo ci, object mergeObject, object originalObject, object changedObject) {
			foreach(XPMemberInfo miColl in ci.CollectionProperties) {
				XPBaseCollection origColl = (XPBaseCollection)miColl.GetValue(originalObject);
				if(origColl != null) {
					XPBaseCollection changedCol = (XPBaseCollection)miColl.GetValue(changedObject);
					// Collection items are merged only when at least one image has loading
					// disabled.
					if(origColl.LoadingEnabled && changedCol.LoadingEnabled)
						continue;   
					MergeChanges(mergeDestination, miColl.CollectionElementType, (ICollection)origColl, (ICollection)changedCol);
				}
			}
			foreach(XPMemberInfo mi in ci.Members) {
				// Only persistent or aliased members that are writable are merged.
				if(!mi.IsPersistent && !mi.IsAliased)
					continue;   
				if(mi.IsReadOnly)
					continue;   
				object oldVal = mi.GetValue(originalObject);
				object newVal = mi.GetValue(changedObject);
				if(mi.ReferenceType != null) {
					object mergedAssocObject = MergeChanges(mergeDestination, mi.ReferenceType, oldVal, newVal);
					// The reference is set and the object saved only when the merged object
					// differs from the current one.
					if(!ReferenceEquals(mergedAssocObject, mi.GetValue(mergeObject))) {
						mi.SetValue(mergeObject, mergedAssocObject);
						mergeDestination.Save(mergeObject);
					}
				}
				else
					if(!Equals(oldVal, newVal)) {   
						// A changed value is accepted only if the destination still equals the old
						// or the new value. For example, with old 5 and new 7, a destination value
						// of 5 or 7 passes, while 6 throws.
						if(!Equals(oldVal, mi.GetValue(mergeObject)) && !Equals(newVal, mi.GetValue(mergeObject)))
							throw new LockingException();
						mi.SetValue(mergeObject, newVal);
						mergeDestination.Save(mergeObject);
					}
			}
			return mergeObject;
		}
		public static void MergeChanges(UnitOfWork mergeDestination, XPClassInfo classInfo, ICollection originalImages, ICollection changedImages)
		{
			ObjListHelper origs = new ObjListHelper(classInfo, originalImages);
			ObjListHelper changed = new ObjListHelper(classInfo, changedImages);
			// Pairs the images by key. A matched original is merged and both entries are removed,
			// an unmatched original is deleted, and the changed images left afterwards are created
			// as new.
			while(origs.Count > 0) {
				object mOrigObj = origs[0];
				int mChangedIndex;
				mChangedIndex = changed.FindObjectIndexByKey(classInfo.KeyProperty.GetValue(mOrigObj));
				if(mChangedIndex >= 0) {
					object mChObj = changed[mChangedIndex];
					MergeChanges(mergeDestination, classInfo, mOrigObj, mChObj);
					origs.RemoveAt(0);
					changed.RemoveAt(mChangedIndex);
				} else {
					MergeChanges(mergeDestination, classInfo, mOrigObj, null);
					origs.RemoveAt(0);
				}
			}
			foreach(object mChangedObj in changed)
				MergeChanges(mergeDestination, classInfo, null, mChangedObj);
		}
		public static object MergeChanges(UnitOfWork mergeDestination, Type objType, object originalObject, object changedObject)
		{
			return MergeChanges(mergeDestination, mergeDestination.GetClassInfo(objType), originalObject, changedObject);
		}
		public static void MergeChanges(UnitOfWork mergeDestination, Type objType, ICollection originalImages, ICollection changedImages)
		{
			MergeChanges(mergeDestination, mergeDestination.GetClassInfo(objType), originalImages, changedImages);
		}
	}
}
