/*
 * Lays out the dialog as a one-column table that holds, in order, a title label, a six-column
 * details panel, the toolbar, the entity grid and a Close button. Dispose releases the designer's
 * component container before calling the base Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EntityDetails
{
    partial class EntityDetails
    {
        #region Private members

        /// <summary>
        /// Dispose frees this container only when managed resources are being disposed and the
        /// container exists.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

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
        /// Method to buld custome initialization
        /// </summary>
        private void CustomInitialization()
        {
            // Init toolstrip
            HFMJournalGUI.MyToolStripRenderer toolStripRenderer = new HFMJournalGUI.MyToolStripRenderer();
            // Runs from the constructor after InitializeComponent, because tlbActionToolbar must
            // already exist when its renderer is set.
            this.tlbActionToolbar.Renderer = toolStripRenderer;
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tblpnlEntityDetails = new System.Windows.Forms.TableLayoutPanel();
            this.pnlReportDetails = new System.Windows.Forms.TableLayoutPanel();
            this.txtClientTime = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtParentCurrency = new System.Windows.Forms.TextBox();
            this.txtEntityCurrency = new System.Windows.Forms.TextBox();
            this.txtConsolidationMode = new System.Windows.Forms.TextBox();
            this.txtMissingDataJournalsView = new System.Windows.Forms.TextBox();
            this.txtScenarioView = new System.Windows.Forms.TextBox();
            this.txtReportView = new System.Windows.Forms.TextBox();
            this.lblClientTime = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblEntityCurrency = new System.Windows.Forms.Label();
            this.lblConsolidationMode = new System.Windows.Forms.Label();
            this.lblMissingDataJournalsView = new System.Windows.Forms.Label();
            this.lblScenarioView = new System.Windows.Forms.Label();
            this.txtPOVValue = new System.Windows.Forms.TextBox();
            this.lblReportView = new System.Windows.Forms.Label();
            this.lblPOV = new System.Windows.Forms.Label();
            this.lblParentCurrency = new System.Windows.Forms.Label();
            this.lblReportDetails = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.dgvEntitySearch = new System.Windows.Forms.DataGridView();
            this.tlbActionToolbar = new System.Windows.Forms.ToolStrip();
            this.tlbcboView = new System.Windows.Forms.ToolStripDropDownButton();
            this.tlbmnuRows = new System.Windows.Forms.ToolStripMenuItem();
            this.tlbmnuitemShowAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tlbmnusepRows1 = new System.Windows.Forms.ToolStripSeparator();
            this.tlbSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbExportToExcel = new System.Windows.Forms.ToolStripButton();
            this.tblpnlEntityDetails.SuspendLayout();
            this.pnlReportDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntitySearch)).BeginInit();
            this.tlbActionToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblpnlEntityDetails
            // 
            this.tblpnlEntityDetails.AutoSize = true;
            this.tblpnlEntityDetails.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblpnlEntityDetails.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tblpnlEntityDetails.ColumnCount = 1;
            this.tblpnlEntityDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblpnlEntityDetails.Controls.Add(this.pnlReportDetails, 0, 1);
            this.tblpnlEntityDetails.Controls.Add(this.lblReportDetails, 0, 0);
            this.tblpnlEntityDetails.Controls.Add(this.btnClose, 0, 4);
            this.tblpnlEntityDetails.Controls.Add(this.dgvEntitySearch, 0, 3);
            this.tblpnlEntityDetails.Controls.Add(this.tlbActionToolbar, 0, 2);
            this.tblpnlEntityDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblpnlEntityDetails.Location = new System.Drawing.Point(0, 0);
            this.tblpnlEntityDetails.Name = "tblpnlEntityDetails";
            this.tblpnlEntityDetails.RowCount = 5;
            this.tblpnlEntityDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblpnlEntityDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tblpnlEntityDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblpnlEntityDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblpnlEntityDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblpnlEntityDetails.Size = new System.Drawing.Size(924, 587);
            this.tblpnlEntityDetails.TabIndex = 0;
            // 
            // pnlReportDetails
            // 
            this.pnlReportDetails.AllowDrop = true;
            this.pnlReportDetails.AutoSize = true;
            this.pnlReportDetails.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlReportDetails.ColumnCount = 6;
            this.pnlReportDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlReportDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlReportDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlReportDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlReportDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlReportDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlReportDetails.Controls.Add(this.txtClientTime, 5, 3);
            this.pnlReportDetails.Controls.Add(this.txtUserName, 5, 2);
            this.pnlReportDetails.Controls.Add(this.txtParentCurrency, 3, 4);
            this.pnlReportDetails.Controls.Add(this.txtEntityCurrency, 3, 3);
            this.pnlReportDetails.Controls.Add(this.txtConsolidationMode, 3, 2);
            this.pnlReportDetails.Controls.Add(this.txtMissingDataJournalsView, 1, 4);
            this.pnlReportDetails.Controls.Add(this.txtScenarioView, 1, 3);
            this.pnlReportDetails.Controls.Add(this.txtReportView, 1, 2);
            this.pnlReportDetails.Controls.Add(this.lblClientTime, 4, 3);
            this.pnlReportDetails.Controls.Add(this.lblUserName, 4, 2);
            this.pnlReportDetails.Controls.Add(this.lblEntityCurrency, 2, 3);
            this.pnlReportDetails.Controls.Add(this.lblConsolidationMode, 2, 2);
            this.pnlReportDetails.Controls.Add(this.lblMissingDataJournalsView, 0, 4);
            this.pnlReportDetails.Controls.Add(this.lblScenarioView, 0, 3);
            this.pnlReportDetails.Controls.Add(this.txtPOVValue, 0, 1);
            this.pnlReportDetails.Controls.Add(this.lblReportView, 0, 2);
            this.pnlReportDetails.Controls.Add(this.lblPOV, 0, 0);
            this.pnlReportDetails.Controls.Add(this.lblParentCurrency, 2, 4);
            this.pnlReportDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReportDetails.Location = new System.Drawing.Point(4, 25);
            this.pnlReportDetails.Name = "pnlReportDetails";
            this.pnlReportDetails.RowCount = 5;
            this.pnlReportDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlReportDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlReportDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlReportDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlReportDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlReportDetails.Size = new System.Drawing.Size(916, 134);
            this.pnlReportDetails.TabIndex = 1;            
            // 
            // txtClientTime
            // 
            this.txtClientTime.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.txtClientTime.BackColor = System.Drawing.SystemColors.Control;
            this.txtClientTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtClientTime.Location = new System.Drawing.Point(728, 95);
            this.txtClientTime.Name = "txtClientTime";
            this.txtClientTime.ReadOnly = true;
            this.txtClientTime.Size = new System.Drawing.Size(185, 13);
            this.txtClientTime.TabIndex = 17;
            this.txtClientTime.Text = "Client Time Val";
            // 
            // txtUserName
            // 
            this.txtUserName.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.txtUserName.BackColor = System.Drawing.SystemColors.Control;
            this.txtUserName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUserName.Location = new System.Drawing.Point(728, 76);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.ReadOnly = true;
            this.txtUserName.Size = new System.Drawing.Size(185, 13);
            this.txtUserName.TabIndex = 15;
            this.txtUserName.Text = "User Name Val";
            // 
            // txtParentCurrency
            // 
            this.txtParentCurrency.BackColor = System.Drawing.SystemColors.Control;
            this.txtParentCurrency.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtParentCurrency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtParentCurrency.Location = new System.Drawing.Point(458, 114);
            this.txtParentCurrency.Name = "txtParentCurrency";
            this.txtParentCurrency.ReadOnly = true;
            this.txtParentCurrency.Size = new System.Drawing.Size(195, 13);
            this.txtParentCurrency.TabIndex = 13;
            this.txtParentCurrency.Text = "Parent Currency Val";
            // 
            // txtEntityCurrency
            // 
            this.txtEntityCurrency.BackColor = System.Drawing.SystemColors.Control;
            this.txtEntityCurrency.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEntityCurrency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEntityCurrency.Location = new System.Drawing.Point(458, 95);
            this.txtEntityCurrency.Name = "txtEntityCurrency";
            this.txtEntityCurrency.ReadOnly = true;
            this.txtEntityCurrency.Size = new System.Drawing.Size(195, 13);
            this.txtEntityCurrency.TabIndex = 11;
            this.txtEntityCurrency.Text = "Entity Currency Val";
            // 
            // txtConsolidationMode
            // 
            this.txtConsolidationMode.BackColor = System.Drawing.SystemColors.Control;
            this.txtConsolidationMode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtConsolidationMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtConsolidationMode.Location = new System.Drawing.Point(458, 76);
            this.txtConsolidationMode.Name = "txtConsolidationMode";
            this.txtConsolidationMode.ReadOnly = true;
            this.txtConsolidationMode.Size = new System.Drawing.Size(195, 13);
            this.txtConsolidationMode.TabIndex = 9;
            this.txtConsolidationMode.Text = "Consolidation Mode Val";
            // 
            // txtMissingDataJournalsView
            // 
            this.txtMissingDataJournalsView.BackColor = System.Drawing.SystemColors.Control;
            this.txtMissingDataJournalsView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMissingDataJournalsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMissingDataJournalsView.Location = new System.Drawing.Point(148, 114);
            this.txtMissingDataJournalsView.Name = "txtMissingDataJournalsView";
            this.txtMissingDataJournalsView.ReadOnly = true;
            this.txtMissingDataJournalsView.Size = new System.Drawing.Size(195, 13);
            this.txtMissingDataJournalsView.TabIndex = 7;
            this.txtMissingDataJournalsView.Text = "Missing Data Journals View Val";
            // 
            // txtScenarioView
            // 
            this.txtScenarioView.BackColor = System.Drawing.SystemColors.Control;
            this.txtScenarioView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtScenarioView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtScenarioView.Location = new System.Drawing.Point(148, 95);
            this.txtScenarioView.Name = "txtScenarioView";
            this.txtScenarioView.ReadOnly = true;
            this.txtScenarioView.Size = new System.Drawing.Size(195, 13);
            this.txtScenarioView.TabIndex = 5;
            this.txtScenarioView.Text = "Scenario View Val";
            // 
            // txtReportView
            // 
            this.txtReportView.BackColor = System.Drawing.SystemColors.Control;
            this.txtReportView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtReportView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtReportView.Location = new System.Drawing.Point(148, 76);
            this.txtReportView.Name = "txtReportView";
            this.txtReportView.ReadOnly = true;
            this.txtReportView.Size = new System.Drawing.Size(195, 13);
            this.txtReportView.TabIndex = 3;
            this.txtReportView.Text = "Report View Val";
            // 
            // lblClientTime
            // 
            this.lblClientTime.AutoSize = true;
            this.lblClientTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblClientTime.Location = new System.Drawing.Point(659, 92);
            this.lblClientTime.Name = "lblClientTime";
            this.lblClientTime.Size = new System.Drawing.Size(62, 19);
            this.lblClientTime.TabIndex = 16;
            this.lblClientTime.Text = "Client Time:";
            this.lblClientTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblUserName.Location = new System.Drawing.Point(659, 73);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(63, 19);
            this.lblUserName.TabIndex = 14;
            this.lblUserName.Text = "User Name:";
            this.lblUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEntityCurrency
            // 
            this.lblEntityCurrency.AutoSize = true;
            this.lblEntityCurrency.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblEntityCurrency.Location = new System.Drawing.Point(349, 92);
            this.lblEntityCurrency.Name = "lblEntityCurrency";
            this.lblEntityCurrency.Size = new System.Drawing.Size(81, 19);
            this.lblEntityCurrency.TabIndex = 10;
            this.lblEntityCurrency.Text = "Entity Currency:";
            this.lblEntityCurrency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblConsolidationMode
            // 
            this.lblConsolidationMode.AutoSize = true;
            this.lblConsolidationMode.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblConsolidationMode.Location = new System.Drawing.Point(349, 73);
            this.lblConsolidationMode.Name = "lblConsolidationMode";
            this.lblConsolidationMode.Size = new System.Drawing.Size(103, 19);
            this.lblConsolidationMode.TabIndex = 8;
            this.lblConsolidationMode.Text = "Consolidation Mode:";
            this.lblConsolidationMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMissingDataJournalsView
            // 
            this.lblMissingDataJournalsView.AutoSize = true;
            this.lblMissingDataJournalsView.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMissingDataJournalsView.Location = new System.Drawing.Point(3, 111);
            this.lblMissingDataJournalsView.Name = "lblMissingDataJournalsView";
            this.lblMissingDataJournalsView.Size = new System.Drawing.Size(139, 23);
            this.lblMissingDataJournalsView.TabIndex = 6;
            this.lblMissingDataJournalsView.Text = "Missing Data Journals View:";
            this.lblMissingDataJournalsView.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblScenarioView
            // 
            this.lblScenarioView.AutoSize = true;
            this.lblScenarioView.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblScenarioView.Location = new System.Drawing.Point(3, 92);
            this.lblScenarioView.Name = "lblScenarioView";
            this.lblScenarioView.Size = new System.Drawing.Size(78, 19);
            this.lblScenarioView.TabIndex = 4;
            this.lblScenarioView.Text = "Scenario View:";
            this.lblScenarioView.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPOVValue
            // 
            this.pnlReportDetails.SetColumnSpan(this.txtPOVValue, 6);
            this.txtPOVValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPOVValue.Location = new System.Drawing.Point(3, 16);
            this.txtPOVValue.Multiline = true;
            this.txtPOVValue.Name = "txtPOVValue";
            this.txtPOVValue.ReadOnly = true;
            this.txtPOVValue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPOVValue.Size = new System.Drawing.Size(910, 54);
            this.txtPOVValue.TabIndex = 1;
            // 
            // lblReportView
            // 
            this.lblReportView.AutoSize = true;
            this.lblReportView.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblReportView.Location = new System.Drawing.Point(3, 73);
            this.lblReportView.Name = "lblReportView";
            this.lblReportView.Size = new System.Drawing.Size(68, 19);
            this.lblReportView.TabIndex = 2;
            this.lblReportView.Text = "Report View:";
            this.lblReportView.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPOV
            // 
            this.lblPOV.AutoSize = true;
            this.pnlReportDetails.SetColumnSpan(this.lblPOV, 5);
            this.lblPOV.Location = new System.Drawing.Point(3, 0);
            this.lblPOV.Name = "lblPOV";
            this.lblPOV.Size = new System.Drawing.Size(74, 13);
            this.lblPOV.TabIndex = 0;
            this.lblPOV.Text = "Point Of View:";
            // 
            // lblParentCurrency
            // 
            this.lblParentCurrency.AutoSize = true;
            this.lblParentCurrency.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblParentCurrency.Location = new System.Drawing.Point(349, 111);
            this.lblParentCurrency.Name = "lblParentCurrency";
            this.lblParentCurrency.Size = new System.Drawing.Size(86, 23);
            this.lblParentCurrency.TabIndex = 12;
            this.lblParentCurrency.Text = "Parent Currency:";
            this.lblParentCurrency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblReportDetails
            // 
            this.lblReportDetails.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblReportDetails.AutoSize = true;
            this.lblReportDetails.Location = new System.Drawing.Point(4, 8);
            this.lblReportDetails.Name = "lblReportDetails";
            this.lblReportDetails.Size = new System.Drawing.Size(74, 13);
            this.lblReportDetails.TabIndex = 0;
            this.lblReportDetails.Text = "Report Details";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Right) 
            | AnchorStyles.Top)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(845, 559);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 24);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // dgvEntitySearch
            // 
            this.dgvEntitySearch.AllowUserToAddRows = false;
            this.dgvEntitySearch.AllowUserToDeleteRows = false;
            this.dgvEntitySearch.AllowUserToOrderColumns = true;
            this.dgvEntitySearch.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvEntitySearch.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvEntitySearch.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEntitySearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvEntitySearch.EnableHeadersVisualStyles = false;
            this.dgvEntitySearch.GridColor = System.Drawing.SystemColors.Control;
            this.dgvEntitySearch.Location = new System.Drawing.Point(4, 197);
            this.dgvEntitySearch.Name = "dgvEntitySearch";
            this.dgvEntitySearch.RowHeadersVisible = false;            
            this.dgvEntitySearch.Size = new System.Drawing.Size(916, 355);
            this.dgvEntitySearch.StandardTab = true;
            this.dgvEntitySearch.TabIndex = 3;
            this.dgvEntitySearch.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEntitySearch_CellContentClick);
            // 
            // tlbActionToolbar
            // 
            this.tlbActionToolbar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Top) 
            | AnchorStyles.Left));
            this.tlbActionToolbar.BackgroundImageLayout = ImageLayout.None;
            this.tlbActionToolbar.Dock = DockStyle.None;
            this.tlbActionToolbar.GripStyle = ToolStripGripStyle.Hidden;
            this.tlbActionToolbar.Items.AddRange(new ToolStripItem[] {
            this.tlbcboView,
            this.tlbSeparator1,
            this.tsbExportToExcel});
            this.tlbActionToolbar.Location = new System.Drawing.Point(1, 163);
            this.tlbActionToolbar.Name = "tlbActionToolbar";
            this.tlbActionToolbar.Size = new System.Drawing.Size(77, 30);
            this.tlbActionToolbar.TabIndex = 2;
            this.tlbActionToolbar.TabStop = true;
            // 
            // tlbcboView
            // 
            this.tlbcboView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlbcboView.DropDownItems.AddRange(new ToolStripItem[] {
            this.tlbmnuRows});
            this.tlbcboView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlbcboView.Name = "tlbcboView";
            this.tlbcboView.Size = new System.Drawing.Size(45, 27);            
            this.tlbcboView.Text = "View";
            // 
            // tlbmnuRows
            // 
            this.tlbmnuRows.DropDownItems.AddRange(new ToolStripItem[] {
            this.tlbmnuitemShowAll,
            this.tlbmnusepRows1});
            this.tlbmnuRows.Name = "tlbmnuRows";
            this.tlbmnuRows.Size = new System.Drawing.Size(102, 22);
            this.tlbmnuRows.Text = "Rows";
            // 
            // tlbmnuitemShowAll
            // 
            this.tlbmnuitemShowAll.Name = "tlbmnuitemShowAll";
            this.tlbmnuitemShowAll.Size = new System.Drawing.Size(120, 22);
            this.tlbmnuitemShowAll.Text = "Show All";
            this.tlbmnuitemShowAll.Click += new System.EventHandler(this.RowsFiltersMenuItem_Click);
            // 
            // tlbmnusepRows1
            // 
            this.tlbmnusepRows1.Name = "tlbmnusepRows1";
            this.tlbmnusepRows1.Size = new System.Drawing.Size(117, 6);            
            // 
            // tlbSeparator1
            // 
            this.tlbSeparator1.Name = "tlbSeparator1";
            this.tlbSeparator1.Size = new System.Drawing.Size(6, 30);
            // 
            // tsbExportToExcel
            // 
            this.tsbExportToExcel.BackgroundImageLayout = ImageLayout.None;
            this.tsbExportToExcel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbExportToExcel.Image = global::Journals.Properties.Resources.exportentitydetails_16;
            this.tsbExportToExcel.ImageTransparentColor = Color.Magenta;
            this.tsbExportToExcel.Name = "tsbExportToExcel";
            this.tsbExportToExcel.Size = new System.Drawing.Size(23, 27);
            this.tsbExportToExcel.ToolTipText = "Export Table Data To ExcelSheet";            
            this.tsbExportToExcel.Click += new System.EventHandler(this.tsbExportToExcel_Click);
            // 
            // EntityDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(924, 587);
            this.Controls.Add(this.tblpnlEntityDetails);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EntityDetails";            
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Entity Details";
            this.Load += new System.EventHandler(this.EntityDetails_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EntityDetails_KeyDown);
            this.tblpnlEntityDetails.ResumeLayout(false);
            this.tblpnlEntityDetails.PerformLayout();
            this.pnlReportDetails.ResumeLayout(false);
            this.pnlReportDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntitySearch)).EndInit();
            this.tlbActionToolbar.ResumeLayout(false);
            this.tlbActionToolbar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Row 3, which holds the grid, is the only row sized by percentage. Resizing the form
        /// therefore grows or shrinks the grid while the other rows keep their fixed heights.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tblpnlEntityDetails;
        private System.Windows.Forms.Label lblReportDetails;
        private System.Windows.Forms.Label lblReportView;
        private System.Windows.Forms.Label lblPOV;
        private System.Windows.Forms.TextBox txtPOVValue;
        private System.Windows.Forms.Label lblScenarioView;
        private System.Windows.Forms.Label lblMissingDataJournalsView;
        private System.Windows.Forms.Label lblConsolidationMode;
        private System.Windows.Forms.Label lblEntityCurrency;
        private System.Windows.Forms.Label lblParentCurrency;
        private System.Windows.Forms.Label lblClientTime;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Button btnClose;
        /// <summary>
        /// Columns and rows are created at run time by PopulateGridView. Here the designer sets
        /// only behaviour and the header style.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvEntitySearch;
        private System.Windows.Forms.TextBox txtReportView;
        private System.Windows.Forms.TextBox txtScenarioView;
        private System.Windows.Forms.TextBox txtMissingDataJournalsView;
        private System.Windows.Forms.TextBox txtConsolidationMode;
        private System.Windows.Forms.TextBox txtClientTime;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.TextBox txtParentCurrency;
        private System.Windows.Forms.TextBox txtEntityCurrency;
        private System.Windows.Forms.ToolStrip tlbActionToolbar;
        private System.Windows.Forms.ToolStripButton tsbExportToExcel;
        private System.Windows.Forms.ToolStripDropDownButton tlbcboView;
        /// <summary>
        /// Starts with Show All and a separator. CreateFilterMenu inserts the filter items after
        /// these two, from index 2 on.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tlbmnuRows;
        private System.Windows.Forms.ToolStripMenuItem tlbmnuitemShowAll;
        private System.Windows.Forms.ToolStripSeparator tlbmnusepRows1;
        private System.Windows.Forms.ToolStripSeparator tlbSeparator1;
        private System.Windows.Forms.TableLayoutPanel pnlReportDetails;
    }
}
