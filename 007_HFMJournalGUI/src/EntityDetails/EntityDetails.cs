/*
 * Shows an entity-details report in a dialog: header values, a point-of-view line, and a grid
 * whose rows can link to journals. A caller fills EntityReport, either directly or through
 * FillDetails, and then calls PopulateEntityDetailsDialog. That method writes the header fields,
 * builds the Rows filter menu and rebuilds the grid from EntityReport.Grid. Toggling a row filter
 * updates EntityReport.RowFilters and sends a new request built from the POV of the Smart View
 * cell selected in Excel. It then reloads the grid and filters from the response and redraws the
 * menu and the table. Clicking a link cell copies POV members into Manage, opens that journal and
 * closes the dialog, and the toolbar can copy everything into a new Excel workbook.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Linq;
using System.IO;

using SVUtilities;
using HFMJournalGUI;
using Microsoft.Office.Interop.Excel;
using Oracle.SmartView.Interop.SVRC;
using Journals.Utils;

namespace EntityDetails
{
    public partial class EntityDetails : Form
    {
        #region Public Properties

        internal string SelectedJournalId
        {
            get
            {
                return _JournalId;
            }
        }

        internal string SelectedJournalName
        {
            get
            {
                return _JournalName;
            }
        }

        /// <summary>
        /// Converts the _POVs builder to a new string on each read.
        /// </summary>
        internal string SelectedPOVs
        {
            get
            {
                return _POVs.ToString();
            }
        }

        // internal to get private variable
        internal ReportDetails EntityReport
        {
            get
            {
                return _EntityReport;
            }
            set
            {
                _EntityReport = value;
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// This is the report model shared by the display, filter, link and export code. It starts
        /// as an empty ReportDetails and can be replaced through EntityReport before
        /// PopulateEntityDetailsDialog runs.
        /// </summary>
        private ReportDetails _EntityReport = new ReportDetails();

        // Selected journal id
        private string _JournalId = string.Empty;
        private string _JournalName = string.Empty;
        private StringBuilder _POVs = new StringBuilder();
        #endregion

        #region Constructor

        /// <summary>
        /// CustomInitialization must come after InitializeComponent, because it sets the renderer
        /// on tlbActionToolbar, which InitializeComponent creates.
        /// </summary>
        public EntityDetails()
        {
            // Method call for initializing the components
            InitializeComponent();

            // Method call for updating the custom initializations
            CustomInitialization();

            // Mirrors the form layout for right-to-left UI cultures. The theme is applied last so
            // that it reaches the controls created above.
            if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
            {
                this.RightToLeft = RightToLeft.Yes;
                this.RightToLeftLayout = true;
            }
            OfficeThemeUtil.ApplyOfficeThemeRecursive(this);
        }
        #endregion

        #region Dialog private Methods
        /// <summary>
        /// Method to update the Custom UI Configuration
        /// </summary>
        internal void CustomUIConfiguration()
        {
            // reset the position of caret to start
            this.txtPOVValue.SelectionStart = this.txtPOVValue.Text.Length;
            // The caret is placed at the end of the text (SelectionStart equals the text length),
            // and DeselectAll then leaves the read-only POV text unhighlighted.
            this.txtPOVValue.DeselectAll();

            // Prevents the rows from re-sizing
            this.dgvEntitySearch.AllowUserToResizeRows = false;
        }

        /// <summary>
        /// Method to populate entities details dialog
        /// </summary>
        internal void PopulateEntityDetailsDialog()
        {
            // Two spaces separate the entries. For example, the dimensions Entity=E1 and
            // Account=A1 give "Entity:E1  Account:A1  " before the trailing delimiter is trimmed.
            string delimiter = "  ";
            StringBuilder itemListString = new StringBuilder();

            foreach (Dim eachDimItem in EntityReport.DimList)
            {
                itemListString.Append(eachDimItem.Name + ":" + eachDimItem.Value + delimiter);
            }

            // Each entry ends with the delimiter, so this holds only when at least one dimension
            // was appended. With an empty DimList the POV box is cleared instead.
            if (itemListString.Length >= delimiter.Length)
            {
                // To trim last delimiter
                itemListString.Remove(itemListString.Length - delimiter.Length, delimiter.Length);
                txtPOVValue.Text = itemListString.ToString();
            }
            else
            {
                txtPOVValue.Text = string.Empty;
            }

            // Setting report view
            this.txtReportView.Text = EntityReport.ReportView;

            // Setting scenario view
            this.txtScenarioView.Text = EntityReport.ScenarioView;

            // Setting Missing data journal view
            this.txtMissingDataJournalsView.Text = EntityReport.MissingDataJournalsView;

            // Setting consolidation mode
            this.txtConsolidationMode.Text = EntityReport.ConsolidationMode;

            // Setting entity currency
            this.txtEntityCurrency.Text = EntityReport.EntityCurrency;

            // Setting parent currency
            this.txtParentCurrency.Text = EntityReport.ParentCurrency;

            // Setting User name
            if (string.IsNullOrEmpty(EntityReport.UserName))
            {
                // When the report has no user name, both the label and the box are hidden, and the
                // designer's placeholder text stays in the hidden box. Client time below works the
                // same way.
                lblUserName.Visible = false;
                txtUserName.Visible = false;
            }
            else
            {
                txtUserName.Text = EntityReport.UserName;
            }

            // Setting Client Time
            if (string.IsNullOrEmpty(EntityReport.ClientTime))
            {
                lblClientTime.Visible = false;
                txtClientTime.Visible = false;
            }
            else
            {
                txtClientTime.Text = EntityReport.ClientTime;
            }

            // Populate the Filter menu
            CreateFilterMenu();

            // The grid is filled last. If PopulateGridView throws on unexpected content, the
            // header fields and the filter menu have already been set.
            PopulateGridView(EntityReport.Grid);
        }

        /// <summary>
        /// Method to populate grid view
        /// </summary>
        /// <param name="EntityGrid"></param>
        private void PopulateGridView(Grid EntityGrid)
        {
            // A grid without cells is reported as an exception instead of being shown as an empty
            // table.
            if (EntityGrid.Cells == null)
                throw new Exception(Journals.Properties.Resources.STR_JOURNAL_ERR_NO_GRID_DATA);

            // Rows and columns are cleared first, so the same method can redraw the table after a
            // filter change.
            dgvEntitySearch.Rows.Clear();
            dgvEntitySearch.Columns.Clear();

            Cell cell;

            #region Add Column to the gridview
            // Row 0 of the source grid must hold only ColumnHeader cells. Each header value is
            // used as both the column name and the header text.
            for (int iCurrCol = 0; iCurrCol < EntityGrid.Range.Cols; iCurrCol++)
            {
                // Reading header value
                cell = EntityGrid.Cells[0, iCurrCol];
                if(cell.ValueType != ValType.ColumnHeader)
                    throw new Exception(Journals.Properties.Resources.STR_JOURNAL_ERR_INVALID_CONTENT_ENTITY_SEARCH);

                dgvEntitySearch.Columns.Add(cell.Value, cell.Value);
                dgvEntitySearch.Columns[iCurrCol].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvEntitySearch.Columns[iCurrCol].ReadOnly = true;
                // Changing the column width to manual so that user can change the width of the column
                dgvEntitySearch.Columns[iCurrCol].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            }
            #endregion

            // The code treats Range.Rows as the number of data rows below the header row. With
            // Range.Rows = 3, source rows 1 to 3 fill grid rows 0 to 2.
            int iRows = EntityGrid.Range.Rows;

            #region Fill gridview
            if (iRows > 0)
            {
                // Adding Rows to gridview
                dgvEntitySearch.Rows.Add(iRows);

                for (int iCurrRow = 1; iCurrRow < (iRows + 1); iCurrRow++)
                {
                    for (int iCurrCol = 0; iCurrCol < EntityGrid.Range.Cols; iCurrCol++)
                    {
                        cell = EntityGrid.Cells[iCurrRow, iCurrCol];
                        switch (cell.ValueType)
                        {
                            case ValType.Text:
                                dgvEntitySearch[iCurrCol, (iCurrRow - 1)].Value = cell.Value;
                                break;

                            // A hyperlink replaces the default text cell with a link cell whose
                            // Tag holds the journal id. dgvEntitySearch_CellContentClick treats a
                            // non-null Tag as the sign of a journal link.
                            case ValType.HyperLink:
                                dgvEntitySearch[iCurrCol, (iCurrRow - 1)] = new DataGridViewLinkCell();
                                DataGridViewLinkCell dgCell = dgvEntitySearch[iCurrCol, (iCurrRow - 1)] as DataGridViewLinkCell;
                                dgCell.VisitedLinkColor = Color.Purple;
                                dgCell.Value = cell.Value;
                                dgCell.Tag = cell.JournalId;
                                break;

                            // Any other value type stops the fill with an exception, and the rows
                            // filled so far stay in place.
                            default:
                                throw new Exception(Journals.Properties.Resources.STR_JOURNAL_ERR_INVALID_CONTENT_ENTITY_SEARCH);
                        }
                    }
                }
            }
            #endregion            
        }

        /// <summary>
        /// Method to fill details
        /// </summary>
        /// <param name="responseEntityDetails"></param>
        internal void FillDetails(string responseEntityDetails)
        {
            // Parsing of the response is left to ReportDetails. Call this before
            // PopulateEntityDetailsDialog so that the dialog shows the parsed values.
            EntityReport.FillDetails(responseEntityDetails);
        }
        #endregion

        #region Private event handler methods
        /// <summary>
        /// Method to create filter menu
        /// </summary>
        private void CreateFilterMenu()
        {
            // Each entry of the global filter map becomes a menu item, with the map key as its
            // Name and the map value as its text. An item starts checked only if the report has a
            // selected filter with that Id.
            for (int index = 0; index < Journals.GLOBAL_MAPS.EntityDetails_RowFilters.Count(); index++)
            {
                KeyValuePair<string, string> curDicEle = Journals.GLOBAL_MAPS.EntityDetails_RowFilters.ElementAt(index);
                Filter currentFilter = EntityReport.RowFilters.Find(p => p.Id == curDicEle.Key);
                ToolStripMenuItem curMenuItem = new ToolStripMenuItem();
                curMenuItem.Name = curDicEle.Key;
                curMenuItem.Text = curDicEle.Value;
                if (currentFilter != null && currentFilter.IsSelected)
                {
                    curMenuItem.Checked = true;
                    curMenuItem.CheckState = CheckState.Checked;
                }
                curMenuItem.CheckOnClick = true;
                curMenuItem.AutoSize = true;

                // Index + 2 skips the designer's Show All item and separator, so filter items
                // follow them in map order. Each call inserts a full new set of items, so this is
                // meant to run once per dialog.
                tlbmnuRows.DropDownItems.Insert(index + 2, curMenuItem);
                // Every generated item shares the Show All handler, which tells the items apart by
                // Text and Name.
                curMenuItem.Click += RowsFiltersMenuItem_Click;
            }
        }

        /// <summary>
        /// Method to update filter menu
        /// </summary>
        private void UpdateFilterMenu()
        {
            // Items are found by Name, which CreateFilterMenu set to the map key, so this must run
            // after CreateFilterMenu. It also unchecks items whose filter is missing or not
            // selected.
            for (int index = 0; index < Journals.GLOBAL_MAPS.EntityDetails_RowFilters.Count(); index++)
            {
                KeyValuePair<string, string> curDicEle = Journals.GLOBAL_MAPS.EntityDetails_RowFilters.ElementAt(index);
                Filter currentFilter = EntityReport.RowFilters.Find(p => p.Id == curDicEle.Key);
                ToolStripMenuItem curMenuItem = (ToolStripMenuItem)tlbmnuRows.DropDownItems[curDicEle.Key];
                if (currentFilter != null && currentFilter.IsSelected)
                {
                    curMenuItem.Checked = true;
                    curMenuItem.CheckState = CheckState.Checked;
                }
                else
                {
                    curMenuItem.Checked = false;
                    curMenuItem.CheckState = CheckState.Unchecked;
                }
            }
        }

        #endregion

        #region Control event handler methods

        /// <summary>
        /// Method called on OK button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnClose is also the form's CancelButton and has DialogResult Cancel, so pressing
            // Escape closes the dialog as well.
            this.Close();
        }

        /// <summary>
        /// Method invoked on occuring of Cell Content click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvEntitySearch_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on a column header arrive with RowIndex -1 and are ignored.
            if (e.RowIndex == -1)
                return;

            DataGridView parentDataGrid = sender as DataGridView;

            DataGridViewCell cell = parentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Only link cells carry a Tag (the journal id set in PopulateGridView), so clicks on
            // plain text cells do nothing.
            if (cell.Tag != null)
            {
                // Only the Scenario, Year, Period and Value dimensions are copied into the shared
                // Manage fields before the journal opens. Other dimensions are skipped.
                foreach (Dim rptDimItem in EntityReport.DimList)
                {
                    switch (rptDimItem.Name)
                    {
                        case "Scenario":
                            HFMJournalGUI.Manage.csScenario = rptDimItem.Value;
                            break;
                        case "Year":
                            HFMJournalGUI.Manage.csYear = rptDimItem.Value;
                            break;
                        case "Period":
                            HFMJournalGUI.Manage.csPeriod = rptDimItem.Value;
                            break;
                        case "Value":
                            HFMJournalGUI.Manage.csValue = rptDimItem.Value;
                            break;
                    }
                }

                // The Tag must parse as an Int32, otherwise Int32.Parse throws. The visible cell
                // text becomes the journal label, and the dialog closes only after OpenJournal
                // returns.
                Journals.CExtension._handler.OpenJournal(new HFMJournalGUI.JournalProperties { Id = Int32.Parse(cell.Tag.ToString()), Label = cell.Value.ToString() }, false, null);
                this.Close();
            }
        }

        /// <summary>
        /// Method to handle the Export To Excel feature
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbExportToExcel_Click(object sender, EventArgs e)
        {
            // Opening an Excel application
            Microsoft.Office.Interop.Excel.Application excelApp = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));

            // Excel is started from a COM class ID and left visible, so the user sees the new
            // workbook as it fills.
            excelApp.Visible = true;
            excelApp.ShowStartupDialog = true;

            // Add Workbook
            _Workbook excelWorkbook = excelApp.Workbooks.Add(Type.Missing);
            // Excel's Sheets collection is 1-based, so index 1 is the first sheet. It is renamed
            // to the dialog's title.
            _Worksheet excelWorksheet = (_Worksheet)excelWorkbook.Sheets[1];
            excelWorksheet.Name = this.Text;

            // Add column headings
            int startRow = 1;

            // Each label/value pair fills columns 1 and 2 of one row, and the startRow++ on the
            // value line moves to the next row. The nine pairs use rows 1 to 9 and leave startRow
            // at 10. User name and client time are written even when they are hidden in the
            // dialog.
            excelWorksheet.Cells[startRow, 1] = lblPOV.Text;
            excelWorksheet.Cells[startRow++, 2] = txtPOVValue.Text;
            excelWorksheet.Cells[startRow, 1] = lblReportView.Text;
            excelWorksheet.Cells[startRow++, 2] = txtReportView.Text;
            excelWorksheet.Cells[startRow, 1] = lblScenarioView.Text;
            excelWorksheet.Cells[startRow++, 2] = txtScenarioView.Text;
            excelWorksheet.Cells[startRow, 1] = lblMissingDataJournalsView.Text;
            excelWorksheet.Cells[startRow++, 2] = txtMissingDataJournalsView.Text;
            excelWorksheet.Cells[startRow, 1] = lblConsolidationMode.Text;
            excelWorksheet.Cells[startRow++, 2] = txtConsolidationMode.Text;
            excelWorksheet.Cells[startRow, 1] = lblEntityCurrency.Text;
            excelWorksheet.Cells[startRow++, 2] = txtEntityCurrency.Text;
            excelWorksheet.Cells[startRow, 1] = lblParentCurrency.Text;
            excelWorksheet.Cells[startRow++, 2] = txtParentCurrency.Text;
            excelWorksheet.Cells[startRow, 1] = lblUserName.Text;
            excelWorksheet.Cells[startRow++, 2] = txtUserName.Text;
            excelWorksheet.Cells[startRow, 1] = lblClientTime.Text;
            excelWorksheet.Cells[startRow++, 2] = txtClientTime.Text;

            // Rows 1 to 10 of column 1 are set to bold, which covers the labels and the empty row
            // 10. startRow then moves to 11 for the table headers.
            Microsoft.Office.Interop.Excel.Range grid = excelWorksheet.Cells[1, 1];
            Microsoft.Office.Interop.Excel.Range currentRange = excelWorksheet.Cells[startRow, 1];

            excelWorksheet.get_Range(grid, currentRange).Font.Bold = true;
            startRow++;

            #region Create a header grid
            // Headers follow the columns' collection index, not a display order the user may have
            // set by dragging columns.
            for (int k = 0; k < dgvEntitySearch.Columns.Count; k++)
            {
                // Excel index starts from 1,1
                excelWorksheet.Cells[startRow, k + 1] = dgvEntitySearch.Columns[k].HeaderText;
            }

            // Making Excel Column header Font to Bold
            ((Microsoft.Office.Interop.Excel.Range)excelWorksheet.Rows[startRow, Type.Missing]).Font.Bold = true;
            // grid now points at the first header cell, so the AutoFit below covers only the table
            // and not the label block above it.
            grid = excelWorksheet.Cells[startRow, 1];
            #endregion

            #region Populate cell with the CDSearch data
            // Data starts on the row after the headers. rowCount is declared outside the loop so
            // that the last row can be found afterwards.
            startRow++;
            int rowCount;
            for (rowCount = 0; rowCount < dgvEntitySearch.Rows.Count; rowCount++)
            {
                for (int ColumnCount = 0; ColumnCount < dgvEntitySearch.Columns.Count; ColumnCount++)
                {
                    // Every value is written as text through ToString. Link cells export their
                    // label, not the journal id kept in Tag.
                    excelWorksheet.Cells[rowCount + startRow, ColumnCount + 1] = dgvEntitySearch.Rows[rowCount].Cells[ColumnCount].Value.ToString();
                }
            }
            #endregion

            #region Autofit the grid
            // After the loop rowCount equals the number of rows, so rowCount - 1 + startRow is the
            // last data row. For example, 5 rows starting at row 12 end at row 16, and the fitted
            // range runs from the header cell to that row in the last column.
            currentRange = excelWorksheet.Cells[rowCount - 1 + startRow, dgvEntitySearch.Columns.Count];
            excelWorksheet.get_Range(grid, currentRange).Columns.AutoFit();
            #endregion


            // First Column will have the Labels starting at 1,1
            ((Microsoft.Office.Interop.Excel.Range)excelWorksheet.Cells[1, 2]).Select();
        }
        #endregion

        private void EntityDetails_Load(object sender, EventArgs e)
        {
            // Titles, labels and tooltips are replaced with localized resource strings at load
            // time. Ampersands are stripped from the title and the accessible name.
            this.Text = Journals.Utils.ConnectionUtils.RemoveAmpFromString(Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS);

            this.AccessibleRole = AccessibleRole.Dialog;
            this.AccessibleName = Journals.Utils.ConnectionUtils.RemoveAmpFromString(Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS);
            this.AccessibleDescription = Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS_REPORT_DETAILS;

            lblReportDetails.Text = Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS_REPORT_DETAILS;
            lblPOV.Text = Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS_POINT_OF_VIEW;
            lblReportView.Text = Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS_REPORT_VIEW;
            lblScenarioView.Text = Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS_SCENARIO_VIEW;
            lblMissingDataJournalsView.Text = Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS_MISSING_DATA_JOURNALS_VIEW;
            lblConsolidationMode.Text = Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS_CONSOLIDATION_VIEW;
            lblEntityCurrency.Text = Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS_ENTITY_CURRENCY;
            lblParentCurrency.Text = Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS_PARENT_CURRENCY;
            lblUserName.Text = Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS_USER_NAME;
            lblClientTime.Text = Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS_CLIENT_TIME;

            
            tlbcboView.Text = Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS_VIEW;
            tlbcboView.ToolTipText = Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS_TOOLTIP_VIEW;
            tlbmnuRows.Text = Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS_ROWS;
            tlbmnuitemShowAll.Text = Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS_SHOW_ALL;
            tsbExportToExcel.ToolTipText = Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS_TOOLTIP_EXPORT_REPORT_TO_EXCEL;

            btnClose.Text = Journals.Properties.Resources.STR_JOURNAL_CLOSE;

            // Accelerator keys from the global map are attached to the toolbar items, and
            // EntityDetails_KeyDown dispatches Alt+key presses to them.
            Journals.Utils.ConnectionUtils.AppendAcceleratorToToolStripControls(new List<ToolStrip>() { tlbActionToolbar }, Journals.GLOBAL_MAPS.AcceleratorMapForEntityDetails);
        }

        /// <summary>
        /// Method to handle the Rows filter menu item click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RowsFiltersMenuItem_Click(object sender, EventArgs e)
        {
            // Show All and every generated filter item share this handler. Show All is recognized
            // by its localized text, so a filter label equal to that text would be treated as Show
            // All.
            ToolStripMenuItem clickedMenuItem = (ToolStripMenuItem)sender;

            // Show all
            if (clickedMenuItem.Text == Journals.Properties.Resources.STR_JOURNAL_ENTITY_DETAILS_SHOW_ALL)
            {
                // Show All marks every filter as selected. The menu checks are brought back in
                // line later by UpdateFilterMenu.
                foreach (Filter iter in EntityReport.RowFilters)
                {
                    iter.IsSelected = true;
                }
            }
            else
            {
                Filter currentFilter = EntityReport.RowFilters.Find(p => p.Id == clickedMenuItem.Name);
                // An item with no matching report filter is unchecked again, and no request is
                // sent.
                if (currentFilter == null)
                {
                    clickedMenuItem.Checked = false;
                    clickedMenuItem.CheckState = CheckState.Unchecked;
                    return;
                }
                // CheckOnClick has already toggled the item, so its new check state becomes the
                // filter's selection.
                currentFilter.IsSelected = (clickedMenuItem.CheckState == CheckState.Checked);
            }

            // The POV for the new request comes from the Smart View grid cell under the current
            // Excel selection. Excel rows and columns are 1-based while get_Cell takes 0-based
            // indices, so A1 maps to (0, 0).
            SVGrid pGrid = (SVGrid)Journals.CExtension.m_oSVOffice.get_WorksheetGrid(null);
            Microsoft.Office.Interop.Excel.Application excelApp = (Microsoft.Office.Interop.Excel.Application)Journals.CExtension.m_oSVOffice.GetOfficeApplication();
            Microsoft.Office.Interop.Excel.Range cell = (Microsoft.Office.Interop.Excel.Range)excelApp.Selection;
            ISVGridCell pSVCell = pGrid.get_Cell(cell.Row - 1, cell.Column - 1);

            // If the provider has no connection yet, the connection of the selected cell's grid is
            // stored. The next check handles the case where there is still none.
            if (Journals.CExtension._providerJournals.GetSVConn2(string.Empty, true) == null)
            {
                Journals.CExtension._providerJournals.SetSVConn2((ISVConnection2)((ISVGrid)pSVCell.Grid).Connection);
            }

            if (Journals.CExtension._providerJournals.GetSVConn2(string.Empty, true) != null)
            {
                StringBuilder request = new StringBuilder();
                // The request carries the cell's POV together with every row filter and its
                // current selection.
                HFMJournalGUI.XMLParser.CreateEntityDetailsRequest(request, pSVCell.POV, this.EntityReport.RowFilters);

                string responseString = HFMJournalGUI.HFMJournalReqRes.sendHttpRequest(request);

                // If XMLParser rejects the response, the handler returns without redrawing
                // anything. The filter selection changed above stays changed in the model.
                if (!HFMJournalGUI.XMLParser.ResponseOK(responseString))
                {
                    return;
                }

                // Whitespace and comments in the response are skipped while loading it.
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreWhitespace = true;
                settings.IgnoreComments = true;
                XmlDocument doc = new XmlDocument();
                using (XmlReader reader = XmlReader.Create(new StringReader(responseString), settings))
                {
                    doc.Load(reader);
                }
                if (doc == null)
                {
                    Journals.Errorlog.LogMessage(Journals.Properties.Resources.STR_JOURNAL_ERR_APPLY_FILTER, true);
                    return;
                }

                // The grid and the row options are each updated only if their node is present in
                // the response. The menu and the table are redrawn from the model in either case.
                XmlNode grid = doc.SelectSingleNode("/res_EntityDetails/grid");
                if (grid != null)
                {
                    XMLParser.ExtractGrid(grid, EntityReport.Grid);
                }
                XmlNode rowOptions = doc.SelectSingleNode("/res_EntityDetails/rowOptions");
                if (rowOptions != null)
                {
                    XMLParser.ExtractRowOptions(rowOptions, this.EntityReport.RowFilters);
                }
                UpdateFilterMenu();
                PopulateGridView(EntityReport.Grid);
            }
            else
            {
                Journals.Errorlog.LogMessage(Journals.Properties.Resources.STR_JOURNAL_ERR_APPLY_FILTER, true);
                return;
            }
        }

        /// <summary>
        /// Method to handle the key down event to support the SHIFT keys
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EntityDetails_KeyDown(object sender, KeyEventArgs e)
        {
            // Only plain Alt combinations (no Shift or Ctrl) trigger toolbar accelerators. The
            // form's KeyPreview setting lets it see keys before the child controls do.
            if (e.Alt && !e.Shift && !e.Control)
            {
                Journals.Utils.ConnectionUtils.InvokeOperationOnAccelerator(new List<ToolStrip>() { tlbActionToolbar }, e.KeyCode);
            }
        }

    }
}
