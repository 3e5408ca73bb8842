/*
 * Builds and maintains the SmartQuery submenu inside the Smart View main Office menu, keeping each
 * button's enabled and checked state in line with the current query. Every created control is
 * tracked in _menuItems and found again through its Tag string. Alias-table buttons are kept in a
 * separate list, so they can be removed and rebuilt without touching the rest. UpdateState is the
 * entry point: reading IsInitialized builds the menu on first use and makes it visible, then each
 * item is enabled and checked from the processor's current query. Click handlers change query
 * settings, save the model and, for display options, trigger a refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace SmartQuery
{
    internal partial class SmartQueryMenu
    {
        /// <summary>
        /// Backing field for Instance. The constructor is public, so other instances can still be
        /// created alongside this one.
        /// </summary>
        private static SmartQueryMenu _self;
        /// <summary>
        /// Smart View COM object used to find the main Smart View menu and to insert SVRC menu
        /// items.
        /// </summary>
        private Oracle.SmartView.Interop.SVRC.SVConnOffice _svOffice;
        /// <summary>
        /// Every control created through either AddMenuItem overload; GetMenuItemByTag searches
        /// only this list.
        /// </summary>
        private List<Microsoft.Office.Core.CommandBarControl> _menuItems;
        /// <summary>
        /// Alias buttons, deleted and cleared as a group by ClearAliasTable.
        /// </summary>
        private List<Microsoft.Office.Core.CommandBarControl> _menuItems_Aliases;
        /// <summary>
        /// Alias table names. SelectAlias_Click indexes this collection with the integer parsed
        /// from the clicked button's Tag, so its order must match those tags.
        /// </summary>
        private StringCollection _saAliasTables;

        /// <summary>
        /// Tag strings identify each control. Lookups compare them by string equality and return
        /// the first match, so each must be distinct within the menu.
        /// </summary>
        private const string _tag_Adhoc_UniqueID = "34078C45-F408-4E7B-91DB-C267E658B8AC";
        private const string _tag_DesignerPanel_UniqueID = "67A56E0D-D512-4806-9522-B414F9487C9C";
        private const string _tag_Copy_UniqueID = "BE474A3E-0F05-4490-9A95-7AEBFE6D73FD";
        private const string _tag_Paste_UniqueID = "2544D5A3-B77C-4A66-AE3F-2874FC15DB54";
        private const string _tag_Save_UniqueID = "CA5354B3-B5CA-4BFB-9FD6-9091DB979039";
        private const string _tag_Open_UniqueID = "6136ECED-C3E9-4573-AB7B-BD88A632B58C";
        private const string _tag_Refresh_UniqueID = "90E4D505-32E3-484A-B435-FFA0338821FA";
        private const string _tag_AutoRefresh_UniqueID = "C8E5EB8E-1BC8-4EB1-BEFC-0DC27621E2C6";
        private const string _tag_Indentation_UniqueID = "E60457F2-425F-4084-B54A-CE80531404E3";
        private const string _tag_ShowDistinctMemberNames_UniqueID = "D47CC023-CBF0-49C2-9549-80CBC6233BE2";
        private const string _tag_SuppressRowsData_UniqueID = "A1AF925E-9F38-4282-84B8-1A1F577031FA";
        private const string _tag_SmartQueryMenu_UniqueID = "858F3323-B162-4456-90C5-E2B9C8E0CD2B";
        private const string _tag_ChangeAliasMenu_UniqueID = "90E4D505-32E3-484A-B435-FFA033882111";
        private const string _tag_NoneMenu_UniqueID = "90E4D505-32E3-484A-B435-FFA033882112";
        private const string _tag_MoreMenu_UniqueID = "90E4D505-32E3-484A-B435-FFA033882113";

        /// <summary>
        /// Gets the SmartQueryMenu singleton.
        /// </summary>
        public static SmartQueryMenu Instance
        {
            get
            {
                if (_self == null)
                {
                    // Created on first read and reused for every later read.
                    _self = new SmartQueryMenu();
                }
                return _self;
            }
        }

        /// <summary>
        /// Constructor, initializes class members including a new Smart View plugin object.
        /// </summary>
        public SmartQueryMenu()
        {
            try
            {
                // If creating the Smart View object throws, the collections below are not created
                // either, and the exception is swallowed.
                _svOffice = new Oracle.SmartView.Interop.SVRC.SVConnOfficeClass();
                _saAliasTables = new StringCollection();
                _menuItems = new List<Microsoft.Office.Core.CommandBarControl>();
                _menuItems_Aliases = new List<Microsoft.Office.Core.CommandBarControl>();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hides SmartQuery primary Smart View extension menu.
        /// </summary>
        public void Hide()
        {
            try
            {
                // Alias buttons are removed before the menu is hidden, so the next UpdateState
                // rebuilds them from the current query.
                ClearAliasTable();
                Visible = false;
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Updates Smart View extension menu items state according to configuration.
        /// </summary>
        public void UpdateState()
        {
            // Reading IsInitialized builds the menu if needed and also shows it, so this check has
            // side effects.
            if (!IsInitialized)
                return;

            try
            {
                // Most buttons are enabled only when a current query exists. The designer panel
                // depends on the Smart View object, Paste depends on a Query being on the
                // clipboard, and Open and Refresh are always enabled.
                bool hasQuery = Extension.Processor.CurrentQuery != null;
                bool hasSmartviewOffice = Extension.Processor.SmartViewOffice != null;
                SetMenuItemEnabled(hasQuery, _tag_Adhoc_UniqueID);
                SetMenuItemEnabled(hasSmartviewOffice, _tag_DesignerPanel_UniqueID);
                SetMenuItemEnabled(hasQuery, _tag_Copy_UniqueID);
                SetMenuItemEnabled(BasicModel.IsObjectPresentOnClipboard(typeof(Query)), _tag_Paste_UniqueID);
                SetMenuItemEnabled(hasQuery, _tag_Save_UniqueID);
                SetMenuItemEnabled(true, _tag_Open_UniqueID);
                SetMenuItemEnabled(true, _tag_Refresh_UniqueID);            
                SetMenuItemEnabled(hasQuery, _tag_AutoRefresh_UniqueID);
                SetMenuItemEnabled(hasQuery, _tag_Indentation_UniqueID);
                SetMenuItemEnabled(hasQuery, _tag_ShowDistinctMemberNames_UniqueID);
                SetMenuItemEnabled(hasQuery, _tag_SuppressRowsData_UniqueID);
                SetMenuItemEnabled(hasQuery, _tag_ChangeAliasMenu_UniqueID);
                SetMenuItemEnabled(hasQuery, _tag_NoneMenu_UniqueID);
                SetMenuItemEnabled(hasQuery, _tag_MoreMenu_UniqueID);

                if (hasQuery)
                {
                    // Auto refresh shows as pressed when the query is not in manual refresh mode,
                    // the inverse of the stored flag.
                    SetMenuItemChecked(!Extension.Processor.CurrentQuery.ManualRefresh, _tag_AutoRefresh_UniqueID);
                    SetMenuItemChecked(Extension.Processor.CurrentQuery.Indentation, _tag_Indentation_UniqueID);
                    SetMenuItemChecked(Extension.Processor.CurrentQuery.MemberUniqueNames, _tag_ShowDistinctMemberNames_UniqueID);
                    SetMenuItemChecked(Extension.Processor.CurrentQuery.SuppressRowsWithNoData, _tag_SuppressRowsData_UniqueID);

                    // The alias submenu is cleared and rebuilt on every update that has a query.
                    CreateAliasTable();
                }
            }
            catch (Exception)
            {
            }
        }

        public bool IsInitialized
        {
            get
            {
                // An empty item list means the menu has not been built yet, so it is built here. A
                // non-empty list afterwards counts as initialised.
                if (_menuItems.Count == 0)
                {
                    AddMenuItems();
                }
                // The SmartQuery menu is made visible on every read, whether or not building
                // produced any items.
                this.Visible = true;
                return _menuItems.Count != 0? true: false;
            }
        }

        /// <summary>
        /// Clears all the aliases belonging to alias submenu.
        /// </summary>
        protected void ClearAliasTable()
        {
            // Deletes the alias controls and empties the names together, keeping the two
            // collections in step.
            RemoveMenuItems(_menuItems_Aliases);
            _saAliasTables.Clear();
        }

        /// <summary>
        /// Clears and refreshes the alias tables in the alias submenu.
        /// </summary>
        protected void CreateAliasTable()
        {
            ClearAliasTable();
            RefreshAliasTable();
        }

        /// <summary>
        /// Checks Smart View extension menu item.
        /// </summary>
        /// <param name="check">Indicates if menu item is checked (true) or not (false)</param>
        /// <param name="tagID">Menu item Tag value</param>
        protected void SetMenuItemChecked(bool check, string tagID)
        {
            Microsoft.Office.Core.CommandBarControl item = GetMenuItemByTag(tagID);
            // Only plain buttons carry a pressed state. Popups, other control types and unknown
            // tags are left unchanged. Pressed (msoButtonDown) stands for checked.
            if (item != null && item.Type == Microsoft.Office.Core.MsoControlType.msoControlButton)
            {
                ((Microsoft.Office.Core.CommandBarButton)item).State = check ? Microsoft.Office.Core.MsoButtonState.msoButtonDown : Microsoft.Office.Core.MsoButtonState.msoButtonUp;
            }
        }

        /// <summary>
        /// Disables or enables Smart View extension menu items.
        /// </summary>
        /// <param name="enable">Indicates if menu item is enabled (true) or not (false)</param>
        /// <param name="tagID">Menu item Tag value</param>
        protected void SetMenuItemEnabled(bool enable, string tagID)
        {
            Microsoft.Office.Core.CommandBarControl item = GetMenuItemByTag(tagID);
            // An unknown tag is ignored, so a control that was never created simply has no state
            // to change.
            if (item != null)
            {
                item.Enabled = enable;
            }
        }

        /// <summary>
        /// Manages main SmartQuery menu item visibility for Smart View extension main menu.
        /// </summary>
        private bool Visible
        {
            set
            {
                // Office command bar collections are 1-based, hence the loop from 1 to Count
                // inclusive. Every control carrying the SmartQuery tag is changed, not just the
                // first.
                Microsoft.Office.Core.CommandBarPopup menu = (Microsoft.Office.Core.CommandBarPopup)_svOffice.GetMainSmartViewMenu();
                for (int i = 1, size = menu.Controls.Count; i <= size; ++i)
                {
                    if (menu.Controls[i].Tag == _tag_SmartQueryMenu_UniqueID)
                    {
                        menu.Controls[i].Visible = value;
                    }
                }
            }
        }

        /// <summary>
        /// Adds Smart View extension menu item using SVRC methodology.
        /// </summary>
        /// <param name="parentMenu">Parent Smart View extension menu</param>
        /// <param name="caption">Menu item caption</param>
        /// <param name="tagID">Unique ID for menu item</param>
        /// <param name="eventHandler">Click handler for menu button</param>
        /// <returns>A menu item to be exposed to the object model</returns>
        protected Microsoft.Office.Core.CommandBarControl AddMenuItem(Oracle.SmartView.Interop.SVRC.SmartViewOfficeMenu parentMenu, string caption, string tagID, Microsoft.Office.Core._CommandBarButtonEvents_ClickEventHandler eventHandler)
        {
            // The SVRC descriptor carries the caption and tag. Smart View creates the actual
            // button, which is then tracked and found by tag like a native one.
            Oracle.SmartView.Interop.SVRC.SmartViewOfficeMenu menu = new Oracle.SmartView.Interop.SVRC.SmartViewOfficeMenu();
            menu.Caption = caption;
            menu.Tag = tagID;

            Microsoft.Office.Core.CommandBarButton result = (Microsoft.Office.Core.CommandBarButton)_svOffice.InsertMenu(parentMenu, menu, Oracle.SmartView.Interop.SVRC.CONTROL_TYPE.SVOMCTRL_BUTTON);
            ((Microsoft.Office.Core._CommandBarButtonEvents_Event)result).Click += eventHandler;
            _menuItems.Add(result);
            // Returns the item just appended, which is the same control as result.
            return _menuItems[_menuItems.Count - 1];
        }

        /// <summary>
        /// Adds Smart View extension menu item using native Office methodology.
        /// </summary>
        /// <param name="parentMenu">Parent Smart View extension menu</param>
        /// <param name="caption">Menu item caption</param>
        /// <param name="tagID">Unique ID for menu item</param>
        /// <param name="controlType">Control type enumeration value</param>
        /// <param name="eventHandler">Click handler for menu button</param>
        /// <returns>A menu item to be exposed to the object model</returns>
        protected Microsoft.Office.Core.CommandBarControl AddMenuItem(Microsoft.Office.Core.CommandBarPopup parentMenu, string caption, 
            string tagID, Microsoft.Office.Core.MsoControlType controlType = Microsoft.Office.Core.MsoControlType.msoControlPopup, 
            Microsoft.Office.Core._CommandBarButtonEvents_ClickEventHandler eventHandler = null)
        {
            // The control type defaults to a popup, which can hold child items. The click handler
            // is attached only when the control really is a button, so a handler passed with any
            // other type is ignored.
            Microsoft.Office.Core.CommandBarControl item = parentMenu.Controls.Add(controlType);
            item.Caption = caption;
            item.Tag = tagID;
            if (eventHandler != null && item.Type == Microsoft.Office.Core.MsoControlType.msoControlButton)
            {
                ((Microsoft.Office.Core.CommandBarButton)item).Click += eventHandler;
            }
            _menuItems.Add(item);
            return _menuItems[_menuItems.Count - 1];
        }

        /// <summary>
        /// Removes all submenus iteratively.
        /// </summary>
        /// <param name="menuItems">Set of menu items defined by the user</param>
        protected void RemoveMenuItems(List<Microsoft.Office.Core.CommandBarControl> menuItems)
        {
            // Deleting from the end and swallowing each failure means every remaining control is
            // still attempted. The list is emptied afterwards even if some deletes failed.
            for (int i = menuItems.Count - 1; i >= 0; --i)
            {
                try
                {
                    menuItems[i].Delete();
                }
                catch (Exception)
                {
                }
            }
            menuItems.Clear();
        }

        /// <summary>
        /// Retrieves application wide menu item searching by tag which is the item unique identifier.
        /// </summary>
        /// <param name="tagID">Unique ID for menu item</param>
        /// <returns>A menu item to be exposed to the object model or null</returns>
        protected Microsoft.Office.Core.CommandBarControl GetMenuItemByTag(string tagID)
        {
            // Linear search returning the first tracked control whose Tag matches. Controls not
            // recorded in _menuItems are never found.
            for (int i = 0, size = _menuItems.Count; i < size; ++i)
            {
                if (_menuItems[i].Tag == tagID)
                {
                    return _menuItems[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Retrieves primary SmartQuery menu item searching by tag which is the item unique identifier.
        /// </summary>
        /// <returns>Primary SmartQuery menu item or null</returns>
        protected Microsoft.Office.Core.CommandBarPopup GetSmartQueryMenu()
        {
            // Same 1-based scan as the Visible setter, returning the first SmartQuery-tagged
            // control, or null when there is none.
            Microsoft.Office.Core.CommandBarPopup menu = (Microsoft.Office.Core.CommandBarPopup)_svOffice.GetMainSmartViewMenu();
            for (int i = 1, size = menu.Controls.Count; i <= size; ++i)
            {
                if (menu.Controls[i].Tag == _tag_SmartQueryMenu_UniqueID)
                {
                    return (Microsoft.Office.Core.CommandBarPopup)menu.Controls[i];
                }
            }
            return null;
        }

        protected void Adhoc_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            // UpdateState enables this button only when CurrentQuery is set.
            Extension.Processor.StartAdhocOnNewSheet(Extension.Processor.CurrentQuery);
        }

        protected void ShowDesignerPanel_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            Extension.Processor.SmartViewOffice.ShowPanelEx(true, Extension.MainPanelDescriptor);
        }

        protected void CopyQuery_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            // Paste is re-evaluated immediately after the copy rather than at the next
            // UpdateState.
            Extension.Processor.CurrentQuery.CopyToClipboard();
            Microsoft.Office.Core.CommandBarControl item = GetMenuItemByTag(_tag_Paste_UniqueID);
            if (item != null)
            {
                item.Enabled = BasicModel.IsObjectPresentOnClipboard(typeof(Query));
            }
        }

        protected void PasteQuery_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            Query.PasteFromClipboard();
        }

        protected void Save_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            Extension.Processor.CurrentQuery.Export();
        }

        protected void Open_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            Query.Import();
        }

        protected void Refresh_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            Extension.Processor.TriggerRefreshOperation(false, true);
        }

        protected void AutoRefresh_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            // The new state is the opposite of the current one. Pressing an up button makes it
            // down, which turns automatic refresh on by setting ManualRefresh to false. The model
            // is saved before the button changes, and no refresh is triggered here.
            Microsoft.Office.Core.MsoButtonState newState = (Ctrl.State == Microsoft.Office.Core.MsoButtonState.msoButtonUp) ? Microsoft.Office.Core.MsoButtonState.msoButtonDown : Microsoft.Office.Core.MsoButtonState.msoButtonUp;
            Extension.Processor.CurrentQuery.ManualRefresh = !(newState == Microsoft.Office.Core.MsoButtonState.msoButtonDown);
            Extension.Processor.Model.Save();
            Ctrl.State = newState;
        }

        protected void None_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            // An empty name selects no alias table. Then every alias button is released and only
            // None is left pressed, giving radio-button behaviour across the submenu.
            Extension.Processor.SetAliasTable(string.Empty);
            for (int i = 0, size = _menuItems_Aliases.Count; i < size; ++i)
            {
                ((Microsoft.Office.Core.CommandBarButton)_menuItems_Aliases[i]).State = Microsoft.Office.Core.MsoButtonState.msoButtonUp;
            }
            Ctrl.State = Microsoft.Office.Core.MsoButtonState.msoButtonDown;
        }

        protected void SelectAlias_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            // The button's Tag is a decimal index into _saAliasTables, so Tag "2" selects the
            // third name. The None button is then released.
            Extension.Processor.SetAliasTable(_saAliasTables[int.Parse(Ctrl.Tag)]);
            ((Microsoft.Office.Core.CommandBarButton)GetMenuItemByTag(_tag_NoneMenu_UniqueID)).State = Microsoft.Office.Core.MsoButtonState.msoButtonUp;
            for (int i = 0, size = _menuItems_Aliases.Count; i < size; ++i)
            {
                ((Microsoft.Office.Core.CommandBarButton)_menuItems_Aliases[i]).State = Microsoft.Office.Core.MsoButtonState.msoButtonUp;
            }
            // Pressed last, after all alias buttons are released, so it ends up the only pressed
            // alias.
            Ctrl.State = Microsoft.Office.Core.MsoButtonState.msoButtonDown;
        }

        protected void Indentation_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            Microsoft.Office.Core.MsoButtonState newState = (Ctrl.State == Microsoft.Office.Core.MsoButtonState.msoButtonUp) ? Microsoft.Office.Core.MsoButtonState.msoButtonDown : Microsoft.Office.Core.MsoButtonState.msoButtonUp;
            // Same toggle as auto refresh, but the stored flag matches the pressed state directly.
            // After saving, the sheet is refreshed so the change shows.
            Extension.Processor.CurrentQuery.Indentation = (newState == Microsoft.Office.Core.MsoButtonState.msoButtonDown);
            Extension.Processor.Model.Save();
            Extension.Processor.TriggerRefreshOperation(false, true);
            Ctrl.State = newState;
        }

        protected void ShowDistinctMemberNames_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            Microsoft.Office.Core.MsoButtonState newState = (Ctrl.State == Microsoft.Office.Core.MsoButtonState.msoButtonUp) ? Microsoft.Office.Core.MsoButtonState.msoButtonDown : Microsoft.Office.Core.MsoButtonState.msoButtonUp;
            // The stored flag follows the pressed state, then it is saved and refreshed as for
            // indentation.
            Extension.Processor.CurrentQuery.MemberUniqueNames = (newState == Microsoft.Office.Core.MsoButtonState.msoButtonDown);
            Extension.Processor.Model.Save();
            Extension.Processor.TriggerRefreshOperation(false, true);
            Ctrl.State = newState;
        }

        protected void SuppressRowsNoData_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            Microsoft.Office.Core.MsoButtonState newState = (Ctrl.State == Microsoft.Office.Core.MsoButtonState.msoButtonUp) ? Microsoft.Office.Core.MsoButtonState.msoButtonDown : Microsoft.Office.Core.MsoButtonState.msoButtonUp;
            // Same toggle, save and refresh sequence as indentation, applied to suppression of
            // empty rows.
            Extension.Processor.CurrentQuery.SuppressRowsWithNoData = (newState == Microsoft.Office.Core.MsoButtonState.msoButtonDown);
            Extension.Processor.Model.Save();
            Extension.Processor.TriggerRefreshOperation(false, true);
            Ctrl.State = newState;
        }
    }
}
