// Interfaces the model classes implement, with the members their callers use.
namespace oracle.bi.ui.cs.svs.model.tree
{
    public interface ITreeModel : ITreeNode
    {
    }

    public interface ITreeModelDescriptor
    {
    }

    public interface ITreeNode
    {
    }
}
