// Stand-in analytics server (see Server.cs): the data of an analysis' view as a cube data model
// (003's CubeDataModelSparse): attribute columns on the row edge, the measure labels on the
// column edge, one data cell per row and measure. Values come from the analysis' row elements.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.svs.datamodel;
using oracle.bi.ui.cs.svs.model;

namespace AnalyticsServer
{
    public partial class Services
    {
        private static readonly CompositeKey NoPin = new CompositeKey(-999);

        private static Dictionary<CellProperty, object> Cell(object value)
        {
            return new Dictionary<CellProperty, object> { { CellProperty.DEFAULT_VALUE, value }, { CellProperty.FORMATTED_VALUE, System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) } };
        }

        private static Edge NewEdge(EdgeType type)
        {
            return new Edge { Type = type, Layers = new List<Layer>(), Slices = new Dictionary<CompositeKey, List<Slice>>() };
        }

        private static Layer NewLayer(string id, string name)
        {
            return new Layer { EnumPropValueMap = new Dictionary<Layer__LayerProperty, object> { { Layer__LayerProperty.LAYER_ID, id }, { Layer__LayerProperty.LAYER_DISPLAYNAME, name } } };
        }

        /// <summary>One slice per entry of values, one item per layer.</summary>
        private static List<Slice> Slices(List<object[]> values)
        {
            List<Slice> slices = new List<Slice>();
            for (int s = 0; s < values.Count; s++)
                slices.Add(new Slice
                {
                    Index = s,
                    Items = values[s].Select((v, l) => new Item { Index = l, Depth = 1, Extent = 1, StartSlice = s, StartLayer = l, EnumPropValueMap = Cell(v) }).ToList()
                });
            return slices;
        }

        /// <summary>
        /// getDataModels(report node with view children): per report a list holding each view's
        /// model - a title view's text, else the view's cube.
        /// </summary>
        private DataModelList DataModels(ObjectIdTreeNode report)
        {
            XElement analysis = Item((string)report.NodeKey);
            DataModelList views = new DataModelList { DmList = new List<IDataModel>(), ModelId = (string)report.NodeKey };
            foreach (ObjectIdTreeNode node in report.Children ?? new List<ObjectIdTreeNode>())
            {
                XElement view = analysis.Elements("view").FirstOrDefault(v => (string)v.Attribute("name") == (string)node.NodeKey);
                if (view != null && (string)view.Attribute("type") == "title")
                    views.DmList.Add(new TitleViewDataModel { ModelId = (string)node.NodeKey, ViewId = (string)node.NodeKey, Title = (string)view.Attribute("title"), SubTitle = "" });
                else if (view != null)
                    views.DmList.Add(Cube(analysis, (string)node.NodeKey));
            }
            return new DataModelList { DmList = new List<IDataModel> { views } };
        }

        /// <summary>getReportDataModels(report reference, view names): the cube of each named view.</summary>
        private DataModelList ReportDataModels(oracle.bi.ui.cs.svs.common.MetadataObjRef report, List<string> viewNames)
        {
            XElement analysis = Analysis(report);
            return new DataModelList
            {
                InvocResult = new oracle.bi.ui.cs.fwk.service.AsyncInvocResult { Status = oracle.bi.ui.cs.fwk.service.AsyncInvocResultStatus.COMPLETE },
                ModelId = report.ObjPath,
                DmList = analysis.Elements("view").Select(v => (string)v.Attribute("name"))
                    .Where(v => viewNames == null || viewNames.Contains(v)).Select(v => (IDataModel)Cube(analysis, v)).ToList()
            };
        }

        /// <summary>
        /// getXMLForReportCriteriaTable(report, columns to exclude, ...): the report XML of the
        /// analysis' columns but the excluded ones, flattened into one table view, with their rows.
        /// </summary>
        private string CriteriaTable(oracle.bi.ui.cs.svs.common.MetadataObjRef report, List<string> exclude)
        {
            XElement analysis = Analysis(report);
            List<XElement> cols = analysis.Elements("column").ToList();
            List<int> kept = Enumerable.Range(0, cols.Count).Where(i => exclude == null || !exclude.Contains((string)cols[i].Attribute("id"))).ToList();
            return new XElement("analysis", analysis.Attributes(), kept.Select(i => new XElement(cols[i])),
                new XElement("view", new XAttribute("name", "tableView!1"), new XAttribute("type", "table")),
                Rows(analysis).Select(r => new XElement("row", string.Join(";", kept.Select(i => r[i]))))).ToString();
        }

