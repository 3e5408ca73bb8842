namespace UserNotes
{
    partial class UserControlTogglePov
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserNotes.UserControlTogglePov));
            this.linkTogglePov = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // linkTogglePov
            // 
            this.linkTogglePov.ActiveLinkColor = System.Drawing.Color.MediumBlue;
            resources.ApplyResources(this.linkTogglePov, "linkTogglePov");
            this.linkTogglePov.Name = "linkTogglePov";
            this.linkTogglePov.TabStop = true;
            this.linkTogglePov.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTogglePov_LinkClicked);
            // 
            // UserControlTogglePov
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.linkTogglePov);
            this.Name = "UserControlTogglePov";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.LinkLabel linkTogglePov;
    }
}
