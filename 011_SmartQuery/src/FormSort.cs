/*
 * Edits a Sorter for one dimension. SetDescriptor must run first: it loads the sorter's type,
 * order, alias flag and base members into the controls and keeps the sorter and the dimension.
 * Base members are edited in the form's own collection through the member picker. Only the OK
 * handler writes the controls and that collection back into the sorter.
 */
using System;
using System.Windows.Forms;

namespace SmartQuery
{
    /// <summary>
    /// Edits the sorting of a set: by member name, by value of chosen members, or by hierarchy,
    /// ascending or descending.
    /// </summary>
    public class FormSort : Form
    {
        private readonly ComboBox comboBox_Type = new ComboBox { Name = "comboBox_Type", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboBox_Order = new ComboBox { Name = "comboBox_Order", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox checkBox_UseAlias = new CheckBox { Name = "checkBox_UseAlias", Text = Properties.Resources.STR_ALIAS_TABLE };
        private readonly LinkLabel linkLabel_Base = new LinkLabel { Name = "linkLabel_Base" };
        private readonly MemberCollectionPerDimension _base = new MemberCollectionPerDimension();
        private Sorter _sorter;
        private string _dimension;

        public FormSort()
        {
            Text = Properties.Resources.STR_DEFINE_SORTING;
            // Item order follows SortingType: Member, Value, Hierarchy.
            comboBox_Type.Items.AddRange(new object[] { Properties.Resources.STR_ADD_MEMBER, Properties.Resources.STR_DATA, Properties.Resources.STR_HIERARCHY_TOP_DOWN });
            comboBox_Order.Items.AddRange(new object[] { Properties.Resources.STR_ASCENDING, Properties.Resources.STR_DESCENDING });
            Button ok = FormLayout.Build(this, string.Empty, comboBox_Type, string.Empty, comboBox_Order,
                string.Empty, checkBox_UseAlias, Properties.Resources.STR_BASED_UPON, linkLabel_Base);
            linkLabel_Base.LinkClicked += linkLabel_Base_Click;
            ok.Click += button_OK_Click;
        }

        public void SetDescriptor(Sorter sorter, string dimension)
        {
            _sorter = sorter;
            _dimension = dimension;
            // The combo indexes come straight from the sorter: the numeric value of SortingType
            // picks the type item, ascending maps to index 0 and descending to 1.
            comboBox_Type.SelectedIndex = (int)sorter.Type;
            comboBox_Order.SelectedIndex = sorter.IsAscending ? 0 : 1;
            checkBox_UseAlias.Checked = sorter.SortUsingAlias;
            _base.Base.AddRange(sorter.Base);
            ShowBase();
        }

        private void ShowBase()
        {
            // An empty base shows the add-member text in brackets, which gives the link something
            // to click.
            linkLabel_Base.Text = _base.Base.Count > 0 ? _base.Base.ToString() : "[" + Properties.Resources.STR_ADD_MEMBER + "]";
        }

        private void linkLabel_Base_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The picker works on a copy, so cancelling it leaves the current base as it was; only
            // a true result replaces the base and refreshes the link.
            var selMembers = new MemberCollectionPerDimension();
            selMembers.Base.AddRange(_base.Base);
            if (Extension.Processor.SelectNewMembers(false, true, false, null, selMembers, false))
            {
                _base.Base = selMembers.Base;
                ShowBase();
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // The casts rely on the combo items staying in SortingType order, and the dimension
            // passed to SetDescriptor is stored with the sorter.
            _sorter.Type = (SortingType)comboBox_Type.SelectedIndex;
            _sorter.IsAscending = comboBox_Order.SelectedIndex == 0;
            _sorter.SortUsingAlias = checkBox_UseAlias.Checked;
            _sorter.Base = _base.Base;
            _sorter.Dimension = _dimension;
        }
    }
}
