using System.Windows.Forms;

namespace SVUtilities {
    /// <summary>
    /// The theme helper's calls in extension-method form, as the extensions use them
    /// (e.g. form.ApplyOfficeThemeRecursive()).
    /// </summary>
    public static class OfficeThemeUtilExtensions {
        public static bool ApplyOfficeTheme(this LinkLabel ctl) {
            return OfficeThemeUtil.ApplyOfficeTheme(ctl);
        }

        public static bool ApplyOfficeThemeRecursive(this Form ctl) {
            return OfficeThemeUtil.ApplyOfficeThemeRecursive(ctl);
        }
    }
}
