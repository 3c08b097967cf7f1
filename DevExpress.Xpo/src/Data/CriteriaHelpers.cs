/*
 * Copies and evaluates criteria trees. ClientCriteriaVisitorBase rebuilds each node by routing the
 * explicit interface calls to protected virtual Visit overloads, so a subclass overrides only the
 * nodes it changes and gets a fresh tree from Process. CriteriaEvaluator walks the same kind of
 * tree against one target object at a time. Evaluate puts the target into Current for the duration
 * of the call and restores it afterwards, so nested evaluation sees the right object. Aggregates
 * create child evaluators that hand property reads and equality back to their parent and resolve
 * "^" to the parent's current object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace DevExpress.Data.Filtering.Helpers {
	// Copies a criteria tree; subclasses change the nodes they care about.
	public abstract class ClientCriteriaVisitorBase : IClientCriteriaVisitor {
		/// <summary>
		/// Null subtrees stay null instead of calling Accept, so optional parts such as a missing
		/// aggregate condition survive the copy.
		/// </summary>
		protected CriteriaOperator Process(CriteriaOperator criteria) {
			return ReferenceEquals(criteria, null) ? null : (CriteriaOperator)criteria.Accept(this);
		}
		IEnumerable<CriteriaOperator> ProcessAll(IEnumerable<CriteriaOperator> operands) {
			// ToList builds the copies at once, so the new node does not hold a lazy query that
			// would rerun the visitor each time it is enumerated.
			return operands.Select(o => Process(o)).ToList();
		}
		protected virtual object Visit(BetweenOperator theOperator) {
			return new BetweenOperator(Process(theOperator.TestExpression), Process(theOperator.BeginExpression), Process(theOperator.EndExpression));
		}
		protected virtual object Visit(BinaryOperator theOperator) {
			return new BinaryOperator(Process(theOperator.LeftOperand), Process(theOperator.RightOperand), theOperator.OperatorType);
		}
		protected virtual object Visit(UnaryOperator theOperator) {
			return new UnaryOperator(theOperator.OperatorType, Process(theOperator.Operand));
		}
		protected virtual object Visit(InOperator theOperator) {
			return new InOperator(Process(theOperator.LeftOperand), ProcessAll(theOperator.Operands));
		}
		protected virtual object Visit(GroupOperator theOperator) {
			return new GroupOperator(theOperator.OperatorType, ProcessAll(theOperator.Operands));
		}
		protected virtual object Visit(OperandValue theOperand) {
			// Leaf nodes are returned as they are, so the copy shares value and property operands
			// with the source tree.
			return theOperand;
		}
		protected virtual object Visit(FunctionOperator theOperator) {
			return new FunctionOperator(theOperator.OperatorType, ProcessAll(theOperator.Operands));
		}
		protected virtual object Visit(OperandProperty theOperand) {
			return theOperand;
		}
		protected virtual object Visit(AggregateOperand theOperand) {
			// The copied collection property is cast back to OperandProperty, so an override that
			// returns another node type for it makes this cast throw.
			return new AggregateOperand((OperandProperty)Process(theOperand.CollectionProperty), Process(theOperand.AggregatedExpression), theOperand.AggregateType, Process(theOperand.Condition));
		}
		protected virtual object Visit(JoinOperand theOperand) {
			return new JoinOperand(theOperand.JoinTypeName, Process(theOperand.Condition));
		}
		/// <summary>
		/// The explicit interface members only forward to the virtual overloads, and overload
		/// resolution picks the one matching the node type.
		/// </summary>
		object ICriteriaVisitor.Visit(BetweenOperator theOperator) { return Visit(theOperator); }
		object ICriteriaVisitor.Visit(BinaryOperator theOperator) { return Visit(theOperator); }
		object ICriteriaVisitor.Visit(UnaryOperator theOperator) { return Visit(theOperator); }
		object ICriteriaVisitor.Visit(InOperator theOperator) { return Visit(theOperator); }
		object ICriteriaVisitor.Visit(GroupOperator theOperator) { return Visit(theOperator); }
		object ICriteriaVisitor.Visit(OperandValue theOperand) { return Visit(theOperand); }
		object ICriteriaVisitor.Visit(FunctionOperator theOperator) { return Visit(theOperator); }
		object IClientCriteriaVisitor.Visit(OperandProperty theOperand) { return Visit(theOperand); }
		object IClientCriteriaVisitor.Visit(AggregateOperand theOperand) { return Visit(theOperand); }
		object IClientCriteriaVisitor.Visit(JoinOperand theOperand) { return Visit(theOperand); }
	}

	// Evaluates a criteria on one object at a time; properties are read by reflection, paths by dots.
	public class CriteriaEvaluator : IClientCriteriaVisitor {
		/// <summary>
		/// With null criteria every object fits and Evaluate yields null.
		/// </summary>
		readonly CriteriaOperator criteria;
		/// <summary>
		/// The object that property paths start from; it is set only for the span of an Evaluate
		/// call.
		/// </summary>
		protected object Current;
		public CriteriaEvaluator(CriteriaOperator criteria) {
			this.criteria = criteria;
		}
		public bool Fit(object target) {
			if(ReferenceEquals(criteria, null)) return true;
			return ToBool(Evaluate(target));
		}
		public object Evaluate(object target) {
			// Saving and restoring in finally keeps Current right even when evaluation throws or
			// the same evaluator is reentered.
			object saved = Current;
			Current = target;
			try {
				return ReferenceEquals(criteria, null) ? null : criteria.Accept(this);
			}
			finally {
				Current = saved;
			}
		}
		protected object Process(CriteriaOperator op) {
			return ReferenceEquals(op, null) ? null : op.Accept(this);
		}
		static bool ToBool(object value) {
			// Only a boxed true counts; null, false and non-bool results all fail Fit.
			return value is bool && (bool)value;
		}
		protected virtual object GetPropertyValue(object target, string name) {
			if(target == null) return null;
			// "This" names the target itself, so [This] yields the object rather than one of its
			// properties.
			if(name == "This") return target;
			// Non-public instance properties are read too; an unknown name throws rather than
			// yielding null.
			PropertyInfo pi = target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if(pi == null) throw new InvalidOperationException("Property '" + name + "' not found on " + target.GetType().Name);
			return pi.GetValue(target, null);
		}
		protected virtual bool ObjectsEqual(object left, object right) {
			return Equals(left, right);
		}
		public object Visit(OperandProperty theOperand) {
			object value = Current;
			// A dotted path is walked one segment at a time, and a null along the way ends the
			// walk, e.g. Customer.Address.City with no Address gives null.
			foreach(string part in theOperand.PropertyName.Split('.')) {
				value = GetPropertyValue(value, part);
				if(value == null) break;
			}
			return value;
		}
		public object Visit(AggregateOperand theOperand) {
			// A missing or null collection counts as empty, so Exists gives false, Count gives 0
			// and the other aggregates give null.
			IEnumerable items = ReferenceEquals(theOperand.CollectionProperty, null) ? null : (IEnumerable)Process(theOperand.CollectionProperty);
			if(items == null) items = new object[0];
			// A null condition makes Fit true for every element; the children can still reach this
			// evaluator's object through "^".
			CriteriaEvaluator condition = new CriteriaEvaluatorChild(this, theOperand.Condition);
			CriteriaEvaluator expression = new CriteriaEvaluatorChild(this, theOperand.AggregatedExpression);
			List<object> fitting = items.Cast<object>().Where(o => condition.Fit(o)).ToList();
			switch(theOperand.AggregateType) {
				case Aggregate.Exists: return fitting.Count > 0;
				case Aggregate.Count: return fitting.Count;
				// Single returns the first fitting element, or the expression evaluated on it, and
				// null when none fit.
				case Aggregate.Single: return fitting.Count == 0 ? null : ReferenceEquals(theOperand.AggregatedExpression, null) ? fitting[0] : expression.Evaluate(fitting[0]);
			}
			// Null results are dropped before Max, Min, Sum and Avg, so values 2, null and 4
			// average to 3.0; if all are null the result is null.
			List<object> values = fitting.Select(o => expression.Evaluate(o)).Where(v => v != null).ToList();
			if(values.Count == 0) return null;
			switch(theOperand.AggregateType) {
				// Ties keep the earlier value; Sum and the default branch both convert to double,
				// so a decimal or integer sum comes back as double.
				case Aggregate.Max: return values.Aggregate((a, b) => Compare(a, b) >= 0 ? a : b);
				case Aggregate.Min: return values.Aggregate((a, b) => Compare(a, b) <= 0 ? a : b);
				case Aggregate.Sum: return values.Sum(v => Convert.ToDouble(v, CultureInfo.InvariantCulture));
				default: return values.Average(v => Convert.ToDouble(v, CultureInfo.InvariantCulture));
			}
		}
		/// <summary>
		/// Property reads and equality go to the parent, so a subclass's overrides of
		/// GetPropertyValue and ObjectsEqual also apply inside aggregates.
		/// </summary>
		class CriteriaEvaluatorChild : CriteriaEvaluator {
			readonly CriteriaEvaluator parent;
			public CriteriaEvaluatorChild(CriteriaEvaluator parent, CriteriaOperator criteria) : base(criteria) {
				this.parent = parent;
			}
			protected override object GetPropertyValue(object target, string name) {
				// "^" resolves to the parent's current object, so inside an aggregate ^.Id reads
				// Id of the outer object, not of the element.
				return name == "^" ? parent.Current : parent.GetPropertyValue(target, name);
			}
			protected override bool ObjectsEqual(object left, object right) {
				return parent.ObjectsEqual(left, right);
			}
		}
		public object Visit(JoinOperand theOperand) {
			// Evaluating a join always throws NotSupportedException.
			throw new NotSupportedException("JoinOperand can't be evaluated on objects");
		}
		public object Visit(BetweenOperator theOperator) {
			object test = Process(theOperator.TestExpression);
			object begin = Process(theOperator.BeginExpression);
			object end = Process(theOperator.EndExpression);
			// A null test value or a null bound makes Between false; the bounds are inclusive, so
			// 5 between 1 and 5 is true.
			if(test == null || begin == null || end == null) return false;
			return Compare(test, begin) >= 0 && Compare(test, end) <= 0;
		}
		public object Visit(BinaryOperator theOperator) {
			object left = Process(theOperator.LeftOperand);
			object right = Process(theOperator.RightOperand);
			switch(theOperator.OperatorType) {
				// Equal and NotEqual treat two nulls as equal and one null as unequal.
				case BinaryOperatorType.Equal: return AreEqual(left, right);
				case BinaryOperatorType.NotEqual: return !AreEqual(left, right);
				case BinaryOperatorType.Like:
					if(left == null || right == null) return false;
					// The pattern text is escaped first, then % becomes .* and _ becomes ., and
					// the result is anchored, so 'A%c' matches "abc" ignoring case and across line
					// breaks.
					string pattern = "^" + Regex.Escape(right.ToString()).Replace("%", ".*").Replace("_", ".") + "$";
					return Regex.IsMatch(left.ToString(), pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
			}
			// For the remaining operators a null side gives false when the type is ordered at or
			// before Like in the enum, and null otherwise.
			if(left == null || right == null) return theOperator.OperatorType <= BinaryOperatorType.Like ? (object)false : null;
			switch(theOperator.OperatorType) {
				case BinaryOperatorType.Greater: return Compare(left, right) > 0;
				case BinaryOperatorType.Less: return Compare(left, right) < 0;
				case BinaryOperatorType.LessOrEqual: return Compare(left, right) <= 0;
				case BinaryOperatorType.GreaterOrEqual: return Compare(left, right) >= 0;
			}
			// Every operator that is not a comparison falls through to arithmetic.
			return Arithmetic(left, right, theOperator.OperatorType);
		}
		static object Arithmetic(object left, object right, BinaryOperatorType type) {
			// With a string on either side only Plus is allowed, and it joins the ToString of
			// both, so 'a' + 1 gives "a1".
			if(left is string || right is string) {
				if(type == BinaryOperatorType.Plus) return left.ToString() + right.ToString();
				throw new InvalidOperationException("Invalid string operation");
			}
			// DateTime minus TimeSpan subtracts and any other operator adds the span; two
			// DateTimes always subtract to a TimeSpan, whatever the operator.
			if(left is DateTime && right is TimeSpan) return type == BinaryOperatorType.Minus ? (DateTime)left - (TimeSpan)right : (DateTime)left + (TimeSpan)right;
			if(left is DateTime && right is DateTime) return (DateTime)left - (DateTime)right;
			if(left is TimeSpan && right is TimeSpan) return type == BinaryOperatorType.Minus ? (TimeSpan)left - (TimeSpan)right : (TimeSpan)left + (TimeSpan)right;
			// Integral pairs, enums included, are computed as long, and anything else as double,
			// so 7 / 2 gives 3 but 7 / 2.0 gives 3.5. Integer division by zero throws, while
			// double division gives infinity. An integral operator not listed falls to exclusive
			// or.
			bool integral = IsIntegral(left) && IsIntegral(right);
			if(integral) {
				long a = Convert.ToInt64(left), b = Convert.ToInt64(right);
				switch(type) {
					case BinaryOperatorType.Plus: return a + b;
					case BinaryOperatorType.Minus: return a - b;
					case BinaryOperatorType.Multiply: return a * b;
					case BinaryOperatorType.Divide: return a / b;
					case BinaryOperatorType.Modulo: return a % b;
					case BinaryOperatorType.BitwiseAnd: return a & b;
					case BinaryOperatorType.BitwiseOr: return a | b;
					default: return a ^ b;
				}
			}
			double x = Convert.ToDouble(left, CultureInfo.InvariantCulture), y = Convert.ToDouble(right, CultureInfo.InvariantCulture);
			switch(type) {
				case BinaryOperatorType.Plus: return x + y;
				case BinaryOperatorType.Minus: return x - y;
				case BinaryOperatorType.Multiply: return x * y;
				case BinaryOperatorType.Divide: return x / y;
				case BinaryOperatorType.Modulo: return x % y;
			}
			// Bitwise operators on non-integral numbers reach this throw.
			throw new InvalidOperationException("Invalid operation " + type);
		}
		static bool IsIntegral(object value) {
			// Enums count as integral, so they compare and calculate through their underlying
			// number.
			return value is int || value is long || value is short || value is byte || value is sbyte || value is uint || value is ushort || value is ulong || value is Enum;
		}
		static bool IsNumeric(object value) {
			return IsIntegral(value) || value is double || value is float || value is decimal;
		}
		bool AreEqual(object left, object right) {
			if(left == null || right == null) return left == null && right == null;
			if(ReferenceEquals(left, right)) return true;
			// Numbers of different types compare by value, so int 1 equals double 1.0 and long 1;
			// other types fall back to ObjectsEqual.
			if((IsNumeric(left) && IsNumeric(right)) || (left is string && right is string) || (left is DateTime && right is DateTime) || (left is TimeSpan && right is TimeSpan) || (left is bool && right is bool))
				return Compare(left, right) == 0;
			return ObjectsEqual(left, right);
		}
		/// <summary>
		/// Null sorts before everything. Integral pairs compare as long, mixed numbers as double,
		/// strings ordinally (so "B" sorts before "a") and same-typed IComparables by their own
		/// CompareTo. Anything else goes to Comparer.Default, which throws ArgumentException when
		/// neither side implements IComparable.
		/// </summary>
		public static int Compare(object left, object right) {
			if(left == null) return right == null ? 0 : -1;
			if(right == null) return 1;
			if(IsNumeric(left) && IsNumeric(right)) {
				if(IsIntegral(left) && IsIntegral(right))
					return Convert.ToInt64(left).CompareTo(Convert.ToInt64(right));
				return Convert.ToDouble(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(right, CultureInfo.InvariantCulture));
			}
			if(left is string && right is string) return string.CompareOrdinal((string)left, (string)right);
			if(left is IComparable && left.GetType() == right.GetType()) return ((IComparable)left).CompareTo(right);
			return Comparer.Default.Compare(left, right);
		}
		public object Visit(UnaryOperator theOperator) {
			object value = Process(theOperator.Operand);
			switch(theOperator.OperatorType) {
				// IsNull is the only unary operator that gives a bool for null input; the others
				// pass null through.
				case UnaryOperatorType.IsNull: return value == null;
				// Not of a non-bool value gives true, because ToBool reads it as false.
				case UnaryOperatorType.Not: return value == null ? null : (object)!ToBool(value);
				case UnaryOperatorType.Plus: return value;
				case UnaryOperatorType.Minus: return value == null ? null : (IsIntegral(value) ? (object)(-Convert.ToInt64(value)) : -Convert.ToDouble(value, CultureInfo.InvariantCulture));
				// Every other unary type is taken as a bitwise complement of a long.
				default: return value == null ? null : (object)~Convert.ToInt64(value);
			}
		}
		public object Visit(InOperator theOperator) {
			object left = Process(theOperator.LeftOperand);
			foreach(CriteriaOperator op in theOperator.Operands) {
				// Operands are evaluated one by one and the loop stops at the first match; a null
				// on the left matches only a null operand.
				if(AreEqual(left, Process(op))) return true;
			}
			return false;
		}
		public object Visit(GroupOperator theOperator) {
			bool and = theOperator.OperatorType == GroupOperatorType.And;
			foreach(CriteriaOperator op in theOperator.Operands) {
				// Null and non-bool results count as false. Evaluation stops early, an empty And
				// yields true and an empty Or yields false; any type other than And acts as Or.
				bool value = ToBool(Process(op));
				if(and && !value) return false;
				if(!and && value) return true;
			}
			return and;
		}
		public object Visit(OperandValue theOperand) {
			return theOperand.Value;
		}
		public object Visit(FunctionOperator theOperator) {
			// All arguments are evaluated up front, so Iif evaluates every branch before it picks
			// one.
			List<object> args = theOperator.Operands.Select(o => Process(o)).ToList();
			object a = args.Count > 0 ? args[0] : null;
			switch(theOperator.OperatorType) {
				case FunctionOperatorType.Iif:
					// Arguments pair as condition and value, the first true condition wins, and an
					// odd last argument is the else value, e.g. Iif(false, 1, true, 2, 3) gives 2
					// and Iif(false, 1, 3) gives 3.
					for(int i = 0; i + 1 < args.Count; i += 2)
						if(ToBool(args[i])) return args[i + 1];
					return args.Count % 2 == 1 ? args[args.Count - 1] : null;
				// With one argument IsNull tests for null; with two it returns the first argument,
				// or the second if the first is null.
				case FunctionOperatorType.IsNull: return args.Count == 1 ? (object)(a == null) : (a ?? args[1]);
				case FunctionOperatorType.IsNullOrEmpty: return a == null || a.ToString().Length == 0;
				// With no argument GetDate gives today's date; with one it cuts that value down to
				// its date.
				case FunctionOperatorType.GetDate: return args.Count == 0 ? DateTime.Today : (a == null ? null : (object)Convert.ToDateTime(a, CultureInfo.InvariantCulture).Date);
				case FunctionOperatorType.Concat: return string.Concat(args);
			}
			// The remaining functions return null when their first argument is null.
			if(a == null) return null;
			switch(theOperator.OperatorType) {
				case FunctionOperatorType.Trim: return a.ToString().Trim();
				case FunctionOperatorType.Len: return a.ToString().Length;
				case FunctionOperatorType.Upper: return a.ToString().ToUpperInvariant();
				case FunctionOperatorType.Lower: return a.ToString().ToLowerInvariant();
				case FunctionOperatorType.Substring:
					string s = a.ToString();
					int start = System.Convert.ToInt32(args[1]);
					// Start is zero-based and the length is optional; out-of-range values throw
					// from string.Substring.
					return args.Count > 2 ? s.Substring(start, System.Convert.ToInt32(args[2])) : s.Substring(start);
				// Contains, StartsWith and EndsWith compare ordinally, so case matters, and a null
				// search text gives false.
				case FunctionOperatorType.Contains: return args[1] != null && a.ToString().Contains(args[1].ToString());
				case FunctionOperatorType.StartsWith: return args[1] != null && a.ToString().StartsWith(args[1].ToString(), StringComparison.Ordinal);
				case FunctionOperatorType.EndsWith: return args[1] != null && a.ToString().EndsWith(args[1].ToString(), StringComparison.Ordinal);
				case FunctionOperatorType.Abs: return Math.Abs(Convert.ToDouble(a, CultureInfo.InvariantCulture));
				// Abs and Round return double. Round defaults to zero decimals and rounds halves
				// to even, so Round(2.5) gives 2.
				case FunctionOperatorType.Round: return Math.Round(Convert.ToDouble(a, CultureInfo.InvariantCulture), args.Count > 1 ? System.Convert.ToInt32(args[1]) : 0);
			}
			// Any function type not handled above throws.
			throw new NotSupportedException("Function " + theOperator.OperatorType);
		}
	}
}
