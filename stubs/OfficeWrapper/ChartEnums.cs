// Stand-in for the core's managed Office wrapper (OfficeWrapper): the chart enumerations 002's
// dashboard builder names (values as the spreadsheet's chart model numbers them).
namespace OfficeWrapper
{
    public enum XlChartType
    {
        xlArea = 1, xlLine = 4, xlPie = 5, xlColumnClustered = 51, xlColumnStacked = 52, xlColumnClustered3d = 54,
        xlColumnStacked3d = 55, xlBarClustered = 57, xlBarClustered3d = 60, xlWaterfall = 119, xlMap = 140,
        xlArea3d = -4098, xlLine3d = -4101, xlPie3d = -4102
    }

    public enum XlDataLabelPosition
    {
        xlLabelPositionAbove = 0, xlLabelPositionBelow = 1, xlLabelPositionOutEnd = 2, xlLabelPositionCenter = -4108
    }

    public enum XlLegendPosition
    {
        xlLegendPositionBottom = -4107, xlLegendPositionLeft = -4131, xlLegendPositionRight = -4152, xlLegendPositionTop = -4160
    }

    public enum XlAxisScale
    {
        xlDefaultScale = 0, xlOptimalScale = 1
    }
}
