// Stand-in analytics server (see Server.cs): catalog answers of the metadata service - folders,
// dashboards with pages, analyses with their views - built as 003's model objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.chart;
using oracle.bi.ui.cs.svs.metadata.dashboard;
using oracle.bi.ui.cs.svs.metadata.pivot;
using oracle.bi.ui.cs.svs.metadata.table;
using oracle.bi.ui.cs.svs.metadata.text;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.expression;

namespace AnalyticsServer
{
    public partial class Services
    {
        /// <summary>The name of a catalog element; a catalog item (path given) is named by its full path.</summary>
        private static NameDescr Name(XElement e, string path = null)
        {
            string name = (string)e.Attribute("name");
            return new NameDescr { Name = path ?? name, DisplayName = (string)e.Attribute("displayName") ?? name };
        }

        private XElement Item(string path)
        {
            XElement e = catalog.Find(path);
            if (e == null)
                throw new ServiceException("Server.Metadata", "Path not found: " + path);
            return e;
        }

        private List<IMetadataObjDefn> Children(string path)
        {
            return Item(path).Elements().Select(e => Defn(e, path.TrimEnd('/') + "/" + (string)e.Attribute("name")))
                .Where(d => d != null).ToList();
        }

        /// <summary>The model object of a catalog element; null for elements that are not items.</summary>
        private IMetadataObjDefn Defn(XElement e, string path)
        {
            switch (e.Name.LocalName)
            {
                case "folder": return new FolderDefn { NameDescr = Name(e, path), Properties = Properties(e) };
                case "dashboard": return new DashboardDefn { NameDescr = Name(e, path), Type = MetadataObjDefn__Type.DASHBOARD };
                case "page": return Page(e, path);
                case "analysis": return Report(e, path);
            }
            return null;
        }

        /// <summary>A dashboard page: one section holding a report view per listed view.</summary>
        private DashboardPageDefn Page(XElement e, string path)
        {
            // Each page comes back with exactly one section, always named section1, whatever
            // layout the page element describes; only the page's view elements are read.
            DashboardSectionDefn section = new DashboardSectionDefn { NameDescr = new NameDescr { Name = "section1" }, Children = new List<IView>() };
            foreach (XElement v in e.Elements("view"))
                section.Children.Add(new DashboardReportViewDefn { NameDescr = new NameDescr { Name = (string)v.Attribute("name") }, Path = (string)v.Attribute("analysis"), ShowView = (string)v.Attribute("name") });
            return new DashboardPageDefn { NameDescr = Name(e, path), Type = MetadataObjDefn__Type.DASHBOARD_PAGE, Children = new List<IView> { section } };
        }

        /// <summary>
        /// An analysis with its views; the compound view lays out the other views one per row.
        /// </summary>
        private ReportDefn Report(XElement e, string path)
        {
            List<IView> views = new List<IView>();
            CompoundViewDefn compound = null;
            int row = 0;
            foreach (XElement v in e.Elements("view"))
            {
                ViewDefn view = View(v, e);
                if (view is CompoundViewDefn)
                {
                    compound = (CompoundViewDefn)view;
                    compound.Children = new List<IView>();
                }
                views.Add(view);
            }
            if (compound != null)
                foreach (ViewDefn view in views.Where(x => !(x is CompoundViewDefn)))
                    compound.Children.Add(new ViewRefDefn
                    {
                        NameDescr = new NameDescr { Name = view.NameDescr.Name },
                        RefView = view,
                        ViewLayout = new ViewLayoutDefn { Row = row++, Column = 0 }
                    });
            SimpleCriteriaDefn criteria = Criteria(e);
            foreach (ViewDefn view in views)
                view.ReportCriteria = criteria;
            return new ReportDefn { NameDescr = Name(e, path), Type = MetadataObjDefn__Type.REPORT, Views = views, Criteria = criteria, Properties = Properties(e), PromptCollection = PromptCollection(e) };
        }

