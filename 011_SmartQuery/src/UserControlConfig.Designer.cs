namespace SmartQuery
{
    partial class UserControlConfig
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
            this.checkBox_PropertiesPositioning = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBox_PropertiesPositioning
            // 
            this.checkBox_PropertiesPositioning.AutoSize = true;
            this.checkBox_PropertiesPositioning.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.checkBox_PropertiesPositioning.Location = new System.Drawing.Point(6, 6);
            this.checkBox_PropertiesPositioning.Name = "checkBox_PropertiesPositioning";
            this.checkBox_PropertiesPositioning.Size = new System.Drawing.Size(267, 18);
            this.checkBox_PropertiesPositioning.TabIndex = 0;
            this.checkBox_PropertiesPositioning.Text = "Display Dimension Properties in Separate Window";
            this.checkBox_PropertiesPositioning.UseVisualStyleBackColor = true;
            // 
            // UserControlConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBox_PropertiesPositioning);
            this.Name = "UserControlConfig";
            this.Size = new System.Drawing.Size(312, 150);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox checkBox_PropertiesPositioning;
    }
}
