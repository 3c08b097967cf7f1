/*
 * Finds which in-memory table indexes can serve an equality filter on one aliased table. The
 * criteria tree is visited bottom-up. Column references resolve to indexed columns and constants
 * to their values, Equal and In comparisons become column/value items, and And/Or groups combine
 * these into a list of alternative conjunctions. Find then picks, for each alternative, the index
 * that the alternative covers with the most columns, or returns null when any alternative has no
 * usable index. The static helpers expand the chosen keys into lookup combinations and resolve the
 * matching index objects.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.Data;
using System.Globalization;
using DevExpress.Xpo.DB.Helpers;
using DevExpress.Xpo.Helpers;

namespace DevExpress.Xpo.DB.Helpers {
	/// <summary>
	/// Holds one array of items per alternative of an Or; each inner array is the key set for one
	/// index lookup.
	/// </summary>
	public class IndexFinderResult {
		public readonly IndexFinderItem[][] Result;
		public IndexFinderResult(IndexFinderItem[][] result) {
			Result = result;
		}
	}
	/// <summary>
	/// One equality condition: an indexed column paired with the value it must equal.
	/// </summary>
	public class IndexFinderItem {
		public readonly InMemoryColumn Column;
		public readonly object Value;
		/// <summary>
		/// True when the value is a column reference of another node rather than a constant, so it
		/// is known only per outer row.
		/// </summary>
		public readonly bool ValueIsQueryOperand;
		public IndexFinderItem(InMemoryColumn column, object value, bool valueIsQueryOperand) {
			Column = column;
			Value = value;
			ValueIsQueryOperand = valueIsQueryOperand;
		}
		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "{0} = {1}", Column, Value);
		}
	}
	/// <summary>
	/// Orders items by the column's position in the table; null items sort after all others.
	/// </summary>
	public class IndexFinderItemComparerByColumnIndex : IComparer<IndexFinderItem> {
		#region IComparer<IndexFinderItem> Members

		public int Compare(IndexFinderItem left, IndexFinderItem right) {
			if(object.ReferenceEquals(left, right)) return 0;
			if(object.ReferenceEquals(left, null)) return 1;
			if(object.ReferenceEquals(right, null)) return -1;
			return left.Column.ColumnIndex.CompareTo(right.Column.ColumnIndex);
		}

		#endregion
	}

	/// <summary>
	/// Visit results are null when a node cannot use an index, an InMemoryColumn for an indexed
	/// column, a constant value, an IndexFinderItem for one equality, or a List of alternative
	/// conjunctions.
	/// </summary>
	public class IndexFinder : IQueryCriteriaVisitor {
		string alias;
		InMemoryTable table;
		/// <summary>
		/// Keyed by "alias.column name" and filled only with columns that carry indexes, so
		/// references to unindexed columns resolve to null.
		/// </summary>
		Dictionary<string, InMemoryColumn> columns = new Dictionary<string, InMemoryColumn>();
		/// <summary>
		/// When set, references not found among indexed columns come back as the QueryOperand
		/// itself, so they can serve as comparison values.
		/// </summary>
		bool returnProperies;

		object Process(CriteriaOperator criteria) {
			if(object.ReferenceEquals(criteria, null)) return null;
			return criteria.Accept(this);
		}

		#region ICriteriaVisitor Members
		object ICriteriaVisitor.Visit(FunctionOperator theOperator) {
			return null;
		}

		/// <summary>
		/// A null constant yields null, which Equal and In then treat as unusable.
		/// </summary>
		object ICriteriaVisitor.Visit(OperandValue theOperand) {
			return theOperand.Value;
		}

		object ICriteriaVisitor.Visit(GroupOperator theOperator) {
			if(theOperator.OperatorType == GroupOperatorType.And)
				return VisitGroupAnd(theOperator.Operands);
			else
				return VisitGroupOr(theOperator.Operands);
		}
		/// <summary>
		/// Builds a product of conjunctions. Operands that give null are dropped, because the And
		/// is still narrowed by its other operands. Example: A=1 And (B=2 Or B=3) gives [[B=2,
		/// A=1], [B=3, A=1]].
		/// </summary>
		object VisitGroupAnd(CriteriaOperatorCollection operands) {
			int cnt = operands.Count;
			List<List<IndexFinderItem>> anyResult = null;
			List<IndexFinderItem> singleResult = null;
			for(int i = 0; i < cnt; i ++) {
				object result = Process(operands[i]);
				IndexFinderItem itemResult = result as IndexFinderItem;
				List<List<IndexFinderItem>> manyResult = result as List<List<IndexFinderItem>>;
				if(anyResult == null) {
					if(itemResult != null) {
						if(singleResult == null)
							singleResult = new List<IndexFinderItem>();
						singleResult.Add(itemResult);
					}
					else if(manyResult != null) {
						// The first list result is taken over and mutated, and earlier single
						// items are appended to each of its conjunctions.
						anyResult = manyResult;
						if(singleResult != null) {
							for(int k = 0; k < manyResult.Count; k ++) {
								manyResult[k].AddRange(singleResult);
							}
						}
					}
				}
				else if(itemResult != null) {
					for(int k = 0; k < anyResult.Count; k ++) {
						anyResult[k].Add(itemResult);
					}
				}
				else if(manyResult != null) {
					// Crosses every existing conjunction with every new one, so 2 alternatives and
					// 3 alternatives give 6.
					List<List<IndexFinderItem>> newResult = new List<List<IndexFinderItem>>();
					for(int j = 0; j < anyResult.Count; j ++) {
						for(int k = 0; k < manyResult.Count; k ++) {
							List<IndexFinderItem> newList = new List<IndexFinderItem>(anyResult[j]);
							newList.AddRange(manyResult[k]);
							newResult.Add(newList);
						}
					}
					anyResult = newResult;
				}
			}
			// Only single items were found, so they form one conjunction.
			if(anyResult == null && singleResult != null) {
				anyResult = new List<List<IndexFinderItem>>();
				anyResult.Add(singleResult);
			}
			return anyResult;
		}
		object VisitGroupOr(CriteriaOperatorCollection operands) {
			int cnt = operands.Count;
			List<List<IndexFinderItem>> result = new List<List<IndexFinderItem>>();
			for(int i = 0; i < cnt; i ++) {
				object baseResult = Process(operands[i]);
				IndexFinderItem itemResult = baseResult as IndexFinderItem;
				List<List<IndexFinderItem>> manyResult = baseResult as List<List<IndexFinderItem>>;
				if(itemResult != null) {
					List<IndexFinderItem> cellResult = new List<IndexFinderItem>();
					cellResult.Add(itemResult);
					result.Add(cellResult);
				}
				else if(manyResult != null) {
					result.AddRange(manyResult);
				}
				else {
					// A branch without an index condition would still need a scan, so the whole Or
					// is dropped.
					return null;
				}
			}
			return result;
		}

		object ICriteriaVisitor.Visit(InOperator theOperator) {
			object leftResult = Process(theOperator.LeftOperand);
			// Each listed value becomes a separate one-item alternative, as if the In were an Or
			// of equalities.
			if(!(leftResult is InMemoryColumn))
				return null;
			int cnt = theOperator.Operands.Count;
			List<List<IndexFinderItem>> result = new List<List<IndexFinderItem>>(cnt);
			for(int i = 0; i < cnt; i ++) {
				object rightResult = Process(theOperator.Operands[i]);
				if(rightResult != null) {
					List<IndexFinderItem> cellResult = new List<IndexFinderItem>();
					cellResult.Add(new IndexFinderItem((InMemoryColumn)leftResult, rightResult, rightResult is QueryOperand));
					result.Add(cellResult);
				}
				else {
					return null;
				}
			}
			// An In with no values yields null rather than an empty list of alternatives.
			if(result.Count > 0)
				return result;
			else
				return null;
		}

		object ICriteriaVisitor.Visit(UnaryOperator theOperator) {
			return null;
		}

		object ICriteriaVisitor.Visit(BinaryOperator theOperator) {
			if(theOperator.OperatorType != BinaryOperatorType.Equal)
				return null;
			object left = Process(theOperator.LeftOperand);
			object right = Process(theOperator.RightOperand);
			// The column may be on either side of the equality.
			if(left is InMemoryColumn && right != null) {
				return new IndexFinderItem((InMemoryColumn)left, right, right is QueryOperand);
			}
			else if(right is InMemoryColumn && left != null) {
				return new IndexFinderItem((InMemoryColumn)right, left, left is QueryOperand);
			}
			return null;
		}

		object ICriteriaVisitor.Visit(BetweenOperator theOperator) {
			return null;
		}

		#endregion
		public IndexFinder(string alias, InMemoryTable table, bool returnProperies):this(alias, table)
		{
			this.returnProperies=returnProperies;
		}
		public IndexFinder(string alias, InMemoryTable table) {
			this.alias = alias;
			this.table = table;
			string prefix = alias + ".";
			foreach(InMemoryColumn column in table.Columns) {
				if(column.HasIndexes) {
					this.columns.Add(prefix + column.Name, column);
				}
			}
		}
		public static IndexFinderResult Find(string alias, InMemoryTable table, CriteriaOperator criteria) {
			return Find(alias, table, criteria, false);
		}
		public static IndexFinderResult Find(string alias, InMemoryTable table, CriteriaOperator criteria, bool returnProperties) {
			return new IndexFinder(alias, table,returnProperties).Find(criteria);
		}
		public IndexFinderResult Find(CriteriaOperator criteria) {
			if(object.ReferenceEquals(criteria, null)) return null;
			// With no indexes no lookup is possible, so the criteria is not visited.
			if(table.Indexes.Count == 0)
				return null;
			object queryResult = criteria.Accept(this);
			IndexFinderItem singleItem = queryResult as IndexFinderItem;
			if(singleItem != null) {
				// A lone equality is usable only through an index of exactly that one column;
				// otherwise it falls through and, not being a list, yields null.
				for(int i = 0; i < table.Indexes.Count; i ++) {
					InMemoryIndexWrapper wrapper = table.Indexes[i];
					if(wrapper.Columns.Count == 1 && object.ReferenceEquals(wrapper.Columns[0], singleItem.Column)) {
						return new IndexFinderResult(new IndexFinderItem[][] { new IndexFinderItem[] { singleItem } });
					}
				}
			}
			List<List<IndexFinderItem>> listResult = queryResult as System.Collections.Generic.List<System.Collections.Generic.List<IndexFinderItem>>;
			if(listResult == null)
				return null;
			// A single one-item alternative follows the same single-column rule as a lone item.
			if(listResult.Count == 1 && listResult[0].Count == 1) {
				for(int i = 0; i < table.Indexes.Count; i++) {
					InMemoryIndexWrapper wrapper = table.Indexes[i];
					if(wrapper.Columns.Count == 1 && object.ReferenceEquals(wrapper.Columns[0], listResult[0][0].Column)) {
						return new IndexFinderResult(new IndexFinderItem[][] { new IndexFinderItem[] { listResult[0][0] } });
					}
				}
				return null;
			}
			List<IndexFinderItem[]> result = new List<IndexFinderItem[]>();
			for(int i = 0; i < listResult.Count; i++) {
				List<IndexFinderItem> biggest = null;
				List<IndexFinderItem> vector = listResult[i];
				// Sorting by column position lets GetIndexIntersection scan the vector in one
				// forward pass per index.
				vector.Sort(new IndexFinderItemComparerByColumnIndex());
				for(int j = 0; j < table.Indexes.Count; j++) {
					InMemoryIndexWrapper wrapper = table.Indexes[j];
					List<IndexFinderItem> element = GetIndexIntersection(wrapper, vector);
					if(element != null) {
						if(biggest == null)
							biggest = element;
						// Among the indexes this conjunction fully covers, the one with the most
						// columns wins; ties keep the first found.
						if(biggest.Count<element.Count)
							biggest = element;
					}
				}
				// Any alternative without a covering index makes index lookup unusable for the
				// whole criteria.
				if(biggest == null)
					return null;
				result.Add(biggest.ToArray());
			}
			return new IndexFinderResult(result.ToArray());
		}
		/// <summary>
		/// Returns the items matching every column of the index, in index column order, or null
		/// when any index column is missing. The cursor z only moves forward, so matches must
		/// appear in the sorted vector in index column order: index (A, B) over vector [A, C, B]
		/// matches, but an index listing a later column before an earlier one does not.
		/// </summary>
		static List<IndexFinderItem> GetIndexIntersection(InMemoryIndexWrapper index, List<IndexFinderItem> list) {
			int z = 0;
			List<IndexFinderItem> result = null;
			for(int i = 0; i < index.Columns.Count; i++) {
				InMemoryColumn column = index.Columns[i];
				for(; z < list.Count; z++) {
					if(object.ReferenceEquals(column, list[z].Column)) {
						if(result == null)
							result = new List<IndexFinderItem>();
						result.Add(list[z]);
						// Skips past the matched item, so the next index column searches only
						// later items.
						z++;
						break;
					}
				}
			}
			if(result != null && result.Count == index.Columns.Count)
				return result;
			return null;
		}
		#region IQueryCriteriaVisitor Members

		object IQueryCriteriaVisitor.Visit(QuerySubQueryContainer theOperand) {
			return null;
		}

		object IQueryCriteriaVisitor.Visit(QueryOperand theOperand) {
			InMemoryColumn result;
			// The operand's own alias is used, so only references to the alias given to the
			// constructor can match.
			if(this.columns.TryGetValue(String.Join(".", new string[] { theOperand.NodeAlias, theOperand.ColumnName }), out result))
				return result;
			if(returnProperies)
				return theOperand;
			return null;
		}

		#endregion
		/// <summary>
		/// Builds every combination that takes one item from each row of the input: [[a, b], [c]]
		/// gives [a, c] and [b, c]. The input needs at least one row because row 0 is read
		/// unconditionally, and an empty row yields no combinations.
		/// </summary>
		public static IndexFinderItem[][] GetFullIndexResult(IndexFinderItem[][] inputResult) {
			List<IndexFinderItem[]> resultList = new List<IndexFinderItem[]>();
			List<IndexFinderItem> vector = new List<IndexFinderItem>(inputResult.Length);
			FillResultList(resultList, inputResult, vector, 0);
			return resultList.ToArray();
		}
		static void FillResultList(List<IndexFinderItem[]> resultList, IndexFinderItem[][] inputResult, List<IndexFinderItem> vector, int level) {
			IndexFinderItem[] levelKeys = inputResult[level];
			for(int i = 0; i < levelKeys.Length; i ++) {
				vector.Add(levelKeys[i]);
				if(level < inputResult.Length - 1) {
					FillResultList(resultList, inputResult, vector, level + 1);
				}
				else {
					resultList.Add(vector.ToArray());
				}
				// Backtracks so the shared vector is reused for the next choice at this level.
				vector.RemoveAt(vector.Count - 1);
			}
		}
		/// <summary>
		/// Reports whether any key depends on another node's column, and returns false for null
		/// keys.
		/// </summary>
		static public bool HasQueryOperand(IndexFinderResult keys) {
			if(keys == null)
				return false;
			for(int i = 0; i < keys.Result.Length; i ++) {
				IndexFinderItem[] vector = keys.Result[i];
				foreach(IndexFinderItem item in vector) {
					if(item.ValueIsQueryOperand)
						return true;
				}
			}
			return false;
		}
		/// <summary>
		/// For each alternative, looks up the table's index by the columns of its key items, in
		/// their stored order; null keys give null.
		/// </summary>
		static public InMemoryIndexWrapper[] GetIndexList(InMemoryTable table, IndexFinderResult keys) {
			if(keys == null)
				return null;
			InMemoryIndexWrapper[] result = new InMemoryIndexWrapper[keys.Result.Length];
			for(int i = 0; i < keys.Result.Length; i ++) {
				IndexFinderItem[] vector = keys.Result[i];
				InMemoryColumn[] struc = new InMemoryColumn[vector.Length];
				for(int j = 0; j < vector.Length; j++) {
					struc[j] = vector[j].Column;
				}
				result[i] = table.Rows.FindIndex(struc);
			}
			return result;
		}
	}
}
