/*
 * Edits a list of dimension/member pairs held in a MemberCollectionPerDimension, whose own
 * dimension is never offered for choice. Assigning Descriptor copies the incoming collection and
 * fills the list view, tagging each row with its descriptor. The Add link asks the processor to
 * pick members from dimensions not yet in the list, a double-click or right-click reselects from
 * all dimensions, and the Remove link deletes the selected row. The list is redrawn after a
 * successful pick, and ItemsUpdated is raised after each Add or Remove. The Add link is shown only
 * while some dimension is still free.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using SVUtilities;
using System.Collections.Generic;

namespace SmartQuery
{
    public class UserControlMultipleMemberSelection : UserControl
    {
        public event EventHandler ItemsUpdated;

        public UserControlMultipleMemberSelection()
        {
            InitializeComponent();
            if (System.Globalization.CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
            {
                flowLayoutPanel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
                this.listView1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.listView1.RightToLeftLayout = true;
            }
            this.Load += new System.EventHandler(UserControlMultipleMemberSelection_Load);
            listView1.DoubleClick += new System.EventHandler(listView1_DoubleClick);
            listView1.MouseClick += new System.Windows.Forms.MouseEventHandler(listView1_MouseClick);

            OfficeThemeUtil.ApplyThemeColors(this.listView1);
            OfficeThemeUtil.ApplyOfficeTheme(this.linkLabel_Add);
            OfficeThemeUtil.ApplyOfficeTheme(this.linkLabel_Remove);
        }

        private MemberCollectionPerDimension _tb;
        /// <summary>
        /// The setter builds a new collection holding the same descriptors, so adding or removing
        /// here does not change the caller's collection. Its dimension is copied only when
        /// non-empty; otherwise the new collection keeps its default.
        /// </summary>
        public MemberCollectionPerDimension Descriptor
        {
            get
            {
                return _tb;
            }

            set
            {
                MemberDescriptor[] mems = new MemberDescriptor[value.Base.Count];
                value.Base.CopyTo(mems);
                _tb = new MemberCollectionPerDimension();
                _tb.Base.AddRange(mems);
                if (!string.IsNullOrEmpty(value.Dimension))
                {
                    _tb.Dimension = value.Dimension;
                }
                ShowOrderBase();
            }
        }

        /// <summary>
        /// Works only after Descriptor has been assigned, since the collection is created there.
        /// </summary>
        public string BaseDimension
        {
            set
            {
                _tb.Dimension = value;

            }
        }

        /// <summary>
        /// With fComplimentaryOnly set, the candidates are the dimensions the list does not use
        /// yet; otherwise they are every dimension of the grid. Either way, the collection's own
        /// dimension is dropped. The loop runs from the end and stops at the first match, so at
        /// most one entry is removed.
        /// </summary>
        private GridItems GetSelectableDimensions(bool fComplimentaryOnly)
        {
            GridItems dims = fComplimentaryOnly ? 
                Extension.Processor.CurrentQuery.CurrentGrid.GetComplimentDimensions(_tb.Base)
                : Extension.Processor.CurrentQuery.CurrentGrid.GetAllDimensions(true);
            for (int i = dims.Count - 1; i >= 0; i--)
            {
                if (dims[i].Dimension == _tb.Dimension)
                {
                    dims.RemoveAt(i);
                    break;
                }
            }
            return dims;
        }

        private void ShowOrderBase()
        {
            listView1.Items.Clear();
            if (_tb.Base.Count > 0)
            {
                foreach (MemberDescriptor md in _tb.Base)
                {
                    ListViewItem li = new ListViewItem(new string[] { md.Dimension, md.Member });
                    // The tag lets Remove find the descriptor behind a row.
                    li.Tag = md;
                    listView1.Items.Add(li);
                }
            }
            // Hidden when no further dimension could be added.
            linkLabel_Add.Visible = GetSelectableDimensions(true).Count > 0;
        }

        private void UserControlSortingOption_Resize(object sender, EventArgs e)
        {
            // The list takes the full width and the height left after two link label rows, each
            // row being the cached label height plus the label's margin. Both columns get half of
            // the width left after a vertical scroll bar: width 200 with a 17-pixel bar gives 91
            // each.
            listView1.Height = this.Height -
                2 * (GetLinkLabelHeight() + linkLabel_Add.Margin.Vertical);
            listView1.Width = this.Width;
            listView1.Columns[0].Width = listView1.Columns[1].Width = (listView1.Width - SystemInformation.VerticalScrollBarWidth) / 2;
        }


        private void linkLabel_Add_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string[] items = GetSelectableDimensions(true).DimensionNames;
            // An empty candidate list is only traced; ItemsUpdated is still raised below, whether
            // or not anything changed.
            if (0 == items.Length)
            {
                Extension.TraceErrorInSmartView("Sorter tried to select from empty list of dimensions.");
            }
            else
            {
                if (Extension.Processor.SelectNewMembers(false, false, false, items, _tb, true))
                {
                    ShowOrderBase();
                }
            }
            FireUpdate();
        }

        private void linkLabel_Remove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The Remove link is visible only while a row is selected, and MultiSelect is off, so
            // index 0 is the one selected row. The descriptor leaves the collection and its row
            // leaves the list. The Add link is then rechecked, since that dimension is free again.
            _tb.Base.Remove(listView1.SelectedItems[0].Tag as MemberDescriptor);
            listView1.SelectedItems[0].Remove();
            linkLabel_Add.Visible = GetSelectableDimensions(true).Count > 0;
            FireUpdate();
        }

        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            linkLabel_Remove.Visible = listView1.SelectedItems.Count > 0;
        }

        private void FireUpdate()
        {
            if (ItemsUpdated != null)
            {
                // Raised with a null sender.
                ItemsUpdated(null, new EventArgs());
            }
        }

        private void UserControlMultipleMemberSelection_Load(object sender, EventArgs e)
        {
            InitEx();

        }

        private int _nLinkLabelHeight;

        /// <summary>
        /// Caches 1.5 times the label height plus one, truncated: a 13-pixel label gives 19 + 1 =
        /// 20. The cache is recomputed only when the label grows past it.
        /// </summary>
        private int GetLinkLabelHeight()
        {
            if (linkLabel_Add.Height > _nLinkLabelHeight)
            {
                _nLinkLabelHeight = (int)(linkLabel_Add.Height * 1.5) + 1;
            }
            return _nLinkLabelHeight;
        }

        private void InitEx()
        {
            GetLinkLabelHeight();
            MinimumSize = new Size(160, 96);
            // Load runs after the constructor, so this TopDown setting replaces the flow direction
            // chosen there for right-to-left cultures.
            flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.linkLabel_Add.AutoSize = this.linkLabel_Remove.AutoSize = true;
        }

        private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SelectBaseMembers();
            }
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            SelectBaseMembers();
        }

        private void SelectBaseMembers()
        {
            // Does nothing without a selected row. Otherwise the pick may draw from every
            // dimension except the collection's own, and the list is redrawn only if the processor
            // reports a change.
            if (listView1.SelectedItems.Count > 0)
            {
                if (Extension.Processor.SelectNewMembers(false, true, false, GetSelectableDimensions(false).DimensionNames,
                    _tb, false))
                {
                    ShowOrderBase();
                }
            }
        }

        private System.ComponentModel.IContainer components = null;
        private ToolTip toolTip1;
        private FlowLayoutPanel flowLayoutPanel1;
        private LinkLabel linkLabel_Add;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private LinkLabel linkLabel_Remove;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlMultipleMemberSelection));
            this.toolTip1 = new ToolTip(this.components);
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.listView1 = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.linkLabel_Add = new LinkLabel();
            this.linkLabel_Remove = new LinkLabel();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.listView1);
            this.flowLayoutPanel1.Controls.Add(this.linkLabel_Add);
            this.flowLayoutPanel1.Controls.Add(this.linkLabel_Remove);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // listView1
            // 
            this.listView1.BorderStyle = BorderStyle.None;
            this.listView1.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView1.HideSelection = false;
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            this.listView1.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // linkLabel_Add
            // 
            this.linkLabel_Add.AutoEllipsis = true;
            this.linkLabel_Add.LinkBehavior = LinkBehavior.HoverUnderline;
            resources.ApplyResources(this.linkLabel_Add, "linkLabel_Add");
            this.linkLabel_Add.Name = "linkLabel_Add";
            this.linkLabel_Add.TabStop = true;
            this.linkLabel_Add.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_Add_LinkClicked);
            // 
            // linkLabel_Remove
            // 
            this.linkLabel_Remove.AutoEllipsis = true;
            resources.ApplyResources(this.linkLabel_Remove, "linkLabel_Remove");
            this.linkLabel_Remove.LinkBehavior = LinkBehavior.HoverUnderline;
            this.linkLabel_Remove.Name = "linkLabel_Remove";
            this.linkLabel_Remove.TabStop = true;
            this.linkLabel_Remove.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_Remove_LinkClicked);
            // 
            // UserControlMultipleMemberSelection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "UserControlMultipleMemberSelection";
            this.Resize += new EventHandler(this.UserControlSortingOption_Resize);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
