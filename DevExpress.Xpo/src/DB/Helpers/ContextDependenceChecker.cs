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
	public class ContextDependenceChecker : IQueryCriteriaVisitor {
		Dictionary<string, bool> upNodes;
		public ContextDependenceChecker(Dictionary<string, bool> upNodes) {
			this.upNodes = upNodes;
		}
		public bool Process(JoinNode root) {
			foreach(JoinNode node in DataSetStoreHelpersFull.GetAllNodes(root)) {
				if(Process(node.Condition))
					return true;
			}
			return false;
		}
		public static bool Process(Dictionary<string, bool> upNodes, JoinNode root) {
			return new ContextDependenceChecker(upNodes).Process(root);
		}

		bool Process(CriteriaOperator criteria) {
			if(object.ReferenceEquals(criteria, null)) return false;
			if(upNodes == null) return false;
			return (bool)criteria.Accept(this);
		}
		#region IQueryCriteriaVisitor Members

		public object Visit(QuerySubQueryContainer theOperand) {
			return Process(theOperand.AggregateProperty) || Process(theOperand.Node);
		}

		public object Visit(QueryOperand theOperand) {
			return upNodes.ContainsKey(theOperand.NodeAlias);
		}

		#endregion
		#region ICriteriaVisitor Members

		public object Visit(FunctionOperator theOperator) {
			return ProcessOperands(theOperator.Operands);
		}
		bool ProcessOperands(CriteriaOperatorCollection operands) {
			int cnt = operands.Count;
			for(int i = 0; i < cnt; i++) {
				if(Process(operands[i])) return true;
			}
			return false;
		}
		public object Visit(OperandValue theOperand) {
			return false;
		}

		public object Visit(GroupOperator theOperator) {
			return ProcessOperands(theOperator.Operands);
		}

		public object Visit(InOperator theOperator) {
			if(Process(theOperator.LeftOperand)) return true;
			return ProcessOperands(theOperator.Operands);
		}

		public object Visit(UnaryOperator theOperator) {
			return Process(theOperator.Operand);
		}

		public object Visit(BinaryOperator theOperator) {
			return Process(theOperator.LeftOperand) || Process(theOperator.RightOperand);
		}

		public object Visit(BetweenOperator theOperator) {
			return Process(theOperator.TestExpression) || Process(theOperator.BeginExpression) || Process(theOperator.EndExpression);
		}

		#endregion
	}
}
