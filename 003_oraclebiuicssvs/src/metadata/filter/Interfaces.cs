// Interfaces the model classes implement, with the members their callers use.
namespace oracle.bi.ui.cs.svs.metadata.filter
{
    public interface IFilter
    {
    }

    public interface IFilterView
    {
    }
}
