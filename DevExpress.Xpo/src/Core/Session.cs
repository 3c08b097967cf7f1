/*
 * Sessions load persistent objects from the in-memory store, keep one object per class and key in
 * an identity map, and record new, changed and deleted objects until commit. A plain Session
 * writes at once on Save and Delete; UnitOfWork, whose TrackingChanges is true, only records them
 * until CommitChanges; NestedUnitOfWork works on copies of its parent's objects and commits by
 * copying values back into the parent and saving them there. Queries load every row of a class's
 * stored classes and evaluate the criteria in memory, testing the stored row values unless the
 * session's pending changes are asked for. XpoDefault holds the dictionary and data layer that
 * sessions created without one use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Helpers;
using DevExpress.Xpo.Helpers;
using DevExpress.Xpo.Metadata;
using DevExpress.Xpo.Metadata.Helpers;

namespace DevExpress.Xpo {
	public interface IDataLayer {
		IDataStore DataStore { get; }
		XPDictionary Dictionary { get; }
	}
	public class SimpleDataLayer : IDataLayer {
		readonly IDataStore store;
		readonly XPDictionary dictionary;
		/// <summary>
		/// Takes XpoDefault.Dictionary as it is at construction time.
		/// </summary>
		public SimpleDataLayer(IDataStore provider) : this(XpoDefault.Dictionary, provider) { }
		public SimpleDataLayer(XPDictionary dictionary, IDataStore provider) {
			this.dictionary = dictionary;
			store = provider;
		}
		public IDataStore DataStore { get { return store; } }
		public XPDictionary Dictionary { get { return dictionary; } }
	}
	public static class XpoDefault {
		static XPDictionary dictionary = new ReflectionDictionary();
		/// <summary>
		/// Setting it later does not reach data layers and sessions already created, which keep
		/// their own reference.
		/// </summary>
		public static XPDictionary Dictionary { get { return dictionary; } set { dictionary = value; } }
		// The data layer that new sessions and units of work use when none is given.
		public static IDataLayer DataLayer { get; set; }
		// Connection strings of the form "XpoProvider=InMemoryDataStore;data source=<XML data file>".
		public static IDataLayer GetDataLayer(string connectionString, AutoCreateOption defaultAutoCreateOption) {
			string path = null;
			// Only the "data source" part is used; its key is trimmed and compared
			// case-insensitively, and the last one wins. "XpoProvider=InMemoryDataStore; Data
			// Source = db.xml" gives the path "db.xml"; without one the store lives only in
			// memory.
			foreach(string part in connectionString.Split(';')) {
				// eq > 0 skips parts without '=' and parts with an empty key.
				int eq = part.IndexOf('=');
				if(eq > 0 && part.Substring(0, eq).Trim().Equals("data source", StringComparison.OrdinalIgnoreCase))
					path = part.Substring(eq + 1).Trim();
			}
			IDataStore store = path == null ? new InMemoryDataStore(defaultAutoCreateOption) : new InMemoryDataStore(path, defaultAutoCreateOption);
			return new SimpleDataLayer(store);
		}
	}

	public enum ObjectChangeReason { Unknown, PropertyChanged, CollectionChanged, ObjectChange, Reset, BeginEdit, EndEdit, CancelEdit, Delete }
	public class ObjectChangeEventArgs : EventArgs {
		public Session Session { get; private set; }
		public object Object { get; private set; }
		public ObjectChangeReason Reason { get; private set; }
		public string PropertyName { get; private set; }
		public object OldValue { get; private set; }
		public object NewValue { get; private set; }
		public ObjectChangeEventArgs(Session session, object theObject, ObjectChangeReason reason) {
			Session = session;
			Object = theObject;
			Reason = reason;
		}
		public ObjectChangeEventArgs(Session session, object theObject, string propertyName, object oldValue, object newValue) : this(session, theObject, ObjectChangeReason.PropertyChanged) {
			PropertyName = propertyName;
			OldValue = oldValue;
			NewValue = newValue;
		}
	}
	public delegate void ObjectChangeEventHandler(object sender, ObjectChangeEventArgs e);
	public class ObjectsManipulationEventArgs : EventArgs {
		public Session Session { get; private set; }
		public ICollection Objects { get; private set; }
		public ObjectsManipulationEventArgs(Session session, ICollection objects) {
			Session = session;
			Objects = objects;
		}
	}
	public delegate void ObjectsManipulationEventHandler(object sender, ObjectsManipulationEventArgs e);

	// Compares persistent objects by identity, or by key when they come from different sessions.
	// An object whose row a query read is tested by the values the row stores.
	class SessionCriteriaEvaluator : CriteriaEvaluator {
		/// <summary>
		/// For each object loaded by the query, a function reading a member's value from the row it
		/// came from; objects absent here are read through their properties.
		/// </summary>
		readonly ObjectDictionary<Func<XPMemberInfo, object>> stored;
		public SessionCriteriaEvaluator(CriteriaOperator criteria, ObjectDictionary<Func<XPMemberInfo, object>> stored) : base(criteria) { this.stored = stored; }
		protected override object GetPropertyValue(object target, string name) {
			Func<XPMemberInfo, object> read = null;
			XPBaseObject obj = target as XPBaseObject;
			// Only persistent members go to the row reader; other names and other objects use the
			// base property read.
			XPMemberInfo m = obj != null && stored.TryGetValue(obj, out read) ? obj.ClassInfo.FindMember(name) : null;
			return m != null && m.IsPersistent ? read(m) : base.GetPropertyValue(target, name);
		}
		protected override bool ObjectsEqual(object left, object right) {
			XPBaseObject a = left as XPBaseObject, b = right as XPBaseObject;
			if(a == null || b == null) return Equals(left, right);
			if(ReferenceEquals(a, b)) return true;
			// Two distinct objects of one session are never equal, and a new object has no stored
			// key to compare, so it equals only itself.
			if(a.Session == b.Session || a.Session.IsNewObject(a) || b.Session.IsNewObject(b)) return false;
			// Objects of different sessions are equal when one class derives from the other and
			// their keys match, such as an object and its copy in a nested unit of work.
			return (a.ClassInfo.IsAssignableTo(b.ClassInfo) || b.ClassInfo.IsAssignableTo(a.ClassInfo)) && Equals(a.Session.GetKeyValue(a), b.Session.GetKeyValue(b));
		}
	}

	public class Session : IDisposable, IXPDictionaryProvider {
		[ThreadStatic]
		internal static bool IsObjectsLoading;
		static Session defaultSession;
		readonly IDataLayer dataLayer;
		readonly XPDictionary dictionary;
		/// <summary>
		/// Per class, stored key to object, so that each key is loaded into at most one object of
		/// that class in this session.
		/// </summary>
		readonly Dictionary<XPClassInfo, Dictionary<object, object>> identityMap = new Dictionary<XPClassInfo, Dictionary<object, object>>();
		/// <summary>
		/// Used as a set of objects created in this session and not yet committed.
		/// </summary>
		internal readonly ObjectDictionary<bool> newObjects = new ObjectDictionary<bool>();
		internal readonly List<object> objectsToSave = new List<object>();
		internal readonly List<object> objectsToDelete = new List<object>();
		/// <summary>
		/// Objects this session knows, loaded or new; rollback resets the collections of each one
		/// left here.
		/// </summary>
		internal readonly List<XPBaseObject> allObjects = new List<XPBaseObject>();
		internal event EventHandler<ObjectChangeEventArgs> ObjectDeletedInternal;

		public Session() : this(XpoDefault.DataLayer) { }
		public Session(IDataLayer layer) {
			dataLayer = layer;
			// Without a data layer the default dictionary is used, but any later store access
			// throws.
			dictionary = layer != null ? layer.Dictionary : XpoDefault.Dictionary;
		}
		/// <summary>
		/// Shares the parent's data layer and dictionary; the identity map and change lists start
		/// empty.
		/// </summary>
		protected Session(Session parent) {
			dataLayer = parent.dataLayer;
			dictionary = parent.dictionary;
		}
		// A session over XpoDefault.DataLayer, renewed when the default data layer changes.
		public static Session DefaultSession {
			get {
				// Compared by reference: once XpoDefault.DataLayer is set to another layer, the
				// next read creates a new session over it.
				if(defaultSession == null || defaultSession.dataLayer != XpoDefault.DataLayer) defaultSession = new Session(XpoDefault.DataLayer);
				return defaultSession;
			}
		}
		public IDataLayer DataLayer { get { return dataLayer; } }
		public XPDictionary Dictionary { get { return dictionary; } }
		public object TypesManager { get { return null; } }
		public virtual bool TrackingChanges { get { return false; } }
		public event ObjectChangeEventHandler ObjectChanged;
		public event ObjectsManipulationEventHandler ObjectsSaved;

		InMemoryDataStore Store {
			get {
				InMemoryDataStore store = dataLayer == null ? null : dataLayer.DataStore as InMemoryDataStore;
				if(store == null) throw new InvalidOperationException("The session has no data layer; set XpoDefault.DataLayer first.");
				return store;
			}
		}
		public XPClassInfo GetClassInfo(object theObject) { return dictionary.GetClassInfo(theObject.GetType()); }
		public XPClassInfo GetClassInfo(Type classType) { return dictionary.GetClassInfo(classType); }
		public XPClassInfo GetClassInfo(string assemblyName, string className) { return dictionary.GetClassInfo(assemblyName, className); }
		public object GetKeyValue(object theObject) {
			XPClassInfo ci = GetClassInfo(theObject);
			if(ci.KeyProperty == null) throw new DevExpress.Xpo.Exceptions.KeyPropertyAbsentException(ci.FullName);
			return ci.KeyProperty.GetValue(theObject);
		}
		public bool IsNewObject(object theObject) { return newObjects.ContainsKey(theObject); }
		/// <summary>
		/// includeParent is ignored here.
		/// </summary>
		public bool IsNewObject(object theObject, bool includeParent) { return IsNewObject(theObject); }
		public bool IsObjectToSave(object theObject) { return objectsToSave.Contains(theObject); }
		public virtual bool IsObjectToSave(object theObject, bool includeParent) { return IsObjectToSave(theObject); }
		public bool IsObjectToDelete(object theObject) { return objectsToDelete.Contains(theObject); }
		public virtual bool IsObjectToDelete(object theObject, bool includeParent) { return IsObjectToDelete(theObject); }
		// Reverts the changed and deleted objects to their stored state; new objects stay.
		public void ReloadChangedObjects() {
			// Works on a copy because the loop removes from both lists; an object in both lists is
			// handled once.
			foreach(XPBaseObject obj in objectsToSave.Concat(objectsToDelete).Distinct().Cast<XPBaseObject>().ToList()) {
				// New objects have no stored row and stay as they are.
				if(newObjects.ContainsKey(obj)) continue;
				// Undeleted before reloading, so the deletion flag and the property values revert
				// together.
				obj.isDeleted = false;
				objectsToSave.Remove(obj);
				objectsToDelete.Remove(obj);
				Reload(obj);
			}
		}
		// Forgets all changes: changed objects are reloaded, new ones dropped.
		public void RollbackTransaction() {
			ReloadChangedObjects();
			// New objects leave the new set and allObjects and are flagged deleted.
			foreach(XPBaseObject obj in newObjects.Keys.Cast<XPBaseObject>().ToList()) {
				newObjects.Remove(obj);
				allObjects.Remove(obj);
				obj.isDeleted = true;
			}
			// Drops the saves of new objects, which ReloadChangedObjects skipped.
			objectsToSave.Clear();
			// Every object still known drops its cached collections.
			foreach(XPBaseObject obj in allObjects) obj.ResetCollections();
		}
		internal void RegisterNew(XPBaseObject obj) {
			newObjects[obj] = true;
			allObjects.Add(obj);
			// A unit of work schedules a new object for saving as soon as it is registered; a
			// plain session waits for Save.
			if(TrackingChanges) MarkToSave(obj);
		}
		void MarkToSave(object obj) {
			if(!objectsToSave.Contains(obj)) objectsToSave.Add(obj);
		}
		public void Save(object theObject) {
			if(TrackingChanges) MarkToSave(theObject);
			else {
				// In a plain session each Save writes at once, together with anything else
				// pending.
				MarkToSave(theObject);
				CommitCore();
			}
		}
		public void Delete(object theObject) {
			XPBaseObject obj = theObject as XPBaseObject;
			// Non-persistent objects and already deleted ones are ignored, which also ends
			// cascades that reach an object twice.
			if(obj == null || obj.isDeleted) return;
			obj.isDeleted = true;
			((IXPObject)obj).OnDeleting();
			XPClassInfo ci = obj.ClassInfo;
			// Aggregated children are deleted with this object; the others are detached by
			// clearing their reference to it. The children are copied to a list first because
			// deleting or detaching them may change the collection while it is walked.
			foreach(XPMemberInfo m in ci.AssociationListProperties) {
				XPBaseCollection children = (XPBaseCollection)m.GetValue(obj);
				XPMemberInfo reference = m.GetAssociatedMember();
				foreach(object child in children.Cast<object>().ToList()) {
					if(m.IsAggregated) Delete(child);
					else reference.SetValue(child, null);
				}
			}
			// Each owner this object references through an association is told the object left its
			// collection.
			foreach(XPMemberInfo m in ci.Members.Where(x => x.IsAssociation)) {
				XPBaseObject owner = m.GetValue(obj) as XPBaseObject;
				if(owner != null) owner.AssociationChanged(m, obj, false);
			}
			objectsToSave.Remove(obj);
			// A new object never reached the store, so it is forgotten instead of scheduled for
			// deletion.
			if(newObjects.ContainsKey(obj)) {
				newObjects.Remove(obj);
				allObjects.Remove(obj);
			}
			else if(!objectsToDelete.Contains(obj)) objectsToDelete.Add(obj);
			if(ObjectDeletedInternal != null) ObjectDeletedInternal(this, new ObjectChangeEventArgs(this, obj, ObjectChangeReason.Delete));
			((IXPObject)obj).OnDeleted();
			RaiseObjectChanged(new ObjectChangeEventArgs(this, obj, ObjectChangeReason.ObjectChange));
			// In a plain session the deletion, with any cascaded ones, is written at once.
			if(!TrackingChanges) CommitCore();
		}
		public void Delete(ICollection objects) {
			foreach(object theObject in objects.Cast<object>().ToList()) Delete(theObject);
		}
		internal void OnObjectChanged(XPBaseObject obj, string propertyName, object oldValue, object newValue) {
			// Deleted objects are not scheduled for saving.
			if(TrackingChanges && !obj.isDeleted) MarkToSave(obj);
			XPMemberInfo member = obj.ClassInfo.FindMember(propertyName);
			// For an association reference the previous owner is told of the removal first and the
			// new owner of the addition after.
			if(member != null && member.IsAssociation) {
				XPBaseObject oldOwner = oldValue as XPBaseObject, newOwner = newValue as XPBaseObject;
				if(oldOwner != null) oldOwner.AssociationChanged(member, obj, false);
				if(newOwner != null) newOwner.AssociationChanged(member, obj, true);
			}
			RaiseObjectChanged(new ObjectChangeEventArgs(this, obj, propertyName, oldValue, newValue));
		}
		internal void RaiseObjectChanged(ObjectChangeEventArgs e) {
			if(ObjectChanged != null) ObjectChanged(this, e);
		}

		// Objects of a class (and its subclasses) that fit a criteria, as this session sees them.
		// The stored values decide, as in the store's own query; an in-transaction query sees the session's changes.
		public ICollection GetObjects(XPClassInfo classInfo, CriteriaOperator criteria, bool inTransaction) {
			ObjectDictionary<Func<XPMemberInfo, object>> stored = new ObjectDictionary<Func<XPMemberInfo, object>>();
			List<object> source = GetSourceObjects(classInfo, stored).Cast<object>().ToList();
			if(inTransaction) {
				// In transaction, objects pending deletion are left out, new objects of the class
				// or a subclass are added, and objects with unsaved changes lose their row reader,
				// so their current property values are tested.
				source.RemoveAll(o => objectsToDelete.Contains(o));
				source.AddRange(newObjects.Keys.Where(o => classInfo.ClassType.IsInstanceOfType(o) && !source.Contains(o)));
				foreach(object o in objectsToSave) stored.Remove(o);
			}
			SessionCriteriaEvaluator evaluator = new SessionCriteriaEvaluator(criteria, stored);
			return source.Where(o => evaluator.Fit(o)).ToList();
		}
		// The persisted objects of a class, loaded into the identity map; stored gets how to read each one's row.
		protected virtual IEnumerable<XPBaseObject> GetSourceObjects(XPClassInfo classInfo, ObjectDictionary<Func<XPMemberInfo, object>> stored) {
			List<XPBaseObject> result = new List<XPBaseObject>();
			foreach(XPClassInfo ci in classInfo.StoredClasses) {
				InMemoryTable table = Store.GetTable(ci.TableName);
				if(table == null) continue;
				// A statement with no condition selects every row of the table.
				foreach(InMemoryRow row in Store.Select(new SelectStatement(ci.TableName, "N0"))) {
					XPBaseObject obj = GetOrLoad(ci, table, row);
					// The reader keeps this table and row, so a criterion tests the stored value
					// even when the object has unsaved changes.
					stored[obj] = m => { InMemoryColumn column = table.GetColumn(m.MappingField); return FromStorage(m, column == null ? null : row[column]); };
					result.Add(obj);
				}
			}
			return result;
		}
		Dictionary<object, object> MapOf(XPClassInfo ci) {
			Dictionary<object, object> map;
			if(!identityMap.TryGetValue(ci, out map)) identityMap.Add(ci, map = new Dictionary<object, object>());
			return map;
		}
		internal void RegisterLoaded(XPClassInfo ci, object key, object obj) {
			MapOf(ci)[key] = obj;
			if(!allObjects.Contains((XPBaseObject)obj)) allObjects.Add((XPBaseObject)obj);
		}
		XPBaseObject GetOrLoad(XPClassInfo ci, InMemoryTable table, InMemoryRow row) {
			// The key is read from the column mapped to the key property.
			object key = row[table.GetColumn(ci.KeyProperty.MappingField)];
			object existing;
			// An object already loaded is returned with its in-memory state; the row does not
			// overwrite it.
			if(MapOf(ci).TryGetValue(key, out existing)) return (XPBaseObject)existing;
			XPBaseObject obj = (XPBaseObject)ci.CreateObject(this);
			// Registered before Fill, so a reference back to this object met while filling
			// resolves to it instead of loading it again.
			RegisterLoaded(ci, key, obj);
			Fill(obj, ci, table, row);
			return obj;
		}
		void Fill(XPBaseObject obj, XPClassInfo ci, InMemoryTable table, InMemoryRow row) {
			// isLoading is counted up around the property writes and down in finally even when a
			// setter throws; OnLoaded runs only when filling succeeded.
			obj.isLoading++;
			((IXPObject)obj).OnLoading();
			try {
				foreach(XPMemberInfo m in ci.PersistentProperties) {
					InMemoryColumn column = table.GetColumn(m.MappingField);
					object value = column == null ? null : row[column];
					m.SetValue(obj, FromStorage(m, value));
				}
			}
			finally {
				obj.isLoading--;
			}
			((IXPObject)obj).OnLoaded();
		}
		object FromStorage(XPMemberInfo m, object value) {
			// A converter takes over completely, null values included.
			if(m.Converter != null) return m.Converter.ConvertFromStorageType(value);
			// A reference is stored as the key; a null key gives null, and a key with no row in
			// the store also gives null.
			if(m.ReferenceType != null) return value == null ? null : GetObjectByKey(m.ReferenceType, value);
			Type type = Nullable.GetUnderlyingType(m.MemberType) ?? m.MemberType;
			// A missing value becomes the default of a non-nullable value type, such as 0 or
			// false, and null otherwise.
			if(value == null) return m.MemberType.IsValueType && Nullable.GetUnderlyingType(m.MemberType) == null ? Activator.CreateInstance(m.MemberType) : null;
			// Enums come from their stored integer, values of the right type pass through, and
			// others are converted, so a stored long 5 becomes int 5 for an int property.
			if(type.IsEnum) return Enum.ToObject(type, value);
			if(type.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}
		static object ToStorage(XPMemberInfo m, Session session, object value) {
			if(m.Converter != null) return m.Converter.ConvertToStorageType(value);
			// A reference is stored as the referenced object's key.
			if(m.ReferenceType != null) return value == null ? null : session.GetKeyValue(value);
			// Enums are stored as their underlying integer, matching the column type StorageType
			// gives.
			if(value is Enum) return Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
			return value;
		}
		public virtual void Reload(object theObject) {
			XPBaseObject obj = (XPBaseObject)theObject;
			XPClassInfo ci = obj.ClassInfo;
			InMemoryTable table;
			// Nothing happens when the row is gone.
			InMemoryRow row = FindRow(ci, GetKeyValue(obj), out table);
			if(row != null) Fill(obj, ci, table, row);
		}
		// forceAggregatesReload: the objects of the aggregated collections are read again from the store too.
		public void Reload(object theObject, bool forceAggregatesReload) {
			Reload(theObject);
			XPBaseObject obj = (XPBaseObject)theObject;
			// Collections are reset even when forceAggregatesReload is false.
			obj.ResetCollections();
			if(forceAggregatesReload)
				foreach(XPMemberInfo m in obj.ClassInfo.AssociationListProperties.Where(x => x.IsAggregated))
					foreach(object child in (XPBaseCollection)m.GetValue(obj)) Reload(child, true);
		}
		InMemoryRow FindRow(XPClassInfo ci, object key, out InMemoryTable table) {
			table = Store.GetTable(ci.TableName);
			if(table == null) return null;
			SelectStatement statement = new SelectStatement(ci.TableName, "N0");
			// Key column equal to the key, which Select can serve from the unique key index
			// EnsureSchema creates.
			statement.Condition = new BinaryOperator(new QueryOperand(ci.KeyProperty.MappingField, "N0"), new OperandValue(key), BinaryOperatorType.Equal);
			return Store.Select(statement).FirstOrDefault();
		}
		public object GetLoadedObjectByKey(XPClassInfo classInfo, object key) {
			// Searches the identity maps of the class and of each stored subclass; a null key
			// finds nothing.
			foreach(XPClassInfo ci in classInfo.StoredClasses) {
				object obj;
				if(key != null && MapOf(ci).TryGetValue(key, out obj)) return obj;
			}
			return null;
		}
		public virtual object GetObjectByKey(XPClassInfo classInfo, object id) {
			object loaded = GetLoadedObjectByKey(classInfo, id);
			// A null id is never looked up in the store.
			if(loaded != null || id == null) return loaded;
			foreach(XPClassInfo ci in classInfo.StoredClasses) {
				InMemoryTable table;
				InMemoryRow row = FindRow(ci, id, out table);
				// The first stored class with a matching row wins.
				if(row != null) return GetOrLoad(ci, table, row);
			}
			return null;
		}
		public T GetObjectByKey<T>(object id) { return (T)GetObjectByKey(GetClassInfo(typeof(T)), id); }
		public object FindObject(XPClassInfo classInfo, CriteriaOperator criteria) { return FindObject(PersistentCriteriaEvaluationBehavior.BeforeTransaction, classInfo, criteria); }
		public object FindObject(PersistentCriteriaEvaluationBehavior behavior, XPClassInfo classInfo, CriteriaOperator criteria) {
			return GetObjects(classInfo, criteria, behavior == PersistentCriteriaEvaluationBehavior.InTransaction).Cast<object>().FirstOrDefault();
		}
		public T FindObject<T>(CriteriaOperator criteria) { return (T)FindObject(GetClassInfo(typeof(T)), criteria); }
		public T FindObject<T>(PersistentCriteriaEvaluationBehavior behavior, CriteriaOperator criteria) { return (T)FindObject(behavior, GetClassInfo(typeof(T)), criteria); }
		public XPQuery<T> Query<T>() { return new XPQuery<T>(this); }
		public XPQuery<T> QueryInTransaction<T>() { return new XPQuery<T>(this, true); }
		public NestedUnitOfWork BeginNestedUnitOfWork() { return new NestedUnitOfWork(this); }

		// Writes the objects to save and to delete to the data store and its file.
		protected virtual void CommitCore() {
			// The steps run in this order: OnSaving for pending objects not deleted, deleting
			// rows, giving new objects their keys, writing rows, writing the file, clearing the
			// lists, then OnSaved and ObjectsSaved.
			List<object> saving = new List<object>();
			// Count is read on each pass, so an object that an OnSaving handler adds to
			// objectsToSave is handled in the same commit.
			for(int i = 0; i < objectsToSave.Count; i++) {
				XPBaseObject obj = (XPBaseObject)objectsToSave[i];
				if(obj.isDeleted) continue;
				((IXPObject)obj).OnSaving();
				saving.Add(obj);
			}
			InMemoryDataStore store = Store;
			// Each deleted object's row is removed, and it leaves the identity map and allObjects.
			foreach(XPBaseObject obj in objectsToDelete) {
				XPClassInfo ci = obj.ClassInfo;
				InMemoryTable table;
				object key = GetKeyValue(obj);
				InMemoryRow row = FindRow(ci, key, out table);
				if(row != null) table.DeleteRow(row);
				MapOf(ci).Remove(key);
				allObjects.Remove(obj);
			}
			foreach(XPBaseObject obj in saving) {
				XPClassInfo ci = obj.ClassInfo;
				if(newObjects.ContainsKey(obj)) {
					// Every new object gets its key before any row is written, so a reference to
					// another new object stores that object's final key. An auto key comes from
					// the store's counter converted to the key type, such as 7 to long 7; a
					// hand-set key pushes the counter past itself.
					if(ci.KeyProperty.IsAutoGenerate) {
						obj.isLoading++;
						ci.KeyProperty.SetValue(obj, Convert.ChangeType(store.GetNextKey(), ci.KeyProperty.MemberType));
						obj.isLoading--;
					}
					else store.SeenKey(GetKeyValue(obj));
					// Registered under the final key, so later loads find this object.
					RegisterLoaded(ci, GetKeyValue(obj), obj);
				}
			}
			foreach(XPBaseObject obj in saving) {
				XPClassInfo ci = obj.ClassInfo;
				// The table, its columns and indexes are created as needed before the row is
				// written.
				InMemoryTable table = EnsureSchema(store, ci);
				// A new object always gets a new row; others update the row found by their key, or
				// get a new row when it has vanished.
				InMemoryRow row = newObjects.ContainsKey(obj) ? null : FindRow(ci, GetKeyValue(obj), out table);
				if(row == null) row = table.AddRow();
				foreach(XPMemberInfo m in ci.PersistentProperties)
					row[table.GetColumn(m.MappingField)] = ToStorage(m, this, m.GetValue(obj));
				newObjects.Remove(obj);
			}
			// The file is written once per commit, after all rows.
			store.Flush();
			objectsToSave.Clear();
			objectsToDelete.Clear();
			foreach(XPBaseObject obj in saving) ((IXPObject)obj).OnSaved();
			RaiseObjectsSaved(saving);
		}
		internal void RaiseObjectsSaved(ICollection saved) {
			if(ObjectsSaved != null) ObjectsSaved(this, new ObjectsManipulationEventArgs(this, saved));
		}
		/// <summary>
		/// Columns are ensured before indexes because EnsureIndex skips unknown columns. Every
		/// table gets a unique index on the key column; an [Indexed] member gets an index over its
		/// column and its AdditionalFields' columns; any other reference gets a non-unique index.
		/// </summary>
		static InMemoryTable EnsureSchema(InMemoryDataStore store, XPClassInfo ci) {
			InMemoryTable table = store.EnsureTable(ci.TableName);
			foreach(XPMemberInfo m in ci.PersistentProperties) table.EnsureColumn(m.MappingField, m.StorageType);
			table.EnsureIndex(new[] { ci.KeyProperty.MappingField }, true);
			foreach(XPMemberInfo m in ci.PersistentProperties) {
				IndexedAttribute indexed = (IndexedAttribute)m.GetAttributeInfo(typeof(IndexedAttribute));
				if(indexed != null && !m.IsKey) {
					List<string> names = new List<string> { m.MappingField };
					// Each AdditionalFields entry names a member, mapped here to its column; an
					// unknown name throws from GetMember.
					if(indexed.AdditionalFields != null) names.AddRange(indexed.AdditionalFields.Split(';').Select(n => ci.GetMember(n.Trim()).MappingField));
					table.EnsureIndex(names, indexed.Unique);
				}
				else if(m.ReferenceType != null) table.EnsureIndex(new[] { m.MappingField }, false);
			}
			return table;
		}
		public virtual void Dispose() {
			// Clears the identity map and object list; the change lists are kept.
			identityMap.Clear();
			allObjects.Clear();
		}
	}

	public class UnitOfWork : Session {
		public UnitOfWork() : base() { }
		public UnitOfWork(IDataLayer layer) : base(layer) { }
		protected UnitOfWork(Session parent) : base(parent) { }
		/// <summary>
		/// Save, Delete and property changes are only recorded; nothing reaches the store until
		/// CommitChanges.
		/// </summary>
		public override bool TrackingChanges { get { return true; } }
		public void CommitChanges() { CommitCore(); }
	}

	// A unit of work inside another session: its objects are copies of the parent's, and CommitChanges writes them into the parent.
	public class NestedUnitOfWork : UnitOfWork {
		readonly Session parent;
		/// <summary>
		/// Parent object to copy, and copy to parent object; filled together.
		/// </summary>
		readonly ObjectDictionary<object> toNested = new ObjectDictionary<object>();
		readonly ObjectDictionary<object> toParent = new ObjectDictionary<object>();
		public NestedUnitOfWork(Session parent) : base(parent) { this.parent = parent; }
		public Session Parent { get { return parent; } }
		public object GetNestedObject(object obj) {
			if(obj == null) return null;
			// Objects that already belong to this unit of work pass through.
			if(ReferenceEquals(((XPBaseObject)obj).Session, this)) return obj;
			object nested;
			if(toNested.TryGetValue(obj, out nested)) return nested;
			XPClassInfo ci = GetClassInfo(obj);
			XPBaseObject copy = (XPBaseObject)ci.CreateObject(this);
			// Recorded before the members are copied, so a reference back to the same object maps
			// to this copy instead of creating another.
			toNested[obj] = copy;
			toParent[copy] = obj;
			allObjects.Add(copy);
			copy.isLoading++;
			((IXPObject)copy).OnLoading();
			try {
				// Referenced objects are mapped to their own copies recursively.
				CopyMembers(ci, obj, copy, o => GetNestedObject(o));
			}
			finally {
				copy.isLoading--;
			}
			((IXPObject)copy).OnLoaded();
			return copy;
		}
		public T GetNestedObject<T>(T obj) { return (T)GetNestedObject((object)obj); }
		public object GetParentObject(object obj) {
			object result;
			return obj != null && toParent.TryGetValue(obj, out result) ? result : null;
		}
		public T GetParentObject<T>(T obj) { return (T)GetParentObject((object)obj); }
		static void CopyMembers(XPClassInfo ci, object from, object to, Func<object, object> mapReference) {
			foreach(XPMemberInfo m in ci.PersistentProperties) {
				object value = m.GetValue(from);
				// mapReference translates referenced objects between the sessions; values with a
				// converter go to storage form and back before they are set.
				if(m.ReferenceType != null) value = mapReference(value);
				else if(m.Converter != null && value != null) value = m.Converter.ConvertFromStorageType(m.Converter.ConvertToStorageType(value));
				// only what differs: a setter's side effects (EquipmentItem.Retired dates the item) run for a change alone
				if(!Equals(m.GetValue(to), value)) m.SetValue(to, value);
			}
		}
		protected override IEnumerable<XPBaseObject> GetSourceObjects(XPClassInfo classInfo, ObjectDictionary<Func<XPMemberInfo, object>> stored) {
			List<XPBaseObject> result = new List<XPBaseObject>();
			// The parent's in-transaction view, so its unsaved changes are visible here.
			foreach(object o in parent.GetObjects(classInfo, null, true)) {
				XPBaseObject copy = (XPBaseObject)GetNestedObject(o);
				// A criterion on a copy reads the parent object's current value, with references
				// mapped to copies.
				stored[copy] = m => { object value = m.GetValue(o); return m.ReferenceType != null ? GetNestedObject(value) : value; };
				result.Add(copy);
			}
			return result;
		}
		public override object GetObjectByKey(XPClassInfo classInfo, object id) {
			object result = parent.GetObjectByKey(classInfo, id);
			// Objects the parent has marked for deletion are hidden.
			return result == null || parent.IsObjectToDelete(result) ? null : GetNestedObject(result);
		}
		public override bool IsObjectToSave(object theObject, bool includeParent) {
			// With includeParent, also asks the parent about the object this copy came from.
			return IsObjectToSave(theObject) || includeParent && parent.IsObjectToSave(GetParentObject(theObject), true);
		}
		public override bool IsObjectToDelete(object theObject, bool includeParent) {
			return IsObjectToDelete(theObject) || includeParent && parent.IsObjectToDelete(GetParentObject(theObject), true);
		}
		public override void Reload(object theObject) {
			object source = GetParentObject(theObject);
			// Objects created in this unit of work have no parent object and are left as they are.
			if(source == null) return;
			XPBaseObject obj = (XPBaseObject)theObject;
			obj.isLoading++;
			try {
				CopyMembers(obj.ClassInfo, source, obj, o => GetNestedObject(o));
			}
			finally {
				obj.isLoading--;
			}
		}
		protected override void CommitCore() {
			// Deleted copies are left out; in a plain parent each Save and Delete below writes at
			// once, in a unit of work it is only recorded there.
			List<object> saving = objectsToSave.Where(o => !((XPBaseObject)o).isDeleted).ToList();
			foreach(object o in saving) ((IXPObject)o).OnSaving();
			foreach(object o in objectsToDelete) {
				object p = GetParentObject(o);
				// Copies created here have no parent object, so nothing is deleted for them.
				if(p != null) parent.Delete(p);
			}
			foreach(object o in saving) {
				// All parent objects are created before any values are copied, so references
				// between new copies map to parent objects.
				if(GetParentObject(o) == null) {
					// Built through CreateNewObject, without the loading flag that loaded objects
					// get.
					XPBaseObject created = (XPBaseObject)GetClassInfo(o).CreateNewObject(parent);
					toParent[o] = created;
					toNested[created] = o;
				}
			}
			foreach(object o in saving) {
				// A referenced object without a counterpart in the parent is passed as it is.
				CopyMembers(GetClassInfo(o), o, GetParentObject(o), n => n == null ? null : GetParentObject(n) ?? n);
				parent.Save(GetParentObject(o));
				newObjects.Remove(o);
			}
			objectsToSave.Clear();
			objectsToDelete.Clear();
			foreach(object o in saving) ((IXPObject)o).OnSaved();
			RaiseObjectsSaved(saving);
		}
	}
}

namespace DevExpress.Xpo.Helpers {
	public static class SessionIdentityMap {
		/// <summary>
		/// Puts an object into the session's identity map under the given key and adds it to the
		/// session's object list.
		/// </summary>
		public static void RegisterObject(Session session, object theObject, object key) {
			session.RegisterLoaded(session.GetClassInfo(theObject), key, theObject);
		}
	}
}
