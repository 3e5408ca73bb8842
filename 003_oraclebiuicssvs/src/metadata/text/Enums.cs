// Enums the model classes and their callers name. They travel by member name, so each has the names the code uses.
namespace oracle.bi.ui.cs.svs.metadata.text
{
    public enum TickerViewDefn__Behavior
    {
    }

    public enum TickerViewDefn__Direction
    {
    }

    public enum TitleViewDefn__DisplayType
    {
        DATE, DATETIME, TIME
    }
}
