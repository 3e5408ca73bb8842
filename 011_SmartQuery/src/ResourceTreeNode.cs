using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace SmartQuery
{
    /// <summary>
    /// A tree node read from the designer's resources that keeps its Name (the key the panels look
    /// their fixed nodes up by) on runtimes whose TreeNode does not read it back.
    /// </summary>
    [Serializable]
    internal class ResourceTreeNode : TreeNode
    {
        protected ResourceTreeNode(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Name = info.GetString("Name");
        }
    }
}
