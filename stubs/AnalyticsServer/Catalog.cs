// Stand-in analytics server (see Server.cs): the data file, read into an XML tree.
using System.Linq;
using System.Xml.Linq;

namespace AnalyticsServer
{
    public class Catalog
    {
        public XElement Root { get; private set; }

        public static Catalog Load(string file)
        {
            return new Catalog { Root = XDocument.Load(file).Root };
        }

        private static readonly string[] Items = { "folder", "analysis", "dashboard", "page" };

        /// <summary>
        /// The catalog item at a path such as "/shared/Sales/Revenue"; "/" is the root. Only
        /// folders, analyses, dashboards and their pages are items: subject areas, users and an
        /// analysis' parts are not found by path.
        /// </summary>
        public XElement Find(string path)
        {
            XElement e = Root;
            foreach (string part in path.Trim('/').Split('/').Where(p => p.Length > 0))
            {
                e = e.Elements().FirstOrDefault(c => Items.Contains(c.Name.LocalName) && (string)c.Attribute("name") == part);
                if (e == null)
                    return null;
            }
            return e;
        }

        public XElement User(string name)
        {
            return Root.Elements("user").FirstOrDefault(u => (string)u.Attribute("name") == name);
        }
    }
}
