/*
 * Turns LINQ queries over persistent classes into a class plus a criteria, and runs whatever
 * cannot be turned that way in memory. Parser walks a lambda expression tree and builds the
 * matching criteria tree; subexpressions that contain no lambda parameter are evaluated once and
 * become constant values. XPQueryBase records each LINQ call: a Where whose predicate Parser
 * accepts is merged into the criteria, while any other call, and every call after it, is stored
 * and later replayed by LINQ to Objects over the objects the session loads. Single-result
 * operators such as Count or First also push their predicate into the criteria when no call is
 * stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Data.Linq {
	/// <summary>
	/// A named translation hook: a LINQ method call whose method name equals Name is turned into
	/// the criteria that GetCriteria builds from the translated arguments.
	/// </summary>
	public interface ICustomCriteriaOperatorQueryable {
		string Name { get; }
		CriteriaOperator GetCriteria(params CriteriaOperator[] operands);
	}
	public class CustomCriteriaCollection : List<ICustomCriteriaOperatorQueryable> {
		/// <summary>
		/// The first entry with that name wins; the result is null when none matches.
		/// </summary>
		public ICustomCriteriaOperatorQueryable GetItem(string name) { return this.FirstOrDefault(c => c.Name == name); }
	}
}

namespace DevExpress.Xpo.Helpers {
	/// <summary>
	/// Exposes an untyped sequence as IEnumerable&lt;T&gt;, casting each element lazily on every
	/// enumeration, so an element of another type throws only when it is reached.
	/// </summary>
	public class EnumerableWrapper<T> : IEnumerable<T> {
		readonly IEnumerable source;
		public EnumerableWrapper(IEnumerable source) { this.source = source; }
		public IEnumerator<T> GetEnumerator() { return source.Cast<T>().GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}

namespace DevExpress.Xpo {
	public static class QueryProviderEx {
		public delegate IQueryable CreateQueryHandler(IQueryProvider provider, Expression expression);
		public static IQueryable CreateQuery<T>(IQueryProvider provider, Expression expression) {
			return provider.CreateQuery<T>(expression);
		}
	}

	// Translates LINQ lambdas over persistent objects into criteria.
	public class Parser {
		/// <summary>
		/// Stands for the lambda parameter itself; TranslateMember drops it, so x.Name under this
		/// mapping gives [Name].
		/// </summary>
		public static readonly CriteriaOperator ThisCriteria = new OperandProperty("This");
		/// <summary>
		/// Maps each lambda parameter in scope to the criteria that replaces it.
		/// </summary>
		readonly Dictionary<ParameterExpression, CriteriaOperator> parameters = new Dictionary<ParameterExpression, CriteriaOperator>();
		readonly CustomCriteriaCollection customCriteria;
		Parser(CustomCriteriaCollection customCriteria) { this.customCriteria = customCriteria; }
		/// <summary>
		/// Parameter i maps to maps[i], so maps needs at least as many entries as the lambda has
		/// parameters. Untranslatable parts surface as NotSupportedException.
		/// </summary>
		public static CriteriaOperator ParseExpression(XPClassInfo classInfo, object typesManager, CustomCriteriaCollection customCriteriaCollection, LambdaExpression expression, CriteriaOperator[] maps) {
			Parser parser = new Parser(customCriteriaCollection);
			for(int i = 0; i < expression.Parameters.Count; i++) parser.parameters[expression.Parameters[i]] = maps[i];
			return parser.Translate(expression.Body);
		}
		/// <summary>
		/// Detects whether any ParameterExpression occurs in a subtree, which decides between
		/// translating it and evaluating it.
		/// </summary>
		class ParameterFinder : ExpressionVisitor {
			public bool Found;
			protected override Expression VisitParameter(ParameterExpression node) { Found = true; return node; }
		}
		static bool UsesParameters(Expression e) {
			ParameterFinder f = new ParameterFinder();
			f.Visit(e);
			return f.Found;
		}
		/// <summary>
		/// Only these node types become a BinaryOperator; AndAlso and OrElse are handled as groups
		/// further down in Translate.
		/// </summary>
		static readonly Dictionary<ExpressionType, BinaryOperatorType> binaries = new Dictionary<ExpressionType, BinaryOperatorType> {
			{ ExpressionType.Equal, BinaryOperatorType.Equal }, { ExpressionType.NotEqual, BinaryOperatorType.NotEqual },
			{ ExpressionType.GreaterThan, BinaryOperatorType.Greater }, { ExpressionType.GreaterThanOrEqual, BinaryOperatorType.GreaterOrEqual },
			{ ExpressionType.LessThan, BinaryOperatorType.Less }, { ExpressionType.LessThanOrEqual, BinaryOperatorType.LessOrEqual },
			{ ExpressionType.Add, BinaryOperatorType.Plus }, { ExpressionType.Subtract, BinaryOperatorType.Minus },
			{ ExpressionType.Multiply, BinaryOperatorType.Multiply }, { ExpressionType.Divide, BinaryOperatorType.Divide }, { ExpressionType.Modulo, BinaryOperatorType.Modulo },
		};
		CriteriaOperator Translate(Expression e) {
			// A subtree with no lambda parameter, such as a captured variable or a method call on
			// constants, is compiled and run here once. So x => x.Age > limit with limit 18 yields
			// [Age] > 18, with the value fixed at translation time.
			if(!UsesParameters(e)) return new OperandValue(Expression.Lambda(e).Compile().DynamicInvoke());
			BinaryOperatorType binaryType;
			BinaryExpression binary = e as BinaryExpression;
			// Checked before the switch, so comparisons and arithmetic map straight through the
			// table.
			if(binary != null && binaries.TryGetValue(e.NodeType, out binaryType))
				return new BinaryOperator(Translate(binary.Left), Translate(binary.Right), binaryType);
			switch(e.NodeType) {
				case ExpressionType.Parameter:
					// The parameter must have been registered by ParseExpression or by an
					// enclosing Any or Count; an unregistered one makes the dictionary lookup
					// throw KeyNotFoundException.
					return parameters[(ParameterExpression)e];
				case ExpressionType.AndAlso:
					// Combine flattens nested Ands, so a && b && c becomes one group of three.
					return GroupOperator.Combine(GroupOperatorType.And, Translate(binary.Left), Translate(binary.Right));
				case ExpressionType.OrElse:
					return GroupOperator.Combine(GroupOperatorType.Or, Translate(binary.Left), Translate(binary.Right));
				case ExpressionType.Not:
					return new UnaryOperator(UnaryOperatorType.Not, Translate(((UnaryExpression)e).Operand));
				case ExpressionType.Negate:
					return new UnaryOperator(UnaryOperatorType.Minus, Translate(((UnaryExpression)e).Operand));
				// Casts and quoted lambdas carry no meaning for criteria, so (int?)x.Age
				// translates as [Age].
				case ExpressionType.Convert:
				case ExpressionType.ConvertChecked:
				case ExpressionType.Quote:
					return Translate(((UnaryExpression)e).Operand);
				case ExpressionType.Conditional:
					ConditionalExpression c = (ConditionalExpression)e;
					// A ternary becomes Iif(test, ifTrue, ifFalse).
					return new FunctionOperator(FunctionOperatorType.Iif, Translate(c.Test), Translate(c.IfTrue), Translate(c.IfFalse));
				case ExpressionType.MemberAccess:
					return TranslateMember((MemberExpression)e);
				case ExpressionType.Call:
					return TranslateCall((MethodCallExpression)e);
				case ExpressionType.Lambda:
					return Translate(((LambdaExpression)e).Body);
			}
			throw new NotSupportedException("The expression " + e + " can't be translated into criteria.");
		}
		/// <summary>
		/// Builds dotted property paths: x.Customer.Name gives [Customer] and then [Customer.Name].
		/// A few members map to functions instead, and any other member on an operand that is not a
		/// property throws.
		/// </summary>
		CriteriaOperator TranslateMember(MemberExpression m) {
			CriteriaOperator inner = Translate(m.Expression);
			Type declaring = m.Member.DeclaringType;
			if(declaring == typeof(string) && m.Member.Name == "Length") return new FunctionOperator(FunctionOperatorType.Len, inner);
			if(Nullable.GetUnderlyingType(declaring) != null) {
				if(m.Member.Name == "Value") return inner;
				// x.BirthDate.HasValue becomes Not [BirthDate] Is Null, while .Value is simply
				// dropped.
				if(m.Member.Name == "HasValue") return new UnaryOperator(UnaryOperatorType.Not, new UnaryOperator(UnaryOperatorType.IsNull, inner));
			}
			OperandProperty property = inner as OperandProperty;
			if(ReferenceEquals(property, null)) throw new NotSupportedException("The member " + m + " can't be translated into criteria.");
			return new OperandProperty(property.PropertyName == "This" ? m.Member.Name : property.PropertyName + "." + m.Member.Name);
		}
		/// <summary>
		/// Tries string methods first, then Any or Count over a collection property, then the
		/// custom criteria by method name, and throws when none of them applies.
		/// </summary>
		CriteriaOperator TranslateCall(MethodCallExpression call) {
			MethodInfo method = call.Method;
			string name = method.Name;
			if(method.DeclaringType == typeof(string)) {
				if(method.IsStatic && name == "IsNullOrEmpty") return new FunctionOperator(FunctionOperatorType.IsNullOrEmpty, Translate(call.Arguments[0]));
				// Static string methods other than IsNullOrEmpty have no target; instance methods
				// translate their receiver.
				CriteriaOperator target = method.IsStatic ? null : Translate(call.Object);
				switch(name) {
					case "ToLower":
					case "ToLowerInvariant": return new FunctionOperator(FunctionOperatorType.Lower, target);
					case "ToUpper":
					case "ToUpperInvariant": return new FunctionOperator(FunctionOperatorType.Upper, target);
					case "Trim": return new FunctionOperator(FunctionOperatorType.Trim, target);
					case "StartsWith": return new FunctionOperator(FunctionOperatorType.StartsWith, target, Translate(call.Arguments[0]));
					case "EndsWith": return new FunctionOperator(FunctionOperatorType.EndsWith, target, Translate(call.Arguments[0]));
					case "Contains": return new FunctionOperator(FunctionOperatorType.Contains, target, Translate(call.Arguments[0]));
				}
			}
			// Enumerable.Any and Count over a collection property become an aggregate over that
			// collection, with the lambda, if one is given, as its condition.
			if(method.DeclaringType == typeof(Enumerable) && (name == "Any" || name == "Count")) {
				OperandProperty collection = Translate(call.Arguments[0]) as OperandProperty;
				if(!ReferenceEquals(collection, null)) {
					CriteriaOperator condition = null;
					if(call.Arguments.Count > 1) {
						LambdaExpression lambda = (LambdaExpression)call.Arguments[1];
						Parser inner = new Parser(customCriteria);
						// Inside the nested condition, [This] refers to the collection element, so
						// outer parameters are rewritten with the ^ prefix. Example: x =>
						// x.Orders.Any(o => o.Total > x.Limit) gives [Orders][[Total] >
						// [^.Limit]].Exists().
						foreach(KeyValuePair<ParameterExpression, CriteriaOperator> outer in parameters) {
							OperandProperty outerProperty = outer.Value as OperandProperty;
							// Only outer parameters mapped to a property are carried into the
							// nested parser.
							if(!ReferenceEquals(outerProperty, null)) inner.parameters[outer.Key] = new OperandProperty(outerProperty.PropertyName == "This" ? "^" : "^." + outerProperty.PropertyName);
						}
						inner.parameters[lambda.Parameters[0]] = ThisCriteria;
						condition = inner.Translate(lambda.Body);
					}
					return new AggregateOperand(collection, null, name == "Any" ? Aggregate.Exists : Aggregate.Count, condition);
				}
			}
			ICustomCriteriaOperatorQueryable custom = customCriteria == null ? null : customCriteria.GetItem(name);
			if(custom != null) {
				// For an instance method, the receiver becomes the first operand, followed by the
				// arguments.
				IEnumerable<Expression> args = method.IsStatic ? call.Arguments : new[] { call.Object }.Concat(call.Arguments);
				return custom.GetCriteria(args.Select(a => Translate(a)).ToArray());
			}
			throw new NotSupportedException("The method " + method + " can't be translated into criteria.");
		}
	}

	// The state of an XPQuery: class, criteria, transaction mode, and the LINQ calls run on the loaded objects.
	public abstract class XPQueryBase {
		/// <summary>
		/// Null when the query was built from a dictionary alone.
		/// </summary>
		readonly Session session;
		readonly XPDictionary dictionary;
		XPClassInfo objectClassInfo;
		bool inTransaction;
		/// <summary>
		/// Accumulates translated Where predicates joined with And; null while there are none.
		/// </summary>
		CriteriaOperator criteria;
		/// <summary>
		/// LINQ calls not merged into criteria, kept in order. Once any call is stored,
		/// TryTranslate refuses later predicates, since those apply after the stored calls.
		/// </summary>
		List<MethodCallExpression> calls = new List<MethodCallExpression>();
		CustomCriteriaCollection customCriteriaCollection;
		/// <summary>
		/// The class is resolved from the session's dictionary.
		/// </summary>
		protected XPQueryBase(Session session, Type type, bool inTransaction) : this(session, session.Dictionary) {
			objectClassInfo = dictionary.GetClassInfo(type);
			this.inTransaction = inTransaction;
		}
		/// <summary>
		/// No session is kept, so Session returns null for such a query.
		/// </summary>
		protected XPQueryBase(XPDictionary dictionary, Type type, bool inTransaction) : this(null, dictionary) {
			objectClassInfo = dictionary.GetClassInfo(type);
			this.inTransaction = inTransaction;
		}
		protected XPQueryBase(Session session, XPDictionary dictionary) {
			this.session = session;
			this.dictionary = dictionary;
		}
		/// <summary>
		/// Takes over the other query's state, including its own list of pending calls.
		/// </summary>
		protected XPQueryBase(XPQueryBase baseQuery) : this(baseQuery.session, baseQuery.dictionary) {
			CopyFrom(baseQuery);
		}
		protected XPQueryBase(XPQueryBase baseQuery, bool inTransaction) : this(baseQuery) {
			this.inTransaction = inTransaction;
		}
		protected XPQueryBase(XPQueryBase baseQuery, CustomCriteriaCollection customCriteriaCollection) : this(baseQuery) {
			this.customCriteriaCollection = customCriteriaCollection;
		}
		// data: the class name and the criteria, on two lines.
		protected XPQueryBase(Session session, string data) : this(session, session.Dictionary) {
			Read(data);
		}
		protected XPQueryBase(XPDictionary dictionary, string data) : this(null, dictionary) {
			Read(data);
		}
		/// <summary>
		/// Splits at the first newline only, so the criteria text may itself contain newlines.
		/// Example: "Customer\n[Age] &gt; 18" looks up the class name Customer and parses [Age]
		/// &gt; 18, while text with no newline passes null to Parse.
		/// </summary>
		void Read(string data) {
			string[] parts = data.Split(new[] { '\n' }, 2);
			objectClassInfo = dictionary.GetClassInfo(null, parts[0].Trim());
			criteria = CriteriaOperator.Parse(parts.Length > 1 ? parts[1] : null);
		}
		/// <summary>
		/// The calls list is copied, so calls added here later do not appear in the other query.
		/// </summary>
		void CopyFrom(XPQueryBase other) {
			objectClassInfo = other.objectClassInfo;
			inTransaction = other.inTransaction;
			criteria = other.criteria;
			calls = new List<MethodCallExpression>(other.calls);
			customCriteriaCollection = other.customCriteriaCollection;
		}
		public Session Session { get { return session; } }
		public XPDictionary Dictionary { get { return dictionary; } }
		public XPClassInfo ObjectClassInfo { get { return objectClassInfo; } }
		public CriteriaOperator Criteria { get { return criteria; } }
		/// <summary>
		/// Execute uses the returned query as a separate source and then overwrites its criteria.
		/// </summary>
		protected abstract object CloneCore();
		/// <summary>
		/// True only while the query is just a class and a criteria, with nothing to run in memory.
		/// </summary>
		internal bool CanIntersect() { return calls.Count == 0; }
		/// <summary>
		/// Returns null instead of throwing when the argument is not a one-parameter lambda, when
		/// calls are already stored, or when Parser cannot translate it, so callers fall back to
		/// running the call in memory.
		/// </summary>
		CriteriaOperator TryTranslate(Expression argument) {
			UnaryExpression quote = argument as UnaryExpression;
			LambdaExpression lambda = (quote != null ? quote.Operand : argument) as LambdaExpression;
			if(lambda == null || lambda.Parameters.Count != 1 || calls.Count > 0) return null;
			try {
				return Parser.ParseExpression(objectClassInfo, null, customCriteriaCollection, lambda, new[] { Parser.ThisCriteria });
			}
			catch(NotSupportedException) {
				return null;
			}
		}
		// Adds a LINQ call to this query, which starts as a copy of the previous one.
		internal void Call(MethodCallExpression call, XPQueryBase previous) {
			// Copying first makes this query the previous one extended by the call; the previous
			// query keeps its state.
			if(previous != null && !ReferenceEquals(previous, this)) CopyFrom(previous);
			// Only the two-argument Where is considered; the indexed overload's lambda has two
			// parameters and is rejected by TryTranslate.
			if(call.Method.Name == "Where" && call.Arguments.Count == 2) {
				CriteriaOperator condition = TryTranslate(call.Arguments[1]);
				if(!ReferenceEquals(condition, null)) {
					// Example: criteria [Active] = True and predicate x.Age > 18 combine to
					// ([Active] = True And [Age] > 18).
					criteria = GroupOperator.Combine(GroupOperatorType.And, criteria, condition);
					return;
				}
			}
			calls.Add(call);
		}
		/// <summary>
		/// Loads the objects with the class and criteria and puts them in a List of the element
		/// type that the first stored call expects. It then rebuilds each stored call with its
		/// source replaced by the current result and runs it through LINQ to Objects, in order.
		/// </summary>
		IQueryable Run() {
			ICollection objects = session.GetObjects(objectClassInfo, criteria, inTransaction);
			// With no stored calls, the element type is the persistent class itself.
			Type elementType = calls.Count > 0 ? GetElementType(calls[0].Arguments[0].Type) : objectClassInfo.ClassType;
			IQueryable current = Typed(objects, elementType);
			foreach(MethodCallExpression call in calls) {
				List<Expression> args = new List<Expression>(call.Arguments);
				// The constant is typed as IQueryable of that call's source element type, so
				// Expression.Call accepts it for the generic method.
				args[0] = Expression.Constant(current, typeof(IQueryable<>).MakeGenericType(GetElementType(call.Arguments[0].Type)));
				current = current.Provider.CreateQuery(Expression.Call(call.Method, args));
			}
			return current;
		}
		/// <summary>
		/// Finds T for a sequence type: the type itself when it is IEnumerable&lt;T&gt;, otherwise
		/// its first implemented IEnumerable&lt;T&gt;. A type with none makes First throw.
		/// </summary>
		static Type GetElementType(Type sequenceType) {
			Type enumerable = sequenceType.IsGenericType && sequenceType.GetGenericTypeDefinition() == typeof(IEnumerable<>) ? sequenceType : sequenceType.GetInterfaces().First(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
			return enumerable.GetGenericArguments()[0];
		}
		static IQueryable Typed(IEnumerable items, Type elementType) {
			// A List of the exact element type makes AsQueryable produce an IQueryable of that
			// element type rather than of object.
			IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
			foreach(object o in items) list.Add(o);
			return Queryable.AsQueryable(list);
		}
		protected ICollection Enumerate(Type type) {
			ArrayList result = new ArrayList();
			foreach(object o in Run()) result.Add(o);
			return result;
		}
		/// <summary>
		/// Result operators whose two-argument form takes a predicate that can be moved into the
		/// criteria.
		/// </summary>
		static readonly string[] translatableResults = { "Any", "Count", "LongCount", "First", "FirstOrDefault", "Single", "SingleOrDefault", "Last", "LastOrDefault" };
		// Runs a LINQ call that returns one value (Count, Any, FirstOrDefault...); its predicate becomes criteria when it can.
		protected object Execute(Expression expression) {
			// The expression must be a method call whose first argument is the query source.
			MethodCallExpression call = (MethodCallExpression)expression;
			XPQueryBase source = this;
			if(call.Arguments.Count == 2 && translatableResults.Contains(call.Method.Name)) {
				CriteriaOperator condition = TryTranslate(call.Arguments[1]);
				if(!ReferenceEquals(condition, null)) {
					// The predicate goes into a separate query, so this query's own criteria stay
					// as they were.
					source = (XPQueryBase)CloneCore();
					source.criteria = GroupOperator.Combine(GroupOperatorType.And, criteria, condition);
					// Picks the Queryable overload with the same name and only the source
					// parameter, keeping the generic arguments. For example, Count(source,
					// predicate) becomes Count(source) over the already filtered objects.
					MethodInfo single = typeof(Queryable).GetMethods().First(m => m.Name == call.Method.Name && m.GetParameters().Length == 1).MakeGenericMethod(call.Method.GetGenericArguments());
					call = Expression.Call(single, call.Arguments[0]);
				}
			}
			// Without a translated predicate, the call runs unchanged over the loaded and replayed
			// data.
			IQueryable data = source.Run();
			List<Expression> args = new List<Expression>(call.Arguments);
			// The source argument is replaced by the in-memory result, so the provider executes
			// against it.
			args[0] = Expression.Constant(data, typeof(IQueryable<>).MakeGenericType(data.ElementType));
			return data.Provider.Execute(Expression.Call(call.Method, args));
		}
	}
}
