// Part of the DevExpress XPO stand-in (written from this repo's callers): LINQ over the persistent objects of a class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace DevExpress.Xpo
{
    /// <summary>
    /// A LINQ source of the objects of T in a session. The query runs as LINQ to objects over the
    /// table's live rows; member access along references is null-safe (a missing reference gives the
    /// default value instead of an exception), the way a join in SQL gives no match.
    /// </summary>
    public class XPQuery<T> : IOrderedQueryable<T>
    {
        public XPQuery(Session session) : this(session, null) { }
        internal XPQuery(Session session, Expression expression)
        {
            Session = session ?? Session.DefaultSession;
            Expression = expression ?? Expression.Constant(this);
            Provider = new XPQueryProvider(Session);
        }

        public Session Session { get; }
        public Type ElementType => typeof(T);
        public Expression Expression { get; }
        public IQueryProvider Provider { get; }
        public IEnumerator<T> GetEnumerator() => Provider.Execute<IEnumerable<T>>(Expression).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal sealed class XPQueryProvider : IQueryProvider
    {
        readonly Session session;
        public XPQueryProvider(Session session) { this.session = session; }

        public IQueryable<TElement> CreateQuery<TElement>(Expression expression) => new XPQuery<TElement>(session, expression);
        public IQueryable CreateQuery(Expression expression)
        {
            var element = expression.Type.GetInterfaces().Concat(new[] { expression.Type })
                .First(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IQueryable<>)).GetGenericArguments()[0];
            return (IQueryable)Activator.CreateInstance(typeof(XPQuery<>).MakeGenericType(element),
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { session, expression }, null);
        }

        public TResult Execute<TResult>(Expression expression) => (TResult)Execute(expression);
        /// <summary>
        /// Each run loads every object of each queried class, with no criteria passed to the
        /// session, then filters in memory by compiling and invoking the rewritten expression;
        /// DevExpress turns the query into criteria that the database runs.
        /// </summary>
        public object Execute(Expression expression)
        {
            var rewritten = new Rewriter(session).Visit(expression);
            return Expression.Lambda(rewritten).Compile().DynamicInvoke();
        }

        static bool SameObject(object a, object b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (!(a is PersistentBase pa) || !(b is PersistentBase pb)) return Equals(a, b);
            if (!a.GetType().IsAssignableFrom(b.GetType()) && !b.GetType().IsAssignableFrom(a.GetType())) return false;
            return Equals(pa.Session.GetKeyValue(a), pb.Session.GetKeyValue(b));
        }

        static bool ContainsObject(IEnumerable source, object value)
        {
            if (source == null) return false;
            foreach (object item in source)
                if (SameObject(item, value)) return true;
            return false;
        }

        /// <summary>Puts the loaded objects in place of each XPQuery source and makes member access null-safe.</summary>
        sealed class Rewriter : ExpressionVisitor
        {
            readonly Session session;
            public Rewriter(Session session) { this.session = session; }

            protected override Expression VisitConstant(ConstantExpression node)
            {
                var t = node.Value?.GetType();
                if (t != null && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(XPQuery<>) && ((IQueryable)node.Value).Expression == node)
                {
                    var element = t.GetGenericArguments()[0];
                    var s = (Session)t.GetProperty("Session").GetValue(node.Value);
                    var objects = s.Select(s.GetClassInfo(element), null);
                    var typed = typeof(Enumerable).GetMethod("Cast").MakeGenericMethod(element).Invoke(null, new object[] { objects });
                    var list = typeof(Enumerable).GetMethod("ToList").MakeGenericMethod(element).Invoke(null, new[] { typed });
                    var queryable = typeof(Queryable).GetMethods().First(m => m.Name == "AsQueryable" && m.IsGenericMethod).MakeGenericMethod(element).Invoke(null, new[] { list });
                    return Expression.Constant(queryable, typeof(IQueryable<>).MakeGenericType(element));
                }
                return base.VisitConstant(node);
            }

            protected override Expression VisitMember(MemberExpression node)
            {
                var inner = Visit(node.Expression);
                var rebuilt = node.Update(inner);
                if (inner == null || inner.Type.IsValueType || inner is ParameterExpression || inner is ConstantExpression) return rebuilt;
                return Expression.Condition(Expression.Equal(inner, Expression.Constant(null, inner.Type)), Expression.Default(node.Type), rebuilt);
            }

            static bool IsPersistent(Type type) => typeof(PersistentBase).IsAssignableFrom(type);

            // The database compares persistent objects by their keys (SQL on the key columns), so an
            // object loaded by another session is the same object: == and Contains compare keys here too.
            protected override Expression VisitBinary(BinaryExpression node)
            {
                if ((node.NodeType == ExpressionType.Equal || node.NodeType == ExpressionType.NotEqual) && node.Method == null
                    && IsPersistent(node.Left.Type) && IsPersistent(node.Right.Type))
                {
                    Expression same = Expression.Call(typeof(XPQueryProvider).GetMethod(nameof(SameObject), System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic),
                        Expression.Convert(Visit(node.Left), typeof(object)), Expression.Convert(Visit(node.Right), typeof(object)));
                    return node.NodeType == ExpressionType.Equal ? same : Expression.Not(same);
                }
                return base.VisitBinary(node);
            }

            protected override Expression VisitMethodCall(MethodCallExpression node)
            {
                if (node.Method.Name == "Contains" && node.Type == typeof(bool))
                {
                    Expression source = node.Object != null && node.Arguments.Count == 1 ? node.Object : node.Object == null && node.Arguments.Count == 2 ? node.Arguments[0] : null;
                    Expression value = node.Arguments[node.Arguments.Count - 1];
                    if (source != null && IsPersistent(value.Type) && typeof(IEnumerable).IsAssignableFrom(source.Type))
                        return Expression.Call(typeof(XPQueryProvider).GetMethod(nameof(ContainsObject), System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic),
                            Expression.Convert(Visit(source), typeof(IEnumerable)), Expression.Convert(Visit(value), typeof(object)));
                }
                // SQL's MAX/MIN/AVG of no rows is NULL, read as the default value: Max(source, selector) runs as Max(source.Select(selector).DefaultIfEmpty())
                if (node.Method.DeclaringType == typeof(Queryable) && (node.Method.Name == "Max" || node.Method.Name == "Min" || node.Method.Name == "Average")
                    && node.Type.IsValueType && Nullable.GetUnderlyingType(node.Type) == null)
                {
                    var values = Visit(node.Arguments[0]);
                    var element = node.Method.GetParameters()[0].ParameterType.GetGenericArguments()[0];
                    if (node.Arguments.Count == 2)
                    {
                        var selector = Visit(node.Arguments[1]);
                        var result = ((LambdaExpression)((UnaryExpression)selector).Operand).ReturnType;
                        values = Expression.Call(typeof(Queryable), "Select", new[] { element, result }, values, selector);
                        element = result;
                    }
                    values = Expression.Call(typeof(Queryable), "DefaultIfEmpty", new[] { element }, values);
                    return Expression.Call(typeof(Queryable), node.Method.Name, node.Method.Name == "Average" ? null : new[] { element }, values);
                }
                var obj = Visit(node.Object);
                var args = Visit(node.Arguments);
                var rebuilt = node.Update(obj, args);
                if (obj == null || obj.Type.IsValueType || obj is ParameterExpression || obj is ConstantExpression || node.Type == typeof(void)) return rebuilt;
                return Expression.Condition(Expression.Equal(obj, Expression.Constant(null, obj.Type)), Expression.Default(node.Type), rebuilt);
            }
        }
    }

    /// <summary>The asynchronous forms the callers await (they run the query at once).</summary>
    public static class XPQueryExtensions
    {
        /// <summary>
        /// The cancellation token is ignored and the query runs before the task is returned, so a
        /// failing query throws at the call instead of through the task; DevExpress passes the
        /// token on and runs the query asynchronously.
        /// </summary>
        public static Task<List<T>> ToListAsync<T>(this IQueryable<T> source, CancellationToken cancellationToken = default(CancellationToken))
            => Task.FromResult(source.ToList());

        /// <summary>
        /// As in ToListAsync, the token is ignored and the result is found before the task is
        /// returned.
        /// </summary>
        public static Task<T> FirstOrDefaultAsync<T>(this IQueryable<T> source, CancellationToken cancellationToken = default(CancellationToken))
            => Task.FromResult(source.FirstOrDefault());

        public static Task<T> FirstOrDefaultAsync<T>(this IQueryable<T> source, Expression<Func<T, bool>> predicate, CancellationToken cancellationToken = default(CancellationToken))
            => Task.FromResult(source.FirstOrDefault(predicate));
    }
}
