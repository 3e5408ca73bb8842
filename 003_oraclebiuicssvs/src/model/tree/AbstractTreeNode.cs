using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.model.tree
{
    /// <summary>
    /// Base tree node that writes its own fields and has no base class fields to write.
    /// </summary>
    public class AbstractTreeNode : ITreeNode , IExternalizable
    {
        private object associatedItem;
        private List<ITreeNode> children;
        private bool hidden;
        private object key = null;
        private string label = null;
        private ITreeNode parent = null;

        /// <summary>
        /// The item (data row for the tree) that is associated with this node,
        /// for server commands (e.g. drill, expand/collapse,etc.) to refer to.
        /// </summary>
        public object AssociatedItem
        {
            get
            {
                return associatedItem;
            }
            set
            {
                associatedItem = value;
            }
        }
        /// <summary>
        /// The child nodes for this node.
        /// </summary>
        public List<ITreeNode> Children
        {
            get
            {
                    return children;
            }
            set
            {
                children = value;
            }
        }
        /// <summary>
        /// Whether this node is hidden offscreen above the viewable area.
        /// </summary>
        public bool Hidden
        {
            get
            {
                return hidden;
            }
            set
            {
                hidden = value;
            }
        }
        /// <summary>
        /// Optional key to associate with this element.
        /// This key will be sent by the server to the client to identify
        /// a selected node.
        /// If set, null by default.
        /// </summary>
        public object Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }
        /// <summary>
        /// Optional label to associate with this element.
        /// </summary>
        public string Label
        {
            get
            {
                return label;
            }
            set
            {
                label = value;
            }
        }
        /// <summary>
        /// The parent of this node, view port is null.
        /// </summary>
        public ITreeNode Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }


        /// <summary>
        /// Maps the server's node implementation and node interface names, so that children and
        /// parent read as ITreeNode.
        /// </summary>
        static AbstractTreeNode()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.tree.AbstractTreeNodeImpl", "oracle.bi.ui.cs.svs.model.tree.AbstractTreeNode");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.tree.TreeNode", "oracle.bi.ui.cs.svs.model.tree.ITreeNode");
        }

        public virtual void ReadExternal(AMFObjectInput input)
        {
            associatedItem = CSSerializer.ReadObject(input);
            children = (List<ITreeNode>) CSSerializer.ReadGenericObject(input, typeof(List<ITreeNode>));
            hidden = input.ReadBoolean();
            key = CSSerializer.ReadObject(input);
            label = (string) CSSerializer.ReadObject(input);
            // The parent is serialized along with the node, so a node and its children refer to
            // each other in the stream.
            parent = (ITreeNode) CSSerializer.ReadObject(input);
        }

        public virtual void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, associatedItem);
            CSSerializer.WriteObject(output, children);
            output.WriteBoolean(hidden);
            CSSerializer.WriteObject(output, key);
            CSSerializer.WriteObject(output, label);
            CSSerializer.WriteObject(output, parent);
        }
    }
}
