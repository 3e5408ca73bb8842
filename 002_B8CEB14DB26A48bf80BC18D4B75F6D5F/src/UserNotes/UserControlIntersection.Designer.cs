namespace UserNotes
{
    partial class UserControlIntersection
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
            this.cboIntersection = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cboIntersection
            // 
            this.cboIntersection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboIntersection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIntersection.FormattingEnabled = true;
            this.cboIntersection.Location = new System.Drawing.Point(0, 0);
            this.cboIntersection.Margin = new System.Windows.Forms.Padding(2);
            this.cboIntersection.Name = "cboIntersection";
            this.cboIntersection.Size = new System.Drawing.Size(286, 21);
            this.cboIntersection.TabIndex = 0;
            this.cboIntersection.SelectedValueChanged += new System.EventHandler(this.cboIntersection_SelectedValueChanged);
            // 
            // UserControlIntersection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboIntersection);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "UserControlIntersection";
            this.Size = new System.Drawing.Size(286, 24);
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.ComboBox cboIntersection;
    }
}
