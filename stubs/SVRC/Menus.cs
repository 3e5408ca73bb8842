// Stand-in for the add-in core's Office menus: the core's main popup in the worksheet menu bar and
// in the cell context menu of the stand-in Excel application, and the menu items the extensions
// insert into them (InsertMenu).
namespace Oracle.SmartView.Interop.SVRC
{
    using System;
    using System.Linq;
    using Microsoft.Office.Core;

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
