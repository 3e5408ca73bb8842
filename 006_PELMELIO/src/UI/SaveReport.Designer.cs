namespace PELMELIO.UI
{
    partial class SaveReport
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PELMELIO.UI.SaveReport));
            this.upOneFolderBtn = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.FilePath = new System.Windows.Forms.TextBox();
            this.directoryList = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.FileName = new System.Windows.Forms.TextBox();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SaveBtn = new System.Windows.Forms.Button();
            this.UpIconPanel = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.CatPathLabelPanel = new System.Windows.Forms.Panel();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.MiddlePanel = new System.Windows.Forms.Panel();
            this.Bottompanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
            this.TopPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.MiddlePanel.SuspendLayout();
            this.Bottompanel.SuspendLayout();
            this.tableLayoutPanelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // upOneFolderBtn
            // 
            resources.ApplyResources(this.upOneFolderBtn, "upOneFolderBtn");
            this.upOneFolderBtn.ForeColor = System.Drawing.SystemColors.WindowText;
            this.upOneFolderBtn.Image = global::PELMELIO.Properties.Resources.uponefolder_qualifier;
            this.upOneFolderBtn.Name = "upOneFolderBtn";
            this.upOneFolderBtn.UseVisualStyleBackColor = true;
            this.upOneFolderBtn.Click += new System.EventHandler(this.upOneFolderBtn_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // FilePath
            // 
            this.FilePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.FilePath, "FilePath");
            this.FilePath.Name = "FilePath";
            this.FilePath.TextChanged += new System.EventHandler(this.FilePath_TextChanged);
            this.FilePath.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FilePath_KeyPress);
            // 
            // directoryList
            // 
            resources.ApplyResources(this.directoryList, "directoryList");
            this.directoryList.Name = "directoryList";
            this.directoryList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.directoryList.UseCompatibleStateImageBehavior = false;
            this.directoryList.View = System.Windows.Forms.View.Details;
            this.directoryList.SelectedIndexChanged += new System.EventHandler(this.directoryList_SelectedIndexChanged);
            this.directoryList.DoubleClick += new System.EventHandler(this.directoryList_DoubleClick);
            this.directoryList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.directoryList_KeyDown);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // FileName
            // 
            resources.ApplyResources(this.FileName, "FileName");
            this.FileName.Name = "FileName";
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // SaveBtn
            // 
            resources.ApplyResources(this.SaveBtn, "SaveBtn");
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.UseVisualStyleBackColor = true;
            this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
            // 
            // UpIconPanel
            // 
            resources.ApplyResources(this.UpIconPanel, "UpIconPanel");
            this.UpIconPanel.Name = "UpIconPanel";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            // 
            // CatPathLabelPanel
            // 
            resources.ApplyResources(this.CatPathLabelPanel, "CatPathLabelPanel");
            this.CatPathLabelPanel.Name = "CatPathLabelPanel";
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.TopPanel, "TopPanel");
            this.TopPanel.Name = "TopPanel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.upOneFolderBtn, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.FilePath, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // MiddlePanel
            // 
            this.MiddlePanel.Controls.Add(this.directoryList);
            resources.ApplyResources(this.MiddlePanel, "MiddlePanel");
            this.MiddlePanel.Name = "MiddlePanel";
            // 
            // Bottompanel
            // 
            this.Bottompanel.Controls.Add(this.tableLayoutPanelBottom);
            resources.ApplyResources(this.Bottompanel, "Bottompanel");
            this.Bottompanel.Name = "Bottompanel";
            // 
            // tableLayoutPanelBottom
            // 
            resources.ApplyResources(this.tableLayoutPanelBottom, "tableLayoutPanelBottom");
            this.tableLayoutPanelBottom.Controls.Add(this.FileName, 1, 0);
            this.tableLayoutPanelBottom.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanelBottom.Controls.Add(this.CancelBtn, 3, 0);
            this.tableLayoutPanelBottom.Controls.Add(this.SaveBtn, 2, 0);
            this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            // 
            // SaveReport
            // 
            this.AccessibleName = global::PELMELIO.Properties.Resources.STR_VW_DESIGNER_SAVE_REPORT;
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.CancelBtn;
            this.Controls.Add(this.MiddlePanel);
            this.Controls.Add(this.Bottompanel);
            this.Controls.Add(this.TopPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveReport";
            this.TopMost = true;
            this.TopPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.MiddlePanel.ResumeLayout(false);
            this.Bottompanel.ResumeLayout(false);
            this.tableLayoutPanelBottom.ResumeLayout(false);
            this.tableLayoutPanelBottom.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        // Variables declaration only:
        private System.Windows.Forms.TextBox FilePath;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button SaveBtn;
        private System.Windows.Forms.ListView directoryList;
        private System.Windows.Forms.TextBox FileName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button upOneFolderBtn;
        private System.Windows.Forms.Panel CatPathLabelPanel;
        private System.Windows.Forms.Panel UpIconPanel;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Panel MiddlePanel;
        private System.Windows.Forms.Panel Bottompanel;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBottom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
