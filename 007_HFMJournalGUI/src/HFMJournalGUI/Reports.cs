/*
 * Shows a browsable list of journal reports fetched from the server and copies a chosen report
 * into the active Excel workbook. The Reports form keeps a current folder path. Each load sends a
 * list request for that path and checks the reply before clearing the list and path bar. It then
 * parses the pipe-delimited XML into column headers and per-column values, builds one list row per
 * entry and redraws the path bar as clickable breadcrumbs. Opening a folder row or clicking a
 * breadcrumb changes the path and reloads; opening a report row downloads it and appends its first
 * sheet to the workbook. MyToolStripRenderer suppresses the border only for plain ToolStrip
 * instances.
 */
using Oracle.SmartView.Interop.SVRC;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Journals.Utils;
using Journals;

namespace HFMJournalGUI
{
    public class MyToolStripRenderer : ToolStripSystemRenderer
    {
        public MyToolStripRenderer() : base()
        {

        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // The comparison is on the exact runtime type, so only a plain ToolStrip is drawn
            // without a border; MenuStrip, StatusStrip and any other subclass still get the base
            // border.
            if (e.ToolStrip.GetType() != typeof(ToolStrip))
            {
                base.OnRenderToolStripBorder(e);
            }
        }
    }

    public class Reports : System.Windows.Forms.Form
    {
        private struct JournalReport
        {
            public string _Document { get; set; }
            public string _Description { get; set; }
            public string _TimeStamp { get; set; }
            public string _SecurityClass { get; set; }
            public string _Owner { get; set; }
        }

        private struct ColumnInfo
        {
            public string id;
            public string displayText;
            public string type;
        }

        /// <summary>
        /// Rebuilt from each response's column description; its order is the order in which column
        /// values are added to coldIdValsMap.
        /// </summary>
        private List<ColumnInfo> availableCols = null;
        /// <summary>
        /// Maps a column id to that column's values, one per row, in row order. PopulateListView
        /// uses the index within the "type" array to create rows and the same index in every other
        /// array to fill them.
        /// </summary>
        private Dictionary<string, string[]> coldIdValsMap = new Dictionary<string, string[]>();
        /// <summary>
        /// Always starts with "root", followed by backslash-separated folder names, for example
        /// "root\A\B". It is also the source of the breadcrumb links.
        /// </summary>
        private string currentPath = "root";

        private IContainer components = null;
        private ListView ReportsListView;
        private Button BtnClose;
        private Button OpenBtn;
        private Button btnRefresh;
        private FlowLayoutPanel flowLayoutPathPanel;
        private GroupBox Path;

        public Reports()
        {
            InitializeComponent();
            CustomIntialization();

            string reqXml = sendRequest();
            // If the first request is not OK, the constructor returns before the list, path bar
            // and theme are set up, leaving an empty dialog.
            if (!XMLParser.ResponseOK(reqXml))
                return;

            resetAll();
            readResponse(reqXml);
            PopulateListView();
            RefreshFlowLayoutPanel();
            this.flowLayoutPathPanel.Select();
            // Selecting the path panel and then sending a simulated Tab moves focus on to the next
            // control in tab order once the form is active.
            SendKeys.Send("{TAB}");

            #region UI Personalization
            SVUtilities.OfficeThemeUtil.ApplyOfficeThemeRecursive(this);
            #endregion
        }

        private void CustomIntialization()
        {
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimumSize = new Size(650, 480);
        }

        public void close()
        {
            this.Close();
        }

        /// <summary>
        /// ListView.Clear removes columns as well as items, so PopulateColumnHeaders must run again
        /// after every reset.
        /// </summary>
        public void resetAll()
        {
            this.ReportsListView.BeginUpdate();
            this.ReportsListView.Clear();
            coldIdValsMap.Clear();
            this.ReportsListView.EndUpdate();
            this.flowLayoutPathPanel.Controls.Clear();
        }

