/*
 * Reads chart settings out of the graph view definition held by the ViewDescriptor base and
 * exposes each one through a small getter. Each getter walks the nested definition from the root
 * down: definition, then ChartDisplay or FormatSpec, then the canvas, legend or axes part, then
 * the single value. Protected helpers return the intermediate parts and the public getters build
 * on them, so most missing levels come back as null rather than as an exception. Grid-line values
 * are read by chaining calls: a grid line goes into the major/minor getters, and the resulting
 * line goes into the color/visible getters. PrintChartProperties calls nearly every public getter
 * to build one text dump; nothing is cached, so every call re-reads the definition.
 */
using System;
using System.Text;
using System.Collections.Generic;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.metadata.chart;

namespace oracle.bi.ui.cs.svs.metadata
{
    /// <summary>
    /// Holds no fields of its own; every getter reads through the definition object supplied to the
    /// constructor and kept by the base class.
    /// </summary>
    public class ChartViewDescriptor : ViewDescriptor, IChartViewDescriptor
    {
        // constructor
        public ChartViewDescriptor(BaseGraphViewDefn md) :base(md)
        {
        }
        // return the chart View definition
        public BaseGraphViewDefn GetChartViewDefn()
        {
            // The cast yields null when the base holds no object, and throws InvalidCastException
            // if it holds something other than a BaseGraphViewDefn; every other getter here starts
            // from this call.
            return (BaseGraphViewDefn)GetMetadataObjDefn();
        }
        //Get ChartDisplay__ChartType. No access for MetadataObject with MetadataHelp
        public ChartDisplay__ChartType? GetChartType()
        {
            // Returns null when either the definition or its ChartDisplay is absent, so callers
            // must treat null as no chart type being available.
            BaseGraphViewDefn baseGraphViewDefn = GetChartViewDefn();
            if (baseGraphViewDefn != null)
            {
                ChartDisplay chartDisplay = baseGraphViewDefn.ChartDisplay;
                if (chartDisplay != null)
                {
                    return chartDisplay.Type;
                }
            }
            return null;
        }
        //Get ChartDisplay__ChartSubType. No access for MetadataObject with MetadataHelp
        public ChartDisplay__ChartSubType? GetChartSubtype()
        {
            // Follows the same null-guarded path as GetChartType over the same ChartDisplay but
            // reads SubType; PrintChartProperties uses this value for its first line.
            BaseGraphViewDefn baseGraphViewDefn = GetChartViewDefn();
            if (baseGraphViewDefn != null)
            {
                ChartDisplay chartDisplay = baseGraphViewDefn.ChartDisplay;
                if (chartDisplay != null)
                {
                    return chartDisplay.SubType;
                }
            }
            return null;
        }
        //Get ChartFormatSpec__CanvasFormat. No access for MetadataObject with MetadataHelp
        protected ChartFormatSpec__CanvasFormat GetChartCanvasFormat()
        {
            // Start of the canvas chain: the background color, canvas border, grid-line and
            // data-label getters all go through this, so a null FormatSpec or CanvasFormat makes
            // all of them null.
            BaseGraphViewDefn cgv = GetChartViewDefn();
            if (cgv != null)
            {
                ChartFormatSpec cfs = cgv.FormatSpec;
                if (cfs != null)
                {
                    return cfs.CanvasFormat;
                }
            }
            return null;
        }
        //Get ChartFormatSpec__PlotAreaFormat. No access for MetadataObject with MetadataHelp
        protected ChartFormatSpec__PlotAreaFormat GetChartPlotAreaFormat()
        {
            // Same null-guarded walk as the canvas helper, ending at the plot area part of
            // FormatSpec.
            BaseGraphViewDefn cgv = GetChartViewDefn();
            if (cgv != null)
            {
                ChartFormatSpec cfs = cgv.FormatSpec;
                if (cfs != null)
                {
                    return cfs.PlotAreaFormat;
                }
            }
            return null;
        }
        //Get ChartFormatSpec__LegendFormat. No access for MetadataObject with MetadataHelp
        protected ChartFormatSpec__LegendFormat GetChartLegendFormat()
        {
            // Feeds the four public legend getters; when FormatSpec or its LegendFormat is
            // missing, each of them returns null.
            BaseGraphViewDefn cgv = GetChartViewDefn();
            if (cgv != null)
            {
                ChartFormatSpec cfs = cgv.FormatSpec;
                if (cfs != null)
                {
                    return cfs.LegendFormat;
                }
            }
            return null;
        }
        //Get ChartFormatSpec__AxesFormat. No access for MetadataObject with MetadataHelp
        protected ChartFormatSpec__AxesFormat GetChartAxesFormat()
        {
            // Only step before the axis lookup; GetChartAxisFormat searches the list held by the
            // part returned here.
            BaseGraphViewDefn cgv = GetChartViewDefn();
            if (cgv != null)
            {
                ChartFormatSpec cfs = cgv.FormatSpec;
                if (cfs != null)
                {
                    return cfs.AxesFormat;
                }
            }
            return null;
        }
        //Get ChartFormatSpec__AxisFormat. No access for MetadataObject with MetadataHelp
        protected ChartFormatSpec__AxisFormat GetChartAxisFormat(ChartFormatSpec__AxisFormat__AxisType type)
        {
            // Linear search by axis type; with duplicate entries for one axis, the first in list
            // order wins, and no match returns null. Example: list [Y1, X] with type X skips Y1
            // and returns the X entry.
            ChartFormatSpec__AxesFormat axesFormat = GetChartAxesFormat();
            if (axesFormat != null)
            {
                List<ChartFormatSpec__AxisFormat> axisFormats = axesFormat.AxisFormats;
                // Requires AxisFormats and its entries to be non-null once an AxesFormat exists; a
                // null list or a null entry throws NullReferenceException here instead of
                // returning null.
                foreach (ChartFormatSpec__AxisFormat axisFormat in axisFormats)
                {
                    if (axisFormat.Axis == type)
                    {
                        return axisFormat;
                    }
                 }
             }
             return null;
         }
        //Get ChartFormatSpec__AxisScale 
        public ChartFormatSpec__AxisScale GetChartAxisFormatScale(ChartFormatSpec__AxisFormat__AxisType type)
        {
            // Null means either that no axis format exists for this type or that the axis format
            // has no scale; the two cases are not distinguished.
            ChartFormatSpec__AxisFormat axisFormat =GetChartAxisFormat(type);
            if(axisFormat!=null){
                return axisFormat.Scale;
             }
            return null;
        }
        //Get Title
        public Title GetChartAxisFormatTitle(ChartFormatSpec__AxisFormat__AxisType type)
        {
            // Same lookup as the scale getter, so each call repeats the linear search;
            // PrintChartProperties calls it once each for X, Y1 and Y2.
            ChartFormatSpec__AxisFormat axisFormat = GetChartAxisFormat(type);
            if(axisFormat!=null){
                return axisFormat.Title;
             }
            return null;
        }

