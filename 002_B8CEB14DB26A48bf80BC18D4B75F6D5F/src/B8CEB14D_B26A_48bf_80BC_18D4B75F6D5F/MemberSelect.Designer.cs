namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using SVRC = Oracle.SmartView.Interop.SVRC;
    using System.Collections.Generic;
    using System.Security.Principal;
    public class MemberSelectLocal : Form
    {
        private DimensionItems m_dimItems;

        private System.ComponentModel.IContainer components;

        public List<MemberList> selectedList = new List<MemberList>();

        public MemberSelectLocal(ref DimensionItems dim, ref List<MemberList> selectedMbrs)
        {
            InitializeComponent();

            m_dimItems = dim;
            memberflatlist.Items.Clear();

            if (m_dimItems._allowMultipleSelections)
            {
                memberflatlist.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            }
            else
            {
                btnMultiSelect.Enabled = false;
            }

            // Populate Flat list of Suggested Members
            foreach (MemberList m in dim._suggestedMembers)
            {
                if (m.displayName == "" || m.displayName == null)
                    m.displayName = m._name;
                memberflatlist.Items.Add(m);
            }

            // Populate tree
            PopulateTree(dim.suggestedMembersAsHierarchy);

            // Flat list as hierarchy
            members_treeView.Visible = dim.showChoiceListAsHierarchy;
            checkBox1.Enabled = dim.showChoiceListAsHierarchy;
            checkBox1.Checked = dim.showChoiceListAsHierarchy;

            // Load list of the already seleted members
            foreach (MemberList m in selectedMbrs)
            {
                MemberList sel = m;
                selectedListBox.Items.Add(sel);
            }

            searchtextBox.TextChanged += SearchtextBox_TextChanged;
            Utils.ApplyDarkTheme(this);
            this.KeyPreview = true;
            this.KeyDown += MemberSelectLocal_KeyDown;
        }
        private void MemberSelectLocal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F3)
            {
                e.Handled = true;
                Search_Click(sender, e);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                e.Handled = true;
                this.Close();
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }
        private void SearchtextBox_TextChanged(object sender, EventArgs e)
        {
            if (memberflatlist.Visible)
            {
                string str = ((TextBox)sender).Text;
                memberflatlist.Items.Clear();
                
                // Populate Flat list of Suggested Members
                foreach (MemberList m in m_dimItems._suggestedMembers)
                {
                    if (m.displayName == "" || m.displayName == null)
                        m.displayName = m._name;
                    if (m.displayName.IndexOf(str, StringComparison.OrdinalIgnoreCase) >= 0)
                        memberflatlist.Items.Add(m);
                }
            }
        }
        private void PopulateTree(List<MemberHierarchyList> data)
        {
            if ((data == null) || (data.Count <= 0))
            {
                return;
            }

            // Clear the TreeView
            members_treeView.Nodes.Clear();

            // Add nodes to the TreeView
            foreach (MemberHierarchyList prompt in data)
            {
                members_treeView.Nodes.Add(CreateTreeNode(prompt));
            }
        }
        private TreeNode CreateTreeNode(MemberHierarchyList prompt)
        {
            if (prompt.displayName == "" || prompt.displayName == null)
                prompt.displayName = prompt._name;

            TreeNode member = new TreeNode(prompt.displayName)
            {
                Tag = prompt._name
            };
            
            if (prompt.children == null)
            {
                return member;
            }

            foreach (MemberHierarchyList child in prompt.children)
            {
                member.Nodes.Add(CreateTreeNode(child));
            }

            return member;
        }
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            bool bshowIerarchy = checkBox1.Checked;

            // Show Selected Members as Flat list
            memberflatlist.Visible = !bshowIerarchy;
            // Show Selected Members as Hierarchay tree
            members_treeView.Visible = bshowIerarchy;
        }
        private void btnSingleSelect_Click(object sender, EventArgs e)
        {
            MemberList ser = new MemberList();

            if (checkBox1.Checked)
            {
                // Show as tree
                if (members_treeView.SelectedNode == null)
                    return;
                ser.displayName = members_treeView.SelectedNode.Text;
                ser._name = (string)members_treeView.SelectedNode.Tag;
            }
            else
            {
                // Show flat list
                ser = (MemberList)memberflatlist.SelectedItem;
                if (ser == null)
                    return;
            }
            
            if (!m_dimItems._allowMultipleSelections)
                selectedListBox.Items.Clear();

            selectedListBox.Items.Add(ser);
        }
        private void btnMultiSelect_Click(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                if (members_treeView.SelectedNode == null)
                    return;
                var sel = new MemberList();

                sel.displayName = members_treeView.SelectedNode.Text;
                sel._name = (string)members_treeView.SelectedNode.Tag;

                selectedListBox.Items.Add(sel);
            }
            else
            {
                // Show as flat list
                foreach (var member in memberflatlist.SelectedItems)
                {
                    var ser = (MemberList)member;

                    selectedListBox.Items.Add(ser);
                }
            }
        }
        private void btnRemove_Click(object sender, EventArgs e)
        {
            selectedListBox.Items.Remove(selectedListBox.SelectedItem);
        }
        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            selectedListBox.Items.Clear();
        }
        private void OK_Click(object sender, EventArgs e)
        {
            foreach (var item in selectedListBox.Items)
            {
                MemberList sel = (MemberList)(item);
                selectedList.Add(sel);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private TreeNode FindNextNode(TreeNode startNode, string searchText)
        {
            // Traverse the tree starting from the startNode
            TreeNode currentNode = startNode;

            while (currentNode != null)
            {
                if (currentNode.Text.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return currentNode;
                }

                currentNode = GetNextNode(currentNode);
            }

            // No match found
            return null;
        }

        private TreeNode GetNextNode(TreeNode node)
        {
            if (node == null)
            {
                return null;
            }

            if (node.FirstNode != null)
            {
                return node.FirstNode;
            }

            while (node != null && node.NextNode == null)
            {
                node = node.Parent;
            }

            return node?.NextNode;
        }

        // Search
        private void Search_Click(object sender, EventArgs e)
        {
            if (members_treeView.Visible)
            {
                string searchText = searchtextBox.Text;

                // Start the search from the next node after the currently selected node
                TreeNode startNode = members_treeView.SelectedNode != null ? GetNextNode(members_treeView.SelectedNode) : members_treeView.Nodes.Count > 0 ? members_treeView.Nodes[0] : null;
                TreeNode searchResult = FindNextNode(startNode, searchText);

                // Highlight the first matching node, if any
                if (searchResult != null)
                {
                    members_treeView.SelectedNode = searchResult;
                    members_treeView.Focus();
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// This method is required for Windows Forms designer support.
        /// Do not change the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            OK = new System.Windows.Forms.Button();
            checkBox1 = new System.Windows.Forms.CheckBox();
            panel1 = new System.Windows.Forms.Panel();
            btnRemoveAll = new System.Windows.Forms.Button();
            btnRemove = new System.Windows.Forms.Button();
            btnMultiSelect = new System.Windows.Forms.Button();
            btnSingleSelect = new System.Windows.Forms.Button();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            panel2 = new System.Windows.Forms.Panel();
            members_treeView = new System.Windows.Forms.TreeView();
            memberflatlist = new System.Windows.Forms.ListBox();
            panel3 = new System.Windows.Forms.Panel();
            selectedListBox = new System.Windows.Forms.ListBox();
            panel4 = new System.Windows.Forms.Panel();
            Search = new System.Windows.Forms.Button();
            searchtextBox = new System.Windows.Forms.TextBox();
            panel1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            panel4.SuspendLayout();
            SuspendLayout();
            // 
            // OK
            // 
            OK.Dock = System.Windows.Forms.DockStyle.Right;
            OK.Location = new System.Drawing.Point(492, 291);
            OK.Name = "OK";
            OK.Size = new System.Drawing.Size(75, 20);
            OK.TabIndex = 5;
            OK.Text = "OK";
            OK.UseVisualStyleBackColor = true;
            OK.Click += new System.EventHandler(OK_Click);
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Location = new System.Drawing.Point(3, 291);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new System.Drawing.Size(101, 17);
            checkBox1.TabIndex = 4;
            checkBox1.Text = PritaLor.Resources.Strings.STR_SHOWHIERARCHY;
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.CheckedChanged += new System.EventHandler(checkBox1_CheckedChanged);
            // 
            // panel1
            // 
            panel1.Controls.Add(btnRemoveAll);
            panel1.Controls.Add(btnRemove);
            panel1.Controls.Add(btnMultiSelect);
            panel1.Controls.Add(btnSingleSelect);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(282, 24);
            panel1.Margin = new System.Windows.Forms.Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(30, 264);
            panel1.TabIndex = 2;
            // 
            // btnRemoveAll
            // 
            btnRemoveAll.Image = global::PritaLor.Properties.Resources.shuttleleftall_ena;
            btnRemoveAll.Location = new System.Drawing.Point(0, 125);
            btnRemoveAll.Margin = new System.Windows.Forms.Padding(0);
            btnRemoveAll.Name = "btnRemoveAll";
            btnRemoveAll.Size = new System.Drawing.Size(28, 24);
            btnRemoveAll.TabIndex = 3;
            btnRemoveAll.UseVisualStyleBackColor = true;
            btnRemoveAll.Click += new System.EventHandler(btnRemoveAll_Click);
            // 
            // btnRemove
            // 
            btnRemove.Image = global::PritaLor.Properties.Resources.shuttleleft_ena;
            btnRemove.Location = new System.Drawing.Point(0, 102);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new System.Drawing.Size(28, 24);
            btnRemove.TabIndex = 2;
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Click += new System.EventHandler(btnRemove_Click);
            // 
            // btnMultiSelect
            // 
            btnMultiSelect.Image = global::PritaLor.Properties.Resources.shuttlerightall_ena;
            btnMultiSelect.Location = new System.Drawing.Point(0, 78);
            btnMultiSelect.Margin = new System.Windows.Forms.Padding(0);
            btnMultiSelect.Name = "btnMultiSelect";
            btnMultiSelect.Size = new System.Drawing.Size(28, 24);
            btnMultiSelect.TabIndex = 1;
            btnMultiSelect.UseVisualStyleBackColor = true;
            btnMultiSelect.Click += new System.EventHandler(btnMultiSelect_Click);
            // 
            // btnSingleSelect
            // 
            btnSingleSelect.Image = global::PritaLor.Properties.Resources.shuttleright_ena;
            btnSingleSelect.Location = new System.Drawing.Point(0, 55);
            btnSingleSelect.Name = "btnSingleSelect";
            btnSingleSelect.Size = new System.Drawing.Size(28, 24);
            btnSingleSelect.TabIndex = 0;
            btnSingleSelect.UseVisualStyleBackColor = true;
            btnSingleSelect.Click += new System.EventHandler(btnSingleSelect_Click);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 258F));
            tableLayoutPanel1.Controls.Add(panel1, 1, 1);
            tableLayoutPanel1.Controls.Add(checkBox1, 0, 2);
            tableLayoutPanel1.Controls.Add(OK, 2, 2);
            tableLayoutPanel1.Controls.Add(panel2, 0, 1);
            tableLayoutPanel1.Controls.Add(panel3, 2, 1);
            tableLayoutPanel1.Controls.Add(panel4, 0, 0);
            tableLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            tableLayoutPanel1.Size = new System.Drawing.Size(570, 314);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // panel2
            // 
            panel2.Controls.Add(members_treeView);
            panel2.Controls.Add(memberflatlist);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(3, 27);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(276, 258);
            panel2.TabIndex = 6;
            // 
            // members_treeView
            // 
            members_treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            members_treeView.Location = new System.Drawing.Point(0, 0);
            members_treeView.Name = "members_treeView";
            members_treeView.Size = new System.Drawing.Size(276, 258);
            members_treeView.TabIndex = 1;
            // 
            // memberflatlist
            // 
            memberflatlist.Dock = System.Windows.Forms.DockStyle.Fill;
            memberflatlist.FormattingEnabled = true;
            memberflatlist.Location = new System.Drawing.Point(0, 0);
            memberflatlist.Name = "memberflatlist";
            memberflatlist.Size = new System.Drawing.Size(276, 258);
            memberflatlist.TabIndex = 0;
            // 
            // panel3
            // 
            panel3.Controls.Add(selectedListBox);
            panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            panel3.Location = new System.Drawing.Point(315, 27);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(252, 258);
            panel3.TabIndex = 7;
            // 
            // selectedListBox
            // 
            selectedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            selectedListBox.FormattingEnabled = true;
            selectedListBox.Location = new System.Drawing.Point(0, 0);
            selectedListBox.Name = "selectedListBox";
            selectedListBox.Size = new System.Drawing.Size(252, 258);
            selectedListBox.TabIndex = 0;
            // 
            // panel4
            // 
            panel4.Controls.Add(Search);
            panel4.Controls.Add(searchtextBox);
            panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            panel4.Location = new System.Drawing.Point(1, 0);
            panel4.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(281, 24);
            panel4.TabIndex = 8;
            // 
            // Search
            // 
            Search.Image = global::PritaLor.Properties.Resources.br_looku;
            Search.Location = new System.Drawing.Point(257, -1);
            Search.Name = "Search";
            Search.Size = new System.Drawing.Size(23, 23);
            Search.TabIndex = 1;
            Search.UseVisualStyleBackColor = true;
            Search.Click += new System.EventHandler(Search_Click);
            // 
            // searchtextBox
            // 
            searchtextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            searchtextBox.Location = new System.Drawing.Point(2, 0);
            searchtextBox.Margin = new System.Windows.Forms.Padding(0);
            searchtextBox.Name = "searchtextBox";
            searchtextBox.Size = new System.Drawing.Size(254, 20);
            searchtextBox.TabIndex = 0;
            // 
            // MemberSelectLocal
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(574, 321);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MemberSelectLocal";
            ShowIcon = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Select Members";
            panel1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            panel2.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button OK;
        private CheckBox checkBox1;
        private Panel panel1;
        private Button btnRemoveAll;
        private Button btnRemove;
        private Button btnMultiSelect;
        private Button btnSingleSelect;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel2;
        private ListBox memberflatlist;
        private Panel panel3;
        private TreeView members_treeView;
        private ListBox selectedListBox;
        private Panel panel4;
        private Button Search;
        private TextBox searchtextBox;
    }

    public class MRPrompt : System.Windows.Forms.UserControl
    {
        private string m_promptID;

        private string m_dimName;

        private DimensionItems m_dimItems;

        private System.ComponentModel.IContainer components;

        public List<MemberList> selectedList = new List<MemberList>();

        public MRPrompt()
        {
            InitializeComponent();
            
            if (System.Globalization.CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
            {
                this.selectedListBox1.RightToLeft = RightToLeft.Yes;
                this.label1.RightToLeft = RightToLeft.Yes;
            }

            Utils.ApplyDarkTheme(this);
            var tt = new ToolTip();
            tt.SetToolTip(button1, "Select Members");
        }

        public const Int32 WS_EX_LAYOUTRTL = 0x00400000;
        public const Int32 WS_EX_NOINHERITLAYOUT = 0x00100000;

        protected override CreateParams CreateParams
        {
            get
            {
                // add the WS_EX_LAYOUTRTL and WS_EX_NOINHERITLAYOUT extended styles to enable RTL 
                var createparams = base.CreateParams;
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft && !DesignMode)
                {
                    createparams.ExStyle |= WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT;
                }
                return createparams;
            }
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            if (m_dimItems._suggestedMembers.Count > 0)
            {
                var msf = new MemberSelectLocal(ref m_dimItems, ref selectedList);
                msf.Text = label1.Text;

                if (msf.ShowDialog() == DialogResult.OK)
                {
                    DisplaySelectedList(msf.selectedList);
                }
            }
            else
            {
                string dimname = m_dimName;
                ((SelectPrompts)Parent.Parent).OnMemberSelection(this, dimname.Trim());
            }
        }
        
        public void DisplaySelectedList(List<MemberList> mbrlist)
        {
            selectedList = mbrlist;
            selectedListBox1.Items.Clear();
            foreach (MemberList m in selectedList)
            {
                if (m.displayName == "" || m.displayName == null)
                    m.displayName = m._name;
                selectedListBox1.Items.Add(m);
            }
        }
        
        public void SetData(DimensionItems dim, bool memberSelctionSupport, bool useMemberID, List<MemberList> selectedMembers)
        {
            string text;
            m_dimItems = dim;
            if (dim._sourceType != "REPORT")
                pictureBox1.BackgroundImage = global::PritaLor.Properties.Resources.GridSS;
            m_promptID = dim._promptId;
            m_dimName = dim._dimensionName;

            if (dim._label == "")
                text = m_dimName;
            else
                text = dim._label;
            
            label1.Text = text;

            foreach (MemberList selmbr in selectedMembers)
            {
                bool flag = true;
                for (int i = 0; i < m_dimItems._suggestedMembers.Count && flag; i++)
                {
                    MemberList d = m_dimItems._suggestedMembers[i];
                    if (selmbr._name == d._name || selmbr._name == d._memberId || selmbr._name == d.uniqueName)
                    {
                        flag = false;
                        selmbr._name = d._name;
                        selmbr.uniqueName = d.uniqueName;
                        selmbr.displayName = d.displayName;
                        selmbr._memberId = d._memberId;
                    }
                }
            }
            DisplaySelectedList(selectedMembers);
        }
        
        public List<string> GetCheckedList()
        {
            var selectedmbrlistarraylist = new List<string>();
            for (int i = 0; i < selectedListBox1.Items.Count; i++)
            {
                MemberList member = (MemberList)selectedListBox1.Items[i];
                selectedmbrlistarraylist.Add(member.uniqueName.Length > 0 ? member.uniqueName : member._name);
            }
            return selectedmbrlistarraylist;
        }

        public string GetPromptID()
        {
            return m_promptID;
        }

        public string GetDimName()
        {
            return m_dimName;
        }

        public string GetPromptLabel()
        {
            return label1.Text.Trim();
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
            pictureBox1 = new System.Windows.Forms.PictureBox();
            label1 = new System.Windows.Forms.Label();
            selectedListBox1 = new System.Windows.Forms.ListBox();
            button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1
            // 
            pictureBox1.BackgroundImage = global::PritaLor.Properties.Resources.GridPOV;
            pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            pictureBox1.InitialImage = null;
            pictureBox1.Location = new System.Drawing.Point(4, 3);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(20, 20);
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(26, 7);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(169, 17);
            label1.TabIndex = 1;
            label1.Text = "label1";
            // 
            // selectedListBox1
            // 
            selectedListBox1.BackColor = System.Drawing.SystemColors.Window;
            selectedListBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            selectedListBox1.Location = new System.Drawing.Point(195, 3);
            selectedListBox1.Name = "selectedListBox1";
            selectedListBox1.Size = new System.Drawing.Size(295, 41);
            selectedListBox1.TabIndex = 2;
            // 
            // button1
            // 
            button1.AccessibleDescription = "Member Selection";
            button1.AccessibleName = "Member Selection";
            button1.Image = global::PritaLor.Properties.Resources.member_selection;
            button1.Location = new System.Drawing.Point(493, 3);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(24, 24);
            button1.TabIndex = 3;
            button1.UseVisualStyleBackColor = true;
            button1.Click += new System.EventHandler(button1_Click);
            // 
            // MRPrompt
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            Controls.Add(button1);
            Controls.Add(selectedListBox1);
            Controls.Add(label1);
            Controls.Add(pictureBox1);
            Name = "MRPrompt";
            Size = new System.Drawing.Size(523, 46);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }

        private PictureBox pictureBox1;
        private Label label1;
        private ListBox selectedListBox1;
        private Button button1;
    }
}
