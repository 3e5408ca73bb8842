/*
 * Builds a page-prompt form with one label and one drop-down per page column, and preselects the
 * value whose display text matches the current selection. On OK, OnFormClosing turns each combo's
 * index into an SVPagePrompt. The prompt's ColumnID is the text before ':' and its value pair is
 * the entry at that index in the column's list. GeneratePromptSelectionResult builds the same list
 * from caller-supplied display values without showing the form. mColumns, mLovs and mCombos are
 * indexed in step by column position.
 */
using System.Collections;
using System.Windows.Forms;
using PELMELIO.Common;

namespace PELMELIO.UI
{
    /// <summary>
    /// Page prompt dialog: one row per page column ("columnId:display name"), each with a combo of
    /// that layer's values (SVPagePrompt.PagePromptValuePair). PageSelections holds one SVPagePrompt
    /// per column after OK.
    /// </summary>
    internal class PageDialog : Form
    {
        private readonly ArrayList mColumns;
        private readonly ArrayList[] mLovs;
        private readonly ComboBox[] mCombos;

        public PageDialog(ArrayList pageColumns, ArrayList[] lovs, ArrayList current, bool modal)
        {
            mColumns = pageColumns;
            mLovs = lovs;
            mCombos = new ComboBox[pageColumns.Count];
            Text = PELMELIO.Properties.Resources.STR_JBPS_DLG_PROMPT;
            StartPosition = FormStartPosition.CenterScreen;
            // Grows by 30 pixels per column; three columns give a height of 210.
            Width = 420; Height = 120 + 30 * pageColumns.Count;
            TableLayoutPanel tbl = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            for (int i = 0; i < pageColumns.Count; i++)
            {
                string col = pageColumns[i].ToString();
                // The label is the text after the first ':'. Without a colon, IndexOf gives -1 and
                // the whole string is shown.
                tbl.Controls.Add(new Label { Text = col.Substring(col.IndexOf(':') + 1), AutoSize = true }, 0, i);
                ComboBox cb = new ComboBox { Name = i.ToString(), DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill, DisplayMember = "DisplayValue" };
                // A column with no value list, or beyond the end of lovs, gets an empty combo.
                if (i < lovs.Length && lovs[i] != null)
                    cb.Items.AddRange(lovs[i].ToArray());
                string currentDisplay = current != null && i < current.Count ? ((SVPagePrompt)current[i]).PersistedPagePromptValuePair.DisplayValue : null;
                // An unmatched current value selects the first entry. An empty combo is left at
                // -1.
                cb.SelectedIndex = cb.Items.Count == 0 ? -1 : System.Math.Max(0, IndexOf(i, currentDisplay));
                mCombos[i] = cb;
                tbl.Controls.Add(cb, 1, i);
            }
            FlowLayoutPanel buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, AutoSize = true };
            Button cancel = new Button { Name = "btnCancel", Text = PELMELIO.Properties.Resources.STR_PELMELIO_CANCEL, DialogResult = DialogResult.Cancel };
            Button ok = new Button { Name = "btnOK", Text = PELMELIO.Properties.Resources.STR_PELMELIO_OK, DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(tbl);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public ArrayList PageSelections { get; private set; }

        private int IndexOf(int column, string display)
        {
            // Returns -1 for a null display value or a column with no value list.
            if (display == null || column >= mLovs.Length || mLovs[column] == null)
                return -1;
            for (int j = 0; j < mLovs[column].Count; j++)
                if (((SVPagePrompt.PagePromptValuePair)mLovs[column][j]).DisplayValue == display)
                    return j;
            return -1;
        }

        private SVPagePrompt MakeSelection(int column, int lovIndex)
        {
            SVPagePrompt prompt = new SVPagePrompt();
            string col = mColumns[column].ToString();
            // "C1:Region" gives the id "C1"; a string without a colon is used whole.
            prompt.ColumnID = col.Substring(0, col.IndexOf(':') < 0 ? col.Length : col.IndexOf(':'));
            // An index of -1, from an empty combo, leaves the prompt without a value pair.
            if (lovIndex >= 0)
                prompt.PersistedPagePromptValuePair = (SVPagePrompt.PagePromptValuePair)mLovs[column][lovIndex];
            return prompt;
        }

        /// <summary>
        /// Selections from display values given by a caller (macros): one value per page column,
        /// matched against that column's values; an unknown value leaves the column's first value.
        /// </summary>
        public ArrayList GeneratePromptSelectionResult(string[] values)
        {
            ArrayList result = new ArrayList();
            for (int i = 0; i < mColumns.Count; i++)
                result.Add(MakeSelection(i, System.Math.Max(0, IndexOf(i, i < values.Length ? values[i] : null))));
            return result;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Cancel leaves PageSelections as it was, which is null if OK was never pressed.
            if (DialogResult != DialogResult.OK)
                return;
            PageSelections = new ArrayList();
            for (int i = 0; i < mCombos.Length; i++)
                PageSelections.Add(MakeSelection(i, mCombos[i].SelectedIndex));
        }
    }
}
