namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    partial class SaveToCloudForm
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
            this.lblCurrentConnection = new System.Windows.Forms.Label();
            this.lblDefaultUploadLocation = new System.Windows.Forms.Label();
            this.lblArtifactName = new System.Windows.Forms.Label();
            this.lblArtifactDescription = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblExtension = new System.Windows.Forms.Label();
            this.cboConnections = new System.Windows.Forms.ComboBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtDefaultLocation = new System.Windows.Forms.TextBox();
            this.txtConnection = new System.Windows.Forms.TextBox();
            this.btnUpload = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCurrentConnection
            // 
            this.lblCurrentConnection.AutoSize = true;
            this.lblCurrentConnection.Location = new System.Drawing.Point(10, 12);
            this.lblCurrentConnection.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCurrentConnection.Name = "lblCurrentConnection";
            this.lblCurrentConnection.Size = new System.Drawing.Size(91, 13);
            this.lblCurrentConnection.TabIndex = 0;
            this.lblCurrentConnection.Text = "Cloud Connection";
            // 
            // lblDefaultUploadLocation
            // 
            this.lblDefaultUploadLocation.AutoSize = true;
            this.lblDefaultUploadLocation.Location = new System.Drawing.Point(10, 77);
            this.lblDefaultUploadLocation.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDefaultUploadLocation.Name = "lblDefaultUploadLocation";
            this.lblDefaultUploadLocation.Size = new System.Drawing.Size(119, 13);
            this.lblDefaultUploadLocation.TabIndex = 2;
            this.lblDefaultUploadLocation.Text = "Default Library Location";
            // 
            // lblArtifactName
            // 
            this.lblArtifactName.AutoSize = true;
            this.lblArtifactName.Location = new System.Drawing.Point(10, 142);
            this.lblArtifactName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblArtifactName.Name = "lblArtifactName";
            this.lblArtifactName.Size = new System.Drawing.Size(71, 13);
            this.lblArtifactName.TabIndex = 5;
            this.lblArtifactName.Text = "Artifact Name";
            // 
            // lblArtifactDescription
            // 
            this.lblArtifactDescription.AutoSize = true;
            this.lblArtifactDescription.Location = new System.Drawing.Point(10, 207);
            this.lblArtifactDescription.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblArtifactDescription.Name = "lblArtifactDescription";
            this.lblArtifactDescription.Size = new System.Drawing.Size(96, 13);
            this.lblArtifactDescription.TabIndex = 7;
            this.lblArtifactDescription.Text = "Artifact Description";
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Location = new System.Drawing.Point(10, 166);
            this.txtName.Margin = new System.Windows.Forms.Padding(2);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(392, 20);
            this.txtName.TabIndex = 3;
            // 
            // txtDesc
            // 
            this.txtDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDesc.Location = new System.Drawing.Point(10, 231);
            this.txtDesc.Margin = new System.Windows.Forms.Padding(2);
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Size = new System.Drawing.Size(533, 20);
            this.txtDesc.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblExtension);
            this.panel1.Controls.Add(this.cboConnections);
            this.panel1.Controls.Add(this.btnBrowse);
            this.panel1.Controls.Add(this.txtDefaultLocation);
            this.panel1.Controls.Add(this.txtConnection);
            this.panel1.Controls.Add(this.txtDesc);
            this.panel1.Controls.Add(this.txtName);
            this.panel1.Controls.Add(this.lblArtifactDescription);
            this.panel1.Controls.Add(this.lblArtifactName);
            this.panel1.Controls.Add(this.lblDefaultUploadLocation);
            this.panel1.Controls.Add(this.lblCurrentConnection);
            this.panel1.Location = new System.Drawing.Point(9, 11);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(559, 278);
            this.panel1.TabIndex = 6;
            // 
            // lblExtension
            // 
            this.lblExtension.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblExtension.Location = new System.Drawing.Point(407, 166);
            this.lblExtension.Name = "lblExtension";
            this.lblExtension.Size = new System.Drawing.Size(136, 20);
            this.lblExtension.TabIndex = 8;
            this.lblExtension.Text = "extension";
            this.lblExtension.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboConnections
            // 
            this.cboConnections.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboConnections.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboConnections.FormattingEnabled = true;
            this.cboConnections.Location = new System.Drawing.Point(10, 35);
            this.cboConnections.Name = "cboConnections";
            this.cboConnections.Size = new System.Drawing.Size(533, 21);
            this.cboConnections.TabIndex = 0;
            this.cboConnections.SelectedIndexChanged += new System.EventHandler(this.CboConnections_SelectedIndexChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(468, 101);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.BtnBrowse_Click);
            // 
            // txtDefaultLocation
            // 
            this.txtDefaultLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDefaultLocation.Location = new System.Drawing.Point(10, 101);
            this.txtDefaultLocation.Name = "txtDefaultLocation";
            this.txtDefaultLocation.ReadOnly = true;
            this.txtDefaultLocation.Size = new System.Drawing.Size(452, 20);
            this.txtDefaultLocation.TabIndex = 1;
            // 
            // txtConnection
            // 
            this.txtConnection.Location = new System.Drawing.Point(10, 36);
            this.txtConnection.Name = "txtConnection";
            this.txtConnection.ReadOnly = true;
            this.txtConnection.Size = new System.Drawing.Size(533, 20);
            this.txtConnection.TabIndex = 6;
            // 
            // btnUpload
            // 
            this.btnUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpload.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnUpload.Location = new System.Drawing.Point(382, 295);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(95, 23);
            this.btnUpload.TabIndex = 5;
            this.btnUpload.Text = "Upload";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.BtnUpload_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(491, 295);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // SaveToCloudForm
            // 
            this.AcceptButton = this.btnUpload;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(577, 324);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(593, 363);
            this.Name = "SaveToCloudForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SaveToCloudForm";
            this.Load += new System.EventHandler(this.SaveToCloudForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblCurrentConnection;
        private System.Windows.Forms.Label lblDefaultUploadLocation;
        private System.Windows.Forms.Label lblArtifactName;
        private System.Windows.Forms.Label lblArtifactDescription;
        internal System.Windows.Forms.TextBox txtName;
        internal System.Windows.Forms.TextBox txtDesc;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtDefaultLocation;
        private System.Windows.Forms.TextBox txtConnection;
        private System.Windows.Forms.Button btnBrowse;
        internal System.Windows.Forms.ComboBox cboConnections;
        private System.Windows.Forms.Label lblExtension;
    }
}
