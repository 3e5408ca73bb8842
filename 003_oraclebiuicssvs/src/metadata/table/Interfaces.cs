// Interfaces the model classes implement, with the members their callers use.
namespace oracle.bi.ui.cs.svs.metadata.table
{
    public interface IDisplayGrandTotal
    {
    }

    public interface IDisplaySubTotal
    {
    }

    public interface IDisplayTotal
    {
    }

    public interface IEdgeBase
    {
    }

    public interface ILayerBase
    {
    }

    public interface ILevelBase
    {
    }

    public interface ITableView
    {
    }
}
