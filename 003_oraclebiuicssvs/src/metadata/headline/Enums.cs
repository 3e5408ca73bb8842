// Enums the model classes and their callers name. They travel by member name, so each has the names the code uses.
namespace oracle.bi.ui.cs.svs.metadata.headline
{
    public enum HeadlineViewDefn__HeadlineVAlign
    {
    }

    public enum HeadlineViewDefn__TileSizeType
    {
    }

    public enum HeadlineViewDefn__TileStyle
    {
    }
}
