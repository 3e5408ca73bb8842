/*
 * Maps the project's enums to display or stored text and parses two of those texts back. The
 * ConvertToText overloads give plain labels. ConvertToViewTypeEnum and ConvertToViewSourceEnum
 * read view-type and import-source labels back, ignoring case. The Get...String methods give names
 * qualified with the enum type, and GetBooleanString gives lowercase booleans. Every method is a
 * stateless switch or if-chain, so calls can come in any order, and values outside each listed set
 * fall to a default text or to a None or INVALID member.
 */
using System;

namespace PELMELIO.Common
{
    /// <summary>
    /// util methods for enumeration type
    /// </summary>
    public static class EnumUtils
    {
        /// <summary>
        /// Convert RenderFormat enum type value to text.
        /// </summary>
        internal static string ConvertToText(RenderFormat renderFormat)
        {
            // Returns the member's own name, e.g. RenderFormat.Pivot gives "Pivot".
            // UnitTestCreator appends this text to expected-result file names for the ExcelPivot
            // and ExcelTable formats.
            switch (renderFormat)
            {
                case RenderFormat.ExcelChart: return "ExcelChart";
                case RenderFormat.ExcelPivot: return "ExcelPivot";
                case RenderFormat.ExcelTable: return "ExcelTable";
                case RenderFormat.Image: return "Image";
                case RenderFormat.Pivot: return "Pivot";
                case RenderFormat.Table: return "Table";
                case RenderFormat.Default: return "Default";
                // A RenderFormat value not listed, such as a cast integer, yields an empty string,
                // so a caller that concatenates it adds nothing.
                default: return "";
            }
        }

        /// <summary>
        /// Convert RefreshOption enum value to text
        /// </summary>
        internal static string ConvertToText(RefreshOption refreshPref)
        {
            // Only Replace and Locked give their own text; AllowDataRefresh and any unlisted value
            // both give "AllowDataRefresh", so the text cannot tell them apart.
            switch (refreshPref)
            {
                case RefreshOption.AllowDataRefresh: return "AllowDataRefresh";
                case RefreshOption.Replace: return "Replace";
                case RefreshOption.Locked: return "Locked";
                default: return "AllowDataRefresh";//If there is no prefrence specified in the data. Data will always be refreshed.
            }
        }

        /// <summary>
        /// Get text of ChartSubType.
        /// </summary>
        internal static string ConvertToText(ChartSubType chartSubType)
        {
            // Texts differ from the member names: DEFAULT gives lowercase "default" and HORIZONTAL
            // gives "h bar"; unlisted values give an empty string.
            switch (chartSubType)
            {
                case ChartSubType.BASIC: return "Basic";
                case ChartSubType.DEFAULT: return "default";
                case ChartSubType.HORIZONTAL: return "h bar";
                default: return "";
            }
        }

        /// <summary>
        /// Get the Chart Type of the view in human readable format.
        /// </summary>
        internal static string ConvertToText(ChartType chartType)
        {
            // None is kept apart from unlisted values, giving "No chart" rather than the default
            // "unknown chart".
            switch (chartType)
            {
                case ChartType.AREA: return "Area Chart";
                case ChartType.BAR: return "Bar Chart";
                case ChartType.BUBBLE: return "Bubble Chart";
                case ChartType.FUNNEL:return "Funnel Chart";
                case ChartType.GAUGE: return "Guage Chart";
                case ChartType.LINE: return "Line Chart";
                case ChartType.LINE_BAR: return "Line-Bar Chart";
                case ChartType.LINE_TIME_SERIES: return "Line Time Series Chart";
                case ChartType.PARETO: return "Pareto Chart";
                case ChartType.PIE: return "Pie Chart";
                case ChartType.QUADRANT: return "Quadrant Chart";
                case ChartType.RADAR: return "Radar Chart";
                case ChartType.SCATTER: return "Scatter Chart";
                case ChartType.WATERFALL: return "Waterfall Chart";
                case ChartType.None: return "No chart";
                default: return "unknown chart";
            }
        }

        /// <summary>
        /// Get view type in human readable text
        /// </summary>
        internal static string ConvertToText(ViewType viewType)
        {
            // These labels are the texts ConvertToViewTypeEnum parses back. Filter gives "Filter
            // view" with a lowercase v, which still round-trips because the parser upper-cases
            // before comparing. "unknown view type" parses to ViewType.None.
            switch (viewType)
            {
                case ViewType.Chart: return "Chart View";
                case ViewType.Compound: return "Compound View";
                case ViewType.Filter: return "Filter view";
                case ViewType.Pivot: return "Pivot View";
                case ViewType.Table: return "Table View";
                case ViewType.Title: return "Title View";
                case ViewType.Trellis: return "Trellis View";
                default: return "unknown view type";
            }
        }

