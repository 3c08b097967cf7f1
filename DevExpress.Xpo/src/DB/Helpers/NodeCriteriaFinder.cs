using System;
using System.Text;
using System.Collections.Generic;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Exceptions;
using DevExpress.Xpo.DB.Helpers;
using DevExpress.Data.Helpers;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Exceptions;
using DevExpress.Xpo.Exceptions;
#if !SL
using DevExpress.Data.Filtering.Helpers;
#pragma warning disable 618
#else
using DevExpress.Xpo.DB.Helpers;
#endif

namespace DevExpress.Xpo.DB.Helpers {
	public class NodeCriteriaFinder : IQueryCriteriaVisitor {
		int inAtomicGroupLevel;
		public NodeCriteriaFinder() {
		}
		Dictionary<string, PlanAliasCriteriaInfo> criteriaDict;
		string currentNodeAlias;

		public static Dictionary<string, PlanAliasCriteriaInfo> FindCriteria(string currentNodeAlias, CriteriaOperator criteria) {
			return new NodeCriteriaFinder().Find(currentNodeAlias, criteria);
		}

		public static void FindCriteria(string currentNodeAlias, CriteriaOperator criteria, Dictionary<string, PlanAliasCriteriaInfo> previousDict) {
			new NodeCriteriaFinder().Find(currentNodeAlias, criteria, previousDict);
		}


		public Dictionary<string, PlanAliasCriteriaInfo> Find(string currentNodeAlias, CriteriaOperator criteria) {
			Find(currentNodeAlias, criteria, new Dictionary<string, PlanAliasCriteriaInfo>());
			return criteriaDict;
		}
		public void Find(string currentNodeAlias, CriteriaOperator criteria, Dictionary<string, PlanAliasCriteriaInfo> previousDict) {
			if(previousDict == null) throw new ArgumentNullException();
			this.currentNodeAlias = currentNodeAlias;
			this.criteriaDict = previousDict;
			ProcessAddOperands(new CriteriaOperator[] { criteria });
		}
		List<string> Process(CriteriaOperator criteria) {
			if(object.ReferenceEquals(criteria, null)) return null;
			return (List<string>)criteria.Accept(this);
		}
		#region IQueryCriteriaVisitor Members

		object IQueryCriteriaVisitor.Visit(QuerySubQueryContainer theOperand) {
			inAtomicGroupLevel++;
			try {
				List<string> aliases = new List<string>();
				List<string> objectResult = new List<string>();
				List<string> tmp;
				tmp = Process(theOperand.AggregateProperty);
				if(tmp != null)
					objectResult.AddRange(tmp);
				if(!object.ReferenceEquals(theOperand.Node, null)) {
					IEnumerable<JoinNode> lstNodes = DataSetStoreHelpersFull.GetAllNodes(theOperand.Node);
					foreach(JoinNode node in lstNodes) {
						aliases.Add(node.Alias);
						tmp = Process(node.Condition);
						if(tmp != null)
							objectResult.AddRange(tmp);
					}
				}
				for(int i = objectResult.Count - 1; i >= 0; i--) {
					if(aliases.Contains(objectResult[i].Trim('*')))
						objectResult.RemoveAt(i);
				}
				return objectResult;
			}
			finally {
				inAtomicGroupLevel--;
			}
		}

		object IQueryCriteriaVisitor.Visit(QueryOperand theOperand) {
			return new List<string>() { theOperand.NodeAlias };
		}

		#endregion
		#region ICriteriaVisitor Members

		object ICriteriaVisitor.Visit(FunctionOperator theOperator) {
			inAtomicGroupLevel++;
			try {
				return ProcessOperands(theOperator.Operands);
			} finally {
				inAtomicGroupLevel--;
			}
		}

		object ICriteriaVisitor.Visit(OperandValue theOperand) {
			return null;
		}

		object ICriteriaVisitor.Visit(GroupOperator theOperator) {
			if(theOperator.OperatorType == GroupOperatorType.Or) {
				inAtomicGroupLevel++;
				try {
					return ProcessOperands(theOperator.Operands);
				} finally {
					inAtomicGroupLevel--;
				}
			} else {
				if(inAtomicGroupLevel > 0)
					return ProcessOperands(theOperator.Operands);
				return ProcessAddOperands(theOperator.Operands.ToArray());
			}
		}
		private object ProcessAddOperands(CriteriaOperator[] operands) {
			int cnt = operands.Length;
			for(int i = 0; i < cnt; i++) {
				List<string> vals = Process(operands[i]);
				if(vals != null) {
					if(currentNodeAlias != null) vals.Add("*" + currentNodeAlias);
					string key = GetNodesString(vals);
					PlanAliasCriteriaInfo res = null;
					if(!this.criteriaDict.TryGetValue(key, out res)) {
						res = new PlanAliasCriteriaInfo(key.Split('.'), new List<CriteriaOperator>());
						criteriaDict.Add(key, res);
					}
					res.Criteria.Add(operands[i]);
				}
			}
			return null;
		}
		public static string GetNodesString(List<string> list) {
			list.Sort();
			StringBuilder result = new StringBuilder();
			int cnt = list.Count;
			string last = null;
			for(int i = 0; i < cnt; i++) {
				if(list[i] != last) {
					if(i > 0) result.Append(".");
					result.Append(list[i]);
					last = list[i];
				}
			}
			return result.ToString();
		}
		object ProcessOperands(List<CriteriaOperator> operands) {
			List<string> objectResult = null;
			int cnt = operands.Count;
			for(int i = 0; i < cnt; i++) {
				List<string> tmp;
				tmp = Process(operands[i]);
				if(tmp != null) {
					if(objectResult == null)
						objectResult = tmp;
					else
						objectResult.AddRange(tmp);
				}
			}
			return objectResult;
		}
		object ICriteriaVisitor.Visit(InOperator theOperator) {
			inAtomicGroupLevel++;
			try {
				List<CriteriaOperator> operands = new List<CriteriaOperator>();
				operands.Add(theOperator.LeftOperand);
				operands.AddRange(theOperator.Operands);
				return ProcessOperands(operands);
			} finally {
				inAtomicGroupLevel--;
			}
		}

		object ICriteriaVisitor.Visit(UnaryOperator theOperator) {
			inAtomicGroupLevel++;
			try {
				return Process(theOperator.Operand);
			} finally {
				inAtomicGroupLevel--;
			}
		}

		object ICriteriaVisitor.Visit(BinaryOperator theOperator) {
			inAtomicGroupLevel++;
			try {
				List<string> l = Process(theOperator.LeftOperand);
				List<string> r = Process(theOperator.RightOperand);
				if(l == null) return r;
				if(r == null) return l;
				l.AddRange(r);
				return l;
			} finally {
				inAtomicGroupLevel--;
			}
		}

		object ICriteriaVisitor.Visit(BetweenOperator theOperator) {
			inAtomicGroupLevel++;
			try {
				List<string> tBegin = Process(theOperator.BeginExpression);
				List<string> tEnd = Process(theOperator.EndExpression);
				List<string> tTest = Process(theOperator.TestExpression);
				List<string> t;
				if(tEnd == null)
					t = tTest;
				else {
					t = tEnd;
					if(tTest != null)
						t.AddRange(tTest);
				}
				if(tBegin == null)
					return t;
				if(t == null)
					return tBegin;
				tBegin.AddRange(t);
				return tBegin;
			} finally {
				inAtomicGroupLevel--;
			}
		}

		#endregion
	}
}
