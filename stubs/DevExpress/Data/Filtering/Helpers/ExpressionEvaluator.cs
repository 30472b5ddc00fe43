// Stand-in for DevExpress.Data.Filtering.Helpers (criteria evaluation on objects in memory), written from this repo's callers.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.Data.Filtering.Helpers {

    /// <summary>How the evaluator reads the objects it evaluates criteria on.</summary>
    public abstract class EvaluatorContextDescriptor {
        /// <summary>The value of one member (a single name, no path) of <paramref name="source"/>, which is not null.</summary>
        public abstract object GetPropertyValue(object source, string memberName);

        /// <summary>The elements of a collection member, or null when there is none.</summary>
        public virtual IEnumerable GetCollection(object source, string memberName) {
            var value = GetPropertyValue(source, memberName);
            return value is string ? null : value as IEnumerable;
        }

        /// <summary>
        /// What an object stands for when it is compared with a plain value (number, string, Guid...):
        /// a persistent object gives its key. Anything else is returned unchanged.
        /// </summary>
        public virtual object GetKeyValue(object value) {
            return value;
        }
    }

    /// <summary>Reads members by reflection: a public property, else a public field; the exact name first, then ignoring case.</summary>
    public class EvaluatorContextDescriptorDefault : EvaluatorContextDescriptor {
        public static readonly EvaluatorContextDescriptorDefault Instance = new EvaluatorContextDescriptorDefault();

        static readonly ConcurrentDictionary<Tuple<Type, string>, Func<object, object>> readers =
            new ConcurrentDictionary<Tuple<Type, string>, Func<object, object>>();

        public override object GetPropertyValue(object source, string memberName) {
            var reader = readers.GetOrAdd(Tuple.Create(source.GetType(), memberName), key => FindReader(key.Item1, key.Item2));
            if(reader == null) throw new InvalidOperationException("Member '" + memberName + "' not found on " + source.GetType().FullName + ".");
            return reader(source);
        }

        static Func<object, object> FindReader(Type type, string name) {
            foreach(var comparison in new[] { StringComparison.Ordinal, StringComparison.OrdinalIgnoreCase }) {
                // The most derived declaration wins where a property is hidden with 'new'.
                var property = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => string.Equals(p.Name, name, comparison) && p.GetIndexParameters().Length == 0 && p.CanRead)
                    .OrderByDescending(p => Depth(p.DeclaringType)).FirstOrDefault();
                if(property != null) return o => property.GetValue(o, null);
                var field = type.GetFields(BindingFlags.Public | BindingFlags.Instance)
                    .Where(f => string.Equals(f.Name, name, comparison))
                    .OrderByDescending(f => Depth(f.DeclaringType)).FirstOrDefault();
                if(field != null) return o => field.GetValue(o);
            }
            return null;
        }

        static int Depth(Type type) {
            int depth = 0;
            for(; type != null; type = type.BaseType) depth++;
            return depth;
        }
    }

    /// <summary>
    /// Evaluates a criteria tree on objects in memory. A null anywhere on a member path gives null; a comparison
    /// with null is false (only <c>Is Null</c>/<c>IsNull()</c> test for null); numbers of any type and enums
    /// compare by value; strings compare with or without case as the caller asks.
    /// </summary>
    public class ExpressionEvaluator {
        readonly EvaluatorContextDescriptor descriptor;
        readonly CriteriaOperator criteria;
        readonly bool caseSensitive;
        readonly ICollection customFunctionOperators;
        readonly List<object> contexts = new List<object>();
        IEnumerable topLevelObjects;

        public ExpressionEvaluator(EvaluatorContextDescriptor descriptor, CriteriaOperator criteria, bool caseSensitive, ICollection customFunctionOperators) {
            this.descriptor = descriptor ?? EvaluatorContextDescriptorDefault.Instance;
            this.criteria = criteria;
            this.caseSensitive = caseSensitive;
            this.customFunctionOperators = customFunctionOperators;
        }
        public ExpressionEvaluator(EvaluatorContextDescriptor descriptor, CriteriaOperator criteria, bool caseSensitive)
            : this(descriptor, criteria, caseSensitive, null) { }
        public ExpressionEvaluator(EvaluatorContextDescriptor descriptor, CriteriaOperator criteria)
            : this(descriptor, criteria, false, null) { }

        /// <summary>The value of the criteria for <paramref name="theObject"/>.</summary>
        public object Evaluate(object theObject) {
            contexts.Clear();
            contexts.Add(theObject);
            return Eval(criteria);
        }

        /// <summary>Whether <paramref name="theObject"/> meets the criteria; no criteria are met by every object.</summary>
        public bool Fit(object theObject) {
            return ReferenceEquals(criteria, null) || IsTrue(Evaluate(theObject));
        }

        /// <summary>Evaluates criteria whose top-level aggregates (<c>Count()</c>, <c>Max([X])</c>) run over <paramref name="objects"/>.</summary>
        public object EvaluateOnObjects(IEnumerable objects) {
            topLevelObjects = objects;
            try {
                contexts.Clear();
                return Eval(criteria);
            } finally {
                topLevelObjects = null;
            }
        }

        static bool IsTrue(object value) {
            return value is bool b && b;
        }

        object Eval(CriteriaOperator op) {
            switch(op) {
                case null: return null;
                case OperandValue v: return v.Value;
                case OperandProperty p: return ReadPath(p.PropertyName);
                case GroupOperator g:
                    return g.OperatorType == GroupOperatorType.And ? g.Operands.All(o => IsTrue(Eval(o))) : g.Operands.Any(o => IsTrue(Eval(o)));
                case UnaryOperator u: return EvalUnary(u);
                case BinaryOperator b: return EvalBinary(b);
                case InOperator i: {
                    object left = Eval(i.LeftOperand);
                    return left != null && i.Operands.Any(o => AreEqual(left, Eval(o)));
                }
                case BetweenOperator bt: {
                    object test = Eval(bt.TestExpression), begin = Eval(bt.BeginExpression), end = Eval(bt.EndExpression);
                    return CompareOrNull(test, begin) >= 0 && CompareOrNull(test, end) <= 0;
                }
                case FunctionOperator f: return EvalFunction(f);
                case AggregateOperand a: return EvalAggregate(a);
            }
            throw new NotSupportedException("Criteria operator " + op.GetType().Name + " is not supported.");
        }

        // ---- members ----

        /// <summary>Walks a member path from the current object; each leading <c>^</c> steps out to the enclosing object.</summary>
        object ReadPath(string path) {
            var segments = path.Split('.');
            int level = contexts.Count - 1, i = 0;
            for(; i < segments.Length && segments[i].Trim() == "^"; i++) level--;
            if(level < 0) throw new InvalidOperationException("Member path '" + path + "' has no object to start from.");
            object value = contexts[level];
            for(; i < segments.Length && value != null; i++) value = descriptor.GetPropertyValue(value, segments[i].Trim());
            return value;
        }

        IEnumerable ReadCollection(string path) {
            int dot = path.LastIndexOf('.');
            object owner = dot < 0 ? contexts[contexts.Count - 1] : ReadPath(path.Substring(0, dot));
            return owner == null ? null : descriptor.GetCollection(owner, path.Substring(dot + 1).Trim());
        }

        object EvalAggregate(AggregateOperand a) {
            IEnumerable collection;
            if(ReferenceEquals(a.CollectionProperty, null)) {
                collection = topLevelObjects ?? throw new InvalidOperationException("A top-level aggregate needs EvaluateOnObjects.");
            } else {
                collection = ReadCollection(a.CollectionProperty.PropertyName);
            }
            int count = 0;
            var values = new List<object>();
            if(collection != null) {
                foreach(object element in collection.Cast<object>().ToList()) {
                    contexts.Add(element);
                    try {
                        if(!ReferenceEquals(a.Condition, null) && !IsTrue(Eval(a.Condition))) continue;
                        count++;
                        if(!ReferenceEquals(a.AggregatedExpression, null)) {
                            object value = Eval(a.AggregatedExpression);
                            if(value != null) values.Add(value);
                        }
                    } finally {
                        contexts.RemoveAt(contexts.Count - 1);
                    }
                }
            }
            switch(a.AggregateType) {
                case Aggregate.Count: return count;
                case Aggregate.Exists: return count > 0;
            }
            if(values.Count == 0) return null;
            switch(a.AggregateType) {
                case Aggregate.Min: return values.Aggregate((x, y) => Compare(y, x) < 0 ? y : x);
                case Aggregate.Max: return values.Aggregate((x, y) => Compare(y, x) > 0 ? y : x);
            }
            object sum = values.Aggregate((x, y) => Arithmetic(x, y, BinaryOperatorType.Plus));
            if(a.AggregateType == Aggregate.Sum) return sum;
            return sum is decimal m ? (object)(m / values.Count) : Convert.ToDouble(sum, CultureInfo.InvariantCulture) / values.Count;
        }

        // ---- operators ----

        object EvalUnary(UnaryOperator u) {
            object value = Eval(u.Operand);
            switch(u.OperatorType) {
                case UnaryOperatorType.Not: return !IsTrue(value);
                case UnaryOperatorType.IsNull: return value == null;
                default: return value == null ? null : Arithmetic(0, value, BinaryOperatorType.Minus);
            }
        }

        object EvalBinary(BinaryOperator b) {
            object left = Eval(b.LeftOperand), right = Eval(b.RightOperand);
            switch(b.OperatorType) {
                case BinaryOperatorType.Equal: return AreEqual(left, right);
                case BinaryOperatorType.NotEqual: return left != null && right != null && !AreEqual(left, right);
                case BinaryOperatorType.Greater: return CompareOrNull(left, right) > 0;
                case BinaryOperatorType.GreaterOrEqual: return CompareOrNull(left, right) >= 0;
                case BinaryOperatorType.Less: return CompareOrNull(left, right) < 0;
                case BinaryOperatorType.LessOrEqual: return CompareOrNull(left, right) <= 0;
                case BinaryOperatorType.Like: return Like(left, right);
                case BinaryOperatorType.Plus when left is string || right is string:
                    // String concatenation: a null part adds nothing.
                    return Convert.ToString(left, CultureInfo.CurrentCulture) + Convert.ToString(right, CultureInfo.CurrentCulture);
                default:
                    return left == null || right == null ? null : Arithmetic(left, right, b.OperatorType);
            }
        }

        /// <summary><c>%</c> stands for any text, <c>_</c> for one character; a Guid or a referenced object matches by its text form.</summary>
        bool Like(object value, object pattern) {
            if(value == null || pattern == null) return false;
            if(!IsPlain(value)) value = descriptor.GetKeyValue(value);
            bool ignoreCase = !caseSensitive || value is Guid;
            var regex = new StringBuilder("^");
            foreach(char c in Convert.ToString(pattern, CultureInfo.InvariantCulture))
                regex.Append(c == '%' ? ".*" : c == '_' ? "." : Regex.Escape(c.ToString()));
            regex.Append('$');
            return Regex.IsMatch(Convert.ToString(value, CultureInfo.InvariantCulture), regex.ToString(),
                RegexOptions.Singleline | (ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None));
        }

        object EvalFunction(FunctionOperator f) {
            var args = f.Operands;
            switch(f.OperatorType) {
                case FunctionOperatorType.Iif:
                    if(args.Count < 3 || args.Count % 2 == 0) throw new InvalidOperationException("Iif needs an odd number of at least three arguments.");
                    for(int i = 0; i + 1 < args.Count; i += 2)
                        if(IsTrue(Eval(args[i]))) return Eval(args[i + 1]);
                    return Eval(args[args.Count - 1]);
                case FunctionOperatorType.IsNull:
                    return args.Count == 1 ? Eval(args[0]) == null : Eval(args[0]) ?? Eval(args[1]);
                case FunctionOperatorType.IsNullOrEmpty: {
                    object value = Eval(args[0]);
                    return value == null || (value is string s && s.Length == 0);
                }
                case FunctionOperatorType.Now: return DateTime.Now;
                case FunctionOperatorType.Today: return DateTime.Today;
                case FunctionOperatorType.AddDays: {
                    object date = Eval(args[0]), days = Eval(args[1]);
                    return date == null || days == null ? null : (object)((DateTime)date).AddDays(Convert.ToDouble(days, CultureInfo.InvariantCulture));
                }
                case FunctionOperatorType.Upper: {
                    object value = Eval(args[0]);
                    return value == null ? null : Convert.ToString(value, CultureInfo.CurrentCulture).ToUpper();
                }
                case FunctionOperatorType.ToLong: {
                    object value = Eval(args[0]);
                    return value == null ? null : (object)Convert.ToInt64(value is Enum ? Convert.ToInt64(value) : value, CultureInfo.InvariantCulture);
                }
                default: {
                    string name = (string)((OperandValue)args[0]).Value;
                    // Only the operators given to this evaluator's constructor are searched.
                    // Unlike DevExpress, this stub has no way to register custom functions for the
                    // whole program, so a function known only that way is reported as unknown
                    // here.
                    var function = customFunctionOperators?.OfType<ICustomFunctionOperator>()
                        .FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
                    if(function == null) throw new InvalidOperationException("Unknown criteria function '" + name + "'.");
                    return function.Evaluate(args.Skip(1).Select(Eval).ToArray());
                }
            }
        }

        // ---- comparison and arithmetic ----

        /// <summary>Values that compare as they are; other objects (persistent objects) compare by their key.</summary>
        static bool IsPlain(object value) {
            return value == null || value is string || value is Guid || value is DateTime || value is TimeSpan || value is Enum
                || value is decimal || value.GetType().IsPrimitive;
        }

        static bool IsNumber(object value) {
            return value is Enum || value is decimal || (value != null && value.GetType().IsPrimitive && !(value is bool) && !(value is char));
        }

        bool AreEqual(object left, object right) {
            if(left == null || right == null) return false;
            if(!IsPlain(left) && !IsPlain(right))
                return left.Equals(right) || (left.GetType() == right.GetType() && Equals(descriptor.GetKeyValue(left), descriptor.GetKeyValue(right)));
            return TryCompare(left, right) == 0 || left.Equals(right);
        }

        /// <summary>Ordering of two values, or null when one is null or they don't compare; null makes every ordering test false.</summary>
        int? CompareOrNull(object left, object right) {
            return left == null || right == null ? null : TryCompare(left, right);
        }

        int Compare(object left, object right) {
            return TryCompare(left, right) ?? throw new InvalidOperationException("Can't compare " + left.GetType().Name + " with " + right.GetType().Name + ".");
        }

        int? TryCompare(object left, object right) {
            if(IsPlain(left) != IsPlain(right)) {
                if(IsPlain(left)) right = descriptor.GetKeyValue(right);
                else left = descriptor.GetKeyValue(left);
            }
            if(left == null || right == null) return null;
            if(IsNumber(left) && IsNumber(right)) return CompareNumbers(left, right);
            if(left is string ls && right is string rs)
                return string.Compare(ls, rs, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
            if(left is string || right is string) {
                // A string against another type: read the string as that type ('1' against an enum, a Guid's text...).
                bool leftIsString = left is string;
                object other = leftIsString ? right : left;
                object converted = FromString((string)(leftIsString ? left : right), other.GetType());
                if(converted == null)
                    return leftIsString ? TryCompare(left, Convert.ToString(right, CultureInfo.InvariantCulture))
                                        : TryCompare(Convert.ToString(left, CultureInfo.InvariantCulture), right);
                return leftIsString ? TryCompare(converted, right) : TryCompare(left, converted);
            }
            if(left.GetType() == right.GetType() && left is IComparable comparable) return comparable.CompareTo(right);
            return null;
        }

        static object FromString(string text, Type type) {
            var inv = CultureInfo.InvariantCulture;
            if(type.IsEnum) {
                string name = Enum.GetNames(type).FirstOrDefault(n => string.Equals(n, text.Trim(), StringComparison.OrdinalIgnoreCase));
                if(name != null) return Enum.Parse(type, name);
            }
            if(type.IsEnum || type == typeof(decimal) || (type.IsPrimitive && type != typeof(bool) && type != typeof(char)))
                return decimal.TryParse(text, NumberStyles.Float, inv, out decimal number) ? (object)number : null;
            if(type == typeof(Guid)) return Guid.TryParse(text, out Guid guid) ? (object)guid : null;
            if(type == typeof(DateTime)) return DateTime.TryParse(text, inv, DateTimeStyles.None, out DateTime date) ? (object)date : null;
            if(type == typeof(bool)) return bool.TryParse(text, out bool flag) ? (object)flag : null;
            return null;
        }

        static int CompareNumbers(object left, object right) {
            var inv = CultureInfo.InvariantCulture;
            if(left is double || left is float || right is double || right is float)
                return Convert.ToDouble(left, inv).CompareTo(Convert.ToDouble(right, inv));
            if(left is decimal || right is decimal)
                return ToDecimal(left).CompareTo(ToDecimal(right));
            return ToLong(left).CompareTo(ToLong(right));
        }

        static decimal ToDecimal(object value) { return value is Enum ? ToLong(value) : Convert.ToDecimal(value, CultureInfo.InvariantCulture); }
        static long ToLong(object value) { return Convert.ToInt64(value, CultureInfo.InvariantCulture); }

        /// <summary>+ - * / % on numbers: decimal if either is decimal, else double, else long, else int.</summary>
        static object Arithmetic(object left, object right, BinaryOperatorType type) {
            if(!IsNumber(left) || !IsNumber(right))
                throw new InvalidOperationException("Operator " + type + " is not defined for " + left.GetType().Name + " and " + right.GetType().Name + ".");
            var inv = CultureInfo.InvariantCulture;
            if(left is decimal || right is decimal) {
                decimal l = ToDecimal(left), r = ToDecimal(right);
                switch(type) {
                    case BinaryOperatorType.Plus: return l + r;
                    case BinaryOperatorType.Minus: return l - r;
                    case BinaryOperatorType.Multiply: return l * r;
                    case BinaryOperatorType.Divide: return l / r;
                    default: return l % r;
                }
            }
            if(left is double || left is float || right is double || right is float) {
                double l = Convert.ToDouble(left, inv), r = Convert.ToDouble(right, inv);
                switch(type) {
                    case BinaryOperatorType.Plus: return l + r;
                    case BinaryOperatorType.Minus: return l - r;
                    case BinaryOperatorType.Multiply: return l * r;
                    case BinaryOperatorType.Divide: return l / r;
                    default: return l % r;
                }
            }
            long a = ToLong(left), c = ToLong(right);
            long result;
            switch(type) {
                case BinaryOperatorType.Plus: result = a + c; break;
                case BinaryOperatorType.Minus: result = a - c; break;
                case BinaryOperatorType.Multiply: result = a * c; break;
                case BinaryOperatorType.Divide: result = a / c; break;
                default: result = a % c; break;
            }
            bool isLong = left is long || right is long || left is ulong || right is ulong || left is uint || right is uint || left is Enum || right is Enum;
            return isLong ? (object)result : (int)result;
        }
    }
}
