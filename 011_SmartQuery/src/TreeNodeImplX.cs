/*
 * Tree nodes for a dimension properties control that build right-click menus for subdimensions,
 * set links, filter modules and custom members. Each node keeps its model object in Tag, and each
 * DisplayDropdown checks that object's type before building a ContextMenuEx; if no type matches,
 * no menu appears. Menu handlers then call back into the owning control held in _parent, which
 * changes the set or member and usually reapplies the grid to the document. The handlers cast Tag
 * without checking, so they depend on the menu having been built for that Tag type.
 */
using System;
using CommonUtils;
using SetOperations;
using System.Drawing;
using System.Windows.Forms;
using SmartQuery.Properties;

namespace SmartQuery
{
    /// <summary>
    /// Sends the dropdown request to the parent control's top-subdimension action list, passing
    /// this node's TreeView and the click point. The interface is implemented explicitly, so the
    /// method is reachable only through ISupportForDropDown.
    /// </summary>
    public class TreeNodeSubDimension : TreeNodeSimple, ISupportForDropDown
    {
        public TreeNodeSubDimension(string text, UserControlDimProperties parent)
            : base(text, parent)
        { }
        #region ISupportForDropDown Members

        void ISupportForDropDown.DisplayDropdown(object data, Point pt)
        {
            _parent.ShowTopSubdimensionActionItems(TreeView, pt);
        }

        #endregion
    }
    /// <summary>
    /// Shared base for filter-related nodes that supplies Delete, Add and Rename items and their
    /// overridable handlers. Its own DisplayDropdown does nothing, so a node of exactly this type
    /// shows no menu.
    /// </summary>
    public class TreeNodeFilterBase : TreeNodeSimple, ISupportForDropDown
    {
        public TreeNodeFilterBase(string text, UserControlDimProperties parent)
            : base(text, parent)
        { }
        /// <summary>
        /// Each read returns a new item bound to Delete, so every menu gets its own instance. The
        /// shortcut key is set but not shown in the item text.
        /// </summary>
        public ToolStripMenuItemEx MenuItemDelete
        {
            get 
            {
                return new ToolStripMenuItemEx(Resources.STR_DELETE, null, Delete) { ShortcutKeys = Keys.Delete, ShowShortcutKeys = false };
            }
        }
        public ToolStripMenuItemEx MenuItemAdd
        {
            get
            {
                return new ToolStripMenuItemEx(Resources.STR_ADD_FILTER, null, Add) { ShortcutKeys = Keys.N | Keys.Control, ShowShortcutKeys = false };
            }
        }
        public ToolStripMenuItemEx MenuItemRename
        {
            get
            {
                return new ToolStripMenuItemEx(Resources.STR_RENAME, null, Rename) { ShortcutKeys = Keys.Enter | Keys.Control, ShowShortcutKeys = false };
            }
        }

        #region ISupportForDropDown Members

        public virtual void DisplayDropdown(object data, Point pt)
        {
            
        }
        protected virtual void Delete(object sender, System.EventArgs args)
        {
            _parent .RemoveSet(true);
        }
        /// <summary>
        /// Add always appends a freshly constructed SelectionModule, whatever this node's Tag
        /// holds.
        /// </summary>
        protected virtual void Add(object sender, System.EventArgs args)
        {
            _parent.AddSet(new SelectionModule());
        }
        protected virtual void Rename(object sender, System.EventArgs args)
        {
            // Starts in-place label editing of this node; the TreeView's LabelEdit must be enabled
            // or WinForms throws.
            BeginEdit();
        }


        #endregion
    }
    /// <summary>
    /// Node for a SetLink whose menu switches the link's set operation, deletes it or adds a new
    /// filter.
    /// </summary>
    public class TreeNodeFilterLink : TreeNodeFilterBase
    {
        public TreeNodeFilterLink(string text, UserControlDimProperties parent)
            : base(text, parent)
        { }

        #region ISupportForDropDown Members

        public override void DisplayDropdown(Object data, Point pt)
        {
            if (Tag is SetLink)
            {
                SetLink set = (SetLink)this.Tag;
                _menu = new ContextMenuEx();
                // The item label depends on the current operation: Union shows Exclude, any other
                // operation shows Include. The menu order is toggle, delete, separator, add.
                _menu.Items.Add(new ToolStripMenuItemEx(set.Operation == SetOperation.Union ? Resources.STR_EXCLUDE : Resources.STR_INCLUDE, null, SelectItem) { ShortcutKeys = Keys.X | Keys.Control, ShowShortcutKeys = false });
                _menu.Items.Add(MenuItemDelete);
                _menu.Items.Add("-");
                _menu.Items.Add(MenuItemAdd);

                _menu.ShowIt(TreeView, pt);
            }
        }

