/*
 * Picks the member a percent-of-parent custom member is measured on. Load lists the members of
 * ThisDimension from the current query and preselects the member stored in Descriptor, and OK
 * writes the dimension and the chosen name into Descriptor. Both properties must be set before the
 * form is shown.
 */
using System;
using System.Windows.Forms;

namespace SmartQuery
{
    /// <summary>
    /// Picks the member whose contribution to its parent (in percent) a custom member shows.
    /// </summary>
    public class FormContributionToParent : Form
    {
        private readonly ComboBox comboBox_Member = new ComboBox { Name = "comboBox_Member" };

        public FormContributionToParent()
        {
            Text = Properties.Resources.STR_ADD_CUSTOM_MBRS;
            Button ok = FormLayout.Build(this, Properties.Resources.STR_PROMPT_CONTRIB, comboBox_Member);
            ok.Click += button_OK_Click;
            Load += FormContributionToParent_Load;
        }

        public CustomMembersImpl.PctToParent Descriptor { get; set; }

        public string ThisDimension { get; set; }

        private void FormContributionToParent_Load(object sender, EventArgs e)
        {
            try
            {
                // Only the members of the first returned column are listed; errors are traced, not
                // raised.
                DataSet ds = Extension.Processor.CurrentQuery.GetDimensionMembersFiltered(ThisDimension);
                if (ds.Column.Count > 0)
                {
                    foreach (MemberEssb m in ds.Column[0].MemberNames)
                        comboBox_Member.Items.Add(m.Name);
                }
            }
            catch (Exception ex)
            {
                Extension.TraceErrorInSmartView(ex.Message);
            }
            // This runs even after a failed load, and the box is editable, so a name that is not
            // in the list can be typed.
            comboBox_Member.Text = Descriptor.ValueMember;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            if (comboBox_Member.Text.Length == 0)
            {
                // None overrides the OK button's result and keeps the dialog open until a member
                // is given.
                DialogResult = DialogResult.None;
                return;
            }
            Descriptor.ValueDimension = ThisDimension;
            Descriptor.ValueMember = comboBox_Member.Text;
        }
    }
}
