// Enums the model classes and their callers name. They travel by member name, so each has the names the code uses.
namespace oracle.bi.ui.cs.svs.metadata
{
    /// <summary>
    /// This enum and the other memberless ones here hold only the value 0, so ToString gives "0"
    /// and Enum.Parse accepts only numeric strings, never a name.
    /// </summary>
    public enum DashboardActionLinkViewDefn__TargetAttrType
    {
    }

    public enum DashboardFolderViewDefn__FolderViewType
    {
    }

    public enum DashboardViewDefn__Display
    {
    }

    /// <summary>
    /// Values follow declaration order from 0: COMPOUND_VIEW is 0, DASHBOARD is 25 and FlashView is
    /// 54. Inserting a member shifts every later value, which matters wherever a value is stored or
    /// cast as an integer.
    /// </summary>
    public enum MetadataObjDefn__Type
    {
        COMPOUND_VIEW,
        TITLE_VIEW,
        TABLE_VIEW,
        HTML_VIEW,
        PIVOT_TABLE_VIEW,
        ANALYZER_VIEW,
        TICKER_VIEW,
        NARRATIVE_VIEW,
        LEGEND_VIEW,
        SEGMENT_VIEW,
        NO_RESULT_VIEW,
        NESTED_REQUEST_VIEW,
        TARGET_LIST_VIEW,
        GLOBAL_FILTER_VIEW,
        DVT_CHART_VIEW,
        DVT_GAUGE_VIEW,
        DVT_FUNNEL_VIEW,
        DVT_MICRO_CHART_VIEW,
        VIZ_CHART_VIEW,
        MAP_VIEW,
        TREEMAP_VIEW,
        FILTERS_VIEW,
        VIEW_SELECTOR_VIEW,
        COLUMN_SELECTOR_VIEW,
        SQL_VIEW,
        DASHBOARD,
        DASHBOARD_PAGE,
        DASHBOARD_SECTION,
        DASHBOARD_PROMPT,
        DASHBOARD_FOLDER,
        DASHBOARD_ACTION_LINK,
        DASHBOARD_ACTION_LINK_MENU,
        SELECTION_VIEW,
        TRELLIS_VIEW,
        REPORT,
        HEADLINE_VIEW,
        FILTER,
        FOLDER,
        BRIEFING_BOOK,
        REGULAR_COLUMN,
        HIERARCHICAL_COLUMN,
        SWITCH_GROUP_COLUMN,
        SUBJECT_AREA,
        PRESENTATION_TABLE,
        PRESENTATION_COLUMN,
        PRESENTATION_COLUMN_LEVEL,
        MXVIEW,
        NOTIFICATION,
        MXCHARTVIEW,
        /// <summary>
        /// This member carries the enum's own name as a prefix, unlike its neighbours; its value is
        /// 49.
        /// </summary>
        MetadataObjDefn__Type__IMAGE,
        /// <summary>
        /// From here on the names are in mixed case, and Enum.Parse without ignoreCase needs this
        /// exact spelling.
        /// </summary>
        HeatMapView,
        GanttChart,
        GuidedNavigationView,
        GraphView,
        FlashView
    }

    public enum NestedView__Position
    {
    }

    public enum RegularColumnDefn__FormulaUse
    {
    }

    public enum SelectionStep__StepCategory
    {
    }

    public enum SelectionStep__StepTemplateCategory
    {
    }

    public enum SelectionStep__StepType
    {
    }

    public enum SimpleCriteriaDefn__CriteriaOperator
    {
    }

    public enum SimpleCriteriaDefn__CriteriaType
    {
    }

    public enum ViewContainerDefn__Layout
    {
    }

    public enum ViewContainerDefn__PageHeaderFooterZone__Position
    {
    }

    public enum ViewDefn__DeviceFamily
    {
    }

    public enum ViewDefn__LabelPosition
    {
    }

    public enum ViewDefn__Usage
    {
    }

    public enum ViewDefn__ViewFormat
    {
    }
}