        /// <summary>
        /// Union becomes Complement; any other operation, Complement or Intersection, becomes
        /// Intersection. For example, a Complement link clicked once turns into Intersection. The
        /// grid is then reapplied so the document reflects the change.
        /// </summary>
        void SelectItem(object sender, System.EventArgs args)
        {
            SetLink set = (SetLink)this.Tag;

            if (set.Operation == SetOperation.Union)
            {
                set.Operation = SetOperation.Complement;
            }
            else
            {
                set.Operation = SetOperation.Intersection;
            }
            _parent.ApplyGridToDocument();
        }

        #endregion
    }
    /// <summary>
    /// Node for a SelectionModule filter whose menu shows the module's top/bottom, data and
    /// string-search settings, with copy, paste, rename, delete and repository actions.
    /// </summary>
    public class TreeNodeFilter : TreeNodeFilterLink
    {
        /// <summary>
        /// One bold font shared by every highlighted item in every filter menu, created lazily by
        /// SetDefaultItem.
        /// </summary>
        static private Font _fontBoldMenu;

        public TreeNodeFilter(string text, UserControlDimProperties parent)
            : base(text, parent)
        { }
        #region ISupportForDropDown Members

        public override void DisplayDropdown(Object data, Point pt)
        {
            if (this.Tag is SetOperations.SelectionModule)
            {
                var filterModule = (SetOperations.SelectionModule)this.Tag;
                _menu = new ContextMenuEx();
                // The label is the TopBottom setting's own text, so the menu shows the current
                // configuration instead of a fixed caption.
                var topBottomMenuItem = new ToolStripMenuItemEx(filterModule.TopBottom.ToString(), null, ModifyTopBottom)
                {
                    ShortcutKeys = Keys.T | Keys.Control,
                    ShowShortcutKeys = false
                };

                // Valid parts of the filter are drawn bold and checked so the active settings
                // stand out in the menu.
                if (filterModule.TopBottom.IsValid)
                {
                    SetDefaultItem(topBottomMenuItem);
                }

                _menu.Items.Add(topBottomMenuItem);

                // Inserts the value and member data-filter items between the top/bottom item and
                // the string-search item.
                AddDataFilterMenus(filterModule.DataFilter.Condition);

                var stringSearchMenu = new ToolStripMenuItemEx(filterModule.StringSearch.ToString(), null, ModifyStringMatch)
                {
                    ShortcutKeys = Keys.F | Keys.Control,
                    ShowShortcutKeys = false
                };
                if (filterModule.StringSearch.IsValid)
                {
                    SetDefaultItem(stringSearchMenu);
                }

                _menu.Items.Add(stringSearchMenu);

                _menu.Items.Add("-");
                _menu.Items.Add(MenuItemAdd);
                _menu.Items.Add("-");

                _menu.Items.Add(MenuItemCopy);
                _menu.Items.Add(MenuItemPaste);

                _menu.Items.Add(MenuItemRename);
                _menu.Items.Add(MenuItemDelete);

                // Export and import are grouped under a Repository submenu.
                _menu.Items.Add(new ToolStripMenuItemEx(Resources.STR_REPOSITORY, null, new ToolStripMenuItemEx[] { MenuItemExport, MenuItemImport }));

                _menu.ShowIt(TreeView, pt);
            }
        }
        /// <summary>
        /// The bold font is derived from the first item's font and then reused as it is, so later
        /// items get that font even if their own base font differs.
        /// </summary>
        static private void SetDefaultItem(ToolStripMenuItemEx item)
        {
            if (_fontBoldMenu == null)
            {
                _fontBoldMenu = new Font(item.Font, FontStyle.Bold);
            }
            item.Font = _fontBoldMenu;
            item.Checked = true;

        }
        /// <summary>
        /// A valid condition fills exactly one of the two labels. MEMBERS fills the member item and
        /// any other value type fills the value item; the other label keeps its empty-state
        /// resource text. For example, a valid members condition gives a bold, checked member item
        /// showing its UI string and a plain value item showing STR_DATAFILTER_VALUE_EMPTY.
        /// </summary>
        void AddDataFilterMenus(Selection selection)
        {
            string valueMenu = Resources.STR_DATAFILTER_VALUE_EMPTY;
            string mbrMenu = Resources.STR_DATAFILTER_MBR_EMPTY;

            if (selection.IsValid)
            {
                if (selection.ValueType == FilterValueType.MEMBERS)
                {
                    // The UI string is built from the name of the parent's selected top set and
                    // the grid item's dimension.
                    mbrMenu = selection.GetUIString(this._parent.SelectedTopSet.Name, _parent.GridItemData.Dimension);
                }
                else
                {
                    valueMenu = selection.GetUIString(this._parent.SelectedTopSet.Name, _parent.GridItemData.Dimension);
                }
            }

            ToolStripMenuItemEx valueFilter = new ToolStripMenuItemEx(valueMenu, null, new EventHandler(ModifyDataFilter_V))
            {
                ShortcutKeys = Keys.D | Keys.Control,
                ShowShortcutKeys = false
            };

            // Only the item that holds the valid condition is highlighted.
            if (selection.IsValid && selection.ValueType != FilterValueType.MEMBERS)
            {
                SetDefaultItem(valueFilter);
            }

            _menu.Items.Add(valueFilter);

            ToolStripMenuItemEx mbrFilter = new ToolStripMenuItemEx(mbrMenu, null, new EventHandler(ModifyDataFilter_M))
            {
                ShortcutKeys = Keys.E | Keys.Control,
                ShowShortcutKeys = false
            };
            if (selection.IsValid && selection.ValueType == FilterValueType.MEMBERS)
            {
                SetDefaultItem(mbrFilter);
            }

            _menu.Items.Add(mbrFilter);
        }
        void ModifyTopBottom(Object sender, System.EventArgs args)
        {
            _parent.ShowTopBottomConfig((SetOperations.SelectionModule)this.Tag);
        }
        /// <summary>
        /// Passes true to open the data-filter editor in value mode.
        /// </summary>
        void ModifyDataFilter_V(Object sender, System.EventArgs args)
        {
            _parent.ShowDataFilterConfig((SetOperations.SelectionModule)this.Tag, true);
        }
        /// <summary>
        /// Passes false to open the data-filter editor in member mode.
        /// </summary>
        void ModifyDataFilter_M(Object sender, System.EventArgs args)
        {
            _parent.ShowDataFilterConfig((SetOperations.SelectionModule)this.Tag, false);
        }
        void ModifyStringMatch(Object sender, System.EventArgs args)
        {
            _parent.ShowStringSearchConfig((SetOperations.SelectionModule)this.Tag);
        }
        /// <summary>
        /// Turns Tag and the grid item into the current query's published text form and places that
        /// text on the clipboard.
        /// </summary>
        void Copy(Object sender, System.EventArgs args)
        {
            BasicModel.CopyTextToClipboard(SmartQuery.Extension.Processor.CurrentQuery.ToStringForPublishing(this.Tag, this._parent.GridItemData));
        }
        /// <summary>
        /// Pasting needs a parent node, because the replacement is keyed by the parent node's Tag.
        /// The clipboard text is parsed back as a SelectionModule, and a null result leaves the
        /// tree unchanged.
        /// </summary>
        void Paste(object sender, System.EventArgs args)
        {
            if (Parent != null)
            {
                SelectionModule sel = (SelectionModule)SmartQuery.Extension.Processor.CurrentQuery.FromPublishedString(BasicModel.GetStringFromClipboard(), this._parent.GridItemData, typeof(SelectionModule));
                if (sel != null)
                {
                    _parent.ReplaceCurrentlySelectedSet(this.Parent.Tag, sel);
                }
            }
        }
        public ToolStripMenuItemEx MenuItemCopy
        {
            get
            {
                return new ToolStripMenuItemEx(Resources.STR_COPY_FILTER, null, Copy) { ShortcutKeys = Keys.C | Keys.Control };
            }
        }
        public ToolStripMenuItemEx MenuItemPaste
        {
            get
            {
                // The Paste item is enabled only if the clipboard holds a SelectionModule. This is
                // checked when the property is read, which is when the menu is built.
                return new ToolStripMenuItemEx(Resources.STR_PASTE_FILTER, null, Paste) { ShortcutKeys = Keys.V | Keys.Control, Enabled = BasicModel.IsObjectPresentOnClipboard(typeof(SelectionModule)) };
            }
        }
        /// <summary>
        /// If the export fails, an error naming the module is shown. If it succeeds, the node text
        /// is set again from the module's Name. The failure branch casts Tag without the type check
        /// that the success branch performs.
        /// </summary>
        void Export(Object sender, System.EventArgs args)
        {

            if (!SmartQuery.Extension.Processor.CurrentQuery.Export(this.Tag, this._parent.GridItemData))
            {
                MessageBoxCultured.Show(string.Format(Resources.STR_ERR_SAVED_IN_REPOSITORY, ((SetOperations.SelectionModule)this.Tag).Name), Resources.STR_ERR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (this.Tag is SetOperations.SelectionModule)
                {
                    this.Text = ((SetOperations.SelectionModule)this.Tag).Name;
                }
            }
        }
        void Import(Object sender, System.EventArgs args)
        {
            if (this.Parent != null)
            {
                var sel = (SelectionModule)SmartQuery.Extension.Processor.CurrentQuery.Import(this._parent.GridItemData, typeof(SelectionModule));
                if (sel != null)
                {
                    _parent.ReplaceCurrentlySelectedSet(this.Parent.Tag, sel);
                }
            }
        }

        public ToolStripMenuItemEx MenuItemExport
        {
            get
            {
                // The format placeholder is filled with an empty string, so no filter name appears
                // in the label.
                return new ToolStripMenuItemEx(string.Format(Resources.STR_REPOSITORY_SAVE_FILTER, string.Empty), null, Export) { ShortcutKeys = Keys.E | Keys.Control, ShowShortcutKeys = false };
            }
        }
        public ToolStripMenuItemEx MenuItemImport
        {
            get
            {
                return new ToolStripMenuItemEx(Resources.STR_REPOSITORY_OPEN_FILTER, null, Import) { ShortcutKeys = Keys.I | Keys.Control, ShowShortcutKeys = false };
            }
        }
        #endregion
    }
    /// <summary>
    /// Node for a custom member whose menu depends on the member kind held in Tag.
    /// </summary>
    public class TreeNodeCustomMember : TreeNodeFilterBase
    {
        public TreeNodeCustomMember(string text, UserControlDimProperties parent)
            : base(text, parent)
        { }

