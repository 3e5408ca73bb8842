namespace UserNotes
{
	partial class UserControlAttachmentsGrid
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlAttachmentsGrid));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.gridAttachments = new System.Windows.Forms.DataGridView();
			this.colImageLink = new System.Windows.Forms.DataGridViewImageColumn();
			this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTimeStamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.gridAttachments)).BeginInit();
			this.SuspendLayout();
			// 
			// gridAttachments
			// 
			resources.ApplyResources(this.gridAttachments, "gridAttachments");
			this.gridAttachments.AllowUserToAddRows = false;
			this.gridAttachments.AllowUserToDeleteRows = false;
			this.gridAttachments.BackgroundColor = System.Drawing.SystemColors.Window;
			this.gridAttachments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridAttachments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colImageLink,
            this.colDescription,
            this.colReference,
            this.colUser,
            this.colTimeStamp,
            this.colId});
			this.gridAttachments.MultiSelect = false;
			this.gridAttachments.Name = "gridAttachments";
			this.gridAttachments.RowHeadersVisible = false;
			this.gridAttachments.RowTemplate.Height = 24;
			this.gridAttachments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridAttachments.ShowEditingIcon = false;
            this.gridAttachments.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridAttachments_CellContentClick);
			this.gridAttachments.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridAttachments_CellValueChanged);
			this.gridAttachments.SelectionChanged += new System.EventHandler(this.gridAttachments_SelectionChanged);
			this.gridAttachments.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridAttachments_PreviewKeyDown);
			// 
			// colImageLink
			// 
			this.colImageLink.Description = "Click icon to launch";
			resources.ApplyResources(this.colImageLink, "colImageLink");
			this.colImageLink.Image = ((System.Drawing.Image)(resources.GetObject("colImageLink.Image")));
			this.colImageLink.Name = "colImageLink";
			this.colImageLink.ReadOnly = true;
			// 
			// colDescription
			// 
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.colDescription.DefaultCellStyle = dataGridViewCellStyle1;
			resources.ApplyResources(this.colDescription, "colDescription");
			this.colDescription.MaxInputLength = 255;
			this.colDescription.Name = "colDescription";
			// 
			// colReference
			// 
			resources.ApplyResources(this.colReference, "colReference");
			this.colReference.Name = "colReference";
			this.colReference.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// colUser
			// 
			resources.ApplyResources(this.colUser, "colUser");
			this.colUser.Name = "colUser";
			this.colUser.ReadOnly = true;
			// 
			// colTimeStamp
			// 
			this.colTimeStamp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.colTimeStamp, "colTimeStamp");
			this.colTimeStamp.Name = "colTimeStamp";
			this.colTimeStamp.ReadOnly = true;
			// 
			// colId
			// 
			resources.ApplyResources(this.colId, "colId");
			this.colId.Name = "colId";
			this.colId.ReadOnly = true;
			// 
			// UserControlAttachmentsGrid
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridAttachments);
			this.Name = "UserControlAttachmentsGrid";
			((System.ComponentModel.ISupportInitialize)(this.gridAttachments)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		internal System.Windows.Forms.DataGridView gridAttachments;
		private System.Windows.Forms.DataGridViewImageColumn colImageLink;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
		private System.Windows.Forms.DataGridViewTextBoxColumn colReference;
		private System.Windows.Forms.DataGridViewTextBoxColumn colUser;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTimeStamp;
		private System.Windows.Forms.DataGridViewTextBoxColumn colId;
	}
}
