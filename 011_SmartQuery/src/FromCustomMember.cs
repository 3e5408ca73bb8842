/*
 * Takes the formula of a custom member for one dimension. On OK the current query checks the
 * formula against this dimension and the opposite one. A rejected formula shows an error that
 * names it and keeps the dialog open for editing.
 */
using System;
using System.Windows.Forms;

namespace SmartQuery
{
    /// <summary>
    /// Takes the formula of a user-entered custom member; OK is accepted only when the server takes
    /// the formula against the opposite axis.
    /// </summary>
    public class FromCustomMember : Form
    {
        private readonly string _thisDimension, _oppositeDimension;
        private readonly TextBox textBox_Formula = new TextBox { Name = "textBox_Formula", Multiline = true, Height = 80 };

        public FromCustomMember(string thisDimension, string oppositeDimension)
        {
            _thisDimension = thisDimension;
            _oppositeDimension = oppositeDimension;
            Text = Properties.Resources.STR_ADD_CUSTOM_MBRS;
            Button ok = FormLayout.Build(this, Properties.Resources.STR_CUST_MBR_TOOLTIP, textBox_Formula);
            ok.Click += button_OK_Click;
        }

        /// <summary>
        /// The caller can preload an existing formula here and read the accepted one after OK.
        /// </summary>
        public string QueryText
        {
            get { return textBox_Formula.Text; }
            set { textBox_Formula.Text = value; }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            if (!Extension.Processor.CurrentQuery.IsValidCustomMemberExpression(_thisDimension, _oppositeDimension, QueryText))
            {
                CommonUtils.MessageBoxCultured.Show(string.Format(Properties.Resources.STR_ERR_MEMBER_NOT_VALID, QueryText), Properties.Resources.STR_ERR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // None overrides the OK button's result, so the form stays open instead of
                // closing.
                DialogResult = DialogResult.None;
            }
        }
    }
}