        /// <summary>Owner and times of a catalog item, from its owner/created/modified attributes.</summary>
        private static MetadataObjProperties Properties(XElement e)
        {
            NameDescr owner = new NameDescr { Name = (string)e.Attribute("owner"), DisplayName = (string)e.Attribute("owner") };
            return new MetadataObjProperties
            {
                Owner = owner, Creator = owner, LastModifier = owner,
                CreatedTime = (DateTime?)e.Attribute("created"),
                LastModifiedTime = (DateTime?)e.Attribute("modified"),
                LastAccessedTime = (DateTime?)e.Attribute("modified")
            };
        }

        /// <summary>The analysis' columns, from its column elements.</summary>
        private static SimpleCriteriaDefn Criteria(XElement analysis)
        {
            return new SimpleCriteriaDefn
            {
                SubjectArea = (string)analysis.Attribute("subjectArea"),
                Columns = analysis.Elements("column").Select(c => (IColumn)new RegularColumnDefn
                {
                    Id = (string)c.Attribute("id"),
                    NameDescr = new NameDescr { Name = (string)c.Attribute("id"), DisplayName = (string)c.Attribute("label") },
                    Formula = new SQLExpression { Sql = (string)c.Attribute("formula") },
                    IsMeasureColumn = (bool?)c.Attribute("measure") ?? false,
                    RpdDataType = ((bool?)c.Attribute("measure") ?? false) ? oracle.bi.ui.cs.svs.metadata.rpd.DataType.Double : oracle.bi.ui.cs.svs.metadata.rpd.DataType.Char
                }).ToList()
            };
        }

        /// <summary>
        /// Table and pivot layout: the attribute columns on the row edge, the measure labels on the
        /// column edge, the measure columns as measures.
        /// </summary>
        private static void Layout(TableViewDefn view, XElement analysis, string page)
        {
            view.Edges = new List<IEdgeBase>
            {
                new EdgeDefn { Type = EdgeType.ROW_EDGE, Layers = analysis.Elements("column").Where(c => !((bool?)c.Attribute("measure") ?? false) && (string)c.Attribute("id") != page)
                    .Select(c => (ILayerBase)new LayerDefn { ColumnID = (string)c.Attribute("id") }).ToList() },
                new EdgeDefn { Type = EdgeType.COLUMN_EDGE, Layers = new List<ILayerBase> { new LayerDefn { Type = LayerDefn__LayerDefnType.MEASURE } } }
            };
            if (page != null)
                view.Edges.Insert(0, new EdgeDefn { Type = EdgeType.PAGE_EDGE, Layers = new List<ILayerBase> { new LayerDefn { ColumnID = page } } });
            view.Measures = analysis.Elements("column").Where(c => (bool?)c.Attribute("measure") ?? false)
                .Select(c => new MeasureDefn { ColumnID = (string)c.Attribute("id") }).ToList();
        }

        /// <summary>A bar chart: the attribute columns as categories, the measures as bars.</summary>
        private static void Chart(ChartViewDefn view, XElement analysis)
        {
            // Each chart view is built as a default-style bar chart, with its categories and
            // measures taken from the analysis' columns; no other attributes of the view element
            // are read, so a saved chart type or format never shows up here.
            view.ChartDisplay = new ChartDisplay { Type = ChartDisplay__ChartType.BAR, SubType = ChartDisplay__ChartSubType.DEFAULT, Style = new ChartStyle() };
            view.FormatSpec = new ChartFormatSpec { CanvasFormat = new ChartFormatSpec__CanvasFormat(), LegendFormat = new ChartFormatSpec__LegendFormat(), AxesFormat = new ChartFormatSpec__AxesFormat { AxisFormats = new List<ChartFormatSpec__AxisFormat>() } };
            view.ChartSelections = new ChartSelections
            {
                Categories = analysis.Elements("column").Where(c => !((bool?)c.Attribute("measure") ?? false))
                    .Select(c => new ChartSelections__Category { ColumnId = (string)c.Attribute("id"), ColumnName = (string)c.Attribute("label") }).ToList(),
                MeasureColumns = analysis.Elements("column").Where(c => (bool?)c.Attribute("measure") ?? false)
                    .Select(c => new ChartSelections__MeasureColumn { ColumnId = (string)c.Attribute("id"), ColumnName = (string)c.Attribute("label") }).ToList(),
                SeriesGenerators = new List<ChartSelections__SeriesGenerator>(),
                PageColumns = new List<string>()
            };
        }