        #region ISupportForDropDown Members

        /// <summary>
        /// StatisticalSimple members get only Rename and Delete. PctToParent and UserEntered
        /// members also get Modify, placed first. Any other Tag shows no menu.
        /// </summary>
        public override void DisplayDropdown(Object data, Point pt)
        {
            if (this.Tag is CustomMembersImpl.StatisticalSimple)
            {
                _menu = new ContextMenuEx();
                _menu.Items.Add(MenuItemRename);
                _menu.Items.Add(MenuItemDelete);
                _menu.ShowIt(TreeView, pt);
            }
            else if (this.Tag is CustomMembersImpl.PctToParent || this.Tag is CustomMembersImpl.UserEntered)
            {
                var addItem = new ToolStripMenuItemEx(Resources.STR_MODIFY, null, Modify) { ShortcutKeys = Keys.O | Keys.Control, ShowShortcutKeys = false };
                _menu = new ContextMenuEx();
                _menu.Items.Add(addItem);
                _menu.Items.Add(MenuItemRename);
                _menu.Items.Add(MenuItemDelete);

                _menu.ShowIt(TreeView, pt);
            }
        }
        /// <summary>
        /// Overrides the base Delete so that a custom member node removes its custom member instead
        /// of a set.
        /// </summary>
        protected override void Delete(Object sender, System.EventArgs args)
        {
            _parent.RemoveCustomMember((CustomMembersImpl.ICustomMember)this.Tag);
        }

