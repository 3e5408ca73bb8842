/*
 * Builds the prompt dialog's input table, one row per prompt, and fills each row's value control.
 * PopulatePrompts walks the prompts in order and sizes two arrays indexed by row: the kind of
 * input control each row got, and that prompt's default values. The per-control methods then read
 * and write those arrays by the same row index. PopulateTextBox shows the first default on insert
 * and otherwise the first persisted value.
 */
using System.Collections;
using System.Windows.Forms;
using oracle.bi.ui.cs.svs.metadata.prompt;
using PELMELIO.Common;

namespace PELMELIO.UI
{
    public partial class PromptDialog
    {
        /// <summary>
        /// Builds one row per prompt: the label in column 0 ("*" marks a required prompt), the
        /// operator in column 1 (a combo when the operator is prompted), and the input control
        /// chosen by the prompt's UI control: a calendar, a drop-down, a text box, or a pick-list
        /// for the other choice lists. A prompt with no such control gets no row.
        /// </summary>
        private void PopulatePrompts()
        {
            int count = mPrompt.Count;
            // Both arrays have one slot per prompt, so row i of the table, mPrompt[i] and these
            // slots all line up.
            mPromptUIControls = new string[count];
            mPromptDefaultValues = new ArrayList[count];
            TableLayoutPanel tbl = promptTbl1.GetTableLayoutPNL();
            // Adding controls while layout is suspended avoids a relayout per control; the
            // ResumeLayout at the end does a single pass.
            tbl.SuspendLayout();
            for (int i = 0; i < count; i++)
            {
                SVPrompt sp = mPrompt[i];
                ColumnFilterPromptDefn defn = sp.Defn;
                // Null when either the defaults object or its list is missing, so readers must
                // check for null before counting.
                mPromptDefaultValues[i] = defn.PromptDefaultValues != null && defn.PromptDefaultValues.DefaultValues != null
                    ? new ArrayList(defn.PromptDefaultValues.DefaultValues) : null;
                // A null Label or an empty DisplayName falls back to the persisted formula as the
                // label text.
                string text = defn.Label != null && !string.IsNullOrEmpty(defn.Label.DisplayName) ? defn.Label.DisplayName : sp.PersistedFormula;
                Label label = CreateLabel(i, (sp.PersistedIsRequired ? "*" : "") + text);
                label.Name = i.ToString();
                label.Click += label_Click;
                promptTbl1.AddControl(label, i, 0, true, false);

                // This string is what the Populate methods compare, for example against "BETWEEN".
                string promptOp = defn.PromptOperator.Operator.Value.ToString();
                if (sp.PromptOpIsPrompted)
                {
                    ComboBox opCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                    foreach (string op in promptedOpList)
                        opCombo.Items.Add(GetOperatorDisplay(op));
                    // The first operator stays selected unless the persisted operator's
                    // upper-cased code is a known key in the display table.
                    opCombo.SelectedIndex = 0;
                    if (!string.IsNullOrEmpty(sp.PersistedOperator) && OperatorCodeDisplayTable.ContainsKey(sp.PersistedOperator.ToUpperInvariant()))
                        opCombo.SelectedItem = GetOperatorDisplay(sp.PersistedOperator);
                    promptTbl1.AddControl(opCombo, i, 1, true, false);
                }
                else
                {
                    promptTbl1.AddControl(CreateLabel(i, GetOperatorDisplay(promptOp)), i, 1, true, false);
                }

                PromptUIControlDefn control = defn.PromptUIControl;
                if (control is CalendarPromptUIControlDefn)
                    PopulateCalendar(i, promptOp, sp.PersistedIsRequired);
                else if (control is DropDownPromptUIControlDefn)
                    PopulateDropDown(i, promptOp, false);
                else if (control is TextFieldPromptUIControlDefn)
                    PopulateTextBox(i, promptOp);
                else if (control is ChoiceListPromptUIControlDefn)
                    PopulateShuffle(i, promptOp, false);
            }
            tbl.ResumeLayout();
        }

        /// <summary>
        /// A text box (two for BETWEEN) holding the defaults on insert, else the persisted values.
        /// </summary>
        private void PopulateTextBox(int i, string promptOp)
        {
            mPromptUIControls[i] = TEXTBOX;
            TextBox first = CreateTextBox();
            // BETWEEN hands both boxes to the between helper and returns before this method names
            // or places a box.
            if (promptOp.Equals("BETWEEN"))
            {
                PopuplateBetweenControls(i, first, CreateTextBox());
                return;
            }
            first.Name = i.ToString();
            promptTbl1.AddControl(first, i, 2, true, true);
            if (mIsInsert)
            {
                if (mPromptDefaultValues[i] != null && mPromptDefaultValues[i].Count > 0)
                    first.Text = mPromptDefaultValues[i][0].ToString();
            }
            else if (mPersistedPrompt != null && i < mPersistedPrompt.Count && mPersistedPrompt[i] != null
                && mPersistedPrompt[i].PersistedPromptValuePairList.Count > 0)
            {
                first.Text = mPersistedPrompt[i].PersistedPromptValuePairList[0].DisplayValue;
            }
        }
    }
}
