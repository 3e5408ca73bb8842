namespace PELMELIO.UI
{
    partial class ViewDesignerTabbed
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewDesignerTabbed));
            this.SC_Tree_WorkArea = new System.Windows.Forms.SplitContainer();
            this.SATree = new System.Windows.Forms.TreeView();
            this.DesignerTabControl = new System.Windows.Forms.TabControl();
            this.LayoutTab = new System.Windows.Forms.TabPage();
            this.FiltersTab = new System.Windows.Forms.TabPage();
            this.SC_WorkArea_Buttons = new System.Windows.Forms.SplitContainer();
            this.SplitContainerOKCancelBtn = new System.Windows.Forms.SplitContainer();
            this.FinishBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToMeasuresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToSectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.addToFiltersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewLayoutControlFull1 = new PELMELIO.UI.ViewLayoutControlFull();
            this.filterControl1 = new PELMELIO.UI.FilterControl();
            ((System.ComponentModel.ISupportInitialize)(this.SC_Tree_WorkArea)).BeginInit();
            this.SC_Tree_WorkArea.Panel1.SuspendLayout();
            this.SC_Tree_WorkArea.Panel2.SuspendLayout();
            this.SC_Tree_WorkArea.SuspendLayout();
            this.DesignerTabControl.SuspendLayout();
            this.LayoutTab.SuspendLayout();
            this.FiltersTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SC_WorkArea_Buttons)).BeginInit();
            this.SC_WorkArea_Buttons.Panel1.SuspendLayout();
            this.SC_WorkArea_Buttons.Panel2.SuspendLayout();
            this.SC_WorkArea_Buttons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainerOKCancelBtn)).BeginInit();
            this.SplitContainerOKCancelBtn.Panel2.SuspendLayout();
            this.SplitContainerOKCancelBtn.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // SC_Tree_WorkArea
            // 
            this.SC_Tree_WorkArea.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.SC_Tree_WorkArea, "SC_Tree_WorkArea");
            this.SC_Tree_WorkArea.Name = "SC_Tree_WorkArea";
            // 
            // SC_Tree_WorkArea.Panel1
            // 
            this.SC_Tree_WorkArea.Panel1.Controls.Add(this.SATree);
            resources.ApplyResources(this.SC_Tree_WorkArea.Panel1, "SC_Tree_WorkArea.Panel1");
            // 
            // SC_Tree_WorkArea.Panel2
            // 
            this.SC_Tree_WorkArea.Panel2.Controls.Add(this.DesignerTabControl);
            resources.ApplyResources(this.SC_Tree_WorkArea.Panel2, "SC_Tree_WorkArea.Panel2");
            this.SC_Tree_WorkArea.TabStop = false;
            // 
            // SATree
            // 
            this.SATree.AllowDrop = true;
            this.SATree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.SATree, "SATree");
            this.SATree.Name = "SATree";
            this.SATree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.SATree_BeforeExpand);
            this.SATree.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.SATree_AfterExpand);
            this.SATree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.SATree_ItemDrag);
            this.SATree.DragDrop += new System.Windows.Forms.DragEventHandler(this.SATree_DragDrop);
            this.SATree.DragOver += new System.Windows.Forms.DragEventHandler(this.SATree_DragOver);
            this.SATree.DragLeave += new System.EventHandler(this.SATree_DragLeave);
            this.SATree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SATree_KeyDown);
            this.SATree.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SATree_MouseDoubleClick);
            this.SATree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SATree_MouseUp);
            // 
            // DesignerTabControl
            // 
            this.DesignerTabControl.Controls.Add(this.LayoutTab);
            this.DesignerTabControl.Controls.Add(this.FiltersTab);
            resources.ApplyResources(this.DesignerTabControl, "DesignerTabControl");
            this.DesignerTabControl.Name = "DesignerTabControl";
            this.DesignerTabControl.SelectedIndex = 0;
            // 
            // LayoutTab
            // 
            this.LayoutTab.BackColor = System.Drawing.Color.White;
            this.LayoutTab.Controls.Add(this.viewLayoutControlFull1);
            resources.ApplyResources(this.LayoutTab, "LayoutTab");
            this.LayoutTab.Name = "LayoutTab";
            // 
            // FiltersTab
            // 
            this.FiltersTab.BackColor = System.Drawing.Color.White;
            this.FiltersTab.Controls.Add(this.filterControl1);
            resources.ApplyResources(this.FiltersTab, "FiltersTab");
            this.FiltersTab.Name = "FiltersTab";
            // 
            // SC_WorkArea_Buttons
            // 
            this.SC_WorkArea_Buttons.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.SC_WorkArea_Buttons, "SC_WorkArea_Buttons");
            this.SC_WorkArea_Buttons.Name = "SC_WorkArea_Buttons";
            // 
            // SC_WorkArea_Buttons.Panel1
            // 
            this.SC_WorkArea_Buttons.Panel1.Controls.Add(this.SC_Tree_WorkArea);
            resources.ApplyResources(this.SC_WorkArea_Buttons.Panel1, "SC_WorkArea_Buttons.Panel1");
            // 
            // SC_WorkArea_Buttons.Panel2
            // 
            this.SC_WorkArea_Buttons.Panel2.Controls.Add(this.SplitContainerOKCancelBtn);
            resources.ApplyResources(this.SC_WorkArea_Buttons.Panel2, "SC_WorkArea_Buttons.Panel2");
            // 
            // SplitContainerOKCancelBtn
            // 
            this.SplitContainerOKCancelBtn.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.SplitContainerOKCancelBtn, "SplitContainerOKCancelBtn");
            this.SplitContainerOKCancelBtn.Name = "SplitContainerOKCancelBtn";
            // 
            // SplitContainerOKCancelBtn.Panel1
            // 
            resources.ApplyResources(this.SplitContainerOKCancelBtn.Panel1, "SplitContainerOKCancelBtn.Panel1");
            // 
            // SplitContainerOKCancelBtn.Panel2
            // 
            this.SplitContainerOKCancelBtn.Panel2.Controls.Add(this.FinishBtn);
            this.SplitContainerOKCancelBtn.Panel2.Controls.Add(this.CancelBtn);
            resources.ApplyResources(this.SplitContainerOKCancelBtn.Panel2, "SplitContainerOKCancelBtn.Panel2");
            this.SplitContainerOKCancelBtn.TabStop = false;
            // 
            // FinishBtn
            // 
            this.FinishBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.FinishBtn, "FinishBtn");
            this.FinishBtn.FlatAppearance.BorderColor = System.Drawing.SystemColors.Window;
            this.FinishBtn.Name = "FinishBtn";
            this.FinishBtn.UseVisualStyleBackColor = true;
            this.FinishBtn.Click += new System.EventHandler(this.FinishBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToRowToolStripMenuItem,
            this.addToColumnToolStripMenuItem,
            this.addToMeasuresToolStripMenuItem,
            this.addToSectionToolStripMenuItem,
            this.addToPageToolStripMenuItem,
            this.toolStripSeparator1,
            this.addToFiltersToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // addToRowToolStripMenuItem
            // 
            this.addToRowToolStripMenuItem.Image = global::PELMELIO.Properties.Resources.AddRows;
            this.addToRowToolStripMenuItem.Name = "addToRowToolStripMenuItem";
            resources.ApplyResources(this.addToRowToolStripMenuItem, "addToRowToolStripMenuItem");
            this.addToRowToolStripMenuItem.Click += new System.EventHandler(this.AddToRows_Click);
            // 
            // addToColumnToolStripMenuItem
            // 
            this.addToColumnToolStripMenuItem.Image = global::PELMELIO.Properties.Resources.AddColumn;
            this.addToColumnToolStripMenuItem.Name = "addToColumnToolStripMenuItem";
            resources.ApplyResources(this.addToColumnToolStripMenuItem, "addToColumnToolStripMenuItem");
            this.addToColumnToolStripMenuItem.Click += new System.EventHandler(this.AddToColumns_Click);
            // 
            // addToMeasuresToolStripMenuItem
            // 
            this.addToMeasuresToolStripMenuItem.Image = global::PELMELIO.Properties.Resources.AddMeasure;
            this.addToMeasuresToolStripMenuItem.Name = "addToMeasuresToolStripMenuItem";
            resources.ApplyResources(this.addToMeasuresToolStripMenuItem, "addToMeasuresToolStripMenuItem");
            this.addToMeasuresToolStripMenuItem.Click += new System.EventHandler(this.AddToMeasures_Click);
            // 
            // addToSectionToolStripMenuItem
            // 
            this.addToSectionToolStripMenuItem.Image = global::PELMELIO.Properties.Resources.AddSection;
            this.addToSectionToolStripMenuItem.Name = "addToSectionToolStripMenuItem";
            resources.ApplyResources(this.addToSectionToolStripMenuItem, "addToSectionToolStripMenuItem");
            this.addToSectionToolStripMenuItem.Click += new System.EventHandler(this.AddToSections_Click);
            // 
            // addToPageToolStripMenuItem
            // 
            this.addToPageToolStripMenuItem.Image = global::PELMELIO.Properties.Resources.AddPage;
            this.addToPageToolStripMenuItem.Name = "addToPageToolStripMenuItem";
            resources.ApplyResources(this.addToPageToolStripMenuItem, "addToPageToolStripMenuItem");
            this.addToPageToolStripMenuItem.Click += new System.EventHandler(this.AddToPage_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // addToFiltersToolStripMenuItem
            // 
            this.addToFiltersToolStripMenuItem.Image = global::PELMELIO.Properties.Resources.AddFilter;
            this.addToFiltersToolStripMenuItem.Name = "addToFiltersToolStripMenuItem";
            resources.ApplyResources(this.addToFiltersToolStripMenuItem, "addToFiltersToolStripMenuItem");
            this.addToFiltersToolStripMenuItem.Click += new System.EventHandler(this.addToFiltersToolStripMenuItem_Click);
            // 
            // viewLayoutControlFull1
            // 
            this.viewLayoutControlFull1.ChartSubType = PELMELIO.Common.ChartSubType.DEFAULT;
            this.viewLayoutControlFull1.ChartType = PELMELIO.Common.ChartType.Invalid;
            resources.ApplyResources(this.viewLayoutControlFull1, "viewLayoutControlFull1");
            this.viewLayoutControlFull1.MinimumSize = new System.Drawing.Size(638, 513);
            this.viewLayoutControlFull1.Name = "viewLayoutControlFull1";
            this.viewLayoutControlFull1.ViewType = PELMELIO.Common.ViewType.Invalid;
            // 
            // filterControl1
            // 
            this.filterControl1.AllowDrop = true;
            resources.ApplyResources(this.filterControl1, "filterControl1");
            this.filterControl1.Name = "filterControl1";
            this.filterControl1.DragDrop += new System.Windows.Forms.DragEventHandler(this.filterControl1_DragDrop);
            this.filterControl1.DragEnter += new System.Windows.Forms.DragEventHandler(this.filterControl1_DragEnter);
            // 
            // ViewDesignerTabbed
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.Controls.Add(this.SC_WorkArea_Buttons);
            this.Name = "ViewDesignerTabbed";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ViewDesignerTabbed_FormClosing);
            this.SC_Tree_WorkArea.Panel1.ResumeLayout(false);
            this.SC_Tree_WorkArea.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SC_Tree_WorkArea)).EndInit();
            this.SC_Tree_WorkArea.ResumeLayout(false);
            this.DesignerTabControl.ResumeLayout(false);
            this.LayoutTab.ResumeLayout(false);
            this.FiltersTab.ResumeLayout(false);
            this.SC_WorkArea_Buttons.Panel1.ResumeLayout(false);
            this.SC_WorkArea_Buttons.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SC_WorkArea_Buttons)).EndInit();
            this.SC_WorkArea_Buttons.ResumeLayout(false);
            this.SplitContainerOKCancelBtn.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainerOKCancelBtn)).EndInit();
            this.SplitContainerOKCancelBtn.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.SplitContainer SC_WorkArea_Buttons;
        private System.Windows.Forms.SplitContainer SC_Tree_WorkArea;
        private System.Windows.Forms.TreeView SATree;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem addToRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addToColumnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addToMeasuresToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem addToFiltersToolStripMenuItem;
        private System.Windows.Forms.TabControl DesignerTabControl;
        private System.Windows.Forms.TabPage LayoutTab;
        private System.Windows.Forms.TabPage FiltersTab;
        private ViewLayoutControlFull viewLayoutControlFull1;
        private FilterControl filterControl1;
        private System.Windows.Forms.ToolStripMenuItem addToSectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addToPageToolStripMenuItem;
        private System.Windows.Forms.SplitContainer SplitContainerOKCancelBtn;
        internal System.Windows.Forms.Button FinishBtn;
        private System.Windows.Forms.Button CancelBtn;
    }
}