        /// <summary>
        /// Builds rows column by column rather than row by row: the "type" entry creates one item
        /// per value, and every other entry appends its value as a sub-item to the item at the same
        /// index. Rows therefore exist only after the "type" entry has been walked.
        /// </summary>
        private void PopulateListView()
        {
            this.ReportsListView.BeginUpdate();
            ImageList imgList = new ImageList();
            System.Drawing.Image fImg = Journals.Properties.Resources.folder_closed;
            System.Drawing.Image jImg = Journals.Properties.Resources.Journal_Report;
            imgList.Images.Add(fImg);
            imgList.Images.Add(jImg);
            int i = 0;
            foreach (KeyValuePair<string, string[]> entry in coldIdValsMap)
            {
                string[] vals = entry.Value;
                string colId = entry.Key;
                i = 0;
                foreach (string val in vals)
                {
                    // The type value only chooses the row icon; the item itself gets no text, so
                    // the type column shows just the image.
                    if (entry.Key == "type")
                    {
                        ListViewItem item = new ListViewItem()
                        {
                            ImageIndex = 0
                        };
                        // A type of "0" marks a folder and gets image 0; any other value marks a
                        // report and gets image 1. OpenBtn_Click relies on this index to tell the
                        // two apart.
                        if (val.Trim() == "0")
                            item.ImageIndex = 0;
                        else
                            item.ImageIndex = 1;

                        this.ReportsListView.Items.Add(item);
                    }
                    else
                    {
                        // Sub-item 0 is the item's own empty text, so the first non-type column
                        // becomes SubItems[1], the value openFolder and openReport read. A column
                        // with more values than the type column has no item at the extra index.
                        this.ReportsListView.Items[i].SubItems.Add(val.Trim());
                    }
                    i++;
                }
            }
            this.ReportsListView.SmallImageList = imgList;
            this.ReportsListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.ReportsListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            this.ReportsListView.EndUpdate();
        }

        /// <summary>
        /// readResponse only calls this after checking that the three arrays have equal length, so
        /// idx is valid for all of them.
        /// </summary>
        private void PopulateColumnHeaders(string[] ids, string[] dispTexts, string[] types)
        {
            availableCols = new List<ColumnInfo>();
            for (int idx = 0; idx < ids.Length; idx++)
            {
                ColumnInfo col;
                ColumnHeader c = new ColumnHeader();
                col.id = c.Name = ids[idx].Trim();
                col.displayText = c.Text = dispTexts[idx].Trim();
                col.type = types[idx].Trim();

                availableCols.Add(col);
                c.TextAlign = HorizontalAlignment.Left;
                this.ReportsListView.Columns.Add(c);
            }
        }

        private void ClickRefresh(object sender, EventArgs e)
        {
            RefreshDialog();
        }

        /// <summary>
        /// The reset happens only after an OK response, so a failed request keeps the previous
        /// list, columns and path bar on screen.
        /// </summary>
        private void RefreshDialog()
        {
            string reqXml = sendRequest();
            if (!XMLParser.ResponseOK(reqXml))
                return;

            resetAll();
            readResponse(reqXml);
            PopulateListView();
            RefreshFlowLayoutPanel();
        }

        private string sendRequest()
        {

            StringBuilder reqXml = new StringBuilder();
            string path = currentPath;
            // The "root" prefix is stripped before the request is built. For example, "root\A\B"
            // is sent as "\A\B", and the top level is sent as an empty path.
            path = path.Replace("root", "");
            XMLParser.CreateListJournalReportsRequest(reqXml, path);
            string resop = HFMJournalReqRes.sendHttpRequest(reqXml);
            return resop;
        }

        /// <summary>
        /// Expects res_ListJournalReports containing availableColsInfo, whose id, dispText and type
        /// children each hold one pipe-separated list. It also expects a journalReports element
        /// with one child per column id holding that column's pipe-separated values. Missing pieces
        /// raise exceptions, which no handler in this class catches.
        /// </summary>
        private void readResponse(string responseXmlString)
        {
            char[] delimitters = { '|' };
            XmlDocument xDoc = null;

            XmlReaderSettings xmlRdrSettings = new XmlReaderSettings();
            xmlRdrSettings.IgnoreWhitespace = true;
            xmlRdrSettings.IgnoreComments = true;

            xDoc = new XmlDocument();
            // A parse failure only shows the message. Since xDoc was already created, the empty
            // document then fails the root lookup and reaches the throw for a missing root.
            try
            {
                XmlReader xmlRdr = XmlReader.Create(new StringReader(responseXmlString), xmlRdrSettings);
                xDoc.Load(xmlRdr);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);

            }

