/*
 * Edits one grid item's dimension in a WinForms panel made of two trees: treeViewDim lists the
 * item's top sets, and treeViewSetProperties shows, for the selected top set, its base members,
 * nested filter selection modules joined by include/exclude links, and its custom members.
 * SetGridData binds the GridItem and fills the top-set list. Selecting a node then fires
 * treeView_SetList_AfterSelect, which rebuilds the lower tree and stores the chosen index on the
 * item. Menu handlers and label edits change the model through Extension.Processor or the item's
 * collections, then call ApplyGridToDocument to push the change into the document. The host
 * UserControlMain drives sizing through SetWidth, SetHeight and ApplyHeight, and the node painters
 * read colours back through GetColorLayout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using CommonUtils;
using System.Globalization;
using System.Threading;
using System.Xml.Serialization;
using Oracle.SmartView.Interop.BiDiUtils;
using SetOperations;
using CustomMembersImpl;

namespace SmartQuery
{
    /// <summary>
    /// Acts as the rendering helper for both node painters, which supplies palettes and full-row
    /// decisions. It also acts as the updater that TreeViewHandler calls back through MoveItem to
    /// reorder top sets.
    /// </summary>
    public class UserControlDimProperties : UserControl, INodeRenderingHelper, ITreeViewUpdater
    {
        #region Definitions

        #region Theme

        /// <summary>
        /// Palettes handed out by GetColorLayout. The meaning of each constructor argument is
        /// defined by ThemeLayout. The blank palette goes to untagged child nodes, such as base-set
        /// member rows.
        /// </summary>
        static ThemeLayout _otlBlank = new ThemeLayout(Color.White, Color.White, Color.White, Color.White, Color.White, Color.Black);
        static ThemeLayout _otlRoot = new ThemeLayout(Color.FromArgb(230, 239, 254), Color.White, Color.White, Color.FromArgb(230, 239, 254), Color.FromArgb(230, 239, 254), Color.Black);
        static ThemeLayout _otlSet = new ThemeLayout(Color.FromArgb(255, 236, 181), Color.White, Color.White, Color.White, Color.FromArgb(229, 195, 101), Color.Black);
        static ThemeLayout _otlSetLink = new ThemeLayout(Color.FromArgb(220, 243, 246), Color.White, Color.White, Color.White, Color.FromArgb(229, 195, 101), Color.Black);
        static ThemeLayout _otlSetLinkExclude = new ThemeLayout(Color.FromArgb(213, 191, 238), Color.White, Color.White, Color.White, Color.FromArgb(229, 195, 101), Color.Black);
        static ThemeLayout _otlTopSetSelected = new ThemeLayout(Color.FromArgb(146, 213, 239), Color.White, Color.White, Color.White, Color.FromArgb(146, 213, 239), Color.Black);
        static ThemeLayout _otlTopSetNormal = new ThemeLayout(Color.FromArgb(206, 234, 250), Color.White, Color.White, Color.White, Color.FromArgb(206, 234, 250), Color.Black);

        /// <summary>
        /// Root nodes and untagged children are drawn across the full row. For example, the fixed
        /// "Node_Base" root returns true, a member caption under it returns true, and a filter node
        /// tagged with a SelectionModule returns false.
        /// </summary>
        public bool IsFullRowNode(object node)
        {
            TreeNode nd = (TreeNode)node;
            return nd.Parent == null || IsNonActiveNode(nd);
        }

        /// <summary>
        /// A child node with no Tag is treated as inert display text. ShowBaseSet creates such
        /// nodes by adding plain strings. Link and filter nodes always get a Tag in
        /// InitializeSubsets, so they never count here.
        /// </summary>
        private bool IsNonActiveNode(TreeNode node)
        {
            return (node.Tag == null) && (node.Parent != null);
        }

        /// <summary>
        /// Chooses a palette by which tree owns the node, so the order of the checks matters. Inert
        /// children are checked first. Every root comes next, which includes the two fixed roots
        /// and the custom-member nodes added at root level. A SetLink node is coloured by its
        /// operation, with Intersection using one palette and any other operation the exclude
        /// palette. Filter nodes get the set palette. Nodes from any other tree also fall back to
        /// the set palette.
        /// </summary>
        public ThemeLayout GetColorLayout(object node)
        {
            TreeNode nd = (TreeNode)node;
            if (nd.TreeView.Equals(treeViewSetProperties))
            {
                if (IsNonActiveNode(nd))
                {
                    return _otlBlank;
                }
                else if (nd.Parent == null)
                {
                    return _otlRoot;
                }
                else if (nd.Tag is SetLink)
                {
                    return ((SetLink)nd.Tag).Operation == SetOperation.Intersection ? _otlSetLink : _otlSetLinkExclude;
                }
                else
                {
                    return _otlSet;
                }
            }
            else if (nd.TreeView.Equals(treeViewDim))
            {
                // In the top-set list, only the highlight depends on selection.
                if (!nd.IsSelected)
                {
                    return _otlTopSetNormal;
                }
                else
                {
                    return _otlTopSetSelected;
                }
            }
            else
            {
                return _otlSet;
            }
        }

        #endregion //Theme


        /// <summary>
        /// Keys of the two fixed root nodes loaded by InitializeComponent. The constructor and
        /// several rebuild methods index Nodes with them and dereference the result directly, so
        /// the designer nodes must carry these names.
        /// </summary>
        const string NAME_BASE_NODE = "Node_Base";
        const string NAME_SUBSETS_NODE = "Node_Subsets";

        #endregion //Definitions

        #region Fields

        /// <summary>
        /// The bound item. It is null only while the control is hidden by SetGridData(null).
        /// </summary>
        protected GridItem _gridItem;
        /// <summary>
        /// Rebuilt on every menu opening. UpdateStateBasedOnAttribute reaches into it, so it must
        /// hold the new menu before that call.
        /// </summary>
        ContextMenuEx _menu;
        TreeViewHandler _lvHandler;
        /// <summary>
        /// Collapsed height of treeViewDim: one row plus 3 pixels, set by ExpandCollapse(false).
        /// </summary>
        int _nHeightMin;
        /// <summary>
        /// Expanded height of treeViewDim. ExpandCollapse(false) computes it from the node count,
        /// and SetHeightForExpanded later recomputes it from the space the host recommends.
        /// </summary>
        int _nHeightMax;
        /// <summary>
        /// Lazily cached by DeltaHeight. A value of 0 means it has not been computed yet.
        /// </summary>
        int _nDeltaHeight;
        UserControlMain _ctlMain;
        TreeNodePainterFilters _nodePainter;
        TreeNodePainterSubDimension _nodePainterTopSets;
        /// <summary>
        /// Selects both the apply path in ApplyGridToDocument and which entries the top-set menu
        /// offers.
        /// </summary>
        bool _fIsPOV;
        /// <summary>
        /// Created on first read of Serializer and shared by every instance of the control.
        /// </summary>
        static XmlSerializer _serializer = null;

        #endregion //Fields

        /// <summary>
        /// InitializeComponent must run first, because the painters, the handler and the root-node
        /// lookups all use the controls it creates. Setting ImageIndex 1 opens the control with the
        /// properties tree expanded, since IsPropCollapsed tests for index 0.
        /// </summary>
        public UserControlDimProperties()
        {
            InitializeComponent();
            _nDeltaHeight = 0;
            _nodePainter = new TreeNodePainterFilters(treeViewSetProperties,this);
            _nodePainterTopSets = new TreeNodePainterSubDimension(treeViewDim,this);
            _lvHandler = new TreeViewHandler(treeViewDim,this);

            treeViewSetProperties.Nodes[NAME_BASE_NODE].Text = Properties.Resources.STR_BASE_SET;
            treeViewSetProperties.Nodes[NAME_SUBSETS_NODE].Text = Properties.Resources.STR_FILTERS;

            buttonCollapse2.ImageIndex = 1;
        }

        /// <summary>
        /// The extra window styles are added only when the UI culture reads right to left and the
        /// control is running outside the designer, so design-time layout stays unmirrored.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams prms = base.CreateParams;
                if (Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft && !this.DesignMode)
                {
                    // WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT
                    prms.ExStyle = prms.ExStyle | 0x00500000;
                }
                return prms;
            }
        }

        /// <summary>
        /// The host and the POV flag are stored before the item, because ExpandCollapse and the
        /// later apply calls read them. Setting SelectedNode fires treeView_SetList_AfterSelect,
        /// which fills the base set and filters. The stored index is used directly as a node
        /// position, which relies on ShowDimensionTopSets adding nodes in TopSets order.
        /// ExpandCollapse(false) recomputes heights for the new node count and restores the
        /// collapsed state saved on the current query. A null item only hides the control.
        /// </summary>
        internal void SetGridData(GridItem gridItem, bool fIsPartOfPOV, UserControlMain ctlMain)
        {
            _ctlMain = ctlMain;
            _fIsPOV = fIsPartOfPOV;
            GridItemData = gridItem;
            if (gridItem != null)
            {
                this.label_Header.Text = string.Format(Properties.Resources.STR_HEADER_PROPERTIES_DIM, _gridItem.Dimension);
                this.buttonCollapse.AccessibleName = this.label_Header.Text + " expand / collapse";
                this.buttonCollapse2.AccessibleName = this.label_HeaderFilters.Text + " expand / collapse";
                ShowDimensionTopSets();
                if (treeViewDim.Nodes.Count > 0)
                {
                    treeViewDim.SelectedNode = treeViewDim.Nodes[_gridItem.PreviouslyUsedTopSetIdx];
                }
                if (!Visible)
                {
                    Visible = true;
                }
                ExpandCollapse(false);
            }
            else
            {
                Visible = false;
            }
        }

        /// <summary>
        /// Pushes the current model into the document. A POV item refreshes its member names and
        /// has UserControlMain.Instance update the POV entry, while any other item triggers a
        /// processor refresh. Failures are traced and swallowed, so callers carry on after a failed
        /// refresh. The wait cursor is reset in finally on both paths.
        /// </summary>
        public void ApplyGridToDocument()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                if (_fIsPOV)
                {
                    Extension.Processor.GetPOVMemberNames(_gridItem);
                    UserControlMain.Instance.UpdatePovGridItem(_gridItem);
                }
                else
                {
                    Extension.Processor.TriggerRefreshOperation(true, false);
                }
            }
            catch (Exception ex)
            {

                Extension.TraceErrorInSmartView("Grid operation failed: " + ex.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        #region Dimension Top Sets

        public GridItem GridItemData
        {
            get
            {
                return _gridItem;
            }
            set
            {
                _gridItem = value;
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch in TopSets order. Node index therefore equals list index,
        /// which SetGridData relies on when it restores PreviouslyUsedTopSetIdx.
        /// </summary>
        void ShowDimensionTopSets()
        {
            treeViewDim.Nodes.Clear();
            foreach (DimensionTopSetDefinition topSet in _gridItem.TopSets)
            {
                TreeNode nd = new TreeNodeSubDimension(topSet.Name,this);
                nd.Tag = topSet;
                treeViewDim.Nodes.Add(nd);
            }
        }

        /// <summary>
        /// Shows the selected top set's base members under the fixed base root. The full caption
        /// becomes the tooltip, and each member caption, reduced by Axis.GetMemberOnly, becomes an
        /// untagged child. Nothing changes when no top set is selected.
        /// </summary>
        void ShowBaseSet()
        {
            if (treeViewDim.SelectedNode != null)
            {
                if (treeViewDim.SelectedNode.Tag != null && treeViewDim.SelectedNode.Tag is DimensionTopSetDefinition)
                {
                    DimensionTopSetDefinition topSet = (DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag;
                    TreeNode nd = treeViewSetProperties.Nodes[NAME_BASE_NODE];
                    StringBuilder sb = new StringBuilder();
                    GridItem.GetCaption(_gridItem, topSet.MemberDescriptors, sb);
                    nd.ToolTipText = sb.ToString();
                    nd.Nodes.Clear();
                    foreach (string memNm in GridItem.GetMemberCaptionArray(topSet.MemberDescriptors))
                    {
                        nd.Nodes.Add(Axis.GetMemberOnly(memNm));
                    }
                }
            }
        }

        /// <summary>
        /// Wired to both AfterExpand and AfterCollapse. The module's state is written and the model
        /// saved only when it actually changes. Because of that, the Expand calls InitializeSubsets
        /// makes on nodes already marked expanded do not trigger a save.
        /// </summary>
        private void treeView_Sets_AfterExpandCollapse(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is SelectionModule)
            {
                SelectionModule sm = (SelectionModule)e.Node.Tag;
                if (sm.uiExpanded != (TreeViewAction.Expand == e.Action))
                {
                    sm.uiExpanded = TreeViewAction.Expand == e.Action;
                    Extension.Processor.Model.Save();
                }
            }
        }

        /// <summary>
        /// Resolves the container that receives the new module. A SetLink gives its Child. A
        /// SetContainer is used as is. A SelectionModule first gets a new Intersection link
        /// appended to its ChildLinks, and the module goes into that link's child. Any other parent
        /// makes the call a no-op. The filter tree is then rebuilt with the module's name, so
        /// InitializeSubsets selects the matching node. A label edit starts on whatever node ends
        /// up selected. No refresh of the document happens here, so callers apply it themselves.
        /// </summary>
        internal void AddSet(object parent, SelectionModule selMod)
        {
            SetContainer parentSc;
            if (parent is SetLink)
            {
                parentSc = ((SetLink)parent).Child;
            }
            else if (parent is SetContainer)
            {
                parentSc = (SetContainer)parent;
            }
            else if (parent is SelectionModule)
            {
                // New selection module definition, given to existing selection module
                // Group is being added. We need to add a link
                SetLink gl = new SetLink();
                gl.Operation = SetOperation.Intersection;
                parentSc = gl.Child;
                ((SelectionModule)parent).ChildLinks.Add(gl);
            }
            else
            {
                return;
            }
            Extension.Processor.AddSet(parentSc, selMod, _gridItem.Dimension);
            treeViewSetProperties.BeginUpdate();
            DisplayFilterSubsetsForSelectedTopContainer(selMod.Name);
            treeViewSetProperties.EndUpdate();
            if (!string.IsNullOrEmpty(selMod.Name))
            {
                treeViewSetProperties.SelectedNode.BeginEdit();
            }
        }

        /// <summary>
        /// Adds under the selected filter node when its Tag is a module, container or link.
        /// Otherwise, for example with nothing selected, a base-member row, a fixed root with no
        /// tag or a custom member, the module goes to the top level of the selected top set's
        /// filters.
        /// </summary>
        internal void AddSet(SelectionModule selMod)
        {
            TreeNode tn = treeViewSetProperties.SelectedNode;
            if (tn == null || tn.Tag == null || !(tn.Tag is SelectionModule || tn.Tag is SetContainer || tn.Tag is SetLink))
            {
                AddSet(SelectedTopSet.FilterDefinitions, selMod);
            }
            else
            {
                AddSet(tn.Tag, selMod);
            }
        }

        /// <summary>
        /// Finds the container that owns the selected node from its parent's Tag. A SetLink parent
        /// yields the link's Child, and a SetContainer parent is used directly. A SelectionModule
        /// parent, which is the case for link nodes, and any root or untagged parent route to the
        /// top set's FilterDefinitions. The flag is passed through, so ReplaceCurrentlySelectedSet
        /// can remove without refreshing.
        /// </summary>
        internal void RemoveSet(bool fTriggerRefresh)
        {
            if (treeViewDim.SelectedNode != null && treeViewDim.SelectedNode.Tag != null)
            {
                DimensionTopSetDefinition topSet = (DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag;
                TreeNode tn = treeViewSetProperties.SelectedNode;
                if (tn != null && tn.Tag != null)
                {
                    if (tn.Parent != null && tn.Parent.Tag != null)
                    {
                        // Removing currently selected node
                        if (tn.Parent.Tag is SetLink)
                        {
                            Extension.Processor.RemoveSet(((SetLink)tn.Parent.Tag).Child, tn.Tag, fTriggerRefresh);
                        }
                        else if (tn.Parent.Tag is SetContainer)
                        {
                            Extension.Processor.RemoveSet((SetContainer)tn.Parent.Tag, tn.Tag, fTriggerRefresh);
                        }
                        else if (tn.Parent.Tag is SelectionModule)
                        {
                            Extension.Processor.RemoveSet(topSet.FilterDefinitions, tn.Tag, fTriggerRefresh);
                        }
                    }
                    else
                    {
                        Extension.Processor.RemoveSet(topSet.FilterDefinitions, tn.Tag, fTriggerRefresh);
                    }
                }
            }
        }


        /// <summary>
        /// Removal runs without a refresh and the add never refreshes, so the document is applied
        /// exactly once, after both steps.
        /// </summary>
        internal void ReplaceCurrentlySelectedSet(object objParentNode, SelectionModule newSelMod)
        {
            RemoveSet(false);
            AddSet(objParentNode, newSelMod);
            ApplyGridToDocument();
        }
        /// <summary>
        /// Recursively mirrors a container into the tree, tagging each node with the original
        /// SetContainer or SetLink it shows. For every module it adds a filter node, then a link
        /// node for each child link, labelled include for Intersection and exclude for anything
        /// else, and recurses into it. Example: top-level module A with one exclusion link holding
        /// B produces Subsets &gt; A &gt; exclude &gt; B. Matching on nodeToSelect runs after a
        /// module's links are built, so the node checked last wins when several share the text. Any
        /// other container type throws.
        /// </summary>
        private void InitializeSubsets(TreeNode node, object container, string nodeToSelect, string topSetName)
        {
            SetContainer sc = null;
            if (container is SetContainer)
            {
                sc = (SetContainer)container;
            }
            else if (container is SetLink)
            {
                sc = ((SetLink)container).Child;
            }
            else
            {
                throw new System.ApplicationException("Unsupported container");
            }
            node.Tag = container;
            node.Nodes.Clear();
            foreach (SelectionModule selModule in sc)
            {
                TreeNode nodeDefinedSelection = new TreeNodeFilter(selModule.Name, this);
                nodeDefinedSelection.ToolTipText = selModule.Description(topSetName, _gridItem.Dimension);
                nodeDefinedSelection.Tag = selModule;
                node.Nodes.Add(nodeDefinedSelection);

                for (int nLink = 0; nLink < selModule.ChildLinks.Count; nLink++)
                {
                    TreeNode nodeLinkOper = new TreeNodeFilterLink(selModule.ChildLinks[nLink].Operation == SetOperation.Intersection ? Properties.Resources.STR_INCLUDE_MBRS : Properties.Resources.STR_EXCLUDE_MBRS,this);
                    nodeDefinedSelection.Nodes.Add(nodeLinkOper);
                    InitializeSubsets(nodeLinkOper, selModule.ChildLinks[nLink], nodeToSelect, topSetName);
                    nodeLinkOper.Expand();
                }

                if (!string.IsNullOrEmpty(nodeToSelect))
                {
                    if (nodeDefinedSelection.Text.Equals(nodeToSelect))
                    {
                        node.Expand();
                        node.TreeView.SelectedNode = nodeDefinedSelection;
                        nodeDefinedSelection.EnsureVisible();
                    }
                }
                if (selModule.uiExpanded) { nodeDefinedSelection.EnsureVisible(); nodeDefinedSelection.Expand(); }
            }
        }

        /// <summary>
        /// Only filter modules and custom members can be renamed. Fixed roots, link nodes and
        /// base-member rows cancel the edit.
        /// </summary>
        private void treeView_Sets_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (!(e.Node.Tag is SelectionModule || e.Node is TreeNodeCustomMember))
            {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// A null label means the user left the text unchanged or pressed Escape. For a module the
        /// edit is always cancelled, so the tree never writes the label itself. On success the node
        /// shows the name the module holds after ApplySetName. On rejection the edit reopens. An
        /// empty label falls back to DefaultSetName.
        /// </summary>
        private void treeView_Sets_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Label == null)
            {
                e.Node.EndEdit(true);
            }
            else
            {
                if (e.Node.Tag is SelectionModule)
                {
                    SelectionModule selMod = (SelectionModule)e.Node.Tag;
                    bool fOK = false;
                    if (e.Label.Length == 0)
                    {
                        fOK = Extension.Processor.ApplySetName(selMod, DefaultSetName, false);
                    }
                    else
                    {
                        fOK = Extension.Processor.ApplySetName(selMod, e.Label, false);
                    }
                    e.CancelEdit = true;
                    if (fOK)
                    {
                        e.Node.Text = selMod.Name;
                        ApplyGridToDocument();
                    }
                    else
                    {
                        e.Node.BeginEdit();
                    }
                }
                else if (e.Node is TreeNodeCustomMember)
                {
                    // The new name is applied through BeginInvoke, so it runs after this event has
                    // returned and the edit has been committed to the node.
                    string newName;
                    if (ICustomMember.IsNameOK(e.Label, out newName))
                    {
                        e.Node.TreeView.BeginInvoke(new TreeNodeCustomMember.PostponedOperation(
                        delegate ()
                        {
                            ((ICustomMember)e.Node.Tag).Name = newName;
                            ApplyGridToDocument();
                        }));
                    }
                    else
                    {
                        CommonUtils.MessageBoxCultured.Show(string.Format(Properties.Resources.STR_BAD_CUSTOM_MEMBER_NAME, newName), Properties.Resources.STR_ERR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.CancelEdit = true;
                        e.Node.BeginEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Default module name, built by formatting the dimension name into the resource string.
        /// </summary>
        public string DefaultSetName
        {
            get
            {
                return string.Format(Properties.Resources.STR_DIM_SET, _gridItem.Dimension);
            }
        }

        /// <summary>
        /// An invalid top/bottom setting is first seeded with the item's dimension as both its
        /// dimension and its only member, so the dialog opens with a usable default. Confirming
        /// clears the string-search and data-filter settings on the same module before applying.
        /// </summary>
        internal void ShowTopBottomConfig(SelectionModule selModule)
        {
            if (!selModule.TopBottom.IsValid)
            {
                selModule.TopBottom.Dimension = _gridItem.Dimension;
                selModule.TopBottom.Members = new string[] { _gridItem.Dimension };
            }
            FormTopBottom ftb = new FormTopBottom();
            ftb.Descriptor = selModule;
            if (System.Windows.Forms.DialogResult.OK == ftb.ShowDialog())
            {
                selModule.StringSearch.Invalidate();
                selModule.DataFilter.Condition.Invalidate();
                ApplyGridToDocument();
            }
        }

        /// <summary>
        /// The change is applied only when the dialog reports both OK and valid data. Top/bottom
        /// and data-filter settings are cleared in that case.
        /// </summary>
        internal void ShowStringSearchConfig(SelectionModule selModule)
        {
            FormStringSearch ftb = new FormStringSearch();
            ftb.Descriptor = selModule;
            if (System.Windows.Forms.DialogResult.OK == ftb.ShowDialog())
            {
                if (ftb.DataOK)
                {
                    selModule.TopBottom.Invalidate();
                    selModule.DataFilter.Condition.Invalidate();
                    ApplyGridToDocument();
                }
            }
        }

        /// <summary>
        /// The module travels to the dialog in its Tag. Confirming clears the other two filter
        /// kinds before applying.
        /// </summary>
        internal void ShowDataFilterConfig(SetOperations.SelectionModule selModule, bool fFilterBasedOnValue)
        {
            FormDataFilterEx f = new FormDataFilterEx(fFilterBasedOnValue);
            f.Tag = selModule;
            if (System.Windows.Forms.DialogResult.OK == f.ShowDialog())
            {
                selModule.TopBottom.Invalidate();
                selModule.StringSearch.Invalidate();
                ApplyGridToDocument();
            }
        }

        /// <summary>
        /// Both trees take the control width minus treeViewDim's horizontal margin, so they stay
        /// the same width.
        /// </summary>
        internal void SetWidth(int width)
        {
            this.Width = width;
            treeViewSetProperties.Width = treeViewDim.Width = width - treeViewDim.Margin.Horizontal;
        }
        /// <summary>
        /// Example: with an available height of 400 and Margin.Vertical 6, the control gets 400 - 6
        /// - 16 = 378. After the collapse and expand adjustments, a recommended height of 100, a
        /// list height of 57 and a DeltaHeight of 20 give the properties tree max(100, 321) - 40 -
        /// 8 = 273.
        /// </summary>
        internal void SetHeight(int nRecommendedHeight, int nAvailableHeight)
        {
            int nVerticalMargin = 8;
            int nHeight = nAvailableHeight - this.Margin.Vertical - 2 * nVerticalMargin;
            this.Height = nHeight;
            SetHeightForCollapsed(nRecommendedHeight);
            SetHeightForExpanded(nRecommendedHeight);
            treeViewSetProperties.Height = Math.Max(nRecommendedHeight, nHeight - treeViewDim.Height) - 2 * DeltaHeight - nVerticalMargin;
        }

        /// <summary>
        /// Acts once per collapse, guarded by the second header's visibility. It hides the
        /// properties tree and its header and reduces the top-set list to zero height.
        /// </summary>
        private void SetHeightForCollapsed(int nRecommendedHeight)
        {
            if (IsCollapsed && panelHeader2.Visible)
            {
                treeViewSetProperties.Visible = false;
                panelHeader2.Visible = false;
                treeViewDim.Height = 0;
            }
        }

        /// <summary>
        /// On expand it brings back the second header, with the properties tree following its own
        /// collapse button. Example with ItemHeight 18, four top sets and DeltaHeight 20: the
        /// threshold is 20 + 18 * min(5, 3) = 74. A recommended height below that squeezes the list
        /// to 21. A recommended height of 200 gives 180, capped at 18 * 5 = 90.
        /// </summary>
        private void SetHeightForExpanded(int nRecommendedHeight)
        {
            if (!IsCollapsed)
            {
                if (!panelHeader2.Visible)
                {
                    panelHeader2.Visible = true;
                    treeViewSetProperties.Visible = !IsPropCollapsed;
                }
            }
            int nVisNodes = Math.Min((treeViewDim.Nodes.Count + 1), 3);
            int nMaxHeightToAccomodate = treeViewDim.ItemHeight * nVisNodes;
            if (nRecommendedHeight < DeltaHeight + nMaxHeightToAccomodate)
            {
                // Unfortunately, we need to show at least Header0 and Header1
                if (!IsCollapsed)
                {
                    int newHeight = treeViewDim.ItemHeight + 3;
                    if (_nHeightMax != newHeight)
                    {
                        _nHeightMax = newHeight;
                        treeViewDim.Height = _nHeightMax;
                    }
                }
            }
            else
            {
                // _nDeltaHeight has normally been cached by the DeltaHeight read in the condition
                // above. The new height is stored even while collapsed, so the next expand can use
                // it.
                int newHeight = nRecommendedHeight - _nDeltaHeight;
                newHeight = Math.Min(newHeight, treeViewDim.ItemHeight * (treeViewDim.Nodes.Count + 1));
                if (_nHeightMax != newHeight)
                {
                    _nHeightMax = newHeight;
                    if (!IsCollapsed)
                    {
                        treeViewDim.Height = _nHeightMax;
                    }
                }
            }
        }


        /// <summary>
        /// Adds an empty module under the selected filter node, or at the top level of the top set.
        /// </summary>
        private void linkLabel_AddSet_Click(object sender, EventArgs e)
        {
            AddSet(new SelectionModule());
        }

        private void linkLabel_DeleteSet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RemoveSet(true);
        }

        /// <summary>
        /// Built once from BasicModel for GridItem and reused afterwards.
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                if (_serializer == null)
                {
                    _serializer = BasicModel.GetSerializer(typeof(GridItem));
                }
                return _serializer;
            }
        }



        #endregion // Sets

        /// <summary>
        /// Reacts only to a selected, tagged top set. It rebuilds the base set and the filters
        /// without forcing a selection, and saves the model only when the stored index changes.
        /// Restoring the index in SetGridData therefore does not trigger a save.
        /// </summary>
        private void treeView_SetList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.IsSelected)
            {
                if (e.Node.Tag != null)
                {
                    //A Top Set was chosen, display the base set members and subsets:
                    ShowBaseSet();
                    DisplayFilterSubsetsForSelectedTopContainer(null);
                    int sel = _gridItem.TopSets.IndexOf((DimensionTopSetDefinition)e.Node.Tag);
                    if (_gridItem.PreviouslyUsedTopSetIdx != sel)
                    {
                        _gridItem.PreviouslyUsedTopSetIdx = sel;
                        Extension.Processor.Model.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes everything that depends on the selected top set: the filter subtree, the
        /// custom-member roots and the filter header. The set name in the header passes through
        /// MessageBoxCultured.ApplyBiDi.
        /// </summary>
        void DisplayFilterSubsetsForSelectedTopContainer(string nodeToSelect)
        {
            if (treeViewDim.SelectedNode != null)
            {
                if (treeViewDim.SelectedNode.Tag != null && treeViewDim.SelectedNode.Tag is DimensionTopSetDefinition)
                {
                    DimensionTopSetDefinition topSet = (DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag;
                    InitializeSubsets(treeViewSetProperties.Nodes[NAME_SUBSETS_NODE], topSet.FilterDefinitions, nodeToSelect, topSet.Name);
                    InitializeCustomMembers(topSet.CustMembers);
                    label_HeaderFilters.Text = string.Format(Properties.Resources.STR_FILTERS_FOR_SET, MessageBoxCultured.ApplyBiDi(topSet.Name));
                    treeViewSetProperties.Nodes[NAME_SUBSETS_NODE].Expand();
                }
            }
        }

        #region ITreeViewUpdater members

        public int MinNumberOfItems
        {
            get
            {
                return 1;
            }
        }

        public Control HostingControl
        {
            get { return this; }
        }

        /// <summary>
        /// Computes the target position in TopSets and then moves the entry. With [A,B,C,D], moving
        /// A before C gives posAt 1, and removing A then inserting it yields [B,A,C,D]. Moving D
        /// before B gives posAt 1 and yields [A,D,B,C]. Without an insert-before node, posAt is
        /// Count - 1, which after the removal is the end of the list.
        /// </summary>
        public void MoveItem(TreeNode itemToMove, TreeNode itemInsertBefore)
        {
            if (itemToMove != null)
            {
                int posAt = _gridItem.TopSets.Count - 1;
                if (itemInsertBefore != null)
                {
                    for (int posBefore = 0; posBefore < _gridItem.TopSets.Count; posBefore++)
                    {
                        if (itemInsertBefore.Tag == _gridItem.TopSets[posBefore])
                        {
                            posAt = posBefore > _gridItem.TopSets.IndexOf((DimensionTopSetDefinition)itemToMove.Tag) ? posBefore - 1 : posBefore;
                            break;
                        }
                    }
                }
                DimensionTopSetDefinition dimTopSet = (DimensionTopSetDefinition)itemToMove.Tag;
                _gridItem.TopSets.Remove((DimensionTopSetDefinition)itemToMove.Tag);
                _gridItem.TopSets.Insert(posAt, dimTopSet);
                Extension.Processor.TriggerRefreshOperation(true, false);
            }
        }
        #endregion // ITreeViewUpdater members

        #region Subdim Actions

        /// <summary>
        /// Builds a fresh menu for the selected top set, which must exist because its Tag is cast
        /// at once. The member-selection submenu must stay at index 0, because
        /// UpdateStateBasedOnAttribute disables Items[0]. POV items get the attribute toggle, and
        /// other items get the custom-member submenu along with the sorting and duplicate entries.
        /// Paste entries appear only when the clipboard holds the matching type. Delete is disabled
        /// below two top sets, so at least one always remains.
        /// </summary>
        internal void ShowTopSubdimensionActionItems(Control parent, Point pt)
        {
            _menu = new ContextMenuEx();
            DimensionTopSetDefinition topSet = (DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag;
            _menu.Items.Add(new ToolStripMenuItemEx(Properties.Resources.STR_SELECT_DIM_MEMBERS, null, BaseMembersMenuItems));
            if (_fIsPOV)
            {
                ToolStripMenuItemEx mi = new ToolStripMenuItemEx(Properties.Resources.STR_ATTRIBUTES_ONLY, null, new EventHandler(EventHandlerTopSetUseAttributesInPOV));
                UpdateStateBasedOnAttribute(mi);
                _menu.Items.Add(mi);
            }
            else
            {
                _menu.Items.Add(new ToolStripMenuItemEx(Properties.Resources.STR_ADD_CUSTOM_MBRS, null, CustomMembersMenuItems));
            }
            _menu.Items.Add(@"-");
            _menu.Items.Add(new ToolStripMenuItemEx(Properties.Resources.STR_ADD_TOP_SET, null, new EventHandler(EventHandlerTopSetAdd)));

            _menu.Items.Add(new ToolStripMenuItemEx(Properties.Resources.STR_COPY_SET, null, new EventHandler(EventHandlerTopSetCopy)));

            if (BasicModel.IsObjectPresentOnClipboard(typeof(DimensionTopSetDefinition)))
            {
                _menu.Items.Add(new ToolStripMenuItemEx(Properties.Resources.STR_PASTE_SET, null, new EventHandler(EventHandlerTopSetPaste)));
            }

            // The rename handler reads back the node carried in the item's Tag.
            ToolStripMenuItemEx miRename = new ToolStripMenuItemEx(Properties.Resources.STR_RENAME, null, new EventHandler(EventHandlerTopSetRename));
            miRename.Tag = treeViewDim.SelectedNode;
            _menu.Items.Add(miRename);

            ToolStripMenuItemEx miDelete = new ToolStripMenuItemEx(Properties.Resources.STR_DELETE, null, new EventHandler(EventHandlerTopSetDelete));
            StringBuilder sb = new StringBuilder();
            if (_gridItem.TopSets.Count < 2 || treeViewDim.SelectedNode == null)
            {
                miDelete.Enabled = false;
            }
            _menu.Items.Add(miDelete);

            if (treeViewDim.SelectedNode != null)
            {
                _menu.Items.Add(new ToolStripMenuItemEx(Properties.Resources.STR_CLONE, null, new ToolStripMenuItemEx(Properties.Resources.STR_CLONE_TOP_SET_MEMBERS_ONLY, null, new EventHandler(EventHandlerTopSetCloneMbrsOnly)), new ToolStripMenuItemEx(Properties.Resources.STR_CLONE_TOP_SET, null, new EventHandler(EventHandlerTopSetClone))));
            }
            _menu.Items.Add(new ToolStripMenuItemEx(Properties.Resources.STR_REPOSITORY, null, new ToolStripMenuItemEx(Properties.Resources.STR_REPOSITORY_SAVE_SET, null, new EventHandler(EventHandlerTopSetExport)), new ToolStripMenuItemEx(Properties.Resources.STR_REPOSITORY_OPEN_SET, null, new EventHandler(EventHandlerTopSetImport)), new ToolStripMenuItemEx(Properties.Resources.STR_REPOSITORY_OPEN_FILTER, null, new EventHandler(EventHandlerFilterImport))));
            _menu.Items.Add(@"-");
            _menu.Items.Add(new ToolStripMenuItemEx(Properties.Resources.STR_ADD_FILTER, null, new EventHandler(EventHandlerTopSetAddFilter)));

            if (BasicModel.IsObjectPresentOnClipboard(typeof(SelectionModule)))
            {
                _menu.Items.Add(new ToolStripMenuItemEx(Properties.Resources.STR_PASTE_FILTER, null, new EventHandler(EventHandlerTopSetPasteFilter)));
            }
            if (!_fIsPOV)
            {
                _menu.Items.Add(@"-");
                sb.Remove(0, sb.Length);


                if (topSet.Sort.IsValid)
                {
                    ToolStripMenuItemEx miSort = new ToolStripMenuItemEx(topSet.Sort.ToString(), null, new EventHandler(EventHandlerTopSetSorting));
                    miSort.Checked = true;
                    _menu.Items.Add(miSort);
                    _menu.Items.Add(new ToolStripMenuItemEx(Properties.Resources.STR_REMOVE_SORTING, null, new EventHandler(EventHandlerTopSetSortingDelete)));
                    _menu.Items.Add(@"-");
                }
                else
                {
                    _menu.Items.Add(new ToolStripMenuItemEx(Properties.Resources.STR_DEFINE_SORTING, null, new EventHandler(EventHandlerTopSetSorting)));
                }
                ToolStripMenuItemEx miDupl = new ToolStripMenuItemEx(Properties.Resources.STR_ALLOW_DUPLICATES, null, new EventHandler(EventHandlerAllowDuplicates));
                miDupl.Checked = topSet.AllowDuplicates;
                _menu.Items.Add(miDupl);
            }
            _menu.ShowIt(parent, pt);
        }

        private void EventHandlerTopSetUseAttributesInPOV(object sender, EventArgs e)
        {
            _gridItem.UseAttributeInPOV = !_gridItem.UseAttributeInPOV;
            ApplyGridToDocument();
        }

        /// <summary>
        /// Disabled when the item has no applicable attribute dimensions. When attributes are in
        /// use, the entry is shown checked and member selection is disabled.
        /// </summary>
        private void UpdateStateBasedOnAttribute(ToolStripMenuItemEx mi)
        {
            if (_gridItem.ApplicableAttributeDimensions.Length == 0)
            {
                mi.Enabled = false;
            }
            else
            {
                if (_gridItem.UseAttributeInPOV)
                {
                    mi.Checked = true;
                    _menu.Items[0].Enabled = false;
                }
            }
        }

        /// <summary>
        /// Opens the menu 10 pixels into the clicked button.
        /// </summary>
        private void btn_TopSets_Click(object sender, EventArgs e)
        {
            ShowTopSubdimensionActionItems((Control)sender, new Point(10, 10));
        }


        private void EventHandlerTopSetAdd(object sender, EventArgs e)
        {
            _gridItem.TopSets.AddDefaultEntry(_gridItem);
            ApplyGridToDocument();
        }

        /// <summary>
        /// Removes the selected top set from the model. The list itself is not rebuilt here.
        /// </summary>
        private void EventHandlerTopSetDelete(object sender, EventArgs e)
        {
            if (treeViewDim.SelectedNode != null)
            {
                _gridItem.TopSets.Remove((DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag);
                ApplyGridToDocument();
            }
        }

        /// <summary>
        /// Starting the edit routes through treeView_SetList_BeforeLabelEdit and AfterLabelEdit.
        /// </summary>
        private void EventHandlerTopSetRename(object sender, EventArgs e)
        {
            object obj = ContextMenuEx.GetTag(sender);
            if (obj is TreeNode)
            {
                TreeNode node = (TreeNode)obj;
                node.BeginEdit();
            }
        }

        private void EventHandlerTopSetImport(object sender, EventArgs e)
        {
            object obj = Extension.Processor.CurrentQuery.Import(_gridItem, typeof(DimensionTopSetDefinition));
            Extension.Processor.InsertDimTopSet((DimensionTopSetDefinition)obj, _gridItem, true);
            ApplyGridToDocument();
        }

        /// <summary>
        /// Imported modules are added at the top level of the selected top set, and only when the
        /// import returned something.
        /// </summary>
        private void EventHandlerFilterImport(object sender, EventArgs e)
        {
            object obj = Extension.Processor.CurrentQuery.Import(GridItemData, typeof(SelectionModule));
            if (obj != null && treeViewDim.SelectedNode != null && treeViewDim.SelectedNode.Tag is DimensionTopSetDefinition)
            {
                DimensionTopSetDefinition target = (DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag;
                AddSet(target.FilterDefinitions, (SelectionModule)obj);
                ApplyGridToDocument();
            }
        }

        /// <summary>
        /// Reads the name before exporting, leaving it null if the read throws. When the export
        /// succeeds and the name differs afterwards, the list is rebuilt so the node text matches
        /// the model. A failed export shows the current name in the error message.
        /// </summary>
        private void EventHandlerTopSetExport(object sender, EventArgs e)
        {
            string str = null;
            try
            {
                str = ((DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag).Name;
            }
            catch (Exception)
            {
            }
            if (!Extension.Processor.CurrentQuery.Export(treeViewDim.SelectedNode.Tag, _gridItem))
            {
                CommonUtils.MessageBoxCultured.Show(string.Format(Properties.Resources.STR_ERR_SAVED_IN_REPOSITORY, ((DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag).Name), Properties.Resources.STR_ERR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (!string.IsNullOrEmpty(str) && str != ((DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag).Name)
                {
                    ShowDimensionTopSets();
                }
            }
        }

        /// <summary>
        /// Parses the clipboard text as a top set for this item before inserting it.
        /// </summary>
        private void EventHandlerTopSetPaste(object sender, EventArgs e)
        {
            object obj = Extension.Processor.CurrentQuery.FromPublishedString(BasicModel.GetStringFromClipboard(), _gridItem, typeof(DimensionTopSetDefinition));
            Extension.Processor.InsertDimTopSet((DimensionTopSetDefinition)obj, _gridItem, true);
            ApplyGridToDocument();
        }

        private void EventHandlerTopSetCopy(object sender, EventArgs e)
        {
            BasicModel.CopyTextToClipboard(Extension.Processor.CurrentQuery.ToStringForPublishing(treeViewDim.SelectedNode.Tag, _gridItem));
        }

        private void EventHandlerTopSetCloneMbrsOnly(object sender, EventArgs e)
        {
            if (treeViewDim.SelectedNode != null)
            {
                _gridItem.TopSets.CloneDimensionMembersOnly((DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag, _gridItem);
                ApplyGridToDocument();
            }
        }

        private void EventHandlerTopSetClone(object sender, EventArgs e)
        {
            if (treeViewDim.SelectedNode != null)
            {
                // The document is applied only when Clone reports success.
                if (_gridItem.TopSets.Clone((DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag, _gridItem))
                {
                    ApplyGridToDocument();
                }
            }
        }

        /// <summary>
        /// The clipboard text is parsed as a module and added at the top level of the selected top
        /// set.
        /// </summary>
        private void EventHandlerTopSetPasteFilter(object sender, EventArgs e)
        {
            object obj = Extension.Processor.CurrentQuery.FromPublishedString(BasicModel.GetStringFromClipboard(), _gridItem, typeof(SelectionModule));
            if (obj != null)
            {
                AddSet(SelectedTopSet.FilterDefinitions, (SelectionModule)obj);
            }
        }

        private void EventHandlerTopSetAddFilter(object sender, EventArgs e)
        {
            AddSet(SelectedTopSet.FilterDefinitions, new SelectionModule());
        }

        /// <summary>
        /// Assumes a top set is selected, since the selected node's Tag is cast without a check.
        /// </summary>
        internal DimensionTopSetDefinition SelectedTopSet
        {
            get
            {
                return (DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag;
            }
        }

        /// <summary>
        /// The first three entries set the base members directly from the hierarchy. The last entry
        /// opens an open-ended selection through SelectBaseMembers.
        /// </summary>
        ToolStripMenuItemEx[] BaseMembersMenuItems
        {
            get
            {
                List<ToolStripMenuItemEx> mis = new List<ToolStripMenuItemEx>();
                DimensionTopSetDefinition topSet = (DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag;

                mis.Add(new ToolStripMenuItemEx(Properties.Resources.STR_CHILDREN, null, new EventHandler(EventHandlerTopSetSelectBase_Children)));
                mis.Add(new ToolStripMenuItemEx(Properties.Resources.STR_DESCENDANTS, null, new EventHandler(EventHandlerTopSetSelectBase_Descendants)));
                mis.Add(new ToolStripMenuItemEx(Properties.Resources.STR_LEVEL_0, null, new EventHandler(EventHandlerTopSetSelectBase_Level0)));
                mis.Add(new ToolStripMenuItemEx(Properties.Resources.STR_OTHER, null, new EventHandler(EventHandlerTopSetSelectBase)));
                return mis.ToArray();
            }
        }

        /// <summary>
        /// Redisplays and applies only when the selection reports a change.
        /// </summary>
        private void EventHandlerTopSetSelectBase(object sender, EventArgs e)
        {
            if (Extension.Processor.SelectBaseMembers(treeViewDim.SelectedNode.Tag, _gridItem.Dimension))
            {
                ShowBaseSet();
                ApplyGridToDocument();
            }
        }

        private void EventHandlerTopSetSelectBase_Children(object sender, EventArgs e)
        {
            Extension.Processor.SetBaseMembers_Children(treeViewDim.SelectedNode.Tag, _gridItem.Dimension);
            ShowBaseSet();
            ApplyGridToDocument();
        }

        private void EventHandlerTopSetSelectBase_Descendants(object sender, EventArgs e)
        {
            Extension.Processor.SetBaseMembers_Descendants(treeViewDim.SelectedNode.Tag, _gridItem.Dimension);
            ShowBaseSet();
            ApplyGridToDocument();
        }

        private void EventHandlerTopSetSelectBase_Level0(object sender, EventArgs e)
        {
            Extension.Processor.SetBaseMembers_Level0(treeViewDim.SelectedNode.Tag, _gridItem.Dimension);
            ShowBaseSet();
            ApplyGridToDocument();
        }

        /// <summary>
        /// Hands the top set's Sort object and the dimension to the dialog, and applies only on OK.
        /// </summary>
        private void EventHandlerTopSetSorting(object sender, EventArgs e)
        {
            FormSort f = new FormSort();
            f.SetDescriptor(((DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag).Sort, _gridItem.Dimension);
            if (f.ShowDialog() == DialogResult.OK)
            {
                ApplyGridToDocument();
            }
        }

        /// <summary>
        /// Once invalidated, the next menu offers define sorting instead of the checked sort entry,
        /// because the menu tests Sort.IsValid.
        /// </summary>
        private void EventHandlerTopSetSortingDelete(object sender, EventArgs e)
        {
            ((DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag).Sort.Invalidate();
            ApplyGridToDocument();
        }

        private void EventHandlerAllowDuplicates(object sender, EventArgs e)
        {
            DimensionTopSetDefinition topSet = (DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag;
            topSet.AllowDuplicates = !topSet.AllowDuplicates;
            ApplyGridToDocument();
        }

        #endregion //Subdim Actions

        // Top Sets Table
        string _labelEditOriginalValue;

        /// <summary>
        /// Only top-set nodes can be renamed in the list.
        /// </summary>
        private void treeView_SetList_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if ((e.Node.Tag != null) && e.Node.Tag is DimensionTopSetDefinition)
            {
                if (string.IsNullOrEmpty(_labelEditOriginalValue))
                {
                    _labelEditOriginalValue = e.Node.Text;
                }
            }
            else
            {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// A null label restores the saved text and clears the snapshot. Otherwise the label is
        /// trimmed, and an empty result or one longer than 128 characters reopens the edit.
        /// Example: "  Q1  " is stored as "Q1" through TopSets.SetName, after which the document is
        /// applied.
        /// </summary>
        private void treeView_SetList_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Label == null)
            {
                e.Node.Text = _labelEditOriginalValue;
                _labelEditOriginalValue = string.Empty;
                e.CancelEdit = true;
            }
            else
            {
                string labelText = e.Label.Trim();
                if (string.IsNullOrEmpty(labelText) || (labelText.Length > 128))
                {
                    e.Node.BeginEdit();
                }
                else
                {
                    _labelEditOriginalValue = string.Empty;
                    _gridItem.TopSets.SetName((DimensionTopSetDefinition)e.Node.Tag, labelText, _gridItem.Dimension);
                    ApplyGridToDocument();
                }
            }
        }

        /// <summary>
        /// One entry per statistical descriptor, formatted by BiDiFormatter for right-to-left
        /// cultures. The descriptor index stored in Tag is later cast to
        /// StatisticalSimple.FunctionType, so descriptor order must match that enum's values.
        /// Percent-to-parent, free-form entry and the show-base-members toggle follow.
        /// </summary>
        private ToolStripItem[] CustomMembersMenuItems
        {
            get
            {
                List<ToolStripItem> mis = new List<ToolStripItem>();
                StringBuilder sb = new StringBuilder();
                DimensionTopSetDefinition topSet = (DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag;
                StatisticalSimple.Descr[] descrs = StatisticalSimple.GetDescriptors();
                BiDiFormatter dummy = new BiDiFormatter();
                for (int x = 0; x < descrs.Length; x++)
                {
                    sb.Remove(0, sb.Length);
                    sb.AppendFormat(Properties.Resources.STR_ADD_CUSTDIM_STAT, descrs[x].Caption, ((DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag).Name);
                    ToolStripMenuItemEx mi = new ToolStripMenuItemEx(dummy.Format(sb.ToString(), CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft, null), null, new EventHandler(EventHandlerTopSetAddStatFunc));
                    mi.Tag = x;
                    mis.Add(mi);
                }
                sb.Remove(0, sb.Length);
                sb.AppendFormat(Properties.Resources.STR_ADD_CUSTDIM_PCT2PARENT, _gridItem.Dimension);
                mis.Add(new ToolStripMenuItemEx(sb.ToString(), null, new EventHandler(EventHandlerTopSetAddPct2Parent)));
                mis.Add(new ToolStripMenuItemEx(Properties.Resources.STR_OTHER, null, new EventHandler(EventHandlerTopSetAddCustomMember)));
                mis.Add(new ToolStripSeparator());

                ToolStripMenuItemEx miShowMbrs = new ToolStripMenuItemEx(Properties.Resources.STR_SHOW_MEMBERS_WITH_CUSTOM, null, new EventHandler(EventHandlerShowMembersWhenCustMembersDefined));
                miShowMbrs.Checked = topSet.ShowBaseMembersWithCustomMembers;
                mis.Add(miShowMbrs);
                return mis.ToArray();
            }
        }

        private void EventHandlerShowMembersWhenCustMembersDefined(object sender, EventArgs e)
        {
            DimensionTopSetDefinition topSet = (DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag;
            topSet.ShowBaseMembersWithCustomMembers = !topSet.ShowBaseMembersWithCustomMembers;
            ApplyGridToDocument();
        }

        /// <summary>
        /// Turns the menu item's Tag index back into the function type.
        /// </summary>
        private void EventHandlerTopSetAddStatFunc(object sender, EventArgs e)
        {
            ((DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag).CustMembers.Add(new StatisticalSimple((StatisticalSimple.FunctionType)ContextMenuEx.GetTag(sender)));
            ApplyGridToDocument();
        }

        /// <summary>
        /// Configures a free-form member against the opposite axis. If this item is one of the
        /// grid's columns, the first row's dimension is used, otherwise the first column's. The
        /// member is added only when Configure confirms.
        /// </summary>
        private void EventHandlerTopSetAddCustomMember(object sender, EventArgs e)
        {
            Grid grid = Extension.Processor.CurrentQuery.CurrentGrid;
            UserEntered ce = new UserEntered();
            if (ce.Configure(_gridItem.Dimension, grid.Columns.Contains(GridItemData) ? grid.Rows[0].Dimension : grid.Columns[0].Dimension))
            {
                ((DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag).CustMembers.Add(ce);
                ApplyGridToDocument();
            }
        }

        /// <summary>
        /// Added and applied only when configuration is confirmed.
        /// </summary>
        private void EventHandlerTopSetAddPct2Parent(object sender, EventArgs e)
        {
            DimensionTopSetDefinition dimTopSet = (DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag;
            PctToParent ctp = new PctToParent();
            if (ctp.Configure(_gridItem.Dimension))
            {
                dimTopSet.CustMembers.Add(ctp);
                ApplyGridToDocument();
            }
        }

        /// <summary>
        /// Deletes every root except the two fixed ones, walking backwards so that RemoveAt never
        /// shifts an index still to be visited. It then appends one root per custom member. As
        /// roots, these nodes get the root palette and full-row drawing.
        /// </summary>
        private void InitializeCustomMembers(CustomMembers custMembers)
        {
            for (int x = treeViewSetProperties.Nodes.Count - 1; x >= 0; x--)
            {
                if (treeViewSetProperties.Nodes[x] != treeViewSetProperties.Nodes[NAME_SUBSETS_NODE] &&
                    treeViewSetProperties.Nodes[x] != treeViewSetProperties.Nodes[NAME_BASE_NODE])
                {
                    treeViewSetProperties.Nodes.RemoveAt(x);
                }
            }

            foreach (ICustomMember cm in custMembers)
            {
                TreeNodeCustomMember tnc = new TreeNodeCustomMember(cm.Name,this);
                tnc.Tag = cm;
                treeViewSetProperties.Nodes.Add(tnc);
            }
        }

        /// <summary>
        /// Does nothing unless a top set is selected.
        /// </summary>
        internal void RemoveCustomMember(ICustomMember cm)
        {
            if (treeViewDim.SelectedNode != null)
            {
                if (treeViewDim.SelectedNode.Tag != null && treeViewDim.SelectedNode.Tag is DimensionTopSetDefinition)
                {
                    DimensionTopSetDefinition topSet = (DimensionTopSetDefinition)treeViewDim.SelectedNode.Tag;
                    topSet.CustMembers.Remove(cm);
                    ApplyGridToDocument();
                }
            }
        }

        private void buttonCollapse_Click(object sender, EventArgs e)
        {
            ExpandCollapse(true);
        }

        /// <summary>
        /// Index 0 means collapsed, so this toggles between 0 and 1. Unlike ExpandCollapse, this
        /// state is not written to the current query. The host recomputes heights afterwards.
        /// </summary>
        private void buttonCollapse2_Click(object sender, EventArgs e)
        {
            buttonCollapse2.ImageIndex = (buttonCollapse2.ImageIndex + 1) % 2;
            treeViewSetProperties.Visible = !IsPropCollapsed;
            _ctlMain.ApplyHeight();
        }

        /// <summary>
        /// Index 0 of the shared image list marks the collapsed state for both buttons.
        /// </summary>
        public bool IsCollapsed
        {
            get
            {
                return buttonCollapse.ImageIndex == 0;
            }
        }

        public bool IsPropCollapsed
        {
            get
            {
                return buttonCollapse2.ImageIndex == 0;
            }
        }

        /// <summary>
        /// Same value as _nHeightMin: one row plus 3 pixels.
        /// </summary>
        public int MinTreeHeightRegularMode
        {
            get
            {
                return treeViewDim.ItemHeight + 3;
            }
        }

        /// <summary>
        /// When toggling, it flips the button, stores the state on the current query and applies
        /// the matching height. Otherwise it recomputes both heights and restores the button from
        /// the query. Example: three top sets at ItemHeight 18 give a maximum of 18 * 4 + 3 = 75
        /// and a minimum of 21. The host then relays out. Any exception is swallowed.
        /// </summary>
        private void ExpandCollapse(bool fToggle)
        {
            try
            {
                if (fToggle)
                {
                    buttonCollapse.ImageIndex = (buttonCollapse.ImageIndex + 1) % 2;
                    Extension.Processor.CurrentQuery.UICollapsedDimension = IsCollapsed;
                    treeViewDim.Height = Extension.Processor.CurrentQuery.UICollapsedDimension ? _nHeightMin : _nHeightMax;
                }
                else
                {
                    int nVisNodes = Math.Max(treeViewDim.Nodes.Count, 1) + 1;
                    _nHeightMax = treeViewDim.ItemHeight * nVisNodes + 3;
                    _nHeightMin = treeViewDim.ItemHeight + 3;
                    buttonCollapse.ImageIndex = Extension.Processor.CurrentQuery.UICollapsedDimension ? 0 : 1;
                }
                _ctlMain.ApplyHeight();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Bottom minus Height equals the list's Top. The value is cached only when non-zero, so a
        /// Top of 0 is recomputed on every read. If the read throws, Top is returned without
        /// caching.
        /// </summary>
        private int DeltaHeight
        {
            get
            {
                if (_nDeltaHeight == 0)
                {
                    try { _nDeltaHeight = treeViewDim.Bottom - treeViewDim.Height; }
                    catch (Exception) { return treeViewDim.Top; }
                }
                return _nDeltaHeight;
            }
        }

        /// <summary>
        /// Shared by both collapse buttons, which show a border only while hovered.
        /// </summary>
        private void buttonCollapse_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).FlatAppearance.BorderSize = 1;
        }

        private void buttonCollapse_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).FlatAppearance.BorderSize = 0;
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_Main;
        private System.Windows.Forms.TreeView treeViewSetProperties;
        private System.Windows.Forms.Label label_Header;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TreeView treeViewDim;
        private System.Windows.Forms.Label label_HeaderFilters;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button buttonCollapse;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panelHeader1;
        private System.Windows.Forms.Panel panelHeader2;
        private System.Windows.Forms.Button buttonCollapse2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. The flow panel stacks header one, the top-set list, header two and the
        /// properties tree in that order. The two fixed root nodes of the properties tree come from
        /// resources, and the image list supplies the two collapse images used by the ImageIndex
        /// tests.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.PictureBox pictureBox1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlDimProperties));
            this.flowLayoutPanel_Main = new System.Windows.Forms.FlowLayoutPanel();
            this.panelHeader1 = new System.Windows.Forms.Panel();
            this.buttonCollapse = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label_Header = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.treeViewDim = new System.Windows.Forms.TreeView();
            this.panelHeader2 = new System.Windows.Forms.Panel();
            this.label_HeaderFilters = new System.Windows.Forms.Label();
            this.treeViewSetProperties = new System.Windows.Forms.TreeView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonCollapse2 = new System.Windows.Forms.Button();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            this.flowLayoutPanel_Main.SuspendLayout();
            this.panelHeader1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panelHeader2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            // 
            // flowLayoutPanel_Main
            // 
            this.flowLayoutPanel_Main.Controls.Add(this.panelHeader1);
            this.flowLayoutPanel_Main.Controls.Add(this.treeViewDim);
            this.flowLayoutPanel_Main.Controls.Add(this.panelHeader2);
            this.flowLayoutPanel_Main.Controls.Add(this.treeViewSetProperties);
            resources.ApplyResources(this.flowLayoutPanel_Main, "flowLayoutPanel_Main");
            this.flowLayoutPanel_Main.Name = "flowLayoutPanel_Main";
            // 
            // panelHeader1
            // 
            this.panelHeader1.Controls.Add(this.buttonCollapse);
            this.panelHeader1.Controls.Add(this.label_Header);
            this.panelHeader1.Controls.Add(this.pictureBox2);
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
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
            // 
            // label_Header
            // 
            resources.ApplyResources(this.label_Header, "label_Header");
            this.label_Header.Name = "label_Header";
            this.label_Header.UseMnemonic = false;
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // treeViewDim
            // 
            this.treeViewDim.AllowDrop = true;
            this.treeViewDim.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeViewDim.FullRowSelect = true;
            this.treeViewDim.HideSelection = false;
            this.treeViewDim.HotTracking = true;
            this.treeViewDim.ItemHeight = 18;
            this.treeViewDim.LabelEdit = true;
            resources.ApplyResources(this.treeViewDim, "treeViewDim");
            this.treeViewDim.Name = "treeViewDim";
            this.treeViewDim.ShowLines = false;
            this.treeViewDim.ShowNodeToolTips = true;
            this.treeViewDim.ShowPlusMinus = false;
            this.treeViewDim.ShowRootLines = false;
            this.treeViewDim.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_SetList_BeforeLabelEdit);
            this.treeViewDim.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_SetList_AfterLabelEdit);
            this.treeViewDim.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_SetList_AfterSelect);
            // 
            // panelHeader2
            // 
            this.panelHeader2.Controls.Add(this.buttonCollapse2);
            this.panelHeader2.Controls.Add(this.label_HeaderFilters);
            this.panelHeader2.Controls.Add(pictureBox1);
            resources.ApplyResources(this.panelHeader2, "panelHeader2");
            this.panelHeader2.Name = "panelHeader2";
            // 
            // label_HeaderFilters
            // 
            resources.ApplyResources(this.label_HeaderFilters, "label_HeaderFilters");
            this.label_HeaderFilters.Name = "label_HeaderFilters";
            // 
            // treeViewSetProperties
            // 
            this.treeViewSetProperties.AllowDrop = true;
            this.treeViewSetProperties.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.treeViewSetProperties, "treeViewSetProperties");
            this.treeViewSetProperties.HideSelection = false;
            this.treeViewSetProperties.HotTracking = true;
            this.treeViewSetProperties.ItemHeight = 18;
            this.treeViewSetProperties.LabelEdit = true;
            this.treeViewSetProperties.Name = "treeViewSetProperties";
            this.treeViewSetProperties.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeViewSetProperties.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeViewSetProperties.Nodes1")))});
            this.treeViewSetProperties.ShowNodeToolTips = true;
            this.treeViewSetProperties.ShowRootLines = false;
            this.treeViewSetProperties.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_Sets_BeforeLabelEdit);
            this.treeViewSetProperties.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_Sets_AfterLabelEdit);
            this.treeViewSetProperties.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Sets_AfterExpandCollapse);
            this.treeViewSetProperties.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Sets_AfterExpandCollapse);
            // 
            // buttonCollapse2
            // 
            resources.ApplyResources(this.buttonCollapse2, "buttonCollapse2");
            this.buttonCollapse2.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.buttonCollapse2.FlatAppearance.BorderSize = 0;
            this.buttonCollapse2.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Window;
            this.buttonCollapse2.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.buttonCollapse2.ImageList = this.imageList1;
            this.buttonCollapse2.Name = "buttonCollapse2";
            this.buttonCollapse2.UseVisualStyleBackColor = true;
            this.buttonCollapse2.Click += new System.EventHandler(this.buttonCollapse2_Click);
            this.buttonCollapse2.MouseEnter += new System.EventHandler(this.buttonCollapse_MouseEnter);
            this.buttonCollapse2.MouseLeave += new System.EventHandler(this.buttonCollapse_MouseLeave);
            // 
            // UserControlDimProperties
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel_Main);
            this.DoubleBuffered = true;
            this.Name = "UserControlDimProperties";
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            this.flowLayoutPanel_Main.ResumeLayout(false);
            this.panelHeader1.ResumeLayout(false);
            this.panelHeader1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panelHeader2.ResumeLayout(false);
            this.panelHeader2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
