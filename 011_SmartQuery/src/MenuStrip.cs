/*
 * Builds context menus from ToolStrip items: ContextMenuEx shows them in a themed, focus-aware
 * ContextMenuStrip when RibbonHandler reports it is initialized, and otherwise converts them on
 * each show into a classic ContextMenu tree. ToolStripMenuItemEx keeps its click handler in a
 * public field so the conversion can attach that same handler to the classic MenuItem. GetTag lets
 * one handler read the Tag whichever kind of item raised the click.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SmartQuery
{
    public class ToolStripMenuItemEx : ToolStripMenuItem
    {
        /// <summary>
        /// Kept here because a ToolStripMenuItem does not expose the handlers attached to its Click
        /// event, and GetMenuItem needs them for the classic menu.
        /// </summary>
        public System.EventHandler ClickHandler;

        public ToolStripMenuItemEx(string text, System.Drawing.Image image, EventHandler onClick)
            : base(text, image, onClick)
        {
            ClickHandler += onClick;
        }

        public ToolStripMenuItemEx(string text, System.Drawing.Image image, params ToolStripItem[] dropDownItems)
            :base(text, image, dropDownItems)
        {
            // Only the child items get the theme colors; the item itself keeps its default colors.
            foreach (ToolStripItem ti in dropDownItems)
            {
                ti.BackColor =SVUtilities.OfficeThemeUtil.getBackColor();
                ti.ForeColor = SVUtilities.OfficeThemeUtil.getForeColor();
            }
        }
    }

    /// <summary>
    /// Another hack (shame on me!)
    /// CMenu has many troubles with highlighting 
    /// so combined catch all the events do the work and represent CMenu adjusted to Office theme.
    /// </summary>
    public class ContextMenuEx
    {
        public const string SEPARATOR_CHAR = "-";
        ContextMenuFocused _contextMenuStrip;
        ContextMenu _contextMenu;

        public ContextMenuEx()
        {
            _contextMenuStrip = new ContextMenuFocused();
        }

        public ToolStripItemCollection Items { get { return _contextMenuStrip.Items; } }

        /// <summary>
        /// Without the ribbon a new ContextMenu is built from the current Items on every call, so
        /// changes to Items appear in the next popup.
        /// </summary>
        public void ShowIt(Control control, Point pt)
        {
            if (IsOfficeBetterThan2003)
            {
                _contextMenuStrip.ShowIt(control, pt);
                return;
            }

            _contextMenu = new ContextMenu(GetMenuItems(Items));
            _contextMenu.RightToLeft = CommonUtils.MessageBoxCultured.Right2Left;
            _contextMenu.Show(control, pt);
        }

        #region Utilities

        private static MenuItem[] GetMenuItems(ToolStripItemCollection items)
        {
            MenuItem[] mis = new MenuItem[items.Count];
            for (int i = 0; i < items.Count; i++)
            {
                // Only separators and ToolStripMenuItem instances are accepted here, since any
                // other item type fails the cast; a classic MenuItem whose text is a single dash
                // is shown as a separator.
                if(items[i] is ToolStripSeparator)
                    mis[i] = new MenuItem(SEPARATOR_CHAR);
                else
                    mis[i] = GetMenuItem((ToolStripMenuItem)items[i]);
            }

            return mis;
        }

        private static MenuItem GetMenuItem(ToolStripMenuItem item)
        {
            MenuItem mi = new MenuItem(item.Text);
            mi.Tag = item.Tag;
            mi.Checked = item.Checked;

            // Only ToolStripMenuItemEx items carry a handler, so plain ToolStripMenuItem entries
            // become classic items that do nothing when clicked.
            if (item is ToolStripMenuItemEx)
            {
                ToolStripMenuItemEx tsExt = (ToolStripMenuItemEx)item;
                if(tsExt.ClickHandler!=null)
                    mi.Click += tsExt.ClickHandler;
            }

            if (item.DropDownItems != null && item.DropDownItems.Count > 0)
                mi.MenuItems.AddRange(GetMenuItems(item.DropDownItems));

            return mi;
        }

        /// <summary>
        /// A plain ToolStripMenuItem sender, or any sender other than the two checked types, gives
        /// null.
        /// </summary>
        public static object GetTag(object sender)
        {
            ToolStripMenuItemEx ext = sender as ToolStripMenuItemEx;
            if (ext != null)
                return ext.Tag;

            MenuItem mi= sender as MenuItem;
            if (mi != null)
                return mi.Tag;

            return null;
        }

        public static bool IsOfficeBetterThan2003
        {
            get
            {
                return RibbonHandler.IsInitialized(); // Office 2007 only !
            }
        }

        #endregion Utilities
    }

    public class ContextMenuFocused : ContextMenuStrip
    {
        private Control _ctlParent;
        public ContextMenuFocused()
        {
            SVUtilities.OfficeThemeUtil.ApplyThemeColors(this);
            RightToLeft = CommonUtils.MessageBoxCultured.Right2Left;
        }

        /// <summary>
        /// The control is remembered so focus can return to it; OnClosed dereferences it, so the
        /// menu needs to be opened through this method rather than the base Show.
        /// </summary>
        public void ShowIt(Control control, Point pt)
        {
            _ctlParent = control;
            Show(control,pt);
        }

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);
            Focus(); 
        }

        protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
        {
            base.OnClosed(e);
            // Only a keyboard close hands focus back to the owner control; a close by mouse leaves
            // focus where the click put it.
            if (e.CloseReason == ToolStripDropDownCloseReason.Keyboard)
                _ctlParent.Focus();
        }
    }
}
