/*
 * Defines the criteria tree: filters and expressions built from property references, values,
 * operators and functions, which other code both builds and visits. Each node accepts a visitor
 * through double dispatch, and the nodes for properties, aggregates and joins require an
 * IClientCriteriaVisitor. ToString renders a readable criteria text, and equality and hashing rest
 * on that text and the node's runtime type. GroupOperator.Combine is the common way to join
 * conditions: it drops nulls, flattens nested groups of the same kind and collapses trivial
 * groups.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DevExpress.Data.Filtering {
	/// <summary>
	/// One Visit overload per node kind, chosen by each node's Accept.
	/// </summary>
	public interface ICriteriaVisitor {
		object Visit(BetweenOperator theOperator);
		object Visit(BinaryOperator theOperator);
		object Visit(UnaryOperator theOperator);
		object Visit(InOperator theOperator);
		object Visit(GroupOperator theOperator);
		object Visit(OperandValue theOperand);
		object Visit(FunctionOperator theOperator);
	}
	/// <summary>
	/// Adds the nodes that refer to object properties or collections; passing a plain
	/// ICriteriaVisitor to such a node fails with InvalidCastException.
	/// </summary>
	public interface IClientCriteriaVisitor : ICriteriaVisitor {
		object Visit(OperandProperty theOperand);
		object Visit(AggregateOperand theOperand);
		object Visit(JoinOperand theOperand);
	}

	public abstract class CriteriaOperator {
		public abstract object Accept(ICriteriaVisitor visitor);
		/// <summary>
		/// Parsing is delegated to CriteriaParser along with the given positional parameters.
		/// </summary>
		public static CriteriaOperator Parse(string criteria, params object[] parameters) {
			return new CriteriaParser(criteria, parameters).Parse();
		}
		public static CriteriaOperator And(IEnumerable<CriteriaOperator> operands) {
			return GroupOperator.Combine(GroupOperatorType.And, operands);
		}
		/// <summary>
		/// Goes through Combine, so a null side yields the other side unchanged, and null &amp;
		/// null is null.
		/// </summary>
		public static CriteriaOperator operator &(CriteriaOperator left, CriteriaOperator right) {
			return GroupOperator.Combine(GroupOperatorType.And, left, right);
		}
		public static CriteriaOperator operator |(CriteriaOperator left, CriteriaOperator right) {
			return GroupOperator.Combine(GroupOperatorType.Or, left, right);
		}
		public static CriteriaOperator operator !(CriteriaOperator operand) {
			return new UnaryOperator(UnaryOperatorType.Not, operand);
		}
		/// <summary>
		/// A null criteria yields an empty string, unlike Text, which yields "null".
		/// </summary>
		public static string ToString(CriteriaOperator criteria) {
			return ReferenceEquals(criteria, null) ? string.Empty : criteria.ToString();
		}
		/// <summary>
		/// Equal when the runtime types and the rendered text match, so two separately built [Age]
		/// = 18 operators are equal. Values of the same node type with the same text, such as
		/// OperandValue(1) and OperandValue(1L), also compare equal.
		/// </summary>
		public override bool Equals(object obj) {
			return obj is CriteriaOperator && obj.GetType() == GetType() && obj.ToString() == ToString();
		}
		public override int GetHashCode() {
			return ToString().GetHashCode();
		}
		/// <summary>
		/// Renders a missing operand as null inside the parent's text.
		/// </summary>
		internal static string Text(CriteriaOperator op) {
			return ReferenceEquals(op, null) ? "null" : op.ToString();
		}
	}

	public class CriteriaOperatorCollection : List<CriteriaOperator> {
	}

	public class OperandValue : CriteriaOperator {
		public object Value;
		public OperandValue() { }
		public OperandValue(object value) { Value = value; }
		public override object Accept(ICriteriaVisitor visitor) { return visitor.Visit(this); }
		/// <summary>
		/// Strings are quoted with embedded quotes doubled, so O'Brien gives 'O''Brien'.
		/// Formattable values use the invariant culture, so 1.5 renders as 1.5 under any culture.
		/// </summary>
		public override string ToString() {
			if(Value == null) return "null";
			if(Value is string) return "'" + ((string)Value).Replace("'", "''") + "'";
			if(Value is IFormattable) return ((IFormattable)Value).ToString(null, CultureInfo.InvariantCulture);
			return Value.ToString();
		}
	}
	public class ConstantValue : OperandValue {
		public ConstantValue() { }
		public ConstantValue(object value) : base(value) { }
	}

	public class OperandProperty : CriteriaOperator {
		public string PropertyName;
		public OperandProperty() { }
		public OperandProperty(string propertyName) { PropertyName = propertyName; }
		/// <summary>
		/// Casts the visitor, so only client visitors can visit property references.
		/// </summary>
		public override object Accept(ICriteriaVisitor visitor) { return ((IClientCriteriaVisitor)visitor).Visit(this); }
		public override string ToString() { return "[" + PropertyName + "]"; }
		/// <summary>
		/// Builds an Exists aggregate over this collection; new OperandProperty("Orders")[cond]
		/// renders as [Orders][cond].Exists().
		/// </summary>
		public AggregateOperand this[CriteriaOperator condition] {
			get { return new AggregateOperand(this, null, Aggregate.Exists, condition); }
		}
		/// <summary>
		/// These build criteria rather than compare references, which is why code tests an
		/// OperandProperty against null with ReferenceEquals.
		/// </summary>
		public static BinaryOperator operator ==(OperandProperty left, CriteriaOperator right) { return new BinaryOperator(left, right, BinaryOperatorType.Equal); }
		public static BinaryOperator operator !=(OperandProperty left, CriteriaOperator right) { return new BinaryOperator(left, right, BinaryOperatorType.NotEqual); }
		/// <summary>
		/// Keeps the base type-and-text equality alongside the == and != operators.
		/// </summary>
		public override bool Equals(object obj) { return base.Equals(obj); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public enum Aggregate { Exists, Count, Max, Min, Avg, Sum, Single }
	public class AggregateOperand : CriteriaOperator {
		public OperandProperty CollectionProperty;
		public CriteriaOperator AggregatedExpression;
		public Aggregate AggregateType;
		public CriteriaOperator Condition;
		public AggregateOperand(OperandProperty collectionProperty, CriteriaOperator aggregatedExpression, Aggregate aggregateType, CriteriaOperator condition) {
			CollectionProperty = collectionProperty;
			AggregatedExpression = aggregatedExpression;
			AggregateType = aggregateType;
			Condition = condition;
		}
		public override object Accept(ICriteriaVisitor visitor) { return ((IClientCriteriaVisitor)visitor).Visit(this); }
		/// <summary>
		/// Renders as collection[condition].Type(expression), with empty brackets or parentheses
		/// for a null condition or expression, for example [Orders][].Count().
		/// </summary>
		public override string ToString() {
			return Text(CollectionProperty) + "[" + (ReferenceEquals(Condition, null) ? "" : Condition.ToString()) + "]." + AggregateType + "(" + (ReferenceEquals(AggregatedExpression, null) ? "" : AggregatedExpression.ToString()) + ")";
		}
	}
	public class JoinOperand : CriteriaOperator {
		public string JoinTypeName;
		public CriteriaOperator Condition;
		public JoinOperand(string joinTypeName, CriteriaOperator condition) {
			JoinTypeName = joinTypeName;
			Condition = condition;
		}
		public override object Accept(ICriteriaVisitor visitor) { return ((IClientCriteriaVisitor)visitor).Visit(this); }
		/// <summary>
		/// Example: type Customer with condition [Id] = 1 renders as [&lt;Customer&gt;][[Id] = 1].
		/// </summary>
		public override string ToString() { return "[<" + JoinTypeName + ">][" + Text(Condition) + "]"; }
	}

	public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like, BitwiseAnd, BitwiseOr, BitwiseXor, Divide, Modulo, Multiply, Plus, Minus }
	public class BinaryOperator : CriteriaOperator {
		public CriteriaOperator LeftOperand;
		public CriteriaOperator RightOperand;
		public BinaryOperatorType OperatorType;
		public BinaryOperator() { }
		public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type) {
			LeftOperand = leftOperand;
			RightOperand = rightOperand;
			OperatorType = type;
		}
		public BinaryOperator(string propertyName, object value, BinaryOperatorType type) : this(new OperandProperty(propertyName), new OperandValue(value), type) { }
		public BinaryOperator(string propertyName, object value) : this(propertyName, value, BinaryOperatorType.Equal) { }
		public override object Accept(ICriteriaVisitor visitor) { return visitor.Visit(this); }
		/// <summary>
		/// Indexed by the enum's numeric value, so the order must match BinaryOperatorType:
		/// LessOrEqual is 4 and maps to &lt;=.
		/// </summary>
		static readonly string[] signs = { "=", "<>", ">", "<", "<=", ">=", "Like", "&", "|", "^", "/", "%", "*", "+", "-" };
		public override string ToString() { return Text(LeftOperand) + " " + signs[(int)OperatorType] + " " + Text(RightOperand); }
	}

	public enum UnaryOperatorType { BitwiseNot, Plus, Minus, Not, IsNull }
	public class UnaryOperator : CriteriaOperator {
		public CriteriaOperator Operand;
		public UnaryOperatorType OperatorType;
		public UnaryOperator() { }
		public UnaryOperator(UnaryOperatorType operatorType, CriteriaOperator operand) {
			OperatorType = operatorType;
			Operand = operand;
		}
		public UnaryOperator(UnaryOperatorType operatorType, string propertyName) : this(operatorType, new OperandProperty(propertyName)) { }
		public override object Accept(ICriteriaVisitor visitor) { return visitor.Visit(this); }
		/// <summary>
		/// Plus falls to the default branch and renders with a leading +.
		/// </summary>
		public override string ToString() {
			switch(OperatorType) {
				case UnaryOperatorType.IsNull: return Text(Operand) + " Is Null";
				case UnaryOperatorType.Not: return "Not " + Text(Operand);
				case UnaryOperatorType.Minus: return "-" + Text(Operand);
				case UnaryOperatorType.BitwiseNot: return "~" + Text(Operand);
				default: return "+" + Text(Operand);
			}
		}
	}
	/// <summary>
	/// Shorthand for an IsNull unary operator; it renders as [Name] Is Null.
	/// </summary>
	public class NullOperator : UnaryOperator {
		public NullOperator(string propertyName) : base(UnaryOperatorType.IsNull, propertyName) { }
		public NullOperator(CriteriaOperator operand) : base(UnaryOperatorType.IsNull, operand) { }
	}

	public enum GroupOperatorType { And, Or }
	public class GroupOperator : CriteriaOperator {
		public GroupOperatorType OperatorType;
		readonly CriteriaOperatorCollection operands = new CriteriaOperatorCollection();
		public CriteriaOperatorCollection Operands { get { return operands; } }
		public GroupOperator() { }
		public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands) {
			OperatorType = type;
			this.operands.AddRange(operands);
		}
		public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands) : this(type, (IEnumerable<CriteriaOperator>)operands) { }
		/// <summary>
		/// Nulls are skipped, and an operand that is a group of the same type contributes its
		/// operands, while a group of the other type stays whole. An empty result gives null and a
		/// single operand is returned itself: Combine(And, null, [A] = 1) returns that operator,
		/// and Combine(And, ([A] = 1 And [B] = 2), [C] = 3) gives ([A] = 1 And [B] = 2 And [C] =
		/// 3).
		/// </summary>
		public static CriteriaOperator Combine(GroupOperatorType type, IEnumerable<CriteriaOperator> operands) {
			List<CriteriaOperator> list = new List<CriteriaOperator>();
			foreach(CriteriaOperator op in operands) {
				if(ReferenceEquals(op, null)) continue;
				GroupOperator g = op as GroupOperator;
				if(g != null && g.OperatorType == type) list.AddRange(g.Operands);
				else list.Add(op);
			}
			if(list.Count == 0) return null;
			if(list.Count == 1) return list[0];
			return new GroupOperator(type, list);
		}
		public static CriteriaOperator Combine(GroupOperatorType type, CriteriaOperator left, CriteriaOperator right) {
			return Combine(type, new CriteriaOperator[] { left, right });
		}
		public override object Accept(ICriteriaVisitor visitor) { return visitor.Visit(this); }
		public override string ToString() {
			// Renders the operands joined by And or Or inside parentheses.
			return "(" + string.Join(OperatorType == GroupOperatorType.And ? " And " : " Or ", operands.Select(o => Text(o))) + ")";
		}
	}

	public class InOperator : CriteriaOperator {
		public CriteriaOperator LeftOperand;
		readonly CriteriaOperatorCollection operands = new CriteriaOperatorCollection();
		public CriteriaOperatorCollection Operands { get { return operands; } }
		public InOperator(CriteriaOperator leftOperand, IEnumerable<CriteriaOperator> operands) {
			LeftOperand = leftOperand;
			this.operands.AddRange(operands);
		}
		public override object Accept(ICriteriaVisitor visitor) { return visitor.Visit(this); }
		/// <summary>
		/// Renders like [Id] In (1, 2, 3).
		/// </summary>
		public override string ToString() { return Text(LeftOperand) + " In (" + string.Join(", ", operands.Select(o => Text(o))) + ")"; }
	}

	public class BetweenOperator : CriteriaOperator {
		public CriteriaOperator TestExpression;
		public CriteriaOperator BeginExpression;
		public CriteriaOperator EndExpression;
		public BetweenOperator(CriteriaOperator testExpression, CriteriaOperator beginExpression, CriteriaOperator endExpression) {
			TestExpression = testExpression;
			BeginExpression = beginExpression;
			EndExpression = endExpression;
		}
		public override object Accept(ICriteriaVisitor visitor) { return visitor.Visit(this); }
		/// <summary>
		/// Renders like [Age] Between(18, 65).
		/// </summary>
		public override string ToString() { return Text(TestExpression) + " Between(" + Text(BeginExpression) + ", " + Text(EndExpression) + ")"; }
	}

	public enum FunctionOperatorType { Iif, IsNull, IsNullOrEmpty, Trim, Len, Substring, Upper, Lower, Concat, Contains, StartsWith, EndsWith, Abs, Round, GetDate, Custom }
	public class FunctionOperator : CriteriaOperator {
		public FunctionOperatorType OperatorType;
		readonly CriteriaOperatorCollection operands = new CriteriaOperatorCollection();
		public CriteriaOperatorCollection Operands { get { return operands; } }
		public FunctionOperator(FunctionOperatorType type, IEnumerable<CriteriaOperator> operands) {
			OperatorType = type;
			this.operands.AddRange(operands);
		}
		public FunctionOperator(FunctionOperatorType type, params CriteriaOperator[] operands) : this(type, (IEnumerable<CriteriaOperator>)operands) { }
		public override object Accept(ICriteriaVisitor visitor) { return visitor.Visit(this); }
		/// <summary>
		/// Renders the enum name with the operands, for example Len([Name]).
		/// </summary>
		public override string ToString() { return OperatorType + "(" + string.Join(", ", operands.Select(o => Text(o))) + ")"; }
	}
}

namespace DevExpress.Data.Filtering.Exceptions {
	public class CriteriaParserException : Exception {
		public CriteriaParserException(string message) : base(message) { }
	}
}
