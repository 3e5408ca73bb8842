namespace SmartQuery
{
    partial class UserControlDefaultPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlDefaultPanel));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.commandLink_Import = new GenericCommandLink.CommandLink();
            this.commandLink_Paste = new GenericCommandLink.CommandLink();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.commandLink_Import);
            this.flowLayoutPanel1.Controls.Add(this.commandLink_Paste);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // commandLink_Import
            // 
            resources.ApplyResources(this.commandLink_Import, "commandLink_Import");
            this.commandLink_Import.Image = ((System.Drawing.Bitmap)(resources.GetObject("commandLink_Import.Image")));
            this.commandLink_Import.ImageScalingSize = new System.Drawing.Size(16, 16);
            this.commandLink_Import.Name = "commandLink_Import";
            this.commandLink_Import.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // commandLink_Paste
            // 
            resources.ApplyResources(this.commandLink_Paste, "commandLink_Paste");
            this.commandLink_Paste.Image = ((System.Drawing.Bitmap)(resources.GetObject("commandLink_Paste.Image")));
            this.commandLink_Paste.ImageScalingSize = new System.Drawing.Size(16, 16);
            this.commandLink_Paste.Name = "commandLink_Paste";
            this.commandLink_Paste.Click += new System.EventHandler(this.buttonPaste_Click);
            // 
            // UserControlDefaultPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "UserControlDefaultPanel";
            this.Resize += new System.EventHandler(this.UserControlDefaultPanel_Resize);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private GenericCommandLink.CommandLink commandLink_Import;
        private GenericCommandLink.CommandLink commandLink_Paste;
    }
}