            if (xDoc != null)
            {
                XmlNode root = xDoc.SelectSingleNode("/res_ListJournalReports");

                if (root != null)
                {
                    XmlNode colNode = root.SelectSingleNode("./availableColsInfo");
                    if (colNode != null)
                    {
                        XmlNode idNode = colNode.SelectSingleNode("./id");
                        XmlNode dispTextNode = colNode.SelectSingleNode("./dispText");
                        XmlNode typeNode = colNode.SelectSingleNode("./type");
                        string[] colIds = null;
                        string[] dispTexts = null;
                        string[] types = null;

                        if (idNode != null && dispTextNode != null && typeNode != null)
                        {
                            colIds = idNode.InnerText.Split(delimitters);
                            dispTexts = dispTextNode.InnerText.Split(delimitters);
                            types = typeNode.InnerText.Split(delimitters);
                        }
                        else
                        {
                            throw new NotImplementedException();
                        }

                        if (colIds.Length == dispTexts.Length && dispTexts.Length == types.Length)
                        {
                            PopulateColumnHeaders(colIds, dispTexts, types);
                        }
                        else
                        {
                            throw new NotImplementedException();
                        }
                    }
                    else
                    {
                        throw new NullReferenceException();
                    }

                    XmlNode reportListNode = root.SelectSingleNode("./journalReports");
                    if (reportListNode != null)
                    {
                        foreach (ColumnInfo col in availableCols)
                        {
                            // Values are looked up by column id, so a journalReports element
                            // without a child for some column id makes SelectSingleNode return
                            // null and the InnerText access throw.
                            string[] colVals = reportListNode.SelectSingleNode("./" + col.id).InnerText.Split(delimitters);
                            coldIdValsMap.Add(col.id, colVals);
                        }
                    }
                    else
                    {
                        throw new NullReferenceException();
                    }
                }
                else
                {
                    throw new NotImplementedException();
                }
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        private void ReportsListView_DblClick(object sender, EventArgs e)
        {
            OpenBtn_Click(sender, e);

        }

        private void openFolder(ListViewItem selItem)
        {
            // Appends the folder name from the first non-type column. For example, opening "B"
            // from "root\A" gives "root\A\B" before reloading.
            currentPath = currentPath + "\\" + selItem.SubItems[1].Text;
            RefreshDialog();
        }

        private void openReport(ListViewItem selItem)
        {
            string jobDesc = selItem.SubItems[1].Text;
            // The dialog is closed before the download and copy, so the path and list are gone
            // whether or not the copy succeeds.
            this.Close();
            Microsoft.Office.Interop.Excel.Application thisApp = (Microsoft.Office.Interop.Excel.Application)((ISVConnOffice)CExtension.m_oSVOffice).GetOfficeApplication();

            thisApp.StatusBar = Journals.Properties.Resources.STR_DOWNLOADINGREPORT;

            // The report is downloaded into the user's temp folder, and the first non-type column
            // is used as its name. The returned file name is then opened as a workbook.
            string fileName = ConnectionUtils.DownloadFile(CExtension._providerJournals.GetSVConn2("", true),
                                     System.IO.Path.GetTempPath(), jobDesc);
            Microsoft.Office.Interop.Excel.Workbook wbToCopyDataFrom = null;
            try
            {
                Microsoft.Office.Interop.Excel.Workbook activeWb = thisApp.ActiveWorkbook;
                wbToCopyDataFrom = thisApp.Workbooks.Open(fileName,
                    Type.Missing, false, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                object doNotSave = Microsoft.Office.Interop.Excel.XlSaveAction.xlDoNotSaveChanges;
                // Copy with a Before argument inserts ahead of the active workbook's last sheet.
                // With 3 sheets the copy lands at position 3 and the count becomes 4, so Count - 1
                // on the next line addresses the new copy, which is renamed after the report.
                wbToCopyDataFrom.Worksheets[1].Copy(activeWb.Worksheets[activeWb.Worksheets.Count], Type.Missing);
                activeWb.Worksheets[activeWb.Worksheets.Count - 1].Name = jobDesc;
                ((Microsoft.Office.Interop.Excel._Workbook)wbToCopyDataFrom).Close(doNotSave, Type.Missing, Type.Missing);
            }

            catch (System.Exception ex)
            {
                // Any failure in the copy closes the downloaded workbook, clears the status bar
                // and shows the error message.
                if (wbToCopyDataFrom != null)
                    ((Microsoft.Office.Interop.Excel._Workbook)wbToCopyDataFrom).Close(Microsoft.Office.Interop.Excel.XlSaveAction.xlDoNotSaveChanges, Type.Missing, Type.Missing);
                thisApp.StatusBar = "";
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            // Runs after both the success and the failure path, so the download message never
            // stays in the status bar.
            thisApp.StatusBar = "";

        }

        /// <summary>
        /// Rebuilds the breadcrumbs by splitting currentPath on backslashes. Each link carries the
        /// path up to and including its own segment as link data, and a plain backslash label is
        /// placed before every segment except root.
        /// </summary>
        private void RefreshFlowLayoutPanel()
        {
            char[] delimitters = { '\\' };
            string[] subPaths = currentPath.Split(delimitters);
            string path = string.Empty;
            foreach (string sPath in subPaths)
            {
                LinkLabel l = new LinkLabel();
                l.Text = sPath;
                if (sPath == "root")
                {
                    path = "root";
                    l.Links.Add(0, l.Text.Length, path);
                }
                else
                {
                    // For "root\A\B", the segments produce the link data "root", "root\A" and
                    // "root\A\B".
                    path = path + "\\" + sPath;
                    l.Links.Add(0, l.Text.Length, path);

                    Label backslash = new Label();
                    backslash.Text = "\\";
                    backslash.AutoSize = true;
                    this.flowLayoutPathPanel.Controls.Add(backslash);
                }
                l.AutoSize = true;
                l.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkLabel_LinkClicked);
                #region UI Personalization
                SVUtilities.OfficeThemeUtil.ApplyOfficeTheme(l);
                #endregion

                this.flowLayoutPathPanel.Controls.Add(l);
            }

        }

        private void OpenBtn_Click(object sender, EventArgs e)
        {
            // With nothing selected the button does nothing; selecting several rows logs an error
            // instead of opening any of them.
            if (this.ReportsListView.SelectedItems.Count == 0) return;
            if (this.ReportsListView.SelectedItems.Count > 1)
            {
                Errorlog.LogMessage(Journals.Properties.Resources.STR_JOURNAL_ERR_SELECT_SINGLE_JOURNAL_DATA, true);
                return;
            }
            else
            {
                ListViewItem selItem = ReportsListView.SelectedItems[0];
                if (selItem.ImageIndex == 0)
                {
                    openFolder(selItem);
                }
                else
                {
                    openReport(selItem);
                }
            }
        }

        private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            // Determine which link was clicked within the LinkLabel.
            currentPath = e.Link.LinkData.ToString();
            // The link data is the full path prefix stored in RefreshFlowLayoutPanel, so clicking
            // a breadcrumb jumps straight back to that folder level.
            RefreshDialog();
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
        /// Lays out the list, buttons and path group box. It wires double-click and Open to the
        /// same handler and Refresh to a reload. The Close button uses DialogResult.Cancel to end
        /// the dialog when it is shown modally.
        /// </summary>
        private void InitializeComponent()
        {
            this.ReportsListView = new System.Windows.Forms.ListView();
            this.BtnClose = new System.Windows.Forms.Button();
            this.OpenBtn = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.flowLayoutPathPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.Path = new System.Windows.Forms.GroupBox();
            this.Path.SuspendLayout();
            this.SuspendLayout();
            // 
            // ReportsListView
            // 
            this.ReportsListView.AllowColumnReorder = true;
            this.ReportsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ReportsListView.FullRowSelect = true;
            this.ReportsListView.GridLines = true;
            this.ReportsListView.HideSelection = false;
            this.ReportsListView.Location = new System.Drawing.Point(14, 54);
            this.ReportsListView.Name = "ReportsListView";
            this.ReportsListView.Size = new System.Drawing.Size(722, 385);
            this.ReportsListView.TabIndex = 2;
            this.ReportsListView.UseCompatibleStateImageBehavior = false;
            this.ReportsListView.View = System.Windows.Forms.View.Details;
            this.ReportsListView.DoubleClick += new System.EventHandler(this.ReportsListView_DblClick);
            // 
            // BtnClose
            // 
            this.BtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnClose.Location = new System.Drawing.Point(659, 445);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(75, 23);
            this.BtnClose.TabIndex = 4;
            this.BtnClose.Text = "Close";
            this.BtnClose.UseVisualStyleBackColor = true;
            // 
            // OpenBtn
            // 
            this.OpenBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OpenBtn.Location = new System.Drawing.Point(564, 445);
            this.OpenBtn.Name = "OpenBtn";
            this.OpenBtn.Size = new System.Drawing.Size(89, 23);
            this.OpenBtn.TabIndex = 3;
            this.OpenBtn.Text = "Open";
            this.OpenBtn.UseVisualStyleBackColor = true;
            this.OpenBtn.Click += new System.EventHandler(this.OpenBtn_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Image = Journals.Properties.Resources.refresh;
            this.btnRefresh.Location = new System.Drawing.Point(695, 12);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(41, 34);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.ClickRefresh);
            // 
            // flowLayoutPathPanel
            // 
            this.flowLayoutPathPanel.AutoScroll = true;
            this.flowLayoutPathPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPathPanel.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPathPanel.Name = "flowLayoutPathPanel";
            this.flowLayoutPathPanel.Size = new System.Drawing.Size(669, 26);
            this.flowLayoutPathPanel.TabIndex = 0;
            this.flowLayoutPathPanel.TabStop = true;
            // 
            // Path
            // 
            this.Path.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Path.Controls.Add(this.flowLayoutPathPanel);
            this.Path.Location = new System.Drawing.Point(14, 3);
            this.Path.Name = "Path";
            this.Path.Size = new System.Drawing.Size(675, 45);
            this.Path.TabIndex = 0;
            this.Path.TabStop = false;
            this.Path.Text = "Path";
            // 
            // Reports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(748, 472);
            this.Controls.Add(this.Path);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.OpenBtn);
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.ReportsListView);
            this.Name = "Reports";
            this.Text = "Journal Reports";
            this.Path.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
