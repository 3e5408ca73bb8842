using System;
using System.Windows.Forms;

namespace HFMJournalGUI
{
    partial class JournalProperty
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label lblStatus;
        private ComboBox cboStatus;
        private Label lblBalanceType;
        private ComboBox cboBalanceType;
        private Label lblType;
        private ComboBox cboType;
        private Label lblGroup;
        private ComboBox cboGroup;
        private Label lblSecurityClass;
        private ComboBox cboSecurityClass;
        private Button btnOk;
        private Button btnCancel;
        private Label lblLabel;
        private TextBox txtLabel;
        private Label lblDescription;
        private TextBox txtDescription;
        private TableLayoutPanel tblpnlJournalProperties;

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
            this.lblStatus = new System.Windows.Forms.Label();
            this.cboStatus = new System.Windows.Forms.ComboBox();
            this.lblBalanceType = new System.Windows.Forms.Label();
            this.cboBalanceType = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.lblGroup = new System.Windows.Forms.Label();
            this.cboGroup = new System.Windows.Forms.ComboBox();
            this.lblSecurityClass = new System.Windows.Forms.Label();
            this.cboSecurityClass = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblLabel = new System.Windows.Forms.Label();
            this.txtLabel = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.tblpnlJournalProperties = new System.Windows.Forms.TableLayoutPanel();
            this.tblpnlJournalProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(3, 252);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(40, 13);
            this.lblStatus.TabIndex = 12;
            this.lblStatus.Text = "Status:";
            // 
            // cboStatus
            // 
            this.cboStatus.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboStatus.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboStatus.FormattingEnabled = true;
            this.cboStatus.Location = new System.Drawing.Point(85, 248);
            this.cboStatus.Margin = new System.Windows.Forms.Padding(3, 8, 8, 8);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Size = new System.Drawing.Size(249, 21);
            this.cboStatus.TabIndex = 13;
            // 
            // lblBalanceType
            // 
            this.lblBalanceType.AutoSize = true;
            this.lblBalanceType.Location = new System.Drawing.Point(3, 104);
            this.lblBalanceType.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblBalanceType.Name = "lblBalanceType";
            this.lblBalanceType.Size = new System.Drawing.Size(76, 13);
            this.lblBalanceType.TabIndex = 4;
            this.lblBalanceType.Text = "Balance Type:";
            // 
            // cboBalanceType
            // 
            this.cboBalanceType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboBalanceType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboBalanceType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboBalanceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBalanceType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboBalanceType.FormattingEnabled = true;
            this.cboBalanceType.Location = new System.Drawing.Point(85, 100);
            this.cboBalanceType.Margin = new System.Windows.Forms.Padding(3, 8, 8, 8);
            this.cboBalanceType.Name = "cboBalanceType";
            this.cboBalanceType.Size = new System.Drawing.Size(249, 21);
            this.cboBalanceType.TabIndex = 5;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(3, 141);
            this.lblType.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(34, 13);
            this.lblType.TabIndex = 6;
            this.lblType.Text = "Type:";
            // 
            // cboType
            // 
            this.cboType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboType.FormattingEnabled = true;
            this.cboType.Location = new System.Drawing.Point(85, 137);
            this.cboType.Margin = new System.Windows.Forms.Padding(3, 8, 8, 8);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(249, 21);
            this.cboType.TabIndex = 7;
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new System.Drawing.Point(3, 178);
            this.lblGroup.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(39, 13);
            this.lblGroup.TabIndex = 8;
            this.lblGroup.Text = "Group:";
            // 
            // cboGroup
            // 
            this.cboGroup.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboGroup.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboGroup.FormattingEnabled = true;
            this.cboGroup.Location = new System.Drawing.Point(85, 174);
            this.cboGroup.Margin = new System.Windows.Forms.Padding(3, 8, 8, 8);
            this.cboGroup.Name = "cboGroup";
            this.cboGroup.Size = new System.Drawing.Size(249, 21);
            this.cboGroup.TabIndex = 9;
            // 
            // lblSecurityClass
            // 
            this.lblSecurityClass.AutoSize = true;
            this.lblSecurityClass.Location = new System.Drawing.Point(3, 215);
            this.lblSecurityClass.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblSecurityClass.Name = "lblSecurityClass";
            this.lblSecurityClass.Size = new System.Drawing.Size(76, 13);
            this.lblSecurityClass.TabIndex = 10;
            this.lblSecurityClass.Text = "Security Class:";
            // 
            // cboSecurityClass
            // 
            this.cboSecurityClass.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboSecurityClass.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboSecurityClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboSecurityClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSecurityClass.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboSecurityClass.FormattingEnabled = true;
            this.cboSecurityClass.Location = new System.Drawing.Point(85, 211);
            this.cboSecurityClass.Margin = new System.Windows.Forms.Padding(3, 8, 8, 8);
            this.cboSecurityClass.Name = "cboSecurityClass";
            this.cboSecurityClass.Size = new System.Drawing.Size(249, 21);
            this.cboSecurityClass.TabIndex = 11;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(164, 283);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(83, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(253, 283);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(83, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblLabel
            // 
            this.lblLabel.AutoSize = true;
            this.lblLabel.Location = new System.Drawing.Point(3, 12);
            this.lblLabel.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblLabel.Name = "lblLabel";
            this.lblLabel.Size = new System.Drawing.Size(36, 13);
            this.lblLabel.TabIndex = 0;
            this.lblLabel.Text = "Label:";
            // 
            // txtLabel
            // 
            this.txtLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLabel.Location = new System.Drawing.Point(85, 8);
            this.txtLabel.Margin = new System.Windows.Forms.Padding(3, 8, 8, 8);
            this.txtLabel.Name = "txtLabel";
            this.txtLabel.Size = new System.Drawing.Size(249, 20);
            this.txtLabel.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(3, 48);
            this.lblDescription.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(63, 13);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDescription.Location = new System.Drawing.Point(85, 44);
            this.txtDescription.Margin = new System.Windows.Forms.Padding(3, 8, 8, 8);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDescription.Size = new System.Drawing.Size(249, 40);
            this.txtDescription.TabIndex = 3;
            // 
            // tblpnlJournalProperties
            // 
            this.tblpnlJournalProperties.AllowDrop = true;
            this.tblpnlJournalProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tblpnlJournalProperties.AutoSize = true;
            this.tblpnlJournalProperties.ColumnCount = 2;
            this.tblpnlJournalProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblpnlJournalProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 260F));
            this.tblpnlJournalProperties.Controls.Add(this.txtDescription, 1, 1);
            this.tblpnlJournalProperties.Controls.Add(this.cboStatus, 1, 6);
            this.tblpnlJournalProperties.Controls.Add(this.cboSecurityClass, 1, 5);
            this.tblpnlJournalProperties.Controls.Add(this.lblStatus, 0, 6);
            this.tblpnlJournalProperties.Controls.Add(this.lblDescription, 0, 1);
            this.tblpnlJournalProperties.Controls.Add(this.lblSecurityClass, 0, 5);
            this.tblpnlJournalProperties.Controls.Add(this.txtLabel, 1, 0);
            this.tblpnlJournalProperties.Controls.Add(this.cboGroup, 1, 4);
            this.tblpnlJournalProperties.Controls.Add(this.lblBalanceType, 0, 2);
            this.tblpnlJournalProperties.Controls.Add(this.lblGroup, 0, 4);
            this.tblpnlJournalProperties.Controls.Add(this.cboBalanceType, 1, 2);
            this.tblpnlJournalProperties.Controls.Add(this.cboType, 1, 3);
            this.tblpnlJournalProperties.Controls.Add(this.lblType, 0, 3);
            this.tblpnlJournalProperties.Controls.Add(this.lblLabel, 0, 0);
            this.tblpnlJournalProperties.Location = new System.Drawing.Point(1, 1);
            this.tblpnlJournalProperties.Name = "tblpnlJournalProperties";
            this.tblpnlJournalProperties.RowCount = 7;
            this.tblpnlJournalProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpnlJournalProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpnlJournalProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpnlJournalProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpnlJournalProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpnlJournalProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpnlJournalProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpnlJournalProperties.Size = new System.Drawing.Size(342, 277);
            this.tblpnlJournalProperties.TabIndex = 0;
            // 
            // JournalProperty
            // 
            this.AcceptButton = this.btnOk;
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(344, 315);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tblpnlJournalProperties);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JournalProperty";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Journal Property";
            this.Load += new System.EventHandler(this.JournalProperty_Load);
            this.tblpnlJournalProperties.ResumeLayout(false);
            this.tblpnlJournalProperties.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
