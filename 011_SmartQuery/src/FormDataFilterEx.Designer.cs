namespace SmartQuery
{
    partial class FormDataFilterEx
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDataFilterEx));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.button_OK = new System.Windows.Forms.Button();
            this.button_CANCEL = new System.Windows.Forms.Button();
            this.flowLayoutPanelRelativeValue = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBox_USE_RELATIVE = new System.Windows.Forms.CheckBox();
            this.groupBox_RELATIVE_VALUE = new System.Windows.Forms.GroupBox();
            this.numericUpDown_RELATIVE = new System.Windows.Forms.NumericUpDown();
            this.checkBox_PERCENT = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanelDataSection = new System.Windows.Forms.FlowLayoutPanel();
            this.numericUpDown_NUMERIC = new System.Windows.Forms.NumericUpDown();
            this.checkBox_UseAttribute = new System.Windows.Forms.CheckBox();
            this.comboBox_Attribute = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanel_SUMMARY = new System.Windows.Forms.FlowLayoutPanel();
            this.linkLabel_LeftOperand = new System.Windows.Forms.LinkLabel();
            this.linkLabel_Operator = new System.Windows.Forms.LinkLabel();
            this.linkLabel_RightOperand = new System.Windows.Forms.LinkLabel();
            this.flowLayoutPanelRelativeValue.SuspendLayout();
            this.groupBox_RELATIVE_VALUE.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RELATIVE)).BeginInit();
            this.flowLayoutPanelDataSection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NUMERIC)).BeginInit();
            this.flowLayoutPanel_SUMMARY.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Name = "button_OK";
            this.toolTip1.SetToolTip(this.button_OK, resources.GetString("button_OK.ToolTip"));
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // button_CANCEL
            // 
            resources.ApplyResources(this.button_CANCEL, "button_CANCEL");
            this.button_CANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_CANCEL.Name = "button_CANCEL";
            this.toolTip1.SetToolTip(this.button_CANCEL, resources.GetString("button_CANCEL.ToolTip"));
            this.button_CANCEL.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanelRelativeValue
            // 
            resources.ApplyResources(this.flowLayoutPanelRelativeValue, "flowLayoutPanelRelativeValue");
            this.flowLayoutPanelRelativeValue.Controls.Add(this.checkBox_USE_RELATIVE);
            this.flowLayoutPanelRelativeValue.Controls.Add(this.groupBox_RELATIVE_VALUE);
            this.flowLayoutPanelRelativeValue.Name = "flowLayoutPanelRelativeValue";
            this.toolTip1.SetToolTip(this.flowLayoutPanelRelativeValue, resources.GetString("flowLayoutPanelRelativeValue.ToolTip"));
            // 
            // checkBox_USE_RELATIVE
            // 
            resources.ApplyResources(this.checkBox_USE_RELATIVE, "checkBox_USE_RELATIVE");
            this.checkBox_USE_RELATIVE.Name = "checkBox_USE_RELATIVE";
            this.toolTip1.SetToolTip(this.checkBox_USE_RELATIVE, resources.GetString("checkBox_USE_RELATIVE.ToolTip"));
            this.checkBox_USE_RELATIVE.UseVisualStyleBackColor = true;
            this.checkBox_USE_RELATIVE.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            // 
            // groupBox_RELATIVE_VALUE
            // 
            resources.ApplyResources(this.groupBox_RELATIVE_VALUE, "groupBox_RELATIVE_VALUE");
            this.groupBox_RELATIVE_VALUE.Controls.Add(this.numericUpDown_RELATIVE);
            this.groupBox_RELATIVE_VALUE.Controls.Add(this.checkBox_PERCENT);
            this.groupBox_RELATIVE_VALUE.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox_RELATIVE_VALUE.Name = "groupBox_RELATIVE_VALUE";
            this.groupBox_RELATIVE_VALUE.TabStop = false;
            this.groupBox_RELATIVE_VALUE.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.toolTip1.SetToolTip(this.groupBox_RELATIVE_VALUE, resources.GetString("groupBox_RELATIVE_VALUE.ToolTip"));
            // 
            // numericUpDown_RELATIVE
            // 
            resources.ApplyResources(this.numericUpDown_RELATIVE, "numericUpDown_RELATIVE");
            this.numericUpDown_RELATIVE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDown_RELATIVE.Name = "numericUpDown_RELATIVE";
            this.toolTip1.SetToolTip(this.numericUpDown_RELATIVE, resources.GetString("numericUpDown_RELATIVE.ToolTip"));
            // 
            // checkBox_PERCENT
            // 
            resources.ApplyResources(this.checkBox_PERCENT, "checkBox_PERCENT");
            this.checkBox_PERCENT.Name = "checkBox_PERCENT";
            this.toolTip1.SetToolTip(this.checkBox_PERCENT, resources.GetString("checkBox_PERCENT.ToolTip"));
            this.checkBox_PERCENT.UseVisualStyleBackColor = true;
            this.checkBox_PERCENT.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            // 
            // flowLayoutPanelDataSection
            // 
            resources.ApplyResources(this.flowLayoutPanelDataSection, "flowLayoutPanelDataSection");
            this.flowLayoutPanelDataSection.Controls.Add(this.numericUpDown_NUMERIC);
            this.flowLayoutPanelDataSection.Controls.Add(this.checkBox_UseAttribute);
            this.flowLayoutPanelDataSection.Controls.Add(this.comboBox_Attribute);
            this.flowLayoutPanelDataSection.Name = "flowLayoutPanelDataSection";
            this.toolTip1.SetToolTip(this.flowLayoutPanelDataSection, resources.GetString("flowLayoutPanelDataSection.ToolTip"));
            // 
            // numericUpDown_NUMERIC
            // 
            resources.ApplyResources(this.numericUpDown_NUMERIC, "numericUpDown_NUMERIC");
            this.numericUpDown_NUMERIC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDown_NUMERIC.DecimalPlaces = 2;
            this.numericUpDown_NUMERIC.Name = "numericUpDown_NUMERIC";
            this.toolTip1.SetToolTip(this.numericUpDown_NUMERIC, resources.GetString("numericUpDown_NUMERIC.ToolTip"));
            // 
            // checkBox_UseAttribute
            // 
            resources.ApplyResources(this.checkBox_UseAttribute, "checkBox_UseAttribute");
            this.checkBox_UseAttribute.Name = "checkBox_UseAttribute";
            this.toolTip1.SetToolTip(this.checkBox_UseAttribute, resources.GetString("checkBox_UseAttribute.ToolTip"));
            this.checkBox_UseAttribute.UseVisualStyleBackColor = true;
            this.checkBox_UseAttribute.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            // 
            // comboBox_Attribute
            // 
            resources.ApplyResources(this.comboBox_Attribute, "comboBox_Attribute");
            this.comboBox_Attribute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Attribute.FormattingEnabled = true;
            this.comboBox_Attribute.Name = "comboBox_Attribute";
            this.toolTip1.SetToolTip(this.comboBox_Attribute, resources.GetString("comboBox_Attribute.ToolTip"));
            // 
            // flowLayoutPanel_SUMMARY
            // 
            resources.ApplyResources(this.flowLayoutPanel_SUMMARY, "flowLayoutPanel_SUMMARY");
            this.flowLayoutPanel_SUMMARY.BackColor = System.Drawing.Color.White; this.flowLayoutPanel_SUMMARY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel_SUMMARY.Controls.Add(this.linkLabel_LeftOperand);
            this.flowLayoutPanel_SUMMARY.Controls.Add(this.linkLabel_Operator);
            this.flowLayoutPanel_SUMMARY.Controls.Add(this.linkLabel_RightOperand);
            this.flowLayoutPanel_SUMMARY.Name = "flowLayoutPanel_SUMMARY";
            this.toolTip1.SetToolTip(this.flowLayoutPanel_SUMMARY, resources.GetString("flowLayoutPanel_SUMMARY.ToolTip"));
            // 
            // linkLabel_LeftOperand
            // 
            resources.ApplyResources(this.linkLabel_LeftOperand, "linkLabel_LeftOperand");
            this.linkLabel_LeftOperand.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabel_LeftOperand.Name = "linkLabel_LeftOperand";
            this.linkLabel_LeftOperand.TabStop = true;
            this.toolTip1.SetToolTip(this.linkLabel_LeftOperand, resources.GetString("linkLabel_LeftOperand.ToolTip"));
            // 
            // linkLabel_Operator
            // 
            resources.ApplyResources(this.linkLabel_Operator, "linkLabel_Operator");
            this.linkLabel_Operator.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabel_Operator.Name = "linkLabel_Operator";
            this.linkLabel_Operator.TabStop = true;
            this.toolTip1.SetToolTip(this.linkLabel_Operator, resources.GetString("linkLabel_Operator.ToolTip"));
            // 
            // linkLabel_RightOperand
            // 
            resources.ApplyResources(this.linkLabel_RightOperand, "linkLabel_RightOperand");
            this.linkLabel_RightOperand.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabel_RightOperand.Name = "linkLabel_RightOperand";
            this.linkLabel_RightOperand.TabStop = true;
            this.toolTip1.SetToolTip(this.linkLabel_RightOperand, resources.GetString("linkLabel_RightOperand.ToolTip"));
            // 
            // FormDataFilterEx
            //
            this.AcceptButton = this.button_OK;
            resources.ApplyResources(this, "$this");
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_CANCEL;
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_CANCEL);
            this.Controls.Add(this.flowLayoutPanel_SUMMARY);
            this.Controls.Add(this.flowLayoutPanelDataSection);
            this.Controls.Add(this.flowLayoutPanelRelativeValue);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDataFilterEx";
            this.ShowIcon = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.FormDataFilterEx_Load);
            this.flowLayoutPanelRelativeValue.ResumeLayout(false);
            this.flowLayoutPanelRelativeValue.PerformLayout();
            this.groupBox_RELATIVE_VALUE.ResumeLayout(false);
            this.groupBox_RELATIVE_VALUE.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RELATIVE)).EndInit();
            this.flowLayoutPanelDataSection.ResumeLayout(false);
            this.flowLayoutPanelDataSection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NUMERIC)).EndInit();
            this.flowLayoutPanel_SUMMARY.ResumeLayout(false);
            this.flowLayoutPanel_SUMMARY.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_CANCEL;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelRelativeValue;
        private System.Windows.Forms.CheckBox checkBox_USE_RELATIVE;
        private System.Windows.Forms.GroupBox groupBox_RELATIVE_VALUE;
        private System.Windows.Forms.NumericUpDown numericUpDown_RELATIVE;
        private System.Windows.Forms.CheckBox checkBox_PERCENT;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelDataSection;
        private System.Windows.Forms.NumericUpDown numericUpDown_NUMERIC;
        private System.Windows.Forms.CheckBox checkBox_UseAttribute;
        private System.Windows.Forms.ComboBox comboBox_Attribute;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_SUMMARY;
        private System.Windows.Forms.LinkLabel linkLabel_LeftOperand;
        private System.Windows.Forms.LinkLabel linkLabel_Operator;
        private System.Windows.Forms.LinkLabel linkLabel_RightOperand;
    }
}
