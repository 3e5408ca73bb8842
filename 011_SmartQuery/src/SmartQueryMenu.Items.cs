/*
 * Builds the SmartQuery popup under the add-in's main menu and fills its alias-table submenu from
 * the current query's connection. AddMenuItems adds the fixed buttons once, and that includes the
 * alias popup and its "none" button. RefreshAliasTable needs both of them and returns early
 * without the popup. It rebuilds only the per-table buttons. The fields _menuItems_Aliases and
 * _saAliasTables are shared between calls, so the index held in a button's Tag always points to
 * the same table in _saAliasTables.
 */
using Microsoft.Office.Core;

namespace SmartQuery
{
    internal partial class SmartQueryMenu
    {
        /// <summary>
        /// Builds the SmartQuery popup in the add-in's main menu with one button per command and
        /// the alias table submenu.
        /// </summary>
        protected void AddMenuItems()
        {
            CommandBarPopup mainMenu = (CommandBarPopup)_svOffice.GetMainSmartViewMenu();
            // Without the main menu nothing is added, and a later RefreshAliasTable then finds no
            // alias popup and does nothing.
            if (mainMenu == null)
                return;
            CommandBarPopup menu = (CommandBarPopup)AddMenuItem(mainMenu, Properties.Resources.STR_COMPOSITE_FILTER_MENU, _tag_SmartQueryMenu_UniqueID);
            AddMenuItem(menu, Properties.Resources.STR_SHOW_PANEL, _tag_DesignerPanel_UniqueID, MsoControlType.msoControlButton, ShowDesignerPanel_Click);
            AddMenuItem(menu, Properties.Resources.STR_ADHOC, _tag_Adhoc_UniqueID, MsoControlType.msoControlButton, Adhoc_Click);
            AddMenuItem(menu, Properties.Resources.STR_COPY, _tag_Copy_UniqueID, MsoControlType.msoControlButton, CopyQuery_Click);
            AddMenuItem(menu, Properties.Resources.STR_PASTE, _tag_Paste_UniqueID, MsoControlType.msoControlButton, PasteQuery_Click);
            AddMenuItem(menu, Properties.Resources.STR_SAVE, _tag_Save_UniqueID, MsoControlType.msoControlButton, Save_Click);
            AddMenuItem(menu, Properties.Resources.STR_OPEN, _tag_Open_UniqueID, MsoControlType.msoControlButton, Open_Click);
            AddMenuItem(menu, Properties.Resources.STR_REFRESH, _tag_Refresh_UniqueID, MsoControlType.msoControlButton, Refresh_Click);
            AddMenuItem(menu, Properties.Resources.STR_REFRESH_AUTO, _tag_AutoRefresh_UniqueID, MsoControlType.msoControlButton, AutoRefresh_Click);
            AddMenuItem(menu, Properties.Resources.STR_INDENT, _tag_Indentation_UniqueID, MsoControlType.msoControlButton, Indentation_Click);
            AddMenuItem(menu, Properties.Resources.STR_SHOW_UNIQ_NAMES, _tag_ShowDistinctMemberNames_UniqueID, MsoControlType.msoControlButton, ShowDistinctMemberNames_Click);
            AddMenuItem(menu, Properties.Resources.STR_SUPPRESS_ROWS_NO_DATA, _tag_SuppressRowsData_UniqueID, MsoControlType.msoControlButton, SuppressRowsNoData_Click);
            // The "none" button is added here, so it comes before the per-table buttons that
            // RefreshAliasTable adds below it.
            CommandBarPopup aliases = (CommandBarPopup)AddMenuItem(menu, Properties.Resources.STR_ALIAS_TABLE, _tag_ChangeAliasMenu_UniqueID);
            AddMenuItem(aliases, Properties.Resources.STR_NO_ALIAS, _tag_NoneMenu_UniqueID, MsoControlType.msoControlButton, None_Click);
        }

        /// <summary>
        /// Adds one button per alias table of the current query's connection to the alias submenu;
        /// a button's Tag is its index in _saAliasTables, and the table in use is shown pressed.
        /// </summary>
        public void RefreshAliasTable()
        {
            Query query = Extension.Processor == null ? null : Extension.Processor.CurrentQuery;
            CommandBarPopup aliases = GetMenuItemByTag(_tag_ChangeAliasMenu_UniqueID) as CommandBarPopup;
            // This returns before anything is cleared, so the buttons from an earlier refresh stay
            // in place when there is no current query.
            if (query == null || aliases == null)
                return;
            // The old buttons and the list are cleared together, so each new button's index starts
            // again at zero and lines up with the list.
            RemoveMenuItems(_menuItems_Aliases);
            _saAliasTables.Clear();
            foreach (string table in DataProviderEss.GetAliasTables(query.Conn))
            {
                CommandBarButton button = (CommandBarButton)aliases.Controls.Add(MsoControlType.msoControlButton);
                button.Caption = table;
                // Count is read before the table is added, so the tag equals the table's position.
                // For example, tables A and B get tags "0" and "1", and _saAliasTables[1] is "B".
                button.Tag = _saAliasTables.Count.ToString();
                // This is an exact, case-sensitive string match, so at most the button whose
                // caption equals the stored AliasTable is shown pressed.
                button.State = table == query.AliasTable ? MsoButtonState.msoButtonDown : MsoButtonState.msoButtonUp;
                button.Click += SelectAlias_Click;
                _saAliasTables.Add(table);
                _menuItems_Aliases.Add(button);
            }
            CommandBarButton none = GetMenuItemByTag(_tag_NoneMenu_UniqueID) as CommandBarButton;
            // An alias table that is null or empty counts as "none", just as Query.SelectMembers
            // then passes "none" to the member selector.
            if (none != null)
                none.State = string.IsNullOrEmpty(query.AliasTable) ? MsoButtonState.msoButtonDown : MsoButtonState.msoButtonUp;
        }
    }
}
