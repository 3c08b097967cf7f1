/*
 * Rebases a criterion onto another session. Each operand value that holds a persistent object is
 * replaced by the object with the same class and key from the target session, and a ConstantValue
 * stays a ConstantValue; other operands are kept.
 */
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Data.Filtering;

namespace DevExpress.Xpo.Helpers {
	public class CriteriaToDifferentSession : ClientCriteriaVisitorBase {
		protected readonly Session Session;
		protected override object Visit(OperandValue theOperand) {
			IXPSimpleObject obj = theOperand.Value as IXPSimpleObject;
			if(obj == null)
				return theOperand;
			object result = Session.GetObjectByKey(obj.ClassInfo, obj.Session.GetKeyValue(obj));
			if(theOperand is ConstantValue)
				return new ConstantValue(result);
			else
				return new OperandValue(result);
		}
		CriteriaToDifferentSession(Session target) {
			this.Session = target;
		}
		public static CriteriaOperator Rebase(Session targetSession, CriteriaOperator criteria) {
			return new CriteriaToDifferentSession(targetSession).Process(criteria);
		}
	}
}
