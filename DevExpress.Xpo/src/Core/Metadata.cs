/*
 * Builds and caches reflection metadata for persistent classes. XPDictionary creates one
 * XPClassInfo per type on first request, under a lock, and raises ClassInfoChanged after its Init;
 * XPClassInfo collects the property members of the class and its bases from the root down, finds
 * the key and lists the stored subclasses. XPMemberInfo answers from attributes and the property
 * type whether a member is the key, a reference, a collection or persistent, and which column and
 * storage type it maps to. The session code uses these answers to load rows into objects and to
 * write objects back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DevExpress.Xpo.Metadata {
	/// <summary>
	/// ConvertToStorageType has to produce a value of StorageType for the store and
	/// ConvertFromStorageType has to turn it back; the nested unit of work passes values through
	/// both when it copies them.
	/// </summary>
	public abstract class ValueConverter {
		public abstract Type StorageType { get; }
		public abstract object ConvertToStorageType(object value);
		public abstract object ConvertFromStorageType(object value);
	}

	public class ClassInfoEventArgs : EventArgs {
		public readonly XPClassInfo ClassInfo;
		public ClassInfoEventArgs(XPClassInfo classInfo) { ClassInfo = classInfo; }
	}

	public abstract class XPDictionary {
		readonly Dictionary<Type, XPClassInfo> classes = new Dictionary<Type, XPClassInfo>();
		public event ClassInfoEventHandler ClassInfoChanged;
		public XPClassInfo QueryClassInfo(Type classType) {
			// Returns null instead of throwing for null, for types not derived from XPBaseObject
			// and for XPBaseObject itself; GetClassInfo turns that null into ArgumentException.
			if(classType == null || !typeof(XPBaseObject).IsAssignableFrom(classType) || classType == typeof(XPBaseObject)) return null;
			lock(classes) {
				XPClassInfo info;
				if(!classes.TryGetValue(classType, out info)) {
					// Added to the map before Init and the event, so a ClassInfoChanged handler
					// that asks for the same type again gets this instance; the lock is held
					// through both.
					info = new XPClassInfo(this, classType);
					classes.Add(classType, info);
					info.Init();
					if(ClassInfoChanged != null) ClassInfoChanged(this, new ClassInfoEventArgs(info));
				}
				return info;
			}
		}
		public XPClassInfo GetClassInfo(Type classType) {
			XPClassInfo info = QueryClassInfo(classType);
			if(info == null) throw new ArgumentException("Not a persistent class: " + classType);
			return info;
		}
		public XPClassInfo GetClassInfo(object theObject) {
			return GetClassInfo(theObject.GetType());
		}
		public XPClassInfo GetClassInfo(string assemblyName, string className) {
			// Searches the loaded assemblies in their order; a null or empty assemblyName accepts
			// any assembly, and the first one defining className wins.
			foreach(Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				if(!string.IsNullOrEmpty(assemblyName) && a.GetName().Name != assemblyName) continue;
				Type t = a.GetType(className);
				if(t != null) return GetClassInfo(t);
			}
			throw new ArgumentException("Class not found: " + className);
		}
	}
	public class ReflectionDictionary : XPDictionary { }

	public class XPClassInfo {
		readonly XPDictionary dictionary;
		readonly Type classType;
		readonly List<XPMemberInfo> members = new List<XPMemberInfo>();
		List<XPClassInfo> descendants;
		XPMemberInfo keyProperty;
		internal XPClassInfo(XPDictionary dictionary, Type classType) {
			this.dictionary = dictionary;
			this.classType = classType;
		}
		internal void Init() {
			List<Type> chain = new List<Type>();
			// Insert at 0 builds the chain base-first: for C : B : A : XPBaseObject the list is A,
			// B, C.
			for(Type t = classType; t != null && t != typeof(XPBaseObject); t = t.BaseType) chain.Insert(0, t);
			foreach(Type t in chain) {
				foreach(PropertyInfo pi in t.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
					// Because bases come first, a property redeclared in a subclass keeps the
					// base's PropertyInfo; indexers are skipped.
					if(pi.GetIndexParameters().Length > 0 || members.Any(m => m.Name == pi.Name)) continue;
					MethodInfo getter = pi.GetGetMethod(true);
					// Properties without a getter are skipped, and a private getter counts only
					// with [Persistent].
					if(getter == null || getter.IsPrivate && !pi.IsDefined(typeof(PersistentAttribute), true)) continue;
					// Internal getters are skipped.
					if(getter.IsAssembly && !getter.IsPublic) continue;
					members.Add(new XPMemberInfo(this, pi));
				}
			}
			// Null when no member has [Key]; GetKeyValue then throws KeyPropertyAbsentException.
			keyProperty = members.FirstOrDefault(m => m.IsKey);
		}
		public XPDictionary Dictionary { get { return dictionary; } }
		public Type ClassType { get { return classType; } }
		public string FullName { get { return classType.FullName; } }
		public string AssemblyName { get { return classType.Assembly.GetName().Name; } }
		public string TableName {
			get {
				PersistentAttribute a = (PersistentAttribute)Attribute.GetCustomAttribute(classType, typeof(PersistentAttribute), false);
				// Only an attribute declared on the class itself counts (inherit false), so a
				// subclass without its own [Persistent] maps to a table named after itself.
				return a != null && !string.IsNullOrEmpty(a.MapTo) ? a.MapTo : classType.Name;
			}
		}
		public XPMemberInfo KeyProperty { get { return keyProperty; } }
		public IEnumerable<XPMemberInfo> Members { get { return members; } }
		public IEnumerable<XPMemberInfo> PersistentProperties { get { return members.Where(m => m.IsPersistent); } }
		public IEnumerable<XPMemberInfo> CollectionProperties { get { return members.Where(m => m.IsCollection); } }
		public IEnumerable<XPMemberInfo> AssociationListProperties { get { return members.Where(m => m.IsAssociationList); } }
		public XPMemberInfo FindMember(string name) { return members.FirstOrDefault(m => m.Name == name); }
		public XPMemberInfo GetMember(string name) {
			XPMemberInfo m = FindMember(name);
			if(m == null) throw new ArgumentException("Member '" + name + "' not found in " + FullName);
			return m;
		}
		/// <summary>
		/// A subtype test on the CLR types: a derived class is assignable to its base, not the
		/// reverse.
		/// </summary>
		public bool IsAssignableTo(XPClassInfo other) { return other.classType.IsAssignableFrom(classType); }
		// Persistent, non-abstract classes stored for this class: itself and its subclasses in the same assembly.
		public IList<XPClassInfo> StoredClasses {
			get {
				// Computed once and cached; types of the assembly that fail to load are left out.
				if(descendants == null) {
					List<XPClassInfo> list = new List<XPClassInfo>();
					Type[] types;
					try { types = classType.Assembly.GetTypes(); }
					catch(ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
					foreach(Type t in types) {
						// The class itself passes IsAssignableFrom, so it is listed when it is
						// concrete and not marked [NonPersistent].
						if(classType.IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition && !t.IsDefined(typeof(NonPersistentAttribute), false))
							list.Add(dictionary.GetClassInfo(t));
					}
					descendants = list;
				}
				return descendants;
			}
		}
		// Through a constructor taking the session, or else the parameterless one (SystemData's gives its own session).
		public object CreateNewObject(Session session) {
			// Looks for a constructor of any visibility taking exactly one Session.
			ConstructorInfo c = classType.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Session) }, null);
			return c != null ? c.Invoke(new object[] { session }) : Activator.CreateInstance(classType, true);
		}
		/// <summary>
		/// Sets the thread-static IsObjectsLoading flag while the object is constructed and
		/// restores its previous value even when the constructor throws; the loading paths call
		/// this, not CreateNewObject.
		/// </summary>
		public object CreateObject(Session session) {
			bool old = Session.IsObjectsLoading;
			Session.IsObjectsLoading = true;
			try {
				return CreateNewObject(session);
			}
			finally {
				Session.IsObjectsLoading = old;
			}
		}
		public override string ToString() { return FullName; }
	}

	public class XPMemberInfo {
		readonly XPClassInfo owner;
		readonly PropertyInfo property;
		ValueConverter converter;
		bool converterRead;
		public XPMemberInfo(XPClassInfo owner, PropertyInfo property) {
			this.owner = owner;
			this.property = property;
		}
		public XPClassInfo Owner { get { return owner; } }
		public string Name { get { return property.Name; } }
		public Type MemberType { get { return property.PropertyType; } }
		/// <summary>
		/// Attributes inherited from an overridden property count too.
		/// </summary>
		public bool HasAttribute(Type attributeType) { return property.IsDefined(attributeType, true); }
		public Attribute GetAttributeInfo(Type attributeType) { return Attribute.GetCustomAttribute(property, attributeType, true); }
		public bool IsKey { get { return HasAttribute(typeof(KeyAttribute)); } }
		public bool IsAutoGenerate { get { return IsKey && ((KeyAttribute)GetAttributeInfo(typeof(KeyAttribute))).AutoGenerate; } }
		/// <summary>
		/// True for a property with no setter of any visibility.
		/// </summary>
		public bool IsReadOnly { get { return property.GetSetMethod(true) == null; } }
		public bool IsAliased { get { return false; } }
		public bool IsManyToMany { get { return false; } }
		public bool IsManyToManyAlias { get { return false; } }
		public bool IsDelayed { get { return HasAttribute(typeof(DelayedAttribute)); } }
		public bool IsAggregated { get { return HasAttribute(typeof(AggregatedAttribute)); } }
		public bool IsCollection { get { return typeof(XPBaseCollection).IsAssignableFrom(MemberType); } }
		public bool IsAssociationList { get { return IsCollection && HasAttribute(typeof(AssociationAttribute)); } }
		public bool IsAssociation { get { return ReferenceType != null && HasAttribute(typeof(AssociationAttribute)); } }
		/// <summary>
		/// For a member that is not a collection, the class info of its type when that type is
		/// persistent, otherwise null; worked out anew on each read.
		/// </summary>
		public XPClassInfo ReferenceType { get { return IsCollection ? null : owner.Dictionary.QueryClassInfo(MemberType); } }
		public string MappingField {
			get {
				PersistentAttribute a = (PersistentAttribute)GetAttributeInfo(typeof(PersistentAttribute));
				return a != null && !string.IsNullOrEmpty(a.MapTo) ? a.MapTo : Name;
			}
		}
		public ValueConverter Converter {
			get {
				// converterRead caches a null result as well, so the attribute is looked up only
				// once.
				if(!converterRead) {
					ValueConverterAttribute a = (ValueConverterAttribute)GetAttributeInfo(typeof(ValueConverterAttribute));
					converter = a == null ? null : a.Converter;
					converterRead = true;
				}
				return converter;
			}
		}
		public XPClassInfo CollectionElementType {
			get {
				AssociationAttribute a = (AssociationAttribute)GetAttributeInfo(typeof(AssociationAttribute));
				// Otherwise the first generic argument of the collection type is used; a
				// non-generic collection without ElementType gives null.
				if(a != null && a.ElementType != null) return owner.Dictionary.GetClassInfo(a.ElementType);
				Type t = MemberType.IsGenericType ? MemberType.GetGenericArguments()[0] : null;
				return t == null ? null : owner.Dictionary.GetClassInfo(t);
			}
		}
		/// <summary>
		/// Finds on the other class the member with the same association name and the opposite
		/// kind, a collection for a reference and a reference for a collection; throws when there
		/// is none.
		/// </summary>
		public XPMemberInfo GetAssociatedMember() {
			AssociationAttribute a = (AssociationAttribute)GetAttributeInfo(typeof(AssociationAttribute));
			XPClassInfo other = IsCollection ? CollectionElementType : ReferenceType;
			foreach(XPMemberInfo m in other.Members) {
				AssociationAttribute b = (AssociationAttribute)m.GetAttributeInfo(typeof(AssociationAttribute));
				if(b != null && b.Name == a.Name && m.IsCollection != IsCollection) return m;
			}
			throw new InvalidOperationException("No associated member for " + owner.FullName + "." + Name);
		}
		// Type of the value as it is kept in the data store.
		public Type StorageType {
			get {
				// Checked in this order: a converter's type, then the key type of a referenced
				// class, then the underlying type of a Nullable, then an enum's underlying type;
				// so a MyEnum? with byte underlying type is stored as byte, and a reference to a
				// class keyed by int as int.
				if(Converter != null) return Converter.StorageType;
				if(ReferenceType != null) return ReferenceType.KeyProperty.MemberType;
				Type t = Nullable.GetUnderlyingType(MemberType) ?? MemberType;
				return t.IsEnum ? Enum.GetUnderlyingType(t) : t;
			}
		}
		public bool IsPersistent {
			get {
				// The checks run in order: collections and [NonPersistent] members never persist,
				// [Persistent] ones always do even when read-only, other read-only ones never,
				// members with a converter or a reference type do, and other members only when
				// their type is one of the listed simple types.
				if(IsCollection || HasAttribute(typeof(NonPersistentAttribute))) return false;
				if(HasAttribute(typeof(PersistentAttribute))) return true;
				if(IsReadOnly) return false;
				if(Converter != null || ReferenceType != null) return true;
				Type t = Nullable.GetUnderlyingType(MemberType) ?? MemberType;
				return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(DateTime) || t == typeof(TimeSpan) || t == typeof(decimal) || t == typeof(Guid) || t == typeof(byte[]);
			}
		}
		public object GetValue(object theObject) { return property.GetValue(theObject, null); }
		public void SetValue(object theObject, object value) {
			MethodInfo setter = property.GetSetMethod(true);
			// A property without a setter is skipped without error.
			if(setter != null) setter.Invoke(theObject, new object[] { value });
		}
		public override string ToString() { return Name; }
	}
}
