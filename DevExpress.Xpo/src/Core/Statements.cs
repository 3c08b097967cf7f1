/*
 * Models the statements that queries are built from. QueryOperand (a column under a table alias)
 * and QuerySubQueryContainer (a nested statement with an aggregate) are criteria operators that
 * dispatch to IQueryCriteriaVisitor. Joins form a tree of JoinNode objects, and a statement is
 * itself the root JoinNode. GetAllNodes walks that tree, Res maps message keys to text, and
 * ObjectDictionary keys its entries by object identity.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB.Helpers;

namespace DevExpress.Xpo.DB {
	/// <summary>
	/// QueryOperand and QuerySubQueryContainer cast the visitor to this interface in Accept, so a
	/// visitor that only implements ICriteriaVisitor throws InvalidCastException when it reaches
	/// either of them.
	/// </summary>
	public interface IQueryCriteriaVisitor : ICriteriaVisitor {
		object Visit(QueryOperand theOperand);
		object Visit(QuerySubQueryContainer theOperand);
	}
	// A column of a node (table alias) of a statement.
	public class QueryOperand : CriteriaOperator {
		public string NodeAlias;
		public string ColumnName;
		public QueryOperand(string columnName, string nodeAlias) {
			ColumnName = columnName;
			NodeAlias = nodeAlias;
		}
		public override object Accept(ICriteriaVisitor visitor) { return ((IQueryCriteriaVisitor)visitor).Visit(this); }
		/// <summary>
		/// For alias "N0" and column "Name" this gives "N0.{Name}".
		/// </summary>
		public override string ToString() { return NodeAlias + ".{" + ColumnName + "}"; }
	}
	/// <summary>
	/// Holds a nested statement together with the aggregate property and the aggregate kind applied
	/// to it.
	/// </summary>
	public class QuerySubQueryContainer : CriteriaOperator {
		public BaseStatement Node;
		public CriteriaOperator AggregateProperty;
		public Aggregate AggregateFunctionType;
		public QuerySubQueryContainer(BaseStatement node, CriteriaOperator aggregateProperty, Aggregate aggregateFunctionType) {
			Node = node;
			AggregateProperty = aggregateProperty;
			AggregateFunctionType = aggregateFunctionType;
		}
		public override object Accept(ICriteriaVisitor visitor) { return ((IQueryCriteriaVisitor)visitor).Visit(this); }
	}
	public class JoinNodeCollection : List<JoinNode> { }
	public class JoinNode {
		public string TableName;
		public string Alias;
		public CriteriaOperator Condition;
		/// <summary>
		/// Created with the node and readonly, so SubNodes is never null; callers add children to
		/// it rather than replacing it.
		/// </summary>
		readonly JoinNodeCollection subNodes = new JoinNodeCollection();
		public JoinNodeCollection SubNodes { get { return subNodes; } }
		public JoinNode() { }
		public JoinNode(string tableName, string alias) {
			TableName = tableName;
			Alias = alias;
		}
	}
	/// <summary>
	/// Because a statement is a JoinNode, its own table and alias form the root of the join tree,
	/// and joined tables hang under SubNodes.
	/// </summary>
	public abstract class BaseStatement : JoinNode {
		protected BaseStatement(string tableName, string alias) : base(tableName, alias) { }
	}
	public class SelectStatement : BaseStatement {
		public SelectStatement(string tableName, string alias) : base(tableName, alias) { }
	}
	public enum SortingDirection { Ascending, Descending }
	public enum AutoCreateOption { DatabaseAndSchema, SchemaOnly, None, SchemaAlreadyExists }
}

namespace DevExpress.Xpo.DB.Helpers {
	public class PlanAliasCriteriaInfo {
		public readonly string[] Aliases;
		public readonly List<CriteriaOperator> Criteria;
		/// <summary>
		/// Both the array and the list are stored by reference as passed.
		/// </summary>
		public PlanAliasCriteriaInfo(string[] aliases, List<CriteriaOperator> criteria) {
			Aliases = aliases;
			Criteria = criteria;
		}
	}
	public static class DataSetStoreHelpersFull {
		/// <summary>
		/// Yields lazily in pre-order: the node, then each subtree in SubNodes order. For A with
		/// children B (child C) and D, the order is A, B, C, D. Each level adds a nested iterator.
		/// Changing a SubNodes list during enumeration makes the List enumerator throw.
		/// </summary>
		public static IEnumerable<JoinNode> GetAllNodes(JoinNode root) {
			yield return root;
			foreach(JoinNode sub in root.SubNodes)
				foreach(JoinNode node in GetAllNodes(sub))
					yield return node;
		}
	}
}

namespace DevExpress.Xpo.DB.Exceptions {
	public class LockingException : Exception {
		public LockingException() : base("The object was changed or deleted by another user.") { }
	}
}

namespace DevExpress.Xpo.Exceptions {
	public class KeyPropertyAbsentException : Exception {
		public KeyPropertyAbsentException(string className) : base("The class " + className + " has no key property.") { }
	}
}

namespace DevExpress.Data.Helpers {
	static class DataHelpersNamespace { }
}

namespace DevExpress.Xpo {
	static class Res {
		static readonly Dictionary<string, string> strings = new Dictionary<string, string> {
			{ "Helpers_DifferentObjectsKeys", "The changed and the original object have different keys." },
			{ "Helpers_ResolveDataForCollection", "The member is not an association list." },
			{ "Helpers_SameDictionaryExpected", "Both sessions must use the same dictionary." },
			{ "Helpers_CloningObjectModified", "A modified object can't be cloned." },
		};
		public static string GetString(string name) {
			string s;
			// An unknown name returns the name itself instead of null or an exception.
			return strings.TryGetValue(name, out s) ? s : name;
		}
	}
}

namespace DevExpress.Xpo.Helpers {
	// A dictionary of objects by reference.
	public class ObjectDictionary<T> : Dictionary<object, T>, System.Collections.IDictionary {
		/// <summary>
		/// Keys match only when they are the same instance: distinct objects that override Equals
		/// stay separate keys, and RuntimeHelpers.GetHashCode ignores any GetHashCode override.
		/// </summary>
		class RefComparer : IEqualityComparer<object> {
			public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
			public int GetHashCode(object obj) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj); }
		}
		public ObjectDictionary() : base(new RefComparer()) { }
		/// <summary>
		/// Unlike the generic indexer, this getter returns null for a missing key instead of
		/// throwing. The setter casts, so a value that is not a T throws InvalidCastException.
		/// </summary>
		object System.Collections.IDictionary.this[object key] {
			get { T value; return TryGetValue(key, out value) ? (object)value : null; }
			set { this[key] = (T)value; }
		}
	}
}
