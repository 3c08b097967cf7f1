/*
 * XPQuery<T> is both a LINQ queryable over a persistent class and its own query provider. Each
 * LINQ operator applied to it reaches CreateQuery, which builds a new XPQuery<S> sharing the
 * session and dictionary and hands it the call together with the previous query. Chained operators
 * are resolved innermost first. Set operators and casts that cannot stay in the query fall back to
 * in-memory LINQ through CallGeneric. Enumerating a query loads every result into a list first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Exceptions;
using System.Collections;
using DevExpress.Xpo.Exceptions;
using DevExpress.Xpo.Helpers;
using DevExpress.Data.Linq;
using DevExpress.Xpo.Logger;
using System.Diagnostics.CodeAnalysis;
using System.Reflection.Emit;
namespace DevExpress.Xpo {
	public class XPQuery<T> : XPQueryBase, IOrderedQueryable<T>, IQueryProvider {
		private static CriteriaOperator[] NullParams = new CriteriaOperator[1] { null };
		/// <summary>
		/// Passed to ParseExpression as the parameter criteria, so the single lambda parameter of a
		/// filter is mapped to ThisCriteria.
		/// </summary>
		private static CriteriaOperator[] ThisParams = new CriteriaOperator[1] { Parser.ThisCriteria };
		/// <summary>
		/// This is a static field of a generic class, so each closed XPQuery&lt;T&gt; keeps its own
		/// cache of CreateQuery delegates per element type; GetCreateQueryMethod locks it for
		/// concurrent use.
		/// </summary>
		private static Dictionary<Type, QueryProviderEx.CreateQueryHandler> createQueryMethods = new Dictionary<Type, QueryProviderEx.CreateQueryHandler>();
		public XPQuery(Session session) : base(session, typeof(T), false) { }
		public XPQuery(XPDictionary dictionary) : base(dictionary, typeof(T), false) { }
		public XPQuery(Session session, bool inTransaction) : base(session, typeof(T), inTransaction) { }
		public XPQuery(XPDictionary dictionary, bool inTransaction) : base(dictionary, typeof(T), inTransaction) { }
		/// <summary>
		/// These non-public constructors back Clone, InTransaction, WithCustomCriteria, Deserialize
		/// and the generic CreateQuery.
		/// </summary>
		XPQuery(XPQuery<T> baseQuery) : base(baseQuery) { }
		XPQuery(XPQuery<T> baseQuery, bool inTransaction) : base(baseQuery, inTransaction) { }
		XPQuery(XPQuery<T> baseQuery, CustomCriteriaCollection customCriteriaCollection) : base(baseQuery, customCriteriaCollection) { }
		XPQuery(Session session, XPDictionary dictionary) : base(session, dictionary) { }
		XPQuery(Session session, string data) : base(session, data) { }
		XPQuery(XPDictionary dictionary, string data) : base(dictionary, data) { }
		public static XPQuery<T> Deserialize(Session session, string data) {
			return new XPQuery<T>(session, data);
		}
		public static XPQuery<T> Deserialize(XPDictionary dictionary, string data) {
			return new XPQuery<T>(dictionary, data);
		}
		public CriteriaOperator TransformExpression(Expression<Func<T, bool>> expression) {
			return this.TransformExpression(expression, null);
		}
		public CriteriaOperator TransformExpression(Expression<Func<T, bool>> expression, CustomCriteriaCollection customCriteriaCollection) {
			return TransformExpression(this.Session, expression, customCriteriaCollection);
		}
		public static CriteriaOperator TransformExpression(Session session, Expression<Func<T, bool>> expression) {
			return TransformExpression(session, expression, null);
		}
		/// <summary>
		/// The expression is parsed against T's class info from the session's dictionary;
		/// customCriteriaCollection is null when a shorter overload is used.
		/// </summary>
		public static CriteriaOperator TransformExpression(Session session, Expression<Func<T, bool>> expression, CustomCriteriaCollection customCriteriaCollection) {
			return Parser.ParseExpression(session.Dictionary.GetClassInfo(typeof(T)), session.TypesManager, customCriteriaCollection, expression, ThisParams);
		}
		/// <summary>
		/// The element type is the first generic argument of the operator's return type. For
		/// example, Where returning IQueryable&lt;Person&gt; gives Person, and that type selects
		/// the cached generic delegate.
		/// </summary>
		IQueryable IQueryProvider.CreateQuery(Expression expression) {
			if(expression.NodeType != ExpressionType.Call) throw new NotSupportedException();
			MethodCallExpression me = (MethodCallExpression)expression;
			Type elementType = me.Method.ReturnType;
			if(elementType == null) throw new NotSupportedException();
			Type[] typeParams = elementType.GetGenericArguments();
			if(typeParams.Length == 0) throw new NotSupportedException();
			return GetCreateQueryMethod(typeParams[0]).Invoke(this, expression);
		}
		/// <summary>
		/// The delegate for each type is built once by reflection over QueryProviderEx.CreateQuery;
		/// later calls for the same type reuse it.
		/// </summary>
		private static QueryProviderEx.CreateQueryHandler GetCreateQueryMethod(Type type) {
			QueryProviderEx.CreateQueryHandler ch;
			lock(createQueryMethods) {
				if(!createQueryMethods.TryGetValue(type, out ch)) {
					MethodInfo mi = typeof(QueryProviderEx).GetMethod("CreateQuery").MakeGenericMethod(type);
					ch = (QueryProviderEx.CreateQueryHandler)Delegate.CreateDelegate(typeof(QueryProviderEx.CreateQueryHandler), mi);
					createQueryMethods[type] = ch;
				}
			}
			return ch;
		}
		IQueryable<S> IQueryProvider.CreateQuery<S>(Expression expression) {
			// The new query only shares the session and dictionary; CreateQuery then applies the
			// operator to it.
			XPQuery<S> s = new XPQuery<S>(this.Session, Dictionary);
			return (IQueryable<S>)CreateQuery(expression, s);
		}
		private object CreateQuery(Expression expression, XPQueryBase col) {
			if(expression.NodeType != ExpressionType.Call) throw new NotSupportedException();
			MethodCallExpression mce = (MethodCallExpression)expression;
			if(((mce.Method.DeclaringType != typeof(System.Linq.Queryable)) && 
				(mce.Method.DeclaringType != typeof(System.Linq.Enumerable)))) throw new NotSupportedException();
			// For a chain such as q.Where(a).OrderBy(b), the inner Where call is built first. Its
			// query is substituted as a constant source, and the outer call is re-dispatched to
			// that query's provider.
			if(mce.Arguments[0].NodeType == ExpressionType.Call) {
				IQueryable qr = ((IQueryProvider)this).CreateQuery(mce.Arguments[0]);
				List<Expression> ml = new List<Expression>(mce.Arguments);
				ml[0] = System.Linq.Expressions.Expression.Constant(qr, qr.GetType());
				return qr.Provider.CreateQuery(System.Linq.Expressions.Expression.Call(mce.Method, ml.ToArray()));
			}
			// Otherwise the source must be a constant holding a query; prevCol accepts any
			// XPQueryBase, while xpQ is set only for an XPQuery<T>.
			ConstantExpression ce = mce.Arguments[0] as ConstantExpression;
			if(ce == null) throw new ArgumentException();
			XPQueryBase prevCol = ce.Value as XPQueryBase;
			XPQuery<T> xpQ = ce.Value as XPQuery<T>;
			switch(mce.Method.Name) {
				case "Union":
				case "Intersect":
					if(xpQ == null) throw new ArgumentException();
					Type argType = mce.Method.GetGenericArguments()[0];
					XPQuery<T> otherQuery = ((ConstantExpression)mce.Arguments[1]).Value as XPQuery<T>;
					XPClassInfo argClassInfo = Dictionary.QueryClassInfo(argType);
					// The operation stays in the query only when both sides are XPQuery<T> over
					// the same known persistent type and both report CanIntersect; every other
					// case falls back to CallGeneric.
					if((otherQuery != null) && (argType == typeof(T)) && (argClassInfo != null) && xpQ.CanIntersect() && otherQuery.CanIntersect()) {
						break;
					}
					return xpQ.CallGeneric(mce);
				// Except and Concat are never kept in the query; with an XPQuery<T> source they
				// always run through CallGeneric.
				case "Except":
				case "Concat":
					if(xpQ != null) return xpQ.CallGeneric(mce);
					throw new ArgumentException();
				case "Cast":
					if(xpQ != null) {
						Type sourceType = mce.Method.GetGenericArguments()[0];
						XPClassInfo classInfo = Dictionary.QueryClassInfo(sourceType);
						// The cast stays in the query when the queried class is assignable to the
						// target class; otherwise it is done in memory.
						if((classInfo != null) && xpQ.ObjectClassInfo.IsAssignableTo(classInfo)) {
							break;
						}
						return xpQ.CallGeneric(mce);
					}
					throw new ArgumentException();
				default:
					break;
			}
			// Every case that broke out of the switch, including all other operators, reaches
			// here.
			col.Call(mce, prevCol);
			return col;
		}
		/// <summary>
		/// CallGeneric wraps this query as an IQueryable&lt;T&gt; built by AsQueryable, puts that
		/// in place of the original source, and lets that provider run the operator over the loaded
		/// objects.
		/// </summary>
		private object CallGeneric(MethodCallExpression e) {
			IQueryable qr = System.Linq.Queryable.AsQueryable<T>(new EnumerableWrapper<T>(this));
			List<Expression> ml = new List<Expression>(e.Arguments);
			ml[0] = System.Linq.Expressions.Expression.Constant(qr, qr.GetType());
			return qr.Provider.CreateQuery(System.Linq.Expressions.Expression.Call(e.Method, ml.ToArray()));
		}
		object IQueryProvider.Execute(Expression expression) {
			return Execute(expression);
		}
		/// <summary>
		/// A null result becomes default(S), because unboxing null into a value type S would throw.
		/// </summary>
		S IQueryProvider.Execute<S>(Expression expression) {
			object result = Execute(expression);
			return result != null ? (S)result : default(S);
		}
		Type IQueryable.ElementType { 
			get { return typeof(T); } 
		}
		/// <summary>
		/// The root expression is this query as a constant, which is why CreateQuery expects a
		/// ConstantExpression as the source of the first call.
		/// </summary>
		Expression IQueryable.Expression { 
			get { return System.Linq.Expressions.Expression.Constant(this); } 
		}
		IQueryProvider IQueryable.Provider { 
			get { return this; } 
		}
		IEnumerator<T> IEnumerable<T>.GetEnumerator() {
			return GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
		/// <summary>
		/// All results from Enumerate are copied into a list sized to their count before the
		/// enumerator is returned.
		/// </summary>
		IEnumerator<T> GetEnumerator() {
			ICollection ss = Enumerate(typeof(T));
			List<T> list = new List<T>(ss.Count);
			foreach(T t in ss) {
				list.Add(t);
			}
			return list.GetEnumerator();
		}
		/// <summary>
		/// The base class's clone is routed to the typed Clone, so a copy keeps its
		/// XPQuery&lt;T&gt; type.
		/// </summary>
		protected override object CloneCore() {
			return Clone();
		}
		public new XPQuery<T> Clone() {
			return new XPQuery<T>(this);
		}
		public new XPQuery<T> InTransaction() {
			return new XPQuery<T>(this, true);
		}
		public new XPQuery<T> WithCustomCriteria(CustomCriteriaCollection customCriteriaCollection) {
			return new XPQuery<T>(this, customCriteriaCollection);
		}
		/// <summary>
		/// A single custom criteria is wrapped in a new one-item collection; null is rejected here.
		/// </summary>
		public new XPQuery<T> WithCustomCriteria(ICustomCriteriaOperatorQueryable customCriteria) {
			if(customCriteria == null) {
				throw new ArgumentNullException();
			}
			CustomCriteriaCollection customCriteriaCollection = new CustomCriteriaCollection();
			customCriteriaCollection.Add(customCriteria);
			return WithCustomCriteria(customCriteriaCollection);
		}
	}
}