        //Get ChartFormatSpec__LegendFormat__LegendPosition
        public ChartFormatSpec__LegendFormat__LegendPosition? GetChartLegendFormatPosition(){
            // Null when no legend format exists; otherwise the stored Position is returned as is.
            ChartFormatSpec__LegendFormat legendFormat = GetChartLegendFormat();
            if (legendFormat != null)
            {
                return legendFormat.Position;
            }
            return null;
        }

         //Get ChartFormatSpec__LegendFormat.FillColor
        public Color GetChartLegendFormatFillColor(){
            // Like the other legend getters, this calls GetChartLegendFormat afresh and walks from
            // the definition root each time.
            ChartFormatSpec__LegendFormat legendFormat = GetChartLegendFormat();
            if (legendFormat != null)
            {
                return legendFormat.FillColor;
            }
            return null;
        }
        //Get ChartFormatSpec__LegendFormat.TextFormat
        public TextFormat GetChartLegendFormatTextFormat(){
          ChartFormatSpec__LegendFormat legendFormat = GetChartLegendFormat();
          if (legendFormat != null)
            {
                return legendFormat.TextFormat;
            }
            return null;
        }
         //Get ChartFormatSpec__LegendFormat. Border
        public Border GetChartLegendFormatBorder(){
            ChartFormatSpec__LegendFormat legendFormat = GetChartLegendFormat();
            if (legendFormat != null)
            {
                return legendFormat.Border;
            }
            return null;
        }
        //Get ChartFormatSpec__CanvasFormat__BgColor
        public Color GetChartFormatCanvasBgColor(){
            // Reads the canvas, not the legend: background color and border come from
            // CanvasFormat, while the legend fill comes from LegendFormat.
            ChartFormatSpec__CanvasFormat cf = GetChartCanvasFormat();
            if (cf!= null)
            {
                return cf.BgColor;
            }
            return null;
        }
        //Get ChartFormatSpec__CanvasFormat__Border
        public Border GetChartFormatCanvasBorder(){
            ChartFormatSpec__CanvasFormat cf = GetChartCanvasFormat();
            if (cf != null)
            {
                return cf.Border;
            }
            return null;
        }
        //Get ChartFormatSpec__GridLines. No access for MetadataObject with MetadataHelp
        protected ChartFormatSpec__GridLines GetChartFormatGridLines()
        {
            // Grid lines live under the canvas format, so a missing CanvasFormat makes the default
            // flag and both grid-line directions null.
            ChartFormatSpec__CanvasFormat canvasFormat = GetChartCanvasFormat();
            if (canvasFormat != null)
            {
                return canvasFormat.GridLines;
            }
            return null;
        }
        //Return true if the GridLines for this graph are defaulted
        public Boolean? GetChartFormatSpecGridLinesDefault()
        {
            // Null is a third state meaning no grid-line spec exists, distinct from false, which
            // means a spec exists and reports itself as not defaulted.
            ChartFormatSpec__GridLines cgl = GetChartFormatGridLines();
            if (cgl != null)
            {
                return cgl.IsDefault;
            }
            return null;
        }
        //Get ChartFormatSpec__GridLine the horizontal component of a graph GridLine graphics element.
        public ChartFormatSpec__GridLine GetChartFormatSpecGridLinesHorizontal()
        {
            ChartFormatSpec__GridLines cgl = GetChartFormatGridLines();
            if (cgl != null)
            {
                // The cast passes null through, so a missing Horizontal returns null; if
                // Horizontal holds an object of another type, the cast throws
                // InvalidCastException.
                return (ChartFormatSpec__GridLine)cgl.Horizontal;
            }
            return null;
        }
        //Get ChartFormatSpec__GridLine the vertical component of a graph GridLine graphics element.
        public ChartFormatSpec__GridLine GetChartFormatSpecGridLinesVertical()
        {
            ChartFormatSpec__GridLines cgl = GetChartFormatGridLines();
            if (cgl != null)
            {
                // Same cast rule as the horizontal getter, applied to Vertical.
                return (ChartFormatSpec__GridLine)cgl.Vertical;
            }
            return null;
        }
        //Get the major aspect of a graph GridLine graphics element.
        public  ChartFormatSpec__GridLine__Line GetChartFormatSpecGridLinesMajor(ChartFormatSpec__GridLine gridLine)
        {
            // Takes the grid line as an argument so callers can feed the horizontal/vertical
            // getters straight in; a null input, as produced when any earlier level is missing,
            // gives null instead of an exception.
            if(gridLine !=  null){
                return gridLine.Major;
            }
            return null;
        }
        //Get the minor aspect of a graph GridLine graphics element.
        public  ChartFormatSpec__GridLine__Line GetChartFormatSpecGridLinesMinor(ChartFormatSpec__GridLine gridLine)
        {
            // Same null passthrough as the major getter, reading Minor instead.
            if(gridLine != null){
                return gridLine.Minor;
            }
            return null;
        }
        //Get the Color
        public Color GetChartFormatSpecGridLinesColor(ChartFormatSpec__GridLine__Line line){
            // Final step of the grid-line chain (definition, canvas, grid lines, horizontal or
            // vertical, major or minor, color); a null produced at any earlier step arrives here
            // and returns null.
            if(line!=null)
                return line.Color;
            return null;
        }

