// Interfaces the model classes implement, with the members their callers use.
namespace oracle.bi.ui.cs.svs.metadata.pivot
{
    public interface IPivotView
    {
    }

    public interface ITrellisView
    {
    }
}
