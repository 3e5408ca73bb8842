/*
 * Keeps a single, lazily created instance that holds a connection object to the host office
 * add-in. Show and Hide add or remove menu items only while _fUsingMenu is set, which the
 * constructor does. A click on the menu button asks that connection to show the panel described by
 * Extension.MainPanelDescriptor.
 */
using System;

using Microsoft.Office.Core;
using Oracle.SmartView.Interop.SVRC;

namespace SmartQuery
{
    class MainOfficeMenu
    {
        private bool _fUsingMenu;
        private SVConnOffice _svOffice;
        private static MainOfficeMenu _thisInstance;
        private CommandBarButton _menuItemShow;

        public
         static
        MainOfficeMenu
        Instance
        {
            // The instance is created on first access and reused on every later access.
            get
            {
                if (_thisInstance == null)
                {
                    _thisInstance = new MainOfficeMenu();
                }
                return _thisInstance;
            }
        }       

        public
        MainOfficeMenu()
        {
            _fUsingMenu = true;
            // If creating the COM connection object throws, the exception is swallowed and
            // _svOffice stays null.
            try
            {
                _svOffice = new SVConnOfficeClass();
            }
            catch (Exception) { }

        }

        public
        void
        Show()
        {
            if (_fUsingMenu)
            {
                AddMenuItems();
            }
        }

        public
        void
        Hide()
        {
            if (_fUsingMenu)
            {
                RemoveMenuItems();
            }
        }

        private
        void
        AddMenuItems()
        {
        }


        private
        void
        RemoveMenuItems()
        {
            if (_menuItemShow != null)
            {
                // Deletes the button's parent control, not only the button, so the whole container
                // it sits in is removed.
                _menuItemShow.Parent.Delete();
            }
        }


        void
        menuItem_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            _svOffice.ShowPanelEx(true, Extension.MainPanelDescriptor);
        }

        
    }

}
