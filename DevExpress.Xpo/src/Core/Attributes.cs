/*
 * Declares the attributes that mark persistent classes and members: keys, table and column
 * mapping, size, associations, aggregation, indexes, delayed members, converters, locking and
 * inheritance mapping. Each one only stores its constructor arguments in readonly fields or simple
 * properties. Metadata and session code read several of them through reflection: KeyAttribute for
 * the key and its AutoGenerate flag, PersistentAttribute.MapTo for table and column names,
 * AssociationAttribute to pair a reference with a collection, and IndexedAttribute for the indexes
 * a table gets.
 */
using System;

namespace DevExpress.Xpo {
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class KeyAttribute : Attribute {
		/// <summary>
		/// Stays false with the parameterless constructor; when true, the first commit of a new
		/// object takes its key from the store's counter and ignores the value the object held.
		/// </summary>
		public readonly bool AutoGenerate;
		public KeyAttribute() { }
		public KeyAttribute(bool autoGenerate) { AutoGenerate = autoGenerate; }
	}
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class PersistentAttribute : Attribute {
		/// <summary>
		/// Null or empty means the class or member name itself becomes the table or column name.
		/// </summary>
		public readonly string MapTo;
		public PersistentAttribute() { }
		public PersistentAttribute(string mapTo) { MapTo = mapTo; }
	}
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class NonPersistentAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class SizeAttribute : Attribute {
		/// <summary>
		/// A size value meaning no length limit, meant to be passed to the constructor like any
		/// other size.
		/// </summary>
		public const int Unlimited = -1;
		public readonly int Size;
		public SizeAttribute(int size) { Size = size; }
	}
	/// <summary>
	/// AllowMultiple lets one member carry several association names.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
	public sealed class AssociationAttribute : Attribute {
		/// <summary>
		/// The pairing key: GetAssociatedMember matches a reference and a collection that carry the
		/// same Name.
		/// </summary>
		public readonly string Name;
		public readonly Type ElementType;
		public AssociationAttribute(string name) { Name = name; }
		/// <summary>
		/// When ElementType is set it decides the collection's element class; otherwise the
		/// collection type's first generic argument is used.
		/// </summary>
		public AssociationAttribute(string name, Type elementType) { Name = name; ElementType = elementType; }
	}
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class AggregatedAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class IndexedAttribute : Attribute {
		/// <summary>
		/// Names of further members, separated by semicolons and trimmed, whose columns follow this
		/// member's column in one index; they are member names, not column names.
		/// </summary>
		public readonly string AdditionalFields;
		public bool Unique { get; set; }
		public IndexedAttribute() { }
		public IndexedAttribute(string additionalFields) { AdditionalFields = additionalFields; }
	}
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class DelayedAttribute : Attribute {
		public readonly bool UpdateModifiedOnly;
		public DelayedAttribute() { }
		public DelayedAttribute(bool updateModifiedOnly) { UpdateModifiedOnly = updateModifiedOnly; }
	}
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DeferredDeletionAttribute : Attribute {
		public readonly bool Enabled;
		public DeferredDeletionAttribute(bool enabled) { Enabled = enabled; }
	}
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class OptimisticLockingAttribute : Attribute {
		public readonly string FieldName;
		public bool Enabled { get; set; }
		/// <summary>
		/// Locking starts enabled; Enabled can switch it off afterwards.
		/// </summary>
		public OptimisticLockingAttribute(string fieldName) { FieldName = fieldName; Enabled = true; }
	}
	public enum MapInheritanceType { OwnTable, ParentTable }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class MapInheritanceAttribute : Attribute {
		public readonly MapInheritanceType MapType;
		public MapInheritanceAttribute(MapInheritanceType mapType) { MapType = mapType; }
	}
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class NoForeignKeyAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class ValueConverterAttribute : Attribute {
		public readonly Type ConverterType;
		public ValueConverterAttribute(Type converterType) { ConverterType = converterType; }
		public DevExpress.Xpo.Metadata.ValueConverter Converter {
			// Each read creates a new converter, also through a non-public parameterless
			// constructor; XPMemberInfo reads it once and caches it.
			get { return (DevExpress.Xpo.Metadata.ValueConverter)Activator.CreateInstance(ConverterType, true); }
		}
	}
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ManyToManyAliasAttribute : Attribute {
		public readonly string OneToManyCollectionName;
		public readonly string ReferenceInTheIntermediateTableName;
		public ManyToManyAliasAttribute(string oneToManyCollectionName, string referenceInTheIntermediateTableName) {
			OneToManyCollectionName = oneToManyCollectionName;
			ReferenceInTheIntermediateTableName = referenceInTheIntermediateTableName;
		}
	}
	public enum PersistentCriteriaEvaluationBehavior { BeforeTransaction, InTransaction }
}
