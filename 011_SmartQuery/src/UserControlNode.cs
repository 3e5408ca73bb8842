/*
 * Shows one filter condition as a flush row: a logical operator label, an optional opening
 * parenthesis and a clickable condition text, all in an autosizing flow panel. Assigning Node
 * copies the condition and operator texts from the node. ValueEntryStart fills and shows a combo
 * box for typing or picking a value, and a committed selection, Enter or Escape hides it again.
 * GroupStart inserts or removes the parenthesis between the operator and the condition.
 */
using System.Windows.Forms;

namespace SmartQuery
{
    public class UserControlNode : BasicFilterSelector
    {
        private Label label_LogicalOperator;
        private LinkLabel linkLabel_Condition;
        private Label label_GroupOpening;
        private FilterNodeDataSelection _node;

        public UserControlNode()
            : base()
        {
            InitializeComponent();
            // These labels are built here rather than in InitializeComponent, with zero margins so
            // the pieces sit without gaps in the flow panel.
            label_LogicalOperator = new Label();
            label_LogicalOperator.Left = 0;
            label_LogicalOperator.AutoSize = true;
            label_LogicalOperator.Margin = new Padding(0);

            linkLabel_Condition = new LinkLabel();
            linkLabel_Condition.Left = 0;
            linkLabel_Condition.AutoSize = true;
            linkLabel_Condition.Margin = new Padding(0);
            linkLabel_Condition.VisitedLinkColor = linkLabel_Condition.LinkColor; // do not change it when visited
            linkLabel_Condition.Click += new System.EventHandler(linkLabel_Condition_Click);

            this.flowLayoutPanel1.Controls.Add(label_LogicalOperator);
            this.flowLayoutPanel1.Controls.Add(linkLabel_Condition);
        }

        private void linkLabel_Condition_Click(object sender, System.EventArgs e)
        {
        }

        protected override void ValueEntryStart(object[] arrPossibleValues)
        {
            // The previous choices are replaced; because autocomplete draws on the list items,
            // typed text is completed from these values.
            comboBox_Data.Items.Clear();
            comboBox_Data.Items.AddRange(arrPossibleValues);
            comboBox_Data.Visible = true;
            comboBox_Data.Focus();
        }

        void DeleteNode(object sender, System.EventArgs args)
        {
        }

        public override FilterNodeDataSelection Node
        {
            get
            {
                return _node;
            }
            set
            {
                // The node must not be null, as its texts are read at once.
                _node = value;
                linkLabel_Condition.Text = _node.ConditionText;
                label_LogicalOperator.Text = _node.LogicalOperationSimpleText;
            }
        }

        public bool ShowLogicalOperator
        {
            set
            {
                // Hiding the operator label leaves the other pieces in place.
                label_LogicalOperator.Visible = value;
            }
        }

        private void ValueEntryFinished(string strEnteredData, bool fCancel)
        {
            comboBox_Data.Visible = false;
            return;
        }

        private void comboBox_Data_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            ValueEntryFinished(comboBox_Data.SelectedItem.ToString(), false);
        }

        private void comboBox_Data_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Enter passes the typed text, and Escape passes an empty string with the cancel flag;
            // other keys keep their normal handling.
            switch (e.KeyCode)
            {
                case Keys.Return:
                    ValueEntryFinished(comboBox_Data.Text, false);
                    return;
                case Keys.Escape:
                    ValueEntryFinished(string.Empty, true);
                    return;
                default:
                    break;
            }
        }

        public override bool GroupStart
        {
            set
            {
                if (value)
                {
                    // The parenthesis label is created once and reused. The panel is cleared and
                    // refilled because Add only appends, and the parenthesis must sit between the
                    // operator and the condition.
                    if (label_GroupOpening == null)
                    {
                        label_GroupOpening = new Label();
                        label_GroupOpening.AutoSize = true;
                        label_GroupOpening.Text = "(";
                    }

                    flowLayoutPanel1.Controls.Clear();
                    flowLayoutPanel1.Controls.Add(label_LogicalOperator);
                    flowLayoutPanel1.Controls.Add(label_GroupOpening);
                    flowLayoutPanel1.Controls.Add(linkLabel_Condition);
                }
                else
                {
                    // Only the parenthesis is removed; the operator and condition keep their
                    // order.
                    if (label_GroupOpening != null)
                    {
                        flowLayoutPanel1.Controls.Remove(label_GroupOpening);
                    }
                }
            }
        }

        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel flowLayoutPanel1;
        private ComboBox comboBox_Data;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.comboBox_Data = new ComboBox();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(0, 0);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // comboBox_Data
            // 
            this.comboBox_Data.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboBox_Data.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBox_Data.FlatStyle = FlatStyle.Popup;
            this.comboBox_Data.FormattingEnabled = true;
            this.comboBox_Data.Location = new System.Drawing.Point(8, 8);
            this.comboBox_Data.Margin = new Padding(0);
            this.comboBox_Data.Name = "comboBox_Data";
            this.comboBox_Data.Size = new System.Drawing.Size(121, 21);
            this.comboBox_Data.TabIndex = 2;
            this.comboBox_Data.Visible = false;
            this.comboBox_Data.SelectionChangeCommitted += new System.EventHandler(this.comboBox_Data_SelectionChangeCommitted);
            this.comboBox_Data.PreviewKeyDown += new PreviewKeyDownEventHandler(this.comboBox_Data_PreviewKeyDown);
            // 
            // UserControlNode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.comboBox_Data);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Margin = new Padding(0);
            this.Name = "UserControlNode";
            this.Size = new System.Drawing.Size(129, 29);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