        private static ViewDefn View(XElement v, XElement analysis)
        {
            ViewDefn view;
            MetadataObjDefn__Type type;
            switch ((string)v.Attribute("type"))
            {
                case "compound": view = new CompoundViewDefn(); type = MetadataObjDefn__Type.COMPOUND_VIEW; break;
                case "title": view = new TitleViewDefn(); type = MetadataObjDefn__Type.TITLE_VIEW; break;
                case "pivot": view = new PivotViewDefn(); type = MetadataObjDefn__Type.PIVOT_TABLE_VIEW; break;
                case "chart": view = new ChartViewDefn(); type = MetadataObjDefn__Type.DVT_CHART_VIEW; break;
                default: view = new TableViewDefn(); type = MetadataObjDefn__Type.TABLE_VIEW; break;
            }
            view.NameDescr = Name(v);
            view.Type = type;
            if (view is TableViewDefn)
                Layout((TableViewDefn)view, analysis, (string)v.Attribute("page"));
            if (view is ChartViewDefn)
                Chart((ChartViewDefn)view, analysis);
            return view;
        }

        private object Metadata(string method, object[] args)
        {
            switch (method)
            {
                case "getMetadataObjDefnXML":
                    ReportType(args[0]);
                    return ((string)args[1]).StartsWith("<sawcl:clipboard") ? Clipboard((string)args[1]).ReportQuery.Report : FromXml((string)args[1]);
                case "getClipboardDefn":
                    return Clipboard((string)args[0]);
                case "getCatalogTreeModel":
                    return Tree();
                case "getChildren":
                    return Children((string)args[0]);
                case "getMetadataObjDefn":
                    string path = (string)args[0];
                    IMetadataObjDefn defn = Defn(Item(path), path);
                    if (args.Length > 2 && args[1] is string && defn is ReportDefn)
                        return ((ReportDefn)defn).Views.Cast<ViewDefn>().FirstOrDefault(x => x.NameDescr.Name == (string)args[1]);
                    return defn;
                case "getXMLForReportCriteriaTable":
                    return CriteriaTable((oracle.bi.ui.cs.svs.common.MetadataObjRef)args[0], args[1] as List<string>);
            }
            // Any metadata method not listed above is refused with a ServiceException, which goes
            // back to the client as an ErrorMessage instead of a result.
            throw new ServiceException("Server.Unsupported", "MetadataSvs." + method + " is not served by the stand-in");
        }

        /// <summary>
        /// The object type a request names for an analysis' definition or reference: the stand-in
        /// reads analyses only, and refuses any other type.
        /// </summary>
        private static void ReportType(object type)
        {
            if (type != null && type.ToString() != MetadataObjDefn__Type.REPORT.ToString())
                throw new ServiceException("Server.Metadata", "Not an analysis' type: " + type);
        }

        /// <summary>
        /// getClipboardDefn of the stand-in copy format
        /// &lt;sawcl:clipboard xmlns:sawcl="urn:x-clipboard"&gt;&lt;sawcl:item path="/shared/Sales/Revenue" view="tableView!1"/&gt;&lt;/sawcl:clipboard&gt;:
        /// the analysis with only that view (all without a view attribute), named by its path so
        /// later data requests for the definition find it.
        /// </summary>
        private oracle.bi.ui.cs.svs.metadata.clipboard.ClipboardDefn Clipboard(string xml)
        {
            XElement item = XElement.Parse(xml).Elements().First();
            string path = (string)item.Attribute("path"), view = (string)item.Attribute("view");
            ReportDefn report = Report(Item(path), path);
            drafts[path] = Item(path);
            if (view != null)
                report.Views = report.Views.Where(v => ((ViewDefn)v).NameDescr.Name == view).ToList();
            return new oracle.bi.ui.cs.svs.metadata.clipboard.ClipboardDefn { ReportQuery = new oracle.bi.ui.cs.svs.metadata.clipboard.ClipboardReportQueryDefn { Report = report } };
        }
    }
}
