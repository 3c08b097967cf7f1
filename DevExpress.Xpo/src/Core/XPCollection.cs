/*
 * Keeps an in-memory, lazily loaded list of persistent objects and exposes it to data binding
 * through IBindingList and ITypedList. The first read of the items runs one session query, using
 * either the collection's criteria or, for an association, an equality test on the child's
 * back-reference to the owner, then orders the result in memory by the sort keys. Changing
 * criteria or sorting drops the loaded list and raises a Reset, so the next read queries again.
 * Deletions reported by the session (for non-association lists) and association changes are
 * applied to an already loaded list and reported as ListChanged events, and Dispose detaches the
 * deletion handler. The XPCollection classes choose the class, criteria and transaction mode, and
 * XPCollection<T> adds typed list members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo {
	/// <summary>
	/// One sort key: an expression evaluated per object, plus a direction; the expression may be
	/// any criteria, not only a property.
	/// </summary>
	public class SortProperty {
		public CriteriaOperator Property;
		public SortingDirection Direction;
		public SortProperty() { }
		/// <summary>
		/// Wraps the name in an OperandProperty, so "Name" becomes the expression [Name].
		/// </summary>
		public SortProperty(string propertyName, SortingDirection sortingDirection) : this(new OperandProperty(propertyName), sortingDirection) { }
		public SortProperty(CriteriaOperator property, SortingDirection sortingDirection) {
			Property = property;
			Direction = sortingDirection;
		}
		/// <summary>
		/// Derived from the criteria text with the brackets stripped, so [Name] gives "Name"; a
		/// null Property gives an empty string.
		/// </summary>
		public string PropertyName { get { return CriteriaOperator.ToString(Property).Trim('[', ']'); } }
	}
	/// <summary>
	/// Ordered sort keys: the first is the primary key, and later ones only order items that tie on
	/// the earlier keys.
	/// </summary>
	public class SortingCollection : List<SortProperty> {
		public SortingCollection() { }
		/// <summary>
		/// A null array leaves the list empty instead of throwing.
		/// </summary>
		public SortingCollection(params SortProperty[] sortProperties) { if(sortProperties != null) AddRange(sortProperties); }
	}

	// A list of persistent objects: those fitting a criteria, or the children of an association; a binding list for grids.
	public abstract class XPBaseCollection : IBindingList, ITypedList, IDisposable {
		readonly Session session;
		readonly XPClassInfo classInfo;
		/// <summary>
		/// Set only for association collections; when it is set, loading filters by ownerReference
		/// instead of by criteria.
		/// </summary>
		readonly XPBaseObject owner;
		/// <summary>
		/// The member on the child type that points back to the owner, found from the collection
		/// member's association.
		/// </summary>
		readonly XPMemberInfo ownerReference;
		CriteriaOperator criteria;
		SortingCollection sorting = new SortingCollection();
		bool inTransaction;
		/// <summary>
		/// Null means not loaded yet; the Items getter fills it on the next read, and Reload sets
		/// it back to null.
		/// </summary>
		List<object> items;
		/// <summary>
		/// When false, the first read produces an empty list without querying, and objects arrive
		/// only through Add.
		/// </summary>
		bool loadingEnabled = true;

		/// <summary>
		/// Subscribes to the session's deletion event here, and Dispose removes the handler; until
		/// then the session's event keeps a reference to this collection.
		/// </summary>
		protected XPBaseCollection(Session session, XPClassInfo classInfo, CriteriaOperator criteria, SortProperty[] sortProperties, bool inTransaction) {
			this.session = session;
			this.classInfo = classInfo;
			this.criteria = criteria;
			this.inTransaction = inTransaction;
			if(sortProperties != null) sorting.AddRange(sortProperties);
			session.ObjectDeletedInternal += SessionObjectDeleted;
		}
		/// <summary>
		/// Association collections always evaluate in transaction mode and take their element class
		/// from the collection member; criteria and sorting start empty.
		/// </summary>
		internal XPBaseCollection(Session session, XPBaseObject owner, XPMemberInfo collectionMember)
			: this(session, collectionMember.CollectionElementType, null, null, true) {
			this.owner = owner;
			ownerReference = collectionMember.GetAssociatedMember();
		}
		public Session Session { get { return session; } }
		public XPClassInfo GetObjectClassInfo() { return classInfo; }
		public bool LoadingEnabled {
			get { return loadingEnabled; }
			set { loadingEnabled = value; }
		}
		public CriteriaOperator Criteria {
			get { return criteria; }
			// Any assignment, even of the same criteria, drops the loaded items and raises Reset.
			set { criteria = value; Reload(); }
		}
		public SortingCollection Sorting {
			get { return sorting; }
			// Null is replaced by an empty list, so clearing sorting leaves the items in the order
			// the query returned them.
			set { sorting = value ?? new SortingCollection(); Reload(); }
		}
		public event ListChangedEventHandler ListChanged;
		/// <summary>
		/// Loads lazily on first access; every public member that reads items goes through here, so
		/// Count or Contains may trigger the query.
		/// </summary>
		List<object> Items {
			get {
				if(items == null) {
					items = new List<object>();
					if(loadingEnabled) {
						// For an association, the filter is an equality between the back-reference
						// property and the owner object; the collection's own criteria is not
						// applied then.
						CriteriaOperator c = owner == null ? criteria : new BinaryOperator(ownerReference.Name, owner);
						items.AddRange(session.GetObjects(classInfo, c, inTransaction).Cast<object>());
						// Sorting runs only after a real load; an empty list from disabled loading
						// stays in insertion order.
						Sort();
					}
				}
				return items;
			}
		}
		/// <summary>
		/// Builds one evaluator per sort key and chains OrderBy then ThenBy, so the first key
		/// decides first and each later key only orders ties. Enumerable's sort is stable, so items
		/// that are equal on all keys keep their load order.
		/// </summary>
		void Sort() {
			if(sorting.Count == 0) return;
			List<KeyValuePair<SortProperty, CriteriaEvaluator>> keys = sorting.Select(s => new KeyValuePair<SortProperty, CriteriaEvaluator>(s, new CriteriaEvaluator(s.Property))).ToList();
			IOrderedEnumerable<object> ordered = null;
			foreach(var key in keys) {
				// Each lambda captures its own key, so the deferred sort evaluates the right
				// expression when ToList finally runs.
				var k = key;
				Comparer<object> comparer = Comparer<object>.Create((a, b) => CriteriaEvaluator.Compare(a, b));
				if(ordered == null)
					ordered = k.Key.Direction == SortingDirection.Ascending ? items.OrderBy(o => k.Value.Evaluate(o), comparer) : items.OrderByDescending(o => k.Value.Evaluate(o), comparer);
				else
					ordered = k.Key.Direction == SortingDirection.Ascending ? ordered.ThenBy(o => k.Value.Evaluate(o), comparer) : ordered.ThenByDescending(o => k.Value.Evaluate(o), comparer);
			}
			// The ordering stays deferred until here, and the sorted copy replaces items.
			items = ordered.ToList();
		}
		/// <summary>
		/// Does not query at once: the data is fetched on the next read, and bound controls are
		/// told through the Reset to re-read everything.
		/// </summary>
		public void Reload() {
			items = null;
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}
		void OnListChanged(ListChangedEventArgs e) {
			if(ListChanged != null) ListChanged(this, e);
		}
		/// <summary>
		/// Only a loaded, non-association list is updated here. Remove goes through BaseRemove,
		/// which with no owner just removes the item if present and raises ItemDeleted.
		/// </summary>
		void SessionObjectDeleted(object sender, ObjectChangeEventArgs e) {
			if(items != null && owner == null) Remove(e.Object);
		}
		/// <summary>
		/// Called with a child and whether it joined or left this owner's association; an unloaded
		/// list ignores it. A child already present is not added twice, and a new one is appended
		/// at the end, whatever the sort keys.
		/// </summary>
		internal void AssociationChanged(object child, bool added) {
			if(items == null) return;
			if(added && !items.Contains(child)) {
				items.Add(child);
				OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, items.Count - 1));
			}
			else if(!added) RemoveItem(child);
		}
		void RemoveItem(object item) {
			// An unloaded list or a missing item is ignored; the event carries the index the item
			// had before removal.
			int index = items == null ? -1 : items.IndexOf(item);
			if(index < 0) return;
			items.RemoveAt(index);
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
		}
		/// <summary>
		/// Returns the object's index, which for an object already in the list is its existing
		/// position. For an association, the child's back-reference is set to the owner first, and
		/// Contains is checked again afterwards, so the object is added only if setting the
		/// reference did not already place it in the list.
		/// </summary>
		public int BaseAdd(object newObject) {
			if(owner != null) {
				if(!Items.Contains(newObject)) ownerReference.SetValue(newObject, owner);
				if(!Items.Contains(newObject)) Items.Add(newObject);
			}
			else if(!Items.Contains(newObject)) {
				Items.Add(newObject);
				OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, Items.Count - 1));
			}
			return Items.IndexOf(newObject);
		}
		public void BaseRemove(object theObject) {
			// For an association, an item that is in the list has its back-reference cleared to
			// null before it is taken out of the list.
			if(owner != null && Items.Contains(theObject)) ownerReference.SetValue(theObject, null);
			RemoveItem(theObject);
		}
		public int Count { get { return Items.Count; } }
		public object this[int index] { get { return Items[index]; } set { throw new NotSupportedException(); } }
		public int IndexOf(object value) { return Items.IndexOf(value); }
		public bool Contains(object value) { return Items.Contains(value); }
		public int Add(object value) { return BaseAdd(value); }
		public void Remove(object value) { BaseRemove(value); }
		public void RemoveAt(int index) { BaseRemove(Items[index]); }
		/// <summary>
		/// Iterates a copy because each BaseRemove shrinks Items.
		/// </summary>
		public void Clear() { foreach(object o in Items.ToList()) BaseRemove(o); }
		public void Insert(int index, object value) { BaseAdd(value); }
		public void CopyTo(Array array, int index) { ((ICollection)Items).CopyTo(array, index); }
		/// <summary>
		/// Enumerates a snapshot, so the list may change during a foreach, for example through a
		/// session deletion, without breaking the enumerator.
		/// </summary>
		public IEnumerator GetEnumerator() { return Items.ToList().GetEnumerator(); }
		public bool IsReadOnly { get { return false; } }
		public bool IsFixedSize { get { return false; } }
		public object SyncRoot { get { return this; } }
		public bool IsSynchronized { get { return false; } }
		object IBindingList.AddNew() {
			// Creates the object in this collection's session and then adds it like Add, which for
			// an association also links it to the owner.
			object o = classInfo.CreateNewObject(session);
			BaseAdd(o);
			return o;
		}
		public bool AllowNew { get { return true; } }
		public bool AllowEdit { get { return true; } }
		public bool AllowRemove { get { return true; } }
		public bool SupportsChangeNotification { get { return true; } }
		public bool SupportsSearching { get { return false; } }
		public bool SupportsSorting { get { return true; } }
		public bool IsSorted { get { return sorting.Count > 0; } }
		/// <summary>
		/// Reports only the first sort key, looked up by name among the class's properties; the
		/// lookup gives null if no property has that name.
		/// </summary>
		public PropertyDescriptor SortProperty { get { return IsSorted ? TypeDescriptor.GetProperties(classInfo.ClassType)[sorting[0].PropertyName] : null; } }
		public ListSortDirection SortDirection { get { return IsSorted && sorting[0].Direction == SortingDirection.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending; } }
		public void ApplySort(PropertyDescriptor property, ListSortDirection direction) {
			// Replaces every existing sort key with this single one and reloads.
			Sorting = new SortingCollection(new SortProperty(property.Name, direction == ListSortDirection.Ascending ? SortingDirection.Ascending : SortingDirection.Descending));
		}
		public void RemoveSort() { Sorting = null; }
		public void AddIndex(PropertyDescriptor property) { }
		public void RemoveIndex(PropertyDescriptor property) { }
		public int Find(PropertyDescriptor property, object key) { throw new NotSupportedException(); }
		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) {
			return TypeDescriptor.GetProperties(classInfo.ClassType);
		}
		public string GetListName(PropertyDescriptor[] listAccessors) { return classInfo.ClassType.Name; }
		public virtual void Dispose() {
			// Unhooks the session handler; the loaded list itself is kept.
			session.ObjectDeletedInternal -= SessionObjectDeleted;
		}
	}

	public class XPCollection : XPBaseCollection {
		public XPCollection(Session session, Type objType) : this(session, session.GetClassInfo(objType)) { }
		public XPCollection(Session session, XPClassInfo objType) : base(session, objType, null, null, false) { }
		/// <summary>
		/// With loadingEnabled false, the collection never queries and holds only what is added to
		/// it.
		/// </summary>
		public XPCollection(Session session, XPClassInfo objType, bool loadingEnabled) : base(session, objType, null, null, false) { LoadingEnabled = loadingEnabled; }
	}

	public class XPCollection<T> : XPBaseCollection, IList<T> {
		public XPCollection(Session session) : this(session, (CriteriaOperator)null) { }
		public XPCollection(Session session, CriteriaOperator criteria, params SortProperty[] sortProperties) : base(session, session.GetClassInfo(typeof(T)), criteria, sortProperties, false) { }
		/// <summary>
		/// Only InTransaction sets transaction mode; every other behaviour value gives false.
		/// </summary>
		public XPCollection(PersistentCriteriaEvaluationBehavior criteriaEvaluationBehavior, Session session, CriteriaOperator criteria, params SortProperty[] sortProperties)
			: base(session, session.GetClassInfo(typeof(T)), criteria, sortProperties, criteriaEvaluationBehavior == PersistentCriteriaEvaluationBehavior.InTransaction) { }
		public XPCollection(PersistentCriteriaEvaluationBehavior criteriaEvaluationBehavior, Session session) : this(criteriaEvaluationBehavior, session, null) { }
		internal XPCollection(Session session, XPBaseObject owner, XPMemberInfo collectionMember) : base(session, owner, collectionMember) { }
		public new T this[int index] { get { return (T)base[index]; } set { throw new NotSupportedException(); } }
		public int IndexOf(T item) { return base.IndexOf(item); }
		public void Insert(int index, T item) { BaseAdd(item); }
		public void Add(T item) { BaseAdd(item); }
		public bool Contains(T item) { return base.Contains(item); }
		public void CopyTo(T[] array, int arrayIndex) { base.CopyTo(array, arrayIndex); }
		/// <summary>
		/// Returns whether the item was present before removal; removing an absent item changes
		/// nothing.
		/// </summary>
		public bool Remove(T item) {
			bool had = base.Contains(item);
			BaseRemove(item);
			return had;
		}
		/// <summary>
		/// Casts each snapshot item to T as it is enumerated.
		/// </summary>
		public new IEnumerator<T> GetEnumerator() {
			IEnumerator e = base.GetEnumerator();
			while(e.MoveNext()) yield return (T)e.Current;
		}
	}
}
