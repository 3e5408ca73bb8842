// Stand-in for an OLAP (multidimensional) server's cube: the outline (dimensions, members, aliases,
// attributes, UDAs) and the cell values, read from the small data file cube.xml.
namespace OlapServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    public class Member
    {
        public string Name;
        public Dim Dim;
        public Member Parent;
        public readonly List<Member> Children = new List<Member>();
        public readonly Dictionary<string, string> Aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, string> Attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public readonly List<string> Udas = new List<string>();
        public double? Value;
        public int Generation;
        // Calculated members (WITH MEMBER) carry their formula.
        public string Formula;
        public int SolveOrder;

        public bool IsCalculated { get { return Formula != null; } }

        public string Alias(string table)
        {
            string alias;
            return table != null && Aliases.TryGetValue(table, out alias) ? alias : Name;
        }

        public IEnumerable<Member> Descendants()
        {
            foreach (Member c in Children)
            {
                yield return c;
                foreach (Member d in c.Descendants())
                    yield return d;
            }
        }

        public IEnumerable<Member> SelfAndDescendants()
        {
            return new[] { this }.Concat(Descendants());
        }

        /// <summary>Stored value: a level-0 member's own, else the sum of its children's (null when none has one).</summary>
        public double? Stored
        {
            get
            {
                // Each child's value is simply added, and an upper member's own Value is never
                // used; the consolidation operators that let a server outline subtract, multiply
                // or ignore a child, and values stored at upper levels, are not modelled.
                if (Children.Count == 0)
                    return Value;
                double? sum = null;
                foreach (Member c in Children)
                {
                    double? v = c.Stored;
                    if (v.HasValue)
                        sum = (sum ?? 0) + v.Value;
                }
                return sum;
            }
        }

        public override string ToString() { return Name; }
    }

    public class Dim
    {
        public string Name;
        public string Type;
        public Member Root;
        public string[] DtsMembers = new string[0];

        public IEnumerable<Member> Members { get { return Root.SelfAndDescendants(); } }
    }

    public class AttributeDim
    {
        public string Name, BaseDimension, Type;
    }

    public class Cube
    {
        public string App, Name, Url, Server;
        public readonly List<Dim> Dims = new List<Dim>();
        public readonly List<AttributeDim> AttributeDims = new List<AttributeDim>();
        public string[] AliasTables = new string[0];

        public static Cube Load(Stream stream)
        {
            XElement root = XElement.Load(stream);
            var cube = new Cube
            {
                App = (string)root.Attribute("app"),
                Name = (string)root.Attribute("name"),
                Url = (string)root.Attribute("url"),
                Server = (string)root.Attribute("server"),
                AliasTables = ((string)root.Element("aliasTables") ?? string.Empty).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)
            };
            foreach (XElement a in root.Elements("attributeDim"))
                cube.AttributeDims.Add(new AttributeDim { Name = (string)a.Attribute("name"), BaseDimension = (string)a.Attribute("base"), Type = (string)a.Attribute("type") });
            foreach (XElement d in root.Elements("dim"))
            {
                var dim = new Dim { Name = (string)d.Attribute("name"), Type = (string)d.Attribute("type") ?? "none" };
                dim.DtsMembers = ((string)d.Attribute("dts") ?? string.Empty).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                dim.Root = new Member { Name = dim.Name, Dim = dim, Generation = 1 };
                cube.Dims.Add(dim);
                cube.LoadMembers(d, dim.Root);
            }
            return cube;
        }

        private void LoadMembers(XElement parent, Member parentMember)
        {
            foreach (XElement e in parent.Elements("member"))
            {
                var m = new Member { Name = (string)e.Attribute("name"), Dim = parentMember.Dim, Parent = parentMember, Generation = parentMember.Generation + 1 };
                foreach (string table in AliasTables)
                {
                    string alias = (string)e.Attribute(table.Replace(' ', '_'));
                    if (alias != null)
                        m.Aliases[table] = alias;
                }
                foreach (AttributeDim a in AttributeDims)
                {
                    string v = (string)e.Attribute(a.Name);
                    if (v != null)
                        m.Attributes[a.Name] = v;
                }
                string value = (string)e.Attribute("value");
                if (value != null)
                    m.Value = double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                string uda = (string)e.Attribute("uda");
                if (uda != null)
                    m.Udas.AddRange(uda.Split('|'));
                parentMember.Children.Add(m);
                LoadMembers(e, m);
            }
        }

        public Dim FindDim(string name)
        {
            return Dims.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A member by name, else by alias in any alias table.</summary>
        public Member FindMember(string name, Dim within = null)
        {
            IEnumerable<Member> all = (within != null ? new[] { within } : (IEnumerable<Dim>)Dims).SelectMany(d => d.Members);
            return all.FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase))
                ?? all.FirstOrDefault(m => m.Aliases.Values.Any(a => string.Equals(a, name, StringComparison.OrdinalIgnoreCase)));
        }

        public AttributeDim FindAttributeDim(string name)
        {
            return AttributeDims.FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
