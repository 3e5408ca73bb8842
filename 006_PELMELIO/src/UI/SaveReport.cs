/*
 * Shows a modal dialog that saves the ad hoc analysis behind the current selection into the
 * catalog, under a chosen folder and name. The constructor finds the selected chart or image, or a
 * table whose view range holds the Excel selection, and takes its QueryConnection. Only ad hoc
 * designer sources pass; their definition XML is loaded into the report editor service, and then
 * the form is built and shown. Browsing goes through UpdateDirectoryList, which lists a folder's
 * reports and subfolders with DiplayInListView and extends the path box with UpdateFilePathText.
 * List items carry "path|display name" tags, and FilePath.Tag keeps the current folder path, which
 * SaveBtn_Click joins to the typed name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Oracle.SmartView.Interop.SVRC;
using oracle.bi.ui.cs.svs.metadata;
using System.Xml.Linq;
using System.Globalization;

using PELMELIO.BIPlusObjects;
using PELMELIO.Common;
using PELMELIO.Utils;

using Microsoft.Office.Interop.Excel;
using System.Runtime;
using SVUtilities;
using PELMELIO.Properties;

namespace PELMELIO.UI 
{
    public partial class SaveReport : Form
    {
        /// <summary>
        /// Report editor service from the manager; the constructor initializes it with the report
        /// read from the selection, and SaveBtn_Click names and saves it.
        /// </summary>
        private oracle.bi.ui.cs.svs.editor.report.ReportEditorSvs svs;
        private oracle.bi.ui.cs.svs.editor.report.ReportEditorSvsOpts svsOpts;
        /// <summary>
        /// Catalog tree fetched once in the constructor; only its root folder is used afterwards.
        /// </summary>
        private oracle.bi.ui.cs.svs.metadata.MetadataTreeModel catTree;
        private PELMELIOServiceManager _svsMgr;
        private MetadataSvs metadataSvs;
        /// <summary>
        /// Shared metadata options. UpdateDirectoryList sets ObjectTypes on this object in place,
        /// so that type filter stays for every later call that passes it.
        /// </summary>
        private MetadataSvsOpts mdSvsOpt;

        /// <summary>
        /// Unicode right-to-left embedding and pop directional formatting marks, used to wrap path
        /// segments when the UI culture is right to left.
        /// </summary>
        readonly char RLEChar;
        readonly char PDFChar;

        /// <summary>
        /// Cached root folder. UpdateDirectoryList lists its Children for "/" instead of querying
        /// the metadata service.
        /// </summary>
        private oracle.bi.ui.cs.svs.metadata.FolderDefn oRootFolder;

        /// <summary>
        /// All the work happens here, and ShowDialog is called at the end, so constructing the form
        /// blocks until the dialog closes. If the selection does not qualify, InitializeComponent
        /// is never run and no dialog appears.
        /// </summary>
        public SaveReport(PELMELIOServiceManager svsMgr)
        {
           
            svsOpts = new oracle.bi.ui.cs.svs.editor.report.ReportEditorSvsOpts();                        
            SVConnectorClass SvConn = new SVConnectorClass();
            ISVConnOffice2 ctx = (ISVConnOffice2)new SVConnOfficeClass();
            object[] SVCharts = ctx.get_Charts(null, "Oracle.SmartView.OBIEE.TelraLin");
            object[] SVTables = ctx.get_Tables(null, "Oracle.SmartView.OBIEE.TelraLin");
            var excelApp = ctx.GetOfficeApplication();
            RLEChar = Convert.ToChar(0x202B);
            PDFChar = Convert.ToChar(0x202C);

            metadataSvs = svsMgr.MetadataSvs;
            mdSvsOpt = new MetadataSvsOpts();
            mdSvsOpt.WithPermission = 0x1;
            mdSvsOpt.WithPermissionMask = 0x1;

            svs = svsMgr.ReportEditorSvs;
            ISVObject _SelObj = null;
            ISVObject[] _SelObjs = ctx.SelectedSVObjects;
            if (_SelObjs != null && _SelObjs.Length > 0)
            {
                // With several objects selected, the error is shown but the code goes on with the
                // first one.
                if (_SelObjs.Length > 1)
                {
                    CommonUtils.MessageBoxCultured.Show(PELMELIO.Properties.Resources.STR_PELMELIO_ERROR_MULTIPLE_SELECT, PELMELIO.Properties.Resources.STR_PELMELIO_ERROR_CAPTION, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                _SelObj = _SelObjs[0];
            }
            QueryConnection PELMELIOQueryConnection = null;
            bool IsRangeInAdHoc = false;
            // A chart or image selection always counts as in range, because the whole object
            // belongs to one view.
            if (_SelObj is ISVChart || _SelObj is ISVImage)
            {
                if (_SelObj is ISVChart)
                {
                    PELMELIOQueryConnection = new BIChart(svsMgr, (ISVChart)_SelObj).PELMELIOQueryConnection;
                }
                if (_SelObj is ISVImage)
                {
                    PELMELIOQueryConnection = new BIChartImage(svsMgr, (ISVImage)_SelObj).PELMELIOQueryConnection;
                }
                IsRangeInAdHoc = true;
            }
            else if (SVTables != null && SVTables.Length > 0)
            {
                // Each table's CustomData gives a connection. In Excel the loop stops at the first
                // table whose view range holds the selection; otherwise the last table examined
                // stays in PELMELIOQueryConnection, with IsRangeInAdHoc false.
                foreach (object CurPiv in SVTables)
                {
                    PELMELIOQueryConnection = new QueryConnection(((ISVTable)CurPiv).CustomData);
                    if (excelApp is Microsoft.Office.Interop.Excel._Application)
                    {
                        Microsoft.Office.Interop.Excel._Application app = (Microsoft.Office.Interop.Excel._Application)excelApp;
                        Microsoft.Office.Interop.Excel.Worksheet activeSheet = (Microsoft.Office.Interop.Excel.Worksheet)app.ActiveWorkbook.ActiveSheet;
                        BIViewLocation bIViewLocation = PELMELIOQueryConnection.viewLocation;
                        IsRangeInAdHoc = IsInRange(bIViewLocation, (Microsoft.Office.Interop.Excel.Range)app.Selection);
                        if (IsRangeInAdHoc) break;
                    }
                    else
                    {
                        // Outside Excel there is no cell range to test, so any table counts as in
                        // range and the loop runs to the last table.
                        IsRangeInAdHoc = true;
                    }
                }
            }
            else if (excelApp is Microsoft.Office.Interop.Excel._Application)
            {
                Microsoft.Office.Interop.Excel._Application app = (Microsoft.Office.Interop.Excel._Application)excelApp;
                Microsoft.Office.Interop.Excel.Worksheet activeSheet = (Microsoft.Office.Interop.Excel.Worksheet)app.ActiveWorkbook.ActiveSheet;
                // With no connector tables listed, the active sheet's pivot source is looked up.
                // Because SVTables is passed by ref, the first entry afterwards supplies the
                // connection.
                var ExcelPiv = PELMELIO.Utils.Utility.GetPivotSourceTable(activeSheet, ref SVTables);
                if (ExcelPiv != null && SVTables != null && SVTables.Length > 0)
                {
                    ISVObject svTable = (ISVObject)SVTables[0];
                    PELMELIOQueryConnection = new QueryConnection(svTable.CustomData);
                }
            }
            else
            {
                // No chart, image, table or Excel host: the constructor returns silently without
                // building the form.
                return;
            }

            // Only ad hoc designer imports can be saved. They also need either the selection
            // inside the view or an Excel pivot render; anything else gets the warning below.
            if (PELMELIOQueryConnection != null &&
                ((PELMELIOQueryConnection.ImportSource == ViewImportSource.AdHocDesigner & IsRangeInAdHoc) ||
                (PELMELIOQueryConnection.ImportSource == ViewImportSource.AdHocDesigner && PELMELIOQueryConnection.RenderFormat == RenderFormat.ExcelPivot)))
            {
                try
                {
                    string defXML = PELMELIOQueryConnection.DefnXML;
                    // The view's definition XML is parsed into a report object, and the editor
                    // service is started in stateful mode on it so that a later setReportName and
                    // saveReport act on this report.
                    IReport objArray = (IReport)metadataSvs.getMetadataObjDefnXML(MetadataObjDefn__Type.REPORT, defXML, mdSvsOpt);
                    svsOpts.Stateful = true;

                    svs.initialize(objArray, svsOpts);
                    // Stored before InitializeComponent and the listing, because DiplayInListView
                    // reads _svsMgr to get the display culture.
                    _svsMgr = svsMgr;

                    InitializeComponent();
                    this.Text = PELMELIO.Properties.Resources.STR_VW_DESIGNER_SAVE_REPORT; // Use Text for the display name
                    ToolTip t = new ToolTip();
                    t.SetToolTip(upOneFolderBtn, PELMELIO.Properties.Resources.STR_PUBLISH_UP_TOOLTIP);
                    DoLanguageUpdate();
                    InitializeImageList();
                    directoryList.Items.Clear();
                    directoryList.View = View.Details;
                    // Columns split the list width in three, the last two 10 pixels narrower; for
                    // a 600-pixel list: 200, 190 and 190.
                    int columnWidth = directoryList.Width / 3;
                    directoryList.Columns.Add(PELMELIO.Properties.Resources.STR_PELMELIO_PROPERTIES_NAME, columnWidth);
                    directoryList.Columns.Add(PELMELIO.Properties.Resources.STR_PELMELIO_CREATED_BY_PROP, columnWidth - 10);
                    directoryList.Columns.Add(PELMELIO.Properties.Resources.STR_PELMELIO_CREATED_TIME_PROP, columnWidth - 10);
                    catTree = _svsMgr.GetCatalogTreeModel(mdSvsOpt);
                    IMetadataObjDefn qRoot = catTree.Root;
                    oRootFolder = (FolderDefn)qRoot;
                    List<IMetadataObjDefn> children = null;
                    if (qRoot != null)
                    {
                        if (oRootFolder.Children != null && oRootFolder.Children.Count > 0)
                            children = oRootFolder.Children;
                        // Starts at the root: the empty path box becomes "/" and FilePath.Tag
                        // becomes empty, so a save here goes to "/" plus the name.
                        UpdateFilePathText("/");
                        DiplayInListView("/", children);
                    }                    
                    OfficeThemeUtil.ApplyOfficeThemeRecursive(this);
                    this.ShowDialog();
                }
                catch (PELMELIOException bi)
                {
                    CommonUtils.MessageBoxCultured.Show(bi.ExceptionMessage(), PELMELIO.Properties.Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    CommonUtils.MessageBoxCultured.Show(ex.Message, PELMELIO.Properties.Resources.STR_PELMELIO_ERROR_CAPTION);
                }
            }
            else
            {
                CommonUtils.MessageBoxCultured.Show(PELMELIO.Properties.Resources.STR_PELMELIO_PUBLISH_CANNOTSAVE_NONADHOC, PELMELIO.Properties.Resources.STR_PELMELIO_WARNING_CAPTION, 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void DoLanguageUpdate()
        {
            label2.Text = PELMELIO.Properties.Resources.STR_VW_DESIGNER_PUBLISH_CATALOGPATH;
            label1.Text = PELMELIO.Properties.Resources.STR_VW_DESIGNER_PUBLISH_ANALYSISNAME;
            CancelBtn.Text = PELMELIO.Properties.Resources.STR_PELMELIO_CANCEL;
            SaveBtn.Text = PELMELIO.Properties.Resources.STR_VW_DESIGNER_PUBLISH_SAVE;
        }

        /// <summary>
        /// Appends one segment to the path box. Empty text takes p as is, so "/" stays "/".
        /// Otherwise a missing "/" is added first: "/" plus "Sales" gives "/Sales", and "/Sales"
        /// plus "Q1" gives "/Sales/Q1".
        /// </summary>
        private void UpdateFilePathText(string p)
        {
            if (FilePath.Text.Length == 0)
            {
                FilePath.Text = p;
            }
            else
            {
                //ignore the / this is already added
                if (FilePath.Text[FilePath.Text.Length - 1] != '/')
                {
                    FilePath.Text = FilePath.Text + "/";
                }

                // In a right-to-left UI the segment is wrapped in embedding marks so that each
                // name keeps its own direction inside the path.
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
                {
                    p = RLEChar.ToString() + p + PDFChar.ToString();
                }

                FilePath.Text = FilePath.Text + p;
            }
        }

        /// <summary>
        /// True when the whole selection lies inside the view's bounds. A selection starting at row
        /// 5 with 3 rows ends at row 7, so it passes for a view spanning rows 2 to 10 if its
        /// columns fit as well.
        /// </summary>
        private bool IsInRange(BIViewLocation bIViewLocation, Microsoft.Office.Interop.Excel.Range range)
        {
            int rangeStartRow = range.Row;
            int rangeEndRow = range.Row + range.Rows.Count - 1;
            int rangeStartColumn = range.Column;
            int rangeEndColumn = range.Column + range.Columns.Count - 1;
            if (rangeStartRow >= bIViewLocation.rangeStartRow
                && rangeEndRow <= bIViewLocation.rangeEndRow
                && rangeStartColumn >= bIViewLocation.rangeStartCol
                && rangeEndColumn <= bIViewLocation.rangeEndCol)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Image order sets the meaning of ImageIndex used throughout: 0 is a folder and 1 is a
        /// report.
        /// </summary>
        private void InitializeImageList()
        {
            ImageList myImageList = new ImageList();

            myImageList.Images.Add(PELMELIO.Properties.Resources.folderclosed);
            myImageList.Images.Add(PELMELIO.Properties.Resources.TreeAnalysis);

            directoryList.LargeImageList = myImageList;
            directoryList.SmallImageList = myImageList;
        }

        /// <summary>
        /// Builds the "name|display name" tag. UpdateDirectoryList later passes the part before the
        /// last pipe to getChildren as the folder path and shows the part after it in the path box.
        /// </summary>
        private string CreateDirectoryItemTag(MetadataObjDefn rDef)
        {
            string objName = rDef.NameDescr.Name;
            string dispName = MetadataDescriptor.GetDisplayName(rDef);
            return objName + '|' + dispName;
        }

        /// <summary>
        /// Records parentPath as the save folder in FilePath.Tag and adds a row for each report and
        /// folder child. It does not clear the list; callers do that first. Children of other types
        /// are skipped.
        /// </summary>
        private void DiplayInListView(string parentPath, List<IMetadataObjDefn> childrenList)
        {
            if (parentPath.Length > 1)
            {
                FilePath.Tag = parentPath;
            }
            else
            {
                // The root "/" sets an empty tag, so a save there goes to "/" plus the name.
                FilePath.Tag = "";
            }

            if (childrenList == null)
                return;

            CultureInfo uiCulture = Utility.GetCurrentSmartViewCulture(_svsMgr);

            foreach (IMetadataObjDefn objDefn in childrenList)
            {
                if (objDefn is ReportDefn)
                {
                    ReportDefn rDef = (ReportDefn)objDefn;
                    ListViewItem itm = new ListViewItem(rDef.NameDescr.DisplayName);
                    string dateString = "";
                    string createdBy = "";
                    // Any exception here leaves the date and creator blank instead of stopping the
                    // listing, for example when CreatedTime has no value or Creator is null.
                    try
                    {
                        // Date and time are formatted in the culture returned for the service
                        // manager, not the thread culture.
                        string shortdatepattern = uiCulture.DateTimeFormat.ShortDatePattern;
                        string longtimepattern = uiCulture.DateTimeFormat.LongTimePattern;
                        string shortDateString = rDef.Properties.CreatedTime.Value.Date.ToString(shortdatepattern, uiCulture);
                        string timeString = rDef.Properties.CreatedTime.Value.ToString(longtimepattern, uiCulture);
                        dateString = shortDateString + " " + timeString;
                        createdBy = rDef.Properties.Creator.DisplayName;
                    }
                    catch { }
                    if (dateString == null)
                        dateString = "unknown";
                    if (createdBy == null)
                        createdBy = "unknown";

                    itm.SubItems.Add(createdBy);
                    itm.SubItems.Add(dateString);

                    itm.ImageIndex = 1;
                    itm.Tag = CreateDirectoryItemTag(rDef);

                    directoryList.Items.Add(itm);
                }
                else if (objDefn is FolderDefn)
                {
                    FolderDefn vDef = (FolderDefn)objDefn;
                    ListViewItem itm = new ListViewItem(vDef.NameDescr.DisplayName);

                    string dateString = "";
                    string createdBy = "";

                    try
                    {
                        string shortdatepattern = uiCulture.DateTimeFormat.ShortDatePattern;
                        string longtimepattern = uiCulture.DateTimeFormat.LongTimePattern;
                        string shortDateString = vDef.Properties.CreatedTime.Value.Date.ToString(shortdatepattern, uiCulture);
                        string timeString = vDef.Properties.CreatedTime.Value.ToString(longtimepattern, uiCulture);
                        dateString = shortDateString + " " + timeString;
                        createdBy = vDef.Properties.Creator.DisplayName;
                    }
                    catch { }
                    if (dateString == null)
                        dateString = "unknown";
                    if (createdBy == null)
                        createdBy = "unknown";

                    itm.SubItems.Add(createdBy);
                    itm.SubItems.Add(dateString);
                    itm.ImageIndex = 0;

                    itm.Tag = CreateDirectoryItemTag(vDef);

                    directoryList.Items.Add(itm);
                }
            }
        }

        /// <summary>
        /// Saves to FilePath.Tag + "/" + FileName: tag "/shared/Sales" and name "Q1" give
        /// "/shared/Sales/Q1", and at the root the empty tag gives "/Q1".
        /// </summary>
        private void SaveBtn_Click(object sender, EventArgs e)
        {
            if (FileName.Text == string.Empty)
            {
                CommonUtils.MessageBoxCultured.Show(PELMELIO.Properties.Resources.STR_PELMELIO_PUBLISH_ENTERNAME, PELMELIO.Properties.Resources.STR_PELMELIO_ERROR_CAPTION, 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                string fullPath = FilePath.Tag.ToString() + "/" + FileName.Text;
                svs.setReportName(fullPath);
                // A fresh local options object with Override set, so an existing report of that
                // name is overwritten and the field's type filter is not carried into the save.
                oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts mdSvsOpt = new oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts();
                mdSvsOpt.WithPermission = 0x1;
                mdSvsOpt.WithPermissionMask = 0x1;
                mdSvsOpt.Override = true;
                svs.saveReport(mdSvsOpt);

                CommonUtils.MessageBoxCultured.Show(PELMELIO.Properties.Resources.STR_PELMELIO_PUBLISH_SAVED, PELMELIO.Properties.Resources.STR_PELMELIO_SUCCES_CAPTION, 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            catch (Exception ex)
            {
                CommonUtils.MessageBoxCultured.Show(PELMELIO.Properties.Resources.STR_PELMELIO_PUBLISH_ERROR, PELMELIO.Properties.Resources.STR_PELMELIO_ERROR_CAPTION, 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                PELMELIO.Utils.Utility.TraceException(ex);
            }
        }

        private void directoryList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView listView1 = (ListView)sender;

            // Determine if clicked item is selected.
            if (listView1.SelectedItems.Count > 0)
            {
                ListViewItem item = listView1.SelectedItems[0];

                string itemText = item.Text;
                // Picking a report copies its display name into the name box, which together with
                // Override replaces that report on save.
                if (item.ImageIndex == 1)
                {
                    FileName.Text = itemText;
                }
            }
        }

        private void directoryList_DoubleClick(object sender, EventArgs e)
        {
            ListViewItem item = ((ListView)sender).SelectedItems[0];

            // Only folders (image 0) are opened; double-clicking a report does nothing here.
            if (item.ImageIndex == 0)
            {
                string tagVal = item.Tag.ToString();
                UpdateDirectoryList(tagVal);
            }
        }

        /// <summary>
        /// InitializeComponent subscribes this handler, so removing it also means removing that
        /// subscription.
        /// </summary>
        private void FilePath_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Moves to the parent folder. For the text "/Shared/Sales", the last "/" is at index 7, so
        /// the shown parent is "/Shared"; a single "/" at index 0 leaves "/". The folder path is
        /// cut the same way from FilePath.Tag.
        /// </summary>
        private void upOneFolderBtn_Click(object sender, EventArgs e)
        {
            string curPath = FilePath.Text;

            if (curPath.Length == 1) //root folder
                return;

            int lastIndex = curPath.LastIndexOf('/');
            string parentPath = new string('/', 1);

            if (lastIndex != 0)
                parentPath = curPath.Remove(lastIndex);

            //ditch last thing on path, and find item                    
            FilePath.Text = "";
            string tagVal = FilePath.Tag.ToString();
            tagVal = tagVal.Substring(0, tagVal.LastIndexOf('/'));
            // A parent of "/users", in any letter case, is listed as the root. The resulting tag
            // starts with "/", not "|", so UpdateDirectoryList takes the text before the pipe as
            // the path.
            if (string.Compare("/users", tagVal, true) == 0)
            {
                tagVal = new string('/', 1);
            }
            UpdateDirectoryList(tagVal + "|" + parentPath);
        }

        private void FilePath_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                // Enter lists the typed catalog path, shown as typed, in the "path|display" form
                // that UpdateDirectoryList expects; empty text lists the root.
                string typedPath = FilePath.Text.Length > 0 ? FilePath.Text : "/";
                FilePath.Text = "";
                try
                {
                    UpdateDirectoryList(typedPath + "|" + typedPath);
                }
                catch (Exception ex)
                {
                    // A path the catalog does not hold is reported, and the typed text is put
                    // back.
                    FilePath.Text = typedPath;
                    CommonUtils.MessageBoxCultured.Show(ex.Message, PELMELIO.Properties.Resources.STR_PELMELIO_ERROR_CAPTION);
                }
            }
        }

        /// <summary>
        /// tagVal has the form "path|display" and must be non-empty. For "/shared/Sales|Sales", the
        /// path is "/shared/Sales" and "Sales" is appended to the path box. A leading pipe means
        /// the root.
        /// </summary>
        private void UpdateDirectoryList(string tagVal)
        {
            string path;
            int twelfthPipeIndex = tagVal.LastIndexOf('|');
            List<IMetadataObjDefn> chil = null;
            if (tagVal[0] == '|')
            {
                path = "/";
            }
            else
            {
                path = tagVal.Substring(0, twelfthPipeIndex);
            }
            // The root is listed from the cached root folder; any other path is fetched from the
            // metadata service, filtered to reports and folders.
            if ("/" == path)
            {
                chil = oRootFolder.Children;
            }
            else
            {
                mdSvsOpt.ObjectTypes = new MetadataObjDefn__Type[]
                {
                            MetadataObjDefn__Type.REPORT,
                            MetadataObjDefn__Type.FOLDER
                };
                chil = metadataSvs.getChildren(path, mdSvsOpt);
            }

            // Nothing is changed when no children come back; otherwise the list is rebuilt, the
            // save folder is set and the display segment is appended.
            if (chil != null)
            {
                directoryList.Items.Clear();
                DiplayInListView(path, chil);
                UpdateFilePathText(tagVal.Substring(twelfthPipeIndex + 1));
            }
        }

        /// <summary>
        /// InitializeComponent subscribes this handler and the one below, so removing either also
        /// means removing its subscription.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The Return key on a selected folder opens it, like a double-click; report items are
        /// ignored.
        /// </summary>
        private void directoryList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ListView listView1 = (ListView)sender;

                if (listView1 == null ||
            listView1.SelectedItems == null ||
            listView1.SelectedItems.Count == 0)
                    return;

                // Determine if clicked item is selected.
                ListViewItem item = listView1.SelectedItems[0];

                if (item.ImageIndex == 0)
                {
                    string tagVal = item.Tag.ToString();
                    UpdateDirectoryList(tagVal);
                }
            }
        }

    }
}
