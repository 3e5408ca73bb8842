// Stand-in analytics server (see Server.cs): the subject areas (subjectArea elements of the data
// file) and the report editor. An analysis being designed is kept as an analysis element like
// those of the catalog; its XML is the report XML, and saving it puts it into the catalog.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.model;

namespace AnalyticsServer
{
    public partial class Services
    {
        private XElement draft;
        private string draftPath;
        private readonly Dictionary<string, XElement> drafts = new Dictionary<string, XElement>();

        private XElement Draft(string name)
        {
            XElement e;
            return drafts.TryGetValue(name ?? "", out e) ? e : null;
        }

        private XElement SubjectAreaOf(string name)
        {
            return catalog.Root.Elements("subjectArea").First(s => (string)s.Attribute("name") == name);
        }

        private static SubjectArea Area(XElement sa)
        {
            return new SubjectArea { NameDescr = Name(sa) };
        }

        private static PresentationColumn PColumn(XElement col)
        {
            bool measure = (bool?)col.Attribute("measure") == true;
            return new PresentationColumn { NameDescr = Name(col), DataType = measure ? DataType.DOUBLE : DataType.VARCHAR, Aggregatable = measure };
        }

        /// <summary>The rows of an analysis: its own, else its columns' values from its subject area.</summary>
        private List<string[]> Rows(XElement analysis)
        {
            if (analysis.Elements("row").Any())
                return analysis.Elements("row").Select(r => r.Value.Split(';')).ToList();
            XElement sa = SubjectAreaOf((string)analysis.Attribute("subjectArea"));
            List<string> formulas = sa.Elements("table").SelectMany(t => t.Elements("column").Select(c => Formula(t, c))).ToList();
            List<int> index = analysis.Elements("column").Select(c => formulas.IndexOf((string)c.Attribute("formula"))).ToList();
            return sa.Elements("row").Select(r => r.Value.Split(';')).Select(r => index.Select(i => r[i]).ToArray()).ToList();
        }

        private static string Formula(XElement table, XElement column)
        {
            return "\"" + (string)table.Attribute("name") + "\".\"" + (string)column.Attribute("name") + "\"";
        }

        private object Rpd(string method, object[] args)
        {
            switch (method)
            {
                case "getSubjectAreas": return catalog.Root.Elements("subjectArea").Select(Area).ToList();
                case "getSubjectArea": return Area(SubjectAreaOf((string)args[0]));
                case "getSubjectAreaChildTables":
                    return SubjectAreaOf((string)args[0]).Elements("table").Select(t => new PresentationTable { NameDescr = Name(t), RootSubjectArea = Area(SubjectAreaOf((string)args[0])) }).ToList();
                case "getPresentationTableChildColumns":
                    return Table((string)args[0], (string)args[1]).Elements("column").Select(PColumn).ToList();
                case "getPresentationColumn":
                    if (!(args[2] is string))
                        return PColumn(ColumnOf((string)args[0], (string)args[1]));
                    return PColumn(Table((string)args[0], (string)args[1]).Elements("column").First(c => (string)c.Attribute("name") == (string)args[2]));
                case "getColumnDataType": return PColumn(ColumnOf((string)args[0], (string)args[1])).DataType;
            }
            return null;
        }

        /// <summary>
        /// The column of a formula ("Table"."Column", or prefixed with the subject area's name) in
        /// a subject area, or in the subject area of the analysis at that path.
        /// </summary>
        private XElement ColumnOf(string areaOrPath, string formula)
        {
            XElement sa = catalog.Root.Elements("subjectArea").FirstOrDefault(s => (string)s.Attribute("name") == areaOrPath)
                ?? SubjectAreaOf((string)Analysis(areaOrPath).Attribute("subjectArea"));
            XElement col = sa.Elements("table").SelectMany(t => t.Elements("column").Where(c => formula == Formula(t, c) || formula.EndsWith("." + Formula(t, c)))).FirstOrDefault();
            if (col == null)
                throw new ServiceException("Server.Metadata", "No column " + formula + " in " + areaOrPath);
            return col;
        }

        private XElement Table(string sa, string table)
        {
            return SubjectAreaOf(sa).Elements("table").First(t => (string)t.Attribute("name") == table);
        }

        /// <summary>A report definition from report XML; it is named after the draft it stands for.</summary>
        private ReportDefn FromXml(string xml)
        {
            XElement e = XElement.Parse(xml);
            string name = (string)e.Attribute("name") ?? "adhoc" + drafts.Count;
            drafts[name] = e;
            return Report(e, name);
        }

