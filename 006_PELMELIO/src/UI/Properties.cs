/*
 * A Windows Forms dialog that shows read-only lists of general, prompt and page properties and
 * lets the user pick a refresh option. Callers construct it, fill each list through the Populate
 * methods, and may set the title before showing it. After an OK result they read the chosen index
 * back with GetChangedRefreshOption. Each populate method labels the first column from resources,
 * adds one row per entry and reapplies theme colors to its list. The combo's selection handler
 * switches the description label for indexes 0 to 2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using PELMELIO.Utils;

namespace PELMELIO.UI
{
    public class Properties : Form
    {
        private IContainer components;
        private ListView GeneralPropertiesListView;
        private Button CancelBtn;
        private ColumnHeader Property;
        private ColumnHeader Value;
        private Panel MainPanel;
        private Panel BtnPanel;
        private Panel PropertiesPanel;
        private Panel GeneralPropertiesPanel;
        private Panel RefreshPreferencePanel;
        private Label RefreshOptionLabel;
        private ComboBox RefreshPreferenceCombo;
        private Panel PromptPagePanel;
        private Panel panel2;
        private ListView PageListView;
        private ColumnHeader PageColumn;
        private ColumnHeader PageValue;
        private Panel panel1;
        private ListView PromptListView;
        private ColumnHeader PromptsSelection;
        private ColumnHeader PromptValue;
        private Button OKBtn;
        private Label RefreshOptionDescr;

        public Properties()
        {
            InitializeComponent();
            // The recursive theme pass runs after InitializeComponent, so every child control
            // already exists when it walks the tree.
            SVUtilities.OfficeThemeUtil.ApplyOfficeThemeRecursive(this);

        }

        /// <summary>
        /// Every element must be a NameValuePair, or the cast throws InvalidCastException. The name
        /// fills the first column and the value the second. Rows are appended, so a second call
        /// adds the same entries again.
        /// </summary>
        public void PopulateGeneralProperties( ArrayList properties )
        {
            this.GeneralPropertiesListView.Columns[0].Text = PELMELIO.Properties.Resources.STR_PELMELIO_PROPERTIES_GENERAL;
            for( int i=0; i<properties.Count; i++ )
            {
                NameValuePair nvp = (NameValuePair)properties[i];
                ListViewItem lvi = new ListViewItem(nvp.name);
                ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem( lvi, nvp.value );
                lvi.SubItems.Add(subItem);

                this.GeneralPropertiesListView.Items.Add (lvi);
            }
            this.GeneralPropertiesListView.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.None);
                  
            // Colors are applied again after the rows are added, so the list is themed with its
            // items present.
            SVUtilities.OfficeThemeUtil.ApplyThemeColors(this.GeneralPropertiesListView);
        }

        /// <summary>
        /// Setting SelectedIndex after AddRange raises SelectedIndexChanged, which fills the
        /// description label. currentIndex must be -1 or a valid index into vals, or the setter
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public void PopulateRefreshOptionCombo( String[] vals, int currentIndex )
        {
            this.RefreshOptionLabel.Text = PELMELIO.Properties.Resources.STR_PELMELIO_TOC_PROP_REFRESHPROPERTY;

            this.RefreshPreferenceCombo.Items.AddRange( vals);
            this.RefreshPreferenceCombo.SelectedIndex = currentIndex;
        }

        /// <summary>
        /// The index follows the order of vals given to PopulateRefreshOptionCombo. It is -1 when
        /// nothing is selected.
        /// </summary>
        internal Int32 GetChangedRefreshOption()
        {
            return this.RefreshPreferenceCombo.SelectedIndex;
        }

        public void PopulatePromptProperties(ArrayList properties)
        {
            this.PromptListView.Columns[0].Text = PELMELIO.Properties.Resources.STR_PELMELIO_TOC_PROP_PROMPTSELECTION;
            for (int i = 0; i < properties.Count; i++)
            {
                NameValuePair nvp = (NameValuePair)properties[i];
                ListViewItem lvi = new ListViewItem(nvp.name);
                ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem(lvi,  nvp.value);

                lvi.SubItems.Add(subItem);


                this.PromptListView.Items.Add(lvi);
            }
            this.PromptListView.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.None);

            SVUtilities.OfficeThemeUtil.ApplyThemeColors(this.PromptListView);
        }

        /// <summary>
        /// Each page row leaves the first cell empty and puts the element's ToString in the second
        /// column. A null element throws NullReferenceException.
        /// </summary>
        public void PopulatePageProperties(ArrayList properties)
        {
            this.PageListView.Columns[0].Text = PELMELIO.Properties.Resources.STR_PELMELIO_TOC_PROP_PAGESELECTION;
            
            for ( int i=0; i< properties.Count; i++ )
            {                
                ListViewItem nvp = new ListViewItem("");
                ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem(nvp, properties[i].ToString());

                nvp.SubItems.Add(subItem);

                this.PageListView.Items.Add(nvp);
            }
            this.PageListView.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.None);

            SVUtilities.OfficeThemeUtil.ApplyThemeColors(this.PageListView);
        }

        public void SetTitle(string title)
        {
            this.Text = title;
        }

        private void Properties_Load(object sender, EventArgs e)
        {
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Any index outside 0 to 2, including -1, leaves the previous description text in place.
        /// </summary>
        private void RefreshPreferenceCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox combo = sender as ComboBox;
            switch (combo.SelectedIndex)
            {
                case 0:
                    this.RefreshOptionDescr.Text = PELMELIO.Properties.Resources.STR_PELMELIO_TOC_PROP_NOREFRESH_DESCR;
                    break;
                case 1:
                    this.RefreshOptionDescr.Text = PELMELIO.Properties.Resources.STR_PELMELIO_TOC_PROP_REFRESHDATA_DESCR;
                    break;
                case 2:
                    this.RefreshOptionDescr.Text = PELMELIO.Properties.Resources.STR_PELMELIO_TOC_PROP_REPLACE_DESCR;
                    break;

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The OK and Cancel buttons dock right inside the bottom button panel. They are also the
        /// form's AcceptButton and CancelButton, so Enter and Escape close the dialog through their
        /// DialogResult values. This is why the empty Cancel click handler still closes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.GeneralPropertiesListView = new ListView();
            this.Property = new ColumnHeader();
            this.Value = new ColumnHeader();
            this.CancelBtn = new Button();
            this.MainPanel = new Panel();
            this.PropertiesPanel = new Panel();
            this.GeneralPropertiesPanel = new Panel();
            this.RefreshPreferencePanel = new Panel();
            this.RefreshOptionDescr = new Label();
            this.RefreshOptionLabel = new Label();
            this.RefreshPreferenceCombo = new ComboBox();
            this.PromptPagePanel = new Panel();
            this.panel2 = new Panel();
            this.PageListView = new ListView();
            this.PageColumn = new ColumnHeader();
            this.PageValue = new ColumnHeader();
            this.panel1 = new Panel();
            this.PromptListView = new ListView();
            this.PromptsSelection = new ColumnHeader();
            this.PromptValue = new ColumnHeader();
            this.BtnPanel = new Panel();
            this.OKBtn = new Button();
            this.MainPanel.SuspendLayout();
            this.PropertiesPanel.SuspendLayout();
            this.GeneralPropertiesPanel.SuspendLayout();
            this.RefreshPreferencePanel.SuspendLayout();
            this.PromptPagePanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.BtnPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // GeneralPropertiesListView
            // 
            this.GeneralPropertiesListView.Alignment = ListViewAlignment.SnapToGrid;
            this.GeneralPropertiesListView.Columns.AddRange(new ColumnHeader[] {
                this.Property,
                this.Value});
            this.GeneralPropertiesListView.Dock = DockStyle.Fill;
            this.GeneralPropertiesListView.FullRowSelect = true;
            this.GeneralPropertiesListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.GeneralPropertiesListView.LabelWrap = false;
            this.GeneralPropertiesListView.Location = new Point(0, 0);
            this.GeneralPropertiesListView.Name = "GeneralPropertiesListView";
            this.GeneralPropertiesListView.Size = new Size(672, 152);
            this.GeneralPropertiesListView.TabIndex = 1;
            this.GeneralPropertiesListView.UseCompatibleStateImageBehavior = false;
            this.GeneralPropertiesListView.View = View.Details;
            // 
            // Property
            // 
            this.Property.Text = "GP";
            this.Property.Width = 317;
            // 
            // Value
            // 
            this.Value.Text = "";
            this.Value.Width = 400;
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = DialogResult.Cancel;
            this.CancelBtn.Dock = DockStyle.Right;
            this.CancelBtn.Location = new Point(568, 0);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new Size(104, 29);
            this.CancelBtn.TabIndex = 0;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new EventHandler(this.CloseBtn_Click);
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.PropertiesPanel);
            this.MainPanel.Controls.Add(this.BtnPanel);
            this.MainPanel.Dock = DockStyle.Fill;
            this.MainPanel.Location = new Point(0, 0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new Size(672, 344);
            this.MainPanel.TabIndex = 2;
            // 
            // PropertiesPanel
            // 
            this.PropertiesPanel.Controls.Add(this.GeneralPropertiesPanel);
            this.PropertiesPanel.Controls.Add(this.PromptPagePanel);
            this.PropertiesPanel.Dock = DockStyle.Fill;
            this.PropertiesPanel.Location = new Point(0, 0);
            this.PropertiesPanel.Name = "PropertiesPanel";
            this.PropertiesPanel.Size = new Size(672, 315);
            this.PropertiesPanel.TabIndex = 3;
            // 
            // GeneralPropertiesPanel
            // 
            this.GeneralPropertiesPanel.Controls.Add(this.RefreshPreferencePanel);
            this.GeneralPropertiesPanel.Controls.Add(this.GeneralPropertiesListView);
            this.GeneralPropertiesPanel.Dock = DockStyle.Top;
            this.GeneralPropertiesPanel.Location = new Point(0, 0);
            this.GeneralPropertiesPanel.Name = "GeneralPropertiesPanel";
            this.GeneralPropertiesPanel.Size = new Size(672, 152);
            this.GeneralPropertiesPanel.TabIndex = 3;
            // 
            // RefreshPreferencePanel
            // 
            this.RefreshPreferencePanel.Controls.Add(this.RefreshOptionDescr);
            this.RefreshPreferencePanel.Controls.Add(this.RefreshOptionLabel);
            this.RefreshPreferencePanel.Controls.Add(this.RefreshPreferenceCombo);
            this.RefreshPreferencePanel.Dock = DockStyle.Bottom;
            this.RefreshPreferencePanel.Location = new Point(0, 125);
            this.RefreshPreferencePanel.Name = "RefreshPreferencePanel";
            this.RefreshPreferencePanel.Size = new Size(672, 27);
            this.RefreshPreferencePanel.TabIndex = 2;
            // 
            // RefreshOptionDescr
            // 
            this.RefreshOptionDescr.AutoSize = true;
            this.RefreshOptionDescr.Location = new Point(324, 6);
            this.RefreshOptionDescr.Name = "RefreshOptionDescr";
            this.RefreshOptionDescr.Size = new Size(35, 13);
            this.RefreshOptionDescr.TabIndex = 2;
            this.RefreshOptionDescr.Text = "label2";
            // 
            // RefreshOptionLabel
            // 
            this.RefreshOptionLabel.AutoSize = true;
            this.RefreshOptionLabel.Location = new Point(3, 6);
            this.RefreshOptionLabel.Name = "RefreshOptionLabel";
            this.RefreshOptionLabel.Size = new Size(78, 13);
            this.RefreshOptionLabel.TabIndex = 1;
            this.RefreshOptionLabel.Text = "Refresh Option";
            // 
            // RefreshPreferenceCombo
            // 
            this.RefreshPreferenceCombo.FormattingEnabled = true;
            this.RefreshPreferenceCombo.Location = new Point(139, 3);
            this.RefreshPreferenceCombo.Name = "RefreshPreferenceCombo";
            this.RefreshPreferenceCombo.Size = new Size(179, 21);
            this.RefreshPreferenceCombo.TabIndex = 0;
            this.RefreshPreferenceCombo.SelectedIndexChanged += new EventHandler(this.RefreshPreferenceCombo_SelectedIndexChanged);
            // 
            // PromptPagePanel
            // 
            this.PromptPagePanel.Controls.Add(this.panel2);
            this.PromptPagePanel.Controls.Add(this.panel1);
            this.PromptPagePanel.Dock = DockStyle.Bottom;
            this.PromptPagePanel.Location = new Point(0, 155);
            this.PromptPagePanel.Name = "PromptPagePanel";
            this.PromptPagePanel.Size = new Size(672, 160);
            this.PromptPagePanel.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.PageListView);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 81);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(672, 79);
            this.panel2.TabIndex = 1;
            // 
            // PageListView
            // 
            this.PageListView.Columns.AddRange(new ColumnHeader[] {
                this.PageColumn,
                this.PageValue});
            this.PageListView.Dock = DockStyle.Fill;
            this.PageListView.FullRowSelect = true;
            this.PageListView.Location = new Point(0, 0);
            this.PageListView.Name = "PageListView";
            this.PageListView.Size = new Size(672, 79);
            this.PageListView.TabIndex = 0;
            this.PageListView.UseCompatibleStateImageBehavior = false;
            this.PageListView.View = View.Details;
            // 
            // PageColumn
            // 
            this.PageColumn.Text = "PagePrompts";
            this.PageColumn.Width = 324;
            // 
            // PageValue
            // 
            this.PageValue.Text = "";
            this.PageValue.Width = 243;
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.PromptListView);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(672, 160);
            this.panel1.TabIndex = 0;
            // 
            // PromptListView
            // 
            this.PromptListView.Columns.AddRange(new ColumnHeader[] {
                this.PromptsSelection,
                this.PromptValue});
            this.PromptListView.Dock = DockStyle.Fill;
            this.PromptListView.FullRowSelect = true;
            this.PromptListView.Location = new Point(0, 0);
            this.PromptListView.Name = "PromptListView";
            this.PromptListView.Size = new Size(672, 160);
            this.PromptListView.TabIndex = 0;
            this.PromptListView.UseCompatibleStateImageBehavior = false;
            this.PromptListView.View = View.Details;
            // 
            // PromptsSelection
            // 
            this.PromptsSelection.Text = "Prompts";
            this.PromptsSelection.Width = 322;
            // 
            // PromptValue
            // 
            this.PromptValue.Text = "";
            this.PromptValue.Width = 367;
            // 
            // BtnPanel
            // 
            this.BtnPanel.Controls.Add(this.OKBtn);
            this.BtnPanel.Controls.Add(this.CancelBtn);
            this.BtnPanel.Dock = DockStyle.Bottom;
            this.BtnPanel.Location = new Point(0, 315);
            this.BtnPanel.Name = "BtnPanel";
            this.BtnPanel.Size = new Size(672, 29);
            this.BtnPanel.TabIndex = 2;
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = DialogResult.OK;
            this.OKBtn.Dock = DockStyle.Right;
            this.OKBtn.Location = new Point(464, 0);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new Size(104, 29);
            this.OKBtn.TabIndex = 1;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            // 
            // Properties
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new Size(672, 344);
            this.Controls.Add(this.MainPanel);
            this.MinimumSize = new Size(686, 382);
            this.Name = "Properties";
            this.Text = "Properties";
            this.Load += new EventHandler(this.Properties_Load);
            this.MainPanel.ResumeLayout(false);
            this.PropertiesPanel.ResumeLayout(false);
            this.GeneralPropertiesPanel.ResumeLayout(false);
            this.RefreshPreferencePanel.ResumeLayout(false);
            this.RefreshPreferencePanel.PerformLayout();
            this.PromptPagePanel.ResumeLayout(false);
            this.PromptPagePanel.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.BtnPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
