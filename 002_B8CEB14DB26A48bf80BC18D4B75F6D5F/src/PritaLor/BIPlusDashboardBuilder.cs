/*
 * Turns a dashboard definition in JSON into a grid of positioned components for a layout manager,
 * then answers per-component queries about object type, grid position, data source and chart
 * formatting. Init deserializes the JSON into the RootObject model. getDashboardProperties then
 * either places one component in a 1x1 grid or walks the nested Layout tree three times.
 * getLayoutRecursive gives every node coordinates on a 1000x1000 canvas and records each edge,
 * calcLayoutRowsColsRecursive turns those coordinates into grid indices, and
 * addComponentsRecursive stores the leaf components by id. The layout manager is initialized with
 * the row and column counts before any component is added. Callers then walk the stored ids with
 * GetFirstObjectId and GetNextObjectId and format charts through FormatChart, which uses the
 * ChartOptions mapping helpers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OfficeWrapper;
using Oracle.SmartView.Interop.SVRC;
using System.ComponentModel;

namespace PritaLor
{
    /// <summary>
    /// Exposed to COM only through IDashboardBuilder, since ClassInterfaceType.None generates no
    /// class interface; one instance holds the state of one parsed dashboard, and its queries
    /// return data only after Init has parsed a definition.
    /// </summary>
    [Guid("782883F2-562D-477A-BFF3-1778757D3A29")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DashboardBuilderImpl : IDashboardBuilder
    {
        /// <summary>
        /// Parsed JSON root; deserialize assigns it before checking the nested dashboard, so it can
        /// be non-null even when parsing was reported as failed.
        /// </summary>
        private RootObject m_dashboardDefRoot;
        private ISVLayout m_layout;
        /// <summary>
        /// Grid size passed to m_layout.Init; it stays 1x1 for the single-component case and
        /// otherwise becomes the edge count minus one on each axis.
        /// </summary>
        private int m_dashboardRows = 1;
        private int m_dashboardColumns = 1;
        private Dashboard m_dashboard;
        /// <summary>
        /// Leaf components keyed by id; Dictionary.Add throws on a duplicate key, so component ids
        /// in the definition must be unique.
        /// </summary>
        private Dictionary<string, Component> m_components = new Dictionary<string, Component>();
        /// <summary>
        /// Enumerator shared by GetFirstObjectId and GetNextObjectId; between calls it already
        /// points at the next key to hand out.
        /// </summary>
        Dictionary<string, Component>.Enumerator m_componentsIterator;
        /// <summary>
        /// True once the enumerator has run past the last key; it starts true, so GetNextObjectId
        /// returns null if GetFirstObjectId was never called.
        /// </summary>
        bool m_noNextComponentsIterator = true;
        /// <summary>
        /// Distinct x and y edge coordinates of all layout cells, kept sorted; n edges on an axis
        /// give n-1 grid columns or rows.
        /// </summary>
        private SortedSet<double> m_xList = new SortedSet<double>();
        private SortedSet<double> m_yList = new SortedSet<double>();

        #region IDashboardBuilder Members

        /// <summary>
        /// Stores the layout manager, then lays out the dashboard only when jsonStr is non-empty
        /// and deserializes with its nested dashboard; otherwise m_dashboard stays null and the
        /// dashboard properties return their empty defaults.
        /// </summary>
        public void Init(ref ISVLayout layoutManager, object page, String jsonStr)
        {
            // Each method creates its own connector only to write trace lines.
            var svr = new SVConnectorClass();
            var tr = "Init " + jsonStr;
            svr.Trace(tr, TraceLevel.L_INFORMATION_TRACE_LEVEL);

            m_layout = layoutManager; // set layoutmanager

            if (jsonStr != null && jsonStr != string.Empty)
            {
                // Short-circuit evaluation ensures getDashboardProperties never receives a null
                // root.
                if (!deserialize(jsonStr) || m_dashboardDefRoot == null) return;
                getDashboardProperties(m_dashboardDefRoot, page);
            }
        }

        /// <summary>
        /// Returns true only when the JSON produces a RootObject whose dashboardDef.dashboard can
        /// be read; any exception thrown while parsing or tracing is caught, traced and reported as
        /// false.
        /// </summary>
        bool deserialize(String json)
        {
            var svr = new SVConnectorClass();
            var tr = "deserialize " + json;
            svr.Trace(tr, TraceLevel.L_INFORMATION_TRACE_LEVEL);

            bool parsedOk = false;
            try
            {
                var tmp = JsonConvert.DeserializeObject<RootObject>(json);
                m_dashboardDefRoot = tmp;
                if (m_dashboardDefRoot == null)
                {
                    tr = "DeserializeObject resulted in null obj ";
                    svr.Trace(tr, TraceLevel.L_INFORMATION_TRACE_LEVEL);
                    return parsedOk;
                }
                // Accessing the nested properties here throws if dashboardDef or dashboard
                // is missing. The catch then treats that JSON as unparsed, even though
                // m_dashboardDefRoot is already set.
                svr.Trace("deserialized layout, " + tmp.dashboardDef.dashboard.name + (tmp.dashboardDef.dashboard.layout == null ? "" : tmp.dashboardDef.dashboard.layout.size), TraceLevel.L_INFORMATION_TRACE_LEVEL);
                parsedOk = true;
            }
            catch (Exception e)
            {
                tr = "DeserializeObject ex " + e.GetType().Name + " " + e.Message;
                svr.Trace(tr, TraceLevel.L_INFORMATION_TRACE_LEVEL);
            }
            return parsedOk;
        }

        /// <summary>
        /// Sets m_dashboard and initializes the layout manager, either as one cell or as the grid
        /// derived from the nested layout tree; obj.dashboardDef.dashboard must be non-null, which
        /// the trace in deserialize has already required.
        /// </summary>
        private void getDashboardProperties(RootObject obj, object page)
        {
            var svr = new SVConnectorClass();
            var tr = "getDashboardProperties";
            svr.Trace(tr, TraceLevel.L_INFORMATION_TRACE_LEVEL);

            m_dashboard = obj.dashboardDef.dashboard; // set dashboard
            
            Layout layout = obj.dashboardDef.dashboard.layout;

            ISVLayoutAreaInfo areaInfo = (ISVLayoutAreaInfo)new OfficeWrapper.SVLayoutAreaInfo();

            // set the layout.
            areaInfo.page = page; // set the rendering area page
            // A missing layout, or a layout without child nodes, means one component filling the
            // whole dashboard.
            if (layout == null || layout.layout == null)
            {
                // if there is only one component on the dashboard
                // google sets no layout properties
                if (layout == null) layout = new Layout();
                // Without a component entry, a placeholder with id "1" is created so the single
                // cell still has a key in m_components.
                if (layout.component == null)
                {
                    layout.component = new Component();
                    layout.component.id = "1";
                }

                tr = "root";
                svr.Trace(tr, TraceLevel.L_INFORMATION_TRACE_LEVEL);

                // Here the grid is initialized with the default 1x1 size before the position is
                // written.
                m_layout.Init(areaInfo, string.Empty, m_dashboardRows, m_dashboardColumns, true);
                // Layout positions are 1-based, so the single cell is row 1, column 1, spanning
                // one row and one column.
                layout.component.svLayoutPosition.Row = 1;
                layout.component.svLayoutPosition.Col = 1;
                layout.component.svLayoutPosition.rowSpan = 1;
                layout.component.svLayoutPosition.colSpan = 1;
                m_components.Add(layout.component.id, layout.component);
            }
            else
            {
                tr = "child " + layout.id;
                svr.Trace(tr, TraceLevel.L_INFORMATION_TRACE_LEVEL);

                // Fills x, y, w and h for every node and collects the edge sets; it must run
                // before the row and column counts below are read.
                getLayoutRecursive(layout, true);

                // With x edges at 0, 400, 700 and 1000, for example, the dashboard gets 3 columns.
                m_dashboardRows = m_yList.Count - 1;
                m_dashboardColumns = m_xList.Count - 1;

                areaInfo.page = page; 

                m_layout.Init(areaInfo, string.Empty, m_dashboardRows, m_dashboardColumns, false);

                // The edge lookups need indexable lists, and SortedSet keeps the copies in ascending
                // order.
                List<double> xListCopy = new List<double>(m_xList);
                List<double> yListCopy = new List<double>(m_yList);
                // Must run after getLayoutRecursive so every edge is known, and before
                // addComponentsRecursive, which reads row, col and the spans.
                calcLayoutRowsColsRecursive(layout, xListCopy, yListCopy);

                addComponentsRecursive(layout);
            }
        }

        // recurse the dashboardDef.dashboard.layout to get x, y, w, and h values for the dashboard components
        private void getLayoutRecursive(Layout parent, bool root)
        {
            // The root spans a fixed 1000x1000 canvas, so every size becomes a share of it, and
            // both outer edges of the root are recorded here.
            if (root)
            {
                parent.x = 0;
                parent.y = 0;
                parent.w = 1000;
                parent.h = 1000;
                m_xList.Add(parent.x);
                m_yList.Add(parent.y);
                m_xList.Add(parent.x + parent.w);
                m_yList.Add(parent.y + parent.h);
            }
            double xx = parent.x;
            double yy = parent.y;

            double orientationSize;
            List<Layout> zeroSizedComponents = new List<Layout>();
            // totalComponentSize starts at the whole (1) and loses each explicit share; the
            // remainder is split evenly among children sized 0.
            double totalComponentSize = 1;
            foreach (Layout component in parent.layout)
            {
                // A size ending in "%" is a percentage, so "40%" becomes 0.4. Otherwise the value
                // is parsed as a fraction. double.Parse uses the invariant culture and throws on
                // empty or malformed text.
                orientationSize =
                    (component.size.Substring(component.size.Length - 1) == "%") ?
                    double.Parse(component.size.Substring(0, component.size.Length - 1), System.Globalization.CultureInfo.InvariantCulture) / 100
                    : double.Parse(component.size, System.Globalization.CultureInfo.InvariantCulture);
                // A zero size means no fixed share; its extent in the split direction is set in
                // the next loop.
                if (orientationSize == 0)
                {
                    zeroSizedComponents.Add(component);
                }
                else
                {
                    totalComponentSize -= orientationSize;
                }

                // Orientation "H" splits the parent's width and keeps the full height; any other
                // value splits the height and keeps the full width.
                if (parent.orientation == "H")
                {
                    component.w = parent.w * orientationSize;
                    component.h = parent.h;
                }
                else
                {
                    component.w = parent.w;
                    component.h = parent.h * orientationSize;
                }
            }
            foreach (Layout component in zeroSizedComponents)
            {
                if (parent.orientation == "H")
                {
                    // Under an "H" parent 1000 wide with sizes "40%", "0" and "0", the first child
                    // takes 400, leaving 0.6, so each zero-sized child gets 1000 * 0.6 / 2 = 300.
                    component.w = parent.w * totalComponentSize / zeroSizedComponents.Count;
                }
                else
                {
                    component.h = parent.h * totalComponentSize / zeroSizedComponents.Count;
                }
            }

            // Children are placed one after another from the parent's origin, and each start is
            // recorded as an edge; when the shares add up to the whole, the last child ends on the
            // parent's end edge, which an outer level has already recorded.
            foreach (Layout component in parent.layout)
            {
                component.x = xx;
                component.y = yy;
                m_xList.Add(xx);
                m_yList.Add(yy);

                if (parent.orientation == "H")
                {
                    // Continuing the example, the three children start at x = 0, 400 and 700.
                    xx += component.w;
                }
                else
                {
                    yy += component.h;
                }

                // Only nodes with children recurse; their own coordinates are already set by this
                // point, so nested splits are computed inside them.
                if (component.layout != null && component.layout.Count > 0)
                {
                    getLayoutRecursive(component, false);
                }
            }
        }

        // index of the recorded edge closest to value
        private static int nearestIndex(List<double> list, double value)
        {
            // Linear scan; it returns -1 for an empty list, and on a tie the strict < keeps the
            // lower index, so for [0, 400, 700, 1000] and 399.9999 it returns 1.
            int best = -1;
            for (int i = 0; i < list.Count; i++)
            {
                if (best < 0 || Math.Abs(list[i] - value) < Math.Abs(list[best] - value)) best = i;
            }
            return best;
        }

        // sets rows, cols, rowspan and colspan for every node
        private void calcLayoutRowsColsRecursive(Layout dashboardLayout, List<double> xList, List<double> yList)
        {
            // Grid indices come from the nearest recorded edge, so rounding differences in
            // x+w still map to the right edge.
            dashboardLayout.row = nearestIndex(yList, dashboardLayout.y);
            // Intermediate nodes get indices too, though only leaves are read later.
            dashboardLayout.col = nearestIndex(xList, dashboardLayout.x);
            dashboardLayout.rowSpan = nearestIndex(yList, dashboardLayout.y + dashboardLayout.h) - dashboardLayout.row;
            // Spans are distances in edge indices: a node at x 400 with w 300 gets col 1 and
            // colSpan nearestIndex(700) - 1 = 2 - 1 = 1.
            dashboardLayout.colSpan = nearestIndex(xList, dashboardLayout.x + dashboardLayout.w) - dashboardLayout.col;

            if (dashboardLayout.layout != null)
            {
                foreach (Layout lay in dashboardLayout.layout)
                {
                    calcLayoutRowsColsRecursive(lay, xList, yList);
                }
            }
        }

        // add nodes to m_components dictionary, key = id.
        // should find a better way to add nodes, maybe it's
        // a little too complex for the simple requirements
        private void addComponentsRecursive(Layout dashboardLayout)
        {
            // The root's child list is non-null here because getDashboardProperties checked it,
            // and recursion happens only on non-empty lists; only leaves with a component are
            // stored, so components on intermediate nodes and leaves without one are skipped.
            foreach (Layout lay in dashboardLayout.layout)
            {
                if (lay.layout != null && lay.layout.Count > 0)
                {
                    addComponentsRecursive(lay);
                }
                else if (lay.component != null)
                {
                    // Grid indices count edges from 0 while layout positions are 1-based, so a
                    // node at col 1 becomes Col 2.
                    lay.component.svLayoutPosition.Row = lay.row + 1;
                    lay.component.svLayoutPosition.Col = lay.col + 1;
                    lay.component.svLayoutPosition.rowSpan = lay.rowSpan;
                    lay.component.svLayoutPosition.colSpan = lay.colSpan;
                    m_components.Add(lay.component.id, lay.component);
                }
            }
        }

        /// <summary>
        /// Applies a component's chart options to a chart object; it does nothing for an unknown
        /// id, a component without chart options or an object that is not a chart.
        /// </summary>
        public void FormatChart(string id, ISVChart3 chart)
        {
            if (!m_components.ContainsKey(id) || m_components[id].chartOptions == null) return;
            if (m_components[id].SVObjectType != SVObjectType.SV_OBJ_CHART) return;

            ChartOptions options = m_components[id].chartOptions;

            // Combo charts with per-series types get ChartType 0 instead of one mapped type.
            if (options.comboSeriesChartTypeCustom == null)
            {
                chart.ChartType = options.ChartType();
            }
            else
            {
                chart.ChartType = 0;
            }

            chart.Title = m_components[id].title;

            // The legend is turned on only when a position is given; unrecognized position strings
            // fall back to the right side in LegendPosition.
            if (options.legendPosition != null)
            {
                chart.HasLegend = true;
                chart.LegendPosition = options.LegendPosition();
            }

            // An explicit label position takes precedence; strings other than above, below and
            // center map to outside end.
            if (options.labelPosition != null && options.labelPosition.Length > 0)
            {
                chart.LabelPosition = options.LabelPosition();
            }
            // Google Pie charts show the "pieLabel" in svLayoutItem.title
            // and svLayoutItem.labelPosition is set to "none" 
            // but the pie chart always shows the label in Google web GUI.
            // In CC this is the same as "outside end" chart.LabelPosition.
            else if (options.ChartType() == (int)XlChartType.xlMap &&
                options.resourceProperties.geomapType == "0")
            {
                // in geomaps, chart.PlotArea properties cause it to show.
                chart.LabelPosition = (int)XlDataLabelPosition.xlLabelPositionOutEnd;
            }

            // These string flags match only the exact lowercase "true", so null or any other text
            // counts as off, here and in the axis flags below.
            if (options.bgSolidFillSelected == "true")
            {
                chart.SetSolidBackground(options.Transparency(), options.BackgroundColorRGB());
            }
            chart.SetAxisProperties(options.dualY,
                                    options.axisScale,
                                    options.x1AxisMajorTickStepAutomatic == "true",
                                    options.y1AxisMajorTickStepAutomatic == "true",
                                    options.x1AxisMinorTickStepAutomatic == "true",
                                    options.y1AxisMinorTickStepAutomatic == "true",
                                    options.x1AxisMinAutoScaled == "true",
                                    options.x1AxisMaxAutoScaled == "true",
                                    options.y1AxisMinAutoScaled == "true",
                                    options.y1AxisMaxAutoScaled == "true");

        }

        /// <summary>
        /// Restarts the walk over m_components: it moves to the first key, keeps it, then advances
        /// once so m_noNextComponentsIterator records whether another key exists. With keys A and B
        /// it returns A, GetNextObjectId then returns B, and the call after that returns null.
        /// Adding to m_components between calls makes the enumerator throw on its next move.
        /// </summary>
        public string GetFirstObjectId()
        {
            m_componentsIterator = m_components.GetEnumerator();
            m_componentsIterator.MoveNext();
            string key = m_componentsIterator.Current.Key;
            m_noNextComponentsIterator = !m_componentsIterator.MoveNext();
            return key;
        }

        /// <summary>
        /// Returns the key the enumerator already points at and then advances, so it depends on a
        /// prior GetFirstObjectId.
        /// </summary>
        public string GetNextObjectId()
        {
            if (m_noNextComponentsIterator) return null;
            string key = m_componentsIterator.Current.Key;
            m_noNextComponentsIterator = !m_componentsIterator.MoveNext();
            return key;
        }

        /// <summary>
        /// These lookups use the indexer, so an id not stored during Init throws
        /// KeyNotFoundException, unlike the guarded chart queries below.
        /// </summary>
        public SVObjectType GetObjectType(string id)
        {
            return m_components[id].SVObjectType;
        }

        public SVLayoutItemPosition GetObjectPosition(string id)
        {
            return m_components[id].svLayoutPosition;
        }

        public string GetObjectDataSourceId(string id)
        {
            return m_components[id].datasourceString;
        }

        public SVDashBoardDataSourceType GetSVDashBoardDataSourceType(string id)
        {
            return m_components[id].GetSVDashBoardDataSourceType();
        }

        /// <summary>
        /// Returns 0 for unknown, option-less or non-chart components; otherwise it returns
        /// doNotNormalize, which waterfall charts force to the default scale.
        /// </summary>
        public int GetDoNotNormalize(string id)
        {
            if (!m_components.ContainsKey(id) || m_components[id].chartOptions == null) return 0;
            if (m_components[id].SVObjectType != SVObjectType.SV_OBJ_CHART) return 0;

            return m_components[id].chartOptions.doNotNormalize;
        }

        /// <summary>
        /// True only for non-combo chart components whose mapped type is map or waterfall.
        /// </summary>
        public bool IsSpecialChartType(string id)
        {
            if (!m_components.ContainsKey(id) || m_components[id].chartOptions == null) return false;
            if (m_components[id].SVObjectType != SVObjectType.SV_OBJ_CHART) return false;

            ChartOptions options = m_components[id].chartOptions;

            if (options.comboSeriesChartTypeCustom != null) return false;

            return options.ChartType() == (int)XlChartType.xlMap ||
                options.ChartType() == (int)XlChartType.xlWaterfall;
        }

        /// <summary>
        /// Uses the same guards as IsSpecialChartType; combo charts report 0, which matches what
        /// FormatChart assigns.
        /// </summary>
        public int GetChartType(string id)
        {
            if (!m_components.ContainsKey(id) || m_components[id].chartOptions == null) return 0;
            if (m_components[id].SVObjectType != SVObjectType.SV_OBJ_CHART) return 0;

            ChartOptions options = m_components[id].chartOptions;

            if (options.comboSeriesChartTypeCustom != null) return 0;

            return options.ChartType();
        }

        /// <summary>
        /// The dashboard properties return an empty string, or -1 for DashboardType, when no
        /// dashboard was parsed.
        /// </summary>
        public string DashboardName
        {
            get
            {
                return m_dashboard == null ? "" : m_dashboard.name;
            }
        }

        public string DashboardPath
        {
            get
            {
                return m_dashboard == null ? "" : m_dashboard.path;
            }
        }

        public string CanEditDashboard
        {
            get
            {
                return m_dashboard == null ? "" : m_dashboard.canEdit;
            }
        }
        public string CanRenameDashboard
        {
            get
            {
                return m_dashboard == null ? "" : m_dashboard.canRename;
            }
        }

        public int DashboardType
        {
            get
            {
                return m_dashboard == null ? -1 : m_dashboard.dashboardType;
            }
        }

        public string DashboardDisplayName
        {
            get
            {
                return m_dashboard == null ? "" : m_dashboard.name;
            }
        }

        /// <summary>
        /// Reports 0 only when a dashboard was parsed and it has no status or a status that is not
        /// an error; having no parsed dashboard also reads as 1.
        /// </summary>
        public int IsDashboardInError
        {
            get
            {
                return m_dashboard != null && (m_dashboard.status == null || !m_dashboard.status.isError()) ? 0 : 1;
            }
        }

        public string DashboardErrorMsg
        {
            get
            {
                return (m_dashboard == null || m_dashboard.status == null ?
                "" : m_dashboard.status.responseMsg);
            }
        }

        #endregion
    }

    /// <summary>
    /// Json.NET maps the definition's nested dashboardDef.dashboard objects onto these classes by
    /// member name.
    /// </summary>
    public class RootObject
    {
        public DashboardDef dashboardDef { get; set; }
    }

    public class DashboardDef
    {
        public Dashboard dashboard { get; set; }
    }

    public class Dashboard
    {
        public string name { get; set; }
        public string path { get; set; }
        public Settings settings { get; set; }
        public Layout layout { get; set; }
        public string canEdit { get; set; }
        public string canRename { get; set; }
        public int dashboardType { get; set; }
        public string displayname { get; set; }
        public Status status { get; set; }
    }

    /// <summary>
    /// A layout tree node: either a split whose children divide it in the given orientation, or a
    /// leaf holding a component. getLayoutRecursive overwrites x, y, w and h for every node it
    /// reaches, and calcLayoutRowsColsRecursive fills row, col and the spans.
    /// </summary>
    public class Layout
    {
        public List<Layout> layout { get; set; }
        public Component component { get; set; }
        public string id { get; set; }
        public string orientation { get; set; }
        /// <summary>
        /// Share of the parent's width or height, written either as a percentage such as "40%" or
        /// as a fraction such as "0.4"; "0" means an even split of whatever remains.
        /// </summary>
        public string size { get; set; }
        public double x;
        public double y;
        public double w;
        public double h;
        public int row;
        public int col;
        public int colSpan;
        public int rowSpan;
    }

    public class Settings
    {
        public bool flexibleLayout { get; set; }
        public bool globalpovbar { get; set; }
        public string dashbgcolor { get; set; }
        public bool usenameastitle { get; set; }
        public int dashbgcolorfillstyle { get; set; }
        public bool showdimnamegpovbar { get; set; }
        public bool povbar { get; set; }
        public bool borders { get; set; }
    }

    public class Data
    {
    }

    public class SeriesColorCustom
    {
    }

    public class ComboSeriesChartTypeCustom
    {
        public string seriesChartType3 { get; set; }
        public string seriesChartType1 { get; set; }
        public string seriesChartType2 { get; set; }
    }

    public class ResourceProperties
    {
        public string resourceType { get; set; }
        public string geomapType { get; set; }
        public string geomapShowDataBubbleLabels { get; set; }
        public string geomapDataBubbleLabelColor { get; set; }
        public string geomapDataBubbleColor { get; set; }
        public string geomapVarianceColorTrend { get; set; }
        public string geomapLayer { get; set; }
    }

    public class ChartOptions
    {
        public string gridLine { get; set; }
        public int dualY { get; set; }
        public int axisScale { get; set; }

        private int m_doNotNormilize = (int)XlAxisScale.xlOptimalScale; // xlOptimalScale-1
        /// <summary>
        /// Reading this value for a waterfall chart overwrites the stored value with the default
        /// scale, so for waterfalls an earlier assignment is lost.
        /// </summary>
        public int doNotNormalize // normalize is to fit into same scale (100%)
        {
            get
            {
                if (ChartType() == (int)XlChartType.xlWaterfall)
                {
                    m_doNotNormilize = (int)XlAxisScale.xlDefaultScale;
                }
                return m_doNotNormilize;
            }
            set { m_doNotNormilize = value; }
        }

        public string is3dgraph { get; set; }
        public string chartType { get; set; }
        public string lineWeight { get; set; }
        public string legendPosition { get; set; }
        public string labelPosition { get; set; }
        public string orientation { get; set; }
        public string y1AxisMajorTickStepAutomatic { get; set; }
        public string isComboSeriesChartTypeDefault { get; set; }
        public string x1AxisMajorTickStepAutomatic { get; set; }
        public string y1AxisMinorTickStepAutomatic { get; set; }
        public string x1AxisMinorTickStepAutomatic { get; set; }
        public string x1AxisMinAutoScaled { get; set; }
        public string x1AxisMaxAutoScaled { get; set; }
        public string y1AxisMinAutoScaled { get; set; }
        public string y1AxisMaxAutoScaled { get; set; }
        public int sparkStartIndex { get; set; }
        public int sparkEndIndex { get; set; }
        public int sparkChartType { get; set; }
        public SeriesColorCustom seriesColorCustom { get; set; }
        public ComboSeriesChartTypeCustom comboSeriesChartTypeCustom { get; set; }
        public string isSeriesColorDefault { get; set; }
        public ResourceProperties resourceProperties { get; set; }
        public string bgNofillSelected { get; set; }
        public string bgSolidFillColor { get; set; }
        public string bgSolidFillSelected { get; set; }
        public int scaleOption { get; set; }

        /// <summary>
        /// Maps the type string, orientation and is3dgraph flag to an XlChartType constant; only
        /// "1" selects a 3D variant, and geomap and waterfall have none. A null or unrecognized
        /// type becomes a clustered bar.
        /// </summary>
        public int ChartType()
        {
            switch (chartType) // const values https://msdn.microsoft.com/en-us/library/office/ff838508.aspx
            {
                case "pie":
                    return is3dgraph != "1" ? (int)XlChartType.xlPie : (int)XlChartType.xlPie3d;
                case "bar":
                    // Under "bar", "BAR_VERT_STACK" gives stacked columns, "BAR_HOR_STACK" gives
                    // clustered bars, and anything else gives clustered columns.
                    switch (orientation)
                    {
                        case "BAR_VERT_STACK":
                            return is3dgraph != "1" ? (int)XlChartType.xlColumnStacked : (int)XlChartType.xlColumnStacked3d;
                        case "BAR_HOR_STACK":
                            return is3dgraph != "1" ? (int)XlChartType.xlBarClustered : (int)XlChartType.xlBarClustered3d;
                        default:
                            return is3dgraph != "1" ? (int)XlChartType.xlColumnClustered : (int)XlChartType.xlColumnClustered3d;
                    }
                case "column":
                    if (orientation == "BAR_VERT_STACK")
                    {
                        return is3dgraph != "1" ? (int)XlChartType.xlColumnStacked : (int)XlChartType.xlColumnStacked3d;
                    }
                    return is3dgraph != "1" ? (int)XlChartType.xlColumnClustered : (int)XlChartType.xlColumnClustered3d;
                case "area":
                    return is3dgraph != "1" ? (int)XlChartType.xlArea : (int)XlChartType.xlArea3d;
                case "line":
                    return is3dgraph != "1" ? (int)XlChartType.xlLine : (int)XlChartType.xlLine3d;
                case "geomap":
                    return (int)XlChartType.xlMap;
                case "waterfall":
                    return (int)XlChartType.xlWaterfall;
            }
            return (int)XlChartType.xlBarClustered;
        }

        // unused badge -> line sparkline
        public bool IsLineChart()
        {
            return chartType == "line";
        }

        public int LegendPosition()
        {
            switch (legendPosition)
            {
                case "LAP_BOTTOM":
                    return (int)XlLegendPosition.xlLegendPositionBottom;
                case "LAP_TOP":
                    return (int)XlLegendPosition.xlLegendPositionTop;
                case "LAP_LEFT":
                    return (int)XlLegendPosition.xlLegendPositionLeft;
            }
            return (int)XlLegendPosition.xlLegendPositionRight;
        }

        public int LabelPosition()
        {
            switch (labelPosition)
            {
                case "above":
                    return (int)XlDataLabelPosition.xlLabelPositionAbove;
                case "below":
                    return (int)XlDataLabelPosition.xlLabelPositionBelow;
                case "center":
                    return (int)XlDataLabelPosition.xlLabelPositionCenter;
            }
            return (int)XlDataLabelPosition.xlLabelPositionOutEnd;
        }

        public float Transparency()
        {
            // Always fully opaque.
            return 0f;
        }

        /// <summary>
        /// Parses bgSolidFillColor as hex digits without a prefix, so "FF0000" gives 16711680; a
        /// null, empty or prefixed value such as "#FF0000" fails to parse and yields 0.
        /// </summary>
        public int BackgroundColorRGB()
        {
            int bkgColor;
            Int32.TryParse(bgSolidFillColor, System.Globalization.NumberStyles.HexNumber, null, out bkgColor);
            return bkgColor;
        }
    }
}
