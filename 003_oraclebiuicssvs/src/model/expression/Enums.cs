// Enums the model classes and their callers name. They travel by member name, so each has the names the code uses.
namespace oracle.bi.ui.cs.svs.model.expression
{
    public enum ArithmeticExpression__Operator
    {
    }

    public enum ComparisonExpression__Operator
    {
        EQ, NE, LT, GT, LE, GE, BT, IN, NI
    }

    public enum ListExpression__Operator
    {
        ALL, ANY, NF, SW, EW, IN, NI, IL, NL
    }

    public enum LogicalExpression__Operator
    {
        OR, AND
    }

    public enum RankExpression__Operator
    {
        BOTTOM, TOP
    }

    public enum SelectExpression__Operator
    {
    }

    public enum SpecialExpression__Operator
    {
    }
}