        /// <summary>
        /// A view naming a page column (attribute page) gets that column on the page edge, one slice
        /// per value; the current slice is pageValue (else the first) and only its rows are returned. The
        /// data keys hold the page slice first and no row index when the row edge has no layers.
        /// </summary>
        public CubeDataModelSparse Cube(XElement analysis, string viewName, System.Func<string[], bool> keep = null, string pageValue = null)
        {
            List<XElement> cols = analysis.Elements("column").ToList();
            string pageId = (string)analysis.Elements("view").FirstOrDefault(v => (string)v.Attribute("name") == viewName)?.Attribute("page");
            int p = cols.FindIndex(c => (string)c.Attribute("id") == pageId);
            List<int> attrs = Enumerable.Range(0, cols.Count).Where(i => !((bool?)cols[i].Attribute("measure") ?? false) && i != p).ToList();
            List<int> measures = Enumerable.Range(0, cols.Count).Where(i => (bool?)cols[i].Attribute("measure") ?? false).ToList();
            List<string[]> rows = Rows(analysis).Where(r => keep == null || keep(r)).ToList();

            Edge pageEdge = NewEdge(EdgeType.PAGE_EDGE), rowEdge = NewEdge(EdgeType.ROW_EDGE), colEdge = NewEdge(EdgeType.COLUMN_EDGE);
            CompositeKey pin = NoPin;
            if (p >= 0)
            {
                List<string> pages = rows.Select(r => r[p]).Distinct().ToList();
                pageEdge.Layers.Add(NewLayer(pageId, (string)cols[p].Attribute("label")));
                pageEdge.Slices[NoPin] = Slices(pages.Select(v => new object[] { v }).ToList());
                pageEdge.CurrentSlice = System.Math.Max(0, pages.IndexOf(pageValue));
                pin = new CompositeKey(pageEdge.CurrentSlice);
                rows = rows.Where(r => pages.Count == 0 || r[p] == pages[pageEdge.CurrentSlice]).ToList();
            }
            foreach (int a in attrs)
                rowEdge.Layers.Add(NewLayer((string)cols[a].Attribute("id"), (string)cols[a].Attribute("label")));
            rowEdge.Slices[pin] = Slices(rows.Select(r => attrs.Select(a => (object)r[a]).ToArray()).ToList());
            colEdge.Layers.Add(NewLayer("", "Measures"));
            colEdge.Slices[pin] = Slices(measures.Select(m => new object[] { (string)cols[m].Attribute("label") }).ToList());

            Dictionary<CompositeKey, Dictionary<CellProperty, object>> data = new Dictionary<CompositeKey, Dictionary<CellProperty, object>>();
            for (int r = 0; r < rows.Count; r++)
                for (int m = 0; m < measures.Count; m++)
                    data[new CompositeKey((p >= 0 ? new object[] { pageEdge.CurrentSlice } : new object[0]).Concat(p < 0 || attrs.Count > 0 ? new object[] { r, m } : new object[] { m }).ToArray())] = Cell(double.Parse(rows[r][measures[m]], System.Globalization.CultureInfo.InvariantCulture));
            return new CubeDataModelSparse
            {
                ModelId = viewName,
                ViewId = viewName,
                Type = DataModelType.DEFAULT,
                EdgesMap = new Dictionary<EdgeType, Edge>
                {
                    { EdgeType.PAGE_EDGE, pageEdge }, { EdgeType.SECTION_EDGE, NewEdge(EdgeType.SECTION_EDGE) },
                    { EdgeType.ROW_EDGE, rowEdge }, { EdgeType.COLUMN_EDGE, colEdge }, { EdgeType.DATA_EDGE, NewEdge(EdgeType.DATA_EDGE) }
                },
                MeasureList = measures.Select(m => (string)cols[m].Attribute("id")).ToList(),
                MeasureDisplayList = measures.Select(m => (string)cols[m].Attribute("label")).ToList(),
                CenterDataPropEnum = data,
                CenterData = new Dictionary<CompositeKey, Dictionary<string, object>>()
            };
        }
    }
}
