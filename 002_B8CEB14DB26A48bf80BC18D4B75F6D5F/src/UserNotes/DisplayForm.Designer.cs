using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace UserNotes
{
    public partial class DisplayForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        internal UserControlIntersection userControlIntersection1;
        private ToolTip toolTip1;
        internal UserControlPov userControlPov1;
        internal UserControlTogglePov userControlTogglePov1;
        internal DataGridView gridDisplay;
        internal Button btnClose;
        /// <summary>
        /// The AddRange order fixes indexes 0 to 4, which setGrid and the sort handler rely on;
        /// Column5 is index 4, the ticks column.
        /// </summary>
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;

        /// <summary>
        /// components owns toolTip1, so disposing components also releases the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayForm));
            this.toolTip1 = new ToolTip(this.components);
            this.userControlTogglePov1 = new UserControlTogglePov();
            this.btnClose = new System.Windows.Forms.Button();
            this.gridDisplay = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userControlPov1 = new UserControlPov();
            this.userControlIntersection1 = new UserControlIntersection();
            ((System.ComponentModel.ISupportInitialize)(this.gridDisplay)).BeginInit();
            this.SuspendLayout();
            // 
            // userControlTogglePov1
            // 
            resources.ApplyResources(this.userControlTogglePov1, "userControlTogglePov1");
            this.userControlTogglePov1.Name = "userControlTogglePov1";
            this.toolTip1.SetToolTip(this.userControlTogglePov1, resources.GetString("userControlTogglePov1.ToolTip"));
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            // 
            // gridDisplay
            // 
            resources.ApplyResources(this.gridDisplay, "gridDisplay");
            this.gridDisplay.AllowUserToAddRows = false;
            this.gridDisplay.AllowUserToDeleteRows = false;
            this.gridDisplay.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridDisplay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDisplay.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
            this.gridDisplay.MultiSelect = false;
            this.gridDisplay.Name = "gridDisplay";
            this.gridDisplay.RowHeadersVisible = false;
            this.gridDisplay.RowTemplate.Height = 24;
            this.gridDisplay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDisplay.ShowEditingIcon = false;
            this.gridDisplay.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridDisplay_ColumnHeaderMouseClick);
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // userControlPov1
            // 
            resources.ApplyResources(this.userControlPov1, "userControlPov1");
            this.userControlPov1.Name = "userControlPov1";
            // 
            // userControlIntersection1
            // 
            resources.ApplyResources(this.userControlIntersection1, "userControlIntersection1");
            this.userControlIntersection1.Name = "userControlIntersection1";
            // 
            // DisplayForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridDisplay);
            this.Controls.Add(this.userControlPov1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.userControlTogglePov1);
            this.Controls.Add(this.userControlIntersection1);
            this.Name = "DisplayForm";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.gridDisplay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
