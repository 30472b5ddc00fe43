// Stand-in for DevExpress.Data.Filtering (criteria language: tokenizer and parser), written from this repo's callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DevExpress.Data.Filtering {

    /// <summary>Thrown for criteria text that the parser can't read.</summary>
    public class CriteriaParserException : Exception {
        public CriteriaParserException(string message) : base(message) { }
    }

    /// <summary>
    /// Recursive-descent parser of the criteria language. Precedence from loose to tight:
    /// Or, And, Not, comparison (= &lt;&gt; &lt; Like In Between Is Null), + -, * / %, unary minus, operand.
    /// </summary>
    internal class CriteriaParser {
        enum Kind { Name, Bracket, Value, Param, Symbol, OpenCondition, End }

        class Token {
            public Kind Kind;
            public string Text;     // name, bracket contents or symbol
            public object Value;
        }

        static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "and", "or", "not", "in", "like", "is", "null", "between", "true", "false"
        };

        readonly List<Token> tokens;
        readonly object[] parameters;
        readonly string text;
        int pos, paramIndex;

        CriteriaParser(string text, object[] parameters) {
            this.text = text;
            this.parameters = parameters ?? new object[0];
            tokens = Tokenize(text);
        }

        public static CriteriaOperator Parse(string text, object[] parameters) {
            if(string.IsNullOrWhiteSpace(text)) return null;
            var parser = new CriteriaParser(text, parameters);
            var result = parser.ParseOr();
            if(parser.Peek.Kind != Kind.End) throw parser.Error("unexpected '" + parser.Peek.Text + "'");
            return result;
        }

        // ---- tokenizer ----

        static List<Token> Tokenize(string s) {
            var list = new List<Token>();
            int i = 0;
            while(true) {
                while(i < s.Length && char.IsWhiteSpace(s[i])) i++;
                if(i >= s.Length) break;
                char c = s[i];
                var prev = list.Count > 0 ? list[list.Count - 1] : null;
                if(c == '[') {
                    // After a member name '[' opens a collection condition, elsewhere a bracketed member name.
                    bool afterMember = prev != null && (prev.Kind == Kind.Bracket || (prev.Kind == Kind.Name && !Keywords.Contains(prev.Text)));
                    if(afterMember) { list.Add(new Token { Kind = Kind.OpenCondition, Text = "[" }); i++; continue; }
                    int end = s.IndexOf(']', i);
                    if(end < 0) throw new CriteriaParserException("Missing ']' in criteria: " + s);
                    list.Add(new Token { Kind = Kind.Bracket, Text = s.Substring(i + 1, end - i - 1).Trim() });
                    i = end + 1;
                } else if(c == '\'') {
                    var sb = new StringBuilder();
                    i++;
                    while(true) {
                        if(i >= s.Length) throw new CriteriaParserException("Missing closing quote in criteria: " + s);
                        if(s[i] == '\'') {
                            if(i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(s[i++]);
                    }
                    list.Add(new Token { Kind = Kind.Value, Text = "'", Value = sb.ToString() });
                } else if(c == '#' || c == '{') {
                    int end = s.IndexOf(c == '#' ? '#' : '}', i + 1);
                    if(end < 0) throw new CriteriaParserException("Unclosed literal in criteria: " + s);
                    string body = s.Substring(i + 1, end - i - 1);
                    object value = c == '#'
                        ? (object)DateTime.Parse(body, CultureInfo.InvariantCulture, DateTimeStyles.None)
                        : Guid.Parse(body);
                    list.Add(new Token { Kind = Kind.Value, Text = body, Value = value });
                    i = end + 1;
                } else if(char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1]))) {
                    int start = i;
                    while(i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if(i < s.Length && (s[i] == 'e' || s[i] == 'E') && i + 1 < s.Length && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+')) {
                        i += 2;
                        while(i < s.Length && char.IsDigit(s[i])) i++;
                    }
                    string num = s.Substring(start, i - start);
                    char suffix = i < s.Length ? char.ToLowerInvariant(s[i]) : '\0';
                    object value;
                    var inv = CultureInfo.InvariantCulture;
                    switch(suffix) {
                        case 'l': value = long.Parse(num, inv); i++; break;
                        case 'm': value = decimal.Parse(num, NumberStyles.Float, inv); i++; break;
                        case 'f': value = float.Parse(num, NumberStyles.Float, inv); i++; break;
                        default:
                            if(num.IndexOfAny(new[] { '.', 'e', 'E' }) >= 0) value = double.Parse(num, NumberStyles.Float, inv);
                            else if(int.TryParse(num, NumberStyles.None, inv, out int n)) value = n;
                            else value = long.Parse(num, inv);
                            break;
                    }
                    list.Add(new Token { Kind = Kind.Value, Text = num, Value = value });
                } else if(char.IsLetter(c) || c == '_') {
                    int start = i;
                    while(i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_')) i++;
                    list.Add(new Token { Kind = Kind.Name, Text = s.Substring(start, i - start) });
                } else if(c == '?') {
                    list.Add(new Token { Kind = Kind.Param, Text = "?" });
                    i++;
                } else {
                    string two = i + 1 < s.Length ? s.Substring(i, 2) : null;
                    string sym = two == "==" || two == "!=" || two == "<>" || two == "<=" || two == ">=" || two == "&&" || two == "||"
                        ? two : c.ToString();
                    if(sym.Length == 1 && "(),.^]=!<>+-*/%".IndexOf(c) < 0)
                        throw new CriteriaParserException("Unexpected character '" + c + "' in criteria: " + s);
                    list.Add(new Token { Kind = Kind.Symbol, Text = sym });
                    i += sym.Length;
                }
            }
            list.Add(new Token { Kind = Kind.End, Text = "end" });
            return list;
        }

        // ---- parser ----

        Token Peek { get { return tokens[pos]; } }
        Token PeekAt(int offset) { return tokens[Math.Min(pos + offset, tokens.Count - 1)]; }
        Token Next() { return tokens[pos++]; }

        bool IsSymbol(string sym) { return Peek.Kind == Kind.Symbol && Peek.Text == sym; }
        bool IsWord(string word) {
            return Peek.Kind == Kind.Name && string.Equals(Peek.Text, word, StringComparison.OrdinalIgnoreCase);
        }
        bool Accept(string sym) {
            if(!IsSymbol(sym)) return false;
            pos++;
            return true;
        }
        bool AcceptWord(string word) {
            if(!IsWord(word)) return false;
            pos++;
            return true;
        }
        void Expect(string sym) {
            if(!Accept(sym)) throw Error("expected '" + sym + "' but found '" + Peek.Text + "'");
        }
        CriteriaParserException Error(string message) {
            return new CriteriaParserException("Criteria '" + text + "': " + message);
        }

        CriteriaOperator ParseOr() {
            var first = ParseAnd();
            if(!(IsWord("or") || IsSymbol("||"))) return first;
            var group = new GroupOperator(GroupOperatorType.Or, first);
            while(AcceptWord("or") || Accept("||")) group.Operands.Add(ParseAnd());
            return group;
        }

        CriteriaOperator ParseAnd() {
            var first = ParseNot();
            if(!(IsWord("and") || IsSymbol("&&"))) return first;
            var group = new GroupOperator(GroupOperatorType.And, first);
            while(AcceptWord("and") || Accept("&&")) group.Operands.Add(ParseNot());
            return group;
        }

        CriteriaOperator ParseNot() {
            if(AcceptWord("not") || Accept("!")) return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
            return ParseComparison();
        }

        CriteriaOperator ParseComparison() {
            var left = ParseAdditive();
            if(AcceptWord("is")) {
                bool not = AcceptWord("not");
                if(!AcceptWord("null")) throw Error("expected 'null' after 'is'");
                var isNull = new UnaryOperator(UnaryOperatorType.IsNull, left);
                return not ? new UnaryOperator(UnaryOperatorType.Not, isNull) : (CriteriaOperator)isNull;
            }
            if(AcceptWord("in")) {
                Expect("(");
                var items = new List<CriteriaOperator>();
                if(!IsSymbol(")")) {
                    do items.Add(ParseAdditive()); while(Accept(","));
                }
                Expect(")");
                return new InOperator(left, items);
            }
            if(AcceptWord("between")) {
                Expect("(");
                var begin = ParseAdditive();
                Expect(",");
                var end = ParseAdditive();
                Expect(")");
                return new BetweenOperator(left, begin, end);
            }
            if(AcceptWord("like")) return new BinaryOperator(left, ParseAdditive(), BinaryOperatorType.Like);
            if(Peek.Kind != Kind.Symbol) return left;
            BinaryOperatorType type;
            switch(Peek.Text) {
                case "=": case "==": type = BinaryOperatorType.Equal; break;
                case "!=": case "<>": type = BinaryOperatorType.NotEqual; break;
                case "<": type = BinaryOperatorType.Less; break;
                case "<=": type = BinaryOperatorType.LessOrEqual; break;
                case ">": type = BinaryOperatorType.Greater; break;
                case ">=": type = BinaryOperatorType.GreaterOrEqual; break;
                default: return left;
            }
            pos++;
            return new BinaryOperator(left, ParseAdditive(), type);
        }

        CriteriaOperator ParseAdditive() {
            var left = ParseMultiplicative();
            while(IsSymbol("+") || IsSymbol("-")) {
                var type = Next().Text == "+" ? BinaryOperatorType.Plus : BinaryOperatorType.Minus;
                left = new BinaryOperator(left, ParseMultiplicative(), type);
            }
            return left;
        }

        CriteriaOperator ParseMultiplicative() {
            var left = ParseUnary();
            while(IsSymbol("*") || IsSymbol("/") || IsSymbol("%")) {
                string sym = Next().Text;
                var type = sym == "*" ? BinaryOperatorType.Multiply : sym == "/" ? BinaryOperatorType.Divide : BinaryOperatorType.Modulo;
                left = new BinaryOperator(left, ParseUnary(), type);
            }
            return left;
        }

        CriteriaOperator ParseUnary() {
            if(Accept("-")) {
                var operand = ParseUnary();
                // A minus before a number literal is part of the number.
                if(operand is OperandValue v && v.Value != null && IsNumber(v.Value)) return new OperandValue(Negate(v.Value));
                return new UnaryOperator(UnaryOperatorType.Minus, operand);
            }
            return ParsePrimary();
        }

        static bool IsNumber(object value) {
            return value is int || value is long || value is decimal || value is double || value is float;
        }
        static object Negate(object value) {
            switch(value) {
                case int i: return -i;
                case long l: return -l;
                case decimal m: return -m;
                case double d: return -d;
                default: return -(float)value;
            }
        }

        CriteriaOperator ParsePrimary() {
            var t = Peek;
            switch(t.Kind) {
                case Kind.Value: pos++; return new OperandValue(t.Value);
                case Kind.Param:
                    pos++;
                    return new OperandValue(paramIndex < parameters.Length ? parameters[paramIndex++] : null);
                case Kind.Symbol when t.Text == "(":
                    pos++;
                    var inner = ParseOr();
                    Expect(")");
                    return inner;
                case Kind.Name when PeekAt(1).Kind == Kind.Symbol && PeekAt(1).Text == "(":
                    return ParseCall();
                case Kind.Name when IsWord("true") || IsWord("false"):
                    pos++;
                    return new OperandValue(string.Equals(t.Text, "true", StringComparison.OrdinalIgnoreCase));
                case Kind.Name when IsWord("null"):
                    pos++;
                    return new OperandValue(null);
                case Kind.Name: case Kind.Bracket:
                    return ParseMember();
                case Kind.Symbol when t.Text == "^":
                    return ParseMember();
            }
            throw Error("unexpected '" + t.Text + "'");
        }

        /// <summary>A function call, or a top-level aggregate such as <c>Count()</c>.</summary>
        CriteriaOperator ParseCall() {
            string name = Next().Text;
            Expect("(");
            var args = new List<CriteriaOperator>();
            if(!IsSymbol(")")) {
                do args.Add(ParseOr()); while(Accept(","));
            }
            Expect(")");
            if(TryAggregate(name, out Aggregate aggregate)) {
                if(args.Count > 1) throw Error(name + "() takes at most one argument");
                return new AggregateOperand(null, args.FirstOrDefault(), aggregate, null);
            }
            // Only the few function names in this stub's FunctionOperatorType are built in. Any
            // other name, such as Len, Contains or Substring, becomes a custom function call here,
            // which the evaluator then looks up among its custom function operators. DevExpress
            // has these as built-in function types.
            if(Enum.TryParse(name, true, out FunctionOperatorType type) && type != FunctionOperatorType.Custom)
                return new FunctionOperator(type, args.ToArray());
            return new FunctionOperator(name, args.ToArray());
        }

        static bool TryAggregate(string name, out Aggregate aggregate) {
            return Enum.TryParse(name, true, out aggregate);
        }

        /// <summary>
        /// A member path (<c>[A.B]</c>, <c>[A].[B]</c>, <c>A.B</c>, <c>^.A</c>), optionally followed by a collection
        /// condition and an aggregate: <c>Coll[cond].Count()</c>, <c>[Coll].Count</c>, <c>Coll[].Min(x)</c>.
        /// </summary>
        CriteriaOperator ParseMember() {
            var path = new List<string>();
            while(true) {
                var t = Next();
                if(t.Kind == Kind.Symbol && t.Text == "^") path.Add("^");
                else if(t.Kind == Kind.Name || t.Kind == Kind.Bracket) path.Add(t.Text);
                else throw Error("expected a member name but found '" + t.Text + "'");
                if(!IsSymbol(".")) break;
                // '.Name(' after a member is an aggregate call, not a path step.
                if(PeekAt(1).Kind == Kind.Name && PeekAt(2).Kind == Kind.Symbol && PeekAt(2).Text == "(") break;
                pos++;
            }
            bool hasCondition = Peek.Kind == Kind.OpenCondition;
            CriteriaOperator condition = null;
            if(hasCondition) {
                pos++;
                if(!IsSymbol("]")) condition = ParseOr();
                Expect("]");
            }
            if(IsSymbol(".") && PeekAt(1).Kind == Kind.Name && PeekAt(2).Kind == Kind.Symbol && PeekAt(2).Text == "(") {
                pos++;
                string name = Next().Text;
                if(!TryAggregate(name, out Aggregate aggregate)) throw Error("unknown aggregate '" + name + "'");
                Expect("(");
                CriteriaOperator expression = IsSymbol(")") ? null : ParseOr();
                Expect(")");
                return new AggregateOperand(new OperandProperty(string.Join(".", path)), expression, aggregate, condition);
            }
            if(hasCondition) throw Error("a collection condition must be followed by an aggregate");
            // [Coll].Count without parentheses counts the collection.
            if(path.Count > 1 && string.Equals(path[path.Count - 1], "Count", StringComparison.OrdinalIgnoreCase))
                return new AggregateOperand(new OperandProperty(string.Join(".", path.Take(path.Count - 1))), null, Aggregate.Count, null);
            return new OperandProperty(string.Join(".", path));
        }
    }
}
