/*
 * Builds a properties form in code. It has three tabs, each with a two-column list, plus a refresh
 * combo on the General tab and OK and Cancel buttons bound to DialogResult. Callers fill the lists
 * and the combo through the Populate methods before showing the form. After it closes they read
 * back the chosen refresh index with GetChangedRefreshOption.
 */
using System.Collections;
using System.Windows.Forms;
using PELMELIO.Utils;

namespace PELMELIO.UI
{
    /// <summary>
    /// Properties dialog of an inserted view: general, prompt and page properties as read-only
    /// lists, and the refresh preference as a combo box.
    /// </summary>
    public class OBIeeContentProperties : Form
    {
        /// <summary>
        /// All three lists come from NewList, so they share the same details layout and column
        /// widths.
        /// </summary>
        private readonly ListView generalList = NewList();
        private readonly ListView promptList = NewList();
        private readonly ListView pageList = NewList();
        /// <summary>
        /// DropDownList restricts the user to the supplied options.
        /// </summary>
        private readonly ComboBox refreshCombo = new ComboBox { Name = "refreshCombo", DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };

        public OBIeeContentProperties()
        {
            Text = PELMELIO.Properties.Resources.STR_PELMELIO_ANALYSIS_PROPERTIES;
            StartPosition = FormStartPosition.CenterScreen;
            Width = 520; Height = 420;
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            // The combo is added after the list, so it is docked first and takes the top edge
            // while the list fills the space below it.
            AddTab(tabs, "General", generalList, refreshCombo);
            AddTab(tabs, "Prompts", promptList);
            AddTab(tabs, "Pages", pageList);
            FlowLayoutPanel buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, AutoSize = true };
            Button cancel = new Button { Name = "btnCancel", Text = PELMELIO.Properties.Resources.STR_PELMELIO_CANCEL, DialogResult = DialogResult.Cancel };
            Button ok = new Button { Name = "btnOK", Text = PELMELIO.Properties.Resources.STR_PELMELIO_OK, DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            // For the same reason the buttons, added last, take the bottom edge and the tabs fill
            // the rest.
            Controls.Add(tabs);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private static ListView NewList()
        {
            ListView lv = new ListView { View = View.Details, Dock = DockStyle.Fill, FullRowSelect = true };
            // The headers are empty; the first column holds names and the second holds values.
            lv.Columns.Add("", 180);
            lv.Columns.Add("", 300);
            return lv;
        }

        private static void AddTab(TabControl tabs, string text, params Control[] content)
        {
            TabPage page = new TabPage(text);
            foreach (Control c in content)
                page.Controls.Add(c);
            tabs.TabPages.Add(page);
        }

        /// <summary>
        /// Items are NameValuePairs, or plain text shown as a value alone.
        /// </summary>
        private static void Fill(ListView lv, ArrayList items)
        {
            // Clearing first lets a repeated Populate call replace the rows instead of appending
            // to them.
            lv.Items.Clear();
            foreach (object o in items)
            {
                NameValuePair p = o as NameValuePair;
                // A null entry in items throws here when ToString is called on it.
                lv.Items.Add(p != null ? new ListViewItem(new[] { p.name, p.value }) : new ListViewItem(new[] { "", o.ToString() }));
            }
        }

        public void PopulateGeneralProperties(ArrayList list) { Fill(generalList, list); }
        public void PopulatePromptProperties(ArrayList list) { Fill(promptList, list); }
        public void PopulatePageProperties(ArrayList list) { Fill(pageList, list); }

        public void PopulateRefreshOptionCombo(string[] options, int selectedIndex)
        {
            refreshCombo.Items.Clear();
            refreshCombo.Items.AddRange(options);
            // selectedIndex must lie between -1 and options.Length-1, otherwise the combo throws
            // ArgumentOutOfRangeException.
            refreshCombo.SelectedIndex = selectedIndex;
        }

        public int GetChangedRefreshOption()
        {
            // Returns -1 when nothing is selected. Cancel does not reset the selection, so callers
            // should check DialogResult first.
            return refreshCombo.SelectedIndex;
        }
    }
}
