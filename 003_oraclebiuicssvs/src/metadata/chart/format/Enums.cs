// Enums the model classes and their callers name. They travel by member name, so each has the names the code uses.
namespace oracle.bi.ui.cs.svs.metadata.chart.format
{
    public enum SimpleCurrencyFormat__NegativeCurrencyFormatType
    {
    }

    public enum SimpleCurrencyFormat__PositiveCurrencyFormatType
    {
    }

    public enum SimplePercentFormat__NegativePercentFormatType
    {
    }

    public enum SimplePercentFormat__PositivePercentFormatType
    {
    }
}
