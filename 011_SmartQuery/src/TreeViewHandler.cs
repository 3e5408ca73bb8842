/*
 * Adds drag-and-drop reordering of nodes to a TreeView and leaves the actual move to an
 * ITreeViewUpdater. A drag starts only for a node with a Tag, and only while the tree holds more
 * nodes than the updater's MinNumberOfItems. The enter and over events accept the drag only when
 * the data is a TreeNode from this same tree. On drop, the node under the cursor selects the
 * insert position, and the move is queued on the updater's hosting control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartQuery
{
    class TreeViewHandler
    {
        private TreeView _lv;
        private ITreeViewUpdater _updtr;

        public TreeViewHandler(TreeView lv, ITreeViewUpdater updater)
        {
            _updtr = updater;

            this._lv = lv;

            this._lv.ItemDrag += new ItemDragEventHandler(_lv_ItemDrag);
            this._lv.DragDrop += new DragEventHandler(_lv_DragDrop);
            this._lv.DragEnter += new DragEventHandler(_lv_DragEnter);
            this._lv.DragLeave += new EventHandler(_lv_DragLeave);
            this._lv.DragOver += new DragEventHandler(_lv_DragOver);

            this._lv.AllowDrop = true;
        }


        protected virtual void _lv_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Example: with MinNumberOfItems 1, a tree with one node cannot start a drag, but a
            // tree with two can.
            if (((TreeNode)e.Item).Tag != null && ((TreeView)sender).Nodes.Count > _updtr.MinNumberOfItems)
            {
                _lv.DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }
        
        protected virtual void _lv_DragEnter(object sender, DragEventArgs e)
        {
            ProcessDragging(sender, e, this);
        }

        protected virtual
        void
        _lv_DragOver(object sender, DragEventArgs e)
        {
            ProcessDragging(sender, e, this);
        }

        protected virtual
        void
        _lv_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode itemDragged = GetItem(e);

            // Rechecks the Tag and the owning tree because the drop event can receive data the
            // drag did not start here.
            if (itemDragged != null && itemDragged.Tag != null && sender.Equals(itemDragged.TreeView))
            {                
                // Drop coordinates are in screen space and must be converted to client space
                // before hit-testing.
                Point p = _lv.PointToClient(new Point(e.X, e.Y));

                TreeNode hoveredItem = _lv.GetNodeAt(p.X, p.Y);
                if (hoveredItem != null)
                {
                    if (itemDragged != hoveredItem)
                    {
                        // Dropping on the last node passes null, exactly as a drop on empty space
                        // does. Example: with 4 nodes, hovering index 3 sends null, while hovering
                        // index 2 passes that node as the one to insert before.
                        if (hoveredItem.Index == hoveredItem.TreeView.Nodes.Count - 1)
                        {
                            PostponedMoveItem(itemDragged, null);
                        }
                        else
                        {
                            PostponedMoveItem(itemDragged, hoveredItem);
                        }
                    }
                }
                else
                {
                    PostponedMoveItem(itemDragged, null);
                }
            }
        }

        private void PostponedMoveItem(TreeNode itemToMove, TreeNode itemInsertBefore)
        {
            // BeginInvoke queues the move rather than calling it directly, so the tree changes
            // only after the drag-drop event handler has returned.
            _updtr.HostingControl.BeginInvoke(new MoveItemCallback(_updtr.MoveItem), new object[] {itemToMove, itemInsertBefore}); 
        }

        protected virtual
        void
        _lv_DragLeave(object sender, EventArgs e)
        {
        }
                
        private static void ProcessDragging(object sender, DragEventArgs e, TreeViewHandler handler)
        {
            // Starts from None so that data which is not a node of this tree is refused.
            e.Effect = DragDropEffects.None;
            TreeNode itemDragged = GetItem(e);

            if (itemDragged != null && sender.Equals(itemDragged.TreeView))
            {
                e.Effect = e.AllowedEffect;
            }
        }

        private static TreeNode GetItem(DragEventArgs e)
        {
            // GetData returns null when the data holds no TreeNode, which callers treat as
            // "nothing to move".
            return (TreeNode)(e.Data.GetData(typeof(TreeNode)));
        }
    }

}
