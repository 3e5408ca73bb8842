using System.Globalization;
using System.Windows.Forms;

namespace CommonUtils
{
    /// <summary>
    /// Message boxes laid out for the current UI culture: right-to-left reading where the culture writes so.
    /// </summary>
    public static class MessageBoxCultured
    {
        /// <summary>True when the current UI culture reads right to left.</summary>
        public static bool IsRightToLeft
        {
            get { return CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft; }
        }

        /// <summary>The RightToLeft value that controls take for the current UI culture.</summary>
        public static RightToLeft Right2Left
        {
            get { return IsRightToLeft ? RightToLeft.Yes : RightToLeft.No; }
        }

        /// <summary>
        /// Text such as a member name, embedded left to right so it keeps its order inside right-to-left text.
        /// </summary>
        public static string ApplyBiDi(string text)
        {
            return IsRightToLeft && !string.IsNullOrEmpty(text) ? "\u202A" + text + "\u202C" : text;
        }

        internal static MessageBoxOptions Options
        {
            get { return IsRightToLeft ? MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading : 0; }
        }

        public static DialogResult Show(string text)
        {
            return Show(text, string.Empty);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(text, caption, buttons, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton, Options);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, Options);
        }
    }
}
