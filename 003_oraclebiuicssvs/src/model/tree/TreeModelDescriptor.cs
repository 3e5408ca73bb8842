/*
 * Wraps an ITreeModel and supplies static helpers that walk metadata objects and generic nodes as
 * one tree. GetChildren picks a child list by the node's concrete type, and AddChild appends to a
 * folder's or generic node's list. ToStringNode uses GetChildren to print the tree depth first,
 * one line per node, indented with tabs. GetRoot hands back the model itself, so a model serves as
 * its own root node.
 */
using System;
using System.Collections.Generic;
using System.Text;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.rpd;

namespace oracle.bi.ui.cs.svs.model.tree
{
    public class TreeModelDescriptor : ITreeModelDescriptor
    {
        protected ITreeModel tree;

        /// <summary>
        /// Rejects a null model with BISvsException, so tree is never null in an instance.
        /// </summary>
        public TreeModelDescriptor(ITreeModel tree)
        {
            if (tree == null)
                throw new BISvsException("Invalid Tree Object");
            this.tree = tree;
        }

        public AbstractTreeModel GetTreeModel()
        {
            // Throws InvalidCastException when the wrapped model implements ITreeModel without
            // deriving from AbstractTreeModel.
            return (AbstractTreeModel)this.tree;
        }

        public override string ToString()
        {
            return ToStringModel(this.tree);
        }

        public ITreeNode GetRoot()
        {
            return GetRoot(this.tree);
        }

        static public string ToStringModel(ITreeModel mdl)
        {
            string prefix = "";
            StringBuilder buf = new StringBuilder();
            ITreeNode r = GetRoot(mdl);
            // GetRoot returns mdl unchanged, so this check is false only when mdl itself is null.
            if (r != null)
                ToStringNode(r, prefix, buf);
            return buf.ToString();
        }

        static public ITreeNode GetRoot(ITreeModel mdl)
        {
            return mdl;
        }

        static public void ToStringNode(ITreeNode node, string prefix, StringBuilder buf)
        {
            // A MetadataTreeModel prints no line of its own; its Root is printed with the same
            // prefix, so the root sits at indent zero.
            if (node is MetadataTreeModel)
            {
                MetadataTreeModel mdl = (MetadataTreeModel)node;
                ToStringNode(mdl.Root, prefix, buf);
                return;
            }

            // MetadataObjDefn is tested before AbstractTreeNode, so a node of both types is
            // printed by name, not with its label and key.
            if (node is MetadataObjDefn)
            {
                buf.Append(prefix);
                MetadataObjDefn n = (MetadataObjDefn)node;
                String name = null;
                // The name falls back from DisplayName to Name to ToString(); a NameDescr with
                // DisplayName null and Name "Sales" prints Sales.
                if (n.NameDescr == null)
                    name = n.ToString();
                else if (n.NameDescr.DisplayName != null )
                    name = n.NameDescr.DisplayName;
                else if (n.NameDescr.Name != null )
                    name = n.NameDescr.Name;
                else
                    name = n.ToString();

                buf.Append(name);
            }
            else if (node is AbstractTreeNode)
            {
                AbstractTreeNode n = (AbstractTreeNode)node;
                buf.Append(prefix).Append("Lbl:").Append(n.Label);
                buf.Append(" Key:").Append(n.Key);
                buf.Append(" Hidden:").Append(n.Hidden);
            }

            // Appended for every node, so a node of neither type yields an empty line.
            buf.Append("\n");

            IEnumerable<ITreeNode> children = GetChildren(node);
            // GetChildren gives null for node types it does not recognise and for null child
            // lists, which ends the recursion here.
            if (children == null)
                return;

            // prefix is a local copy, so the extra tab reaches only this node's children: the root
            // prints at no indent, its children at one tab, grandchildren at two.
            prefix += "\t";

            foreach (ITreeNode child in children)
                ToStringNode(child, prefix, buf);
        }

        /// <summary>
        /// Returns true on each handled branch and never false; a parent that is neither FolderDefn
        /// nor AbstractTreeNode raises BISvsException.
        /// </summary>
        static public bool AddChild(ITreeNode parent, ITreeNode child)
        {
            // FolderDefn is checked first; its children must be IMetadataObjDefn, so another child
            // type throws InvalidCastException.
            if (parent is FolderDefn)
            {
                FolderDefn n = (FolderDefn)parent;
                List<IMetadataObjDefn> clist = n.Children;
                if (clist == null)
                {
                    clist = new List<IMetadataObjDefn>();
                    n.Children=clist;
                }

                clist.Add((IMetadataObjDefn)child);
                return true;
            }
            else if (parent is AbstractTreeNode)
            {
                AbstractTreeNode n = (AbstractTreeNode)parent;
                List<ITreeNode> clist = n.Children;
                if( clist == null)
                {
                    clist = new List<ITreeNode>();
                    n.Children = clist;
                }
                clist.Add(child);
                return true;
            }
            else
                throw new BISvsException("Invalid parent for AddChild: "+parent);
        }

        //This method converts the children of the parent to ITreeNode
        static public System.Collections.Generic.IEnumerable<ITreeNode> GetChildren(ITreeNode parent)
        {
            // The type checks run in this order, so a node matching several types takes the first
            // branch; unrecognised types fall through to null.
            if (parent is FolderDefn)
            {
                FolderDefn n = (FolderDefn)parent;
                return GetEnumerableTreeNode(n.Children);
            }
            else if (parent is SubjectArea)
            {
                SubjectArea n = (SubjectArea)parent;
                return GetEnumerableTreeNode(n.Tables);
            }
            else if (parent is PresentationTable)
            {
                PresentationTable n = (PresentationTable)parent;
                return GetEnumerableTreeNode(n.Columns);
            }
            else if (parent is PresentationColumn)
            {
                PresentationColumn n = (PresentationColumn)parent;
                return GetEnumerableTreeNode(n.Levels);
            }
            else if (parent is AbstractTreeNode)
            {
                AbstractTreeNode n = (AbstractTreeNode)parent;
                IEnumerable<ITreeNode> children = n.Children;
                return children;
            }
            else
                return null;
        }

        /// <summary>
        /// Copies a metadata list into a new ITreeNode list in the same order; null input gives
        /// null, and an element that is not both IMetadataObjDefn and ITreeNode throws
        /// InvalidCastException.
        /// </summary>
        private static IEnumerable<ITreeNode> GetEnumerableTreeNode<T>(List<T> mdObjLst)
        {
            if (mdObjLst == null)
            {
                return null;
            }
            List<ITreeNode> tNodeChildren = new List<ITreeNode>(mdObjLst.Count);
            foreach(T child in mdObjLst )
            {
                IMetadataObjDefn defn = (IMetadataObjDefn) child;
                tNodeChildren.Add((ITreeNode)defn);
            }
            return tNodeChildren;
        }
    }
}
