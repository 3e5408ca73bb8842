// Enums the model classes and their callers name. They travel by member name, so each has the names the code uses.
namespace oracle.bi.ui.cs.svs.model
{
    public enum AggregationRule
    {
        AGGR_SUM
    }

    public enum DrillStep__DrillType
    {
    }

    public enum DrillType
    {
    }

    public enum EdgeMerge
    {
        COMBINE, LOOP
    }

    public enum EdgeType
    {
        ROW_EDGE, COLUMN_EDGE, DATA_EDGE, PAGE_EDGE, SECTION_EDGE, MEASURE_EDGE, COLUMNS_TYP, ROW, COLUMN, PAGE, SECTION, EdgeType__PAGE, page, section, rows, columns, AXIS_EDGE, RIGHT_ROW_OUTSIDE_EDGE, LEFT_ROW_OUTSIDE_EDGE, RowsType, ColumnsType, SlidersType, PagesType, DataType
    }

    public enum MemberGroup__SpecialDimension
    {
        GRAND_TOTAL, NONE
    }

    public enum MemberValue__SpecialValue
    {
    }

    public enum Members__Type
    {
        ANY, NUMBER, STRING, REAL, START_DATE, TIME_STAMP, DOUBLE, TIME
    }

    public enum Parameter__Type
    {
    }

    public enum QDRSet__SetRule
    {
    }

    public enum Relationship__Relation_Type
    {
    }
}
