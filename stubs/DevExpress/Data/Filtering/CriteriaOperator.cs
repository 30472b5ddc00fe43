// Stand-in for DevExpress.Data.Filtering (criteria language: operator tree and its text form), written from this repo's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DevExpress.Data.Filtering {

    /// <summary>A node of a criteria tree. ToString gives criteria text that Parse reads back to the same tree.</summary>
    public abstract class CriteriaOperator {
        /// <summary>Parses criteria text; each <c>?</c> takes the next of <paramref name="parameters"/>. Empty text gives null (no criteria).</summary>
        public static CriteriaOperator Parse(string criteria, params object[] parameters) {
            return CriteriaParser.Parse(criteria, parameters);
        }

        /// <summary>All given operands joined with And; null operands are left out, one operand is returned as it is.</summary>
        public static CriteriaOperator And(params CriteriaOperator[] operands) {
            var list = operands.Where(o => !ReferenceEquals(o, null)).ToList();
            if(list.Count == 0) return null;
            return list.Count == 1 ? list[0] : new GroupOperator(GroupOperatorType.And, list.ToArray());
        }

        public abstract override string ToString();

        /// <summary>The text of an operand inside another operator: compound operands get parentheses.</summary>
        internal static string Wrap(CriteriaOperator op) {
            if(ReferenceEquals(op, null)) return "null";
            bool compound = op is BinaryOperator || op is GroupOperator || op is InOperator || op is BetweenOperator
                || (op is UnaryOperator u && u.OperatorType != UnaryOperatorType.Minus);
            return compound ? "(" + op + ")" : op.ToString();
        }
    }

    /// <summary>A member of the object the criteria are evaluated on: a name or a path (<c>A.B.C</c>, <c>^.A</c> for the outer object).</summary>
    public class OperandProperty : CriteriaOperator {
        public OperandProperty(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; set; }
        public override string ToString() { return "[" + PropertyName + "]"; }
    }

    /// <summary>A constant (also what a <c>?</c> parameter becomes).</summary>
    public class OperandValue : CriteriaOperator {
        public OperandValue(object value) { Value = value; }
        public object Value { get; set; }
        public override string ToString() { return FormatValue(Value); }

        internal static string FormatValue(object value) {
            var inv = CultureInfo.InvariantCulture;
            switch(value) {
                case null: return "null";
                case string s: return "'" + s.Replace("'", "''") + "'";
                case char c: return "'" + (c == '\'' ? "''" : c.ToString()) + "'";
                case bool b: return b ? "True" : "False";
                case Guid g: return "{" + g.ToString("D") + "}";
                case DateTime d: return "#" + d.ToString("yyyy-MM-dd HH:mm:ss.fffffff", inv) + "#";
                case decimal m: return m.ToString(inv) + "m";
                case long l: return l.ToString(inv) + "L";
                case float f: return f.ToString("R", inv) + "f";
                case double x:
                    var t = x.ToString("R", inv);
                    return t.IndexOfAny(new[] { '.', 'E' }) < 0 ? t + ".0" : t;
                case Enum e: return FormatValue(Convert.ChangeType(e, Enum.GetUnderlyingType(e.GetType()), inv));
                case int _: case short _: case byte _: case sbyte _: case ushort _:
                    return Convert.ToInt32(value, inv).ToString(inv);
                case uint _: case ulong _: return Convert.ToInt64(value, inv).ToString(inv) + "L";
                default: return FormatValue(value.ToString());
            }
        }
    }

    public enum BinaryOperatorType {
        Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like,
        Plus, Minus, Multiply, Divide, Modulo
    }

    /// <summary>A comparison, <c>Like</c> or an arithmetic operation of two operands.</summary>
    public class BinaryOperator : CriteriaOperator {
        /// <summary><c>[propertyName] = value</c>.</summary>
        public BinaryOperator(string propertyName, object value)
            : this(new OperandProperty(propertyName), new OperandValue(value), BinaryOperatorType.Equal) { }
        public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
            : this(new OperandProperty(propertyName), new OperandValue(value), type) { }
        public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type) {
            LeftOperand = leftOperand;
            RightOperand = rightOperand;
            OperatorType = type;
        }
        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperator RightOperand { get; set; }
        public BinaryOperatorType OperatorType { get; set; }

        static readonly string[] Symbols = { "=", "<>", ">", "<", "<=", ">=", "Like", "+", "-", "*", "/", "%" };
        public override string ToString() {
            return Wrap(LeftOperand) + " " + Symbols[(int)OperatorType] + " " + Wrap(RightOperand);
        }
    }

    public enum UnaryOperatorType { Not, IsNull, Minus }

    /// <summary><c>Not x</c>, <c>x Is Null</c>, <c>-x</c>.</summary>
    public class UnaryOperator : CriteriaOperator {
        public UnaryOperator(UnaryOperatorType operatorType, CriteriaOperator operand) {
            OperatorType = operatorType;
            Operand = operand;
        }
        public UnaryOperatorType OperatorType { get; set; }
        public CriteriaOperator Operand { get; set; }
        public override string ToString() {
            switch(OperatorType) {
                case UnaryOperatorType.Not: return "Not " + Wrap(Operand);
                case UnaryOperatorType.IsNull: return Wrap(Operand) + " Is Null";
                default: return "-" + Wrap(Operand);
            }
        }
    }

    public enum GroupOperatorType { And, Or }

    /// <summary>Operands joined with And or Or.</summary>
    public class GroupOperator : CriteriaOperator {
        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands) {
            OperatorType = type;
            Operands = new List<CriteriaOperator>(operands);
        }
        public GroupOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get; }
        public override string ToString() {
            return string.Join(OperatorType == GroupOperatorType.And ? " And " : " Or ", Operands.Select(Wrap));
        }
    }

    /// <summary><c>x In (a, b, ...)</c>.</summary>
    public class InOperator : CriteriaOperator {
        /// <summary><c>[propertyName] In (values)</c>; each value becomes an <see cref="OperandValue"/>.</summary>
        public InOperator(string propertyName, IEnumerable values)
            : this(new OperandProperty(propertyName), values.Cast<object>().Select(v => new OperandValue(v))) { }
        public InOperator(CriteriaOperator leftOperand, IEnumerable<CriteriaOperator> operands) {
            LeftOperand = leftOperand;
            Operands = new List<CriteriaOperator>(operands);
        }
        public CriteriaOperator LeftOperand { get; set; }
        public List<CriteriaOperator> Operands { get; }
        public override string ToString() {
            return Wrap(LeftOperand) + " In (" + string.Join(", ", Operands.Select(o => o.ToString())) + ")";
        }
    }

    /// <summary><c>x Between(a, b)</c>: a &lt;= x &lt;= b.</summary>
    public class BetweenOperator : CriteriaOperator {
        public BetweenOperator(CriteriaOperator testExpression, CriteriaOperator beginExpression, CriteriaOperator endExpression) {
            TestExpression = testExpression;
            BeginExpression = beginExpression;
            EndExpression = endExpression;
        }
        public CriteriaOperator TestExpression { get; set; }
        public CriteriaOperator BeginExpression { get; set; }
        public CriteriaOperator EndExpression { get; set; }
        public override string ToString() {
            return Wrap(TestExpression) + " Between(" + BeginExpression + ", " + EndExpression + ")";
        }
    }

    /// <summary>The functions the repo's criteria call; Custom is one of the evaluator's custom function operators.</summary>
    public enum FunctionOperatorType {
        Custom, Iif, IsNull, IsNullOrEmpty, Now, Today, AddDays, Upper, ToLong
    }

    /// <summary>A function call, <c>Name(arg, ...)</c>.</summary>
    public class FunctionOperator : CriteriaOperator {
        public FunctionOperator(FunctionOperatorType operatorType, params CriteriaOperator[] operands) {
            OperatorType = operatorType;
            Operands = new List<CriteriaOperator>(operands);
        }
        /// <summary>A custom function: the first operand is an <see cref="OperandValue"/> with the function's name.</summary>
        public FunctionOperator(string customFunctionName, params CriteriaOperator[] operands)
            : this(FunctionOperatorType.Custom, new CriteriaOperator[] { new OperandValue(customFunctionName) }.Concat(operands).ToArray()) { }
        public FunctionOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get; }
        public override string ToString() {
            if(OperatorType == FunctionOperatorType.Custom)
                return ((OperandValue)Operands[0]).Value + "(" + string.Join(", ", Operands.Skip(1).Select(o => o.ToString())) + ")";
            return OperatorType + "(" + string.Join(", ", Operands.Select(o => o.ToString())) + ")";
        }
    }

    public enum Aggregate { Exists, Count, Max, Min, Avg, Sum }

    /// <summary>
    /// An aggregate over a collection member: <c>[Coll][condition].Max(expr)</c>. Without a collection
    /// property it aggregates over the objects the whole criteria are evaluated on (<c>Count()</c>).
    /// </summary>
    public class AggregateOperand : CriteriaOperator {
        public AggregateOperand(OperandProperty collectionProperty, CriteriaOperator aggregatedExpression, Aggregate type, CriteriaOperator condition) {
            CollectionProperty = collectionProperty;
            AggregatedExpression = aggregatedExpression;
            AggregateType = type;
            Condition = condition;
        }
        public OperandProperty CollectionProperty { get; set; }
        public CriteriaOperator AggregatedExpression { get; set; }
        public Aggregate AggregateType { get; set; }
        public CriteriaOperator Condition { get; set; }
        public override string ToString() {
            string call = AggregateType + "(" + (ReferenceEquals(AggregatedExpression, null) ? "" : AggregatedExpression.ToString()) + ")";
            if(ReferenceEquals(CollectionProperty, null)) return call;
            return CollectionProperty + "[" + (ReferenceEquals(Condition, null) ? "" : Condition.ToString()) + "]." + call;
        }
    }

    /// <summary>A function the caller adds to the criteria language, looked up by name when the evaluator meets it.</summary>
    public interface ICustomFunctionOperator {
        string Name { get; }
        object Evaluate(params object[] operands);
    }
}
