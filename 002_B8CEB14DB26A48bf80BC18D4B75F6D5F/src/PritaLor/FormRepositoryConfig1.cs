/*
 * A dialog that collects a server name and a port and exposes both as trimmed strings. Every edit
 * to either text box runs CheckValues, so the OK button is enabled only while the port parses as a
 * positive integer and the server text is not blank.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PritaLor.Resources;

namespace PritaLor
{
    public class FormRepositoryConfig1 : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.TextBox textBox_Server;
        private System.Windows.Forms.Label label_Port;
        private System.Windows.Forms.TextBox textBox_Port;
        private System.Windows.Forms.Label label_Server;

        public FormRepositoryConfig1()
        {
            InitializeComponent();
        }

        /// Stored server name
        public string Server
        {
            // The getter trims and the setter stores the value as given, so " host " set here
            // reads back as "host".
            get { return textBox_Server.Text.Trim(); }
            set { textBox_Server.Text = value; }
        }

        /// Stored port number
        public string Port
        {
            get { return textBox_Port.Text.Trim(); }
            set { textBox_Port.Text = value; }
        }

        /// <summary>
        /// Enables the OK button, but only if all values are "good".
        /// </summary>
        private void CheckValues()
        {
            bool fOk;

            try
            {
                // Convert.ToInt64 throws on empty, non-numeric or out-of-range text, and the catch
                // turns that into false. Text such as "0" or "-5" parses but fails the > 0 test.
                fOk = (Convert.ToInt64(textBox_Port.Text) > 0);
            }
            catch (Exception)
            {
                fOk = false;
            }

            // Setting Server or Port through the properties also raises TextChanged, so the button
            // state follows values set in code as well as typed ones.
            button_OK.Enabled = fOk && (textBox_Server.Text.Trim().Length > 0);
        }


        private void textBox_Port_TextChanged(object sender, EventArgs e)
        {
            CheckValues();
        }

        private void textBox_Host_TextChanged(object sender, EventArgs e)
        {
            CheckValues();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRepositoryConfig1));
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.textBox_Server = new System.Windows.Forms.TextBox();
            this.label_Port = new System.Windows.Forms.Label();
            this.textBox_Port = new System.Windows.Forms.TextBox();
            this.label_Server = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.AccessibleDescription = null;
            this.button_OK.AccessibleName = null;
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.BackgroundImage = null;
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Font = null;
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.AccessibleDescription = null;
            this.button_Cancel.AccessibleName = null;
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.BackgroundImage = null;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = null;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // textBox_Server
            // 
            this.textBox_Server.AccessibleDescription = null;
            resources.ApplyResources(this.textBox_Server, "textBox_Server");
            this.textBox_Server.BackgroundImage = null;
            this.textBox_Server.Font = null;
            this.textBox_Server.HideSelection = false;
            this.textBox_Server.Name = "textBox_Server";
            this.textBox_Server.TextChanged += new System.EventHandler(this.textBox_Host_TextChanged);
            // 
            // label_Port
            // 
            this.label_Port.AccessibleDescription = null;
            this.label_Port.AccessibleName = null;
            resources.ApplyResources(this.label_Port, "label_Port");
            this.label_Port.Font = null;
            this.label_Port.Name = "label_Port";
            // 
            // textBox_Port
            // 
            this.textBox_Port.AccessibleDescription = null;
            resources.ApplyResources(this.textBox_Port, "textBox_Port");
            this.textBox_Port.BackgroundImage = null;
            this.textBox_Port.Font = null;
            this.textBox_Port.HideSelection = false;
            this.textBox_Port.Name = "textBox_Port";
            this.textBox_Port.TextChanged += new System.EventHandler(this.textBox_Port_TextChanged);
            // 
            // label_Server
            // 
            this.label_Server.AccessibleDescription = null;
            this.label_Server.AccessibleName = null;
            resources.ApplyResources(this.label_Server, "label_Server");
            this.label_Server.Font = null;
            this.label_Server.Name = "label_Server";
            // 
            // FormRepositoryConfig1
            // 
            this.AcceptButton = this.button_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.button_Cancel;
            this.ControlBox = false;
            this.Controls.Add(this.label_Server);
            this.Controls.Add(this.label_Port);
            this.Controls.Add(this.textBox_Port);
            this.Controls.Add(this.textBox_Server);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.Name = "FormRepositoryConfig1";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
