// Stand-in for the OLAP server behind the add-in core's multidimensional provider. It answers the XML
// requests a connection sends (request_MDXQueryExecute, req_EnumAliasTables, req_EnumMembers) from the
// stand-in cube in cube.xml, and registers itself with the stand-in core (StandInServers) under the
// provider's display name and under the cube's URL.
namespace OlapServer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Xml.Linq;
    using Oracle.SmartView.Interop.SVRC;

    public static class OlapStandIn
    {
        public const string ProviderDisplayName = "Analytic Services Smart View Provider";

        public static Cube Cube { get; private set; }

        /// <summary>
        /// Loads the cube (the embedded cube.xml unless a file is named) and registers the server.
        /// </summary>
        public static Cube Register(string dataFile = null)
        {
            using (Stream s = dataFile != null ? File.OpenRead(dataFile) : typeof(OlapStandIn).Assembly.GetManifestResourceStream("OlapServer.cube.xml"))
                Cube = Cube.Load(s);
            StandInServers.Register(ProviderDisplayName, Handle);
            if (!string.IsNullOrEmpty(Cube.Url))
                StandInServers.Register(Cube.Url, Handle);
            return Cube;
        }

        public static string Handle(string request)
        {
            try
            {
                string root = Regex.Match(request ?? string.Empty, @"<\s*([A-Za-z_]+)").Groups[1].Value;
                switch (root)
                {
                    case "request_MDXQueryExecute": return ExecuteMdx(request);
                    case "req_EnumAliasTables":
                        return new XElement("res_EnumAliasTables", new XElement("alsTbls", string.Join("|", Cube.AliasTables))).ToString(SaveOptions.DisableFormatting);
                    case "req_EnumMembers": return EnumMembers(XElement.Parse(request));
                    case "req_GetAttributeInfo":
                        return new XElement("res_GetAttributeInfo", Cube.AttributeDims.Select(a =>
                            new XElement("attrDim", new XAttribute("name", a.Name), new XAttribute("base", a.BaseDimension), new XAttribute("type", a.Type)))).ToString(SaveOptions.DisableFormatting);
                    case "req_EnumUDAs":
                        {
                            Dim dim = Cube.FindDim((string)XElement.Parse(request).Element("dim"));
                            var udas = dim == null ? new string[0] : dim.Members.SelectMany(m => m.Udas).Distinct().ToArray();
                            return new XElement("res_EnumUDAs", new XElement("udas", string.Join("|", udas))).ToString(SaveOptions.DisableFormatting);
                        }
                }
                throw new MdxException("Unsupported request " + root);
            }
            catch (Exception ex)
            {
                return new XElement("exception", new XAttribute("type", "error"), new XElement("desc", ex.Message)).ToString(SaveOptions.DisableFormatting);
            }
        }

        private static string EnumMembers(XElement request)
        {
            Dim dim = Cube.FindDim((string)request.Element("dim"));
            if (dim == null)
                throw new MdxException("Unknown dimension " + (string)request.Element("dim"));
            bool dts = request.Descendants("filter").Any(f => (string)f.Attribute("name") == "DTS");
            string[] names = dts ? dim.DtsMembers : dim.Members.Select(m => m.Name).ToArray();
            return new XElement("res_EnumMembers", new XElement("mbrs", string.Join("|", names))).ToString(SaveOptions.DisableFormatting);
        }

        private static string Decode(string s)
        {
            return s.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
        }

        private class AxisSpec
        {
            public bool NonEmpty;
            public Node Set;
            public readonly List<string> Properties = new List<string>();
            public List<Member[]> Tuples;
        }

        /// <summary>
        /// Runs the MDX in the request. The query text is taken as it stands between the query tags,
        /// since MDX operators such as "&lt;&gt;" may come unescaped.
        /// </summary>
        private static string ExecuteMdx(string request)
        {
            Match tag = Regex.Match(request, @"<query\b([^>]*)>");
            int end = request.LastIndexOf("</query>", StringComparison.Ordinal);
            if (!tag.Success || end < tag.Index)
                throw new MdxException("No query in request");
            string mdx = Decode(request.Substring(tag.Index + tag.Length, end - tag.Index - tag.Length));
            string alsTbl = Regex.Match(tag.Groups[1].Value, "alsTbl\\s*=\\s*\"([^\"]*)\"").Groups[1].Value;
            bool dataLess = Regex.Match(tag.Groups[1].Value, "dataLess\\s*=\\s*\"([^\"]*)\"").Groups[1].Value == "1";
            var engine = new MdxEngine(Cube, alsTbl == "none" || alsTbl.Length == 0 ? null : alsTbl);

            var p = new Parser(mdx);
            if (p.Accept("WITH"))
            {
                while (!p.IsWord("SELECT"))
                {
                    if (p.Accept("SET"))
                    {
                        string name = p.Next().Text;
                        p.Expect("AS");
                        engine.DeclareSet(name, p.Next().Text);
                    }
                    else if (p.Accept("MEMBER"))
                    {
                        string dim = p.Next().Text;
                        p.Expect(".");
                        string name = p.Next().Text;
                        p.Expect("AS");
                        string formula = p.Next().Text;
                        int solveOrder = 0;
                        if (p.Accept(","))
                        {
                            p.Expect("SOLVE_ORDER");
                            p.Expect("=");
                            solveOrder = int.Parse(p.Next().Text, CultureInfo.InvariantCulture);
                        }
                        engine.DeclareMember(dim, name, formula, solveOrder);
                    }
                    else
                        throw new MdxException("Syntax error near " + p.Next().Text);
                }
            }
            p.Expect("SELECT");
            var axes = new SortedDictionary<int, AxisSpec>();
            while (!p.IsWord("FROM"))
            {
                var axis = new AxisSpec();
                if (p.Accept("NON"))
                {
                    p.Expect("EMPTY");
                    axis.NonEmpty = true;
                }
                axis.Set = p.Expr();
                if (p.Accept("PROPERTIES"))
                {
                    do axis.Properties.Add(p.Next().Text.ToUpperInvariant()); while (p.Accept(","));
                }
                p.Expect("ON");
                string on = p.Next().Text.ToUpperInvariant();
                axes[on == "COLUMNS" ? 0 : on == "ROWS" ? 1 : int.Parse(on, CultureInfo.InvariantCulture)] = axis;
                p.Accept(",");
            }
            p.Expect("FROM");
            string app = p.Next().Text;
            p.Expect(".");
            string cube = p.Next().Text;
            if (!string.Equals(app, Cube.App, StringComparison.OrdinalIgnoreCase) || !string.Equals(cube, Cube.Name, StringComparison.OrdinalIgnoreCase))
                throw new MdxException("Cube [" + app + "].[" + cube + "] does not exist");
            Dictionary<Dim, Member> ctx = engine.DefaultContext();
            if (p.Accept("WHERE"))
                ctx = MdxEngine.With(ctx, engine.ToSet(engine.Eval(p.Expr(), ctx), ctx)[0]);
            if (!p.AtEnd)
                throw new MdxException("Syntax error near " + p.Peek.Text);

            foreach (AxisSpec axis in axes.Values)
                axis.Tuples = engine.ToSet(engine.Eval(axis.Set, ctx), ctx);
            AxisSpec cols = axes.ContainsKey(0) ? axes[0] : null, rows = axes.ContainsKey(1) ? axes[1] : null;
            Func<Member[], Member[], double?> cell = (r, c) => engine.Cell(MdxEngine.With(MdxEngine.With(ctx, r ?? new Member[0]), c));
            // Unlike standard MDX, where NON EMPTY also filters a lone axis against the slicer,
            // this stub applies NON EMPTY only when both a columns axis and a rows axis are
            // present, so a query with one axis keeps all its empty tuples.
            if (cols != null && rows != null)
            {
                if (rows.NonEmpty)
                    rows.Tuples = rows.Tuples.Where(r => cols.Tuples.Any(c => cell(r, c).HasValue)).ToList();
                if (cols.NonEmpty)
                    cols.Tuples = cols.Tuples.Where(c => rows.Tuples.Any(r => cell(r, c).HasValue)).ToList();
            }

            var usedDims = new HashSet<Dim>(axes.Values.SelectMany(a => a.Tuples.SelectMany(t => t.Select(m => m.Dim))));
            var metadata = new XElement("metadata", new XElement("axes", axes.Values.Select((a, i) => AxisElement(a, engine, i * 10))),
                new XElement("slicer", Cube.Dims.Where(d => !usedDims.Contains(d)).Select(d => new XElement("dim", new XAttribute("name", d.Name)))));
            var response = new XElement("res_MDXQueryExecute", metadata);
            if (!dataLess && cols != null)
            {
                var values = new List<string>();
                var status = new List<string>();
                // Only the rows and columns axes feed the cell values here. Axes numbered 2 or
                // higher are listed in the metadata, but their members never enter a cell's
                // context, whereas standard MDX would cross every axis into the cellset.
                foreach (Member[] r in rows != null ? rows.Tuples : new List<Member[]> { null })
                {
                    foreach (Member[] c in cols.Tuples)
                    {
                        double? v = cell(r, c);
                        values.Add(v.HasValue ? Math.Round(v.Value, 2).ToString(CultureInfo.InvariantCulture) : "#Missing");
                        status.Add(v.HasValue ? "0" : "9");
                    }
                }
                response.Add(new XElement("data", new XElement("values", string.Join("|", values)), new XElement("status", string.Join("|", status))));
            }
            return response.ToString(SaveOptions.DisableFormatting);
        }

        private static XElement AxisElement(AxisSpec axis, MdxEngine engine, int firstId)
        {
            var props = new List<string>();
            if (axis.Properties.Contains("MEMBER_ALIAS") && engine.AliasTable != null) props.Add("MEMBER_ALIAS");
            if (axis.Properties.Contains("GEN_NUMBER")) props.Add("GEN_NUMBER");
            if (axis.Properties.Contains("MEMBER_UNIQUE_NAME")) props.Add("MEMBER_UNIQUE_NAME");
            Member[] first = axis.Tuples.FirstOrDefault() ?? new Member[0];
            var element = new XElement("axis", new XAttribute("tupleCount", axis.Tuples.Count));
            for (int d = 0; d < first.Length; d++)
                element.Add(new XElement("dim", new XAttribute("name", first[d].Dim.Name), new XAttribute("id", firstId + d),
                    new XElement("availProperties", props.Select((p, i) => new XElement("prop", new XAttribute("name", p), new XAttribute("id", i))))));
            foreach (Member[] tuple in axis.Tuples)
            {
                element.Add(new XElement("cluster", tuple.Select((m, d) => new XElement("dim", new XAttribute("id", firstId + d),
                    new XElement("member", m.Name),
                    props.Select((p, i) => new XElement("propVal", new XAttribute("id", i),
                        p == "MEMBER_ALIAS" ? m.Alias(engine.AliasTable) : p == "GEN_NUMBER" ? m.Generation.ToString(CultureInfo.InvariantCulture) : m.Name))))));
            }
            return element;
        }
    }
}
