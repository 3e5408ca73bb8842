// Stand-in for an OLAP server's MDX engine: parses and runs the MDX subset the query designer sends
// (WITH SET/MEMBER, SELECT ... ON 0/1 FROM ... WHERE, and the set and value functions it uses)
// against the stand-in cube.
namespace OlapServer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    public class MdxException : Exception
    {
        public MdxException(string message) : base(message) { }
    }

    internal class Token
    {
        public char Kind;   // 'i' identifier, 'b' [bracketed], 'n' number, 's' "string", 'q' 'quoted', 'p' punctuation
        public string Text;
        public override string ToString() { return Kind + ":" + Text; }
    }

    internal abstract class Node { }
    internal class Literal : Node { public object Value; }
    internal class Ident : Node { public string Name; public bool Bracketed; }
    internal class Dot : Node { public Node Target; public string Name; public bool Bracketed; public List<Node> Args; }
    internal class Call : Node { public string Func; public List<Node> Args; }
    internal class SetLit : Node { public List<Node> Items; }
    internal class TupleLit : Node { public List<Node> Items; }
    internal class Unary : Node { public string Op; public Node Operand; }
    internal class Binary : Node { public string Op; public Node Left, Right; }

    internal class LevelSpec { public int Level; }

    internal class Parser
    {
        private readonly List<Token> _t;
        private int _p;

        public Parser(string text) { _t = Tokenize(text); }

        public static List<Token> Tokenize(string s)
        {
            var list = new List<Token>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '[')
                {
                    var sb = new StringBuilder();
                    i++;
                    while (i < s.Length && !(s[i] == ']' && (i + 1 >= s.Length || s[i + 1] != ']'))) { if (s[i] == ']') i++; sb.Append(s[i++]); }
                    i++;
                    list.Add(new Token { Kind = 'b', Text = sb.ToString() });
                }
                else if (c == '"')
                {
                    int end = s.IndexOf('"', i + 1);
                    if (end < 0) throw new MdxException("Unterminated string");
                    list.Add(new Token { Kind = 's', Text = s.Substring(i + 1, end - i - 1) });
                    i = end + 1;
                }
                else if (c == '\'')
                {
                    // A quoted formula; brackets and strings inside may hold quotes.
                    int j = i + 1;
                    while (j < s.Length && s[j] != '\'')
                    {
                        if (s[j] == '[') { while (j < s.Length && s[j] != ']') j++; }
                        else if (s[j] == '"') { j = s.IndexOf('"', j + 1); if (j < 0) throw new MdxException("Unterminated string"); }
                        j++;
                    }
                    list.Add(new Token { Kind = 'q', Text = s.Substring(i + 1, j - i - 1) });
                    i = j + 1;
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    int j = i;
                    while (j < s.Length && (char.IsDigit(s[j]) || s[j] == '.')) j++;
                    list.Add(new Token { Kind = 'n', Text = s.Substring(i, j - i) });
                    i = j;
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    int j = i;
                    while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_')) j++;
                    list.Add(new Token { Kind = 'i', Text = s.Substring(i, j - i) });
                    i = j;
                }
                else
                {
                    string two = i + 1 < s.Length ? s.Substring(i, 2) : null;
                    if (two == "<>" || two == "<=" || two == ">=") { list.Add(new Token { Kind = 'p', Text = two }); i += 2; }
                    else { list.Add(new Token { Kind = 'p', Text = c.ToString() }); i++; }
                }
            }
            return list;
        }

        public bool AtEnd { get { return _p >= _t.Count; } }
        public Token Peek { get { return _p < _t.Count ? _t[_p] : null; } }

        public bool IsWord(string w)
        {
            return Peek != null && Peek.Kind == 'i' && string.Equals(Peek.Text, w, StringComparison.OrdinalIgnoreCase);
        }

        public bool IsPunct(string p) { return Peek != null && Peek.Kind == 'p' && Peek.Text == p; }

        public Token Next()
        {
            if (AtEnd) throw new MdxException("Unexpected end of query");
            return _t[_p++];
        }

        public void Expect(string p)
        {
            Token t = Next();
            if (!string.Equals(t.Text, p, StringComparison.OrdinalIgnoreCase) || (t.Kind != 'p' && t.Kind != 'i')) throw new MdxException("Syntax error: expected " + p + " near " + t.Text);
        }

        public bool Accept(string p)
        {
            if (IsPunct(p) || IsWord(p)) { _p++; return true; }
            return false;
        }

        public Node Expr() { return Or(); }

        private Node Or()
        {
            Node n = And();
            while (Accept("OR")) n = new Binary { Op = "OR", Left = n, Right = And() };
            return n;
        }

        private Node And()
        {
            Node n = Not();
            while (Accept("AND")) n = new Binary { Op = "AND", Left = n, Right = Not() };
            return n;
        }

        private Node Not()
        {
            if (Accept("NOT")) return new Unary { Op = "NOT", Operand = Not() };
            return Compare();
        }

        private Node Compare()
        {
            Node n = Add();
            foreach (string op in new[] { "=", "<>", "<=", ">=", "<", ">" })
                if (Accept(op)) return new Binary { Op = op, Left = n, Right = Add() };
            return n;
        }

        private Node Add()
        {
            Node n = Mul();
            while (IsPunct("+") || IsPunct("-")) n = new Binary { Op = Next().Text, Left = n, Right = Mul() };
            return n;
        }

        private Node Mul()
        {
            Node n = UnaryMinus();
            while (IsPunct("*") || IsPunct("/")) n = new Binary { Op = Next().Text, Left = n, Right = UnaryMinus() };
            return n;
        }

        private Node UnaryMinus()
        {
            if (Accept("-")) return new Unary { Op = "-", Operand = UnaryMinus() };
            return Postfix();
        }

        private Node Postfix()
        {
            Node n = Primary();
            while (Accept("."))
            {
                Token t = Next();
                var d = new Dot { Target = n, Name = t.Text, Bracketed = t.Kind == 'b' };
                if (t.Kind == 'i' && Accept("(")) d.Args = List(")");
                n = d;
            }
            return n;
        }

        private List<Node> List(string close)
        {
            var items = new List<Node>();
            if (Accept(close)) return items;
            do items.Add(Expr()); while (Accept(","));
            Expect(close);
            return items;
        }

        private Node Primary()
        {
            Token t = Next();
            switch (t.Kind)
            {
                case 'n': return new Literal { Value = double.Parse(t.Text, CultureInfo.InvariantCulture) };
                case 's': return new Literal { Value = t.Text };
                case 'b': return new Ident { Name = t.Text, Bracketed = true };
                case 'i':
                    if (Accept("(")) return new Call { Func = t.Text.ToUpperInvariant(), Args = List(")") };
                    return new Ident { Name = t.Text };
                case 'p':
                    if (t.Text == "{") return new SetLit { Items = List("}") };
                    if (t.Text == "(") return new TupleLit { Items = List(")") };
                    break;
            }
            throw new MdxException("Syntax error near " + t.Text);
        }
    }

    /// <summary>
    /// One query: its named sets and calculated members, and the evaluation of sets and values in a
    /// context (the current member of each dimension).
    /// </summary>
    internal class MdxEngine
    {
        private readonly Cube _cube;
        private readonly string _aliasTable;
        private readonly Dictionary<string, Node> _sets = new Dictionary<string, Node>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<Member[]>> _setCache = new Dictionary<string, List<Member[]>>(StringComparer.OrdinalIgnoreCase);
        private readonly List<Member> _calc = new List<Member>();
        private readonly Dictionary<Member, Node> _formulas = new Dictionary<Member, Node>();
        private readonly List<Dim> _attrDims = new List<Dim>();
        private readonly Dictionary<Member, int> _order = new Dictionary<Member, int>();
        private readonly Dictionary<Member, int> _post = new Dictionary<Member, int>();

        public MdxEngine(Cube cube, string aliasTable)
        {
            _cube = cube;
            _aliasTable = aliasTable;
            foreach (AttributeDim a in cube.AttributeDims)
            {
                // Attribute dimensions appear as dimensions of their values.
                var dim = new Dim { Name = a.Name, Type = "attribute" };
                dim.Root = new Member { Name = a.Name, Dim = dim, Generation = 1 };
                foreach (string v in cube.Dims.SelectMany(d => d.Members).Where(m => m.Attributes.ContainsKey(a.Name)).Select(m => m.Attributes[a.Name]).Distinct().OrderBy(v => v))
                    dim.Root.Children.Add(new Member { Name = v, Dim = dim, Parent = dim.Root, Generation = 2 });
                _attrDims.Add(dim);
            }
            int i = 0;
            foreach (Dim d in cube.Dims.Concat(_attrDims))
            {
                foreach (Member m in d.Members)
                    _order[m] = i++;
                AddPostOrder(d.Root);
            }
        }

        private void AddPostOrder(Member m)
        {
            foreach (Member c in m.Children)
                AddPostOrder(c);
            _post[m] = _post.Count;
        }

        public string AliasTable { get { return _aliasTable; } }

        public void DeclareSet(string name, string formula)
        {
            _sets[name] = ParseAll(formula);
        }

        public void DeclareMember(string dimName, string name, string formula, int solveOrder)
        {
            Dim dim = _cube.FindDim(dimName) ?? _cube.FindMember(dimName)?.Dim;
            if (dim == null) throw new MdxException("Unknown dimension [" + dimName + "]");
            if (_cube.FindMember(name, dim) != null || _calc.Any(c => c.Name == name && c.Dim == dim))
                throw new MdxException("Member [" + name + "] already exists in dimension [" + dim.Name + "]");
            var m = new Member { Name = name, Dim = dim, Parent = dim.Root, Generation = 2, Formula = formula, SolveOrder = solveOrder };
            _calc.Add(m);
            _formulas[m] = ParseAll(formula);
            // Names in the formula must exist, as the server checks them when the member is declared.
            var ctx = DefaultContext();
            ToNumber(Eval(_formulas[m], ctx), ctx);
        }

        public static Node ParseAll(string text)
        {
            var p = new Parser(text);
            Node n = p.Expr();
            if (!p.AtEnd) throw new MdxException("Syntax error near " + p.Peek.Text);
            return n;
        }

        public Dictionary<Dim, Member> DefaultContext()
        {
            return _cube.Dims.ToDictionary(d => d, d => d.Root);
        }

        #region Sets

        public List<Member[]> ToSet(object o, Dictionary<Dim, Member> ctx)
        {
            if (o is List<Member[]>) return (List<Member[]>)o;
            if (o is Member) return new List<Member[]> { new[] { (Member)o } };
            if (o is Dim) return new List<Member[]> { new[] { ((Dim)o).Root } };
            if (o is Member[]) return new List<Member[]> { (Member[])o };
            throw new MdxException("A set was expected");
        }

        private object EvalSetLit(List<Node> items, Dictionary<Dim, Member> ctx)
        {
            var result = new List<Member[]>();
            foreach (Node n in items)
                result.AddRange(ToSet(Eval(n, ctx), ctx));
            return result;
        }

        private static bool SameTuple(Member[] a, Member[] b)
        {
            return a.Length == b.Length && a.Zip(b, (x, y) => x == y).All(x => x);
        }

        private static List<Member[]> Distinct(IEnumerable<Member[]> set)
        {
            var result = new List<Member[]>();
            foreach (Member[] t in set)
                if (!result.Any(r => SameTuple(r, t)))
                    result.Add(t);
            return result;
        }

        private int OrderKey(Member m, bool post)
        {
            int key;
            if (!(post ? _post : _order).TryGetValue(m, out key))
                key = _order.Count + _calc.IndexOf(m);
            return key;
        }

        /// <summary>Outline order; with post, each member after its descendants.</summary>
        private List<Member[]> Hierarchize(List<Member[]> set, bool post)
        {
            return set.OrderBy(t => t, Comparer<Member[]>.Create((a, b) =>
            {
                for (int i = 0; i < Math.Min(a.Length, b.Length); i++)
                {
                    int c = OrderKey(a[i], post).CompareTo(OrderKey(b[i], post));
                    if (c != 0) return c;
                }
                return 0;
            })).ToList();
        }

        private List<Member[]> Rank(List<Member[]> set, Node expr, Dictionary<Dim, Member> ctx, bool top)
        {
            var values = set.Select(t => new { t, v = expr == null ? Cell(With(ctx, t)) : ToNumber(Eval(expr, With(ctx, t)), With(ctx, t)) }).ToList();
            var ranked = top ? values.OrderByDescending(x => x.v ?? double.MinValue) : values.OrderBy(x => x.v ?? double.MaxValue);
            return ranked.Select(x => x.t).ToList();
        }

        private List<Member[]> TakeToTotal(List<Member[]> ranked, Node expr, Dictionary<Dim, Member> ctx, double limit, bool percent)
        {
            double total = ranked.Sum(t => ToNumber(Eval(expr, With(ctx, t)), With(ctx, t)) ?? 0);
            double target = percent ? total * limit / 100 : limit;
            var result = new List<Member[]>();
            double sum = 0;
            foreach (Member[] t in ranked)
            {
                if (sum >= target && result.Count > 0) break;
                result.Add(t);
                sum += ToNumber(Eval(expr, With(ctx, t)), With(ctx, t)) ?? 0;
            }
            return result;
        }

        private List<Member[]> ToDate(Member m, string function)
        {
            // Y-T-D/H-T-D run from the first period of the year, Q-T-D/S-T-D/P-T-D from the first of
            // the quarter (the member's parent); M-T-D, W-T-D and D-T-D hold the member alone.
            Member scope = function == "YTD" || function == "HTD" ? m.Dim.Root : function == "QTD" || function == "STD" || function == "PTD" ? m.Parent : null;
            if (scope == null) return new List<Member[]> { new[] { m } };
            return scope.Descendants().Where(x => x.Generation == m.Generation && OrderKey(x, false) <= OrderKey(m, false)).Select(x => new[] { x }).ToList();
        }

        #endregion

        #region Values

        public static Dictionary<Dim, Member> With(Dictionary<Dim, Member> ctx, IEnumerable<Member> members)
        {
            var copy = new Dictionary<Dim, Member>(ctx);
            foreach (Member m in members)
                if (m != null) copy[m.Dim] = m;
            return copy;
        }

        private static double? Stored(Member m, IEnumerable<Member> attrFilters)
        {
            var filters = attrFilters.Where(f => f.Parent != null).ToList();
            if (filters.Count == 0) return m.Stored;
            double? sum = null;
            foreach (Member leaf in m.SelfAndDescendants().Where(x => x.Children.Count == 0 && x.Value.HasValue))
            {
                string v;
                if (filters.All(f => leaf.Attributes.TryGetValue(f.Dim.Name, out v) && v == f.Name))
                    sum = (sum ?? 0) + leaf.Value.Value;
            }
            return sum;
        }

        /// <summary>
        /// The value of a cell: a calculated member's formula (highest solve order first), else the
        /// product of the members' stored values; null for #Missing.
        /// </summary>
        public double? Cell(Dictionary<Dim, Member> ctx)
        {
            Member calc = ctx.Values.Where(m => m.IsCalculated).OrderByDescending(m => m.SolveOrder).FirstOrDefault();
            if (calc != null)
            {
                var inner = new Dictionary<Dim, Member>(ctx);
                inner[calc.Dim] = calc.Dim.Root;
                return ToNumber(Eval(_formulas[calc], inner), inner);
            }
            // Each member carries its own value, and a cell is the product of the chosen members'
            // values across every dimension, so 2 for a product and 3 for a month give 6; a server
            // cube instead stores one value for each intersection.
            double? result = 1;
            foreach (Dim d in _cube.Dims)
            {
                Member m;
                if (!ctx.TryGetValue(d, out m)) m = d.Root;
                var filters = ctx.Values.Where(a => a.Dim.Type == "attribute" && _cube.FindAttributeDim(a.Dim.Name).BaseDimension == d.Name);
                double? v = Stored(m, filters);
                if (!v.HasValue) return null;
                result *= v.Value;
            }
            return result;
        }

        public double? ToNumber(object o, Dictionary<Dim, Member> ctx)
        {
            if (o == null) return null;
            if (o is double) return (double)o;
            if (o is bool) return (bool)o ? 1 : 0;
            if (o is Dim) o = ((Dim)o).Root;
            if (o is Member) return Cell(With(ctx, new[] { (Member)o }));
            if (o is Member[]) return Cell(With(ctx, (Member[])o));
            if (o is string)
            {
                double d;
                return double.TryParse((string)o, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : (double?)null;
            }
            throw new MdxException("A number was expected");
        }

        private bool ToBool(object o, Dictionary<Dim, Member> ctx)
        {
            if (o is bool) return (bool)o;
            if (o is string) return string.Equals((string)o, "true", StringComparison.OrdinalIgnoreCase);
            double? d = ToNumber(o, ctx);
            return d.HasValue && d.Value != 0;
        }

        private static string ToText(object o)
        {
            return o is double ? ((double)o).ToString(CultureInfo.InvariantCulture) : o == null ? null : o.ToString();
        }

        private object Aggregate(string func, List<Node> args, Dictionary<Dim, Member> ctx)
        {
            List<Member[]> set = ToSet(Eval(args[0], ctx), ctx);
            var values = set.Select(t => args.Count > 1 ? ToNumber(Eval(args[1], With(ctx, t)), With(ctx, t)) : Cell(With(ctx, t)))
                            .Where(v => v.HasValue).Select(v => v.Value).ToList();
            // COUNT here counts only tuples that have a value, just like NONEMPTYCOUNT, whereas
            // MDX Count includes empty tuples unless it is told to exclude them.
            if (func == "NONEMPTYCOUNT" || func == "COUNT") return (double)values.Count;
            if (values.Count == 0) return null;
            switch (func)
            {
                case "SUM": return values.Sum();
                case "AVG": return values.Average();
                case "MAX": return values.Max();
                case "MIN": return values.Min();
                default:
                    double avg = values.Average();
                    double ss = values.Sum(v => (v - avg) * (v - avg));
                    int n = func == "STDDEVP" ? values.Count : values.Count - 1;
                    return n > 0 ? Math.Sqrt(ss / n) : (double?)null;
            }
        }

        #endregion

        public object Eval(Node node, Dictionary<Dim, Member> ctx)
        {
            if (node is Literal) return ((Literal)node).Value;
            if (node is Ident) return Resolve((Ident)node);
            if (node is SetLit) return EvalSetLit(((SetLit)node).Items, ctx);
            if (node is TupleLit)
            {
                var items = ((TupleLit)node).Items;
                if (items.Count == 1) return Eval(items[0], ctx);
                var values = items.Select(i => Eval(i, ctx)).ToList();
                if (values.Contains(null))
                    return null;
                if (values.All(v => v is Member || v is Dim))
                    return values.Select(v => v is Dim ? ((Dim)v).Root : (Member)v).ToArray();
                throw new MdxException("A tuple holds members only");
            }
            if (node is Unary)
            {
                var u = (Unary)node;
                object v = Eval(u.Operand, ctx);
                if (u.Op == "NOT") return !ToBool(v, ctx);
                double? d = ToNumber(v, ctx);
                return d.HasValue ? -d.Value : (object)null;
            }
            if (node is Binary) return EvalBinary((Binary)node, ctx);
            if (node is Dot) return EvalDot((Dot)node, ctx);
            return EvalCall((Call)node, ctx);
        }

        private object EvalBinary(Binary b, Dictionary<Dim, Member> ctx)
        {
            if (b.Op == "AND") return ToBool(Eval(b.Left, ctx), ctx) && ToBool(Eval(b.Right, ctx), ctx);
            if (b.Op == "OR") return ToBool(Eval(b.Left, ctx), ctx) || ToBool(Eval(b.Right, ctx), ctx);
            object l = Eval(b.Left, ctx), r = Eval(b.Right, ctx);
            if ((l is string || r is string) && "=<>".Contains(b.Op[0]))
            {
                int c = string.Compare(ToText(l), ToText(r), StringComparison.Ordinal);
                switch (b.Op) { case "=": return c == 0; case "<>": return c != 0; case "<": return c < 0; case ">": return c > 0; case "<=": return c <= 0; default: return c >= 0; }
            }
            double? x = ToNumber(l, ctx), y = ToNumber(r, ctx);
            if (!x.HasValue || !y.HasValue)
                return "=<>".Contains(b.Op[0]) ? (object)false : null;
            switch (b.Op)
            {
                case "+": return x + y;
                case "-": return x - y;
                case "*": return x * y;
                case "/": return y.Value == 0 ? (double?)null : x / y;
                case "=": return x == y;
                case "<>": return x != y;
                case "<": return x < y;
                case ">": return x > y;
                case "<=": return x <= y;
                default: return x >= y;
            }
        }

        private object Resolve(Ident id)
        {
            List<Member[]> cached;
            if (_setCache.TryGetValue(id.Name, out cached)) return cached;
            Node setNode;
            if (_sets.TryGetValue(id.Name, out setNode))
            {
                // Named sets are fixed for the query, so each is worked out once.
                List<Member[]> set = ToSet(Eval(setNode, DefaultContext()), null);
                _setCache[id.Name] = set;
                return set;
            }
            Member calc = _calc.FirstOrDefault(c => string.Equals(c.Name, id.Name, StringComparison.OrdinalIgnoreCase));
            if (calc != null) return calc;
            Dim dim = _cube.FindDim(id.Name) ?? _attrDims.FirstOrDefault(d => string.Equals(d.Name, id.Name, StringComparison.OrdinalIgnoreCase));
            if (dim != null) return dim;
            Member m = _cube.FindMember(id.Name);
            if (m != null) return m;
            foreach (Dim a in _attrDims)
            {
                m = a.Root.Children.FirstOrDefault(c => c.Name == id.Name);
                if (m != null) return m;
            }
            throw new MdxException("Unknown member [" + id.Name + "] used in query");
        }

        private object EvalDot(Dot d, Dictionary<Dim, Member> ctx)
        {
            object target = Eval(d.Target, ctx);
            Member member = target as Member ?? (target is Dim ? ((Dim)target).Root : null);
            string name = d.Name.ToUpperInvariant();
            if (!d.Bracketed && member != null)
            {
                switch (name)
                {
                    case "CURRENTMEMBER":
                        Member current;
                        return ctx != null && ctx.TryGetValue(member.Dim, out current) ? current : member.Dim.Root;
                    case "CHILDREN": return member.Children.Select(c => new[] { c }).ToList();
                    case "PARENT": return member.Parent;
                    case "MEMBER_NAME": return member.Name;
                    case "MEMBER_ALIAS": return member.Alias(_aliasTable);
                    case "DIMENSION": return member.Dim;
                    case "LEVELS": return new LevelSpec { Level = (int)(ToNumber(Eval(d.Args[0], ctx), ctx) ?? 0) };
                }
            }
            if (member != null)
            {
                AttributeDim attr = _cube.FindAttributeDim(d.Name);
                if (attr != null)
                {
                    string v;
                    return member.Attributes.TryGetValue(attr.Name, out v) ? v : null;
                }
                Member child = member.Descendants().FirstOrDefault(c => string.Equals(c.Name, d.Name, StringComparison.OrdinalIgnoreCase))
                    ?? _calc.FirstOrDefault(c => c.Dim == member.Dim && string.Equals(c.Name, d.Name, StringComparison.OrdinalIgnoreCase))
                    ?? _cube.FindMember(d.Name, member.Dim);
                if (child != null) return child;
            }
            throw new MdxException("Unknown member [" + d.Name + "] used in query");
        }

        private object EvalCall(Call c, Dictionary<Dim, Member> ctx)
        {
            List<Node> a = c.Args;
            switch (c.Func)
            {
                case "CROSSJOIN":
                    {
                        var left = ToSet(Eval(a[0], ctx), ctx);
                        var right = ToSet(Eval(a[1], ctx), ctx);
                        return left.SelectMany(l => right.Select(r => l.Concat(r).ToArray())).ToList();
                    }
                case "UNION":
                    {
                        var all = ToSet(Eval(a[0], ctx), ctx).Concat(ToSet(Eval(a[1], ctx), ctx)).ToList();
                        // Any third argument keeps duplicates, not only the ALL keyword that MDX
                        // defines for this.
                        return a.Count > 2 ? all : Distinct(all);
                    }
                case "EXCEPT":
                    {
                        var right = ToSet(Eval(a[1], ctx), ctx);
                        return ToSet(Eval(a[0], ctx), ctx).Where(t => !right.Any(r => SameTuple(r, t))).ToList();
                    }
                case "DISTINCT": return Distinct(ToSet(Eval(a[0], ctx), ctx));
                // Any second argument is taken as POST.
                case "HIERARCHIZE": return Hierarchize(ToSet(Eval(a[0], ctx), ctx), a.Count > 1);
                case "FILTER": return ToSet(Eval(a[0], ctx), ctx).Where(t => ToBool(Eval(a[1], With(ctx, t)), With(ctx, t))).ToList();
                case "ORDER":
                    {
                        var set = ToSet(Eval(a[0], ctx), ctx);
                        // ASC and DESC sort the whole set flat here, as BASC and BDESC do in MDX,
                        // where ASC and DESC keep children under their parents.
                        string dir = a.Count > 2 && a[2] is Ident ? ((Ident)a[2]).Name.ToUpperInvariant() : "ASC";
                        var keyed = set.Select(t => new { t, k = Eval(a[1], With(ctx, t)), c = With(ctx, t) }).ToList();
                        bool text = keyed.Any(x => x.k is string);
                        var sorted = text
                            ? (dir.Contains("DESC") ? keyed.OrderByDescending(x => ToText(x.k), StringComparer.OrdinalIgnoreCase) : keyed.OrderBy(x => ToText(x.k), StringComparer.OrdinalIgnoreCase))
                            : (dir.Contains("DESC") ? keyed.OrderByDescending(x => ToNumber(x.k, x.c) ?? double.MinValue) : keyed.OrderBy(x => ToNumber(x.k, x.c) ?? double.MaxValue));
                        return sorted.Select(x => x.t).ToList();
                    }
                case "TOPCOUNT":
                case "BOTTOMCOUNT":
                    {
                        var set = ToSet(Eval(a[0], ctx), ctx);
                        int n = (int)(ToNumber(Eval(a[1], ctx), ctx) ?? 0);
                        var ranked = a.Count > 2 ? Rank(set, a[2], ctx, c.Func == "TOPCOUNT") : set;
                        return ranked.Take(n).ToList();
                    }
                case "TOPPERCENT":
                case "BOTTOMPERCENT":
                case "TOPSUM":
                case "BOTTOMSUM":
                    {
                        bool top = c.Func.StartsWith("TOP");
                        var ranked = Rank(ToSet(Eval(a[0], ctx), ctx), a[2], ctx, top);
                        return TakeToTotal(ranked, a[2], ctx, ToNumber(Eval(a[1], ctx), ctx) ?? 0, c.Func.EndsWith("PERCENT"));
                    }
                case "DESCENDANTS":
                    {
                        object o = Eval(a[0], ctx);
                        Member m = o as Member ?? (o is Dim ? ((Dim)o).Root : null);
                        if (m == null) throw new MdxException("DESCENDANTS needs a member");
                        IEnumerable<Member> all = m.SelfAndDescendants();
                        // Any level spec keeps only the leaves, whatever level number it holds,
                        // and a third flags argument is never read; MDX Levels(n) would pick the
                        // members of level n.
                        if (a.Count > 1 && Eval(a[1], ctx) is LevelSpec)
                            all = all.Where(x => x.Children.Count == 0);
                        return all.Select(x => new[] { x }).ToList();
                    }
                case "ATTRIBUTE":
                    {
                        object o = Eval(a[0], ctx);
                        // The attribute member itself comes back as a set, where the server's
                        // Attribute returns the base members that carry that attribute value.
                        return ToSet(o, ctx);
                    }
                case "STRTOMBR":
                    return Eval(ParseAll(ToText(Eval(a[0], ctx)).Replace('|', '.').Replace('@', '.')), ctx);
                case "SUM":
                case "AVG":
                case "MAX":
                case "MIN":
                case "COUNT":
                case "NONEMPTYCOUNT":
                case "STDDEV":
                case "STDDEVP":
                    return Aggregate(c.Func, a, ctx);
                case "HTD":
                case "YTD":
                case "STD":
                case "PTD":
                case "QTD":
                case "MTD":
                case "WTD":
                case "DTD":
                    {
                        Member m = Eval(a[0], ctx) as Member;
                        if (m == null) throw new MdxException(c.Func + " needs a member");
                        return ToDate(m, c.Func);
                    }
                case "ROUND":
                    {
                        double? v = ToNumber(Eval(a[0], ctx), ctx);
                        return v.HasValue ? Math.Round(v.Value, (int)(ToNumber(Eval(a[1], ctx), ctx) ?? 0), MidpointRounding.AwayFromZero) : (object)null;
                    }
                case "IIF": return ToBool(Eval(a[0], ctx), ctx) ? Eval(a[1], ctx) : Eval(a[2], ctx);
                case "INSTR":
                    {
                        int start = (int)(ToNumber(Eval(a[0], ctx), ctx) ?? 1);
                        string s = ToText(Eval(a[1], ctx)) ?? string.Empty, p = ToText(Eval(a[2], ctx)) ?? string.Empty;
                        var cmp = a.Count > 3 && ToBool(Eval(a[3], ctx), ctx) ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
                        return (double)(s.IndexOf(p, Math.Max(0, start - 1), cmp) + 1);
                    }
                case "LEN": return (double)(ToText(Eval(a[0], ctx)) ?? string.Empty).Length;
                case "RIGHT":
                    {
                        string s = ToText(Eval(a[0], ctx)) ?? string.Empty;
                        int n = Math.Min(s.Length, (int)(ToNumber(Eval(a[1], ctx), ctx) ?? 0));
                        return s.Substring(s.Length - n);
                    }
                case "LOWER": return (ToText(Eval(a[0], ctx)) ?? string.Empty).ToLowerInvariant();
                case "ISUDA":
                    {
                        Member m = Eval(a[0], ctx) as Member;
                        string uda = ToText(Eval(a[1], ctx));
                        return m != null && m.Udas.Any(u => string.Equals(u, uda, StringComparison.OrdinalIgnoreCase));
                    }
            }
            throw new MdxException("Unsupported function " + c.Func);
        }
    }
}
