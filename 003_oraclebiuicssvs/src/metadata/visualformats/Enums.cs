// Enums the model classes and their callers name. They travel by member name, so each has the names the code uses.
namespace oracle.bi.ui.cs.svs.metadata.visualformats
{
    public enum VaryColor__BinFormatType
    {
    }
}
