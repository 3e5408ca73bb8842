// Enums the model classes and their callers name. They travel by member name, so each has the names the code uses.
namespace oracle.bi.ui.cs.svs.metadata.filtercontrol
{
    public enum FilterControlSourceDefn__Type
    {
    }

    public enum FilterOperatorDefn__Operator
    {
    }
}
