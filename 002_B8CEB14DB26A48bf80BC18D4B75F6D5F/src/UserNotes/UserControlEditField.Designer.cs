namespace UserNotes
{
    partial class UserControlEditField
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
            this.txtViewEdit = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtViewEdit
            // 
            this.txtViewEdit.AcceptsReturn = true;
            this.txtViewEdit.AcceptsTab = true;
            this.txtViewEdit.AccessibleDescription = "View or Edit Note";
            this.txtViewEdit.AccessibleName = "View or Edit Note";
            this.txtViewEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtViewEdit.Location = new System.Drawing.Point(0, 0);
            this.txtViewEdit.Margin = new System.Windows.Forms.Padding(2);
            this.txtViewEdit.MaxLength = 1500;
            this.txtViewEdit.Multiline = true;
            this.txtViewEdit.Name = "txtViewEdit";
            this.txtViewEdit.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtViewEdit.Size = new System.Drawing.Size(114, 25);
            this.txtViewEdit.TabIndex = 0;
            this.txtViewEdit.TabStop = false;
            this.txtViewEdit.Visible = false;
            // 
            // UserControlEditField
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtViewEdit);
            this.Name = "UserControlEditField";
            this.Size = new System.Drawing.Size(114, 25);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        internal System.Windows.Forms.TextBox txtViewEdit;
    }
}