        //Returns true if the grid lines are visible or a false to indicate that the grid lines are invisible.
        public Boolean? GetChartFormatSpecGridLinesVisible(ChartFormatSpec__GridLine__Line line){
            // Null means no line was supplied, which differs from false, a line that exists but is
            // invisible.
            if(line!=null)
                return line.Visible;
            return null;
        }
        //Get ChartFormatSpec__DataLabels information related to data labels. No access for MetadataObject with MetadataHelp
        protected ChartFormatSpec__DataLabels GetChartFormatDataLabels()
        {
            // Data labels also hang off the canvas format, so they share GetChartCanvasFormat's
            // null cases with the grid lines and canvas color.
            ChartFormatSpec__CanvasFormat cf = GetChartCanvasFormat();
            if (cf != null)
            {
                return cf.DataLabels;
            }
            return null;
        }
        //Get Specification for display status for data labels.
        public ChartFormatSpec__DataLabels__DataLabelsDisplay? GetChartFormatDataLabelsDisplay()
        {
            // Each data-label getter re-fetches the DataLabels part, so calling several in a row
            // repeats the walk from the definition root.
            ChartFormatSpec__DataLabels displayLabels = GetChartFormatDataLabels();
            if (displayLabels != null)
            {
                return displayLabels.Display;
            }
            return null;
        }
        //Get Specification for informational label status for data labels.
        public ChartFormatSpec__DataLabels__DataLabelsLabel? GetChartFormatDataLabelsLabel()
        {
            ChartFormatSpec__DataLabels displayLabels = GetChartFormatDataLabels();
            if (displayLabels != null)
            {
                return displayLabels.Label;
            }
            return null;
        }
        //Specification for position of the the data label relative to its data point.
        public ChartFormatSpec__DataLabels__DataLabelsPosition? GetChartFormatDataLabelsPositon()
        {
            ChartFormatSpec__DataLabels displayLabels = GetChartFormatDataLabels();
            if (displayLabels != null)
            {
                return displayLabels.Position;
            }
            return null;
        }
        //Specification of data labels background for 3D charts. If true, the data label background matches that of a 3D chart's background, if false it's black.
        public Boolean? GetChartFormatDataLabelsTransparentBg()
        {
            ChartFormatSpec__DataLabels displayLabels = GetChartFormatDataLabels();
            if (displayLabels != null)
            {
                return displayLabels.TransparentBackground;
            }
            return null;
        }
        //Specification of how data labels should be formatted if they are values.
        public ChartFormatSpec__DataLabels__DataLabelsValueAs? GetChartFormatDataLabelsValueAs()
        {
            ChartFormatSpec__DataLabels displayLabels = GetChartFormatDataLabels();
            if (displayLabels != null)
            {
                return displayLabels.ValueAs;
            }
            return null;
        }
        //Get the Title
        public ChartTitle GetTitle()
        {
            // Walks definition, FormatSpec, CanvasFormat and Title inline; the result matches
            // reading Title from GetChartCanvasFormat, with the same null cases.
            BaseGraphViewDefn baseGraphViewDefn = GetChartViewDefn();
            if (baseGraphViewDefn != null)
            {
                ChartFormatSpec cgs = baseGraphViewDefn.FormatSpec;
                if (cgs != null)
                {
                    ChartFormatSpec__CanvasFormat cf = cgs.CanvasFormat;
                    if (cf != null)
                    {
                        return cf.Title;
                    }
                }
            }
            return null;
        }
        //Get the title type
        public ChartTitle__TitleType? GetTitleType(){
            // The three title getters all start from GetTitle, so a chart without a canvas title
            // returns null for type, mode and caption alike.
            ChartTitle title = GetTitle();
            if(title!=null){
                return title.TitleType;
            }
            return null;
        }
        //Get the Title Mode
        public Title__TitleMode? GetTitleMode()
        {
            ChartTitle title = GetTitle();
            if (title != null)
            {
                return title.Mode;
            }
            return null;
        }
        //Get the caption
        public Caption GetTitleCaption()
        {
            ChartTitle title = GetTitle();
            if (title != null)
            {
                return title.Caption;
            }
            return null;
        }
        //Get ChartStyle
        public ChartStyle GetChartStyle()
        {
            // Style sits under ChartDisplay, the same branch as the chart type, not under
            // FormatSpec; a missing ChartDisplay makes type, subtype and every style getter null.
            BaseGraphViewDefn cgv = GetChartViewDefn();
            if(cgv!=null){
                ChartDisplay chartDisplay = cgv.ChartDisplay;
                if(chartDisplay != null){
                  return chartDisplay.Style;
                }
            }
            return null;
        }
        //Get Effect
        public ChartStyle__ChartEffect? GetEffect(){
            // Each style getter calls GetChartStyle again, so there is no shared snapshot between
            // them.
            ChartStyle cs = GetChartStyle();
            if (cs != null)
            {
                return cs.Effect;
            }
            return null;
        }
        //Get BarStyle
        public ChartStyle__BarStyle? GetBarStyle(){
            ChartStyle cs = GetChartStyle();
            if(cs!=null){
                return cs.BarStyle;
            }
            return null;
        }
        //Get LineStyle
        public ChartStyle__LineStyle? GetLineStyle(){
            ChartStyle cs = GetChartStyle();
            if(cs !=null){
                return cs.LineStyle;
            }
            return null;
        }
        //Get ScatterStyle
        public ChartStyle__ScatterStyle? GetScatterStyle(){
            ChartStyle cs = GetChartStyle();
            if(cs!=null){
                return cs.ScatterStyle;
            }
            return null;
        }
        //Get FillStyle
        public ChartStyle__FillStyle? GetFillStyle(){
            ChartStyle cs = GetChartStyle();
            if(cs!=null){
                return cs.FillStyle;
            }
            return null;
        }
        //Get Bubble Size
        public int? GetBubblePercentSize(){
            // The int is returned as stored; this code neither checks nor scales the percentage.
            ChartStyle cs = GetChartStyle();
            if(cs!=null){
                return cs.BubblePercentSize;
            }
            return null;
        }

