/*
 * Serves a catalog tree to the host's connection panel over COM. The panel asks for children,
 * names, icons and actions by node id, and this class answers either from the id alone or from the
 * metadata service. GetNodeChildren builds each child id from a two-letter tag and a catalog path,
 * and caches the child's display name in _names for GetNodeName. The tag decides the node type:
 * types from VIEW onward are leaves that offer insert actions. OnAction splits an id back into a
 * catalog path and a view name, picks a render format from the action id, and hands both to
 * Utility.InsertView.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.chart;
using oracle.bi.ui.cs.svs.metadata.dashboard;
using oracle.bi.ui.cs.svs.model;
using Oracle.SmartView.Interop.SVRC;
using PELMELIO.Common;
using PELMELIO.Properties;
using PELMELIO.Utils;

namespace PELMELIO
{
    /// <summary>
    /// The catalog browser handed to the core's panel. A node id is a two-character type tag and
    /// a catalog path; a view node adds '\' and the view name (for example "TV/shared/Sales/Revenue\tableView!1").
    /// Folders, dashboards and analyses expand from the metadata service; views and dashboard pages
    /// are leaves whose actions insert them through Utility.InsertView.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CConnectionTree : ISVConnectionSubtree, ISVSharedConnectionContextSubtree
    {
        /// <summary>
        /// Declaration order is relied on. IsView treats VIEW and everything after it as a view,
        /// and GetActions treats CHART and everything after it as a chart. A new container kind
        /// must therefore go before VIEW, and a new chart kind after CHART.
        /// </summary>
        public enum NODE_TYPE
        {
            FOLDER, DASHBOARD, DASHBOARD_PAGE, REPORT, VIEW, TABLE, PIVOTTABLE, TITLE, FILTER, COMPOUND,
            CHART, BAR, HORIZONTAL_BAR, STACK_BAR, HUNDRED_STACK_BAR, HORIZONTAL_STACK_BAR, HORIZONTAL_HUNDRED_STACK_BAR,
            LINE, LINE_BAR, STACKED_LINE_BAR, PIE, AREA, HUNDRED_STACK_AREA, RADAR, SCATTER, BUBBLE,
            LINE_TIME_SERIES, PARETO, QUADRANT, WATERFALL, GAUGE, VERTICAL_BAR_GAUGE, HORIZONTAL_BAR_GAUGE, BULB_GAUGE,
            FUNNEL, LAST_STAGE_ONLY_FUNNEL, NON_STANDARD_FUNNEL
        }

        /// <summary>
        /// Maps the first two characters of a node id to its type. GC, FC and CX all map to CHART,
        /// so the reverse lookup in Tag returns whichever of them it meets first. Every other type
        /// has exactly one tag.
        /// </summary>
        private static readonly Dictionary<string, NODE_TYPE> Tags = new Dictionary<string, NODE_TYPE>
        {
            { "FD", NODE_TYPE.FOLDER }, { "DB", NODE_TYPE.DASHBOARD }, { "DP", NODE_TYPE.DASHBOARD_PAGE }, { "RP", NODE_TYPE.REPORT },
            { "VV", NODE_TYPE.VIEW }, { "TV", NODE_TYPE.TABLE }, { "PV", NODE_TYPE.PIVOTTABLE }, { "LV", NODE_TYPE.TITLE },
            { "FV", NODE_TYPE.FILTER }, { "CV", NODE_TYPE.COMPOUND }, { "GC", NODE_TYPE.CHART }, { "FC", NODE_TYPE.CHART },
            { "CX", NODE_TYPE.CHART }, { "CB", NODE_TYPE.BAR }, { "CH", NODE_TYPE.HORIZONTAL_BAR }, { "CS", NODE_TYPE.STACK_BAR },
            { "CP", NODE_TYPE.HUNDRED_STACK_BAR }, { "CT", NODE_TYPE.HORIZONTAL_STACK_BAR }, { "CU", NODE_TYPE.HORIZONTAL_HUNDRED_STACK_BAR },
            { "CL", NODE_TYPE.LINE }, { "CM", NODE_TYPE.LINE_BAR }, { "CN", NODE_TYPE.STACKED_LINE_BAR }, { "CI", NODE_TYPE.PIE },
            { "CA", NODE_TYPE.AREA }, { "CQ", NODE_TYPE.HUNDRED_STACK_AREA }, { "CR", NODE_TYPE.RADAR }, { "CC", NODE_TYPE.SCATTER },
            { "CE", NODE_TYPE.BUBBLE }, { "IT", NODE_TYPE.LINE_TIME_SERIES }, { "IP", NODE_TYPE.PARETO }, { "IQ", NODE_TYPE.QUADRANT },
            { "IW", NODE_TYPE.WATERFALL }, { "IG", NODE_TYPE.GAUGE }, { "IV", NODE_TYPE.VERTICAL_BAR_GAUGE },
            { "IH", NODE_TYPE.HORIZONTAL_BAR_GAUGE }, { "IB", NODE_TYPE.BULB_GAUGE }, { "IF", NODE_TYPE.FUNNEL },
            { "IL", NODE_TYPE.LAST_STAGE_ONLY_FUNNEL }, { "IN", NODE_TYPE.NON_STANDARD_FUNNEL }
        };

        /// <summary>
        /// OnAction receives these ids back from the panel. INSERT and INSERTALL keep the default
        /// render format; the other three select Image, ExcelTable and ExcelPivot.
        /// </summary>
        internal const string INSERT_ACTION_ID = "PELMELIO_INSERT";
        internal const string INSERTALL_ACTION_ID = "PELMELIO_INSERTALL";
        internal const string INSERTIMAGE_ACTION_ID = "PELMELIO_INSERTIMAGE";
        internal const string INSERTLIST_ACTION_ID = "PELMELIO_INSERTLIST";
        internal const string INSERTXLPIVOT_ACTION_ID = "PELMELIO_INSERTXLPIVOT";

        private readonly Common.PELMELIOServiceManager _svsMgr;
        private readonly string _connectionContext;
        private readonly bool _shared;
        /// <summary>
        /// Display names keyed by node id. GetNodeChildren writes them and GetNodeName reads them.
        /// A repeated expansion overwrites entries and nothing removes them.
        /// </summary>
        private readonly Dictionary<string, string> _names = new Dictionary<string, string>();

        public CConnectionTree(Common.PELMELIOServiceManager svsMgr, string connectionContext, bool shared)
        {
            // The service manager is used for every metadata lookup and every insert made through
            // this tree.
            _svsMgr = svsMgr;
            _connectionContext = connectionContext;
            _shared = shared;
        }

        /// <summary>
        /// Unknown tags give VIEW, the type InsertView resolves from the report.
        /// </summary>
        internal static NODE_TYPE GetNodeType(string nodeId)
        {
            NODE_TYPE t;
            // A null id or a one-character id also gives VIEW. For example, "PV/x\v" gives
            // PIVOTTABLE and "ZZ/x" gives VIEW.
            return nodeId != null && nodeId.Length >= 2 && Tags.TryGetValue(nodeId.Substring(0, 2), out t) ? t : NODE_TYPE.VIEW;
        }

        private static bool IsView(NODE_TYPE t)
        {
            // Counts VIEW, TABLE and every type declared after them, through NON_STANDARD_FUNNEL,
            // as views. FOLDER, DASHBOARD, DASHBOARD_PAGE and REPORT are not views.
            return t >= NODE_TYPE.VIEW;
        }

        private static string Tag(NODE_TYPE t)
        {
            // Reverse search over Tags; the first entry whose value matches supplies the tag.
            foreach (KeyValuePair<string, NODE_TYPE> p in Tags)
                if (p.Value == t)
                    return p.Key;
            // Used only for a type that has no entry in Tags.
            return "VV";
        }

        /// <summary>
        /// The tag of a chart view: the chart type refined by its subtype (stacked, horizontal,
        /// 100%, gauge and funnel styles); the effect does not change the tag.
        /// </summary>
        internal static string getChartViewTag(ChartDisplay__ChartType? type, ChartDisplay__ChartSubType? subtype, ChartStyle__ChartEffect? effect)
        {
            // The subtype's enum name is upper-cased and tested by substring. A name containing
            // both HORIZONTAL and STACK gives a bar chart the tag "CT". With no subtype the string
            // is empty, every flag is false and the plain tag results.
            string sub = subtype.HasValue ? subtype.Value.ToString().ToUpperInvariant() : "";
            bool horizontal = sub.Contains("HORIZONTAL"), hundred = sub.Contains("HUNDRED") || sub.Contains("PERCENT"), stacked = sub.Contains("STACK");
            switch (Utility.ConvertChartDisplayToChartType(type))
            {
                case ChartType.BAR:
                    // The hundred flag wins over stacked, so a subtype containing both HUNDRED and
                    // STACK gets the 100% tag.
                    if (horizontal)
                        return Tag(hundred ? NODE_TYPE.HORIZONTAL_HUNDRED_STACK_BAR : stacked ? NODE_TYPE.HORIZONTAL_STACK_BAR : NODE_TYPE.HORIZONTAL_BAR);
                    return Tag(hundred ? NODE_TYPE.HUNDRED_STACK_BAR : stacked ? NODE_TYPE.STACK_BAR : NODE_TYPE.BAR);
                case ChartType.AREA: return Tag(hundred ? NODE_TYPE.HUNDRED_STACK_AREA : NODE_TYPE.AREA);
                case ChartType.LINE_BAR: return Tag(stacked ? NODE_TYPE.STACKED_LINE_BAR : NODE_TYPE.LINE_BAR);
                case ChartType.LINE: return Tag(NODE_TYPE.LINE);
                case ChartType.PIE: return Tag(NODE_TYPE.PIE);
                case ChartType.RADAR: return Tag(NODE_TYPE.RADAR);
                case ChartType.SCATTER: return Tag(NODE_TYPE.SCATTER);
                case ChartType.BUBBLE: return Tag(NODE_TYPE.BUBBLE);
                case ChartType.LINE_TIME_SERIES: return Tag(NODE_TYPE.LINE_TIME_SERIES);
                case ChartType.PARETO: return Tag(NODE_TYPE.PARETO);
                case ChartType.QUADRANT: return Tag(NODE_TYPE.QUADRANT);
                case ChartType.WATERFALL: return Tag(NODE_TYPE.WATERFALL);
                case ChartType.GAUGE:
                    // The order of these tests matters because "FILLED" contains "LED". Testing
                    // FILLED before LED keeps filled gauges from becoming horizontal bar gauges.
                    return Tag(sub.Contains("BULB") ? NODE_TYPE.BULB_GAUGE : sub.Contains("FILLED") ? NODE_TYPE.VERTICAL_BAR_GAUGE
                        : sub.Contains("LED") ? NODE_TYPE.HORIZONTAL_BAR_GAUGE : NODE_TYPE.GAUGE);
                case ChartType.FUNNEL:
                    // LAST is tested before NON, so a name containing both gives the
                    // last-stage-only funnel.
                    return Tag(sub.Contains("LAST") ? NODE_TYPE.LAST_STAGE_ONLY_FUNNEL : sub.Contains("NON") ? NODE_TYPE.NON_STANDARD_FUNNEL : NODE_TYPE.FUNNEL);
            }
            // Any converted chart type not listed above gets the generic CHART tag that Tag finds
            // first.
            return Tag(NODE_TYPE.CHART);
        }

        /// <summary>
        /// The tag of a report's view, or null for a view kind the browser does not offer.
        /// </summary>
        internal static string getViewTag(ViewDefn view)
        {
            // A view whose metadata type cannot be determined is dropped, the same way as a view
            // kind with no case below.
            MetadataObjDefn__Type? type = MetadataDescriptor.create(view).GetMetadataType();
            if (!type.HasValue)
                return null;
            switch (type.Value)
            {
                case MetadataObjDefn__Type.TITLE_VIEW: return "LV";
                case MetadataObjDefn__Type.FILTERS_VIEW: return "FV";
                case MetadataObjDefn__Type.TABLE_VIEW: return "TV";
                case MetadataObjDefn__Type.PIVOT_TABLE_VIEW: return "PV";
                case MetadataObjDefn__Type.COMPOUND_VIEW: return "CV";
                case MetadataObjDefn__Type.GraphView: return "GC";
                case MetadataObjDefn__Type.FlashView: return "FC";
                case MetadataObjDefn__Type.DVT_CHART_VIEW:
                    // Only DVT chart views carry a chart type and subtype. Their tag picks the
                    // chart-specific node type, which in turn enables the image-insert action.
                    ChartViewDescriptor d = new ChartViewDescriptor((ChartViewDefn)view);
                    return getChartViewTag(d.GetChartType(), d.GetChartSubtype(), d.GetEffect());
            }
            return null;
        }

        /// <summary>
        /// The display names of the analysis' filters views, or null when it has none.
        /// </summary>
        internal static string[] GenerateFiltersViewDisplayString(Common.PELMELIOServiceManager svsMgr, IMetadataObjDefn mdDefn, string sourcePath)
        {
            List<string> result = new List<string>();
            ReportDefn report = mdDefn as ReportDefn;
            // Only report definitions are scanned. Any other definition, or a report without
            // views, yields null.
            if (report != null && report.Views != null)
                foreach (ViewDefn view in report.Views)
                    if (getViewTag(view) == "FV")
                        result.Add(view.NameDescr.DisplayName ?? view.NameDescr.Name);
            return result.Count > 0 ? result.ToArray() : null;
        }

        /// <summary>
        /// Flags follow the COM convention (-1 true, 0 false).
        /// </summary>
        internal static ActionHookDescriptor CreateAction(string actionID, string caption, string tooltip, bool alwaysVisible, bool addToMRU, string accessibleName, bool defaultAction)
        {
            ActionHookDescriptor d = new ActionHookDescriptor();
            d.sActionID = actionID;
            d.sCaption = caption;
            d.sToolTip = tooltip;
            // -1 is COM's VARIANT_BOOL true, which is why the booleans are not passed as 1.
            d.bAlwaysVisible = alwaysVisible ? -1 : 0;
            d.bAddToMRU = addToMRU ? -1 : 0;
            d.bDefaultActon = defaultAction ? -1 : 0;
            return d;
        }

        /// <summary>
        /// Subclasses AxHost only to reach its protected static GetIPictureDispFromPicture. The
        /// private constructor keeps instances from being created.
        /// </summary>
        internal class PictureConverter : AxHost
        {
            private PictureConverter() : base(string.Empty)
            {
            }

            /// <summary>
            /// Null where the runtime has no OLE pictures.
            /// </summary>
            internal static stdole.IPictureDisp ImageToPictureDisp(Image image)
            {
                try
                {
                    return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
                }
                catch (Exception)
                {
                    // A failed conversion yields a null icon instead of an exception crossing the
                    // COM boundary into the panel.
                    return null;
                }
            }
        }

        private static string PathOf(string nodeGUID)
        {
            // Strips the two-character tag. A null or one-character id throws here.
            return nodeGUID.Substring(2);
        }

        public string[] GetNodeChildren(string nodeGUID, out bool bSort)
        {
            // The panel is told not to sort, so children appear in the order the service returns
            // them.
            bSort = false;
            List<string> children = new List<string>();
            try
            {
                // A null or empty id is the root and is treated as the folder "/".
                NODE_TYPE type = string.IsNullOrEmpty(nodeGUID) ? NODE_TYPE.FOLDER : GetNodeType(nodeGUID);
                string path = string.IsNullOrEmpty(nodeGUID) ? "/" : PathOf(nodeGUID);
                if (type == NODE_TYPE.REPORT)
                {
                    // An analysis is expanded by reading its definition again on every call. No
                    // definition is cached between expansions.
                    ReportDefn report = _svsMgr.GetMetadataObjDefn(path, new MetadataSvsOpts(), false) as ReportDefn;
                    if (report != null && report.Views != null)
                        foreach (ViewDefn view in report.Views)
                        {
                            string tag = getViewTag(view);
                            if (tag == null)
                                continue;
                            // For example, tag "PV", path "/shared/Sales/Revenue" and view name
                            // "v1" give the id "PV/shared/Sales/Revenue\v1". Everything after the
                            // backslash is what OnAction later uses as the view name.
                            string id = tag + path + "\\" + view.NameDescr.Name;
                            _names[id] = view.NameDescr.DisplayName ?? view.NameDescr.Name;
                            children.Add(id);
                        }
                }
                else if (type == NODE_TYPE.FOLDER || type == NODE_TYPE.DASHBOARD)
                {
                    foreach (IMetadataObjDefn child in _svsMgr.GetChildren(path, null))
                    {
                        // Tried in this order and the first match wins. Catalog objects of any
                        // other kind are not shown.
                        string tag = child is DashboardPageDefn ? "DP" : child is ReportDefn ? "RP" : child is DashboardDefn ? "DB" : child is FolderDefn ? "FD" : null;
                        if (tag == null)
                            continue;
                        // A catalog item is named by its full path.
                        NameDescr name = ((MetadataObjDefn)child).NameDescr;
                        // The name is the full catalog path, so PathOf on this id returns exactly
                        // the path that GetChildren and GetMetadataObjDefn expect.
                        string id = tag + name.Name;
                        _names[id] = name.DisplayName ?? name.Name;
                        children.Add(id);
                    }
                }
            }
            catch (Exception e)
            {
                // On failure the error is traced and the panel receives the children collected so
                // far, possibly none.
                Utility.TraceException(e);
            }
            return children.ToArray();
        }

        public bool IsLeafNode(string nodeGUID)
        {
            NODE_TYPE t = GetNodeType(nodeGUID);
            // Dashboard pages are leaves even though they are not views. Folders, dashboards and
            // analyses stay expandable.
            return IsView(t) || t == NODE_TYPE.DASHBOARD_PAGE;
        }

        public string GetNodeParent(string nodeGUID)
        {
            return "";
        }

        public string GetNodeName(string nodeGUID)
        {
            string name;
            // Only ids returned by this instance's GetNodeChildren are found here.
            if (_names.TryGetValue(nodeGUID, out name))
                return name;
            string path = PathOf(nodeGUID);
            // Otherwise the name is the part after the last '/' or '\'. "TV/shared/Sales\v1" gives
            // "v1" and "FD/shared" gives "shared". With neither separator, Max(-1,-1)+1 is 0 and
            // the whole path is returned.
            return path.Substring(Math.Max(path.LastIndexOf('/'), path.LastIndexOf('\\')) + 1);
        }

        public string GetNodeTooltip(string nodeGUID)
        {
            // The tooltip is the id without its tag, including any "\view" suffix.
            return PathOf(nodeGUID);
        }

        public stdole.IPictureDisp GetNodeIcon(string nodeGUID)
        {
            Image icon;
            NODE_TYPE t = GetNodeType(nodeGUID);
            switch (t)
            {
                // Dashboards share the folder icon.
                case NODE_TYPE.FOLDER: case NODE_TYPE.DASHBOARD: icon = Resources.TreeFolder; break;
                case NODE_TYPE.REPORT: icon = Resources.TreeReport; break;
                case NODE_TYPE.DASHBOARD_PAGE: icon = Resources.Document; break;
                case NODE_TYPE.TABLE: icon = Resources.TreeTable; break;
                case NODE_TYPE.PIVOTTABLE: icon = Resources.TreeCrosstab; break;
                case NODE_TYPE.TITLE: icon = Resources.TreeTitleView; break;
                case NODE_TYPE.FILTER: icon = Resources.TreeFiltersView; break;
                // VIEW, COMPOUND and every chart type fall here and get the chart icon.
                default: icon = Resources.TreeChart; break;
            }
            // Can be null when the conversion fails.
            return PictureConverter.ImageToPictureDisp(icon);
        }

        public NodeID4MRU GetMRUNodeID(string nodeGUID)
        {
            return NodeID4MRU.MRU_NoTVIMPL;
        }

        public ActionHookDescriptor[] GetActions(string nodeGUID)
        {
            NODE_TYPE t = GetNodeType(nodeGUID);
            List<ActionHookDescriptor> actions = new List<ActionHookDescriptor>();
            // Analyses and dashboard pages offer only insert-all. It is the default action, is
            // always visible and is recorded in the MRU list.
            if (t == NODE_TYPE.REPORT || t == NODE_TYPE.DASHBOARD_PAGE)
                actions.Add(CreateAction(INSERTALL_ACTION_ID, Resources.STR_PELMELIO_ACT_CAPTION_INSERTALL, Resources.STR_PELMELIO_ACT_TOOLTIP_INSERTALL, true, true, null, true));
            else if (IsView(t))
            {
                // Every view gets plain insert as its default action. Tables, pivot tables and
                // charts add one extra format-specific action.
                actions.Add(CreateAction(INSERT_ACTION_ID, Resources.STR_PELMELIO_ACT_CAPTION_INSERT, Resources.STR_PELMELIO_ACT_TOOLTIP_INSERT, true, true, null, true));
                if (t == NODE_TYPE.TABLE)
                    actions.Add(CreateAction(INSERTLIST_ACTION_ID, Resources.STR_PELMELIO_ACT_CAPTION_INSERTLIST, Resources.STR_PELMELIO_ACT_TOOLTIP_INSERTLIST, false, false, null, false));
                else if (t == NODE_TYPE.PIVOTTABLE)
                    actions.Add(CreateAction(INSERTXLPIVOT_ACTION_ID, Resources.STR_PELMELIO_ACT_CAPTION_INSERTXLPIVOT, Resources.STR_PELMELIO_ACT_CAPTION_INSERTXLPIVOT, false, false, null, false));
                else if (t >= NODE_TYPE.CHART)
                    actions.Add(CreateAction(INSERTIMAGE_ACTION_ID, Resources.STR_PELMELIO_ACT_CAPTION_INSERTIMAGE, Resources.STR_PELMELIO_ACT_TOOLTIP_INSERTIMAGE, false, false, null, false));
            }
            // Folders and dashboards have no actions, and the panel receives null rather than an
            // empty array.
            return actions.Count > 0 ? actions.ToArray() : null;
        }

        /// <summary>
        /// Inserts at the active cell. "Insert all" of an analysis inserts its compound view; of a
        /// dashboard page, the page's views.
        /// </summary>
        public void OnAction(string nodeGUID, string actionID)
        {
            NODE_TYPE t = GetNodeType(nodeGUID);
            string path = PathOf(nodeGUID);
            string viewName = null;
            // Splits at the last backslash. "TV/shared/Sales\v1" becomes the path "/shared/Sales"
            // and the view name "v1". Analysis and page ids contain no backslash, so their view
            // name stays null.
            int cut = path.LastIndexOf('\\');
            if (cut >= 0)
            {
                viewName = path.Substring(cut + 1);
                path = path.Substring(0, cut);
            }
            RenderFormat format = RenderFormat.Default;
            // Any other action id, including INSERT and INSERTALL, keeps the default format.
            switch (actionID)
            {
                case INSERTIMAGE_ACTION_ID: format = RenderFormat.Image; break;
                case INSERTLIST_ACTION_ID: format = RenderFormat.ExcelTable; break;
                case INSERTXLPIVOT_ACTION_ID: format = RenderFormat.ExcelPivot; break;
            }
            // An analysis is expanded again to find its compound view. If there are several, the
            // last one wins. If there is none, nothing is inserted.
            if (t == NODE_TYPE.REPORT)
            {
                bool sort;
                foreach (string child in GetNodeChildren(nodeGUID, out sort))
                    if (GetNodeType(child) == NODE_TYPE.COMPOUND)
                        viewName = child.Substring(child.LastIndexOf('\\') + 1);
                if (viewName == null)
                    return;
            }
            // A dashboard page reaches this call with a null view name.
            Utility.InsertView(path, viewName, _svsMgr, format, null);
        }
    }
}
