namespace PELMELIO.UI
{
    partial class FilterControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterControl));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.FilterExprGrpBox = new System.Windows.Forms.GroupBox();
            this.FilterTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.FilterSummaryGrpBox = new System.Windows.Forms.GroupBox();
            this.summaryRichText = new System.Windows.Forms.RichTextBox();
            this.FilterSummaryText = new System.Windows.Forms.TextBox();
            this.FilterSummaryTextBox = new System.Windows.Forms.TextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AndToolsStripMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.OrToolsStripMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FilterColumnContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.RemoveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.FilterExprGrpBox.SuspendLayout();
            this.FilterSummaryGrpBox.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.FilterColumnContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.FilterExprGrpBox);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.FilterSummaryGrpBox);
            this.splitContainer1.TabStop = false;
            // 
            // FilterExprGrpBox
            // 
            this.FilterExprGrpBox.Controls.Add(this.FilterTableLayout);
            resources.ApplyResources(this.FilterExprGrpBox, "FilterExprGrpBox");
            this.FilterExprGrpBox.Name = "FilterExprGrpBox";
            this.FilterExprGrpBox.TabStop = false;
            // 
            // FilterTableLayout
            // 
            resources.ApplyResources(this.FilterTableLayout, "FilterTableLayout");
            this.FilterTableLayout.MinimumSize = new System.Drawing.Size(0, 50);
            this.FilterTableLayout.Name = "FilterTableLayout";
            // 
            // FilterSummaryGrpBox
            // 
            this.FilterSummaryGrpBox.Controls.Add(this.summaryRichText);
            this.FilterSummaryGrpBox.Controls.Add(this.FilterSummaryText);
            resources.ApplyResources(this.FilterSummaryGrpBox, "FilterSummaryGrpBox");
            this.FilterSummaryGrpBox.MinimumSize = new System.Drawing.Size(638, 513);
            this.FilterSummaryGrpBox.Name = "FilterSummaryGrpBox";
            this.FilterSummaryGrpBox.TabStop = false;
            // 
            // summaryRichText
            // 
            this.summaryRichText.AutoWordSelection = true;
            resources.ApplyResources(this.summaryRichText, "summaryRichText");
            this.summaryRichText.Name = "summaryRichText";
            this.summaryRichText.ReadOnly = true;
            // 
            // FilterSummaryText
            // 
            this.FilterSummaryText.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.FilterSummaryText, "FilterSummaryText");
            this.FilterSummaryText.Name = "FilterSummaryText";
            // 
            // FilterSummaryTextBox
            // 
            resources.ApplyResources(this.FilterSummaryTextBox, "FilterSummaryTextBox");
            this.FilterSummaryTextBox.Name = "FilterSummaryTextBox";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AndToolsStripMenu,
            this.OrToolsStripMenu});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // AndToolsStripMenu
            // 
            this.AndToolsStripMenu.Name = "AndToolsStripMenu";
            resources.ApplyResources(this.AndToolsStripMenu, "AndToolsStripMenu");
            this.AndToolsStripMenu.Text = global::PELMELIO.Properties.Resources.STR_PELMELIO_LOGICAL_AND;
            this.AndToolsStripMenu.Click += new System.EventHandler(this.AndToolsStripMenu_Click);
            // 
            // OrToolsStripMenu
            // 
            this.OrToolsStripMenu.Name = "OrToolsStripMenu";
            resources.ApplyResources(this.OrToolsStripMenu, "OrToolsStripMenu");
            this.OrToolsStripMenu.Text = global::PELMELIO.Properties.Resources.STR_PELMELIO_LOGICAL_OR;
            this.OrToolsStripMenu.Click += new System.EventHandler(this.OrToolsStripMenu_Click);
            // 
            // FilterColumnContextMenuStrip
            // 
            this.FilterColumnContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RemoveMenuItem});
            this.FilterColumnContextMenuStrip.Name = "FilterColumnContextMenuStrip";
            resources.ApplyResources(this.FilterColumnContextMenuStrip, "FilterColumnContextMenuStrip");
            // 
            // RemoveMenuItem
            // 
            this.RemoveMenuItem.Name = "RemoveMenuItem";
            resources.ApplyResources(this.RemoveMenuItem, "RemoveMenuItem");
            this.RemoveMenuItem.Text = global::PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_REMOVE;
            this.RemoveMenuItem.Click += new System.EventHandler(this.RemoveMenuItem_Click);
            // 
            // FilterControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "FilterControl";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.FilterExprGrpBox.ResumeLayout(false);
            this.FilterExprGrpBox.PerformLayout();
            this.FilterSummaryGrpBox.ResumeLayout(false);
            this.FilterSummaryGrpBox.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.FilterColumnContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox FilterSummaryText;
        private System.Windows.Forms.TextBox FilterSummaryTextBox;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel FilterTableLayout;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem AndToolsStripMenu;
        private System.Windows.Forms.ToolStripMenuItem OrToolsStripMenu;
        private System.Windows.Forms.GroupBox FilterSummaryGrpBox;
        private System.Windows.Forms.GroupBox FilterExprGrpBox;
        private System.Windows.Forms.ContextMenuStrip FilterColumnContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem RemoveMenuItem;
        private System.Windows.Forms.RichTextBox summaryRichText;
    }
}