        /// <summary>
        /// Get correct ViewType enumeration from given string.
        /// </summary>
        internal static ViewType ConvertToViewTypeEnum(String sourceStr)
        {
            // sourceStr must not be null, since ToUpperInvariant is called on it directly.
            // Matching is culture-independent upper case against fixed labels, so "chart view"
            // gives ViewType.Chart, but nothing is trimmed, so " Chart View" becomes " CHART VIEW"
            // and falls through to None.
            if (sourceStr.ToUpperInvariant().Equals("CHART VIEW"))
            {
                return ViewType.Chart;
            }
            else if (sourceStr.ToUpperInvariant().Equals("COMPOUND VIEW"))
            {
                return ViewType.Compound;
            }
            else if (sourceStr.ToUpperInvariant().Equals("FILTER VIEW"))
            {
                return ViewType.Filter;
            }
            else if (sourceStr.ToUpperInvariant().Equals("PIVOT VIEW"))
            {
                return ViewType.Pivot;
            }
            else if (sourceStr.ToUpperInvariant().Equals("TABLE VIEW"))
            {
                return ViewType.Table;
            }
            else if (sourceStr.ToUpperInvariant().Equals("TITLE VIEW"))
            {
                return ViewType.Title;
            }
            else if (sourceStr.ToUpperInvariant().Equals("TRELLIS VIEW"))
            {
                return ViewType.Trellis;
            }
            // Text matching no label, including an empty string, gives ViewType.None rather than
            // throwing.
            return ViewType.None;
        }
        
        /// <summary>
        /// Get view Source in human readable text
        /// </summary>
        internal static string ConvertToText(ViewImportSource source)
        {
            // ConvertToViewSourceEnum accepts the same tokens, so Catalog → "CAT" → Catalog
            // round-trips, and an unlisted value gives "INVALID", which parses to
            // ViewImportSource.INVALID.
            switch (source)
            {
                case ViewImportSource.Catalog: return "CAT";
                case ViewImportSource.CopyFromAnswers: return "COPYXML";
                case ViewImportSource.AdHocDesigner: return "ADHOC";
                default: return "INVALID";
            }
        }
        
        /// <summary>
        /// Get correct ViewSource enum from a given text.
        /// </summary>
        internal static ViewImportSource ConvertToViewSourceEnum(String sourceStr)
        {
            // As with view types, sourceStr must be non-null and is compared after upper-casing,
            // so "cat" gives Catalog.
            if (sourceStr.ToUpperInvariant().Equals("CAT"))
            {
                return ViewImportSource.Catalog;
            }
            else if (sourceStr.ToUpperInvariant().Equals("COPYXML"))
            {
                return ViewImportSource.CopyFromAnswers;
            }
            else if (sourceStr.ToUpperInvariant().Equals("ADHOC"))
            {
                return ViewImportSource.AdHocDesigner;
            }
            return ViewImportSource.INVALID;
        }

        /// <summary>
        /// Creates readable representation of RenderFormat option
        /// </summary>
        public static string GetRenderFormatString(RenderFormat format)
        {
            // Starts empty so a value matching no case returns String.Empty; unlike ConvertToText,
            // each text carries the enum type name, e.g. Image gives "RenderFormat.Image".
            String str = String.Empty;
            switch (format)
            {
                case RenderFormat.Default:
                    str = "RenderFormat.Default";
                    break;
                case RenderFormat.ExcelChart:
                    str = "RenderFormat.ExcelChart";
                    break;
                case RenderFormat.ExcelPivot:
                    str = "RenderFormat.ExcelPivot";
                    break;
                case RenderFormat.ExcelTable:
                    str = "RenderFormat.ExcelTable";
                    break;
                case RenderFormat.Image:
                    str = "RenderFormat.Image"; 
                    break;
                case RenderFormat.Pivot:
                    str = "RenderFormat.Pivot";
                    break;
                case RenderFormat.Table:
                    str = "RenderFormat.Table";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Get the string representation of viewtype enum type
        /// </summary>
        /// <param name="VwType"></param>
        /// <returns></returns>
        public static string GetViewTypeString(ViewType VwType)
        {
            // None has its own case here, giving "ViewType.None"; only unlisted values return an
            // empty string.
            String str = String.Empty;
            switch (VwType)
            {
                case ViewType.Table:
                    str = "ViewType.Table";
                    break;
                case ViewType.Pivot:
                    str = "ViewType.Pivot";
                    break;
                case ViewType.Title:
                    str = "ViewType.Title";
                    break;
                case ViewType.Chart:
                    str = "ViewType.Chart";
                    break;
                case ViewType.Compound:
                    str = "ViewType.Compound";
                    break;
                case ViewType.Filter:
                    str = "ViewType.Filter";
                    break;
                case ViewType.Trellis:
                    str = "ViewType.Trellis";
                    break; 
                case ViewType.None:
                    str = "ViewType.None";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Get the string representation of viewsource enum type
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string GetViewImportSourceString(ViewImportSource source)
        {
            // INVALID is covered explicitly; only values outside the four listed members return an
            // empty string.
            String str = String.Empty;
            switch (source)
            {
                case ViewImportSource.AdHocDesigner:
                    str = "ViewImportSource.AdHocDesigner";
                    break;
                case ViewImportSource.Catalog:
                    str = "ViewImportSource.Catalog";
                    break;
                case ViewImportSource.CopyFromAnswers:
                    str = "ViewImportSource.CopyFromAnswers";
                    break;
                case ViewImportSource.INVALID:
                    str = "ViewImportSource.INVALID";
                    break;
             }
             return str;   
         } 

        /// <summary>
        /// Get boolean text value for unit test
        /// </summary>
        public static string GetBooleanString(bool bValue)
        {
            // Returns lowercase text, unlike bool.ToString, which gives "True" or "False";
            // UnitTestCreator writes this into the AddHeader and Refresh attributes of the
            // generated test XML.
            if (bValue)
            {
                return "true";
            }
            return "false";
        }
    }
}
