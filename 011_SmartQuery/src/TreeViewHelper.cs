/*
 * Owner-draws a WinForms TreeView so each node appears as a themed box reaching nearly across the
 * row, with its text inside. TreeViewHelper hooks DrawNode, MouseDown, SizeChanged and
 * Invalidated: painting goes through DrawTreeViewNode, which takes the box from NodeBounds and
 * colors from GetColorTheme, and clicks inside that box select the node. Because the box is wider
 * than the node's own bounds, two flags schedule one extra full invalidation after scrollbar or
 * outside changes. TreeViewPainterWithDropDown adds a square indicator to nodes implementing
 * ISupportForDropDown and opens their dropdown by mouse or keyboard.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;

namespace SmartQuery
{
    #region -------------------<<TreeViewHelper>>----------------

    class TreeViewHelper : DrawingHelper
    {
        private delegate void PostponedOperation();

        protected TreeView _tv;
        /// <summary>
        /// _fRedrawRequired asks the next node paint to post a full invalidation, _fBusy marks that
        /// posted invalidation so it does not request another, and _fScrollbarVisible caches the
        /// last seen vertical scrollbar state.
        /// </summary>
        private bool _fBusy, _fRedrawRequired, _fScrollbarVisible;

        public TreeViewHelper(TreeView treeview)
        {
            _tv = treeview;
            InitSimpleRepainiting();

            // OwnerDrawText leaves lines, expand glyphs and images to the control and routes only
            // the node text area through DrawNode.
            _tv.DrawMode = TreeViewDrawMode.OwnerDrawText;
            _tv.DrawNode += new DrawTreeNodeEventHandler(DrawNode);
            _tv.MouseDown += new MouseEventHandler(MouseDown);
        }

        #region Simple repainting during highlighting and scrolling

        /// <summary>
        /// This routine remove flickering which causes by TreeView's control 
        /// </summary>
        private void InitSimpleRepainiting()
        {
            _fBusy = _fScrollbarVisible = _fRedrawRequired = false;

            _tv.SizeChanged += new EventHandler(TV_SizeChanged);
            _tv.Invalidated += new InvalidateEventHandler(TV_Invalidated);
        }

        /// <summary>
        /// An Invalidated event raised by the posted invalidation only clears _fBusy; any other one
        /// flags a redraw. For example, CheckInvalidate sets _fBusy and posts Invalidate, the
        /// resulting event clears _fBusy, and the next paint finds _fRedrawRequired false, so the
        /// cycle stops.
        /// </summary>
        private void TV_Invalidated(object sender, InvalidateEventArgs e)
        {
            if (!_fBusy)
                _fRedrawRequired = true;
            else
                _fBusy = false;
        }

        /// <summary>
        /// Showing or hiding the vertical scrollbar changes the width computed by
        /// NodeBoundsFullRow, so a toggle in either direction flags a redraw.
        /// </summary>
        private void TV_SizeChanged(object sender, EventArgs e)
        {
            if (_fScrollbarVisible != Native.IsVerticalScrollBarVisible(_tv.Handle))
            {
                _fScrollbarVisible = !_fScrollbarVisible;
                _fRedrawRequired = true;
            }
        }

        /// <summary>
        /// Runs from DrawTreeViewNode; BeginInvoke defers the Invalidate until after the current
        /// paint instead of invalidating in the middle of it.
        /// </summary>
        private void CheckInvalidate()
        {
            if (_fRedrawRequired)
            {
                _fRedrawRequired = false;
                _fBusy = true;
                _tv.BeginInvoke(new PostponedOperation(delegate() { _tv.Invalidate(); }));
            }
        }
        #endregion Simple repainting during highlighting and scrolling

        /// <summary>
        /// The base passes false for the force flag and the item's colors from GetColorTheme;
        /// subclasses override this to add decoration.
        /// </summary>
        protected virtual void DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            DrawTreeViewNode(e, false, GetColorTheme(e.Node));
        }

        private void MouseDown(object sender, MouseEventArgs e)
        {
            SelectNodeBasedOnClickOutsideOfDefaultBoundary(e);
        }

        /// <summary>
        /// Can't use NodeMouseClick because it based on actual size of node.
        /// So selection and drop down handling should be done manually
        /// </summary>
        private void SelectNodeBasedOnClickOutsideOfDefaultBoundary(MouseEventArgs e)
        {
            TreeNode clickedNode =_tv.GetNodeAt(e.X, e.Y);
            // GetNodeAt finds the node on the clicked row, and the bounds check keeps clicks
            // outside the drawn box from selecting it; the selection is posted so it happens after
            // the control's own mouse handling.
            if( (clickedNode != null) && NodeBounds(clickedNode).Contains(e.X, e.Y))
                _tv.BeginInvoke(new PostponedOperation(delegate() { _tv.SelectedNode = clickedNode; }));
        }

        private void AdjustTextRectangle(ref Rectangle rc, bool fNormal)
        {
            if (fNormal)
            {
                rc.X += 2;
                rc.Width -= 4;
                rc.Y += 2;
                rc.Height -= 4;
            }
            else
            {
                rc.X += 1;
                rc.Width -= 2;
                rc.Y += 1;
                rc.Height -= 2;
            }
        }

        /// <summary>
        /// Currently not in use because background border and background aren't aligned
        /// However it provides true looks of nodes based on Windows look theme
        /// </summary>
        private void DrawUsingWindowsStyles(DrawTreeNodeEventArgs e)
        {
            Font font = e.Node.NodeFont;
            if (font == null)
                font = _tv.Font;
            float dy = e.Graphics.MeasureString(e.Node.Text, font).Height;

            Rectangle rcSrc = NodeBounds(e.Node);
            if ((e.State & TreeNodeStates.Hot) != 0 && (e.State & TreeNodeStates.Selected) != 0)
            {
                RendererHotSelected.DrawBackground(e.Graphics, rcSrc);
                rcSrc.Offset(2, 1);
                RendererHotSelected.DrawText(e.Graphics, rcSrc,
                                e.Node.Text, false, TextFormatFlags.Default);
            }
            else if ((e.State & TreeNodeStates.Hot) != 0)
            {
                RendererHot.DrawBackground(e.Graphics, rcSrc);
                rcSrc.Offset(2, 1);
                RendererHot.DrawText(e.Graphics, rcSrc,
                        e.Node.Text, false, TextFormatFlags.Default);
            }
            else if ((e.State & TreeNodeStates.Selected) != 0)
            {
                RendererHot.DrawBackground(e.Graphics, rcSrc);
                rcSrc.Offset(2, 2);
                RendererHot.DrawText(e.Graphics, rcSrc, e.Node.Text,
                        false, TextFormatFlags.Default);
            }
            else
            {
                RendererNormal.DrawBackground(e.Graphics, rcSrc);
                rcSrc.Offset(2, 2);
                RendererNormal.DrawText(e.Graphics, rcSrc,
                        e.Node.Text, false, TextFormatFlags.Default);
            }
        }

        #region RenderingStyles

        /// <summary>
        /// These renderers are static and shared by every helper, created lazily only when visual
        /// styles are on and a matching element is defined, otherwise they stay null. The hot and
        /// normal ones fall back to a window caption element when the tree view item element is
        /// missing.
        /// </summary>
        private static VisualStyleRenderer _rendererHot;
        private VisualStyleRenderer RendererHot
        {
            get
            {
                if ((_rendererHot == null) && Application.RenderWithVisualStyles)
                    if (VisualStyleRenderer.IsElementDefined(
                        VisualStyleElement.TreeView.Item.Hot))
                        _rendererHot = new VisualStyleRenderer(
                            VisualStyleElement.TreeView.Item.Hot);
                    else if (VisualStyleRenderer.IsElementDefined(
                        VisualStyleElement.Window.SmallCaption.Active))
                        _rendererHot = new VisualStyleRenderer(VisualStyleElement.Window.SmallCaption.Active);
                return _rendererHot;
            }
        }

        private static VisualStyleRenderer _rendererNormal;
        private VisualStyleRenderer RendererNormal
        {
            get
            {
                if (_rendererNormal == null &&
                    Application.RenderWithVisualStyles)
                    if (VisualStyleRenderer.IsElementDefined(
                     VisualStyleElement.TreeView.Item.Normal))
                        _rendererNormal = new VisualStyleRenderer(
                         VisualStyleElement.TreeView.Item.Normal);
                    else if (VisualStyleRenderer.IsElementDefined(
                        VisualStyleElement.Window.SmallCaption.Inactive))
                        _rendererNormal = new VisualStyleRenderer(VisualStyleElement.Window.SmallCaption.Inactive);
                return _rendererNormal;
            }
        }

        private static VisualStyleRenderer _rendererHotSelected;
        private VisualStyleRenderer RendererHotSelected
        {
            get
            {
                if ((_rendererHotSelected == null) &&
                    Application.RenderWithVisualStyles &&
                    VisualStyleRenderer.IsElementDefined(
                    VisualStyleElement.ExplorerBar.NormalGroupBackground.Normal))
                    _rendererHotSelected = new VisualStyleRenderer(
                    VisualStyleElement.ExplorerBar.NormalGroupBackground.Normal);
                return _rendererHotSelected;
            }
        }
        #endregion RenderingStyles

        /// <summary>
        /// Cached in a static field, so the first helper to read it fixes the size for every tree
        /// view using these classes; if constructing the named font throws, that tree's own font is
        /// used instead.
        /// </summary>
        private static Font _font;
        public Font TVFont
        {
            get
            {
                if (_font == null)
                {
                    try
                    {
                        _font = new Font("Arial Unicode MS", _tv.Font.Size, FontStyle.Regular);
                    }
                    catch (Exception)
                    {
                        _font = _tv.Font;
                    }
                }
                return _font;
            }
        }

        /// <summary>
        /// The base returns the same colors for every item; DrawTreeViewNode reads the outer
        /// border, background, shine, inner border and text colors from the result.
        /// </summary>
        public virtual ThemeLayout GetColorTheme(object item)
        {
            return new ThemeLayout( Color.LightGray, Color.White, Color.White, Color.White, Color.LightGray, Color.Black);
        }

        /// <summary>
        /// The box keeps the node's X and Y and is widened toward the right edge. For a
        /// 200-pixel-wide tree, a node at X 20, no horizontal scrollbar and a 17-pixel vertical
        /// scrollbar: 200 − 2 = 198, minus 2 × 20 = 158, minus 17 = 141, so the box spans X 20 to
        /// 161.
        /// </summary>
        public static Rectangle NodeBoundsFullRow(TreeNode node)
        {
            Rectangle rc = node.Bounds;
            rc.Width = node.TreeView.Width - 2;

            bool bHScroll = false;
            try {bHScroll = Native.IsHorisontalScrollBarVisible(node.TreeView.Handle);}
            catch(Exception){}
 
            if (!bHScroll)
            { // with H-scrollbar no need adjust width
                // Taking the indent off twice makes the box end short of the right side by about
                // the indent.
                if (node.Bounds.X > 0)
                    rc.Width -= node.Bounds.X * 2; 
            }

            // If the query throws, the vertical scrollbar counts as visible and its width is
            // subtracted, while a failed horizontal query counts as no scrollbar.
            bool bVScroll = true;
            try {bVScroll = Native.IsVerticalScrollBarVisible(node.TreeView.Handle);}
            catch(Exception){}
            if (bVScroll) // compensate width of scrollbar
                rc.Width -= SystemInformation.VerticalScrollBarWidth;

            return rc;
        }

        protected virtual Rectangle NodeBounds(TreeNode node)
        {
            return NodeBoundsFullRow(node);
        }

        protected virtual Rectangle NodeBackgroundBounds(TreeNode node)
        {
            return new Rectangle(0, node.Bounds.Y, node.TreeView.Width, node.Bounds.Height);
        }

        private Brush _brushBackground;
        /// <summary>
        /// Created from BackColor at first use and kept, so a later BackColor change does not reach
        /// it.
        /// </summary>
        protected Brush BrushBackGround
        {
            get
            {
                if (_brushBackground == null)
                    _brushBackground = new SolidBrush(_tv.BackColor);
                return _brushBackground;
            }
        }

        protected void DrawTreeViewNode(DrawTreeNodeEventArgs e, bool fForceOfficeTheme, ThemeLayout colorLayout)
        {
            // In high-contrast mode themed drawing is skipped for system colors, and no pending
            // redraw is checked.
            if (SystemInformation.HighContrast)
            {
                DrawTreeViewNodeDefault(e);
                return;
            }

            CheckInvalidate();
            // The whole row width is cleared first, erasing earlier drawing on this row, including
            // a wider box from a previous hot or selected state.
            e.Graphics.FillRectangle(BrushBackGround, NodeBackgroundBounds(e.Node));

            bool fSelected = (e.State & TreeNodeStates.Selected) != 0;
            bool fHot = (e.State & TreeNodeStates.Hot) != 0;

            Rectangle rc = NodeBounds(e.Node);
            DrawBackground(e.Graphics, rc, fSelected, fHot, true, colorLayout.OuterBorder,
                colorLayout.Background, colorLayout.Shine, colorLayout.InnerBorder);
            // The text is shifted 2 pixels right and 1 up inside the box, vertically centered and
            // cut with an ellipsis when it does not fit.
            rc.Offset(2, -1);
            TextRenderer.DrawText(e.Graphics, e.Node.Text, TVFont, rc, colorLayout.Text, TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis);
        }

        protected void DrawTreeViewNodeDefault(DrawTreeNodeEventArgs e)
        {
            e.Graphics.FillRectangle(BrushBackGround, NodeBackgroundBounds(e.Node));

            Rectangle rc = NodeBounds(e.Node);

            bool fSelected = (e.State & TreeNodeStates.Selected) != 0;

            // Hot text uses HotTrack, other text WindowText, and selection overrides both with
            // HighlightText to contrast with the Highlight fill.
            Color crBorder = (e.State & TreeNodeStates.Hot) != 0 ? SystemColors.HotTrack : SystemColors.WindowText;
            if (fSelected)
                crBorder = SystemColors.HighlightText;

            e.Graphics.FillRectangle(new SolidBrush(fSelected ? SystemColors.Highlight : SystemColors.Window), rc);

            TextRenderer.DrawText(e.Graphics, e.Node.Text, TVFont, rc, crBorder, TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis);
        }
    }
    #endregion -------------------<<TreeViewHelper>>----------------

    /// <summary>
    /// The dropdown opens by Return or Space on the selected node, a right click anywhere on the
    /// node, or a left click inside the indicator square.
    /// </summary>
    class TreeViewPainterWithDropDown : TreeViewHelper
    {
        private Bitmap _bmpDown;

        public TreeViewPainterWithDropDown(TreeView treeview)
            : base(treeview)
        {
            _tv.KeyUp += new KeyEventHandler(TreeView_KeyUp);
            _tv.NodeMouseClick += new TreeNodeMouseClickEventHandler(TreeView_NodeMouseClick);
        }

        /// <summary>
        /// Callers check IsDropdownRequired first, since the cast fails for nodes not implementing
        /// ISupportForDropDown; the node's Tag is passed and the popup is anchored at the square's
        /// bottom-left corner.
        /// </summary>
        protected virtual void ShowDropDown(TreeNode node)
        {
            Rectangle rc = GetDropDownIndicatorRectangle(node);
            ((ISupportForDropDown)(object)node).DisplayDropdown(node.Tag, new Point(rc.Left, rc.Bottom));
        }

        private void TreeView_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                case Keys.Space:
                    if (_tv.SelectedNode != null)
                        if (IsDropdownRequired(_tv.SelectedNode))
                            ShowDropDown(_tv.SelectedNode);
                    break;
            }
        }

        private void TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (IsDropdownRequired(e.Node))
                if (MouseButtons.Right == e.Button || (MouseButtons.Left == e.Button &&
                                       GetDropDownIndicatorRectangle(e.Node).Contains(e.Location)))
                    ShowDropDown(e.Node);
        }

        /// <summary>
        /// Drawing, clicks and keys all consult this, so an override changes all three together.
        /// </summary>
        protected virtual bool IsDropdownRequired(object item)
        {
            return item is ISupportForDropDown;
        }

        protected override void DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            base.DrawNode(sender, e);
            if (IsDropdownRequired(e.Node))
                DrawDropDownIndicator(e);
        }

        protected Rectangle DrawDropDownIndicator(DrawTreeNodeEventArgs e)
        {
            // The field is passed by reference so GetBitmapFromFile can fill it; when it stays
            // null, the square is still returned but nothing is drawn.
            GetBitmapFromFile(ref _bmpDown, IconImageFileName);
            Rectangle rc = GetDropDownIndicatorRectangle(e.Node);
            if (_bmpDown != null)
            {
                DrawIcon(_bmpDown, e, rc, _tv.BackColor);
            }
            return rc;
        }

        /// <summary>
        /// The highlight is drawn only for a hot or selected node: the square is cleared with the
        /// tree's back color and given a box with fixed border colors, then the bitmap is stretched
        /// to fill it.
        /// </summary>
        protected static void DrawIcon(Bitmap bmp, DrawTreeNodeEventArgs e, Rectangle rc, Color backColor)
        {
            // Draw background
            if ((e.State & TreeNodeStates.Hot) != 0 || (e.State & TreeNodeStates.Selected) != 0)
            {
                e.Graphics.FillRectangle(new SolidBrush(backColor), rc);
                DrawBackground(e.Graphics, rc, false, true, true, 
                    Color.FromArgb(0xBF, 0xDB, 0xFF), Color.White, Color.White, Color.FromArgb(0xBF, 0xDB, 0xFF));
            }
            e.Graphics.DrawImage(bmp, rc);
        }

        protected virtual string IconImageFileName { get { return "SmartQuery.down.bmp"; } }
        
        /// <summary>
        /// Returns a square as tall as the node box, flush with its right edge. With the box at X
        /// 20, width 141 and height 16: X becomes 20 + 141 − 16 = 145 and width 16, so the square
        /// spans 145 to 161.
        /// </summary>
        public Rectangle GetDropDownIndicatorRectangle(TreeNode node)
        {
            Rectangle rc = NodeBounds(node);
            rc.X += rc.Width - rc.Height;
            rc.Width = rc.Height;

            return rc;
        }
    }
}
