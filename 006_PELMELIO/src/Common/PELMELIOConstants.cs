/*
 * Shared constants and enumerations for how report views are rendered into Office: font style and
 * alignment names, chart and Excel cell sizing defaults, and COM-visible enums for render format,
 * chart type, view type and chart sub-type. Status enums cover refresh, import source, column
 * editing and change detection. Two interfaces describe data sources that hand out items in
 * batches or accept a search.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Web;
using System.Xml.XPath;
using PELMELIO.Common;
using oracle.bi.ui.cs.svs.model.expression;
using Picture = Microsoft.Office.Interop.Excel.Picture;

namespace PELMELIO.Common
{
    public struct PelmelioConstants
    {
        /// <summary>
        /// VALIGN_MIDDLE and HALIGN_CENTER are both "Center", so the value alone does not tell
        /// which axis it came from. Being const, these values are copied into callers at compile
        /// time, so any change needs those callers rebuilt.
        /// </summary>
        public const string
            FONT_BOLD = "Bold", FONT_ITALIC = "Italic", FONT_UNDERLINE = "Underline", FONT_STRIKETHROUGH = "Strikethrough",
            VALIGN_TOP = "Top", VALIGN_BOTTOM = "Bottom", VALIGN_MIDDLE = "Center",
            HALIGN_LEFT = "Left", HALIGN_RIGHT = "Right", HALIGN_CENTER = "Center";

        /// <summary>
        /// This is a string, not a number, so it must be parsed before use as a float size such as
        /// Font2.Size.
        /// </summary>
        public const string CHART_DEFAULT_FONT_SIZE = "12";

        public const int EXCELROWHEIGHT = 15;
        public const int EXCELCOLUMNWIDTH = 19;
    }

    /// <summary>
    /// Exposed to COM under a fixed Guid. COM clients rely on both the Guid and the numeric values,
    /// so neither should change.
    /// </summary>
    [ComVisible(true), Guid("8F356556-2F80-43BC-B78A-EFBF2534F055")]
    public enum RenderFormat
    {
        Default = 0,
        Table = 1,
        ExcelTable = 2,
        Pivot = 3,
        ExcelPivot = 4,
        ExcelChart = 5,
        Image = 6
    }

    [ComVisible(true), Guid("65EE4471-B8E3-4A6A-B5E8-8AFA162E8C75")]
    public enum ChartType
    {
        /// <summary>
        /// None and Invalid are distinct values. default(ChartType) is 0, so an unset value reads
        /// as Invalid, not None; ViewType behaves the same way.
        /// </summary>
        None = -1, Invalid = 0,
        BAR = 1,
        AREA = 2,
        SCATTER = 3,
        BUBBLE = 4,
        LINE = 5,
        LINE_TIME_SERIES = 6,
        LINE_BAR = 7,
        PARETO = 8,
        PIE = 9,
        QUADRANT = 10,
        RADAR = 11,
        GAUGE = 12,
        FUNNEL = 13,
        WATERFALL = 14
    }

    [ComVisible(true), Guid("43EF2BC0-1A07-4096-9982-B910666414D5")]
    public enum ViewType
    {
        None = -1, Invalid = 0,
        Table = 1,
        Pivot = 2,
        Chart = 3,
        Title = 4,
        Filter = 5,
        Compound = 6,
        Trellis = 7,
        Funnel = 8,
        Gauge = 9
    }

    [ComVisible(true), Guid("1FDC0F5A-2D2D-4CB2-BF9F-B5AC62808D07")]
    public enum ChartSubType
    {
        DEFAULT = 0,
        BASIC = 1,
        HORIZONTAL = 2, STACKED = 3, HORIZONTAL_STACKED = 4,
        DIAL = 5, FILLED_BAR = 6, LED_BAR = 7, BULB = 8, STANDARD = 9, NON_STANDARD = 10,
        LAST_STAGE_ONLY = 11,
        HUNDRED_PCT_STACKED = 12, HORIZONTAL_HUNDRED_PCT_STACKED = 13
    }

    public enum RefreshOption
    {
        /// <summary>
        /// Numbering starts at 1, so default(RefreshOption) is 0, which matches no named member.
        /// The same holds for every enum below.
        /// </summary>
        Locked = 1,
        AllowDataRefresh = 2,
        Replace = 3
    }

    public enum ViewImportSource
    {
        INVALID = -1,
        Catalog = 1,
        CopyFromAnswers = 2,
        AdHocDesigner = 3
    }

    public enum EditorColumnAction
    {
        MoveUp = 1,
        MoveDown = 2,
        MoveToOtherEdge = 3,
        Remove = 4,
        AddNew = 5
    }

    public enum ViewChangeStatus
    {
        EXCEPTIONTHROW = 1,
        NOTCHANGED = 2,
        REPORTNOTEXISTS = 3,
        VIEWNOTEXISTS = 4,
        VIEWCHANGED = 5,
        PROMPTCHANGED = 6,
        CHARTCHANGEDTOUNSUPPORTED = 7
    }

    public enum PromptDefnChangeStatus
    {
        EXCEPTIONTHROW = 1,
        NOTCHANGED = 2,
        PROMPTCHANGED = 3,
        PROMPTREMOVED = 4
    }

    public interface ILazyDataSource
    {
        bool MoreDataAvailable();
        /// <summary>
        /// Returns an untyped ArrayList, so callers must cast each element.
        /// </summary>
        System.Collections.ArrayList GetNextAvailable();
    }

    public interface ISearchDataSource
    {
        void Search(ListExpression__Operator op, string sSearch);
    }
}
