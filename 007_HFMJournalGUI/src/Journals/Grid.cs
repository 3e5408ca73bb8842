/*
 * Turns a grid XML description into lists of row, column and POV dimensions and header items, and
 * reads where the active Excel sheet's used range begins. InitGrid loads the XML and sorts each
 * dims child by whether it carries a row, col or pov attribute. It then walks the pipe-delimited
 * vals and types strings to build GridItem headers for columns and row dimensions, noting where
 * the Credit and Debit columns sit. When no POV dims were parsed, POV data is read from the page
 * dimensions of the live worksheet grid. The lists and counters are only ever appended to, so each
 * instance should be initialized once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using Oracle.SmartView.Interop.SVRC;
using Journals.Properties;

namespace Journals
{
    /// <summary>
    /// Holds the parsed grid state. Lists and counters start empty or zero in the constructor and
    /// grow through InitGrid or SetPOVDimListFromGridIfNeeded.
    /// </summary>
    class Grid
    {
        internal List<GridItem> rows;
        internal List<GridItem> columns;
        internal List<GridItem> pov;
        internal List<Row> rowDims;
        internal List<Col> colDims;
        internal List<POV> povDims;
        /// <summary>
        /// One-based Excel row and column of the used range's first cell, set during InitGrid.
        /// </summary>
        internal int rowStart;
        internal int columnStart;
        // Number of rows and columns.
        internal int nRows;
        internal int nCols;
        internal int nPOVs;
        // Number of dimensions on rows, columns and pov.
        internal int nRowDims;
        internal int nColDims;
        internal int nPOVDims;
        internal int nDims;
        // Position of credit and debit columns.
        internal int posCredit;
        internal int posDebit;
        /// <summary>
        /// Raw XML from the last InitGrid call with non-empty input, returned by GridXml.
        /// </summary>
        internal string gridXML;

        // Constructor
        internal Grid() 
        {
            rows = new List<GridItem>();
            columns = new List<GridItem>();
            pov = new List<GridItem>();
            rowDims = new List<Row>();
            colDims = new List<Col>();
            povDims = new List<POV>();

            rowStart = 0;
            columnStart = 0;
            nRows = 0;
            nCols = 0;
            nPOVs = 0;
            nRowDims = 0;
            nColDims = 0;
            nPOVDims = 0;
            nDims = 0;
            posCredit = 0;
            posDebit = 0;

        }

        internal void Initialize(SVConnector sv) { }
        
        /// <summary>
        /// Returns null only for an empty string; a null argument throws at xml.Length, outside the
        /// try. Any parse, lookup or COM failure is logged and still returns this, with whatever
        /// state was filled before the failure.
        /// </summary>
        internal Grid InitGrid(string xml)
        {
            if (xml.Length > 0)
            {
                try
                {
                    gridXML = xml;
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xml);

                    // Expected layout is grid/dims plus grid/slices/slice/data/range holding vals
                    // and types; a missing node raises a NullReferenceException, which the catch
                    // below logs.
                    XmlNode rootGrid = doc.SelectSingleNode("grid");
                    XmlNode dimsGrid = rootGrid.SelectSingleNode("dims");
                    XmlNode sliceGrid = rootGrid.SelectSingleNode("slices").SelectSingleNode("slice");
                    XmlNode rangeGrid = sliceGrid.SelectSingleNode("data").SelectSingleNode("range");
                    XmlNode valsGrid = rangeGrid.SelectSingleNode("vals");
                    XmlNode typesGrid = rangeGrid.SelectSingleNode("types");

                    nDims = dimsGrid.ChildNodes.Count;

                    // The slice's rows and cols attributes give the grid size; nCols also marks
                    // where the row-dimension block starts in types.
                    nRows = Convert.ToInt32(sliceGrid.Attributes.GetNamedItem("rows").InnerText);
                    nCols = Convert.ToInt32(sliceGrid.Attributes.GetNamedItem("cols").InnerText);

                    GridItem ncRow = new GridItem();
                    Row nRow = new Row();
                    Col nCol = new Col();
                    POV nPOV = new POV();

                    // Excel is reached through the Smart View office connector. If the used range
                    // begins at C5, rowStart becomes 5 and columnStart becomes 3.
                    SVConnOffice svOffice = new SVConnOfficeClass();
                    Microsoft.Office.Interop.Excel.Application App = (Microsoft.Office.Interop.Excel.Application)((ISVConnOffice)svOffice).GetOfficeApplication();
                    Microsoft.Office.Interop.Excel.Worksheet ws = (Microsoft.Office.Interop.Excel.Worksheet)App.ActiveSheet;
                    ((ISVConnOffice)svOffice).GetOfficeApplication();
                    Microsoft.Office.Interop.Excel.Range startUr;

                    startUr = ws.UsedRange;
                    rowStart = ((Microsoft.Office.Interop.Excel.Range)startUr.Cells[1, 1]).Row;
                    columnStart = ((Microsoft.Office.Interop.Excel.Range)startUr.Cells[1, 1]).Column;
                    string[] dims;
                    string[] types;

                    foreach (XmlNode dim in dimsGrid.ChildNodes)
                    {
                        // Attributes are tested in the order row, col, pov and the first match
                        // wins; a dim with none of them counts only toward nDims.
                        if (dim.Attributes.GetNamedItem("row") != null)
                        {
                            nRowDims++;
                            nRow = new Row();
                            nRow.indexRow = Convert.ToInt32(dim.Attributes.GetNamedItem("row").InnerText);
                            nRow.name = dim.Attributes.GetNamedItem("name").InnerText;
                            nRow.id = Convert.ToInt32(dim.Attributes.GetNamedItem("id").InnerText);
                            rowDims.Add(nRow);
                        }
                        else if (dim.Attributes.GetNamedItem("col") != null)
                        {
                            nColDims++;
                            nCol = new Col();
                            // The column position is kept in Col.indexRow, and every column dim
                            // gets the fixed dim text "CreditDebit".
                            nCol.indexRow = Convert.ToInt32(dim.Attributes.GetNamedItem("col").InnerText);
                            nCol.name = dim.Attributes.GetNamedItem("name").InnerText;
                            nCol.id = Convert.ToInt32(dim.Attributes.GetNamedItem("id").InnerText);
                            nCol.dim = "CreditDebit";
                            colDims.Add(nCol);
                        }
                        else if (dim.Attributes.GetNamedItem("pov") != null)
                        {
                            nPOVDims++;
                            nPOV = new POV();
                            nPOV.name = dim.Attributes.GetNamedItem("name").InnerText;
                            nPOV.pov = dim.Attributes.GetNamedItem("pov").InnerText;
                            nPOV.display = dim.Attributes.GetNamedItem("display").InnerText;
                            nPOV.id = Convert.ToInt32(dim.Attributes.GetNamedItem("id").InnerText);
                            povDims.Add(nPOV);
                        }
                    }
                    // vals and types are split on the same delimiter and read as parallel arrays,
                    // and only entries typed "0" become header items. Too few entries makes
                    // ElementAt throw ArgumentOutOfRangeException, which is caught and logged.
                    dims = valsGrid.InnerText.Split('|');
                    types = typesGrid.InnerText.Split('|');

                    // Get all the rows.
                    for (int iRow = nCols; iRow < nCols + nRowDims; iRow++)
                    {
                        if (types.ElementAt(iRow) == "0")
                        {
                            ncRow = new GridItem();
                            ncRow.dimension = dims.ElementAt(iRow - nCols);
                            ncRow.rowID = 0;
                            ncRow.colID = iRow - nCols;
                            ncRow.ordinal = iRow - nCols + 1;
                            ncRow.memberName = ncRow.dimension;
                            rows.Add(ncRow);
                        }
                    }

                    // Get all the columns
                    for (int iCol = 0; iCol < nCols; iCol++)
                    {
                        if (types.ElementAt(iCol) == "0")
                        {
                            ncRow = new GridItem();
                            ncRow.dimension = dims.ElementAt(iCol);
                            ncRow.rowID = 0;
                            ncRow.colID = iCol;
                            ncRow.ordinal = iCol + 1;
                            ncRow.memberName = ncRow.dimension;

                            // Get position of Credit and Debit columns.
                            if (ncRow.dimension == Resources.STR_JOURNAL_DIM_CREDIT)
                            {
                                // If either resource name is absent, its position stays 0, the
                                // same value as the first column. If a name repeats, the last
                                // match wins.
                                posCredit = iCol;
                            }
                            else if (ncRow.dimension == Resources.STR_JOURNAL_DIM_DEBIT)
                            {
                                posDebit = iCol;
                            }

                            columns.Add(ncRow);
                        }
                    }
                }
                catch (Exception e)
                {
                    Errorlog.LogMessage(e.Message, true);
                }
            }
            else
                return null;
            return this;
        }

        /// <summary>
        /// Pairs each parsed POV's dimension name with its member. With no parsed POVs it defers to
        /// the active grid, so the result can be null.
        /// </summary>
        internal List<HFMJournalGUI.Dim> GetPOVDimList()
        {
            List<HFMJournalGUI.Dim> povDimList = new List<HFMJournalGUI.Dim>();
            foreach (POV cpov in povDims)
            {
                povDimList.Add(new HFMJournalGUI.Dim(cpov.name, cpov.pov));
            }
            if (povDimList.Count <= 0)
            {
                return getBkgroundPOVFromActiveGrid();
            }
            return povDimList;
        }

        /// <summary>
        /// Does nothing once povDims holds entries, so repeated calls do not add duplicates.
        /// Otherwise it copies the page dimensions' names, selected and displayed members, and ids
        /// from the current worksheet grid.
        /// </summary>
        internal void SetPOVDimListFromGridIfNeeded()
        {
            if (povDims.Count <= 0)
            {
                ISVGrid6 grid = (ISVGrid6)((ISVConnOffice)CExtension.m_oSVOffice).get_WorksheetGrid(null);
                var dims = grid.GetDimensions(GRID_DIMENSION_TYPE.SVDIMENSION_PAGE);
                foreach (ISVGridDimension dim in dims)
                {
                    POV nPov = new POV();
                    nPov.name = dim.Name;
                    nPov.pov = ((ISVGridPageDimension)dim).SelectedMemberName;
                    nPov.display = ((ISVGridPageDimension)dim).DisplaySelectedMemberName;
                    nPov.id = dim.ID;
                    povDims.Add(nPov);
                }
            }
        }

        /// <summary>
        /// Reads live page dimensions only when the journal item Id is -1, and returns null for any
        /// other Id.
        /// </summary>
        internal List<HFMJournalGUI.Dim> getBkgroundPOVFromActiveGrid()
        {
            if (RibbonHandler.JournalItemProperties.Id == -1)
            {
                ISVGrid6 grid = (ISVGrid6)((ISVConnOffice)CExtension.m_oSVOffice).get_WorksheetGrid(null);
                //Previously selected POV might not be retained.
                List<HFMJournalGUI.Dim> povDimList = new List<HFMJournalGUI.Dim>();
                // Pushes the selected page members onto the grid before reading them back, so each
                // Dim carries the member currently selected.
                grid.ApplySelectedMembersToGrid(GRID_DIMENSION_TYPE.SVDIMENSION_PAGE);
                var dims = grid.GetDimensions(GRID_DIMENSION_TYPE.SVDIMENSION_PAGE);
                foreach (ISVGridDimension dim in dims)
                {
                    povDimList.Add(new HFMJournalGUI.Dim(dim.Name, ((ISVGridPageDimension)dim).SelectedMemberName));
                }
                return povDimList;
            }
            return null;
        }

        /**
         * Return the grid XML, so the current grid can be restored.
         */
        public string GridXml
        {
            get
            {
                return this.gridXML;
            }
        }

    }

    /// <summary>
    /// The parameterless constructor marks indexCol, indexRow and id as -1 for unset. The
    /// four-argument constructor leaves them at 0 and fills only dim, name, desc and gen. InitGrid
    /// uses the first and sets indexRow and id.
    /// </summary>
    class Row // This class is used for Row Dims.
    {
        internal int indexCol;
        internal int indexRow;
        internal int id;
        internal int gen;
        internal string dim;
        internal string name;
        internal string desc;
        internal Row()
        {
            indexCol = indexRow = -1;
            id = -1;
        }

        internal Row(string sDim, string sName, string sDesc, int iGen)
        {
            this.dim = sDim;
            this.name = sName;
            this.desc = sDesc;
            this.gen = iGen;
        }
    }

    class Col // This class is used for Column Dims.
    {
        internal int indexRow;
        internal int id;
        internal string dim;
        internal string name;
    }

    /// <summary>
    /// name is the dimension; pov and display hold the selected member and its display text, read
    /// from XML attributes or from a grid page dimension.
    /// </summary>
    class POV
    {
        internal int id;
        internal string name;
        internal string pov;
        internal string display;
    }

    /// <summary>
    /// A header cell built by InitGrid. There, memberName always copies dimension and rowID is
    /// always 0.
    /// </summary>
    class GridItem
    {
        internal int colID;
        internal int rowID;
        internal int ordinal;
        internal string dimension;
        internal string memberName;
    }
}