        internal delegate void PostponedOperation();
        void Modify(Object sender, System.EventArgs args)
        {
            if (this.Tag is CustomMembersImpl.PctToParent)
            {
                CustomMembersImpl.PctToParent pp = (CustomMembersImpl.PctToParent)this.Tag;
                // The value member is saved before Configure so a change can be detected
                // afterward. If Configure returns true and the value member changed, Name is
                // cleared to null. If Configure does not return true, nothing is reapplied.
                string value = pp.ValueMember;
                if (pp.Configure(_parent.GridItemData.Dimension) == true)
                {
                    if (value != pp.ValueMember)
                    {
                        pp.Name = null;
                    }

                    _parent.ApplyGridToDocument();
                }
            }
            else if (this.Tag is CustomMembersImpl.UserEntered)
            {
                Grid grid = SmartQuery.Extension.Processor.CurrentQuery.CurrentGrid;
                // When the grid item sits in the columns, the first row's dimension is used;
                // otherwise the first column's dimension is used. This assumes the opposite axis
                // has at least one entry.
                string list = grid.Columns.Contains(_parent.GridItemData) ? grid.Rows[0].Dimension : grid.Columns[0].Dimension;
                if (((CustomMembersImpl.UserEntered)this.Tag).Configure(_parent.GridItemData.Dimension, list))
                {
                    _parent.ApplyGridToDocument();
                }
            }
        }

        #endregion
    }
}
