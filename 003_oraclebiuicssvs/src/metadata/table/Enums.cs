// Enums the model classes and their callers name. They travel by member name, so each has the names the code uses.
namespace oracle.bi.ui.cs.svs.metadata.table
{
    public enum EdgeDefn__GrandTotalPosition
    {
    }

    public enum EdgeDefn__PageBreakType
    {
    }

    public enum EdgeDefn__SectionHeadingsType
    {
    }

    public enum LayerDefn__LayerDefnType
    {
        MEASURE, LayerDefn__LayerDefnType__MEASURES, presentation
    }

    public enum LayerDefn__VisibilityType
    {
    }

    public enum LevelDefn__SubTotalPosition
    {
    }

    public enum MeasureDefn__ShowAs__ParentType
    {
    }

    public enum MeasureDefn__ShowAs__Type
    {
    }

    public enum MeasureDefn__VisualType
    {
    }

    public enum TableViewDefn__DeckPosition
    {
    }

    public enum TableViewDefn__EmbeddedChart__EmbeddedChartPosition
    {
    }

    public enum TableViewDefn__HeadingDisplay
    {
        Normal, FolderColumn, Column, Cascade
    }
}
