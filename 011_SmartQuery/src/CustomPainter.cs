/*
 * Supplies the colour layouts and node painters for SmartQuery's tree views. CustomPainter picks
 * one of three ThemeLayout rows from the Office "Theme" registry value the first time OfficeTheme
 * is read, and caches that choice for the process. The TreeViewPainterWithDropDown subclasses draw
 * nodes for axis, sub-dimension and filter trees; two of them take their colours per item from an
 * INodeRenderingHelper. The axis tree's TreeNodePOV nodes get member names from
 * Extension.Processor, show them in a SimpleDropDown and send the user's pick back to the
 * processor.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartQuery
{
    public class CustomPainter
    {
        /// <summary>
        /// Indexed by _nTheme. Each row holds background, glow, shine, inner border, outer border
        /// and text. Row 2 is the dark layout with white text, and rows 0 and 1 differ only in
        /// background.
        /// </summary>
        private static ThemeLayout[] Themes = new ThemeLayout[]
        {
            new ThemeLayout(Color.FromArgb(0xBF, 0xDB, 0xFF), Color.White, Color.White, Color.White, Color.LightGray, Color.Black),
            new ThemeLayout(Color.DarkGray, Color.White, Color.White, Color.White, Color.LightGray, Color.Black),
            new ThemeLayout(Color.Black, Color.White, Color.White, Color.Gray, Color.LightGray, Color.White)
        };
        /// <summary>
        /// A value of -1 means the theme is not yet resolved. The field is static, so one choice
        /// serves every painter in the process.
        /// </summary>
        private static int _nTheme = -1;
        public static ThemeLayout OfficeTheme
        {
            get
            {
                if (-1 == _nTheme)
                {
                    // The default is set before the lookup, so a failed or unmatched read still
                    // leaves a valid index and later reads never retry the registry.
                    _nTheme = 1;
                    
                    string strRegistryPath = string.Empty;
                    // Only versions 12 and 14 map to a registry path; any other version skips the
                    // lookup and keeps theme index 1.
                    if (Extension.Processor.VersionOfExcel == 12)
                    {
                        strRegistryPath = @"Software\Microsoft\Office\12.0\Common";
                    }
                    else if (Extension.Processor.VersionOfExcel == 14)
                    {
                        strRegistryPath = @"Software\Microsoft\Office\14.0\Common";
                    }
                    if (!String.IsNullOrEmpty(strRegistryPath))
                    {
                        try
                        {
                            using (RegistryKey pKey = Registry.CurrentUser.OpenSubKey(strRegistryPath, false))
                            {
                                // A missing key or value, or a value that is not an integer,
                                // throws here and lands in the catch, which keeps index 1.
                                int val = (int)pKey.GetValue("Theme");
                                // Registry values 1, 2 and 3 map to rows 0, 1 and 2; for example,
                                // Theme = 3 selects the black-background row. Any other value
                                // keeps row 1.
                                switch (val)
                                {
                                    case 1:
                                        _nTheme = 0;
                                        break;
                                    case 2:
                                        _nTheme = 1;
                                        break;
                                    case 3:
                                        _nTheme = 2;
                                        break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Extension.TraceErrorInSmartView("Failed to read Office color theme " + ex.Message);
                        }
                    }

                }

                return Themes[_nTheme];
            }
        }
    }

    class TreeNodePainterAxis : TreeViewPainterWithDropDown
    {
        public TreeNodePainterAxis(TreeView treeview)
            : base(treeview)
        {
        }

        /// <summary>
        /// A tree node for a point-of-view item. Its Tag must hold the GridItem the dropdown edits,
        /// because the selection handler casts it.
        /// </summary>
        public class TreeNodePOV : TreeNode, ISupportForDropDown
        {
            private SimpleDropDown _dropdown;

            public TreeNodePOV(string text)
                : base(text)
            {
                _dropdown = new SimpleDropDown();
                _dropdown.SelectionMade += new EventHandler(_dropdown_SelectionMade);
            }

            /// <summary>
            /// Passes the node's GridItem and the dropdown that raised the event to the processor,
            /// which applies the chosen member.
            /// </summary>
            void _dropdown_SelectionMade(object sender, EventArgs e)
            {
                Extension.Processor.UpdatePovSelection((GridItem)this.Tag, sender);
            }

            #region ISupportForDropDown Members

            /// <summary>
            /// Does nothing unless data is a GridItem. The wait cursor covers the member lookup,
            /// and an empty list shows no dropdown. Any exception is swallowed, and the finally
            /// block restores the default cursor on every path.
            /// </summary>
            public void DisplayDropdown(Object data, Point pt)
            {
                if ((data as GridItem) != null)
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        Object[] members = Extension.Processor.GetPOVMemberNames(data as GridItem);

                        if (members.Length > 0)
                        {
                            _dropdown.Items = members;
                            // The dropdown is placed over the node's full-row bounds and given the
                            // node's current text.
                            _dropdown.Show(TreeView, TreeViewHelper.NodeBoundsFullRow(this), Text);
                        }
                    }
                    catch (Exception) { }
                    finally
                    {
                        Cursor.Current = Cursors.Default;
                    }
                }
            }

            #endregion
        }
    }

    class TreeNodePainterSubDimension : TreeViewPainterWithDropDown
    {


        private static Bitmap _bmpSorting;

        /// <summary>
        /// Draws the sort bitmap in the dropdown indicator's rectangle, but only for a
        /// DimensionTopSetDefinition whose Sort is valid. The bitmap is loaded once into a static
        /// field shared by all instances.
        /// </summary>
        private void DrawSortingIndicator(DrawTreeNodeEventArgs e)
        {
            if (e.Node.Tag != null && e.Node.Tag is SetOperations.DimensionTopSetDefinition &&
                ((SetOperations.DimensionTopSetDefinition)e.Node.Tag).Sort.IsValid)
            {
                DrawingHelper.GetBitmapFromFile(ref _bmpSorting, "SmartQuery.sort.bmp");
                if (_bmpSorting != null)
                    e.Graphics.DrawImage(_bmpSorting, GetDropDownIndicatorRectangle(e.Node));
            }
        }

        private INodeRenderingHelper _helper;

        public TreeNodePainterSubDimension(TreeView tv, INodeRenderingHelper helper)
            : base(tv)
        {
            _helper = helper;
        }

        public override ThemeLayout GetColorTheme(Object item)
        {
            return _helper.GetColorLayout(item);
        }

        protected override void DrawNode(Object sender, DrawTreeNodeEventArgs e)
        {
            base.DrawNode(sender, e);
        }

        protected override string IconImageFileName
        {
            get { return "SmartQuery.actions.bmp"; }
        }
    }

    class TreeNodePainterFilters : TreeViewPainterWithDropDown
    {
        INodeRenderingHelper _helper;

        public TreeNodePainterFilters(TreeView tv, INodeRenderingHelper helper)
            : base(tv)
        {
            _helper = helper;
        }

        public override ThemeLayout GetColorTheme(Object item)
        {
            return _helper.GetColorLayout(item);
        }

        protected override Rectangle NodeBackgroundBounds(TreeNode node)
        {
            if (!_helper.IsFullRowNode(node))
            {
                return node.Bounds;
            }
            return (base.NodeBackgroundBounds(node));
        }

        protected override Rectangle NodeBounds(TreeNode node)
        {
            if (_helper.IsFullRowNode(node))
            {
                return TreeViewHelper.NodeBoundsFullRow(node);
            }
            Rectangle bounds = node.Bounds;
            // Nodes that are not full-row are sized to their text plus two spaces in the tree's
            // font, plus one row height. For example, text measuring 60 px in an 18 px row gives a
            // width of 78.
            bounds.Width = TextRenderer.MeasureText(node.Text + "  ", TVFont).Width + bounds.Height;
            return (bounds);
        }

        protected override void DrawNode(Object sender, DrawTreeNodeEventArgs e)
        {
            DrawTreeViewNode(e, false, this.GetColorTheme(e.Node));
            if (IsDropdownRequired(e.Node))
                DrawDropDownIndicator(e);
        }

        protected override string IconImageFileName
        {
            get { return "SmartQuery.actions.bmp"; }
        }
    }
}
