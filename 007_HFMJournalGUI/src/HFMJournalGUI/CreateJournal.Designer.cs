using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SVUtilities;
using Journals;
using Oracle.SmartView.Interop.SVRC;
using Journals.Properties;

namespace HFMJournalGUI
{
    public partial class CreateJournal : Form
    {
        #region Designer Partial

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds a component that needs it, hence the
            // check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTemplate = new System.Windows.Forms.TableLayoutPanel();
            this.rbtnRecurring = new System.Windows.Forms.RadioButton();
            this.rbtnStandard = new System.Windows.Forms.RadioButton();
            this.rbtnBlankJournal = new System.Windows.Forms.RadioButton();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.tblpnlPOV = new System.Windows.Forms.TableLayoutPanel();
            this.cboValue = new System.Windows.Forms.ComboBox();
            this.lblValue = new System.Windows.Forms.Label();
            this.cboPeriod = new System.Windows.Forms.ComboBox();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.cboYear = new System.Windows.Forms.ComboBox();
            this.lblYear = new System.Windows.Forms.Label();
            this.cboScenario = new System.Windows.Forms.ComboBox();
            this.lblScenario = new System.Windows.Forms.Label();
            this.lblPOV = new System.Windows.Forms.Label();
            this.sctrTemplatesList = new System.Windows.Forms.SplitContainer();
            this.lvwJrnlTemplatesList = new System.Windows.Forms.ListView();
            this.tlbFilters = new System.Windows.Forms.ToolStrip();
            this.btnResetFilter = new System.Windows.Forms.ToolStripButton();
            this.tsbApplyFilters = new System.Windows.Forms.ToolStripButton();
            this.chlBalanceTypes = new System.Windows.Forms.CheckedListBox();
            this.lblBalanceTypes = new System.Windows.Forms.Label();
            this.tlsSearchEntity = new System.Windows.Forms.ToolStrip();
            this.tsbEntitySearch = new System.Windows.Forms.ToolStripButton();
            this.lblEntity = new System.Windows.Forms.Label();
            this.txtEntity = new System.Windows.Forms.TextBox();
            this.lblGroup = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtGroup = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblLabel = new System.Windows.Forms.Label();
            this.txtLabel = new System.Windows.Forms.TextBox();
            this.lblFilters = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCreate = new System.Windows.Forms.Button();
            this.pnlTemplate.SuspendLayout();
            this.tblpnlPOV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sctrTemplatesList)).BeginInit();
            this.sctrTemplatesList.Panel1.SuspendLayout();
            this.sctrTemplatesList.Panel2.SuspendLayout();
            this.sctrTemplatesList.SuspendLayout();
            this.tlbFilters.SuspendLayout();
            this.tlsSearchEntity.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTemplate
            // 
            this.pnlTemplate.ColumnCount = 4;
            this.pnlTemplate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlTemplate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlTemplate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlTemplate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 225F));
            this.pnlTemplate.Controls.Add(this.rbtnRecurring, 2, 1);
            this.pnlTemplate.Controls.Add(this.rbtnStandard, 1, 1);
            this.pnlTemplate.Controls.Add(this.rbtnBlankJournal, 0, 1);
            this.pnlTemplate.Controls.Add(this.lblTemplate, 0, 0);
            this.pnlTemplate.Location = new System.Drawing.Point(0, 49);
            this.pnlTemplate.Name = "pnlTemplate";
            this.pnlTemplate.RowCount = 2;
            this.pnlTemplate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlTemplate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlTemplate.Size = new System.Drawing.Size(739, 43);
            this.pnlTemplate.TabIndex = 1;
            // 
            // rbtnRecurring
            // 
            this.rbtnRecurring.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.rbtnRecurring.AutoSize = true;
            this.rbtnRecurring.Location = new System.Drawing.Point(388, 23);
            this.rbtnRecurring.Name = "rbtnRecurring";
            this.rbtnRecurring.Size = new System.Drawing.Size(123, 17);
            this.rbtnRecurring.TabIndex = 3;
            this.rbtnRecurring.TabStop = true;
            this.rbtnRecurring.Text = "Recurring Templates";
            this.rbtnRecurring.UseVisualStyleBackColor = true;
            this.rbtnRecurring.CheckedChanged += new System.EventHandler(this.JournalTemplateSelectionChange);
            // 
            // rbtnStandard
            // 
            this.rbtnStandard.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rbtnStandard.AutoSize = true;
            this.rbtnStandard.Location = new System.Drawing.Point(184, 23);
            this.rbtnStandard.Name = "rbtnStandard";
            this.rbtnStandard.Size = new System.Drawing.Size(120, 17);
            this.rbtnStandard.TabIndex = 2;
            this.rbtnStandard.TabStop = true;
            this.rbtnStandard.Text = "Standard Templates";
            this.rbtnStandard.UseVisualStyleBackColor = true;
            this.rbtnStandard.CheckedChanged += new System.EventHandler(this.JournalTemplateSelectionChange);
            // 
            // rbtnBlankJournal
            // 
            this.rbtnBlankJournal.AutoSize = true;
            this.rbtnBlankJournal.Location = new System.Drawing.Point(3, 23);
            this.rbtnBlankJournal.Name = "rbtnBlankJournal";
            this.rbtnBlankJournal.Size = new System.Drawing.Size(98, 17);
            this.rbtnBlankJournal.TabIndex = 1;
            this.rbtnBlankJournal.TabStop = true;
            this.rbtnBlankJournal.Text = "A blank Journal";
            this.rbtnBlankJournal.UseVisualStyleBackColor = true;
            this.rbtnBlankJournal.CheckedChanged += new System.EventHandler(this.JournalTemplateSelectionChange);
            // 
            // lblTemplate
            // 
            this.lblTemplate.AutoSize = true;
            this.pnlTemplate.SetColumnSpan(this.lblTemplate, 4);
            this.lblTemplate.Location = new System.Drawing.Point(3, 3);
            this.lblTemplate.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(51, 13);
            this.lblTemplate.TabIndex = 0;
            this.lblTemplate.Text = "Template";
            // 
            // tblpnlPOV
            // 
            this.tblpnlPOV.AllowDrop = true;
            this.tblpnlPOV.ColumnCount = 8;
            this.tblpnlPOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblpnlPOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblpnlPOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblpnlPOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblpnlPOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblpnlPOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblpnlPOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblpnlPOV.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblpnlPOV.Controls.Add(this.cboValue, 7, 1);
            this.tblpnlPOV.Controls.Add(this.lblValue, 6, 1);
            this.tblpnlPOV.Controls.Add(this.cboPeriod, 5, 1);
            this.tblpnlPOV.Controls.Add(this.lblPeriod, 4, 1);
            this.tblpnlPOV.Controls.Add(this.cboYear, 3, 1);
            this.tblpnlPOV.Controls.Add(this.lblYear, 2, 1);
            this.tblpnlPOV.Controls.Add(this.cboScenario, 1, 1);
            this.tblpnlPOV.Controls.Add(this.lblScenario, 0, 1);
            this.tblpnlPOV.Controls.Add(this.lblPOV, 0, 0);
            this.tblpnlPOV.Location = new System.Drawing.Point(0, 0);
            this.tblpnlPOV.Name = "tblpnlPOV";
            this.tblpnlPOV.RowCount = 2;
            this.tblpnlPOV.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tblpnlPOV.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tblpnlPOV.Size = new System.Drawing.Size(739, 43);
            this.tblpnlPOV.TabIndex = 0;
            // 
            // cboValue
            // 
            this.cboValue.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboValue.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboValue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboValue.FormattingEnabled = true;
            this.cboValue.Location = new System.Drawing.Point(556, 19);
            this.cboValue.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cboValue.Name = "cboValue";
            this.cboValue.Size = new System.Drawing.Size(180, 21);
            this.cboValue.TabIndex = 8;
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new System.Drawing.Point(518, 22);
            this.lblValue.Margin = new System.Windows.Forms.Padding(3, 6, 1, 0);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(37, 13);
            this.lblValue.TabIndex = 7;
            this.lblValue.Text = "Value:";
            this.lblValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cboPeriod
            // 
            this.cboPeriod.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboPeriod.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboPeriod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPeriod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboPeriod.FormattingEnabled = true;
            this.cboPeriod.Location = new System.Drawing.Point(395, 19);
            this.cboPeriod.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.cboPeriod.Name = "cboPeriod";
            this.cboPeriod.Size = new System.Drawing.Size(120, 21);
            this.cboPeriod.TabIndex = 6;
            // 
            // lblPeriod
            // 
            this.lblPeriod.AutoSize = true;
            this.lblPeriod.Location = new System.Drawing.Point(354, 22);
            this.lblPeriod.Margin = new System.Windows.Forms.Padding(3, 6, 1, 0);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(40, 13);
            this.lblPeriod.TabIndex = 5;
            this.lblPeriod.Text = "Period:";
            this.lblPeriod.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cboYear
            // 
            this.cboYear.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboYear.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboYear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboYear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboYear.FormattingEnabled = true;
            this.cboYear.Location = new System.Drawing.Point(268, 19);
            this.cboYear.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.cboYear.Name = "cboYear";
            this.cboYear.Size = new System.Drawing.Size(83, 21);
            this.cboYear.TabIndex = 4;
            // 
            // lblYear
            // 
            this.lblYear.AutoSize = true;
            this.lblYear.Location = new System.Drawing.Point(235, 22);
            this.lblYear.Margin = new System.Windows.Forms.Padding(3, 6, 1, 0);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(32, 13);
            this.lblYear.TabIndex = 3;
            this.lblYear.Text = "Year:";
            this.lblYear.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cboScenario
            // 
            this.cboScenario.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboScenario.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboScenario.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboScenario.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboScenario.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboScenario.FormattingEnabled = true;
            this.cboScenario.Location = new System.Drawing.Point(56, 19);
            this.cboScenario.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.cboScenario.Name = "cboScenario";
            this.cboScenario.Size = new System.Drawing.Size(176, 21);
            this.cboScenario.TabIndex = 2;
            // 
            // lblScenario
            // 
            this.lblScenario.AutoSize = true;
            this.lblScenario.Location = new System.Drawing.Point(3, 22);
            this.lblScenario.Margin = new System.Windows.Forms.Padding(3, 6, 1, 0);
            this.lblScenario.Name = "lblScenario";
            this.lblScenario.Size = new System.Drawing.Size(52, 13);
            this.lblScenario.TabIndex = 1;
            this.lblScenario.Text = "Scenario:";
            // 
            // lblPOV
            // 
            this.lblPOV.AutoSize = true;
            this.tblpnlPOV.SetColumnSpan(this.lblPOV, 8);
            this.lblPOV.Location = new System.Drawing.Point(3, 3);
            this.lblPOV.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblPOV.Name = "lblPOV";
            this.lblPOV.Size = new System.Drawing.Size(71, 13);
            this.lblPOV.TabIndex = 0;
            this.lblPOV.Text = "Point Of View";
            // 
            // sctrTemplatesList
            // 
            this.sctrTemplatesList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sctrTemplatesList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.sctrTemplatesList.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.sctrTemplatesList.IsSplitterFixed = true;
            this.sctrTemplatesList.Location = new System.Drawing.Point(0, 95);
            this.sctrTemplatesList.Name = "sctrTemplatesList";
            // 
            // sctrTemplatesList.Panel1
            // 
            this.sctrTemplatesList.Panel1.Controls.Add(this.lvwJrnlTemplatesList);
            // 
            // sctrTemplatesList.Panel2
            // 
            this.sctrTemplatesList.Panel2.Controls.Add(this.tlbFilters);
            this.sctrTemplatesList.Panel2.Controls.Add(this.chlBalanceTypes);
            this.sctrTemplatesList.Panel2.Controls.Add(this.lblBalanceTypes);
            this.sctrTemplatesList.Panel2.Controls.Add(this.tlsSearchEntity);
            this.sctrTemplatesList.Panel2.Controls.Add(this.lblEntity);
            this.sctrTemplatesList.Panel2.Controls.Add(this.txtEntity);
            this.sctrTemplatesList.Panel2.Controls.Add(this.lblGroup);
            this.sctrTemplatesList.Panel2.Controls.Add(this.txtDescription);
            this.sctrTemplatesList.Panel2.Controls.Add(this.txtGroup);
            this.sctrTemplatesList.Panel2.Controls.Add(this.lblDescription);
            this.sctrTemplatesList.Panel2.Controls.Add(this.lblLabel);
            this.sctrTemplatesList.Panel2.Controls.Add(this.txtLabel);
            this.sctrTemplatesList.Panel2.Controls.Add(this.lblFilters);
            this.sctrTemplatesList.Size = new System.Drawing.Size(739, 337);
            this.sctrTemplatesList.SplitterDistance = 505;
            this.sctrTemplatesList.TabIndex = 2;
            this.sctrTemplatesList.TabStop = false;
            // 
            // lvwJrnlTemplatesList
            // 
            this.lvwJrnlTemplatesList.AllowColumnReorder = true;
            this.lvwJrnlTemplatesList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwJrnlTemplatesList.FullRowSelect = true;
            this.lvwJrnlTemplatesList.GridLines = true;
            this.lvwJrnlTemplatesList.HideSelection = false;
            this.lvwJrnlTemplatesList.Location = new System.Drawing.Point(4, 3);
            this.lvwJrnlTemplatesList.Name = "lvwJrnlTemplatesList";
            this.lvwJrnlTemplatesList.Size = new System.Drawing.Size(494, 327);
            this.lvwJrnlTemplatesList.TabIndex = 0;
            this.lvwJrnlTemplatesList.UseCompatibleStateImageBehavior = false;
            this.lvwJrnlTemplatesList.View = System.Windows.Forms.View.Details;
            // 
            // tlbFilters
            // 
            this.tlbFilters.AutoSize = false;
            this.tlbFilters.Dock = System.Windows.Forms.DockStyle.None;
            this.tlbFilters.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlbFilters.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnResetFilter,
            this.tsbApplyFilters});
            this.tlbFilters.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tlbFilters.Location = new System.Drawing.Point(7, 24);
            this.tlbFilters.Name = "tlbFilters";
            this.tlbFilters.Size = new System.Drawing.Size(175, 25);
            this.tlbFilters.Stretch = true;
            this.tlbFilters.TabIndex = 1;
            this.tlbFilters.TabStop = true;
            this.tlbFilters.Text = "Filters";
            // 
            // btnResetFilter
            // 
            this.btnResetFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnResetFilter.Image = global::Journals.Properties.Resources.journal_resetfilter_16_ena;
            this.btnResetFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnResetFilter.Name = "btnResetFilter";
            this.btnResetFilter.Size = new System.Drawing.Size(23, 22);
            this.btnResetFilter.Text = "Reset";
            this.btnResetFilter.ToolTipText = "Reset Current Filter";
            this.btnResetFilter.Click += new System.EventHandler(this.btnResetFilter_Click);
            // 
            // tsbApplyFilters
            // 
            this.tsbApplyFilters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbApplyFilters.Image = global::Journals.Properties.Resources.journal_applyfilter_16_ena;
            this.tsbApplyFilters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbApplyFilters.Name = "tsbApplyFilters";
            this.tsbApplyFilters.Size = new System.Drawing.Size(23, 22);
            this.tsbApplyFilters.Text = "Apply";
            this.tsbApplyFilters.ToolTipText = "Apply Filters";
            this.tsbApplyFilters.Click += new System.EventHandler(this.tsbApplyFilters_Click);
            // 
            // chlBalanceTypes
            // 
            this.chlBalanceTypes.CheckOnClick = true;
            this.chlBalanceTypes.FormattingEnabled = true;
            this.chlBalanceTypes.Items.AddRange(new object[] {
            "All",
            "Unbalanced",
            "Balanced By Entity",
            "Balanced"});
            this.chlBalanceTypes.Location = new System.Drawing.Point(8, 265);
            this.chlBalanceTypes.Name = "chlBalanceTypes";
            this.chlBalanceTypes.Size = new System.Drawing.Size(175, 64);
            this.chlBalanceTypes.TabIndex = 12;
            this.chlBalanceTypes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chlBalanceTypes_ItemCheck);
            // 
            // lblBalanceTypes
            // 
            this.lblBalanceTypes.AutoSize = true;
            this.lblBalanceTypes.Location = new System.Drawing.Point(5, 250);
            this.lblBalanceTypes.Name = "lblBalanceTypes";
            this.lblBalanceTypes.Size = new System.Drawing.Size(78, 13);
            this.lblBalanceTypes.TabIndex = 11;
            this.lblBalanceTypes.Text = "Balance Types";
            // 
            // tlsSearchEntity
            // 
            this.tlsSearchEntity.AutoSize = false;
            this.tlsSearchEntity.BackColor = System.Drawing.SystemColors.Control;
            this.tlsSearchEntity.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tlsSearchEntity.CanOverflow = false;
            this.tlsSearchEntity.Dock = System.Windows.Forms.DockStyle.None;
            this.tlsSearchEntity.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlsSearchEntity.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbEntitySearch});
            this.tlsSearchEntity.Location = new System.Drawing.Point(190, 82);
            this.tlsSearchEntity.Name = "tlsSearchEntity";
            this.tlsSearchEntity.Size = new System.Drawing.Size(32, 20);
            this.tlsSearchEntity.TabIndex = 4;
            this.tlsSearchEntity.TabStop = true;
            // 
            // tsbEntitySearch
            // 
            this.tsbEntitySearch.AutoSize = false;
            this.tsbEntitySearch.BackColor = System.Drawing.SystemColors.Control;
            this.tsbEntitySearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tsbEntitySearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEntitySearch.Image = global::Journals.Properties.Resources.member_selection;
            this.tsbEntitySearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEntitySearch.Name = "tsbEntitySearch";
            this.tsbEntitySearch.Size = new System.Drawing.Size(30, 20);
            this.tsbEntitySearch.Text = "Search";
            this.tsbEntitySearch.ToolTipText = "Search";
            this.tsbEntitySearch.Click += new System.EventHandler(this.tsbEntitySearch_Click);
            // 
            // lblEntity
            // 
            this.lblEntity.AutoSize = true;
            this.lblEntity.Location = new System.Drawing.Point(5, 63);
            this.lblEntity.Name = "lblEntity";
            this.lblEntity.Size = new System.Drawing.Size(33, 13);
            this.lblEntity.TabIndex = 2;
            this.lblEntity.Text = "Entity";
            // 
            // txtEntity
            // 
            this.txtEntity.Location = new System.Drawing.Point(8, 82);
            this.txtEntity.Name = "txtEntity";
            this.txtEntity.Size = new System.Drawing.Size(175, 20);
            this.txtEntity.TabIndex = 3;
            this.txtEntity.MouseEnter += new System.EventHandler(this.TextBox_MouseEnter_DisplayToolTip);
            this.txtEntity.MouseLeave += new System.EventHandler(this.TextBox_MouseLeave_HideToolTip);
            this.txtEntity.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TextBox_MouseDown_HideToolTip);
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new System.Drawing.Point(5, 108);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(36, 13);
            this.lblGroup.TabIndex = 5;
            this.lblGroup.Text = "Group";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(7, 217);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(175, 20);
            this.txtDescription.TabIndex = 10;
            this.txtDescription.MouseEnter += new System.EventHandler(this.TextBox_MouseEnter_DisplayToolTip);
            this.txtDescription.MouseLeave += new System.EventHandler(this.TextBox_MouseLeave_HideToolTip);
            this.txtDescription.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TextBox_MouseDown_HideToolTip);
            // 
            // txtGroup
            // 
            this.txtGroup.Location = new System.Drawing.Point(7, 127);
            this.txtGroup.Name = "txtGroup";
            this.txtGroup.Size = new System.Drawing.Size(175, 20);
            this.txtGroup.TabIndex = 6;
            this.txtGroup.MouseEnter += new System.EventHandler(this.TextBox_MouseEnter_DisplayToolTip);
            this.txtGroup.MouseLeave += new System.EventHandler(this.TextBox_MouseLeave_HideToolTip);
            this.txtGroup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TextBox_MouseDown_HideToolTip);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(5, 198);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(60, 13);
            this.lblDescription.TabIndex = 9;
            this.lblDescription.Text = "Description";
            // 
            // lblLabel
            // 
            this.lblLabel.AutoSize = true;
            this.lblLabel.Location = new System.Drawing.Point(5, 153);
            this.lblLabel.Name = "lblLabel";
            this.lblLabel.Size = new System.Drawing.Size(33, 13);
            this.lblLabel.TabIndex = 7;
            this.lblLabel.Text = "Label";
            // 
            // txtLabel
            // 
            this.txtLabel.Location = new System.Drawing.Point(8, 172);
            this.txtLabel.Name = "txtLabel";
            this.txtLabel.Size = new System.Drawing.Size(175, 20);
            this.txtLabel.TabIndex = 8;
            this.txtLabel.MouseEnter += new System.EventHandler(this.TextBox_MouseEnter_DisplayToolTip);
            this.txtLabel.MouseLeave += new System.EventHandler(this.TextBox_MouseLeave_HideToolTip);
            this.txtLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TextBox_MouseDown_HideToolTip);
            // 
            // lblFilters
            // 
            this.lblFilters.AutoSize = true;
            this.lblFilters.Location = new System.Drawing.Point(5, 5);
            this.lblFilters.Name = "lblFilters";
            this.lblFilters.Size = new System.Drawing.Size(34, 13);
            this.lblFilters.TabIndex = 0;
            this.lblFilters.Text = "Filters";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(652, 439);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(83, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCreate
            // 
            this.btnCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreate.Location = new System.Drawing.Point(561, 439);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(88, 23);
            this.btnCreate.TabIndex = 3;
            this.btnCreate.Text = "Create";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // CreateJournal
            // 
            this.AcceptButton = this.btnCreate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(739, 468);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.sctrTemplatesList);
            this.Controls.Add(this.tblpnlPOV);
            this.Controls.Add(this.pnlTemplate);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(755, 506);
            this.Name = "CreateJournal";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Journal";
            this.Load += new System.EventHandler(this.CreateJournal_Load);
            this.Shown += new System.EventHandler(this.CreateJournal_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDown_HideToolTip);
            this.pnlTemplate.ResumeLayout(false);
            this.pnlTemplate.PerformLayout();
            this.tblpnlPOV.ResumeLayout(false);
            this.tblpnlPOV.PerformLayout();
            this.sctrTemplatesList.Panel1.ResumeLayout(false);
            this.sctrTemplatesList.Panel2.ResumeLayout(false);
            this.sctrTemplatesList.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sctrTemplatesList)).EndInit();
            this.sctrTemplatesList.ResumeLayout(false);
            this.tlbFilters.ResumeLayout(false);
            this.tlbFilters.PerformLayout();
            this.tlsSearchEntity.ResumeLayout(false);
            this.tlsSearchEntity.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Customize the Initialization done by InitializeComponent() with a custom renderer
        /// Done for all toolstrips, and menustrip
        /// </summary>
        private void CustomInitialization()
        {
            // One renderer is shared by both toolstrips. This must run after InitializeComponent,
            // which creates them.
            var renderer = new MyToolStripRenderer();

            tlsSearchEntity.Renderer = renderer;
            tlbFilters.Renderer = renderer;
        }


        #endregion

        private System.Windows.Forms.TableLayoutPanel pnlTemplate;
        private System.Windows.Forms.RadioButton rbtnStandard;
        private System.Windows.Forms.RadioButton rbtnBlankJournal;
        private System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.TableLayoutPanel tblpnlPOV;
        /// <summary>
        /// Disabled for recurring templates, but still read when a journal is created.
        /// </summary>
        private System.Windows.Forms.ComboBox cboValue;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.ComboBox cboPeriod;
        private System.Windows.Forms.Label lblPeriod;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.ComboBox cboScenario;
        private System.Windows.Forms.Label lblScenario;
        private System.Windows.Forms.Label lblPOV;
        private System.Windows.Forms.RadioButton rbtnRecurring;
        private System.Windows.Forms.SplitContainer sctrTemplatesList;
        /// <summary>
        /// Each item's Tag holds the template id; MultiSelect is switched per template type.
        /// </summary>
        private System.Windows.Forms.ListView lvwJrnlTemplatesList;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnCreate;
        /// <summary>
        /// The designer items are replaced in the constructor, and index 0 must remain the All
        /// entry.
        /// </summary>
        private System.Windows.Forms.CheckedListBox chlBalanceTypes;
        private System.Windows.Forms.Label lblBalanceTypes;
        private System.Windows.Forms.ToolStrip tlsSearchEntity;
        private System.Windows.Forms.ToolStripButton tsbEntitySearch;
        private Label lblEntity;
        private TextBox txtEntity;
        private Label lblGroup;
        private TextBox txtDescription;
        private TextBox txtGroup;
        private Label lblDescription;
        private Label lblLabel;
        private TextBox txtLabel;
        private Label lblFilters;
        private ToolStrip tlbFilters;
        private ToolStripButton btnResetFilter;
        private ToolStripButton tsbApplyFilters;
        private ComboBox cboYear;
    }
}
