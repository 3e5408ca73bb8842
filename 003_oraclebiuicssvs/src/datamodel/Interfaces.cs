// Interfaces the model classes implement, with the members their callers use.
namespace oracle.bi.ui.cs.svs.datamodel
{
    /// <summary>
    /// An empty marker interface; a value of any interface here converts implicitly to each
    /// interface it derives from.
    /// </summary>
    public interface ICubeDataModel : IDataModel
    {
    }

    public interface IDataModel
    {
    }

    /// <summary>
    /// Declares nothing itself, so an implementer takes on only what IExternalizable declares.
    /// </summary>
    public interface IDataModelElement : oracle.bi.ui.cs.fwk.util.IExternalizable
    {
    }

    public interface IFiltersViewDataModel : IDataModel
    {
    }

    public interface IListDataModel : IDataModel
    {
    }

    /// <summary>
    /// This interface and the next three derive from nothing, unlike their neighbours above.
    /// </summary>
    public interface ILogicalCubeDataModel
    {
    }

    public interface IPromptListDataModel
    {
    }

    public interface ITableDataModel
    {
    }

    public interface ITextViewDataModel
    {
    }

    public interface ITitleViewDataModel : IDataModel
    {
    }
}
