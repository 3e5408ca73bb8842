/*
 * Edits the data filter condition of the SelectionModule held in the form's Tag, so the caller
 * must set Tag before the form loads. Load copies the condition into the controls. A row of three
 * link labels then shows the left operand, the operator and the right operand. Clicking them opens
 * a member picker or an operator menu. OK writes the edited state back into the condition. The
 * right operand is a member list by default, or a number, attribute or UDA value when the form is
 * built with fValueOnly set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using SVUtilities;

namespace SmartQuery
{
    public partial class FormDataFilterEx : Form
    {
        /// <summary>
        /// Chosen once in the constructor: true compares against a value (number, attribute or
        /// UDA), false against a member list.
        /// </summary>
        private readonly bool _fValueOnly;
        /// <summary>
        /// Working copy of the right-operand members; it reaches the condition only when OK is
        /// clicked in member mode.
        /// </summary>
        private MemberCollectionPerDimension _msRightOperandMembers;
        /// <summary>
        /// Holds the most recent operator menu; each operator click replaces it.
        /// </summary>
        private ContextMenu _menu;

        /// <summary>
        /// Defaults to member-comparison mode.
        /// </summary>
        public FormDataFilterEx() : this(false)  { }

        public FormDataFilterEx(bool fValueOnly)
        {
            _msRightOperandMembers = new MemberCollectionPerDimension();
            _fValueOnly = fValueOnly;
            InitializeComponent();
            // Runs after InitializeComponent, which creates the controls. Widening the range stops
            // the Value setter from rejecting any number Load reads from the saved condition.
            this.numericUpDown_RELATIVE.Minimum = decimal.MinValue;
            this.numericUpDown_RELATIVE.Maximum = decimal.MaxValue;
            this.numericUpDown_NUMERIC.Minimum = decimal.MinValue;
            this.numericUpDown_NUMERIC.Maximum = decimal.MaxValue;
            this.ApplyOfficeThemeRecursive();
            this.linkLabel_LeftOperand.ApplyOfficeTheme();
            this.linkLabel_Operator.ApplyOfficeTheme();
            this.linkLabel_RightOperand.ApplyOfficeTheme();
        }

        /// <summary>
        /// Re-reads and casts the form's Tag on every access; if Tag is not set, any use in Load
        /// fails.
        /// </summary>
        private SetOperations.SelectionModule SelModule { get { return (SetOperations.SelectionModule)this.Tag; } }

        private void FormDataFilterEx_Load(object sender, EventArgs e)
        {
            // member comparison: hide the value section
            if (!_fValueOnly)
            {
                // In member mode the value inputs are hidden, and the relative-value panel moves
                // left to take their place.
                flowLayoutPanelDataSection.Visible = false;
                flowLayoutPanelRelativeValue.Left = flowLayoutPanelDataSection.Left;
            }

            // init right operand
            _msRightOperandMembers.Base.AddRange(SelModule.DataFilter.Condition.OperandMembers.Base);

            // init value section
            if (decimal.TryParse(SelModule.DataFilter.Condition.ValueForDataFilter, out decimal number))
                numericUpDown_NUMERIC.Value = number;
            else
                numericUpDown_NUMERIC.Value = 0;

            // init relative value section
            if (decimal.TryParse(SelModule.DataFilter.Condition.RelativeValue, out number))
                numericUpDown_RELATIVE.Value = number;
            else
                numericUpDown_RELATIVE.Value = 0;
            checkBox_USE_RELATIVE.Checked = SelModule.DataFilter.Condition.UseRelativeValue;
            checkBox_PERCENT.Checked = SelModule.DataFilter.Condition.RelativeValuePercentage;

            // init left operand members & operator
            if (!string.IsNullOrEmpty(SelModule.DataFilter.Condition.Dimension) && !string.IsNullOrEmpty(SelModule.DataFilter.Condition.Member))
            {
                // The setter also updates the operator text and enables or disables controls. The
                // relative group stays usable only for ordering operators: GT keeps it enabled, EQ
                // or NE disable it. If the saved condition has no dimension or member, the left
                // operand stays null and the operator falls back to EQ.
                RelOperator = SelModule.DataFilter.Condition.Operator;
                groupBox_RELATIVE_VALUE.Enabled = SelModule.DataFilter.Condition.Operator != RelationalOperator.EQ && (SelModule.DataFilter.Condition.Operator != RelationalOperator.NE);
                LeftOperand = new Selection(SelModule.DataFilter.Condition.Base);
            }

            // init right operand members
            ShowRightOperand();

            // init optional relative value control state
            InitRelativeValueLimits(checkBox_PERCENT.Checked);

            // initialize event handlers
            linkLabel_LeftOperand.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_LeftOp_Click);
            // Handlers are attached only after the initial values are set, so the assignments
            // above do not fire them. For example, setting checkBox_USE_RELATIVE earlier would
            // otherwise override the group box state chosen for the operator.
            linkLabel_RightOperand.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_RightOp_Click);
            linkLabel_Operator.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_Operator_Click);
            checkBox_USE_RELATIVE.CheckedChanged += new EventHandler(checkBox_USE_RELATIVE_CheckedChanged);
            checkBox_PERCENT.CheckedChanged += new EventHandler(checkBox_PERCENT_CheckedChanged);
            numericUpDown_NUMERIC.ValueChanged += new EventHandler(onDataValueChanged);
            comboBox_Attribute.SelectionChangeCommitted += new EventHandler(onDataValueChanged);
            checkBox_UseAttribute.CheckedChanged += new EventHandler(checkBox_UseAttribute_CheckedChanged);
            button_OK.Click += new EventHandler(button_OK_Click);

            // Restores an attribute or UDA comparison. The combo is filled only if the
            // left-operand setter loaded attributes for a single member. Checking the box now
            // fires its handler, which disables the number input and refreshes the right label.
            if (_fValueOnly)
            {
                if (SelModule.DataFilter.Condition.ValueType == FilterValueType.ATTRIBUTE || SelModule.DataFilter.Condition.ValueType == FilterValueType.UDA)
                {
                    if (comboBox_Attribute.Items.Count > 0)
                    {
                        checkBox_UseAttribute.Checked = true;
                    }
                }
            }
        }
        
        /// <summary>
        /// Stored in the left label's Tag and null until first assigned; the setter reads
        /// value.Base, so it must not be given null. The operator and right operand are shown only
        /// while at least one member is selected.
        /// </summary>
        private Selection LeftOperand
        {
            get { return (Selection)linkLabel_LeftOperand.Tag; }
            set
            {
                linkLabel_LeftOperand.Tag = value;
                if (value.Base.Count > 0)
                {
                    linkLabel_LeftOperand.Text = GetMembersText(value.Base);
                    toolTip1.SetToolTip(linkLabel_LeftOperand, value.Base.ToString());
                    linkLabel_Operator.Visible = true;
                    linkLabel_RightOperand.Visible = true;
                    if (_fValueOnly)
                    {
                        // With exactly one member, the attribute and UDA choices for its dimension
                        // are loaded. With more, the combo is emptied, so the operator rules
                        // disable and uncheck the attribute option.
                        if (value.Base.Count == 1)
                        {
                            UpdateAttributes();
                        }
                        else
                        {
                            comboBox_Attribute.Items.Clear();
                            UpdateControlsBasedOnSelectedOprator(RelOperator);
                        }
                    }
                }
                else
                {
                    linkLabel_LeftOperand.Text = $"[{Properties.Resources.STR_ADD_MEMBER}]";
                    toolTip1.SetToolTip(linkLabel_LeftOperand, string.Empty);
                    linkLabel_Operator.Visible = false;
                    linkLabel_RightOperand.Visible = false;
                }
            }
        }

        /// <summary>
        /// In value mode, the number is shown while its input is enabled; otherwise the selected
        /// attribute or UDA is shown. In member mode, members A and B show as "(A, B)", and an
        /// empty list shows the add-member placeholder.
        /// </summary>
        private void ShowRightOperand()
        {
            if(_fValueOnly)
            {
                linkLabel_RightOperand.Text = numericUpDown_NUMERIC.Enabled ? numericUpDown_NUMERIC.Value.ToString() : comboBox_Attribute.SelectedItem.ToString();
            }
            else
            {
                if (_msRightOperandMembers.Base.Count > 0)
                {
                    linkLabel_RightOperand.Text = GetMembersText(_msRightOperandMembers.Base);
                    toolTip1.SetToolTip(linkLabel_RightOperand, _msRightOperandMembers.Base.ToString());
                }
                else
                {
                    var sb = new StringBuilder();
                    sb.AppendFormat("[{0}]", Properties.Resources.STR_ADD_MEMBER);
                    linkLabel_RightOperand.Text = sb.ToString();
                    toolTip1.SetToolTip(linkLabel_RightOperand, string.Empty);
                }
            }
        }

        /// <summary>
        /// The getter stores EQ in the label's Tag the first time it finds it unset. The setter
        /// looks up the label text by the operator's integer value, so the enum values must match
        /// the positions in the text table.
        /// </summary>
        RelationalOperator RelOperator
        {
            get
            {
                if (linkLabel_Operator.Tag == null)
                    linkLabel_Operator.Tag = RelationalOperator.EQ;
                return (RelationalOperator)linkLabel_Operator.Tag;
            }
            set
            {
                linkLabel_Operator.Tag = value;
                linkLabel_Operator.Text = FilterUIHelper.RELATOINAL_OPERATIONS_TEXT[(int)value].shortText;

                UpdateControlsBasedOnSelectedOprator(value);
            }
        }

        /// <summary>
        /// The button's DialogResult is OK, so the dialog closes even on this early return; only
        /// the write-back is skipped when no left operand is chosen.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            var selection = LeftOperand;
            if (selection == null || selection.Base.Count == 0)
            {
                return;
            }

            // This must come first, because the following lines set fields on the condition as it
            // stands after this assignment.
            SelModule.DataFilter.Condition = LeftOperand;
            SelModule.DataFilter.Condition.Operator = RelOperator;
            SelModule.DataFilter.Condition.UseRelativeValue = checkBox_USE_RELATIVE.Checked;
            SelModule.DataFilter.Condition.RelativeValuePercentage = checkBox_PERCENT.Checked;
            SelModule.DataFilter.Condition.RelativeValue = numericUpDown_RELATIVE.Value.ToString();

            // An attribute or UDA is stored only when the option is both enabled and checked and
            // an item is selected. AttributeDescriptorSimple items come from the attribute loader
            // and strings from the UDA loader. Any other item type is traced and throws. Every
            // remaining case stores the number as a DATA value.
            if (_fValueOnly)
            {
                if (checkBox_UseAttribute.Enabled && checkBox_UseAttribute.Checked)
                {
                    if (comboBox_Attribute.SelectedItem != null)
                    {
                        if (comboBox_Attribute.SelectedItem is AttributeDescriptorSimple)
                        {
                            SelModule.DataFilter.Condition.ValueType = FilterValueType.ATTRIBUTE;
                            SelModule.DataFilter.Condition.Attribute = ((AttributeDescriptorSimple)comboBox_Attribute.SelectedItem).AttrDescr;
                        }
                        else if (comboBox_Attribute.SelectedItem is string)
                        {
                            SelModule.DataFilter.Condition.ValueType = FilterValueType.UDA;
                            SelModule.DataFilter.Condition.UDA = comboBox_Attribute.SelectedItem.ToString();
                        }
                        else
                        {
                            Extension.Processor.CurrentQuery.SV.Trace("Bad attribute type on control tag.", Oracle.SmartView.Interop.SVRC.TraceLevel.TL_ERROR);
                            throw new ApplicationException();
                        }
                    }
                    else
                    {
                        SelModule.DataFilter.Condition.ValueType = FilterValueType.DATA;
                        SelModule.DataFilter.Condition.ValueForDataFilter = numericUpDown_NUMERIC.Value.ToString();
                    }
                }
                else
                {
                    SelModule.DataFilter.Condition.ValueType = FilterValueType.DATA;
                    SelModule.DataFilter.Condition.ValueForDataFilter = numericUpDown_NUMERIC.Value.ToString();
                }
            }
            else
            {
                // Stores the working collection itself, not a copy.
                SelModule.DataFilter.Condition.ValueType = FilterValueType.MEMBERS;
                SelModule.DataFilter.Condition.OperandMembers = _msRightOperandMembers;
            }
        }

        /// <summary>
        /// The picker starts from a fresh collection seeded with the current members. Only an
        /// accepted, non-empty result replaces the left operand, so cancelling or clearing
        /// everything leaves it unchanged.
        /// </summary>
        private void linkLabel_LeftOp_Click(object sender, EventArgs e)
        {
            var selMembers = new MemberCollectionPerDimension();
            var leftOperand = LeftOperand;
            if (leftOperand != null && leftOperand.Base.Count > 0)
            {
                selMembers.Base.AddRange(leftOperand.Base);
            }

            if (Extension.Processor.SelectNewMembers(false, true, false, null, selMembers, false) &&
                selMembers.Base.Count > 0)
            {
                LeftOperand = new Selection(selMembers.Base);
            }
        }

        /// <summary>
        /// In value mode the right label only displays the value, so clicking it does nothing.
        /// </summary>
        private void linkLabel_RightOp_Click(object sender, EventArgs e)
        {
            if (!_fValueOnly)
            {
                var selMembers = new MemberCollectionPerDimension();
                selMembers.Base.AddRange(_msRightOperandMembers.Base);

                if (Extension.Processor.SelectNewMembers(false, true, false, null, selMembers, false) &&
                    selMembers.Base.Count > 0)
                {
                    _msRightOperandMembers.Base = selMembers.Base;
                    ShowRightOperand();
                }
            }
        }

        /// <summary>
        /// The menu is rebuilt on every click from the operator table, and each item carries its
        /// operator in its Tag. It opens at the mouse position converted to the label's
        /// coordinates.
        /// </summary>
        private void linkLabel_Operator_Click(object sender, EventArgs args)
        {
            var items = new MenuItem[FilterUIHelper.RELATOINAL_OPERATIONS_TEXT.Length];
            for (int i = 0; i < items.Length; i++)
            {
                REL_OP_UI item = FilterUIHelper.RELATOINAL_OPERATIONS_TEXT[i];
                items[i] = new MenuItem(item.shortText, new EventHandler(SelectOperator));
                items[i].Tag = item.oper;
            }

            _menu = new ContextMenu(items);
            var control = (Control)sender;
            _menu.Show(control, control.PointToClient(Control.MousePosition));
        }

        /// <summary>
        /// Going through the setter keeps the label text and the control enabling in step with the
        /// choice.
        /// </summary>
        private void SelectOperator(object sender, EventArgs args)
        {
            RelOperator = ((RelationalOperator)((MenuItem)sender).Tag);
        }

        /// <summary>
        /// Shared by the number input and the attribute combo, so either change refreshes the right
        /// label.
        /// </summary>
        private void onDataValueChanged(object sender, EventArgs e)
        {
            ShowRightOperand();
        }

        /// <summary>
        /// Exactly one value input is enabled at a time. ShowRightOperand picks its text according
        /// to the number input's Enabled state.
        /// </summary>
        private void checkBox_UseAttribute_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_UseAttribute.Checked)
            {
                numericUpDown_NUMERIC.Enabled = false;
                comboBox_Attribute.Enabled = true;
                comboBox_Attribute.Focus();
            }
            else
            {
                numericUpDown_NUMERIC.Enabled = true;
                comboBox_Attribute.Enabled = false;
            }
            ShowRightOperand();
        }

        private void checkBox_USE_RELATIVE_CheckedChanged(object sender, EventArgs e)
        {
            groupBox_RELATIVE_VALUE.Enabled = checkBox_USE_RELATIVE.Checked;
        }

        /// <summary>
        /// Switching to percent clamps the current value. For 250, Minimum becomes 0 first, then
        /// Maximum 100 pulls the value down to 100; -5 would become 0. Switching back only widens
        /// the range and does not change the value.
        /// </summary>
        private void checkBox_PERCENT_CheckedChanged(object sender, EventArgs e)
        {
            InitRelativeValueLimits(checkBox_PERCENT.Checked);
        }
        
        /// <summary>
        /// The separator goes before every member except the first. A, B, C give "(A, B, C)"; an
        /// empty collection gives "()".
        /// </summary>
        private string GetMembersText(MemberCollection members)
        {
            int count = 0;
            var sb = new StringBuilder("(");
            foreach (MemberDescriptor md in members)
            {
                if (count++ > 0)
                    sb.Append(", ");
                sb.Append(md.Member);
            }
            sb.Append(")");
            return sb.ToString();
        }

        private void InitRelativeValueLimits(bool fPercent)
        {
            numericUpDown_RELATIVE.Minimum = fPercent ? 0 : decimal.MinValue;
            numericUpDown_RELATIVE.Maximum = fPercent ? 100 : decimal.MaxValue;
        }

        /// <summary>
        /// Enable or disable controls based on selected operator
        /// </summary>
        private void UpdateControlsBasedOnSelectedOprator(RelationalOperator op)
        {
            // EQ and NE rule out the relative value and allow an attribute only if any are loaded.
            // Ordering operators allow the relative value and rule out attributes. A disabled
            // checkbox is then unchecked; once Load has attached the handlers, this also
            // re-enables the number input and refreshes the right label.
            if (op == RelationalOperator.EQ || op == RelationalOperator.NE)
            {
                checkBox_USE_RELATIVE.Enabled = groupBox_RELATIVE_VALUE.Enabled = false;
                checkBox_UseAttribute.Enabled = comboBox_Attribute.Items.Count > 0;
            }
            else
            {
                // > >= < <=
                checkBox_USE_RELATIVE.Enabled = true;
                checkBox_UseAttribute.Enabled = false;
            }

            if(!checkBox_UseAttribute.Enabled)
            {
                checkBox_UseAttribute.Checked = false;
            }

            if (!checkBox_USE_RELATIVE.Enabled)
            {
                checkBox_USE_RELATIVE.Checked = false;
            }
        }

        /// <summary>
        /// Rebuilds the combo with standard attribute values first, then UDAs, remembering the
        /// first item that matches the saved condition. It selects that item, or the first item if
        /// nothing matched, then reapplies the operator rules, which depend on the combo's item
        /// count.
        /// </summary>
        private void UpdateAttributes()
        {
            object objItemToSelect = null;

            new StWaitCursor();
            comboBox_Attribute.Items.Clear();
            LoadAttributesStandard(ref objItemToSelect);
            LoadUDAs(ref objItemToSelect);

            // Starts with the number input. Load checks the box again afterwards when the saved
            // condition is an attribute or UDA.
            checkBox_UseAttribute.Checked = false;

            if (comboBox_Attribute.Items.Count > 0)
            {
                if (objItemToSelect != null)
                {
                    comboBox_Attribute.SelectedItem = objItemToSelect;
                }
                if (comboBox_Attribute.SelectedIndex < 0)
                {
                    comboBox_Attribute.SelectedIndex = 0;
                }
            }

            UpdateControlsBasedOnSelectedOprator(RelOperator);
        }

        private void LoadAttributesStandard(ref object objItemToSelect)
        {
            // Only the first grid dimension that matches the left operand's dimension is used; the
            // break ends the search there. Each attribute value of each applicable attribute
            // dimension becomes one combo item.
            foreach (GridItem gridItem in Extension.Processor.CurrentQuery.CurrentGrid.GetAllDimensions(true))
            {
                if (gridItem.Dimension == LeftOperand.Dimension)
                {
                    foreach (string attrDim in gridItem.ApplicableAttributeDimensions)
                    {
                        var attribDescr = new AttributeDescriptor(new MemberEssb[] { new MemberEssb(attrDim) }, new string[0], null);
                        // The descriptor is passed by reference, and its AttrDimType is read after
                        // the call to build each item.
                        object[] avs = Extension.Processor.CurrentQuery.GetAttributeDimValues(ref attribDescr);
                        foreach (string attrValue in avs)
                        {
                            var attrDescrSimple = new AttributeDescriptorSimple(attrValue, attrDim, attribDescr.AttrDimType);
                            
                            // save first matching attribute in case we want to select it
                            if (objItemToSelect == null &&
                                SelModule.DataFilter.Condition.ValueType == FilterValueType.ATTRIBUTE &&
                                SelModule.DataFilter.Condition.Attribute.AttributeDimension == attrValue)
                            {
                                objItemToSelect = attrDescrSimple;
                            }

                            comboBox_Attribute.Items.Add(attrDescrSimple);
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// UDAs are looked up by the dimension of the first left-operand member, and only the first
        /// matching table entry is used.
        /// </summary>
        private void LoadUDAs(ref object objItemToSelect)
        {
            foreach (var kvp in Extension.Processor.CurrentQuery.UdaTable)
            {
                if (kvp.Key == LeftOperand.Base[0].Dimension)
                {
                    foreach (var uda in kvp.Value)
                    {
                        // save first matching attribute in case we want to select it
                        if (objItemToSelect == null &&
                            SelModule.DataFilter.Condition.ValueType == FilterValueType.UDA &&
                            SelModule.DataFilter.Condition.UDA == uda)
                        {
                            objItemToSelect = uda;
                        }
                        comboBox_Attribute.Items.Add(uda);
                    }
                    break;
                }
            }
        }
    }
}
