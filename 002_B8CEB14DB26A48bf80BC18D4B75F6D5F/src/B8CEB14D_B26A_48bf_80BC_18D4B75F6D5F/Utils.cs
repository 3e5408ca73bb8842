using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    /// <summary>
    /// Office theme helpers for the dialogs. The theme is the one Office keeps for the user
    /// (UI Theme: 0 colorful, 3 dark gray, 4 black, 5 white); the gray level follows it.
    /// </summary>
    public class Utils
    {
        private const string REG_OFFICE_THEME = "Software\\Microsoft\\Office\\16.0\\Common";
        private const string REG_VAL_THEME = "UI Theme";

        private static int GetOfficeTheme()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(REG_OFFICE_THEME))
                return key == null ? 0 : Convert.ToInt32(key.GetValue(REG_VAL_THEME, 0));
        }

        public static bool IsOfficeThemeEnabled()
        {
            int theme = GetOfficeTheme();
            return theme == 3 || theme == 4;
        }

        public static int getThemeBaseGrayColor()
        {
            switch (GetOfficeTheme())
            {
                case 3: return 68;
                case 4: return 38;
                default: return 255;
            }
        }

        public static void ApplyOfficeTheme(Control control)
        {
            if (!IsOfficeThemeEnabled())
                return;
            SVUtilities.OfficeThemeUtil.CalculateOfficeThemeColors();
            SVUtilities.OfficeThemeUtil.ApplyOfficeTheme(control);
        }

        public static void ApplyOfficeThemeRecursive(Control control)
        {
            if (!IsOfficeThemeEnabled())
                return;
            SVUtilities.OfficeThemeUtil.CalculateOfficeThemeColors();
            SVUtilities.OfficeThemeUtil.ApplyThemeColors(control);
        }

        public static void ApplyDarkTheme(Control control)
        {
            ApplyOfficeThemeRecursive(control);
        }
    }

    internal static class Native
    {
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindowWin(IntPtr hWnd);

        /// <summary>
        /// Brings the window forward; where the window system has no such call it does nothing.
        /// </summary>
        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            try
            {
                return SetForegroundWindowWin(hWnd);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// File types the core knows for search results, sent as their numbers.
    /// </summary>
    public enum FileType
    {
        RAW = 0,
        XLS,
        XLSX,
        DOC,
        DOCX,
        PPT,
        PPTX,
        PDF
    }

    public class TagItem
    {
    }

    public class AxisDefinition
    {
    }
}
