/*
 * Shows one query axis (columns, rows or point of view) as a flat list of dimension nodes in a
 * tree view. Users reorder nodes, or move them between axis controls, by drag-drop or by Ctrl+X
 * then Ctrl+V. InitializeFromData binds a GridItems list and builds the nodes through UpdateItems;
 * for point-of-view lists UpdatePOV also picks the member each dimension shows. A move edits the
 * GridItems lists directly, not the tree, and sets the static _fNeedRefresh flag, and the
 * Application.Idle handler then asks the processor to refresh. The owner calls SetWidth and
 * SetHeight for layout, and ApplyHeight after a collapse toggle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SVUtilities;


namespace SmartQuery
{
    public class UserControlAxis : UserControl
    {
        /// <summary>
        /// The axis type picks the icon, the accessibility text, which collapse flag on the current
        /// Query is read and written, and how much height the tree may take.
        /// </summary>
        public enum AxisType { Columns, Rows, POV };
        /// <summary>
        /// Set only by the two-argument constructor; the parameterless one leaves the enum default,
        /// Columns.
        /// </summary>
        private AxisType _type;

        public const int MIN_NUM_OF_ITEMS_TO_SHOW = 1;
        public const int MAX_NUM_OF_ITEMS_TO_SHOW = 3;
        private TreeNodePainterAxis _nodePainter;
        private GridItems _gridAxis;
        /// <summary>
        /// Static, so it is shared by every axis control. Any move sets it, and the first Idle
        /// handler to run clears it. While it is set, drag-enter refuses drops and Ctrl+V does
        /// nothing.
        /// </summary>
        private static bool _fNeedRefresh;
        /// <summary>
        /// Holds the first node whose dimension equals the processor's preferred dimension.
        /// Application_Idle selects and focuses it later, then clears it.
        /// </summary>
        private TreeNode _nodeToSelect;

        /// <summary>
        /// Tree height used while collapsed; ExpandCollapse(false) sets it from
        /// MinTreeHeightCollapsedMode.
        /// </summary>
        private int _nHeightMin;
        /// <summary>
        /// Tree height used while expanded. SetHeightForExpanded computes it, and it is kept even
        /// while collapsed so that expanding can restore it.
        /// </summary>
        private int _nHeightMax;
        /// <summary>
        /// Control height minus tree height, taken once on Load; it is the space the header takes
        /// outside the tree.
        /// </summary>
        private int _nDeltaHeight;

        
        /// <summary>
        /// Owner, used to reapply layout after a collapse toggle and to move focus to the
        /// properties on Ctrl+Enter.
        /// </summary>
        private UserControlMain _ctlMain;

        /// <summary>
        /// Node marked by Ctrl+X. It is static, so Ctrl+V in another axis control can move a node
        /// marked in this one.
        /// </summary>
        static private TreeNode _treenodePivoting;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonCollapse;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Runs the parameterless constructor first, so the tree and event wiring exist before the
        /// icon is set. InitAccessibility also attaches the KeyUp handler, so only controls built
        /// through this constructor react to the keyboard shortcuts.
        /// </summary>
        public UserControlAxis(AxisType axisType,
            UserControlMain ctlMain) : this()
        {
            _ctlMain = ctlMain;
            _type = axisType;
            switch (_type)
            {
                case AxisType.Columns:
                    this.pictureBox1.Image = Properties.Resources.columns_16x16;
                    InitAccessibility(false);
                    break;

                case AxisType.Rows:
                    this.pictureBox1.Image = Properties.Resources.rows_16x16;
                    InitAccessibility(false);
                    break;

                case AxisType.POV:
                default:
                    this.pictureBox1.Image = Properties.Resources.pov_16;
                    InitAccessibility(true);
                    break;
            }
        }

        public UserControlAxis()
        {
            // Assigning the static flag here clears any refresh still pending from another axis
            // control.
            _nDeltaHeight = _nHeightMin = _nHeightMax = 0;
            _fNeedRefresh = false;
            InitializeComponent();
            _nodePainter = new TreeNodePainterAxis(this.treeView1);
            this.treeView1.ItemDrag += new ItemDragEventHandler(this.treeView1_ItemDrag);
            this.treeView1.DragDrop += new DragEventHandler(this.treeView1_DragDrop);
            this.treeView1.DragEnter += new DragEventHandler(treeView1_DragEnter);
            this.treeView1.DragLeave += new EventHandler(treeView1_DragLeave);
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Application.Idle is static and holds this control through the delegate; Dispose
            // removes the handler again.
            Application.Idle += new EventHandler(Application_Idle);
            OfficeThemeUtil.ApplyOfficeThemeRecursive(this);
        }

        /// <summary>
        /// The nodes must be cleared first because the non-POV path in UpdateItems only appends.
        /// ExpandCollapse(false) reads the stored collapse state from the current Query without
        /// toggling it.
        /// </summary>
        internal void InitializeFromData(string title, GridItems items)
        {
            this.label1.Text = title;
            this.treeView1.Nodes.Clear();
            _gridAxis = items;
            UpdateItems(null, true);
            ExpandCollapse(false);
            OfficeThemeUtil.ApplyOfficeThemeRecursive(this);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // The extra window style bits are OR'd in only when the UI culture is
                // right-to-left and the control is not in the designer.
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft &&
                   (!this.DesignMode))
                {
                    cp.ExStyle |= 0x00500000;
                }
                return cp;
            }
        }
        /// <summary>
        /// Builds the text of each POV node. An item that uses an attribute shows the attribute
        /// name, or its dimension when that name is empty. An item that is still applicable keeps
        /// its current member if it is one of its member names, or if it has no names but has a
        /// member; otherwise it switches to its first name. Example: names [A, B] with current
        /// member C gives A, shown by CaptionSimple. An item that is no longer applicable is forced
        /// to its first name, or to null with the dimension shown.
        /// </summary>
        private void UpdatePOV(GridItem gridItemToUpdate, bool fInitialization)
        {
            List<GridItem> povs = ((PovItems)_gridAxis).ApplicablePovItems;
            for (int i = 0; i < _gridAxis.Count; ++i)
            {
                GridItem povItem = _gridAxis[i];
                // A null gridItemToUpdate processes every item, which is how initialization uses
                // it.
                if (gridItemToUpdate == null || povItem == gridItemToUpdate)
                {
                    StringBuilder sb = new StringBuilder();
                    if (povItem.UseAttributeInPOV)
                    {
                        sb.Append(string.IsNullOrEmpty(povItem.PointOfViewMemberAttrib) ?
                            povItem.Dimension : povItem.PointOfViewMemberAttrib);
                    }
                    else
                        if (povs.Contains(_gridAxis[i]))
                        {
                            // A true flag keeps the current member. That happens
                            // when there are no member names but a member is set, or when the
                            // member is one of the names. Otherwise the first member name becomes
                            // the member.
                            bool fKeepCurrentMember = povItem.MemberNames.Length == 0 && null != povItem.PointOfViewMember;
                            if (!fKeepCurrentMember)
                            {
                                foreach (MemberEssb me in povItem.MemberNames)
                                    if (povItem.PointOfViewMember == me)
                                    {
                                        fKeepCurrentMember = true;
                                        break;
                                    }
                            }
                            if (!fKeepCurrentMember && povItem.MemberNames.Length != 0)
                                povItem.PointOfViewMember = povItem.MemberNames[0];
                            if (povItem.PointOfViewMember != null)
                                sb.Append(povItem.PointOfViewMember.CaptionSimple);
                            else
                                sb.Append(povItem.Dimension);
                        }
                        else
                            /* Need to fix up default. It may have been removed from the pov list.
                             * If we've got a choice, just add a default display member here.
                             */
                            if (povItem.MemberNames.Length != 0)
                            {
                                povItem.PointOfViewMember = povItem.MemberNames[0];
                                sb.Append(povItem.PointOfViewMember.CaptionSimple);
                            }
                            else
                            {
                                povItem.PointOfViewMember = null;
                                sb.Append(povItem.Dimension);
                            }
                    if (fInitialization)
                    {
                        string s = sb.ToString();
                        if (s.IndexOf("&") > -1)
                            s = s.Replace("&", "&&");
                        TreeNodePainterAxis.TreeNodePOV node = new TreeNodePainterAxis.TreeNodePOV(s);
                        node.Tag = povItem;
                        this.treeView1.Nodes.Add(node);
                        // Only the first matching node is kept, so later items with the preferred
                        // dimension do not replace it.
                        if (_nodeToSelect == null &&
                            povItem.Dimension == Extension.Processor.PreferredDimensionToUse)
                            _nodeToSelect = node;
                    }
                    else
                    {
                        // Outside initialization, only the node whose Tag is the same object as
                        // gridItemToUpdate gets the new text. The method returns at the first such
                        // node, and if none matches, the break ends the outer loop.
                        foreach (TreeNode aNode in this.treeView1.Nodes)
                        {
                            if (aNode.Tag == gridItemToUpdate)
                            {
                                aNode.Text = sb.ToString();
                                return;
                            }
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Clears any Ctrl+X mark, because the nodes it could point at are being rebuilt. The
        /// non-POV branch ignores both arguments and appends one plain node per item, in list
        /// order.
        /// </summary>
        internal void UpdateItems(GridItem gridItemToUpdate, bool fInitialization)
        {
            ResetKeyboardPivot();
            if (_gridAxis is PovItems)
            {
                UpdatePOV(gridItemToUpdate, fInitialization);
            }
            else
            {
                for (int i = 0; i < _gridAxis.Count; ++i)
                {
                    TreeNode node = new TreeNode(_gridAxis[i].Dimension);
                    node.Tag = _gridAxis[i];
                    this.treeView1.Nodes.Add(node);
                    if (_nodeToSelect == null &&
                        _gridAxis[i].Dimension == Extension.Processor.PreferredDimensionToUse)
                            _nodeToSelect = node;
                }
            }
        }

        /// <summary>
        /// Returns false for a null control, so callers need no null check.
        /// </summary>
        static public bool IsPov(UserControlAxis ctl)
        {
            return ctl != null && ctl._gridAxis is PovItems;
        }

        private void treeView1_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The TreeNode itself is the drag payload; GetTreeNode reads it back out on the target
            // side.
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private static void treeView1_DragLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The effect starts as None and becomes the allowed effect only under all of these: no
        /// refresh pending, the dragged node carries a GridItem, and the target is the node's own
        /// tree or CanMoveNode accepts the move. Errors are traced, not thrown.
        /// </summary>
        private static void treeView1_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            try
            {
                TreeNode nodeToMove = GetTreeNode(e);
                if (!_fNeedRefresh && nodeToMove != null && nodeToMove.Tag != null && 
                    nodeToMove.Tag is GridItem)
                {
                    if (sender.Equals(nodeToMove.TreeView))
                        e.Effect = e.AllowedEffect;
                    else if (CanMoveNode(nodeToMove, (TreeView)sender))
                        e.Effect = e.AllowedEffect;
                }
            }
            catch (Exception ex)
            {
                Extension.TraceErrorInSmartView(
                    "Drag-drop operation failed while entering: " + ex.Message);
            }
        }

        private void treeView1_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                TreeView tvDestination = (TreeView)sender;
                object nodeData = GetTreeNode(e);
                if (nodeData != null)
                {
                    // Drop coordinates are in screen space and are converted to tree client space.
                    // A drop below the last node finds no node and passes null, which appends the
                    // item.
                    MoveNode(tvDestination, (TreeNode)nodeData,
                        treeView1.GetNodeAt(treeView1.PointToClient(new System.Drawing.Point(e.X, e.Y))));
                }
            }
            catch (Exception ex)
            {
                Extension.TraceErrorInSmartView(
                    "Drag-drop operation failed after drop: " + ex.Message);
            }
        }

        /// <summary>
        /// Refuses only a move that would leave the source tree empty while the target is also
        /// empty. Example: the single node of one axis cannot go into an empty axis, but it can go
        /// into an axis that has nodes. Drags inside one tree skip this check in DragEnter.
        /// </summary>
        private static bool CanMoveNode(TreeNode nodeToMove,
    TreeView tvDestination)
        {
            return (nodeToMove.TreeView.Nodes.Count > 1 ||
                tvDestination.Nodes.Count > 0);
        }

        private void MoveNode(TreeView tvDestination, TreeNode nodeToMove, TreeNode nodeDestination)
        {
            if (tvDestination == nodeToMove.TreeView)
            {
                this.UpdateOrder(nodeToMove, nodeDestination);
            }
            else
                MoveFromOtherAxis(nodeToMove, nodeDestination);
        }

        /// <summary>
        /// The data object is keyed by the dragged object's runtime type, so a TreeNodePOV is not
        /// found under TreeNode and needs the second lookup.
        /// </summary>
        private static TreeNode GetTreeNode(DragEventArgs e)
        {
            TreeNode nodeToMove = (TreeNode)e.Data.GetData(typeof(TreeNode));
            if (nodeToMove == null)
                nodeToMove = (TreeNode)e.Data.GetData(typeof(
                    TreeNodePainterAxis.TreeNodePOV));
            return nodeToMove;
        }
        /// <summary>
        /// The item is removed before the target index is looked up, so the index is already
        /// correct after the shift. Example: [A, B, C], dropping A on C: removal gives [B, C],
        /// IndexOf(C) is 1, and the result is [B, A, C]. Dropping a node on itself does nothing. A
        /// null target appends the item, and a target without a GridItem puts it first.
        /// </summary>
        private void UpdateOrder(TreeNode node, TreeNode nodeInsertBefore)
        {
            if (node != nodeInsertBefore)
            {
                GridItem itemToMove = (GridItem)node.Tag;
                _gridAxis.Remove(itemToMove);
                if (nodeInsertBefore != null)
                {
                    if (nodeInsertBefore.Tag is GridItem)
                        _gridAxis.Insert(_gridAxis.IndexOf(
                            (GridItem)nodeInsertBefore.Tag), itemToMove);
                    else
                        _gridAxis.Insert(0, itemToMove);
                }
                else
                    _gridAxis.Add(itemToMove);
                _fNeedRefresh = true;
            }
        }

        /// <summary>
        /// The source control is found as the parent of the dragged node's tree. If a non-POV
        /// source is left empty and this axis now has more than one item, one item is sent back:
        /// the drop target's item, or else this axis's first item. Example: Rows [R], Columns [C1,
        /// C2], drop R on C2: Columns becomes [C1, R, C2], and C2 then moves to Rows.
        /// </summary>
        private void MoveFromOtherAxis(TreeNode node, TreeNode nodeInsertBefore)
        {
            TreeView tvSource = node.TreeView;
            if (node.Tag is GridItem && tvSource.Parent is UserControlAxis)
            {
                GridItem itemToMove = (GridItem)node.Tag;
                UserControlAxis ctlAxisSource = (UserControlAxis)tvSource.Parent;
                ctlAxisSource._gridAxis.Remove(itemToMove);
                if (nodeInsertBefore != null && nodeInsertBefore.Tag is GridItem)
                    _gridAxis.Insert(_gridAxis.IndexOf((GridItem)nodeInsertBefore.Tag), itemToMove);
                else
                    _gridAxis.Add(itemToMove);
                if (ctlAxisSource._gridAxis.Count == 0 &&
                    !(ctlAxisSource._gridAxis is PovItems) &&
                    _gridAxis.Count > 1)
                {
                    GridItem itemToAdd;
                    if (nodeInsertBefore != null && nodeInsertBefore.Tag is GridItem)
                        itemToAdd = (GridItem)nodeInsertBefore.Tag;
                    else
                        itemToAdd = _gridAxis[0];
                    _gridAxis.Remove(itemToAdd);
                    ctlAxisSource._gridAxis.Add(itemToAdd);
                }
                _fNeedRefresh = true;
            }
        }

        private void treeView1_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // Cancelling every collapse keeps the list permanently flat.
            e.Cancel = true;
        }

        /// <summary>
        /// A pending refresh takes precedence, and the selection waits for a later idle pass.
        /// Because the flag is shared, one move triggers a single refresh, whichever control goes
        /// idle first.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            if (_fNeedRefresh)
            {
                _fNeedRefresh = false;
                Extension.Processor.TriggerRefreshOperation(true, false);
            }
            else
                if (_nodeToSelect != null)
                {
                    this.treeView1.SelectedNode = _nodeToSelect;
                    this.treeView1.Focus();
                    _nodeToSelect = null;
                }
        }

        /// <summary>
        /// Write-only; each assignment pushes the item, or null, to the main control's properties
        /// display together with the POV flag.
        /// </summary>
        private GridItem GridItemDetails
        {
            set
            {
                UserControlMain.Instance.DisplayDimensionProperties(value, UserControlAxis.IsPov(this));
            }
        }

        /// <summary>
        /// Storing the selected dimension as the preferred one is how the same dimension gets
        /// reselected after the axis is rebuilt.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is GridItem)
            {
                GridItemDetails = (GridItem)e.Node.Tag;
                Extension.Processor.PreferredDimensionToUse = ((GridItem)e.Node.Tag).Dimension;
            }
            else
                GridItemDetails = null;
        }

        /// <summary>
        /// Shows the properties of the already selected node again when focus comes back into the
        /// tree, since AfterSelect does not fire then.
        /// </summary>
        private void treeView1_Enter(object sender, EventArgs e)
        {
            if (this.treeView1.SelectedNode != null && this.treeView1.SelectedNode.Tag is GridItem)
                GridItemDetails = (GridItem)this.treeView1.SelectedNode.Tag;
        }

        internal void SetWidth(int width)
        {
           // The tree's horizontal margin is subtracted so that the tree plus its margin fits the
           // given width.
           this.treeView1.Width = width - this.treeView1.Margin.Horizontal;
        }

        /// <summary>
        /// Sets the collapsed height first, then the expanded height, and returns the control's
        /// resulting Height.
        /// </summary>
        internal int SetHeight(int nRecommendedHeight)
        {
            SetHeightForCollapsed(nRecommendedHeight);
            SetHeightForExpanded(nRecommendedHeight);
            return this.Height;
        }

        private void SetHeightForCollapsed(int nRecommendedHeight)
        {
            if (IsCollapsed)
                this.treeView1.Height = 0;
        }

        /// <summary>
        /// If the space offered cannot hold the header plus the minimum expanded tree, an expanded
        /// tree shrinks to one row plus 3 pixels. Example: ItemHeight 20, delta 30, minimum 60 and
        /// an offer of 80 give 80 &lt; 90, so the tree is 23 high. Otherwise a POV tree takes
        /// everything left after the header, and other axes take their minimum; both are capped at
        /// one row more than the node count.
        /// </summary>
        private void SetHeightForExpanded(int nRecommendedHeight)
        {
            int nMinTreeHeightExpandedMode = MinTreeHeightExpandedMode;
            if (nRecommendedHeight < _nDeltaHeight + nMinTreeHeightExpandedMode)
            {
                if (this.IsCollapsed == false)
                {
                    int nNewHeight = treeView1.ItemHeight + 3;
                    if (_nHeightMax != nNewHeight)
                    {
                        _nHeightMax = nNewHeight;
                        treeView1.Height = _nHeightMax;
                    }
                }
                return;
            }

            int nNegotiatedTreeHeight = (_type == AxisType.POV) ?
                nRecommendedHeight - _nDeltaHeight :
                nMinTreeHeightExpandedMode;
            // Example: ItemHeight 20 and 5 POV nodes give a cap of 120, so a POV offer of 170 is
            // cut to 120.
            nNegotiatedTreeHeight =
                Math.Min(
                    nNegotiatedTreeHeight,
                    treeView1.ItemHeight * (treeView1.Nodes.Count + 1));
            if (_nHeightMax != nNegotiatedTreeHeight)
            {
                _nHeightMax = nNegotiatedTreeHeight;
                // While collapsed, the new height is only stored, and ExpandCollapse applies it on
                // the next expand.
                if (this.IsCollapsed == false)
                    treeView1.Height = _nHeightMax;
            }
        }

        private Query ThisQuery
        {
            get { return Extension.Processor.CurrentQuery; }
        }

        private void buttonCollapse_Click(object sender, EventArgs e)
        {
            ExpandCollapse(true);
            _ctlMain.ApplyHeight();
        }

        public bool IsCollapsed
        {
            // The collapse state lives only in the button's image index: 0 means collapsed and 1
            // means expanded.
            get { return this.buttonCollapse.ImageIndex == 0; }
        }

        public int MinTreeHeightCollapsedMode
        {
            get { return 0; }
        }

        public int MinTreeHeightExpandedMode
        {
            get
            {
                // A POV tree needs one row more than its node count but never more than 3 rows,
                // and other axes always need 3. Example: ItemHeight 20 with one POV node gives 40;
                // rows or columns give 60.
                int nMinimumRequiredNodesExpanded = (_type == AxisType.POV) ?
                    Math.Min(treeView1.Nodes.Count + 1, 3) :
                    3;
                return treeView1.ItemHeight * (nMinimumRequiredNodesExpanded);
            }
        }

        /// <summary>
        /// With fToggle, the image index flips between 0 and 1, the new state is saved on the
        /// current Query for this axis type, and the tree is resized. Without it, the saved state
        /// is loaded into the button and the collapsed height is refreshed, but the tree is not
        /// resized. Any exception is swallowed, leaving the accessible name unchanged.
        /// </summary>
        private void ExpandCollapse(bool fToggle)
        {
            try
            {
                string strAxisType;
                if (fToggle)
                {
                    this.buttonCollapse.ImageIndex = (this.buttonCollapse.ImageIndex + 1) % 2;
                    bool fCollapse = IsCollapsed;
                    switch (_type)
                    {
                        case AxisType.Columns:
                            this.ThisQuery.UICollapsedColums = fCollapse;
                            strAxisType = Properties.Resources.STR_COLUMNS;
                            break;

                        case AxisType.Rows:
                            this.ThisQuery.UICollapsedRows = fCollapse;
                            strAxisType = Properties.Resources.STR_ROWS;
                            break;

                        case AxisType.POV:
                        default:
                            this.ThisQuery.UICollapsedPOV = fCollapse;
                            strAxisType = Properties.Resources.STR_POV;
                            break;
                    }
                    treeView1.Height = fCollapse ? _nHeightMin : _nHeightMax;
                }
                else
                {
                    _nHeightMin = MinTreeHeightCollapsedMode;
                    switch (_type)
                    {
                        case AxisType.Columns:
                            this.buttonCollapse.ImageIndex = this.ThisQuery.UICollapsedColums ? 0 : 1;
                            strAxisType = Properties.Resources.STR_COLUMNS;
                            break;

                        case AxisType.Rows:
                            this.buttonCollapse.ImageIndex = this.ThisQuery.UICollapsedRows ? 0 : 1;
                            strAxisType = Properties.Resources.STR_ROWS;
                            break;

                        case AxisType.POV:
                        default:
                            this.buttonCollapse.ImageIndex = this.ThisQuery.UICollapsedPOV ? 0 : 1;
                            strAxisType = Properties.Resources.STR_POV;
                            break;
                    }
                }
                this.buttonCollapse.AccessibleName = strAxisType + " expand / collapse";
            }
            catch (Exception) { }
        }

        private void UserControlAxis_Load(object sender, EventArgs e)
        {
            // Measured once from the designer layout; SetHeightForExpanded relies on it to know
            // how much of the recommended height the header uses.
            _nDeltaHeight = this.Height - treeView1.Height;
        }

        private void InitAccessibility(bool fThisIsPov)
        {
            ResetKeyboardPivot();
            this.treeView1.KeyUp += new KeyEventHandler(this.treeView1_KeyUp);
            treeView1.AccessibleName = "Dimension";
            // The Control+Enter hint is left off for POV trees because KeyUp ignores Ctrl+Enter in
            // a POV axis.
            if (!fThisIsPov)
                treeView1.AccessibleDescription="Use Control+Enter to select properties";
        }

        private static void ResetKeyboardPivot()
        {
            _treenodePivoting = null;
        }
        private void treeView1_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape is checked before Control, so Ctrl+Escape also clears the mark.
            if (e.KeyCode == Keys.Escape) ResetKeyboardPivot();
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                        if (this.treeView1.SelectedNode != null &&
                            !UserControlAxis.IsPov(this))
                        {
                            e.Handled = true;
                            // Moves focus to the properties for the selected node; only non-POV
                            // axes do this.
                            _ctlMain.SetFocusOnDimProperties();
                        }
                        break;
                    case Keys.X:
                        if (this.treeView1.SelectedNode != null)
                        {
                            _treenodePivoting = this.treeView1.SelectedNode;
                        }
                        break;
                    case Keys.V:
                        if (_treenodePivoting != null &&
                            !_fNeedRefresh &&
                            CanMoveNode(_treenodePivoting, treeView1))
                        {
                            // The marked node may belong to another axis control; MoveNode
                            // compares trees to choose a reorder or a cross-axis move. With no
                            // node selected, the item is appended.
                            MoveNode(treeView1, _treenodePivoting, treeView1.SelectedNode);
                            ResetKeyboardPivot();
                        }
                        break;
                }
            }
        }

        private void buttonCollapse_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).FlatAppearance.BorderSize = 1;
        }

        private void buttonCollapse_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).FlatAppearance.BorderSize = 0;
        }

        /// <summary>
        /// Removing a new delegate for the same instance method detaches the one added in the
        /// constructor. Without it, the static Idle event would keep the disposed control alive and
        /// keep calling it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
                Application.Idle -= new EventHandler(Application_Idle);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the BeforeCollapse, AfterSelect, Enter, Load and button handlers; the constructor
        /// wires the drag-drop and Idle handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlAxis));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonCollapse = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView1.FullRowSelect = true;
            this.treeView1.HotTracking = true;
            this.treeView1.ItemHeight = 20;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowLines = false;
            this.treeView1.ShowPlusMinus = false;
            this.treeView1.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCollapse);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.Enter += new System.EventHandler(this.treeView1_Enter);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonCollapse
            // 
            resources.ApplyResources(this.buttonCollapse, "buttonCollapse");
            this.buttonCollapse.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.buttonCollapse.FlatAppearance.BorderSize = 0;
            this.buttonCollapse.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Window;
            this.buttonCollapse.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.buttonCollapse.ImageList = this.imageList1;
            this.buttonCollapse.Name = "buttonCollapse";
            this.buttonCollapse.UseVisualStyleBackColor = true;
            this.buttonCollapse.Click += new System.EventHandler(this.buttonCollapse_Click);
            this.buttonCollapse.MouseEnter += new System.EventHandler(this.buttonCollapse_MouseEnter);
            this.buttonCollapse.MouseLeave += new System.EventHandler(this.buttonCollapse_MouseLeave);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "collapse_pane - Down.png");
            this.imageList1.Images.SetKeyName(1, "collapse_pane - Up.png");
            this.imageList1.Images.SetKeyName(2, "columns 16x16.png");
            this.imageList1.Images.SetKeyName(3, "rows 16x16.png");
            this.imageList1.Images.SetKeyName(4, "pov_16.png");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.buttonCollapse);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Name = "panel1";
            // 
            // UserControlAxis
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.treeView1);
            this.DoubleBuffered = true;
            this.Name = "UserControlAxis";
            this.Load += new System.EventHandler(this.UserControlAxis_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
