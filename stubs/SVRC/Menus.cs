// Stand-in for the add-in core's Office menus: the core's main popup in the worksheet menu bar and
// in the cell context menu of the stand-in Excel application, the menu items the extensions
// insert into them (InsertMenu), a click on an item of the cell menu, and a click on a button the
// extensions add to the core's ad hoc and form ribbon groups (ContextUI).
namespace Oracle.SmartView.Interop.SVRC
{
    using System;
    using System.Linq;
    using Microsoft.Office.Core;

    public static partial class StandInCore
    {
        /// <summary>
        /// A click on a button of the core's ad hoc or form ribbon group: it goes to the ribbon handler of the
        /// extension whose ContextUI lists the id. False when no extension lists it.
        /// </summary>
        public static bool ClickContextRibbonItem(string id)
        {
            var extension = Extensions.OfType<ISVConnExtension2>().FirstOrDefault(e => e.RibbonHandler != null
                && (e.ContextUI ?? new object[0]).OfType<ContextRibbonItem>().Any(i => i.ID == id));
            if (extension == null)
                return false;
            extension.RibbonHandler.OnClick(id, true);
            return true;
        }

        /// <summary>
        /// A right-click on the range (it becomes the selection), then a click on the cell menu's item with the
        /// caption: the core lets the extensions add their items (CreateContextMenus) and the item raises its Click.
        /// </summary>
        public static void ClickCellMenuItem(Microsoft.Office.Interop.Excel.Range range, string caption)
        {
            range.Select();
            Raise<_ISVConnOfficeEvents7>(s => s.CreateContextMenus());
            var bars = (CommandBars)((dynamic)OfficeApplication).CommandBars;
            var item = bars["Cell"].Controls.OfType<CommandBarControlClass>().FirstOrDefault(c => c.Caption == caption);
            if (item == null)
                throw new ArgumentException("no cell menu item " + caption);
            item.Execute();
        }
    }

    public partial class SVConnOfficeClass
    {
        private const string MenuCaption = "Add-in";

        /// <summary>The core's popup in the named command bar of the Office application (added on first use); null without command bars.</summary>
        private static CommandBarPopup MainMenu(string bar)
        {
            CommandBars bars;
            try { bars = (CommandBars)((dynamic)StandInCore.OfficeApplication).CommandBars; }
            catch (Exception e) { StandInCore.Trace("menu: " + e.Message, TraceLevel.TRACE_ERROR); return null; }
            var controls = bars[bar].Controls;
            var menu = controls.OfType<CommandBarPopup>().FirstOrDefault(c => c.Caption == MenuCaption);
            if (menu == null)
            {
                menu = (CommandBarPopup)controls.Add(MsoControlType.msoControlPopup);
                menu.Caption = MenuCaption;
                menu.Tag = MenuCaption;
            }
            return menu;
        }

        public object GetMainSmartViewMenu() { return MainMenu("Worksheet Menu Bar"); }
        public object GetMainSmartViewContextMenu() { return MainMenu("Cell"); }

        /// <summary>
        /// Adds a menu item (a button, else a popup) with the menu's caption and tag under the parent:
        /// a popup, else the item of the main menu tagged as the parent menu, else the main menu.
        /// </summary>
        public object InsertMenu(object parentMenu, SmartViewOfficeMenu menu, CONTROL_TYPE type)
        {
            var parent = parentMenu as CommandBarPopup;
            var main = (CommandBarPopup)GetMainSmartViewMenu();
            if (parent == null && parentMenu is SmartViewOfficeMenu && main != null)
                parent = Find(main, ((SmartViewOfficeMenu)parentMenu).Tag);
            parent = parent ?? main;
            if (parent == null)
                return null;
            var item = parent.Controls.Add(type == CONTROL_TYPE.SVOMCTRL_BUTTON ? MsoControlType.msoControlButton : MsoControlType.msoControlPopup);
            item.Caption = menu.Caption;
            item.Tag = menu.Tag;
            return item;
        }

        private static CommandBarPopup Find(CommandBarPopup menu, string tag)
        {
            if (tag == null || menu.Tag == tag)
                return menu;
            return menu.Controls.OfType<CommandBarPopup>().Select(p => Find(p, tag)).FirstOrDefault(p => p != null);
        }
    }
}
