/*
 * Shows a modal dialog with a text, a check box and the buttons of a MessageBoxButtons value. It
 * returns the chosen DialogResult as a long, with DONT_ASK_FLAG ORed in when the box was ticked.
 * Callers test the result with a bitwise AND against the flag and mask the flag off to get the
 * button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CommonUtils
{
    /// <summary>
    /// A message box with a "don't ask again" check box. The answer is the DialogResult, with
    /// DONT_ASK_FLAG added when the box was ticked.
    /// </summary>
    public static class MessageBoxWithCheckBox
    {
        /// <summary>
        /// 4096 is a single bit above every DialogResult value (0 to 7), so the OR never mixes with
        /// the button. For example, Yes (6) with the box ticked gives 4102.
        /// </summary>
        public const long DONT_ASK_FLAG = 4096;

        public static long Show(string text, string checkBoxText, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon)
        {
            using (Form form = new Form())
            {
                form.Text = caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = form.MaximizeBox = false;
                form.RightToLeft = MessageBoxCultured.Right2Left;
                form.ClientSize = new Size(420, 150);
                Label label = new Label { Text = text, Location = new Point(12, 12), Size = new Size(396, 60) };
                CheckBox check = new CheckBox { Text = checkBoxText, Location = new Point(12, 80), AutoSize = true };
                FlowLayoutPanel panel = new FlowLayoutPanel
                {
                    FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, Height = 36
                };
                // The panel flows right to left, so the first result in the array is placed
                // rightmost. For OKCancel, Cancel sits on the right with OK to its left.
                foreach (DialogResult result in ButtonResults(buttons))
                {
                    // The caption is the enum name, such as "OK" or "Retry", not localized text.
                    Button button = new Button { Text = result.ToString(), DialogResult = result };
                    panel.Controls.Add(button);
                    // Setting CancelButton lets Esc close the dialog with Cancel. Closing it from
                    // the title bar also gives Cancel.
                    if (result == DialogResult.Cancel)
                        form.CancelButton = button;
                }
                form.Controls.AddRange(new Control[] { label, check, panel });
                // The check box is read after ShowDialog returns but inside the using block,
                // before the form is disposed.
                long choice = (long)form.ShowDialog();
                return check.Checked ? choice | DONT_ASK_FLAG : choice;
            }
        }

        private static DialogResult[] ButtonResults(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.Cancel, DialogResult.OK };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.No, DialogResult.Yes };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Cancel, DialogResult.No, DialogResult.Yes };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Cancel, DialogResult.Retry };
                case MessageBoxButtons.AbortRetryIgnore:
                    return new[] { DialogResult.Ignore, DialogResult.Retry, DialogResult.Abort };
                // This covers OK and any value not matched above, so there is always at least one
                // button.
                default: return new[] { DialogResult.OK };
            }
        }
    }
}