        //Print all chart properties
        public String PrintChartProperties()
        {
            // Builds one line per property, each starting with a newline, so the text begins with
            // a line break and has no trailing one.
            StringBuilder sb = new StringBuilder();
            // String concatenation turns null into empty text, so a missing value prints as the
            // label with nothing after it; non-null objects print through their ToString.
            sb.Append("\nChart Type: "+GetChartSubtype());

            //Axis
            sb.Append("\nChart Axis X Scale: "+GetChartAxisFormatScale(ChartFormatSpec__AxisFormat__AxisType.X));
            // Scale and title are looked up for the three axis types X, Y1 and Y2, and each lookup
            // searches the axis list again.
            sb.Append("\nChart Axis Y1 Scale: " + GetChartAxisFormatScale(ChartFormatSpec__AxisFormat__AxisType.Y1));
            sb.Append("\nChart Axis Y2 Scale: " + GetChartAxisFormatScale(ChartFormatSpec__AxisFormat__AxisType.Y2));

            sb.Append("\nChart Axis X Title: " + GetChartAxisFormatTitle(ChartFormatSpec__AxisFormat__AxisType.X));
            sb.Append("\nChart Axis Y1 Title: " + GetChartAxisFormatTitle(ChartFormatSpec__AxisFormat__AxisType.Y1));
            sb.Append("\nChart Axis Y2 Title: " + GetChartAxisFormatTitle(ChartFormatSpec__AxisFormat__AxisType.Y2));

            //Legend
            sb.Append("\nChart LegendFormatPosition: " + GetChartLegendFormatPosition());
            sb.Append("\nChart LegendFormatFillColor: " + GetChartLegendFormatFillColor());
            sb.Append("\nChart LegendFormatTextFormat: " + GetChartLegendFormatTextFormat());
            sb.Append("\nChart ChartLegendFormatBorder: " + GetChartLegendFormatBorder());
           
            //Canvas
            sb.Append("\nChart CanvasBgColor: "+ GetChartFormatCanvasBgColor());
            sb.Append("\nChart CanvasBorder: " +GetChartFormatCanvasBorder());

            //Grid lines
            sb.Append("\nChart GridLinesDefault: " + GetChartFormatSpecGridLinesDefault());

            // Horizontal and vertical grid lines are fetched once and reused for major and minor,
            // giving four line values: horizontal major, vertical major, horizontal minor and
            // vertical minor.
            ChartFormatSpec__GridLine gridLinesHorizontal = GetChartFormatSpecGridLinesHorizontal();
            ChartFormatSpec__GridLine gridLinesVertical = GetChartFormatSpecGridLinesVertical();

            // No null checks are needed here: the major/minor getters pass null through, and so do
            // the color and visible getters that consume these values.
            ChartFormatSpec__GridLine__Line gridLinesHorizontalMajor = GetChartFormatSpecGridLinesMajor(gridLinesHorizontal);
            ChartFormatSpec__GridLine__Line gridLinesVertialMajor = GetChartFormatSpecGridLinesMajor(gridLinesVertical);
            ChartFormatSpec__GridLine__Line gridLinesHorizontalMinor = GetChartFormatSpecGridLinesMinor(gridLinesHorizontal);
            ChartFormatSpec__GridLine__Line gridLinesVertialMinor = GetChartFormatSpecGridLinesMinor(gridLinesVertical);

            sb.Append("\nChart Color for GridLinesHorizontalMajor: " + GetChartFormatSpecGridLinesColor(gridLinesHorizontalMajor));
            sb.Append("\nChart Color for GridLinesVerticalMajor: " + GetChartFormatSpecGridLinesColor(gridLinesVertialMajor));
            sb.Append("\nChart Color for GridLinesHorizontalMinor: " + GetChartFormatSpecGridLinesColor(gridLinesHorizontalMinor));
            sb.Append("\nChart Color for GridLinesVerticalMinor: " + GetChartFormatSpecGridLinesColor(gridLinesVertialMinor));

            sb.Append("\nChart Visible for GridLinesHorizontalMajor: " + GetChartFormatSpecGridLinesVisible(gridLinesHorizontalMajor));
            sb.Append("\nChart Visible for GridLinesVerticalMajor: " + GetChartFormatSpecGridLinesVisible(gridLinesVertialMajor));
            sb.Append("\nChart Visible for GridLinesHorizontalMinor: " + GetChartFormatSpecGridLinesVisible(gridLinesHorizontalMinor));
            sb.Append("\nChart Visible for GridLinesVerticalMinor: " + GetChartFormatSpecGridLinesVisible(gridLinesVertialMinor));

            //Data Labels
            sb.Append("\nChart FormatDataLabelsDisplay: " + GetChartFormatDataLabelsDisplay());
            sb.Append("\nChart tFormatDataLabelsLabel: " + GetChartFormatDataLabelsLabel());
            sb.Append("\nChart FormatDataLabelsPositon: " + GetChartFormatDataLabelsPositon());
            sb.Append("\nChart FormatDataLabelsTransparentBg: " + GetChartFormatDataLabelsTransparentBg());
            sb.Append("\nChart FormatDataLabelsValueAs: " + GetChartFormatDataLabelsValueAs());
            //Title
            sb.Append("\nChart Title: " + GetTitle());
            // GetTitle runs four times in this block, once directly and once inside each title
            // getter.
            sb.Append("\nChart TitleType: " + GetTitleType());
            sb.Append("\nChart TitleMode: " + GetTitleMode());
            sb.Append("\nChart TitleCaption: " + GetTitleCaption());

            //Chart Style
            sb.Append("\nChart Effect: " + GetEffect());
            // Style values are nullable enums or an int, printed by enum name or number when
            // present and as empty text when absent.
            sb.Append("\nChart BarStyle: " + GetBarStyle());
            sb.Append("\nChart LineStyle(): " + GetLineStyle());
            sb.Append("\nChart ScatterStyle: " + GetScatterStyle());
            sb.Append("\nChart FillStyle: " + GetFillStyle());
            sb.Append("\nChart BubblePercentSize: " + GetBubblePercentSize());
            return sb.ToString();
        }
    }
}
