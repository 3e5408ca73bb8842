// Interfaces the model classes implement, with the members their callers use.
namespace oracle.bi.ui.cs.svs.datamodel.dvt
{
    public interface IDVTChartDataModel
    {
    }
}
