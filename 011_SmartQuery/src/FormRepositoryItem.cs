/*
 * Takes the name and description of a repository item, and holds the helper that lays out the
 * small dialogs here. FormLayout.Build puts label and control pairs in a two-column grid, then
 * adds OK and Cancel buttons whose DialogResult closes the form. Callers hook extra checks onto
 * the returned OK button, where setting DialogResult to None keeps the form open.
 */
using System.Windows.Forms;

namespace SmartQuery
{
    /// <summary>
    /// Asks for the name and description under which an item is saved in the repository.
    /// </summary>
    public class FormRepositoryItem : Form
    {
        private readonly TextBox textBox_Name = new TextBox();
        private readonly TextBox textBox_Description = new TextBox();

        public FormRepositoryItem(string name, string description)
        {
            Text = Properties.Resources.STR_REPOSITORY;
            textBox_Name.Name = "textBox_Name";
            textBox_Name.Text = name;
            textBox_Name.MaxLength = Repository.SmartQueryDataStorage.MAX_NAME_LENGTH;
            textBox_Description.Name = "textBox_Description";
            textBox_Description.Text = description;
            FormLayout.Build(this, Properties.Resources.STR_RENAME, textBox_Name, Properties.Resources.STR_PROPERTIES, textBox_Description);
        }

        /// <summary>
        /// Leading and trailing spaces are dropped from the name, while the description is returned
        /// as typed.
        /// </summary>
        public string ItemName { get { return textBox_Name.Text.Trim(); } }

        public string ItemDescription { get { return textBox_Description.Text; } }
    }

    /// <summary>
    /// Lays a dialog out as label/control rows above an OK and a Cancel button.
    /// </summary>
    internal static class FormLayout
    {
        internal static Button Build(Form form, params object[] labelsAndControls)
        {
            var panel = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, AutoSize = true, Padding = new Padding(8) };
            // Arguments come in label and control pairs, so ("Name", textBox) gives one row; a
            // trailing unpaired argument is skipped by the i + 1 test.
            for (int i = 0; i + 1 < labelsAndControls.Length; i += 2)
            {
                panel.Controls.Add(new Label { Text = (string)labelsAndControls[i], AutoSize = true, Anchor = AnchorStyles.Left });
                Control c = (Control)labelsAndControls[i + 1];
                // Every paired control is made 220 pixels wide, so a caller that needs another
                // width sets it after Build, as FormImport does.
                c.Width = 220;
                panel.Controls.Add(c);
            }
            var ok = new Button { Name = "button_OK", Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Name = "button_CANCEL", Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, AutoSize = true };
            // With right-to-left flow the first control added sits rightmost, so Cancel ends up to
            // the right of OK.
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            form.Controls.Add(panel);
            form.Controls.Add(buttons);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
            form.AutoSize = true;
            form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            return ok;
        }
    }
}
