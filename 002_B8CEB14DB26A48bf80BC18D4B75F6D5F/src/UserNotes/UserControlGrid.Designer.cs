namespace UserNotes
{
    partial class UserControlGrid
    {
        /// <summary>
        ///  Required designer variable.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserNotes.UserControlGrid));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridNotes = new System.Windows.Forms.DataGridView();
            this.colAdded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTimeStamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridNotes)).BeginInit();
            this.SuspendLayout();
            // 
            // gridNotes
            // 
            resources.ApplyResources(this.gridNotes, "gridNotes");
            this.gridNotes.AllowUserToAddRows = false;
            this.gridNotes.AllowUserToDeleteRows = false;
            this.gridNotes.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridNotes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridNotes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridNotes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAdded,
            this.colId,
            this.colStatus,
            this.colUser,
            this.colTimeStamp,
            this.colComment});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridNotes.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridNotes.MultiSelect = false;
            this.gridNotes.Name = "gridNotes";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridNotes.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gridNotes.RowHeadersVisible = false;
            this.gridNotes.RowTemplate.Height = 24;
            this.gridNotes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridNotes.ShowEditingIcon = false;
            this.gridNotes.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridNotes_CellClick);
            this.gridNotes.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridNotes_CellEnter);
            this.gridNotes.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridNotes_CellLeave);
            this.gridNotes.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridNotes_CellValidating);
            this.gridNotes.SelectionChanged += new System.EventHandler(this.gridNotes_SelectionChanged);
            // 
            // colAdded
            // 
            this.colAdded.Frozen = true;
            resources.ApplyResources(this.colAdded, "colAdded");
            this.colAdded.Name = "colAdded";
            this.colAdded.ReadOnly = true;
            // 
            // colId
            // 
            this.colId.Frozen = true;
            resources.ApplyResources(this.colId, "colId");
            this.colId.Name = "colId";
            this.colId.ReadOnly = true;
            // 
            // colStatus
            // 
            this.colStatus.Frozen = true;
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            // 
            // colUser
            // 
            this.colUser.FillWeight = 45F;
            resources.ApplyResources(this.colUser, "colUser");
            this.colUser.Name = "colUser";
            this.colUser.ReadOnly = true;
            // 
            // colTimeStamp
            // 
            this.colTimeStamp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colTimeStamp.FillWeight = 45F;
            resources.ApplyResources(this.colTimeStamp, "colTimeStamp");
            this.colTimeStamp.Name = "colTimeStamp";
            this.colTimeStamp.ReadOnly = true;
            // 
            // colComment
            // 
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colComment.DefaultCellStyle = dataGridViewCellStyle4;
            this.colComment.FillWeight = 10F;
            resources.ApplyResources(this.colComment, "colComment");
            this.colComment.MaxInputLength = 1500;
            this.colComment.Name = "colComment";
            // 
            // UserControlGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridNotes);
            this.Name = "UserControlGrid";
            ((System.ComponentModel.ISupportInitialize)(this.gridNotes)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        internal System.Windows.Forms.DataGridView gridNotes;

        private UserNotesHelper _helper;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAdded;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTimeStamp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colComment;
    }
}
