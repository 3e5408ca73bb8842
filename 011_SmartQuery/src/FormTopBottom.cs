/*
 * Edits the FilterTopBottom held by a selection module. Descriptor must be set before the form is
 * shown. Load copies top or bottom, the ranking type, the value and the base members into the
 * controls. Base members are then changed through the member picker on a copy, and OK writes every
 * field back into the filter in place.
 */
using System;
using System.Windows.Forms;

namespace SmartQuery
{
    /// <summary>
    /// Edits the top/bottom filter of a selection module: top or bottom, count, percent or sum, the
    /// value, and the members the ranking is measured on.
    /// </summary>
    public class FormTopBottom : Form
    {
        private readonly ComboBox comboBox_TopBottom = new ComboBox { Name = "comboBox_TopBottom", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboBox_Type = new ComboBox { Name = "comboBox_Type", DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// The spinner has two decimal places and no practical upper limit; its lower bound stays
        /// at the control's default of zero.
        /// </summary>
        private readonly NumericUpDown numericUpDown_Value = new NumericUpDown { Name = "numericUpDown_Value", Maximum = decimal.MaxValue, DecimalPlaces = 2 };
        private readonly LinkLabel linkLabel_Base = new LinkLabel { Name = "linkLabel_Base" };
        private readonly MemberCollectionPerDimension _base = new MemberCollectionPerDimension();

        public FormTopBottom()
        {
            Text = Properties.Resources.STR_TB_TOP + " / " + Properties.Resources.STR_TB_BOTTOM;
            comboBox_TopBottom.Items.AddRange(new object[] { Properties.Resources.STR_TB_TOP, Properties.Resources.STR_TB_BOTTOM });
            // Item order follows TopBottomType: Count, Percent, Sum.
            comboBox_Type.Items.AddRange(new object[] { Properties.Resources.STR_COUNT, Properties.Resources.STR_PERCENT, Properties.Resources.STR_SUM });
            Button ok = FormLayout.Build(this, string.Empty, comboBox_TopBottom, Properties.Resources.STR_DATA, numericUpDown_Value,
                string.Empty, comboBox_Type, Properties.Resources.STR_BASED_UPON, linkLabel_Base);
            linkLabel_Base.LinkClicked += linkLabel_Base_Click;
            ok.Click += button_OK_Click;
            Load += FormTopBottom_Load;
        }

        public SetOperations.SelectionModule Descriptor { get; set; }

        private void FormTopBottom_Load(object sender, EventArgs e)
        {
            FilterTopBottom tb = Descriptor.TopBottom;
            // Index 0 is top and 1 is bottom, and OK reads back the same mapping.
            comboBox_TopBottom.SelectedIndex = tb._fTop ? 0 : 1;
            comboBox_Type.SelectedIndex = (int)tb._type;
            // A negative stored value counts as unset and shows as 10: a _value of -1 gives 10,
            // while 25 gives 25.
            numericUpDown_Value.Value = tb._value < 0 ? 10 : tb._value;
            // Base members go into the form's own collection, so the filter's base changes only on
            // OK.
            _base.Base.AddRange(tb.Base);
            ShowBase();
        }

        private void ShowBase()
        {
            linkLabel_Base.Text = _base.Base.Count > 0 ? _base.Base.ToString() : "[" + Properties.Resources.STR_ADD_MEMBER + "]";
        }

        private void linkLabel_Base_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var selMembers = new MemberCollectionPerDimension();
            selMembers.Base.AddRange(_base.Base);
            // A true result from the picker replaces the base, and a cancelled pick keeps the
            // previous members.
            if (Extension.Processor.SelectNewMembers(false, true, false, null, selMembers, false))
            {
                _base.Base = selMembers.Base;
                ShowBase();
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            FilterTopBottom tb = Descriptor.TopBottom;
            tb._fTop = comboBox_TopBottom.SelectedIndex == 0;
            // The cast relies on the combo items staying in TopBottomType order.
            tb._type = (TopBottomType)comboBox_Type.SelectedIndex;
            tb._value = numericUpDown_Value.Value;
            tb.Base = _base.Base;
        }
    }
}
