/*
 * Base class for persistent objects, tracked by a session. Unless the session is loading objects,
 * construction registers the object as new and then calls AfterConstruction. Setters compare the
 * values, store the new one and report through OnChanged. While the object is loading, OnChanged
 * reports nothing. Otherwise it informs the session, then Changed, then PropertyChanged.
 * Collections are created once per property and then reused. BeginEdit and CancelEdit take a
 * snapshot of the persistent properties and restore it. A type description provider adds a second
 * descriptor, named with a "!" suffix, for each property of XPBaseObject type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo {
	public interface IXPSimpleObject {
		Session Session { get; }
		XPClassInfo ClassInfo { get; }
	}
	public interface IXPObject : IXPSimpleObject {
		void OnLoading();
		void OnLoaded();
		void OnSaving();
		void OnSaved();
		void OnDeleting();
		void OnDeleted();
	}

	// A persistent object: its property changes are tracked by its session.
	[TypeDescriptionProvider(typeof(XPTypeDescriptionProvider))]
	public class XPBaseObject : IXPObject, INotifyPropertyChanged, IEditableObject {
		readonly Session session;
		/// <summary>
		/// Compared with zero: IsLoading is true while this is above zero or while the session is
		/// loading objects.
		/// </summary>
		internal int isLoading;
		internal bool isDeleted;
		readonly Dictionary<string, XPBaseCollection> collections = new Dictionary<string, XPBaseCollection>();
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		/// <summary>
		/// Null unless an edit is in progress; BeginEdit fills it, and EndEdit or CancelEdit clears
		/// it.
		/// </summary>
		Dictionary<XPMemberInfo, object> editValues;

		public XPBaseObject() : this(Session.DefaultSession) { }
		public XPBaseObject(Session session) {
			this.session = session;
			// While the session loads objects, neither registration nor AfterConstruction happens;
			// otherwise registration comes first, so AfterConstruction runs with the object
			// already in the session.
			if(!Session.IsObjectsLoading) {
				session.RegisterNew(this);
				AfterConstruction();
			}
		}
		[Browsable(false)]
		public Session Session { get { return session; } }
		[Browsable(false)]
		public XPClassInfo ClassInfo { get { return session.GetClassInfo(this); } }
		// The object itself, for look-ups whose value is the row.
		[Browsable(false)]
		public object This { get { return this; } }
		[Browsable(false)]
		public bool IsLoading { get { return isLoading > 0 || Session.IsObjectsLoading; } }
		[Browsable(false)]
		public bool IsDeleted { get { return isDeleted; } }
		public event PropertyChangedEventHandler PropertyChanged;
		public event ObjectChangeEventHandler Changed;

		public virtual void AfterConstruction() { }
		protected virtual void OnLoading() { }
		protected virtual void OnLoaded() { }
		protected virtual void OnSaving() { }
		protected virtual void OnSaved() { }
		protected virtual void OnDeleting() { }
		protected virtual void OnDeleted() { }
		/// <summary>
		/// These let the session call the protected hooks, so subclasses only override the
		/// protected methods.
		/// </summary>
		void IXPObject.OnLoading() { OnLoading(); }
		void IXPObject.OnLoaded() { OnLoaded(); }
		void IXPObject.OnSaving() { OnSaving(); }
		void IXPObject.OnSaved() { OnSaved(); }
		void IXPObject.OnDeleting() { OnDeleting(); }
		void IXPObject.OnDeleted() { OnDeleted(); }

		/// <summary>
		/// Equal values return false and raise nothing. For a holder of 5 and a new value of 7, the
		/// holder becomes 7, OnChanged gets (name, 5, 7), and the method returns true.
		/// </summary>
		protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue) {
			if(EqualityComparer<T>.Default.Equals(propertyValueHolder, newValue)) return false;
			T oldValue = propertyValueHolder;
			propertyValueHolder = newValue;
			OnChanged(propertyName, oldValue, newValue);
			return true;
		}
		/// <summary>
		/// Stores values by name, with no backing field. A property that was never set reads as
		/// null, so setting it to null returns false. object.Equals compares boxed values by value.
		/// </summary>
		protected bool SetPropertyValue(string propertyName, object newValue) {
			object oldValue = GetPropertyValue(propertyName);
			if(Equals(oldValue, newValue)) return false;
			values[propertyName] = newValue;
			OnChanged(propertyName, oldValue, newValue);
			return true;
		}
		protected object GetPropertyValue(string propertyName) {
			object value;
			return values.TryGetValue(propertyName, out value) ? value : null;
		}
		protected T GetPropertyValue<T>(string propertyName) {
			object value = GetPropertyValue(propertyName);
			// Null or absent gives default(T), e.g. 0 for int; a stored value of another type
			// throws InvalidCastException.
			return value == null ? default(T) : (T)value;
		}
		protected T GetDelayedPropertyValue<T>(string propertyName) { return GetPropertyValue<T>(propertyName); }
		protected bool SetDelayedPropertyValue<T>(string propertyName, T newValue) { return SetPropertyValue(propertyName, newValue); }
		/// <summary>
		/// The first call creates the collection with this object as owner and caches it. A later
		/// call for the same name with a different T fails the cast.
		/// </summary>
		protected XPCollection<T> GetCollection<T>(string propertyName) {
			XPBaseCollection collection;
			if(!collections.TryGetValue(propertyName, out collection)) {
				collection = new XPCollection<T>(session, this, ClassInfo.GetMember(propertyName));
				collections.Add(propertyName, collection);
			}
			return (XPCollection<T>)collection;
		}
		internal void ResetCollections() {
			foreach(XPBaseCollection c in collections.Values) c.Reload();
		}
		// A reference of a child to this object was set or cleared.
		internal void AssociationChanged(XPMemberInfo reference, XPBaseObject child, bool added) {
			// Only collections already created are updated, and only the one whose associated
			// member is the given reference. The session event is raised whether or not one
			// matched, except while loading.
			foreach(XPMemberInfo m in ClassInfo.AssociationListProperties) {
				XPBaseCollection collection;
				if(collections.TryGetValue(m.Name, out collection) && m.GetAssociatedMember() == reference)
					collection.AssociationChanged(child, added);
			}
			if(!IsLoading) session.RaiseObjectChanged(new ObjectChangeEventArgs(session, this, ObjectChangeReason.CollectionChanged));
		}
		protected virtual void OnChanged(string propertyName, object oldValue, object newValue) {
			// The session hears of the change before the Changed and PropertyChanged handlers run.
			if(IsLoading) return;
			session.OnObjectChanged(this, propertyName, oldValue, newValue);
			if(Changed != null) Changed(this, new ObjectChangeEventArgs(session, this, propertyName, oldValue, newValue));
			if(PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		protected void OnChanged(string propertyName) { OnChanged(propertyName, null, null); }
		/// <summary>
		/// Unlike OnChanged, this skips the IsLoading check and raises no PropertyChanged.
		/// </summary>
		protected void TriggerObjectChanged(ObjectChangeEventArgs args) {
			session.RaiseObjectChanged(args);
			if(Changed != null) Changed(this, args);
		}
		public void Save() { session.Save(this); }
		public void Delete() { session.Delete(this); }
		public void Reload() { session.Reload(this); }

		protected virtual void BeginEdit() {
			// A repeated BeginEdit keeps the first snapshot, so a cancel goes back to the earliest
			// state.
			if(editValues != null) return;
			editValues = new Dictionary<XPMemberInfo, object>();
			foreach(XPMemberInfo m in ClassInfo.PersistentProperties) editValues[m] = m.GetValue(this);
		}
		protected virtual void EndEdit() { editValues = null; }
		protected virtual void CancelEdit() {
			if(editValues == null) return;
			Dictionary<XPMemberInfo, object> saved = editValues;
			// The snapshot is detached first, so the object is already out of edit mode while
			// values are written back; only values that differ from it are set.
			editValues = null;
			foreach(KeyValuePair<XPMemberInfo, object> pair in saved)
				if(!Equals(pair.Key.GetValue(this), pair.Value)) pair.Key.SetValue(this, pair.Value);
		}
		void IEditableObject.BeginEdit() { BeginEdit(); }
		void IEditableObject.EndEdit() { EndEdit(); }
		void IEditableObject.CancelEdit() { CancelEdit(); }
	}

	// The properties of a persistent class, and for each reference "Name!": the referenced object itself.
	class XPTypeDescriptionProvider : TypeDescriptionProvider {
		/// <summary>
		/// Wraps the default provider for object, so the base descriptors are the standard
		/// reflection-based ones.
		/// </summary>
		public XPTypeDescriptionProvider() : base(TypeDescriptor.GetProvider(typeof(object))) { }
		public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance) {
			return new XPTypeDescriptor(base.GetTypeDescriptor(objectType, instance));
		}
	}
	class XPTypeDescriptor : CustomTypeDescriptor {
		public XPTypeDescriptor(ICustomTypeDescriptor parent) : base(parent) { }
		public override PropertyDescriptorCollection GetProperties() { return WithReferences(base.GetProperties()); }
		public override PropertyDescriptorCollection GetProperties(Attribute[] attributes) { return WithReferences(base.GetProperties(attributes)); }
		static PropertyDescriptorCollection WithReferences(PropertyDescriptorCollection properties) {
			List<PropertyDescriptor> list = properties.Cast<PropertyDescriptor>().ToList();
			// ToList is needed because Where reads the list that AddRange extends. A property
			// "Owner" of an XPBaseObject-derived type yields both "Owner" and "Owner!".
			list.AddRange(list.Where(p => typeof(XPBaseObject).IsAssignableFrom(p.PropertyType)).Select(p => new XPReferenceDescriptor(p)).ToList());
			return new PropertyDescriptorCollection(list.ToArray());
		}
	}
	class XPReferenceDescriptor : PropertyDescriptor {
		readonly PropertyDescriptor reference;
		/// <summary>
		/// Only the name differs; every value and type member delegates to the wrapped descriptor.
		/// </summary>
		public XPReferenceDescriptor(PropertyDescriptor reference) : base(reference.Name + "!", null) { this.reference = reference; }
		public override string DisplayName { get { return reference.DisplayName; } }
		public override Type ComponentType { get { return reference.ComponentType; } }
		public override Type PropertyType { get { return reference.PropertyType; } }
		public override bool IsReadOnly { get { return reference.IsReadOnly; } }
		public override object GetValue(object component) { return reference.GetValue(component); }
		public override void SetValue(object component, object value) { reference.SetValue(component, value); }
		/// <summary>
		/// Reset and serialization are turned off, so the "!" entry is never reset or serialized on
		/// its own.
		/// </summary>
		public override bool CanResetValue(object component) { return false; }
		public override void ResetValue(object component) { }
		public override bool ShouldSerializeValue(object component) { return false; }
	}
}
