namespace UserNotes
{
    partial class UserControlPov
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserNotes.UserControlPov));
            this.lblPov = new System.Windows.Forms.Label();
            this.groupBoxPov = new System.Windows.Forms.GroupBox();
            this.groupBoxPov.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPov
            // 
            resources.ApplyResources(this.lblPov, "lblPov");
            this.lblPov.Name = "lblPov";
            // 
            // groupBoxPov
            // 
            this.groupBoxPov.Controls.Add(this.lblPov);
            resources.ApplyResources(this.groupBoxPov, "groupBoxPov");
            this.groupBoxPov.Name = "groupBoxPov";
            this.groupBoxPov.TabStop = false;
            // 
            // UserControlPov
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxPov);
            this.Name = "UserControlPov";
            this.groupBoxPov.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblPov;
        private System.Windows.Forms.GroupBox groupBoxPov;
    }
}