        /// <summary>The report editor's calls (its table, pivot and filter editors' calls too).</summary>
        private object Editor(string svs, string method, object[] args)
        {
            switch (method)
            {
                case "initialize":
                    XElement from = args.Length < 2 ? null : args[0] is IReport ? Draft(((MetadataObjDefn)args[0]).NameDescr.Name)
                        : args[args.Length - 2] is string ? XElement.Parse((string)args[args.Length - 2]) : null;
                    draft = from != null ? new XElement(from) : new XElement("analysis", new XAttribute("name", "adhoc" + drafts.Count), new XAttribute("displayName", "Untitled"));
                    drafts[(string)draft.Attribute("name")] = draft;
                    return null;
                case "setSubjectArea":
                    draft.SetAttributeValue("subjectArea", args[0] is SubjectArea ? ((SubjectArea)args[0]).NameDescr.Name : (string)args[0]);
                    return null;
                case "addPresentationColumn":
                    string[] names = args[0] is PresentationColumn ? null : new[] { (string)args[0], (string)args[1], (string)args[2] };
                    XElement table = names == null ? null : Table(names[0], names[1]);
                    XElement col = table == null ? null : table.Elements("column").First(c => (string)c.Attribute("name") == names[2]);
                    if (col == null)
                    {
                        string pname = ((PresentationColumn)args[0]).NameDescr.Name;
                        table = SubjectAreaOf((string)draft.Attribute("subjectArea")).Elements("table").First(t => t.Elements("column").Any(c => (string)c.Attribute("name") == pname));
                        col = table.Elements("column").First(c => (string)c.Attribute("name") == pname);
                    }
                    string id = "c" + draft.Elements("column").Count();
                    draft.Add(new XElement("column", new XAttribute("id", id), new XAttribute("formula", Formula(table, col)),
                        new XAttribute("label", (string)col.Attribute("displayName") ?? (string)col.Attribute("name")), col.Attribute("measure")));
                    return id;
                case "getCriteriaColumnIds": return draft.Elements("column").Select(c => (string)c.Attribute("id")).ToList();
                case "getCriteriaColumnById": return Criteria(draft).Columns.FirstOrDefault(c => ((oracle.bi.ui.cs.svs.metadata.ColumnDefn)c).Id == (string)args[0]);
                case "createDefaultViews":
                    draft.Elements("view").Remove();
                    draft.Add(new XElement("view", new XAttribute("name", "tableView!1"), new XAttribute("type", "table")));
                    return null;
                case "setSelectedTabularViewType":
                    bool pivot = args[0].ToString().Contains("PIVOT");
                    draft.Elements("view").Remove();
                    draft.Add(new XElement("view", new XAttribute("name", pivot ? "pivotTableView!1" : "tableView!1"), new XAttribute("type", pivot ? "pivot" : "table")));
                    return null;
                case "getReportXML": return draft.ToString();
                case "getReportDefn": return Report(draft, (string)draft.Attribute("name"));
                case "getSubjectArea": return draft.Attribute("subjectArea") == null ? null : Area(SubjectAreaOf((string)draft.Attribute("subjectArea")));
                case "getTableViewDefn":
                case "getPivotViewDefn":
                    return Report(draft, (string)draft.Attribute("name")).Views.FirstOrDefault();
                case "getViewColumnIds":
                    return draft.Elements("column").Where(c => (bool?)c.Attribute("measure") != true == args[0].ToString().StartsWith("ROW")).Select(c => (string)c.Attribute("id")).ToList();
                case "getCriteriaColumns": return Criteria(draft).Columns;
                case "getExcludedColumns": return new List<oracle.bi.ui.cs.svs.metadata.IColumn>();
                case "getColumnFilterModel": return new List<oracle.bi.ui.cs.svs.editor.filter.FilterEditorModel__FilterModel>();
                case "setReportName":
                    draftPath = (string)args[0];
                    return null;
                case "saveReport":
                    return Publish();
                case "deinitialize": return null;
                case "removeColumns":
                    var removed = ((System.Collections.IEnumerable)args[0]).Cast<object>().Select(System.Convert.ToString).ToList();
                    draft.Elements("column").Where(c => removed.Contains((string)c.Attribute("id"))).Remove();
                    return null;
                // The table and pivot editors' layout calls: the stand-in lays a view out from its
                // columns alone, so they change nothing it answers.
                case "addColumns":
                case "moveColumns":
                case "moveColumnFirst":
                case "removeAllColumns":
                case "enableTableEdgeSummary":
                case "enableTableColumnSummary":
                    return true;
            }
            throw new ServiceException("Server.Unsupported", svs + "." + method + " is not served by the stand-in");
        }

        /// <summary>saveReport: the draft goes into the catalog folder of the name set, replacing an item of that name.</summary>
        private object Publish()
        {
            int slash = draftPath.LastIndexOf('/');
            XElement folder = Item(slash <= 0 ? "/" : draftPath.Substring(0, slash));
            string name = draftPath.Substring(slash + 1);
            folder.Elements().Where(e => (string)e.Attribute("name") == name).Remove();
            XElement saved = new XElement(draft);
            saved.SetAttributeValue("name", name);
            saved.SetAttributeValue("displayName", name);
            saved.SetAttributeValue("owner", (string)LoggedOn().Attribute("name"));
            saved.Add(Rows(draft).Select(r => new XElement("row", string.Join(";", r))));
            folder.Add(saved);
            return null;
        }

        /// <summary>getCatalogTreeModel: the catalog's root folder with its children.</summary>
        private MetadataTreeModel Tree()
        {
            return new MetadataTreeModel { Root = new FolderDefn { NameDescr = new NameDescr { Name = "/", DisplayName = "/" }, Children = Children("/") }, Loaded = true };
        }
    }
}
