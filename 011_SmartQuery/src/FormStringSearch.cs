/*
 * Edits the FilterStringMatch held in the StringSearch of a selection module. Descriptor must be
 * set before the form is shown. Load copies the pattern, match type, case flag and alias flag into
 * the controls, and OK checks the pattern before writing them back.
 */
using System;
using System.Windows.Forms;

namespace SmartQuery
{
    /// <summary>
    /// Edits the string match filter of a selection module: the pattern, how it must match, case and
    /// whether aliases are searched.
    /// </summary>
    public class FormStringSearch : Form
    {
        private readonly TextBox textBox_Pattern = new TextBox { Name = "textBox_Pattern" };
        private readonly ComboBox comboBox_MatchType = new ComboBox { Name = "comboBox_MatchType", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox checkBox_IgnoreCase = new CheckBox { Name = "checkBox_IgnoreCase", Text = "Aa" };
        private readonly CheckBox checkBox_UseAlias = new CheckBox { Name = "checkBox_UseAlias", Text = Properties.Resources.STR_ALIAS_TABLE };

        public FormStringSearch()
        {
            Text = Properties.Resources.STR_STRINGMATCH_EMPTY;
            // Item order follows StringMatchType: Contains, BeginsWith, EndsWith, MatchWord.
            comboBox_MatchType.Items.AddRange(new object[] {
                string.Format(Properties.Resources.STR_STRINGMATCH_CONTAINS_CS, "…"), string.Format(Properties.Resources.STR_STRINGMATCH_STARTS_W_CS, "…"),
                string.Format(Properties.Resources.STR_STRINGMATCH_ENDS_W_CS, "…"), string.Format(Properties.Resources.STR_STRINGMATCH_WORD_CS, "…") });
            Button ok = FormLayout.Build(this, string.Empty, comboBox_MatchType, string.Empty, textBox_Pattern,
                string.Empty, checkBox_IgnoreCase, string.Empty, checkBox_UseAlias);
            ok.Click += button_OK_Click;
            Load += FormStringSearch_Load;
        }

        /// <summary>
        /// Its StringSearch object is read on load and changed in place on OK.
        /// </summary>
        public SetOperations.SelectionModule Descriptor { get; set; }

        /// <summary>
        /// True once OK has stored a pattern the query can carry: not empty, without quotes.
        /// </summary>
        public bool DataOK { get; private set; }

        private void FormStringSearch_Load(object sender, EventArgs e)
        {
            FilterStringMatch sm = Descriptor.StringSearch;
            textBox_Pattern.Text = sm.Pattern;
            // The numeric value of the match type is used directly as the combo index.
            comboBox_MatchType.SelectedIndex = (int)sm.MatchType;
            checkBox_IgnoreCase.Checked = sm.IgnoreCase;
            checkBox_UseAlias.Checked = sm.UseAlias;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            string pattern = textBox_Pattern.Text;
            // For example, "Sales" passes, while "" fails for being empty, and a pattern that
            // holds an apostrophe or a double quote fails through ContainsApos or ContainsQuot.
            DataOK = pattern.Length > 0 && !FilterStringMatch.ContainsApos(pattern) && !FilterStringMatch.ContainsQuot(pattern);
            if (!DataOK)
            {
                // On failure the error is shown and nothing is written to the filter. DialogResult
                // is not reset here, so the dialog still closes with OK and callers must read
                // DataOK.
                CommonUtils.MessageBoxCultured.Show(Properties.Resources.STR_PROHIBITED_CHARACTERS_1, Properties.Resources.STR_ERR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            FilterStringMatch sm = Descriptor.StringSearch;
            sm.Pattern = pattern;
            // This cast from index to enum relies on the combo items staying in StringMatchType
            // order.
            sm.MatchType = (StringMatchType)comboBox_MatchType.SelectedIndex;
            sm.IgnoreCase = checkBox_IgnoreCase.Checked;
            sm.UseAlias = checkBox_UseAlias.Checked;
        }
    }
}
