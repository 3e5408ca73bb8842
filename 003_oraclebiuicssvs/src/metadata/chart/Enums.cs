// Enums the model classes and their callers name. They travel by member name, so each has the names the code uses.
namespace oracle.bi.ui.cs.svs.metadata.chart
{
    /// <summary>
    /// Has no members, so its only value is 0, which is also its default.
    /// </summary>
    public enum ChartDisplay__Background__ImageType
    {
    }

    /// <summary>
    /// BASIC is 0 and STANDARD is 13. DEFAULT is 2, not 0, so default(ChartDisplay__ChartSubType)
    /// reads as BASIC rather than DEFAULT.
    /// </summary>
    public enum ChartDisplay__ChartSubType
    {
        BASIC, BULB, DEFAULT, DIAL, FILLED_BAR, HORIZONTAL, HORIZONTAL_HUNDRED_PCT_STACKED, HORIZONTAL_STACKED, HUNDRED_PCT_STACKED, LAST_STAGE_ONLY, LED_BAR, NON_STANDARD, STACKED, STANDARD
    }

    /// <summary>
    /// Fourteen members with values 0 to 13. LINE (11), PIE (12) and SCATTER (13) come after
    /// WATERFALL (10), out of alphabetical order, so casting integers depends on this exact order.
    /// </summary>
    public enum ChartDisplay__ChartType
    {
        AREA, BAR, BUBBLE, FUNNEL, GAUGE, LINE_BAR, LINE_TIME_SERIES, PARETO, QUADRANT, RADAR, WATERFALL, LINE, PIE, SCATTER
    }

    public enum ChartDisplay__Mode
    {
    }

    public enum ChartDisplay__RenderFormat
    {
    }

    public enum ChartFormatSpec__Abbreviation
    {
    }

    /// <summary>
    /// Each axis has two spellings with distinct values: X is 0 but X_Axis is 3. X == X_Axis is
    /// therefore false, and code that tests one spelling does not match the other.
    /// </summary>
    public enum ChartFormatSpec__AxisFormat__AxisType
    {
        X, Y1, Y2, X_Axis, Y_Axis, Y2_Axis
    }

    /// <summary>
    /// ROTATE_NULL is 0, ROTATE_LEFT_15 to ROTATE_LEFT_90 are 1 to 5, and ROTATE_RIGHT_15 to
    /// ROTATE_RIGHT_90 are 6 to 10. ROTATE_RIGHT_45, for example, is 8.
    /// </summary>
    public enum ChartFormatSpec__AxisLabel__Rotation
    {
        ROTATE_NULL, ROTATE_LEFT_15, ROTATE_LEFT_30, ROTATE_LEFT_45, ROTATE_LEFT_60, ROTATE_LEFT_90, ROTATE_RIGHT_15, ROTATE_RIGHT_30, ROTATE_RIGHT_45, ROTATE_RIGHT_60, ROTATE_RIGHT_90
    }

    public enum ChartFormatSpec__AxisScale__ScaleType
    {
    }

    public enum ChartFormatSpec__AxisScale__ScaleValues
    {
    }

    public enum ChartFormatSpec__BackGroundFillStyle
    {
    }

    /// <summary>
    /// SHOW_LABELS_WHERE_DATA_AVAILABLE is 0, so an unassigned value reads as it.
    /// </summary>
    public enum ChartFormatSpec__DataLabels__DataLabelsDisplay
    {
        SHOW_LABELS_WHERE_DATA_AVAILABLE, SHOW_NO_LABELS, SHOW_FIRST_LAST_LABELS_ONLY, SHOW_FIRST_LABEL_ONLY
    }

    public enum ChartFormatSpec__DataLabels__DataLabelsLabel
    {
    }

    public enum ChartFormatSpec__DataLabels__DataLabelsPosition
    {
    }

    public enum ChartFormatSpec__DataLabels__DataLabelsValueAs
    {
    }

    public enum ChartFormatSpec__DataLabels__DataLabelsWaterfallValueAs
    {
    }

    public enum ChartFormatSpec__LegendFormat__LegendPosition
    {
    }

    public enum ChartFormatSpec__RangeValues
    {
    }

    public enum ChartFormatSpec__SeriesFormat__SeriesCondition__ConditionalOperator
    {
    }

    public enum ChartFormatSpec__VisualFormat__LineStyle
    {
    }

    public enum ChartFormatSpec__VisualFormat__Symbol
    {
    }

    /// <summary>
    /// X_MEASURE is 0, Y_MEASURE 1, Y1_MEASURE 2, Y2_MEASURE 3 and SYMBOL_MEASURE 4. Y_MEASURE and
    /// Y1_MEASURE are separate values and never compare equal.
    /// </summary>
    public enum ChartSelections__MeasureType
    {
        X_MEASURE, Y_MEASURE, Y1_MEASURE, Y2_MEASURE, SYMBOL_MEASURE
    }

    /// <summary>
    /// LINE is the only member and has value 0, so default(ChartSelections__RiserType) is LINE, and
    /// an unassigned field cannot be told apart from an explicit LINE.
    /// </summary>
    public enum ChartSelections__RiserType
    {
        LINE
    }

    public enum ChartStyle__BarStyle
    {
    }

    public enum ChartStyle__BorderType
    {
    }

    public enum ChartStyle__BubbleType
    {
    }

    public enum ChartStyle__BubbleValueAs
    {
    }

    public enum ChartStyle__ChartEffect
    {
    }

    public enum ChartStyle__FillStyle
    {
    }

    public enum ChartStyle__GradientDirection
    {
    }

    public enum ChartStyle__GradientType
    {
    }

    public enum ChartStyle__LineStyle
    {
    }

    public enum ChartStyle__PieOutlineType
    {
    }

    public enum ChartStyle__ScatterStyle
    {
    }

    public enum ChartTitle__TitleType
    {
    }

    public enum FunnelFormatSpec__FunnelGoal__FunnelGoalType
    {
    }

    public enum GaugeFormatSpec__GaugeDescription__CustomGaugeFormat__CustomGaugeFormatType
    {
    }

    public enum GaugeFormatSpec__GaugeDescription__GaugeGoal__GaugeGoalType
    {
    }

    public enum GaugeFormatSpec__GaugeDescription__GaugePointer__NeedleStyle
    {
    }

    public enum GaugeFormatSpec__GaugeDescription__GaugeScale__LabelsDisplay
    {
    }

    public enum GaugeFormatSpec__GaugeDescription__GaugeSetDisplay__GaugeSetDisplayType
    {
    }

    public enum GaugeFormatSpec__GaugeDescription__GaugeSize
    {
    }
}
