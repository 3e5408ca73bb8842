/*
 * Builds an ad hoc view definition in a dialog. The left tree lists subject areas, presentation
 * tables and columns, fetched lazily from the metadata service. The user places columns on the
 * layout control's edges (rows, columns, measures, sections, pages) or in the filter control by
 * double-click, context menu or drag. Each unloaded tree node carries a placeholder child;
 * BeforeExpand swaps it for real children once and uses the node's Checked flag to mark it as
 * loaded. On Finish, both controls write into a BIAdHocViewDefn, which is validated and turned
 * into XML; a failure keeps the dialog open through DialogResult.None or CancelClose, which
 * FormClosing reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


using PELMELIO.Utils;
using PELMELIO.BIPlusObjects;
using PELMELIO.Common;

using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.editor.report;
using oracle.bi.ui.cs.svs.editor.view;

using System.Collections.Concurrent;
using PritaLor;
using oracle.bi.ui.cs.svs.editor.filter;

namespace PELMELIO.UI
{
    public partial class ViewDesignerTabbed : Form
    {
        /// <summary>
        /// Created with the form; the constructor sets ParseAllModels and Stateful on it before it
        /// reaches the report editor service's initialize, addPresentationColumn calls and
        /// GenerateXML.
        /// </summary>
        private ReportEditorSvsOpts reportEditorSvsOpts = new ReportEditorSvsOpts();
        /// <summary>
        /// Created in PopulateTreeView and then passed to every metadata fetch made for the tree
        /// (subject areas, child tables, child columns).
        /// </summary>
        private RPDMetadataSvsOpts rpdSvsOpts;
        /// <summary>
        /// Taken from the service manager in PopulateTreeView; GetSubjectAreas, GetTables and
        /// GetColumns all depend on it being set first.
        /// </summary>
        private RPDMetadataSvs rpdSvs;
        /// <summary>
        /// Taken from the service manager in the constructor. The ReportEditorSvs property reads
        /// this same field, so the reset in the constructor acts on this instance.
        /// </summary>
        private ReportEditorSvs reportEditorSvs;
        private ViewEditorSvsOpts vwEditorSvsOpts = new ViewEditorSvsOpts();
        /// <summary>
        /// True only when the constructor receives an existing definition; FinishBtn_Click branches
        /// on it to decide whether to build a new definition or refill the given one.
        /// </summary>
        private bool isEditMode = false;
        internal PELMELIO.Common.PELMELIOServiceManager _svsMgr;
        #region Members to maintain context while adding PresentationColumns
        int buttonPressed = 0;

        List<PresentationColumn> RowDim;
        List<PresentationColumn> ColDim;
        List<PresentationColumn> MsrDim;
        private List<PresentationColumn> FilterCols;

        /// <summary>
        /// Stays null until the first column is placed or double-clicked. It is then taken from the
        /// RootSubjectArea of the column's parent table node. In edit mode Populate sets it from
        /// the definition, and Finish copies it into a new definition.
        /// </summary>
        SubjectArea chosenSubjectArea = null;
        /// <summary>
        /// In edit mode the constructor assigns it through AdhocViewDefn; in new mode it stays null
        /// until FinishBtn_Click builds it. Callers read the result through AdhocViewDefn after the
        /// dialog closes.
        /// </summary>
        BIAdHocViewDefn mAdhocViewDefn;
        #endregion Members to maintain context while adding PresentationColumns
        private Color selectedColor = Color.LightBlue;
        private Color unselectedColor = Color.AliceBlue;
        /// <summary>
        /// The order of the images matters: index 0 is a subject area, 1 a table folder, 2 a plain
        /// column and 3 a hierarchical column, matching the ImageIndex values set by the node
        /// builders below.
        /// </summary>
        private ImageList SATreeimgList;

        /// <summary>
        /// InitializeComponent must run first because every later step touches designer controls.
        /// _svsMgr must be stored before PopulateTreeView, which reads the metadata service from
        /// it. A null adhocVwDefn means a new view; otherwise the form opens in edit mode.
        /// </summary>
        public ViewDesignerTabbed(PELMELIOServiceManager svsMgr, BIAdHocViewDefn adhocVwDefn = null)
        {
            InitializeComponent();
            // Both options are set here because the same options object is handed to initialize
            // below and to later column and XML calls.
            reportEditorSvsOpts.ParseAllModels = true;
            reportEditorSvsOpts.Stateful = true;
            _svsMgr = svsMgr;
            reportEditorSvs = svsMgr.ReportEditorSvs;
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
            this.AccessibleName = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_DESIGN_VIEW;
            this.Text = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_DESIGN_VIEW;
            LayoutTab.Text = "   " + PELMELIO.Properties.Resources.STR_DESIGN_LAYOUT + "   ";
            FiltersTab.Text = "   " + PELMELIO.Properties.Resources.STR_DESIGN_FILTER + "   ";
            Application.EnableVisualStyles();
            this.DoubleBuffered = true;
            SATreeimgList = new ImageList();
            SATreeimgList.Images.Add(PELMELIO.Properties.Resources.subjectarea);
            SATreeimgList.Images.Add(PELMELIO.Properties.Resources.folderclosed);
            SATreeimgList.Images.Add(PELMELIO.Properties.Resources.PColumn);
            SATreeimgList.Images.Add(PELMELIO.Properties.Resources.HPColumn);
            // True only when the hosting Office application is Excel; callers read it through
            // IsExcel.
            mIsExcel = false;
            if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
            {
                mIsExcel = true;
            }
            // Needs _svsMgr, set above, for the metadata service and the subject area list.
            PopulateTreeView();
            RowDim = new List<PresentationColumn>();
            ColDim = new List<PresentationColumn>();
            MsrDim = new List<PresentationColumn>();
            FilterCols = new List<PresentationColumn>();
            // The Pivot setup below makes the same three items visible and sets their pivot texts
            // and images, so the menu starts out configured for a pivot view.
            addToRowToolStripMenuItem.Visible = true;
            addToColumnToolStripMenuItem.Visible = true;
            addToMeasuresToolStripMenuItem.Visible = true;
            InitContextMenu(Common.ViewType.Pivot, Common.ChartType.None, Common.ChartSubType.DEFAULT);

            
            // Each form starts with an empty log, exposed through EditLog.
            editLog = new List<ViewEditorActionLog>(); 


            if (adhocVwDefn != null)
            {
                //Edit Mode Case. Populate Screen with the values given in the AdhocView Object
                isEditMode = true;
                // The field is assigned before Populate so that FinishBtn_Click in edit mode finds
                // a definition to clear and refill.
                this.AdhocViewDefn = adhocVwDefn;
                // The definition's FilterDefn and ColSubtotalMap are emptied at Finish, before
                // they are written back from the screen.
                Populate(adhocVwDefn);
            }
            else
            {
                // A new view starts from the layout control's default displays, since no
                // definition is loaded.
                viewLayoutControlFull1.SetDefaultDisplays();
                // initialize report editor service so it is prepared to accept commands
                // from the user while they are designing the new report.
                ReportEditorSvs.deinitialize();
                // deinitialize comes first so initialize starts the service again with the options
                // configured above, not with whatever it held from an earlier use.
                ReportEditorSvs.initialize(ReportEditorSvsOpts);
            }
            // Runs after all the setup, including Populate in edit mode, so the theme covers the
            // controls created by that work.
            SVUtilities.OfficeThemeUtil.ApplyOfficeThemeRecursive(this);
        }

        /// <summary>
        /// Always sets the filter, page and section item texts, then sets the row, column and
        /// measure items per view type. Table shows only the row item. Pivot shows all three with
        /// row, column and measure texts. Chart shows all three, takes its texts from
        /// getMenuItemString and uses X-axis and Y-axis images. Any other view type leaves those
        /// three items as they were. It is internal so code outside this form can call it again
        /// when the view type changes.
        /// </summary>
        internal void InitContextMenu(Common.ViewType viewType, Common.ChartType chartType, Common.ChartSubType chartSubType)
        {
            addToFiltersToolStripMenuItem.Text = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_FILTER;
            addToPageToolStripMenuItem.Text = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_PAGE;
            addToSectionToolStripMenuItem.Text = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_SECTION;
            switch (viewType)
            {
                case Common.ViewType.Table:
                    addToRowToolStripMenuItem.Visible = true;
                    addToColumnToolStripMenuItem.Visible = false;
                    addToMeasuresToolStripMenuItem.Visible = false;
                    addToRowToolStripMenuItem.Text = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_ROW;
                    addToColumnToolStripMenuItem.Text = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_COL;
                    addToMeasuresToolStripMenuItem.Text = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_MSR;
                    addToRowToolStripMenuItem.Image = PELMELIO.Properties.Resources.AddRows;
                    addToColumnToolStripMenuItem.Image = PELMELIO.Properties.Resources.AddColumn;
                    addToMeasuresToolStripMenuItem.Image = PELMELIO.Properties.Resources.AddMeasure;
                    break;

                case Common.ViewType.Pivot:
                    addToRowToolStripMenuItem.Visible = true;
                    addToColumnToolStripMenuItem.Visible = true;
                    addToMeasuresToolStripMenuItem.Visible = true;
                    addToRowToolStripMenuItem.Text = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_ROW;
                    addToColumnToolStripMenuItem.Text = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_COL;
                    addToMeasuresToolStripMenuItem.Text = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_MSR;
                    addToRowToolStripMenuItem.Image = PELMELIO.Properties.Resources.AddRows;
                    addToColumnToolStripMenuItem.Image = PELMELIO.Properties.Resources.AddColumn;
                    addToMeasuresToolStripMenuItem.Image = PELMELIO.Properties.Resources.AddMeasure;
                    break;

                case Common.ViewType.Chart:
                    addToRowToolStripMenuItem.Visible = true;
                    addToColumnToolStripMenuItem.Visible = true;
                    addToMeasuresToolStripMenuItem.Visible = true;
                    String rowText = "";
                    String colText = "";
                    String msrText = "";
                    // The out strings come back empty for chart types getMenuItemString does not
                    // handle, so the items then have no text.
                    getMenuItemString(chartType, chartSubType, out rowText, out colText, out msrText);
                    addToRowToolStripMenuItem.Text = rowText;
                    addToColumnToolStripMenuItem.Text = colText;
                    addToMeasuresToolStripMenuItem.Text = msrText;
                    

                    addToRowToolStripMenuItem.Image = PELMELIO.Properties.Resources.AddXAxis;
                    addToColumnToolStripMenuItem.Image = PELMELIO.Properties.Resources.AddYAxis;
                    addToMeasuresToolStripMenuItem.Image = PELMELIO.Properties.Resources.AddYAxis;
                    break;
            }
            // In a dark Office theme every item, the separator included, gets the theme back and
            // fore colours.
            if (SVUtilities.OfficeThemeUtil.IsOfficeThemeDark())
            {
                foreach (ToolStripItem tsi in this.contextMenuStrip1.Items)
                {
                    tsi.BackColor = SVUtilities.OfficeThemeUtil.getBackColor();
                    tsi.ForeColor = SVUtilities.OfficeThemeUtil.getForeColor();
                }
            }
        }

        /// <summary>
        /// All three texts start empty and are filled only for known combinations. AREA, PIE, LINE
        /// and SCATTER each have one fixed triple. BAR depends on the subtype; for example, BAR
        /// with STACKED gives group-by, vary-by-colour and data. BUBBLE, LINE_TIME_SERIES,
        /// LINE_BAR, PARETO and any unlisted type return three empty strings.
        /// </summary>
        private void getMenuItemString(Common.ChartType chartType, Common.ChartSubType chartSubType, out String rowText, out String colText, out String msrText)
        {
            rowText = "";
            colText = "";
            msrText = "";
            switch (chartType)
            {
                case Common.ChartType.AREA:
                    rowText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_GROUP_BY;
                    colText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_AREAS_X;
                    msrText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_AREAS_Y;
                    break;

                case Common.ChartType.BAR:
                    // The three subtype checks are independent. A BAR subtype other than
                    // HORIZONTAL, DEFAULT or STACKED leaves all three strings empty.
                    if (chartSubType.Equals(Common.ChartSubType.HORIZONTAL))
                    {
                        rowText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_GROUP_BY;
                        colText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_BAR_X;
                        msrText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_DATA;
                    }
                    if (chartSubType.Equals(Common.ChartSubType.DEFAULT))
                    {
                        rowText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_GROUP_BY;
                        colText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_COL_X;
                        msrText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_DATA;
                    }
                    if (chartSubType.Equals(Common.ChartSubType.STACKED))
                    {
                        rowText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_GROUP_BY;
                        colText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_VARY_BY_COLOR;
                        msrText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_DATA;
                    }
                    break;

                case Common.ChartType.PIE:
                    rowText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_PIE;
                    colText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_SLICE;
                    msrText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_SLICE_SIZE;
                    break;
                case Common.ChartType.LINE:
                    rowText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_GROUP_BY;
                    colText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_LINE_X;
                    msrText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_DATA;
                    break;

                case Common.ChartType.SCATTER:
                    rowText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_GROUP_BY;
                    colText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_VARY_BY_COLOR;
                    msrText = PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_ADD_TO_DATA;
                    break;

                case Common.ChartType.BUBBLE:
                case Common.ChartType.LINE_TIME_SERIES:
                case Common.ChartType.LINE_BAR:
                case Common.ChartType.PARETO:
                default:
                    break;

            }
        }
        // This method Populates the SATree with subjectareas
        // Table as tree nodes when clicked on a subject area tree node
        // Columns of the table as tree nodes when a table tree node is clicked
        private void PopulateTreeView()
        {
            // The cursor is saved so that the finally block restores it even when loading fails.
            // Exceptions here are swallowed, so the tree can end up empty.
            Cursor cursor = Cursor;
            try
            {
                SATree.ImageList = SATreeimgList;
                rpdSvsOpts = new RPDMetadataSvsOpts();
                // Lazy loading with a non-lazy depth of 4. These options go to every later
                // metadata call made for the tree.
                rpdSvsOpts.Lazy = true;
                rpdSvsOpts.NonLazyDepth = 4;
                rpdSvs = _svsMgr.RPDMetadataSvs;

                // Clearing first means a repeat call leaves a single root instead of stacking
                // copies.
                SATree.Nodes.Clear();
                Cursor = Cursors.WaitCursor;
                TreeNode node = GetSubjectAreas();
                SATree.Nodes.Add(node);
            }
            catch (Exception e)
            {
            }
            finally
            {
                Cursor = cursor;
            }

        }
        /// <summary>
        /// Returns one root node tagged with the string "root", which BeforeExpand checks. It has
        /// one child per subject area. The TreeNode constructor's string becomes the Text, which is
        /// then replaced by the display name. A subject area that throws while its node is built is
        /// skipped and the rest are still added. Null is returned if the list fetch itself fails.
        /// </summary>
        private TreeNode GetSubjectAreas()
        {
            Cursor cursor = Cursor;
            try
            {
                Cursor = Cursors.WaitCursor;
                List<SubjectArea> subjectareas = rpdSvs.getSubjectAreas(rpdSvsOpts);
                TreeNode SARoot = new TreeNode(PELMELIO.Properties.Resources.STR_PELMELIO_DSGN_SUBJECTAREASROOT);
                SARoot.Tag = "root";
                int i = 0;
                foreach (var obj in subjectareas)
                {
                    try
                    {
                        SubjectArea sa = obj as SubjectArea;
                        // create a tree node for the sa
                        TreeNode saNode = new TreeNode(sa.NameDescr.Name);
                        // The Tag holds the SubjectArea object itself. BeforeExpand dispatches on
                        // the Tag's type, and Checked false marks the children as not loaded yet.
                        saNode.Tag = sa;
                        saNode.Text = sa.NameDescr.DisplayName;
                        saNode.ImageIndex = 0;
                        saNode.SelectedImageIndex = 0;
                        saNode.Checked = false;
                        SARoot.Nodes.Add(saNode);
                        // Expanding the root before it is attached makes it show expanded once
                        // PopulateTreeView adds it.
                        SARoot.Expand();

                        // create a dummy node
                        TreeNode dummy = new TreeNode("dummy");
                        // The placeholder child makes the node expandable. BeforeExpand replaces
                        // it with the real tables on first expand.
                        saNode.Nodes.Add(dummy);
                        ++i;
                    }
                    catch (Exception e)
                    {
                    }
                }
                return SARoot;
            }
            catch (Exception e)
            {
                return null;
            }
            finally
            {
                Cursor = cursor;
            }
        }
        /// <summary>
        /// An already loaded subject area supplies its Tables from memory; otherwise they are
        /// fetched from the metadata service by the subject area's internal name. Each table
        /// becomes a folder node (image 1) with its own placeholder child. If the fetch throws,
        /// null is returned, and BeforeExpand then leaves the node unchanged so a later expand
        /// tries again.
        /// </summary>
        private TreeNode[] GetTables(SubjectArea sa)
        {
            Cursor cursor = Cursor;
            TreeNode[] nodes = null;
            try
            {
                Cursor = Cursors.WaitCursor;
                List<PresentationTable> tables = null;
                if (sa.Loaded)
                {
                    tables = sa.Tables;
                }
                else
                {
                    tables = rpdSvs.getSubjectAreaChildTables(sa.NameDescr.Name, rpdSvsOpts);
                }
                nodes = new TreeNode[tables.Count];
                for (int k = 0; k < tables.Count; ++k)
                {
                    PresentationTable o = tables[k];
                    TreeNode node = new TreeNode(o.NameDescr.Name);
                    node.Checked = false;
                    node.Tag = o;
                    node.Text = o.NameDescr.DisplayName;
                    node.ImageIndex = 1;
                    node.SelectedImageIndex = 1;
                    // create a dummy node
                    TreeNode dummy = new TreeNode("dummy");
                    node.Nodes.Add(dummy);
                    nodes[k] = node;
                }
            }
            catch
            {
            }
            finally
            {
                Cursor = cursor;
            }
            return nodes;
        }
        /// <summary>
        /// Builds table nodes for a table's nested tables in the same shape as GetTables, with no
        /// service call and no exception handling. BeforeExpand calls it only when tbl.Tables is
        /// not null.
        /// </summary>
        private TreeNode[] GetNestedTables(PresentationTable tbl)
        {
            List<PresentationTable> tables = tbl.Tables;
            TreeNode[] nodes = new TreeNode[tables.Count];
            for (int k = 0; k < tables.Count; ++k)
            {
                PresentationTable o = tables[k];
                TreeNode node = new TreeNode(o.NameDescr.Name);
                node.Checked = false;
                node.Tag = o;
                node.Text = o.NameDescr.DisplayName;
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                // create a dummy node
                TreeNode dummy = new TreeNode("dummy");
                node.Nodes.Add(dummy);
                nodes[k] = node;
            }
            return nodes;
        }
        /// <summary>
        /// Finds the owning subject area and either uses the table's loaded Columns or fetches them
        /// by subject area and table name. Each column becomes a leaf node with no placeholder
        /// child, a tooltip from its description, and image 3 if hierarchical or 2 otherwise. Any
        /// failure returns null.
        /// </summary>
        private TreeNode[] GetColumns(PresentationTable tbl)
        {
            TreeNode[] nodes = null;
            Cursor cursor = Cursor;
            try
            {
                Cursor = Cursors.WaitCursor;
                SubjectArea subjArea = null;
                try
                {
                    // RootSubjectArea is preferred; otherwise the Parent is cast. If neither gives
                    // a subject area, subjArea stays null and the next line throws, so the outer
                    // catch returns null.
                    if (tbl.RootSubjectArea != null)
                    {
                        subjArea = tbl.RootSubjectArea;
                    }
                    else
                    {
                        subjArea = (SubjectArea)tbl.Parent;
                    }
                }
                catch
                {

                }
                string subjName = subjArea.NameDescr.Name;
                string tableName = tbl.NameDescr.Name;
                List<PresentationColumn> pColumns = null;
                if (tbl.Loaded)
                {
                    pColumns = tbl.Columns;
                }
                else
                {
                    pColumns = rpdSvs.getPresentationTableChildColumns(subjName, tableName, rpdSvsOpts);
                    foreach (PresentationColumn col in pColumns)
                    {
                        // Fetched columns get their Parent and the table gets its RootSubjectArea
                        // here. That is what lets the double-click and edge code read the subject
                        // area from node.Parent.Tag. It happens inside the loop, so an empty
                        // column list leaves RootSubjectArea as it was.
                        col.Parent = tbl;
                        tbl.RootSubjectArea = subjArea;
                    }
                }
                nodes = new TreeNode[pColumns.Count];
                for (int i = 0; i < pColumns.Count; ++i)
                {
                    TreeNode node = new TreeNode(pColumns[i].NameDescr.Name);
                    PresentationColumn o = pColumns[i];
                    node.Tag = o;
                    node.Text = pColumns[i].NameDescr.DisplayName;
                    node.ToolTipText = o.NameDescr.Descr;
                    nodes[i] = node;
                    node.Checked = false;
                    if (o.Hierarchical)
                    {
                        node.ImageIndex = 3;
                        node.SelectedImageIndex = 3;
                    }
                    else
                    {
                        node.ImageIndex = 2;
                        node.SelectedImageIndex = 2;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                Cursor = cursor;
            }

            return nodes;
        }

        /// <summary>
        /// Returns a three-element array: subject area, table and column display names, in that
        /// order. If any lookup throws, the entries not yet filled stay null.
        /// </summary>
        private string[] CreateTagForColumn(PresentationColumn pCol, PresentationTable tbl)
        {
            string[] strArray = new string[3];
            try
            {
                SubjectArea subjArea = tbl.RootSubjectArea;
                strArray[0] = subjArea.NameDescr.DisplayName;
                strArray[1] = tbl.NameDescr.DisplayName;
                strArray[2] = pCol.NameDescr.DisplayName;
            }
            catch (Exception ex)
            {
            }
            return strArray;
        }


        /// <summary>
        /// Acts only when the node under the pointer is the selected node and holds a column. On
        /// the layout tab (index 0) the column goes to the row edge; on any other tab it goes to
        /// the filters and the Filters tab is brought forward.
        /// </summary>
        private void SATree_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var sourceTreeView = (TreeView)sender;
            TreeNode node = sourceTreeView.GetNodeAt(e.X, e.Y);
            if ((node != null) && node.IsSelected && (node.Tag is PresentationColumn))
            {
                PresentationColumn pCol = (PresentationColumn)node.Tag;
                if (DesignerTabControl.SelectedTab == DesignerTabControl.TabPages[0])
                {
                    // The row edge is found by walking named child controls of the layout control.
                    // If any of these names changes there, an indexer returns null and the chain
                    // throws a NullReferenceException.
                    var EdgeContainerControl = ((SplitContainer)viewLayoutControlFull1.Controls["DimensionsSplitContainer"]).Panel2.Controls["RowColMsrLayoutTable"].Controls["RowDimBox"].Controls["RowDimLayout"];
                    AddPColToEdge(node, EdgeContainerControl);

                }
                else
                {
                    filterControl1.AddToFilter(pCol);
                    this.FiltersTab.Select();
                    DesignerTabControl.SelectedTab = DesignerTabControl.TabPages["FiltersTab"];
                }
                // On the layout path AddPColToEdge has already set the subject area, so this
                // assignment only takes effect after a filter add.
                if (chosenSubjectArea == null)
                {
                    PresentationTable tbl = (PresentationTable)node.Parent.Tag;
                    chosenSubjectArea = tbl.RootSubjectArea;
                }
            }

        }

        private void SATree_AfterExpand(object sender, TreeViewEventArgs e)
        {

        }
        // Expands the treeview in the OMNINode
        // and displays items assigned to each node.
        private void SATree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode[] nodes = null;

            if ((e.Node.Tag is String) && (e.Node.Tag.Equals("root")))
            {
                // The root's children are already built, so expanding it only redraws the tree.
                SATree.Refresh();
            }
            if (e.Node.Tag is SubjectArea)
            {
                SubjectArea sa = (SubjectArea)e.Node.Tag;
                if (!e.Node.Checked)
                {
                    nodes = GetTables(sa);
                }
            }
            if (e.Node.Tag is PresentationTable)
            {
                PresentationTable tbl = (PresentationTable)e.Node.Tag;
                SubjectArea subjArea = tbl.RootSubjectArea;
                if (!e.Node.Checked)
                {
                    List<PresentationTable> nestedTablesList = tbl.Tables;

                    TreeNode[] nestedTables = null;
                    if (nestedTablesList != null)
                    {
                        nestedTables = GetNestedTables(tbl);
                    }
                    TreeNode[] columns = null;
                    columns = GetColumns(tbl);
                    if (nestedTables != null && columns != null)
                    {
                        nodes = new TreeNode[nestedTables.Length + columns.Length];
                        Array.Copy(nestedTables, nodes, nestedTables.Length);
                        Array.Copy(columns, 0, nodes, nestedTables.Length, columns.Length);
                    }
                    else
                    {
                        nodes = columns;
                    }
                }
            }

            //Now insert the node
            if (nodes != null)
            {
                e.Node.Nodes.Clear();
                e.Node.Nodes.AddRange(nodes);
                e.Node.Checked = true;
            }
        }

        // This method enables drag and drop.
        private void SATree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode node = (sender as TreeView).SelectedNode;
            TreeView treeview = (TreeView)sender;

            // The dragged TreeNode itself becomes the drag data. Its data format is the type's
            // full name, "System.Windows.Forms.TreeNode", which filterControl1_DragDrop looks for.
            DoDragDrop(e.Item, DragDropEffects.Copy);
        }

        //This method actually performs the drop
        private void SATree_DragDrop(object sender, DragEventArgs e)
        {
            // Only a Button dragged back from the layout is handled. Dropping it on the tree
            // removes that field from the layout through DeleteButton.
            if (e.Data.GetDataPresent("System.Windows.Forms.Button", false))
            {

                Button _btn = (Button)e.Data.GetData("System.Windows.Forms.Button");
                viewLayoutControlFull1.DeleteButton(_btn, true);
            }
        }

        private void SATree_DragLeave(object sender, EventArgs e)
        {

        }

        private void SATree_KeyUp(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// The Right arrow on a column node opens the context menu 10 pixels right of and below the
        /// node's top-left corner, in tree coordinates. Any other key, or a non-column node, does
        /// nothing here.
        /// </summary>
        private void SATree_KeyDown(object sender, KeyEventArgs e)
        {
            TreeNode node = null;
            TreeView tv = (TreeView)sender;
            Rectangle nodeBounds = new Rectangle();
            node = SATree.SelectedNode;
            if (node != null)
            {
                nodeBounds = node.Bounds;
            }
            if (e.KeyCode == Keys.Right)
            {
                tv.SelectedNode = node;
                // show menu only if node is a column
                if (node != null && node.Tag is PresentationColumn)
                {
                    contextMenuStrip1.Show(sender as Control, nodeBounds.Location.X + 10, nodeBounds.Location.Y + 10);
                }
            }
        }

        private void SATree_MouseUp(object sender, MouseEventArgs e)
        {
            TreeView tv = (TreeView)sender;
            TreeNode node = tv.GetNodeAt(e.X, e.Y);
            // The right click first selects the node under the pointer, because every menu handler
            // acts on SATree.SelectedNode. A click on empty space sets the selection to null and
            // shows no menu.
            if (e.Button == MouseButtons.Right)
            {
                tv.SelectedNode = node;
                // show menu only if node is a column
                if (node != null && node.Tag is PresentationColumn)
                {
                    contextMenuStrip1.Show(sender as Control, e.X, e.Y);
                }
            }
        }



        private void RowTextBox_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
        }

        public int ButtonPressed
        {
            get { return buttonPressed; }
            set { buttonPressed = value; }
        }

        /// <summary>
        /// The filter item is enabled only for non-hierarchical columns. If the source control is
        /// not the tree, no node is selected, or the Tag is not a column, the cast throws and the
        /// catch disables the item.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            var sourceTreeView = (TreeView)(((ContextMenuStrip)sender).SourceControl);
            TreeNode node = sourceTreeView.SelectedNode;
            try
            {
                if (!(((PresentationColumn)node.Tag).Hierarchical))
                {
                    this.addToFiltersToolStripMenuItem.Enabled = true;
                }
                else
                {
                    this.addToFiltersToolStripMenuItem.Enabled = false;
                }
            }
            catch
            {
                this.addToFiltersToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// The first column placed fixes the subject area and passes its internal name to the
        /// report editor service. Later columns never change it, even if they come from another
        /// subject area. The method always switches to the Layout tab, even when node is null. It
        /// expects node.Tag to be a column under a table node, which holds because the menu and
        /// double-click act only on column nodes.
        /// </summary>
        internal void AddPColToEdge(TreeNode node, Control EdgeContainerControl)
        {
            if (node != null)
            {
                PresentationColumn pCol = (PresentationColumn)node.Tag;
                if (chosenSubjectArea == null)
                {
                    PresentationTable tbl = (PresentationTable)node.Parent.Tag;
                    chosenSubjectArea = tbl.RootSubjectArea;
                    reportEditorSvs.setSubjectArea(chosenSubjectArea.NameDescr.Name);
                }
                viewLayoutControlFull1.AddToDimension(EdgeContainerControl, pCol);
            }
            DesignerTabControl.SelectedTab = DesignerTabControl.TabPages["LayoutTab"];
        }

        /// <summary>
        /// Hierarchical and plain columns go through separate service calls. Utility.GetPColInfo
        /// supplies the column, table and subject area names for either call, and the service's
        /// returned id is passed back.
        /// </summary>
        private string AddPColToReportEditorService(PresentationColumn col)
        {
            string id = "";
            if (col.Hierarchical)
            {
                string colName = "";
                string tableName = "";
                string subjAreaName = "";
                Utility.GetPColInfo(col, out colName, out tableName, out subjAreaName);
                id = reportEditorSvs.addPresentationHierarchicalColumn(subjAreaName, tableName, colName, reportEditorSvsOpts);
            }
            else
            {
                string colName = "";
                string tableName = "";
                string subjAreaName = "";
                Utility.GetPColInfo(col, out colName, out tableName, out subjAreaName);
                id = reportEditorSvs.addPresentationColumn(subjAreaName, tableName, colName, reportEditorSvsOpts);
            }
            return id;



        }
        /// <summary>
        /// Each edge handler locates its target container by a fixed path of control names inside
        /// the layout control. Rows, columns and measures sit under
        /// DimensionsSplitContainer.Panel2's RowColMsrLayoutTable.
        /// </summary>
        private void AddToRows_Click(object sender, EventArgs e)
        {
            Control EdgeContainerControl = ((SplitContainer)viewLayoutControlFull1.Controls["DimensionsSplitContainer"]).Panel2.Controls["RowColMsrLayoutTable"].Controls["RowDimBox"].Controls["RowDimLayout"];
            TreeNode node = SATree.SelectedNode;
            AddPColToEdge(node, EdgeContainerControl);
        }

        private void AddToColumns_Click(object sender, EventArgs e)
        {
            TreeNode node = SATree.SelectedNode;
            Control EdgeContainerControl = ((SplitContainer)viewLayoutControlFull1.Controls["DimensionsSplitContainer"]).Panel2.Controls["RowColMsrLayoutTable"].Controls["ColumnDimBox"].Controls["ColumnDimLayout"];
            AddPColToEdge(node, EdgeContainerControl);

        }

        private void AddToMeasures_Click(object sender, EventArgs e)
        {
            TreeNode node = SATree.SelectedNode;
            Control EdgeContainerControl = ((SplitContainer)viewLayoutControlFull1.Controls["DimensionsSplitContainer"]).Panel2.Controls["RowColMsrLayoutTable"].Controls["MeasuresDimBox"].Controls["MsrDimLayout"];
            AddPColToEdge(node, EdgeContainerControl);
        }

        private void AddToSections_Click(object sender, EventArgs e)
        {
            TreeNode node = SATree.SelectedNode;
            // Sections and pages sit under DimensionsSplitContainer.Panel1 in
            // "PageSectionSpliContainer", spelled as the layout control names it. Sections are in
            // that container's Panel2 and pages in its Panel1.
            Control EdgeContainerControl = ((Control)(((SplitContainer)(((SplitContainer)
                       (viewLayoutControlFull1.Controls["DimensionsSplitContainer"])).Panel1.Controls["PageSectionSpliContainer"])).Panel2.Controls["SectionGroupBox"].Controls["SectionDimLayout"]));
            AddPColToEdge(node, EdgeContainerControl);

        }

        private void AddToPage_Click(object sender, EventArgs e)
        {
            TreeNode node = SATree.SelectedNode;
            Control EdgeContainerControl = ((Control)(((SplitContainer)(((SplitContainer)
                          (viewLayoutControlFull1.Controls["DimensionsSplitContainer"])).Panel1.Controls["PageSectionSpliContainer"])).Panel1.Controls["PageGroupBox"].Controls["PageDimLayout"]));
            AddPColToEdge(node, EdgeContainerControl);
        }

        private void addToFiltersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = SATree.SelectedNode;
            // The menu opens only for column nodes and Opening enables this item only for
            // non-hierarchical ones, so the cast here sees a plain column.
            if (node != null)
            {
                PresentationColumn pCol = (PresentationColumn)node.Tag;
                filterControl1.AddToFilter(pCol);
                this.FiltersTab.Select();
                DesignerTabControl.SelectedTab = DesignerTabControl.TabPages["FiltersTab"];
            }
        }

        public SubjectArea ChosenSubjectArea
        {
            get { return chosenSubjectArea; }
            set { chosenSubjectArea = value; }
        }

        private void viewLayoutControlFull1_Load(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Set only when FinishBtn_Click throws. FormClosing copies it into e.Cancel and then
        /// resets it, so it blocks only the close that the Finish button's OK result starts.
        /// </summary>
        private bool CancelClose = false;
        /// <summary>
        /// FinishBtn carries DialogResult.OK, so the form closes after this handler unless it sets
        /// DialogResult.None or CancelClose. It fills the definition from both controls, validates
        /// it, then generates XML. New definitions go through the report editor service; edited
        /// ones go through EditGenerateXML.
        /// </summary>
        private void FinishBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (!isEditMode)
                {
                    // A new definition takes its view type, chart type and chart subtype from the
                    // layout control before the control fills in the rest.
                    mAdhocViewDefn = new BIAdHocViewDefn(viewLayoutControlFull1.ViewType, _svsMgr);
                    mAdhocViewDefn.ChartType = viewLayoutControlFull1.ChartType;
                    mAdhocViewDefn.ChartSubType = viewLayoutControlFull1.ChartSubType;

                    mAdhocViewDefn = viewLayoutControlFull1.InitializeAdHocObject(mAdhocViewDefn);
                    mAdhocViewDefn.ChosenSubjectArea = chosenSubjectArea;
                }
                else
                {
                    // Both collections are cleared before the layout and filter controls write
                    // them again.
                    mAdhocViewDefn.FilterDefn.Clear();
                    mAdhocViewDefn.ColSubtotalMap.Clear();
                    mAdhocViewDefn = viewLayoutControlFull1.InitializeAdHocObject(mAdhocViewDefn);
                }
                
                filterControl1.getFilters(mAdhocViewDefn);
                ValidateResponse response = mAdhocViewDefn.Validate();
                String warrningString = response.GetWarrningString();

                if (response.isValid)
                {
                    // Warnings on a valid definition are shown but do not stop Finish.
                    if (warrningString != "")
                    {
                        CommonUtils.MessageBoxCultured.Show(warrningString,
                              PELMELIO.Properties.Resources.STR_PELMELIO_WARNING_CAPTION,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Warning);
                    }


                    string errorStr = "";
                    string generateXMLOutput = null;

                    if (!IsEditMode)
                    {
                        generateXMLOutput = mAdhocViewDefn.GenerateXML(reportEditorSvs, reportEditorSvsOpts, out errorStr);
                    }
                    else
                    {
                        // The edit path yields no error text, so only a null result counts as a
                        // failure here.
                        generateXMLOutput = mAdhocViewDefn.EditGenerateXML();
                    }

                    if (generateXMLOutput == null || errorStr != "")
                    {
                        CommonUtils.MessageBoxCultured.Show(PELMELIO.Properties.Resources.STR_VW_DESIGNER_ERROR + "\n\n" + errorStr,
                             PELMELIO.Properties.Resources.STR_PELMELIO_ERROR_CAPTION,
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Information);

                        // Keeps the dialog open so the user can correct the view.
                        DialogResult = DialogResult.None;
                    }
                    

                }
                else
                {
                    // The message joins the parts present. For example, error "E" and warning "W"
                    // give the error caption, ": E", a newline, the warning caption, ": " and a
                    // newline, then "W".
                    String message = "";
                    String error = response.GetErrorString();
                    if (error != "")
                    {
                        message = PELMELIO.Properties.Resources.STR_PELMELIO_ERROR_CAPTION + ": " + error;
                    }
                    if (warrningString != "")
                    {
                        message += "\n" + PELMELIO.Properties.Resources.STR_PELMELIO_WARNING_CAPTION + ": \n" + warrningString;
                    }
                    //Show Won't finish message
                    CommonUtils.MessageBoxCultured.Show(message,
                                 PELMELIO.Properties.Resources.STR_PELMELIO_DESN_INVALID_VW_DEFN,
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Stop);

                    DialogResult = DialogResult.None;
                }

            }
            catch (PELMELIO.Common.PELMELIOException ex)
            {
                Utility.ShowMessage(ex.ExceptionMessage(), PELMELIO.Properties.Resources.STR_PELMELIO_ERROR_CAPTION,
                                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                // No DialogResult.None is set here, so the OK result still starts a close, which
                // FormClosing cancels because of this flag.
                CancelClose = true;
                return;
            }
            catch (Exception ex)
            {
                CommonUtils.MessageBoxCultured.Show(ex.Message,
                            PELMELIO.Properties.Resources.STR_PELMELIO_ERROR_CAPTION,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                CancelClose = true;
                return;
            }
        }
        #region Testing Area
        /// <summary>
        /// Builds a report XML on its own, outside the dialog state. It resets the report editor
        /// service with fresh stateful options, fetches two named columns and their subject area
        /// non-lazily, adds them, creates default views and returns getReportXML(true).
        /// </summary>
        String testGenerateXML()
        {
            ReportEditorSvs repeSvs = _svsMgr.ReportEditorSvs;
            ReportEditorSvsOpts repeSvsOpts = new ReportEditorSvsOpts();
            repeSvsOpts.Stateful = true;
            repeSvs.deinitialize();
            repeSvs.initialize(repeSvsOpts);
            // Prepare the opts
            RPDMetadataSvsOpts metadataSvsOpts = new RPDMetadataSvsOpts();
            metadataSvsOpts.Lazy = false;

            RPDMetadataSvs rpdSvs = _svsMgr.RPDMetadataSvs;
            List<PresentationColumn> presentationColumns = new List<PresentationColumn>();
            PresentationColumn region = rpdSvs.getPresentationColumn("Paint", "Markets", "Region", metadataSvsOpts);
            PresentationColumn district = rpdSvs.getPresentationColumn("Paint", "Markets", "District", metadataSvsOpts);
            presentationColumns.Add(region);
            presentationColumns.Add(district);

            SubjectArea subjArea = rpdSvs.getSubjectArea("Paint", metadataSvsOpts);
            repeSvs.setSubjectArea(subjArea);
            repeSvs.addPresentationColumns(presentationColumns, repeSvsOpts);
            repeSvs.createDefaultViews();
            return repeSvs.getReportXML(true);
        }
        #endregion Testing Area

        public BIAdHocViewDefn AdhocViewDefn
        {
            get { return mAdhocViewDefn; }
            set { mAdhocViewDefn = value; }
        }


        internal FilterControl GetFilterControl()
        {
            return filterControl1;
        }
        internal ViewLayoutControlFull GetViewLayoutControl()
        {
            return viewLayoutControlFull1;
        }

        public oracle.bi.ui.cs.svs.editor.report.ReportEditorSvs ReportEditorSvs
        {
            get
            { return reportEditorSvs; }
            set
            { reportEditorSvs = value; }
        }

        public oracle.bi.ui.cs.svs.editor.report.ReportEditorSvsOpts ReportEditorSvsOpts
        {
            get
            { return reportEditorSvsOpts; }
            set
            { reportEditorSvsOpts = value; }
        }

        public oracle.bi.ui.cs.svs.editor.view.ViewEditorSvsOpts VwEditorSvsOpts
        {
            get
            { return vwEditorSvsOpts; }
            set
            { vwEditorSvsOpts = value; }
        }


        /// <summary>
        /// This method populates the DesignerLayout from the BIlPObjects.BIAdHocViewDefn.
        /// </summary>
        /// <param name="adhocVwDefn"></param>
        internal void Populate(BIAdHocViewDefn adhocVwDefn)
        {
            // The subject area is set and LoadViewInfo runs before any field is placed. Each id
            // list is then replayed onto its edge in stored order. For example, RowDimIds
            // ["a","b"] with only "b" in ColSubtotalMap place "a" without a subtotal and "b" with
            // one. Measures never get a subtotal, and filters are added last.
            ChosenSubjectArea = adhocVwDefn.ChosenSubjectArea;
            viewLayoutControlFull1.LoadViewInfo(adhocVwDefn);
            foreach (string pcolId in adhocVwDefn.RowDimIds)
            {
                Control RowEdge = viewLayoutControlFull1.GetRowBoxControl();
                viewLayoutControlFull1.AddToDimension(RowEdge, pcolId, adhocVwDefn.ColSubtotalMap.ContainsKey(pcolId));
                // Theme colours are applied again after each add so the newly created field on
                // that edge matches the theme.
                SVUtilities.OfficeThemeUtil.ApplyThemeColors(RowEdge);
            }
            foreach (string pcolId in adhocVwDefn.ColDimIds)
            {
                Control ColEdge = viewLayoutControlFull1.GetColumnBoxControl();
                viewLayoutControlFull1.AddToDimension(ColEdge, pcolId, adhocVwDefn.ColSubtotalMap.ContainsKey(pcolId));
                SVUtilities.OfficeThemeUtil.ApplyThemeColors(ColEdge);
            }
            foreach (string pcolId in adhocVwDefn.PageDimIds)
            {
                Control PageEdge = viewLayoutControlFull1.GetPageBoxControl();
                viewLayoutControlFull1.AddToDimension(PageEdge, pcolId, adhocVwDefn.ColSubtotalMap.ContainsKey(pcolId));
                SVUtilities.OfficeThemeUtil.ApplyThemeColors(PageEdge);
            }
            foreach (string pcolId in adhocVwDefn.SectionDimIds)
            {
                Control SectionEdge = viewLayoutControlFull1.GetSectionBoxControl();
                viewLayoutControlFull1.AddToDimension(SectionEdge, pcolId, adhocVwDefn.ColSubtotalMap.ContainsKey(pcolId));
                SVUtilities.OfficeThemeUtil.ApplyThemeColors(SectionEdge);
            }
            foreach (string pcolId in adhocVwDefn.MsrDimIds)
            {
                Control MsrEdge = viewLayoutControlFull1.GetMeasuresBoxControl();
                viewLayoutControlFull1.AddToDimension(MsrEdge, pcolId, false);
                SVUtilities.OfficeThemeUtil.ApplyThemeColors(MsrEdge);
            }

            foreach (FilterModelDefn filterModelDefn in adhocVwDefn.FilterDefn)
            {
                filterControl1.AddToFilter(filterModelDefn);
            }
        }

        public bool IsEditMode
        {
            get
            { return isEditMode; }
            set
            { isEditMode = value; }
        }

        public bool IsExcel
        {
            get { return mIsExcel; }
            set { mIsExcel = value; }
        }


        /// <summary>
        /// Making a list to manage view-adv editor logging
        /// </summary>
        private List<ViewEditorActionLog> editLog;
        public List<ViewEditorActionLog> EditLog
        {
            get { return editLog; }
            set { editLog = value; }
        }

        private bool mIsExcel;

        #region Drag Drop Stuff
        private void SATree_DragOver(object sender, DragEventArgs e)
        {

            // The drop effect defaults to None. A Button whose Tag is a MeasureLabelCol stays
            // refused; any other data, including tree nodes dragged inside the tree, is allowed as
            // Move. SATree_DragDrop then acts only on buttons.
            e.Effect = DragDropEffects.None;
            if (e.Data.GetDataPresent("System.Windows.Forms.Button", false))
            {
                Button _btn = (Button)e.Data.GetData("System.Windows.Forms.Button");
                if (_btn.Tag is MeasureLabelCol)
                {
                    return;
                }
            }
            e.Effect = DragDropEffects.Move;
        }

        private void filterControl1_DragEnter(object sender, DragEventArgs e)
        {
            // Any data is accepted here. filterControl1_DragDrop then ignores everything but a
            // TreeNode holding a column.
            e.Effect = DragDropEffects.Copy;
        }

        private void filterControl1_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                TreeNode node = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                if (node.Tag is PresentationColumn)
                {
                    PresentationColumn pCol = (PresentationColumn)node.Tag;
                    filterControl1.AddToFilter(pCol);
                }
            }
        }

        #endregion

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // In the Keys enumeration, LButton combined with Back equals Tab, so this matches
            // Shift+Tab.
            if (keyData == (Keys.Shift | Keys.LButton | Keys.Back))
            {
                if (FinishBtn.Focused && DesignerTabControl.SelectedTab == DesignerTabControl.TabPages["LayoutTab"])
                {
                    // Shift+Tab from Finish on the Layout tab moves focus to OutputStyleCombo only
                    // when all five edges are empty and the view is neither Table nor Pivot.
                    // Returning true consumes the key; every other case gets the default handling.
                    if ((viewLayoutControlFull1.GetMeasuresBoxControl().Controls.Count == 0) && (viewLayoutControlFull1.GetColumnBoxControl().Controls.Count == 0)
                        && (viewLayoutControlFull1.GetRowBoxControl().Controls.Count == 0) && (viewLayoutControlFull1.GetSectionBoxControl().Controls.Count == 0)
                        && (viewLayoutControlFull1.GetPageBoxControl().Controls.Count == 0) && (viewLayoutControlFull1.ViewType != Common.ViewType.Table)
                        && (viewLayoutControlFull1.ViewType != Common.ViewType.Pivot))
                    {
                        viewLayoutControlFull1.OutputStyleCombo.Select();
                        return true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        internal void FocusFilterTab()
        {
            this.FiltersTab.Select();
            DesignerTabControl.SelectedTab = DesignerTabControl.TabPages["FiltersTab"];
        }

        private void ViewDesignerTabbed_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels only when Finish failed with an exception, then resets the flag for the next
            // attempt. MeasureLabelCol.MeasureLableButton is cleared on every close attempt,
            // including a cancelled one.
            e.Cancel = CancelClose;
            CancelClose = false;
            MeasureLabelCol.MeasureLableButton = null;
        }
    }
}
