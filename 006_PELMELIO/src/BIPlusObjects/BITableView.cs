/*
 * Turns a BI table view into table objects in Excel, PowerPoint or Word, one object per section,
 * and keeps them in step with the server on refresh, prompt changes and replacement. The Insert
 * overloads get section data as an array of XML strings from GenerateXML, which walks a cube data
 * model once per section, then place each string as a table and call Persist, so each placed
 * object's custom data carries the serialized query connection with its own section index and the
 * IDs of all sibling sections. In Excel, InsertTablesInExcel stacks sections downward with
 * SECTION_SPACES blank rows between them and records the covered cells in the connection's
 * viewLocation, which the pivot paths later use to find the source and pivot sheets. Refresh reads
 * each object's stored section index back to decide which section to reload, and appends or
 * deletes objects when the section count changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using PELMELIO.Common;
using PELMELIO.Utils;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.svs.common;
using oracle.bi.ui.cs.svs.datamodel;
using oracle.bi.ui.cs.svs.editor.report;
using oracle.bi.ui.cs.svs.editor.view;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.metadata.table;
using oracle.bi.ui.cs.svs.model;
using Oracle.SmartView.Interop.SVRC;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;
using TableViewDescriptor = oracle.bi.ui.cs.svs.metadata.TableViewDescriptor;
using ViewType = PELMELIO.Common.ViewType;

namespace PELMELIO.BIPlusObjects
{
    /// <summary>
    /// Holds the Office-side table objects for one view in mTables and uses the connection state
    /// inherited from BIViewBase (PELMELIOQueryConnection, PELMELIOSvsMgr). Most methods read
    /// PELMELIOQueryConnection without a null check, so a constructor or caller must have set it;
    /// only the Insert overloads that take a ViewLocation or a data model test it for null first.
    /// </summary>
    internal class BITableView : BIViewBase
    {
        /// <summary>
        /// Blank rows left between consecutive section tables in Excel. Each next section starts at
        /// RowStart + NumRows + SECTION_SPACES, so a 10-row section starting at zero-based row 4 is
        /// followed by the next one at row 16, leaving rows 14 and 15 empty. Refresh and
        /// RefreshDataWithNewPrompts keep the same gap below the lowest existing section when they
        /// append sections.
        /// </summary>
        private const int SECTION_SPACES = 2;

        /// <summary>
        /// Table objects already placed for this view, one per section, cast to ISVTable, ISVObject
        /// or ISVObject2 by Refresh, Secure and RefreshDataWithNewPrompts. Only the first three
        /// constructors and the ad hoc replace branch of Insert(BIAdHocViewDefn, bool) assign it,
        /// so the other constructors leave it null until such a path runs.
        /// </summary>
        private ArrayList mTables = null;

        /// <summary>
        /// Used for a view picked by report path and view name: these, the view type and the render
        /// format go to the base constructor, and the table list starts empty for the Insert calls
        /// and Persist to fill.
        /// </summary>
        public BITableView(PELMELIOServiceManager pelmelioSvsMgr, string reportpath,
                           string viewname, ViewType viewType,
                           RenderFormat format)
            : base(pelmelioSvsMgr, reportpath, viewname, viewType, format)
        {
            mTables = new ArrayList();
        }

        /// <summary>
        /// Wraps tables that already exist in the document so that refresh and secure operations
        /// can run over them. The caller's ArrayList itself is stored, not a copy.
        /// </summary>
        public BITableView(PELMELIOServiceManager pelmelioSvsMgr, QueryConnection qc, ArrayList tables)
        {
            PELMELIOSvsMgr = pelmelioSvsMgr;
            mTables = tables;
            PELMELIOQueryConnection = qc;
        }

        /// <summary>
        /// Builds the view from one ready section XML string. Outside Excel that string is inserted
        /// at once as a single table at the default position (null target) and kept in mTables; in
        /// Excel nothing is inserted and the list stays empty.
        /// </summary>
        public BITableView(PELMELIOServiceManager pelmelioSvsMgr, QueryConnection qc, string dataxml)
        {
            PELMELIOQueryConnection = qc;
            PELMELIOSvsMgr = pelmelioSvsMgr;
            mTables = new ArrayList();
            if (PELMELIOExtension.OfficeInfo.OfficeApplicationType != OfficeApplications.Excel)
            {
                ISVConnOffice2 replace =
                    (new SVConnOfficeClass()) as ISVConnOffice2;
                ISVTable insertedTable = replace.InsertTable(null, "Oracle.SmartView.OBIEE.TelraLin", dataxml);
                mTables.Add(insertedTable);
            }
        }

        /// <summary>
        /// Carries only the service manager and leaves the query connection and the table list
        /// unset.
        /// </summary>
        public BITableView(PELMELIOServiceManager pelmelioSvsMgr) 
        {
            PELMELIOSvsMgr = pelmelioSvsMgr;
        }


        // For SaveSection

        public BITableView(PELMELIOServiceManager pelmelioSvsMgr,
                           BIAdHocViewDefn adhocDefn)
            : base(pelmelioSvsMgr, adhocDefn)
        {
            // The service manager is assigned here as well as being passed to the base constructor
            // that takes the ad hoc definition.
            PELMELIOSvsMgr = pelmelioSvsMgr;
        }

        public BITableView(PELMELIOServiceManager pelmelioSvsMgr, QueryConnection qc)
            : base(pelmelioSvsMgr, qc)
        {
            // Runs ProcessClipboardXML, the same step the CopyFromAnswers data paths take before
            // generating section XML; mTables is not assigned by this constructor.
            ProcessClipboardXML(pelmelioSvsMgr);
        }

        /// <summary>
        /// Inserts the view described by a serialized query connection into the active document.
        /// Excel hands the work to OpenForm on the active sheet with the connection's view name and
        /// report path and hides the POV toolbar of the returned grid; PowerPoint and Word generate
        /// one XML string per section through getDataUsingQueryConnection(string) and insert each
        /// as a table at the default position, then Persist them in section order. A null result
        /// from data generation, which follows an error message already shown, ends the call
        /// without inserting anything.
        /// </summary>
        public void Insert(String savedQueryConnection)
        {
            // The connection for the query connection's context is needed only by the Excel
            // branch, where it is passed to OpenForm.
            ISVConnection2 oSvConn = PELMELIOExtension.Provider.GetSVConn2(PELMELIOQueryConnection.ConnectionContext);
            var oSVConnOffice2 = new SVConnOfficeClass() as ISVConnOffice2;

            // get the Office app for inserting the new spreadsheet table
            oSVConnOffice2.GetOfficeApplication();
            object slide = null;
            var officeApp = PELMELIOExtension.OfficeInfo.OfficeApplicationType;

            switch (officeApp)
            {
                case OfficeApplications.Excel:
                    var oXLmain = (Excel.Application) oSVConnOffice2.GetOfficeApplication();
                    slide = (Excel.Worksheet) oXLmain.ActiveSheet;

                    ISVGrid2 spreadsheetTable = oSVConnOffice2.OpenForm(slide, (SVConnection) oSvConn, this.PELMELIOQueryConnection.ViewName, this.PELMELIOQueryConnection.ReportPath, null, "", "", null) as ISVGrid2;
                    // The toolbar is hidden only when OpenForm's result supports ISVGrid2;
                    // otherwise it is left as it is.
                    if (spreadsheetTable != null) 
                        spreadsheetTable.ShowPOVToolbar(false);
                    break;

                case OfficeApplications.Powerpoint:
                {
                    var oPptMain = (PowerPoint.Application) oSVConnOffice2.GetOfficeApplication();

                    slide = Utility.GetActivePPTSlide(oSVConnOffice2);

                    ArrayList insTables = new ArrayList();
                    string[] stringTable;

                    // Outside Excel a non-empty string is loaded as the connection definition, as
                    // getDataUsingQueryConnection(string) describes.
                    stringTable = getDataUsingQueryConnection(savedQueryConnection);

                    if (stringTable == null) return;

                    for (int k = 0; k < stringTable.Length; k++)
                    {
                        ISVTable sVTable = oSVConnOffice2.InsertTable(null,
                                                                      "Oracle.SmartView.OBIEE.TelraLin",
                                                                      stringTable[k]);
                        insTables.Add(sVTable);
                    }
                    // Persist numbers the tables 0, 1, 2 and so on in insert order, which matches
                    // the order of stringTable.
                    Persist(insTables);
                    return;
                }
                case OfficeApplications.Word:
                {
                    var oWordMain =
                        (Word.Application) oSVConnOffice2.GetOfficeApplication();

                    slide = oWordMain.ActiveDocument;
                    ArrayList insTables = new ArrayList();
                    string[] stringTable;

                    stringTable = getDataUsingQueryConnection(savedQueryConnection);

                    if (stringTable == null) return;

                    for (int k = 0; k < stringTable.Length; k++)
                    {
                        ISVTable sVTable = oSVConnOffice2.InsertTable(null,
                                                                      "Oracle.SmartView.OBIEE.TelraLin",
                                                                      stringTable[k]);
                        insTables.Add(sVTable);
                    }
                    Persist(insTables);
                    break;
                }
            }
        }

        /// <summary>
        /// Inserts a view whose data model and prompt values were already obtained, at
        /// viewLocation, and returns the location to use for whatever is placed next. Excel writes
        /// all sections from the given cell downward and converts the recorded cell range back to
        /// pixels; PowerPoint and Word stack one table per section vertically from viewLocation, or
        /// put each at (1, 1) when no location is given. Without a query connection the location
        /// comes back unchanged.
        /// </summary>
        public ViewLocation Insert(DataModel viewDataModel, List<SVPrompt> svPrompts, ViewLocation viewLocation)
        {
            if (PELMELIOQueryConnection == null) 
                return viewLocation;

            ISVConnection2 oSvConn =
                PELMELIOExtension.Provider.GetSVConn2(PELMELIOQueryConnection.ConnectionContext);
            var oSVConnOffice2 = new SVConnOfficeClass() as ISVConnOffice2;

            // get the Office app for inserting the new spreadsheet table
            oSVConnOffice2.GetOfficeApplication();
            object slide = null;
            OfficeApplications officeApp = PELMELIOExtension.OfficeInfo.OfficeApplicationType;

            switch (officeApp)
            {
                case OfficeApplications.Excel:
                    var oXLmain =
                        (Excel.Application) oSVConnOffice2.GetOfficeApplication();

                    slide = (Excel.Worksheet)oXLmain.ActiveSheet;
                    ArrayList tables = new ArrayList();
                    string[] data = getDataUsingQueryConnection(PELMELIOQueryConnection, viewDataModel, svPrompts);
                    if (data == null)
                    {
                        //App no longer running - return.
                        return viewLocation;
                    }
                    // InsertTablesInExcel starts from the active cell, so the cell must be moved
                    // to viewLocation before it runs.
                    Utility.setExcelActiveCell(viewLocation);
                    tables = InsertTablesInExcel(data, false);

                    //reset viewLoction to reflect the moved cell pointer.
                    if (viewLocation != null)
                    {
                        // PELMELIOQueryConnection.viewLocation has just been written by
                        // InsertTablesInExcel with the covered cell range, so the pixel location
                        // returned reflects where the data actually landed.
                        viewLocation = Utility.GetCellPixelLocation(PELMELIOQueryConnection.viewLocation,
                                                                    viewLocation.RowIndex,
                                                                    viewLocation.ColumnIndex);
                    }
                    // InsertTablesInExcel has already called Persist on these tables; this call
                    // serializes the connection into them again as it stands after the insert.
                    Persist(tables);
                    break;

                case OfficeApplications.Powerpoint:
                {
                    var oPptMain = (PowerPoint.Application) oSVConnOffice2.GetOfficeApplication();
                    Utility.GetActivePPTSlide(oSVConnOffice2);

                    ArrayList insTables = new ArrayList();
                    string[] stringTable;
                    stringTable = getDataUsingQueryConnection(PELMELIOQueryConnection, viewDataModel, svPrompts);
                    if (stringTable == null)
                    {
                        //App no longer running - return.
                        return viewLocation;
                    }
                    // Worked example with viewLocation Top 100: section 0 is placed at top 100 and
                    // its height, say 40, is stored; section 1 then goes to 140, and if that table
                    // is 60 high, section 2 goes to 200. Left stays at viewLocation.Left for every
                    // section.
                    for (int k = 0; k < stringTable.Length; k++)
                    {
                        ISVTable sVTable = oSVConnOffice2.InsertTable(null,
                                                                      "Oracle.SmartView.OBIEE.TelraLin", stringTable[k]);
                        var oTab = (ISVObject2) sVTable;
                        // For every section after the first, the stored top moves down by the
                        // height of the previous table before this table is positioned.
                        if (k > 0 && viewLocation != null)
                        {
                            viewLocation.Top = viewLocation.Top + viewLocation.Height;
                        }
                        if (viewLocation != null)
                        {
                            oTab.left = (int)viewLocation.Left;
                            oTab.top = (int)viewLocation.Top;
                        }
                        else
                        {
                            oTab.left = 1;
                            oTab.top = 1;
                        }

                        insTables.Add(sVTable);

                        if (viewLocation != null)
                        {
                            // The table's own height and width are stored after placement, so the
                            // next section and the caller see its real size.
                            viewLocation.Height = oTab.Height;
                            viewLocation.Width = oTab.Width;
                        }
                    }

                    Persist(insTables);
                    break;
                }
                case OfficeApplications.Word:
                {
                    var oDocMain =
                        ((Word.Application) oSVConnOffice2.GetOfficeApplication()).ActiveDocument;

                    ArrayList insTables = new ArrayList();
                    string[] stringTable;
                    stringTable = getDataUsingQueryConnection(PELMELIOQueryConnection, viewDataModel, svPrompts);
                    if (stringTable == null)
                    {
                        //App no longer running - return.
                        return viewLocation;
                    }
                    // Same vertical stacking as the PowerPoint branch, except that each table is
                    // added to the list before it is moved; the order in insTables, and so the
                    // section indices Persist assigns, is still the insert order.
                    for (int k = 0; k < stringTable.Length; k++)
                    {
                        ISVTable sVTable = oSVConnOffice2.InsertTable(null,
                                                                      "Oracle.SmartView.OBIEE.TelraLin", stringTable[k]);
                        var oTab = (ISVObject2) sVTable;
                        if (k > 0 && viewLocation != null)
                        {
                            viewLocation.Top = viewLocation.Top + viewLocation.Height;
                        }
                        insTables.Add(sVTable);

                        if (viewLocation != null)
                        {
                            oTab.left = (int)viewLocation.Left;
                            oTab.top = (int)viewLocation.Top;
                        }
                        else
                        {
                            oTab.left = 1;
                            oTab.top = 1;
                        }

                        if (viewLocation != null)
                        {
                            viewLocation.Height = oTab.Height;
                            viewLocation.Width = oTab.Width;
                        }
                    }

                    Persist(insTables);
                    break;
                }
            }
            return viewLocation;
        }

        /// <summary>
        /// Inserts with data generated from the query connection; shorthand for
        /// Insert(viewLocationIn, null).
        /// </summary>
        public override ViewLocation Insert(ViewLocation viewLocationIn)
        {
            return Insert(viewLocationIn, null);
        }

        /// <summary>
        /// Inserts the view at viewLocationIn, either generating the section XML from the query
        /// connection or using data the caller already produced, as DoReplaceView does with the XML
        /// it has just generated. Excel writes the sections at the cell and returns the location of
        /// the written range; PowerPoint and Word go through InsertTablesInPPTOrWord, which updates
        /// viewLocationIn through its ref parameter.
        /// </summary>
        public ViewLocation Insert(ViewLocation viewLocationIn, string[] data = null)
        {
            string[] stringTable = null;

            if (PELMELIOQueryConnection == null) return viewLocationIn;

            var oSVConnOffice2 = new SVConnOfficeClass() as ISVConnOffice2;

            // get the Office app for inserting the new spreadsheet table
            oSVConnOffice2.GetOfficeApplication();
            object slide = null;
            var officeApp = PELMELIOExtension.OfficeInfo.OfficeApplicationType;

            switch (officeApp)
            {
                case OfficeApplications.Excel:
                    var oXLmain = (Excel.Application) oSVConnOffice2.GetOfficeApplication();
                    slide = (Excel.Worksheet)oXLmain.ActiveSheet;
                    var tables = new ArrayList();
                    if (data == null) 
                        stringTable = getDataUsingQueryConnection(PELMELIOQueryConnection);
                    else
                        stringTable = data;
                    if (stringTable == null)
                    {
                        return viewLocationIn;
                    }
                    // A Top of -1 marks a location whose cell the caller has already selected, as
                    // DoReplaceView does, so the active cell is left where it is; any other
                    // location moves the active cell first.
                    if (viewLocationIn != null && viewLocationIn.Top != -1)
                    {
                        Utility.setExcelActiveCell(viewLocationIn);
                    }
                    tables = InsertTablesInExcel(stringTable, false);

                    //reset viewLoction to reflect the moved cell pointer.
                    if (viewLocationIn != null)
                    {
                        viewLocationIn = Utility.GetCellPixelLocation(PELMELIOQueryConnection.viewLocation,
                                                                      viewLocationIn.RowIndex,
                                                                      viewLocationIn.ColumnIndex);
                    }
                    Persist(tables);
                    break;

                case OfficeApplications.Powerpoint:
                    var oPptMain = (PowerPoint.Application) oSVConnOffice2.GetOfficeApplication();
                    Utility.GetActivePPTSlide(oSVConnOffice2);
                    // viewLocationIn is passed by ref and comes back holding the last placed
                    // section, so the return value of InsertTablesInPPTOrWord is not needed here.
                    InsertTablesInPPTOrWord(ref viewLocationIn, oSVConnOffice2, data);

                    break;
                case OfficeApplications.Word:
                    var oDocMain = ((Word.Application) oSVConnOffice2.GetOfficeApplication()).ActiveDocument;
                    InsertTablesInPPTOrWord(ref viewLocationIn, oSVConnOffice2, data);
                    break;
            }
            return viewLocationIn;
        }

        /// <summary>
        /// Inserts one table per section into the current slide or document and stacks them
        /// downward. Each table is moved to viewLocationIn and sized to a ViewLayoutTable's default
        /// column width and row height; afterwards viewLocationIn is replaced by a local
        /// ViewLocation holding that table's top and height, with Left and ColumnIndex reset to the
        /// caller's values, so the next section starts at top plus height. Example: caller Left 20,
        /// Top 100 and table height h put section 0 at (20, 100) and section 1 at (20, 100 + h).
        /// </summary>
        private ViewLocation InsertTablesInPPTOrWord(ref ViewLocation viewLocationIn,
                                                      ISVConnOffice2 oSVConnOffice2, string[] data)
        {
            var tables = new ArrayList();
            string[] stringTable = null;
            if (data == null)
                stringTable = getDataUsingQueryConnection(PELMELIOQueryConnection);
            else
                stringTable = data;
            if (stringTable == null)
            {
                //App no longer running - return.
                return viewLocationIn;
            }
            var viewLocation = new ViewLocation();
            var prevTables = new ArrayList();
            int prevRowIndex = 0;
            var lt = new ViewLayoutTable();
            int sectionIndex = 0; // each section i.e stringTable[] entry position
            for (int k = 0; k < stringTable.Length; k++)
            {
                int top = sectionIndex*lt.RowHeight;
                if (sectionIndex > 0 && viewLocationIn != null) //Except for first section - set top to last + Height
                {
                    // From the second section on, viewLocationIn and viewLocation are the same
                    // object, so this sets the top to the previous table's top plus its height.
                    viewLocationIn.Top = viewLocation.Top + viewLocation.Height;
                }
                sectionIndex++;

                var rangeInn = new ViewLocation { Left = 0, Width = lt.ColumnWidth, Height = lt.RowHeight, Top = top };

                int colPos = 0;
                float leftPos = 0;
                if (viewLocationIn != null)
                {
                    colPos = viewLocationIn.ColumnIndex;
                    leftPos = viewLocationIn.Left;
                }
                ISVTable sVTable = null;
                // If InsertTable throws, the method returns at once; sections inserted before that
                // do not reach the Persist call at the end.
                try
                {
                    const string insProgid = "Oracle.SmartView.OBIEE.TelraLin";

                    sVTable = oSVConnOffice2.InsertTable(null,
                                                         insProgid, stringTable[k]);
                }
                catch
                {
                    //App no longer running - return.
                    return viewLocationIn;
                }
                // With no caller location the first table keeps the position InsertTable gave it.
                // After the first pass viewLocationIn points at the local object, so later
                // sections are positioned and sized from its values even when the caller passed
                // null.
                if (viewLocationIn != null)
                {
                    try
                    {
                        rangeInn.Left = viewLocationIn.Left;
                        rangeInn.Top = viewLocationIn.Top;

                        ((ISVObject2) sVTable).left = (int) rangeInn.Left;
                        ((ISVObject2) sVTable).top = (int) rangeInn.Top;
                        ((ISVObject2) sVTable).Height = (int) rangeInn.Height;
                        ((ISVObject2) sVTable).Width = (int) rangeInn.Width;
                    }
                    catch
                    {
                        //App no longer running - return.
                        return viewLocationIn;
                    }
                }
                tables.Add(sVTable);
                if (viewLocationIn != null)
                {
                    viewLocation.Left = ((ISVObject2) sVTable).left + ((ISVObject2) sVTable).Width;
                    viewLocation.Width = ((ISVObject2) sVTable).Width;
                    viewLocation.Height = ((ISVObject2) sVTable).Height;
                    viewLocation.Top = ((ISVObject2) sVTable).top;
                    viewLocation.RowIndex = viewLocationIn.RowIndex;
                    viewLocation.ColumnIndex = viewLocationIn.ColumnIndex;
                }
                // From here viewLocationIn and viewLocation are one object. Left was set above to
                // the table's right edge, but it and ColumnIndex are put back to the caller's
                // values so every section shares one left edge; only Top and Height carry forward.
                viewLocationIn = viewLocation;
                viewLocation.ColumnIndex = colPos; //Restore to Embedded columns used.
                viewLocation.Left = leftPos;
               
                prevRowIndex++;
            }
            // Sections are persisted in insert order, so section k's custom data carries
            // CurrentSectionIndex k.
            Persist(tables);
            return viewLocationIn;
        }


        /// <summary>
        /// Writes each section's XML as a spreadsheet table on the active sheet, starting at the
        /// active cell and stacking sections downward with SECTION_SPACES empty rows between them,
        /// then records the covered range in PELMELIOQueryConnection.viewLocation and calls
        /// Persist. isRefresh only controls whether an ExcelPivot connection first gets a new
        /// sheet: a first insert puts the flat data on a fresh sheet, which the pivot code later
        /// hides and uses as the pivot source. Returns the inserted tables in section order.
        /// </summary>
        public ArrayList InsertTablesInExcel(string[] data, bool isRefresh = false)
        {
            var oSvConnOffice = new SVConnOfficeClass() as ISVConnOffice2;

            var oEssbase = (Excel.Application) oSvConnOffice.GetOfficeApplication();
            var sheet = (Excel.Worksheet) oEssbase.ActiveSheet;
            if (PELMELIOQueryConnection.RenderFormat == RenderFormat.ExcelPivot && !isRefresh)
            {
                Utility.CreateNewSheetOrSlide(oSvConnOffice, oEssbase, null);
                sheet = (Excel.Worksheet) oEssbase.ActiveSheet;
            }


            // get current active cell, note this location is relative to the origin at 1,1,1 as
            // opposed to SVRC SDK functions which set the origin as 0,0,0
            Excel.Range range = oEssbase.ActiveCell;

            // The recorded start row and column are Excel's 1-based values, while currRngSpec
            // below uses the 0-based origin, so the two differ by one.
            var curViewLocation = new BIViewLocation();

            curViewLocation.sourceSheetName = sheet.Name;
            curViewLocation.rangeStartRow = range.Row;
            curViewLocation.rangeStartCol = range.Column;


            var currRngSpec = new EssCellRange();
            currRngSpec.RowStart = range.Row - 1; // its 1,1,1
            currRngSpec.ColStart = range.Column - 1;

            int endRow = 0, numCols = 0;

            var tables = new ArrayList();

            // Worked example with the active cell at C5 (row 5, column 3, so RowStart 4 and
            // ColStart 2): a section of 10 rows and 4 columns is written at zero-based rows 4 to
            // 13 and RowStart becomes 4 + 10 + 2 = 16; a following section of 3 rows and 6 columns
            // moves it to 21. The range recorded afterwards is rows 5 to 21 and columns 3 to 3 + 6
            // = 9.
            for (int k = 0; k < data.Length; k++)
            {
                //How many slices are present?
                XmlDocument doc = new XmlDocument();
                // A section string without a slice element is skipped entirely: no table is
                // inserted and RowStart does not move.
                doc.InnerXml = data[k];
                XmlNodeList slices = doc.GetElementsByTagName("slice");
                //BUILD FROM DOCUMENTS WITHREPEATING SECTIONS, NOT RETAINING ORDER OF SECTIONS
                if (slices.Count > 0)
                {
                    // Only the first slice's rows and cols attributes size the range; if either
                    // attribute is missing, reading its Value throws here, outside any catch in
                    // this method.
                    currRngSpec.NumCols = Convert.ToInt32(slices[0].Attributes["cols"].Value);
                    currRngSpec.NumRows = Convert.ToInt32(slices[0].Attributes["rows"].Value);
                    //Get max no. of cols as all slices is not unifrom
                    numCols = (numCols > currRngSpec.NumCols) ? numCols : currRngSpec.NumCols;
                    // insert spreadsheet with custom data held in data variable.
                    var oSvConnOffice3 = oSvConnOffice as ISVConnOffice3;
                    // Spreadsheet tables need ISVConnOffice3; if the object does not support it
                    // nothing is inserted, but RowStart below still advances as if the section had
                    // been written.
                    if (oSvConnOffice3 != null)
                    {
                        try
                        {
                            ISVTable oSVTable;
                            const string insProgid = "Oracle.SmartView.OBIEE.TelraLin";

                            oSVTable = oSvConnOffice3.InsertSpreadsheetTable(null, currRngSpec, insProgid, data[k]);
                            var sh1 = (ISVObject)oSVTable;
                            tables.Add(oSVTable);
                        }
                        catch (Exception ec)
                        {
                        }
                    }

                    // RowStart advances even when InsertSpreadsheetTable threw and was caught
                    // above; endRow ends as the first row after the last section's gap.
                    currRngSpec.RowStart = currRngSpec.RowStart + currRngSpec.NumRows + BITableView.SECTION_SPACES;
                    endRow = currRngSpec.RowStart;
                }
            }

            // rangeEndRow is the zero-based RowStart after the last section and its gap, while
            // rangeStartRow is 1-based. rangeEndCol is the 1-based start column plus the widest
            // section's column count, one past the last written column, which is why
            // GetNewSourceRangeForExcelPivot and SecureForExcelPivot subtract one.
            curViewLocation.rangeEndRow = endRow;
            curViewLocation.rangeEndCol = curViewLocation.rangeStartCol + numCols;
            // Storing the range on the connection before Persist makes it part of the custom data
            // Persist writes into each table.
            PELMELIOQueryConnection.viewLocation = curViewLocation;

            Persist(tables);

            if (tables == null)
                LogFile.WriteToLog("Inserting ExcelTable ," + this.PELMELIOQueryConnection.ReportPath + " ," + this.PELMELIOQueryConnection.ViewName + ", failed");
            else
                LogFile.WriteToLog("Inserting ExcelTable ," + this.PELMELIOQueryConnection.ReportPath + " ," + this.PELMELIOQueryConnection.ViewName + ", succeeded");

            return tables;
        }

        /// <summary>
        /// Returns the data model for the flattened form of the view. The flattened criteria XML is
        /// built through PopulateViewDefn on first use and cached in
        /// PELMELIOQueryConnection.FlattenXML, so PopulateViewDefn, which can show a prompt notice,
        /// runs again only after FlattenXML is cleared, as DoReplaceView does. The model is
        /// requested for the view identifier tableView!1, the same one GenerateXML uses for
        /// flattened formats.
        /// </summary>
        private DataModel GetFlattenDataModel(CubeWalkerHelperOption option)
        {
            var crpValue = PELMELIOQueryConnection.FlattenXML;

            if (string.IsNullOrEmpty(crpValue))
            {
                var xlPvtInfo = new ExcelPivotInfo();
                xlPvtInfo = PopulateViewDefn(PELMELIOQueryConnection.ViewName, PELMELIOQueryConnection.ReportPath, option);
                crpValue = xlPvtInfo.DefnXML;
                PELMELIOQueryConnection.FlattenXML = crpValue;
            }

            return PELMELIOSvsMgr.GetViewModelWithXML(crpValue, "tableView!1");
        }

        /// <summary>
        /// Generates the flattened section XML for InsertAsList. An exception from GenerateXML is
        /// caught and a null data model also gives null, which the caller treats as nothing to
        /// insert.
        /// </summary>
        private string[] GetFlattenDataXML(CubeWalkerHelperOption option)
        {
            string[] stringTable = null;
            
            var dataModel = GetFlattenDataModel(option);
             
            var viewIdentity = new MetadataSvsOpts();

            if (dataModel != null)
            {
                try
                {
                    stringTable = GenerateXML(dataModel, option);
                }
                catch (Exception Ec)
                {
                }
            }
            return stringTable;
        }

        /// <summary>
        /// Writes the view as a plain Excel list (ExcelTable format, row headers on, first insert)
        /// starting at the active cell. Data passed in is used as given; otherwise it is generated
        /// from the flattened definition. The table objects returned by InsertTablesInExcel, which
        /// has already persisted them, are released here, so this method keeps no reference to
        /// them.
        /// </summary>
        public void InsertAsList(string savedQueryConnection, string[] data = null)
        {
            var tables = new ArrayList();
            string[] stringTable = null;

            var option = new CubeWalkerHelperOption();
            option.AddRowHeader = true;
            option.IsPPt = false;
            option.RenderFormat = RenderFormat.ExcelTable;
            option.IsRefresh = false;
            option.RepeatCellVals = false;
            if (data == null) 
                stringTable = GetFlattenDataXML(option);
            else
                stringTable = data;
            if (stringTable == null)
            {
                //App no longer running - return.
                return;
            }

            var sVTables = InsertTablesInExcel(stringTable, false);
            foreach (ISVTable sVTable in sVTables)
            {
                Utility.SafeComRelease(sVTable);
            }
        }

        /// <summary>
        /// Returns the report XML for viewName with the columns the table editor marks as excluded
        /// removed, using a stateful report editor session that is initialized on the report and
        /// deinitialized before returning. When the report has a prompt collection and this is not
        /// a refresh, the Excel table resource message is shown first.
        /// </summary>
        private string GetReportCriteriaXMLWithoutExcludedCols(String reportPath, String viewName, CubeWalkerHelperOption option)
        {

            var crpValue = "";

            MetadataSvsOpts opts = null;

            IMetadataObjDefn metaObj = PELMELIOSvsMgr.MetadataSvs.getMetadataObjDefn(reportPath, opts);

            var report = (IReport)metaObj;

            if (metaObj != null)
            {
                string strMessage = Properties.Resources.STR_PELMELIO_ERROR_NOPROMPT_EXCELTABLE;
                var reportDefn = (ReportDefn)metaObj;
                if (reportDefn != null && reportDefn.PromptCollection != null && !option.IsRefresh)
                {
                    Utility.ShowMessage(strMessage, Properties.Resources.STR_PELMELIO_ERROR_CAPTION,
                                        MessageBoxButtons.OK);
                }
            }


            var re = PELMELIOSvsMgr.ReportEditorSvs;
            var reo = new ReportEditorSvsOpts();
            reo.Stateful = true;

            re.initialize(report, viewName, reo);

            re.getCriteriaColumnIds();

            var tpe = re.getTableEditorSvs();

            List<IColumn> excludedCols = tpe.getExcludedColumns();
            var excludedColIds = new List<String>();
            if (excludedCols != null)
                foreach (IColumn ic in excludedCols)
                {
                    excludedColIds.Add(((ColumnDefn)ic).Id);
                }

            // removeColumns is skipped when nothing is excluded, and the XML is then the report's
            // criteria as loaded.
            if (excludedColIds.Count > 0)
            {
                //Process excluded columns .

                re.removeColumns(excludedColIds, reo);
            }

            //Do not do filtering
            crpValue = re.getReportXML(true);

            re.deinitialize();

            return crpValue;
        }
        /// <summary>
        /// Builds an Excel pivot table for the view. PopulateViewDefn supplies the flattened
        /// definition and the edge of each column; the flat data is written through
        /// InsertTablesInExcel, that sheet is hidden, a pivot cache is made over its used range,
        /// and a pivot named after the connection ID is placed at A1 of pivotSheetName or of a new
        /// sheet. Each pivot field then gets the orientation of its view edge. Errors are shown in
        /// a message box and stop the build where they occur.
        /// </summary>
        public void InsertAsExcelPivot(string savedQueryConnection, string sourceSheetName, string pivotSheetName)
        {
            try
            {
                var oXlsConnOffice = new SVConnOfficeClass() as ISVConnOffice2;
                oXlsConnOffice.GetOfficeApplication();
               
                string[] data = null;

                var officeInfo = new cOfficeInformation();
               
                const Excel.XlSheetVisibility xlsheetVisible = Excel.XlSheetVisibility.xlSheetVisible;

                var option = new CubeWalkerHelperOption();
                option.AddRowHeader = true;
                option.IsPPt = false;
                option.RenderFormat = RenderFormat.ExcelPivot;
                option.IsRefresh = false;
                var xlPvtInfo = new ExcelPivotInfo();
                xlPvtInfo = PopulateViewDefn(PELMELIOQueryConnection.ViewName, PELMELIOQueryConnection.ReportPath, option);

                DataModel dataModel = PELMELIOSvsMgr.GetViewModelWithXML(xlPvtInfo.DefnXML, "tableView!1");
                // DefnXML keeps the flattened definition, which GenerateXML then reads for Catalog
                // connections instead of calling PopulateViewDefn again.
                PELMELIOQueryConnection.DefnXML = xlPvtInfo.DefnXML;


                bool bRefreshCriteria = false;
                var viewIden = new MetadataSvsOpts();

                // Data is generated only when the report's metadata can be fetched; otherwise, or
                // when GenerateXML throws, data stays null and the method returns before anything
                // is written to the workbook.
                if (PELMELIOSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath, viewIden, false) != null)
                {
                    try
                    {
                        data = GenerateXML(dataModel, option);
                    }
                    catch (Exception Ec)
                    {
                        LogFile.WriteToLog("Inserting ExcelTable ," + PELMELIOQueryConnection.ReportPath + " ," + PELMELIOQueryConnection.ViewName + ", failed");
                    }
                }
                var tables = new ArrayList();
                if (data == null)
                {
                    //App no longer running - return.
                    return;
                }

                // bRefreshCriteria is false, so for an ExcelPivot connection InsertTablesInExcel
                // first adds a new sheet and the flat data goes there; that sheet is the active
                // one read just below.
                tables = InsertTablesInExcel(data, bRefreshCriteria);

                if (tables == null)
                    LogFile.WriteToLog("Inserting PivotTable ," + PELMELIOQueryConnection.ReportPath + " ," + PELMELIOQueryConnection.ViewName + " ,failed");
                else
                    LogFile.WriteToLog("Inserting PivotTable ," + PELMELIOQueryConnection.ReportPath + " ," + PELMELIOQueryConnection.ViewName + " ,succeeded");

                var oXlMain = (Excel.Application)oXlsConnOffice.GetOfficeApplication();
                var sheet = (Excel.Worksheet)oXlMain.ActiveSheet;
                sheet.Unprotect(Type.Missing);

                //OLAP TMPLMGR TIMES OUT WHILE REFRESH ALL REPORTS
                //Set EnableCalculation to true before creating a pivot table.
                sheet.EnableCalculation = true;

                //PIVOT TABLE COMPLETELY FAILS TO DISPLAY IF EXCEL - OPTIONS - FILE LOCATIONS - XLSTART FOLDER ISNT DEFINED
                //Set EnablePivotTable property to true.
                sheet.EnablePivotTable = true;

                // The sheet is made visible and then set to very hidden, the Excel state that the
                // normal unhide command does not reach; a failure to hide is ignored.
                sheet.Visible = xlsheetVisible;

                //Create pivottable
                try
                {
                    sheet.Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                }
                catch (Exception e)
                {
                }

                Excel.Worksheet pvtWorkSheet = null;
                // A blank name adds a new sheet after the source; otherwise the named sheet is
                // reused, as DoReplaceView does after clearing the old pivot's cells.
                if (pivotSheetName == null || pivotSheetName == "")
                    pvtWorkSheet = Utility.AddNewSheetAfter(sheet, oXlMain);
                else
                    pvtWorkSheet = (Excel.Worksheet) oXlMain.ActiveWorkbook.Worksheets[pivotSheetName];
                // The pivot cache takes the whole used range of the source sheet, which holds only
                // the data just written when InsertTablesInExcel created that sheet for it.
                Excel.Range usedRange = sheet.UsedRange;
                Excel.Range rDestination = (Excel.Range) pvtWorkSheet.Cells[1, 1];
                Excel.PivotCache pvtCache =
                    oXlMain.ActiveWorkbook.PivotCaches().Add(Excel.XlPivotTableSourceType.xlDatabase, usedRange);
                // The pivot is named after the connection ID. If creation under that name throws,
                // one more attempt is made with a fixed suffix; a second failure is ignored and
                // the pivot is then looked up under the suffixed name.
                string pivotName = PELMELIOQueryConnection.ID;
                try
                {
                    pvtCache.CreatePivotTable(rDestination, pivotName, Type.Missing, Type.Missing);
                }
                catch (Exception e)
                {
                    pivotName += "_123";
                    try
                    {
                        pvtCache.CreatePivotTable(rDestination, pivotName, Type.Missing, Type.Missing);
                    }
                    catch
                    {
                    }
                }
                Excel.PivotTable oPvtTbl = (Excel.PivotTable) pvtWorkSheet.PivotTables(pivotName);
                // The destination is stored as the pivot sheet name and the pivot name joined by a
                // vertical bar; Refresh, GetPivotTableSheets and DoReplaceView split on that bar
                // and use only the sheet part. Persist runs after this so the tables' custom data
                // includes it; the Persist inside InsertTablesInExcel ran before it was set.
                PELMELIOQueryConnection.viewLocation.destinationSheetName = pvtWorkSheet.Name + "|" + pivotName;

                Persist(tables);

                // Column IDs are sorted by the ToString form of their stored criteria positions
                // before fields are oriented.
                string[] arrOrderOfColsInCriteria = new string[xlPvtInfo.OrderOfColsInCriteria.Keys.Count];
                xlPvtInfo.OrderOfColsInCriteria.Keys.CopyTo(arrOrderOfColsInCriteria, 0);
                var colIDOrder = new string[arrOrderOfColsInCriteria.Length];

                Array.Sort(arrOrderOfColsInCriteria,
                           (x, y) => xlPvtInfo.OrderOfColsInCriteria[x].ToString().CompareTo(
                                     xlPvtInfo.OrderOfColsInCriteria[y].ToString()));

                for (int intKey = 0; intKey < arrOrderOfColsInCriteria.Length; intKey++)
                {
                    string colId = arrOrderOfColsInCriteria[intKey];
                    // PivotFields is 1-based, so criteria position 0 maps to field 1. This takes
                    // the flat data's columns to be in the same order as the non-excluded criteria
                    // columns counted by PopulateViewDefn.
                    var orderVal = (int)xlPvtInfo.OrderOfColsInCriteria[colId] + 1;
                 
                    // A column listed for more than one edge keeps the orientation of the last
                    // matching test, in the order page, section, column, row, measure. Section
                    // columns become page fields too, since an Excel pivot has only page, row,
                    // column and data areas.
                    if (xlPvtInfo.PageColumnIDList.Contains(colId))
                    {
                        ((Excel.PivotField) oPvtTbl.PivotFields(orderVal)).Orientation = Excel.XlPivotFieldOrientation.xlPageField;
                    }

                    if (xlPvtInfo.SectionColumnIDList.Contains(colId))
                    {
                        ((Excel.PivotField) oPvtTbl.PivotFields(orderVal)).Orientation = Excel.XlPivotFieldOrientation.xlPageField;
                    }

                    if (xlPvtInfo.ColumnColumnIDList.Contains(colId))
                    {
                        ((Excel.PivotField) oPvtTbl.PivotFields(orderVal)).Orientation = Excel.XlPivotFieldOrientation.xlColumnField;
                    }

                    if (xlPvtInfo.RowColumnIDList.Contains(colId))
                    {
                        ((Excel.PivotField) oPvtTbl.PivotFields(orderVal)).Orientation = Excel.XlPivotFieldOrientation.xlRowField;
                    }

                    if (xlPvtInfo.MeasureColumnIDList.Contains(colId))
                    {
                        ((Excel.PivotField) oPvtTbl.PivotFields(orderVal)).Orientation = Excel.XlPivotFieldOrientation.xlDataField;
                    }
                }

                // The pivot's Tag is set to the same progid string used for every table object in
                // this class.
                oPvtTbl.Tag = "Oracle.SmartView.OBIEE.TelraLin";

                oPvtTbl.RowGrand = true;
                oPvtTbl.ColumnGrand = true;

                oPvtTbl.EnableDrilldown = true;

                oPvtTbl.SubtotalLocation(Excel.XlSubtototalLocationType.xlAtBottom);
            }
            catch (PELMELIOException je)
            {
                Utility.ShowMessage(je.ExceptionMessage(),
                                    Properties.Resources.STR_PELMELIO_ERROR_CAPTION,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception Ec)
            {
                Utility.ShowMessage(Ec.Message, Properties.Resources.STR_PELMELIO_ERROR_CAPTION);
            }
        }

        /// <summary>
        /// Collects what the Excel list and pivot formats need: the flattened criteria XML with the
        /// render format's excluded columns left out (DefnXML), the column IDs on each row, column,
        /// page and section edge and in the measures, and each kept column's position among the
        /// criteria columns (OrderOfColsInCriteria). Example: criteria columns A, B, C with B
        /// excluded give A position 0 and C position 1. The flattened XML uses the connection's
        /// report path and view name, the metadata lookups use the arguments. Throws BISvsException
        /// when the view's metadata cannot be fetched.
        /// </summary>
        private ExcelPivotInfo PopulateViewDefn(String viewName, String reportPath, CubeWalkerHelperOption option)
        {

            var xlPvtInfo = new ExcelPivotInfo();

            List<String> excludedColIds = PELMELIOSvsMgr.GetExcludedColumnsList(reportPath, viewName, option.RenderFormat);
            
            String crpValue = PELMELIOSvsMgr.getFlattennedReportCriteriaXML(PELMELIOQueryConnection.ReportPath, PELMELIOQueryConnection.ViewName, excludedColIds);
        
            xlPvtInfo.DefnXML = crpValue;

            var opts = new MetadataSvsOpts();

            // getMetadataObjDefn is expensive; populate only the presentation metadata
            opts.PopulatePresentationMetadata = true;
            var mSvs = PELMELIOSvsMgr.MetadataSvs;
            IMetadataObjDefn metaObj = mSvs.getMetadataObjDefn(reportPath, opts);

            var report = (IReport)metaObj;

            // When the report has at least one prompt step and this is not a refresh, the user
            // sees the format's resource message; formats other than ExcelPivot and ExcelTable get
            // an empty message.
            if (metaObj != null)
            {
                string strMessage = "";
                if (option.RenderFormat == RenderFormat.ExcelPivot) strMessage = Properties.Resources.STR_PELMELIO_ERROR_NOPROMPT_EXCELPIVOT;
                if (option.RenderFormat == RenderFormat.ExcelTable) strMessage = Properties.Resources.STR_PELMELIO_ERROR_NOPROMPT_EXCELTABLE;
                var reportDefn = (ReportDefn)metaObj;
                if (reportDefn != null && reportDefn.PromptCollection != null && reportDefn.PromptCollection.PromptSteps != null && reportDefn.PromptCollection.PromptSteps.Count > 0 && !option.IsRefresh)
                    Utility.ShowMessage(strMessage, Properties.Resources.STR_PELMELIO_INFORMATION_CAPTION, MessageBoxButtons.OK);
            }

            // get view definition in order to get column IDs in each of the sections of row and column    
            IMetadataObjDefn metaObj2 = mSvs.getMetadataObjDefn(reportPath, viewName, opts);
            if (metaObj2 == null)
            {
                throw new BISvsException("Unable to get metadata for Report: " + reportPath);
            }

            var viewDefn = (TableViewDefn)metaObj2;

            // Edges with no type are skipped, and layers without a column ID are left out of the
            // lists.
            foreach (IEdgeBase eb in viewDefn.Edges)
            {
                var edgeProps = (EdgeDefn)eb;
                EdgeType? et = edgeProps.Type;
                if (et != null)
                {
                    switch (et)
                    {
                        case EdgeType.ROW_EDGE:
                            foreach (ILayerBase lb in edgeProps.Layers)
                            {
                                var layerProps = (LayerDefn)lb;
                                if (layerProps.ColumnID != null) xlPvtInfo.RowColumnIDList.Add((String)layerProps.ColumnID);
                            }
                            break;
                        case EdgeType.COLUMN_EDGE:
                            foreach (ILayerBase lb in edgeProps.Layers)
                            {
                                var layerProps = (LayerDefn)lb;
                                if (layerProps.ColumnID != null) xlPvtInfo.ColumnColumnIDList.Add((String)layerProps.ColumnID);
                            }
                            break;
                        case EdgeType.PAGE_EDGE:
                            foreach (ILayerBase lb in edgeProps.Layers)
                            {
                                var layerProps = (LayerDefn)lb;
                                if (layerProps.ColumnID != null) xlPvtInfo.PageColumnIDList.Add((String)layerProps.ColumnID);
                            }
                            break;
                        case EdgeType.SECTION_EDGE:
                            foreach (ILayerBase lb in edgeProps.Layers)
                            {
                                var layerProps = (LayerDefn)lb;
                                if (layerProps.ColumnID != null) xlPvtInfo.SectionColumnIDList.Add((String)layerProps.ColumnID);

                            }
                            break;
                    }
                }
            }
            foreach (MeasureDefn me in viewDefn.Measures)
            {
                xlPvtInfo.MeasureColumnIDList.Add(me.ColumnID);
            }

            List<IColumn> allCols = ((SimpleCriteriaDefn)((ViewDefn)viewDefn).ReportCriteria).Columns;
            var colPos = 0;
            foreach (IColumn column in allCols)
            {
                var colDefn = (ColumnDefn)column;
                // A null excludedColIds keeps every column, and positions are counted over kept
                // columns only.
                if (excludedColIds == null || !excludedColIds.Contains(colDefn.Id))
                {
                    xlPvtInfo.OrderOfColsInCriteria.Add(colDefn.Id, colPos);
                    colPos++;

                    if (RenderFormat.ExcelPivot == option.RenderFormat && colDefn.IsMeasureColumn)
                    {
                        ValidatePivotTableMeasureType((DataType)(colDefn.RpdDataType));
                    }
                }
            }

            return xlPvtInfo;
        }

        public static void ValidatePivotTableMeasureType(DataType val)
        {
        }

        /// <summary>
        /// Builds the same ExcelPivotInfo as PopulateViewDefn but through a stateful report editor
        /// session on viewName: edges are read by fixed index, 0 as page, 1 as section, 2 as row
        /// and 3 as column; excluded columns come from the pivot editor and are removed from the
        /// session; positions are numbered over the criteria columns left after removal. Any
        /// exception is caught and the partly filled info is returned, and the session is
        /// deinitialized in every case.
        /// </summary>
        private ExcelPivotInfo PopulateXLPivotViewDefn(String viewName, String reportPath, CubeWalkerHelperOption option)
        {
            ReportEditorSvs repSvs = PELMELIOSvsMgr.ReportEditorSvs;
            var repOpts = new ReportEditorSvsOpts();
            repOpts.Stateful = true;

            var xlPvtInfo = new ExcelPivotInfo();

            try
            {
                MetadataSvsOpts opts = null;
                MetadataSvs mSvs = PELMELIOSvsMgr.MetadataSvs;
                IMetadataObjDefn metaObj = mSvs.getMetadataObjDefn(reportPath, opts);
                var report = (IReport)metaObj;

                if (metaObj != null)
                {
                    string strMessage = Properties.Resources.STR_PELMELIO_ERROR_NOPROMPT_EXCELPIVOT;
                    var reportDefn = (ReportDefn)metaObj;
                    if (reportDefn != null && reportDefn.PromptCollection != null && !option.IsRefresh)
                        Utility.ShowMessage(strMessage, Properties.Resources.STR_PELMELIO_ERROR_CAPTION,
                                            MessageBoxButtons.OK);
                }

                // get view definition
                IMetadataObjDefn metaObj2 = mSvs.getMetadataObjDefn(reportPath, viewName, opts);
                if (metaObj2 == null)
                {
                    throw new BISvsException("Unable to get metadata for Report: " + reportPath);
                }

                var viewDefn = (TableViewDefn)metaObj2;

                foreach (ILayerBase page in ((EdgeDefn)viewDefn.Edges[0]).Layers)
                {
                    var layerProps = (LayerDefn)page;
                    if (layerProps.ColumnID != null) xlPvtInfo.PageColumnIDList.Add((String)layerProps.ColumnID);
                }

                foreach (ILayerBase sec in ((EdgeDefn)viewDefn.Edges[1]).Layers)
                {
                    var layerProps = (LayerDefn)sec;
                    if (layerProps.ColumnID != null) xlPvtInfo.SectionColumnIDList.Add((String)layerProps.ColumnID);
                }


                foreach (ILayerBase rwCol in ((EdgeDefn)viewDefn.Edges[2]).Layers)
                {
                    var layerProps = (LayerDefn)rwCol;
                    if (layerProps.ColumnID != null) xlPvtInfo.RowColumnIDList.Add((String)layerProps.ColumnID);
                }
                foreach (ILayerBase colCol in ((EdgeDefn)viewDefn.Edges[3]).Layers)
                {
                    var layerProps = (LayerDefn)colCol;
                    if (layerProps.ColumnID != null) xlPvtInfo.ColumnColumnIDList.Add((String)layerProps.ColumnID);
                }
                foreach (MeasureDefn me in viewDefn.Measures)
                {
                    xlPvtInfo.MeasureColumnIDList.Add(me.ColumnID);

                }

                repSvs.initialize(report, viewName, repOpts);

                repSvs.getCriteriaColumnIds();

                var ptp = repSvs.getPivotEditorSvs();

                List<IColumn> excludedCols = ptp.getExcludedColumns();
                var excludedColIds = new List<String>();

                foreach (IColumn ic in excludedCols)
                {
                    excludedColIds.Add(((ColumnDefn)ic).Id);
                }
                String crpValue = repSvs.getReportXML(true);
                try
                {
                    if (excludedColIds.Count > 0)
                    {
                        //Process excluded columns for SQL plan and Execute.
                        repSvs.removeColumns(excludedColIds, repOpts);
                    }
                }
                catch (Exception e)
                {
                }

                // The XML is read again after removal, so DefnXML lacks the excluded columns.
                crpValue = repSvs.getReportXML(true);

                xlPvtInfo.DefnXML = crpValue;

                List<IColumn> cols = repSvs.getCriteriaColumns();
                var colPos = 0;
                foreach (IColumn column in cols)
                {
                    var colDefn = (ColumnDefn)column;
                    xlPvtInfo.OrderOfColsInCriteria.Add(colDefn.Id, colPos);
                    colPos++;
                }

            }
            catch (Exception Ec)
            {

            }
            finally
            {
                repSvs.deinitialize();
            }
            return xlPvtInfo;
        }
        /// <summary>
        /// Generates section XML for PowerPoint and Word from a serialized connection definition.
        /// With a non-empty string outside Excel, the definition is loaded into a fresh
        /// QueryConnection; prompt selections lead to a filtered model for the current connection's
        /// report, otherwise the current connection's view model is used. In Excel a non-empty
        /// string gives null. An empty or null string generates straight from the current
        /// connection's report path and view name. Errors are shown and null is returned, which
        /// callers take as a signal to stop.
        /// </summary>
        protected String[] getDataUsingQueryConnection(String queryConnection)
        {
            try
            {
                DataModel dataModel = null;
                string[] stringTable = null;
                var qc = new QueryConnection(PELMELIOSvsMgr);
                if (queryConnection != null && queryConnection != String.Empty)
                {
                    qc.DefnXML = queryConnection;

                    if (PELMELIOExtension.OfficeInfo.OfficeApplicationType != OfficeApplications.Excel)
                    {
                        if (qc.PromptsSelection != null && qc.PromptsSelection.Count > 0)
                        {
                            var viewIdentity = new MetadataSvsOpts();
                            IMetadataObjDefn repObjDefn = PELMELIOSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath, viewIdentity, false);

                            // If the metadata is not a ReportDefn, dataModel stays null and
                            // GenerateXML then returns null.
                            if (repObjDefn is ReportDefn)
                            {
                                dataModel = PELMELIOSvsMgr.GetFilteredDataModel(((ReportDefn)repObjDefn), qc.ReportPath, qc.ViewName, qc.PromptsSelection);
                                var rd = (ReportDefn) repObjDefn;
                            }

                        }
                        else
                             dataModel = PELMELIOSvsMgr.GetViewModel(PELMELIOQueryConnection);
                        var option = new CubeWalkerHelperOption((BITabularViewStructure)qc.ViewStructure);
                        option.IsPPt = true;
                        option.RenderFormat = qc.RenderFormat;
                        option.IsRefresh = false;
                        stringTable = GenerateXML(dataModel, option);
                    }

                }
                else
                {
                    var option = new CubeWalkerHelperOption();
                    option.IsPPt = true;
                    option.RenderFormat = qc.RenderFormat;
                    stringTable = GenerateXML(PELMELIOQueryConnection.ReportPath, PELMELIOQueryConnection.ViewName, option);
                }
                return stringTable;
            }
            catch (PELMELIOException je)
            {
                Utility.ShowMessage(je.ExceptionMessage(),
                                    Properties.Resources.STR_PELMELIO_ERROR_CAPTION,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception Ec)
            {
                Utility.ShowMessage(Ec.Message, Properties.Resources.STR_PELMELIO_ERROR_CAPTION);
            }
            return null;
        }
        /// <summary>
        /// Generates section XML according to where the view came from: Catalog regenerates from
        /// the report path and view name; CopyFromAnswers reloads the copied definition and, only
        /// outside Excel, builds a filtered or plain view model. Other import sources, and
        /// CopyFromAnswers in Excel, give null. Errors are shown and give null.
        /// </summary>
        protected String[] getDataUsingQueryConnectionExcel(QueryConnection qc)
        {
            try
            {
                DataModel dataModel = null;
                string[] stringTable = null;
                bool isXL = (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel);

                var temp = new CubeWalkerHelperOption((BITabularViewStructure)qc.ViewStructure);
                temp.IsPPt = !isXL;
                temp.RenderFormat = qc.RenderFormat;

                switch (qc.ImportSource)
                {
                    case ViewImportSource.Catalog:
                        stringTable = GenerateXML(qc.ReportPath, qc.ViewName, temp);
                        break;
                    case ViewImportSource.CopyFromAnswers:
                        ProcessClipboardXML(PELMELIOSvsMgr);
                        // The returned metadata reference is not kept here; GenerateXML fetches it
                        // again from DefnXML or uses PELMELIOMetadataObjRef.
                        PELMELIOSvsMgr.GetCopiedXMLMetadataObj(qc.DefnXML);

                        // Not for renderFormat == table
                        if (!isXL)
                        {
                            if (qc.PromptsSelection != null && qc.PromptsSelection.Count > 0)
                            {
                                var viewIdentity = new MetadataSvsOpts();
                                IMetadataObjDefn repObjDefn = PELMELIOSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath, viewIdentity, false);
                                if (repObjDefn is ReportDefn)
                                {
                                    dataModel = PELMELIOSvsMgr.GetFilteredDataModel(((ReportDefn)repObjDefn), qc.ReportPath, qc.ViewName, qc.PromptsSelection);
                                }
                            }
                            else
                                dataModel = PELMELIOSvsMgr.GetViewModel(PELMELIOQueryConnection);
                            stringTable = GenerateXML(dataModel, temp);
                        }
                        break;
                }
                return stringTable;
            }
            catch (PELMELIOException je)
            {
                Utility.ShowMessage(je.ExceptionMessage(),
                                    Properties.Resources.STR_PELMELIO_ERROR_CAPTION,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception Ec)
            {
                Utility.ShowMessage(Ec.Message, Properties.Resources.STR_PELMELIO_ERROR_CAPTION);
            }
            return null;
        }

        /// <summary>
        /// Generates section XML from a data model the caller already holds, after storing
        /// svPrompts on the connection's view structure. The walk options come from the tabular
        /// view structure, except for CopyFromAnswers views, which use defaults. Only Catalog and
        /// CopyFromAnswers produce output, and a null model gives null. When either unit-test flag
        /// is set, the connection, options and result are also passed to
        /// UnitTestCreator.GenerateUnitTest.
        /// </summary>
        protected String[] getDataUsingQueryConnection(QueryConnection qc, DataModel viewModel, List<SVPrompt> svPrompts)
        {
            //Only SavedQueryconnection will be used to regenerate dataModel
            String[] stringTables = null;
            bool isXL = PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel;

            CubeWalkerHelperOption option = null;

            if (qc.ImportSource != ViewImportSource.CopyFromAnswers)
                option = new CubeWalkerHelperOption((BITabularViewStructure) qc.ViewStructure);
            else
                option = new CubeWalkerHelperOption();

            option.RenderFormat = qc.RenderFormat;
            option.IsPPt = !isXL;

            // This replaces any prompts already on the view structure, with null if svPrompts is
            // null.
            qc.ViewStructure.Prompts = svPrompts;

            //Prompts will be part of the datamodel requests accordingly
            switch (qc.ImportSource)
            {
                case ViewImportSource.Catalog:
                    if (viewModel != null) stringTables = GenerateXML(viewModel, option);
                    break;
                case ViewImportSource.CopyFromAnswers:
                    ProcessClipboardXML(PELMELIOSvsMgr);
                    if (viewModel != null) stringTables = GenerateXML(viewModel, option);
                    break;
            }
           
            if (UnitTestCreator.bAddTestCase || UnitTestCreator.bCreateMetadataXML)
                UnitTestCreator.GenerateUnitTest(qc, option, stringTables, null, "View.xml");

            return stringTables;
        }

        /// <summary>
        /// Generates section XML for a connection without a prepared data model, by import source.
        /// CopyFromAnswers builds a filtered model from prompt selections or uses the plain view
        /// model; Catalog uses GetDataModelForRefresh only when the connection has both prompt
        /// selections and stored prompts, and otherwise regenerates from the report path and view
        /// name; AdHocDesigner goes through GenerateXML(QueryConnection, bool), passing true for
        /// ExcelTable. Errors go to the inherited handlers and null is returned.
        /// </summary>
        protected String[] getDataUsingQueryConnection(QueryConnection qc)
        {
            //Only SavedQueryconnection will be used to regenerate dataModel
            DataModel dataModel = null;
            String[] stringTable = null;
            bool isXL = PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel;

            CubeWalkerHelperOption option = null;

            if (qc.ImportSource != ViewImportSource.CopyFromAnswers)
                option = new CubeWalkerHelperOption((BITabularViewStructure)qc.ViewStructure);
            else
                option = new CubeWalkerHelperOption();
            
            option.RenderFormat = qc.RenderFormat;
            option.IsPPt = !isXL;
           
            try
            {
                //Prompts will be part of the datamodel requests accordingly
                switch (qc.ImportSource)
                {
                    case ViewImportSource.CopyFromAnswers:
                        ProcessClipboardXML(PELMELIOSvsMgr);
                        if (qc.PromptsSelection != null && qc.PromptsSelection.Count > 0)
                        {
                            dataModel = PELMELIOSvsMgr.GetFilteredDataModel(null, qc.ReportPath, qc.ViewName, qc.PromptsSelection);
                        }
                        else
                            dataModel = PELMELIOSvsMgr.GetViewModel(PELMELIOQueryConnection);
                        stringTable = GenerateXML(dataModel, option);
                        break;
                    case ViewImportSource.Catalog:
                        if (qc.PromptsSelection != null && qc.PromptsSelection.Count > 0)
                        {
                            if (qc.ViewStructure.Prompts != null && qc.ViewStructure.Prompts.Count > 0)
                            {
                                dataModel = GetDataModelForRefresh();
                                stringTable = GenerateXML(dataModel, option);
                            }
                            else
                                stringTable = GenerateXML(qc.ReportPath, qc.ViewName, option);
                        }
                        else
                            stringTable = GenerateXML(qc.ReportPath, qc.ViewName, option);
                        break;
                    case ViewImportSource.AdHocDesigner:
                        stringTable = GenerateXML(PELMELIOQueryConnection, option.RenderFormat == RenderFormat.ExcelTable);
                        break;

                }
            }
            catch (PELMELIOException je)
            {
                HandlePELMELIOException(je);
            }
            catch (Exception e)
            {
                HandleException("OBIEE:BITableView:getDataUsingQueryConnection failed", e);
            }
            return stringTable;
        }

        /// <summary>
        /// Walks a data model into one XML string per section, the form InsertTable,
        /// InsertSpreadsheetTable and LoadData take here. It first builds the walker's metadata
        /// reference: Catalog views in ExcelPivot or ExcelTable format use the flattened definition
        /// XML with identifier tableView!1, built once through PopulateViewDefn if neither DefnXML
        /// nor FlattenXML is set; other Catalog formats use the report path; CopyFromAnswers and
        /// AdHocDesigner use the cached PELMELIOMetadataObjRef or the connection's XML. A null or
        /// non-cube model gives null.
        /// </summary>
        public string[] GenerateXML(DataModel viewDataModel,  CubeWalkerHelperOption option)
        {
            
            string viewIdentifier = PELMELIOQueryConnection.ViewName;
            

            try
            {
                var metaObjRef = new MetadataObjRef();
                if (PELMELIOQueryConnection.ImportSource == ViewImportSource.Catalog)
                {
                    metaObjRef.ObjType = MetadataObjDefn__Type.REPORT;

                    if (PELMELIOQueryConnection.RenderFormat == RenderFormat.ExcelPivot || PELMELIOQueryConnection.RenderFormat == RenderFormat.ExcelTable)
                    {
                        // FlattenXML is copied into DefnXML when only it is set, so later calls
                        // find DefnXML filled and skip PopulateViewDefn.
                        if (string.IsNullOrEmpty(PELMELIOQueryConnection.DefnXML) && !string.IsNullOrEmpty(PELMELIOQueryConnection.FlattenXML))
                        { 
                            PELMELIOQueryConnection.DefnXML = PELMELIOQueryConnection.FlattenXML;
                        }
                           
                        if (string.IsNullOrEmpty(PELMELIOQueryConnection.DefnXML)) //PopulateViewdefn must be invoked 1x
                        {
                            var xlPvtInfo = new ExcelPivotInfo();
                            xlPvtInfo = PopulateViewDefn(PELMELIOQueryConnection.ViewName, PELMELIOQueryConnection.ReportPath, option);

                            PELMELIOQueryConnection.DefnXML = xlPvtInfo.DefnXML;
                            
                        }
                        metaObjRef.ObjXml = PELMELIOQueryConnection.DefnXML;//passing the defnXML for saved flattened report
                        viewIdentifier = "tableView!1";
                    }
                    else
                        metaObjRef.ObjPath = PELMELIOQueryConnection.ReportPath;
                }
                else if (PELMELIOQueryConnection.ImportSource == ViewImportSource.CopyFromAnswers)
                {
                    metaObjRef = PELMELIOMetadataObjRef != null
                                     ? PELMELIOMetadataObjRef
                                     : PELMELIOSvsMgr.GetCopiedXMLMetadataObj(PELMELIOQueryConnection.DefnXML);
                }
                else if (PELMELIOQueryConnection.ImportSource == ViewImportSource.AdHocDesigner)
                {
                    if (PELMELIOMetadataObjRef == null)
                    {
                        metaObjRef.ObjType = MetadataObjDefn__Type.REPORT;
                        metaObjRef.ObjXml = PELMELIOQueryConnection.DefnXML;

                        //this is the case of we are editing Adhoc workbook- and we need flatten data model for that i.e pivot to table conversion
                        if ((PELMELIOQueryConnection.RenderFormat == RenderFormat.ExcelPivot ||
                             PELMELIOQueryConnection.RenderFormat == RenderFormat.ExcelTable) &&
                            PELMELIOQueryConnection.FlattenXML != null)
                        {
                            metaObjRef.ObjXml = PELMELIOQueryConnection.FlattenXML;
                        }
   
                    }
                    else
                        metaObjRef = PELMELIOMetadataObjRef;
                    if (PELMELIOQueryConnection.RenderFormat == RenderFormat.ExcelPivot ||
                        PELMELIOQueryConnection.RenderFormat == RenderFormat.ExcelTable)
                    {
                        viewIdentifier = "tableView!1";
                    }
                }

                string[] stringTable = null;
                CubeWalkerHelper wk = null;
                var dataXMLstr = new StringBuilder();
                String str = "";

                bool showRowHeader;
                // showRowHeader, passed to every WalkCubeModel call, is true for a first insert or
                // replace, and in Word on every walk; an update refresh elsewhere sets it false,
                // and ExcelPivot always sets it false. Example: an Excel update refresh has
                // IsRefresh true, so showRowHeader is false; the same refresh in Word keeps it
                // true.
                var isReplace = !option.IsRefresh || PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Word;
                
                if (PELMELIOQueryConnection.RenderFormat != RenderFormat.ExcelPivot)
                    showRowHeader = isReplace;
                else
                {
                    showRowHeader = false;
                }

                if (viewDataModel != null)
                {
                    IDataModelDescriptor cs = null;
                    try
                    {
                        // A BISvsException while describing the model becomes a PELMELIOException
                        // carrying the STR_JBPS_EMPTY_RESULT resource message.
                        cs = DataModelDescriptor.create(viewDataModel);
                    }
                    catch (BISvsException e)
                    {
                        throw new PELMELIOException(null, Properties.Resources.STR_JBPS_EMPTY_RESULT, null);
                    }
                    if (cs is CubeDataModelDescriptor)
                    {
                        wk = new CubeWalkerHelper(PELMELIOSvsMgr, metaObjRef, viewIdentifier, ((CubeDataModelDescriptor)cs), option);
                        
                        var numSections = wk.GetNumSectoinSlices();
                        int rowCount = ((CubeDataModelDescriptor) cs).GetEdgeExtent(EdgeType.ROW_EDGE);
                        // A view without sections still yields one string, walked with section
                        // index 0; with n sections the array has n entries, entry k walked with
                        // index k. Example: 3 sections give data[0], data[1] and data[2], and
                        // Persist later stores the same indices in the tables.
                        stringTable = (numSections > 0) ? new String[numSections] : new String[1];

                        
                        if (numSections == 0)
                        {
                            var AA = new StringBuilder();
                            AA.Append(wk.WalkCubeModel(null, 0, showRowHeader));
                            str = AA.ToString();
                            stringTable[0] = str;
                        }
                        else
                        {

                            for (int k = 0; k < numSections; k++)
                            {
                                var AA = new StringBuilder();
                                AA.Append(wk.WalkCubeModel(null, k, showRowHeader));
                                str = AA.ToString();
                                stringTable[k] = str;
                            }
                        }
                    }
                }

                if (UnitTestCreator.bAddTestCase || UnitTestCreator.bCreateMetadataXML)
                    UnitTestCreator.GenerateUnitTest(PELMELIOQueryConnection, option, stringTable, null, "View.xml");
               
                return stringTable;
            }
            catch (PELMELIOException bise)
            {
                throw bise;
            }
            catch (Exception e)
            {
                throw e;
            }
        }



        /// <summary>
        /// ExcelPivot and ExcelTable formats are always generated from the flattened definition,
        /// every other format from the view's own data model.
        /// </summary>
        protected String[] GenerateXML(String reportpath, String viewName, CubeWalkerHelperOption cubewalkerOption)
        {
            if (cubewalkerOption.RenderFormat == RenderFormat.ExcelPivot || cubewalkerOption.RenderFormat == RenderFormat.ExcelTable)
            {
                return GenerateXMLForList(reportpath, viewName, cubewalkerOption);
            }

            DataModel viewModel = GetViewDataModel(reportpath, viewName, cubewalkerOption.RenderFormat);
            return GenerateXML(viewModel, cubewalkerOption);
        }

        /// <summary>
        /// Rebuilds the flattened definition from the connection's own view name and report path,
        /// stores it in FlattenXML and walks the model for it. Unlike GetFlattenDataModel it does
        /// not reuse a cached FlattenXML.
        /// </summary>
        protected String[] GenerateXMLForList(String reportpath, String viewName, CubeWalkerHelperOption cubewalkerOption)
        {
            var xlPvtInfo =  new ExcelPivotInfo();
            xlPvtInfo = PopulateViewDefn(PELMELIOQueryConnection.ViewName, PELMELIOQueryConnection.ReportPath, cubewalkerOption);
            PELMELIOQueryConnection.FlattenXML = xlPvtInfo.DefnXML;
            DataModel viewModel = PELMELIOSvsMgr.GetViewModelWithXML(xlPvtInfo.DefnXML,"tableView!1");
            return GenerateXML(viewModel, cubewalkerOption);
        }

        /// <summary>
        /// Generates section XML for ad hoc views from the connection's view model. The row-header
        /// option is true for ExcelChart and Image and otherwise follows the view structure's
        /// ShowRowHeader, ExcelTable and ExcelPivot included, since the second test decides. Errors
        /// are shown and null is returned.
        /// </summary>
        protected String[] GenerateXML(QueryConnection qc, bool isRefresh)
        {
            bool bShow = true;
            try
            {
                DataModel viewDataModel = PELMELIOSvsMgr.GetViewModel(qc);

                if (qc.RenderFormat == RenderFormat.ExcelTable || qc.RenderFormat == RenderFormat.ExcelPivot)
                {
                    bShow = true;
                }

                if (qc.RenderFormat == RenderFormat.ExcelChart || qc.RenderFormat == RenderFormat.Image)
                {
                    bShow = true;
                }
                else
                {
                    bShow = ((BITabularViewStructure)qc.ViewStructure).ShowRowHeader;
                    var bShowColumn = ((BITabularViewStructure)qc.ViewStructure).ShowColumnHeader;
                }
                
                CubeWalkerHelperOption option = new CubeWalkerHelperOption();

                option.AddRowHeader = bShow;
                option.IsPPt = false;
                option.RenderFormat = qc.RenderFormat;
                //We need to treat it as Refresh to honor showheaders for adhoc workbook(excel table)   
                option.IsRefresh = isRefresh;

                var metaObjRef = new MetadataObjRef();
                
                if (qc.ImportSource == ViewImportSource.CopyFromAnswers)
                {
                    metaObjRef = PELMELIOSvsMgr.GetCopiedXMLMetadataObj(qc.DefnXML);
                }
                else if (qc.ImportSource == ViewImportSource.Catalog)
                {
                    metaObjRef.ObjPath = qc.ReportPath;
                    metaObjRef.ObjType = MetadataObjDefn__Type.REPORT;
                }


                return GenerateXML(viewDataModel, option);
            }
            catch (PELMELIOException je)
            {
                Utility.ShowMessage(je.ExceptionMessage(),
                                    Properties.Resources.STR_PELMELIO_ERROR_CAPTION,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception Ec)
            {
                Utility.ShowMessage(Ec.Message, Properties.Resources.STR_PELMELIO_ERROR_CAPTION);
            }
            return null;
        }

        /// <summary>
        /// Updates in place unless the connection's preference is Replace.
        /// </summary>
        public override void Refresh()
        {
            Refresh(false); //Not to refresh by force
        }

        /// <summary>
        /// Brings the view's tables up to date. bReplace, from the argument or a Replace
        /// preference, throws the tables away and inserts new ones; otherwise each table reloads
        /// the section whose index is in its custom data. Before any data work the view is checked:
        /// a Locked preference, a missing report or view and, when updating, a changed view or
        /// prompt definition each throw a PELMELIOException naming the report path and view, while
        /// an EXCEPTIONTHROW status returns quietly because its message was already shown.
        /// </summary>
        public void Refresh(bool bForceReplace)
        {
            if (!Connect()) 
                return;

            // this will control whether to update the table or replace
            //in as more sophisticated installations this may be controlled via 
            //server. for now however, we will operate according to the cutsomdata property
            //held in each spreadsheet insert.
            bool bReplace = bForceReplace || PELMELIOQueryConnection.RefreshPreference == RefreshOption.Replace;
            var oSVConnOffice = new SVConnOfficeClass() as ISVConnOffice2;

            string reportPath = PELMELIOQueryConnection.ReportPath;

            if (reportPath == null || reportPath == "")
            {
                reportPath = PELMELIOQueryConnection.ImportSource.ToString();
            }

            if (PELMELIOQueryConnection.RefreshPreference == RefreshOption.Locked)
            {
                //This will be locked only from  VPD and Virtual cols
                //Locked
                string msg = Properties.Resources.STR_JBPS_REFRESH_FAILED_NOREFRESH + "\n" + reportPath + "/" + PELMELIOQueryConnection.ViewName;
                throw new PELMELIOException(null, msg,null);
            }
            // base.IsViewChanged runs BIViewBase's check, not the override near the end of this
            // class; the override runs later, and only when updating in place.
            ViewChangeStatus vStatus = base.IsViewChanged();
            if (vStatus == ViewChangeStatus.EXCEPTIONTHROW) return;


            // if view not found return - this check should not be in refrsh.This is replace case. Same has to be checked inSVRNTableviewprovider
            if (vStatus == ViewChangeStatus.REPORTNOTEXISTS)
            {
                string strMessage = Properties.Resources.STR_JBPS_ERROR_ANALYSIS_NOT_EXISTS + "\n" + reportPath + "/" + PELMELIOQueryConnection.ViewName;
                throw new PELMELIOException(null,  strMessage,null);
            }

            if (vStatus == ViewChangeStatus.VIEWNOTEXISTS)
            {
                string strMessage = Properties.Resources.STR_JBPS_ERROR_VIEW_NOT_EXISTS + "\n" + reportPath + "/" + PELMELIOQueryConnection.ViewName;
                throw new PELMELIOException(null,  strMessage,null);
            }

            // An Excel replace rebuilds the view at its recorded cell range through DoReplaceView
            // and skips the rest of this method.
            if (oSVConnOffice.GetOfficeApplication() is Excel.Application && bReplace)
            {
                DoReplaceView();
                return;
            }

            // The stored view structure is updated from the server's current view definition
            // before the checks below and before the walk options are built from it.
            if (!string.IsNullOrEmpty(PELMELIOQueryConnection.ReportPath))
            {
                var viewIden = new MetadataSvsOpts();
                var vDesc =
                    new TableViewDescriptor((TableViewDefn) PELMELIOSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath,
                                                                            PELMELIOQueryConnection.ViewName, viewIden, false));

                var cvs = (BITabularViewStructure) PELMELIOQueryConnection.ViewStructure;
                cvs.UpdateTabularViewStructure(vDesc);
            }

            // The checks below run only when updating in place; a replace goes straight to data
            // generation.
            if (!bReplace)
            {
                vStatus = IsViewChanged();
                if (vStatus == ViewChangeStatus.EXCEPTIONTHROW) return;


                if (vStatus == ViewChangeStatus.VIEWCHANGED)
                {
                    string msg = Properties.Resources.STR_JBPS_VIEW_DEFN_CHANGED + "\n" + reportPath + "/" + PELMELIOQueryConnection.ViewName;
                    throw new PELMELIOException(null, msg, null);
                }

                // Prompt definitions are checked only for views that are neither ExcelPivot nor
                // ExcelTable and not from the ad hoc designer.
                if (PELMELIOQueryConnection.RenderFormat != RenderFormat.ExcelPivot && PELMELIOQueryConnection.RenderFormat != RenderFormat.ExcelTable && PELMELIOQueryConnection.ImportSource != ViewImportSource.AdHocDesigner)
                {
                    PromptDefnChangeStatus pStatus = IsPromptDefnChanged();
                    if (pStatus == PromptDefnChangeStatus.PROMPTREMOVED && !bReplace)
                        throw new PELMELIOException(null, Properties.Resources.STR_JBPS_PROMPT_DEFN_REMOVED,null);
                    // if prompt was removed , no refresh was allowed but the saved selection was copied 
                    if (pStatus != PromptDefnChangeStatus.NOTCHANGED)
                    {
                        // Before throwing, each table's stored prompts are cleared and its custom
                        // data rewritten.
                        foreach (ISVObject table in mTables)
                        {
                            var tempQu = new QueryConnection(table.CustomData);
                            tempQu.ViewStructure.Prompts = new List<SVPrompt>();
                            table.CustomData = tempQu.Serialize();
                        }
                        string msg = Properties.Resources.STR_JBPS_PROMPT_DEFN_CHANGED + "\n" + reportPath + "/" + PELMELIOQueryConnection.ViewName;

                        throw new PELMELIOException(null, msg, null);
                    }
                    if (pStatus == PromptDefnChangeStatus.PROMPTCHANGED || pStatus == PromptDefnChangeStatus.EXCEPTIONTHROW)
                    {
                        if (!bReplace)
                            throw new PELMELIOException(null, Properties.Resources.STR_JBPS_PROMPT_DEFN_CHANGED,null);
                    }
                }
            }

            // get updated view datamodel and send back only one spreadsheet worth of XML
            var option = new CubeWalkerHelperOption((BITabularViewStructure)PELMELIOQueryConnection.ViewStructure);
            // IsRefresh, set below, is true only when updating in place, and GenerateXML uses it
            // to decide showRowHeader.
            option.IsPPt = PELMELIOExtension.OfficeInfo.OfficeApplicationType != OfficeApplications.Excel;
            option.RenderFormat = PELMELIOQueryConnection.RenderFormat;

            //clear variables and rebuild for every table.
            if (bReplace)
            {
                option.IsRefresh = false;
            }
            else
            {
                option.IsRefresh = true;
            }

            
            String[] data = null;

            if (PELMELIOQueryConnection.ImportSource == ViewImportSource.Catalog)
            {
                if (option.RenderFormat == RenderFormat.ExcelTable || option.RenderFormat == RenderFormat.ExcelPivot)
                {
                    //do not  PELMELIOQueryConnection.FlattenXML, for Report not populated the PELMELIOQueryConnection.FlattenXML yet
                    //we have to do for the first time only
                    var defn =  PELMELIOQueryConnection.DefnXML;
                    var xlPvtInfo = new ExcelPivotInfo();
                    xlPvtInfo = PopulateViewDefn(PELMELIOQueryConnection.ViewName, PELMELIOQueryConnection.ReportPath, option);
                    DataModel dataModel = PELMELIOSvsMgr.GetViewModelWithXML(xlPvtInfo.DefnXML, "tableView!1");
                    data = GenerateXML(dataModel, option);
                
                }
                else
                {
                    // Other Catalog formats take their model from GetDataModelForRefresh.
                    DataModel dataModel = GetDataModelForRefresh();
                    data = GenerateXML(dataModel, option);
                }
            }
            else
            {
                //it is case of Save 
                if (option.RenderFormat == RenderFormat.ExcelTable || option.RenderFormat == RenderFormat.ExcelPivot)
                {
                    // For views not from the catalog, the flattened definition comes from
                    // FlattenXML or is derived from the pivot view pivotTableView!1 of DefnXML,
                    // and the walk is forced to first-insert pivot options with row headers.
                    String crpValue = PELMELIOQueryConnection.DefnXML;
                    String pivotCrpValue = PELMELIOQueryConnection.FlattenXML;

                    if (string.IsNullOrEmpty(pivotCrpValue))
                    {
                        pivotCrpValue = PELMELIOSvsMgr.getFlattennedReportCriteriaXMLWithXML(crpValue, "pivotTableView!1", null);
                    }
                    DataModel dataModel = PELMELIOSvsMgr.GetViewModelWithXML(pivotCrpValue, "tableView!1");
                   
                    //could be case of Answers Save (Defn XML is Pivot format) now Report in pivot
                    option.RenderFormat = RenderFormat.ExcelPivot;
                    option.IsRefresh = false;
                    option.IsPPt = false;
                    option.AddRowHeader = true;
                    PELMELIOQueryConnection.DefnXML = pivotCrpValue;
                    data = GenerateXML(dataModel, option);
                    // GenerateXML reads PELMELIOQueryConnection.DefnXML to build its metadata
                    // reference, so the flattened XML is swapped in only for that call. The
                    // original definition is then put back so that it is what gets serialized.
                    PELMELIOQueryConnection.DefnXML = crpValue; //Answers Save - 1323- Spr1407-4, 
                }
                else
                {
                    DataModel dataModel = GetDataModelForRefresh();

                    data = GenerateXML(dataModel, option);
                }
            }
                            

            // this check added as we sometimes dont get data back ( filter conditions )
            if (data == null)
            {
                // A null result throws a plain Exception with the STR_JBPS_EMPTY_RESULT message;
                // GenerateXML gives null, for instance, when the model is not a cube model.
                throw new Exception(Properties.Resources.STR_JBPS_EMPTY_RESULT);
            }

            int k;
            k = 0;
            int numSections = 0;
            int startRow = 0, startCol = 0;

            // For a Catalog replace the view structure is repopulated from the current definition
            // before it is serialized into the new tables.
            if (PELMELIOQueryConnection.ImportSource == ViewImportSource.Catalog && bReplace)
                PopulateViewStructure(ViewImportSource.Catalog, PELMELIOSvsMgr, GetViewDefn(PELMELIOSvsMgr, UseResolver()));
            // Worked example: three tables holding sections 0, 1 and 2, new data with five
            // sections. Updating reloads sections 0 to 2 in place, numSections ends at 2, and
            // sections 3 and 4 are appended. With two new sections instead, the section 2 table is
            // deleted, numSections ends at 1 and nothing is appended. Replacing inserts new tables
            // for sections 0 to 2 at the old tables' positions, deletes the old ones and appends 3
            // and 4 the same way.
            foreach (ISVTable sVTable in mTables)
            {
                var oTab = (ISVObject2) sVTable;
                var QC = new QueryConnection(oTab.CustomData);
               
                if (bReplace)
                {
                    if (k < data.Length)
                    {
                        // The new table takes the old one's top and left before the old one is
                        // deleted, so each section keeps its place.
                        var oTab1 = oSVConnOffice.InsertTable(null,
                                                                 "Oracle.SmartView.OBIEE.TelraLin",
                                                                 data[k]) as ISVObject2;
                        PELMELIOQueryConnection.CurrentSectionIndex = k;
                        numSections = k;
                        oTab1.CustomData = PELMELIOQueryConnection.Serialize();
                        oTab1.top = oTab.top;
                        oTab1.left = oTab.left;
                    }
                    k++;
                    oTab.Delete();
                }
                else
                {
                    if (QC.CurrentSectionIndex < data.Length)
                    {
                        /*ANALYZE CONTENT - REFRESH ALL DELETES DATA IN THE UNREFRESHED SPREADSHEET*/
                        // Get the start and end row for the exsisting section before loadind data
                        ISVTableSpreadsheet sVTableSpreadsheet = oTab as ISVTableSpreadsheet;
                        if (sVTableSpreadsheet != null)
                        {
                            var rangeSpec = sVTableSpreadsheet.range;
                            startCol = rangeSpec.ColStart;
                            // endRow is the zero-based row just below this section; the largest
                            // value over all tables becomes the row from which appended sections
                            // start, after SECTION_SPACES blank rows. startCol comes from
                            // whichever spreadsheet table was seen last.
                            var endRow = rangeSpec.RowStart + rangeSpec.NumRows;
                            if (endRow > startRow)
                            {
                                startRow = endRow;
                            }
                        }

                        // Word tables are refreshed through ISVObject3.RefreshData; Excel and
                        // PowerPoint tables load the new data through LoadData.
                        if(PELMELIOExtension.OfficeInfo.OfficeApplicationType != OfficeApplications.Word)
                            oTab.LoadData(data[QC.CurrentSectionIndex], true);
                        else
                        {
                            ((ISVObject3)oTab).RefreshData(data[QC.CurrentSectionIndex]);
                        }
                        PELMELIOQueryConnection.CurrentSectionIndex = QC.CurrentSectionIndex;
                        oTab.CustomData = PELMELIOQueryConnection.Serialize();
                        // numSections tracks the highest section index still present, so appending
                        // starts at the section after it.
                        numSections = numSections < QC.CurrentSectionIndex
                                          ? QC.CurrentSectionIndex
                                          : numSections;
                    }
                    else
                    {
                        oTab.Delete();
                    }
                }
            }

            //if there is slice data left over from PELMELIOQueryConnection, thi will 
            //create it.
            if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
            {
                var range = new EssCellRange();
                range.ColStart = startCol;
                range.RowStart = startRow + SECTION_SPACES;
                    
                var oSV2 = oSVConnOffice as ISVConnOffice3;
                // Each appended section is written below the previous one: getRangeForTable reads
                // its rows and columns and RowStart moves past them plus SECTION_SPACES. Example:
                // startRow 14 puts section 3 at row 16; if it has 5 rows, section 4 goes to 23.
                for (k = numSections + 1; k < data.Length; k++)
                {
                    if (oSV2 != null)
                    {
                        SVSpreadsheetTable sVTable = oSV2.InsertSpreadsheetTable(null, range,
                                                                                 "Oracle.SmartView.OBIEE.TelraLin",
                                                                                 data[k]);
                        var so = (ISVObject) sVTable;

                        PELMELIOQueryConnection.CurrentSectionIndex = k;
                        so.CustomData = PELMELIOQueryConnection.Serialize();

                        range = getRangeForTable(data[k], range);
                        range.RowStart = range.RowStart + range.NumRows + BITableView.SECTION_SPACES;
                    }
                }
            }
            else
            {
                // Outside Excel, appended sections are inserted at the default position with no
                // layout.
                for (k = numSections + 1; k < data.Length; k++)
                {
                    SVSpreadsheetTable sVTable = oSVConnOffice.InsertTable(null,
                                                                           "Oracle.SmartView.OBIEE.TelraLin",
                                                                           data[k]);
                    PELMELIOQueryConnection.CurrentSectionIndex = k;
                    ((ISVObject) sVTable).CustomData = PELMELIOQueryConnection.Serialize();                     
                }
            }

            //WHEN REFRESHING CONTENT, SHOW SECTIONS IN SEPARATE SHEET
            //To make sure we set source cell of pivot table, as this has to work for newly created pivot table
            //here we have to use SourceData() of pivotTable ( we can nt set it to excelrange), it has to go
            //from Sreadsheet Table. UsedRange returns selected range (i.e. selected for createting pivottable)
            if (option.RenderFormat == RenderFormat.ExcelPivot)
            {
                // The pivot sheet is the part of destinationSheetName before the vertical bar;
                // each pivot on it gets the refreshed source range as an external R1C1 address and
                // is refreshed, and a failure on one pivot does not stop the others.
                if (PELMELIOQueryConnection.viewLocation != null &&
                    PELMELIOQueryConnection.viewLocation.destinationSheetName != "")
                {
                    var oXLmain = (Excel.Application) oSVConnOffice.GetOfficeApplication();

                    string[] sheets = PELMELIOQueryConnection.viewLocation.destinationSheetName.Split('|');

                    Excel.Range NewUsedRange = GetNewSourceRangeForExcelPivot();

                    var rSource = (Excel.Worksheet) oXLmain.ActiveWorkbook.Sheets[sheets[0]];
                    var pvtTables = (Excel.PivotTables)rSource.PivotTables(Type.Missing);
                    
                    if (pvtTables.Count > 0)
                    {
                        for (int i = 1; i <= pvtTables.Count; i++)
                        {
                            try
                            {
                                // The pivot takes the refreshed source, which may hold more rows
                                // than the one it was built on.
                                pvtTables.Item(i).SourceData = NewUsedRange.Address[true, true, Excel.XlReferenceStyle.xlR1C1, true];
                                pvtTables.Item(i).RefreshTable();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the data sheet from sourceSheetName and the pivot sheet from the sheet part of
        /// destinationSheetName. The first out parameter receives the data sheet and the second the
        /// pivot sheet; both names must be present in viewLocation.
        /// </summary>
        private void GetPivotTableSheets(Excel.Workbook workbook, out Excel.Worksheet oSource, out Excel.Worksheet oDest)
        {
            string[] sheets = PELMELIOQueryConnection.viewLocation.destinationSheetName.Split('|');
            var rDest = (Excel.Worksheet) workbook.Worksheets[sheets[0]];
            oDest = rDest;
            var rSource = (Excel.Worksheet) workbook.Worksheets[PELMELIOQueryConnection.viewLocation.sourceSheetName];
            oSource = rSource;
        }

        /// <summary>
        /// Rebuilds an Excel view in place. Catalog views first drop their cached definition and
        /// flattened XML and repopulate the view structure, so generation starts from the server's
        /// current definition. Old table objects on the source sheet whose connection ID matches
        /// are deleted, with the sheet made visible and active for the deletion and then restored,
        /// and the previously active sheet reactivated. A pivot is rebuilt into its cleared pivot
        /// sheet; a list or table is written again at its recorded start cell. With no recorded
        /// viewLocation nothing is deleted or inserted.
        /// </summary>
        private void DoReplaceView()
        {
            if (PELMELIOQueryConnection.ImportSource == ViewImportSource.Catalog)
            {
                PELMELIOQueryConnection.DefnXML = "";
                PELMELIOQueryConnection.FlattenXML = "";
                PopulateViewStructure(ViewImportSource.Catalog, PELMELIOSvsMgr, GetViewDefn(PELMELIOSvsMgr, UseResolver()));
            }
            // For pivots this data is not used; InsertAsExcelPivot generates its own.
            var stringTable = getDataUsingQueryConnection(PELMELIOQueryConnection);
            if (stringTable == null)
            {
                //App no longer running - return.
                return;
            }
            // get the cell with XML data, xlsheetcell

            if (PELMELIOQueryConnection.viewLocation != null)
            {
                int startCol = PELMELIOQueryConnection.viewLocation.rangeStartCol;
                int startRow = PELMELIOQueryConnection.viewLocation.rangeStartRow;

                var oXlsConnOffice = new SVConnOfficeClass() as ISVConnOffice2;

                var oXLmain = (Excel.Application) oXlsConnOffice.GetOfficeApplication();


                Excel.Workbook wb = oXLmain.ActiveWorkbook;
                Excel.Worksheet sheet = (Excel.Worksheet) wb.ActiveSheet;
                var h_sheet = (Excel.Worksheet) wb.Worksheets[PELMELIOQueryConnection.viewLocation.sourceSheetName];

                foreach (ISVObject obj in ((ISVConnOffice4) oXlsConnOffice).get_SVObjects(h_sheet, "Oracle.SmartView.OBIEE.TelraLin")) 
                {
                    var x = obj as ISVObject2;
                    var Qconn = new QueryConnection(x.CustomData);

                    // The visibility is read before the change so the finally block can restore
                    // it, which keeps a very hidden pivot source hidden after the delete.
                    Excel.XlSheetVisibility visibilityvalue = h_sheet.Visible;
                    if (PELMELIOQueryConnection.ID == Qconn.ID)
                    {
                        try
                        {
                            h_sheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
                            h_sheet.Activate();
                            x.Delete();
                        }
                        catch
                        {
                        }
                        finally
                        {
                            h_sheet.Visible = visibilityvalue;
                            sheet.Activate();
                        }
                    }
                }
                if (PELMELIOQueryConnection.RenderFormat == RenderFormat.ExcelPivot)
                {
                    //refresh case of Excel
                    var sheets = PELMELIOQueryConnection.viewLocation.destinationSheetName.Split('|');
                    var rDest = (Excel.Worksheet) wb.Worksheets[sheets[0]];
                    var sourceSheet = wb.Worksheets[PELMELIOQueryConnection.viewLocation.sourceSheetName] as Excel.Worksheet;
                    rDest.UsedRange.Delete(Type.Missing);
                    if (PELMELIOQueryConnection.ImportSource == ViewImportSource.Catalog)
                        PopulateViewStructure(ViewImportSource.Catalog, PELMELIOSvsMgr, GetViewDefn(PELMELIOSvsMgr, UseResolver()));
                    // The pivot is rebuilt into the same sheet, named by the first part of
                    // destinationSheetName, which was cleared above.
                    InsertAsExcelPivot("", PELMELIOQueryConnection.viewLocation.sourceSheetName , sheets[0]);

                    Utility.ActivateOBIEERibbonAndTOC(true);
                    return;
                }

                if (PELMELIOQueryConnection.RenderFormat != RenderFormat.ExcelPivot)
                {

                    Excel.Range rgInn = (Excel.Range)h_sheet.Cells[startRow, startCol];
                    try
                    {
                        rgInn.Select();
                    }
                    catch { }

                    // The location carries the recorded 1-based start row and column minus one,
                    // and Top -1 tells Insert that the cell is already selected. Example: a start
                    // at C5 gives RowIndex 4 and ColumnIndex 2.
                    var vl = new ViewLocation();
                    vl.RowIndex = startRow - 1;
                    vl.ColumnIndex = startCol - 1;
                    vl.Top = -1;
                    // ExcelTable views are rewritten as a list with the data just generated; other
                    // formats go through Insert with the same data.
                    if (PELMELIOQueryConnection.RenderFormat == RenderFormat.ExcelTable)
                        InsertAsList("", stringTable);
                    else
                        Insert(vl, stringTable);

                    Utility.ActivateOBIEERibbonAndTOC(true);
                    return;
                }
            }
        }

        /// <summary>
        /// Writes the same serialized connection into every table without changing
        /// CurrentSectionIndex, so all of them record one section index.
        /// </summary>
        private void UpdateTableCustomData(QueryConnection qc, ArrayList newTables){
            foreach (ISVTable sVTable in newTables)
            {
                ((ISVObject) sVTable).CustomData = qc.Serialize();
            }
        }

        
        /// <summary>
        /// Calls Secure on each table object in mTables; every entry must be an ISVObject2.
        /// </summary>
        public override void Secure()
        {
            foreach (ISVObject2 sVTable in mTables)
            {
                sVTable.Secure();
            }
        }

        private string[] GenerateSecureXML(int numCells)
        {
            return new string[]{"<grid><slices><slice><applySecure secureText=\"secured\" /></slice></slices></grid>"};       
        }

        /// <summary>
        /// Records the section layout in the query connection and writes it into each table. Each
        /// table gets a PersistSectionData with its position as SectionIndex, and all entries share
        /// one siblings list, which ends up holding every table's ID. Example: tables with IDs a, b
        /// and c give indices 0, 1 and 2, each pointing at the list [a, b, c]. Each table then
        /// receives the connection serialized with CurrentSectionIndex set to its own position,
        /// which Refresh reads back. A null list changes nothing.
        /// </summary>
        public void Persist(ArrayList tables)
        {
            String viewID = PELMELIOQueryConnection.ID;
            if (tables != null)
            {
                int count = 0;
                var secDataList = new ArrayList();
                var siblings = new ArrayList();
                foreach (ISVTable sVTable in tables)
                {
                    var sectionData = new PersistSectionData();
                    var so = (ISVObject) sVTable;
                    sectionData.SectionIndex = count++;
                    siblings.Add(so.ID);
                    sectionData.SiblingSections = siblings;
                    secDataList.Add(sectionData);
                }
                // SectionDataList must be set before the loop below so every serialization
                // includes the full list.
                PELMELIOQueryConnection.SectionDataList = secDataList;

                for (int j = 0; j < tables.Count; j++)
                {
                    PELMELIOQueryConnection.CurrentSectionIndex = j;
                    string savableQC = PELMELIOQueryConnection.Serialize();
                    ((ISVObject) tables[j]).CustomData = savableQC;
                }
            }
        }

        /// <summary>
        /// Reloads the view's tables with a data model fetched for new prompt values and records
        /// the page selections on the connection. With the Replace preference every related table
        /// is deleted and new ones are inserted in section order; otherwise each table refreshes
        /// the section in its custom data, and tables whose section no longer exists are deleted.
        /// Sections beyond those placed are then appended, in Excel below the lowest existing
        /// section after SECTION_SPACES rows. Nothing happens when the connection fails, the model
        /// is null or mTables is empty.
        /// </summary>
        public override void RefreshDataWithNewPrompts(DataModel dataModel,
                                            ViewDescriptor viewDesc, GFPSelections gfp, ArrayList PageSelections, IReportDescriptor repDesc)
        {
            if (!Connect()) return;
            if (dataModel == null) return;
            var oSVConnOffice = new SVConnOfficeClass() as ISVConnOffice2;


            if (mTables.Count > 0)
            {
                ISVTable oldSpread = (ISVTable) mTables[0];
                QueryConnection qcinsert = this.PELMELIOQueryConnection;
                qcinsert.PagesSelection = PageSelections;
                bool showRowHeader = true;
                // Row headers follow the view structure except for ExcelPivot and ExcelTable,
                // which always get them.
                if (qcinsert.RenderFormat != RenderFormat.ExcelPivot && qcinsert.RenderFormat != RenderFormat.ExcelTable)
                {
                    showRowHeader = ((BITabularViewStructure)qcinsert.ViewStructure).ShowRowHeader;

                    var showColumnHeader = ((BITabularViewStructure)qcinsert.ViewStructure).ShowColumnHeader;
                }

                var option = new CubeWalkerHelperOption();
                option.IsPPt = PELMELIOExtension.OfficeInfo.OfficeApplicationType != OfficeApplications.Excel;
                option.AddRowHeader = showRowHeader;
                option.IsRefresh = false;
 
                option.RenderFormat = qcinsert.RenderFormat;

                String[] data = GenerateXML(dataModel, option);

                int count = 0;

                // GetAllRelatedObjects supplies the tables to update; mTables is only checked for
                // being non-empty.
                ArrayList ourTables = GetAllRelatedObjects();

                int curSection = 0;

                int range = 0;
                int startRow = 0, startCol = 0;
                for (int i = 0; i < ourTables.Count; i++)
                {
                    var oy = (ISVObject3) (ISVTable) ourTables[i];
                     
                    QueryConnection qs = new QueryConnection(oy.CustomData);
                    curSection = qs.CurrentSectionIndex;

                    if (qcinsert.RefreshPreference == RefreshOption.Replace)
                    {
                        ((ISVObject2) oy).Delete();

                        if (count < data.Length)
                        {
                            SVSpreadsheetTable newTable = oSVConnOffice.InsertTable(null,
                                                                                    "Oracle.SmartView.OBIEE.TelraLin",
                                                                                    data[count]);
                            qcinsert.CurrentSectionIndex = count;
                            range = count;
                            ((ISVObject) newTable).CustomData = qcinsert.Serialize();
                        }
                        count++;
                    }
                    else
                    {
                        if (curSection < data.Length)
                        {
                            oy.RefreshData(data[curSection]);
                            PELMELIOQueryConnection.CurrentSectionIndex = curSection;
                            oy.CustomData = PELMELIOQueryConnection.Serialize();
                            range = range < curSection ? curSection : range;
                        }
                        else //MUST delete section as data has reduced since last insert. 
                        {
                            // Removing shifts later entries down by one, so i is stepped back to
                            // visit the entry that now holds this index.
                            ourTables.Remove(oy);
                            ((ISVObject2) oy).Delete();
                            i--;
                        }
                    }
                }

                /*ANALYZE CONTENT - REFRESH ALL DELETES DATA IN THE UNREFRESHED SPREADSHEET*/
                // found the exsisting final row and number of rows - we have to keep the space of two rows from
                // exsisting slices - before we wite any new slices.
                foreach (var oSVTable in ourTables)
                {
                    var oSVTableInTable = oSVTable as ISVTableSpreadsheet;
                    if (oSVTableInTable != null)
                    {
                        var rangeSpec = oSVTableInTable.range;
                        startCol = rangeSpec.ColStart;
                        var endRow = rangeSpec.RowStart + rangeSpec.NumRows;
                        if (endRow > startRow)
                        {
                            startRow = endRow;
                        }
                    } 
                }

                if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
                {
                    var range1 = new EssCellRange();
                    range1.ColStart = startCol;
                    range1.RowStart = startRow + SECTION_SPACES;
                    var oSV2 = oSVConnOffice as ISVConnOffice3;
                    // range holds the highest section index placed or refreshed above, so
                    // appending starts at the next one.
                    for (int j = range + 1; j < data.Length; j++)
                    {
                        if (oSV2 != null)
                        {
                            SVSpreadsheetTable sVTable = oSV2.InsertSpreadsheetTable(null, range1,
                                                                                        "Oracle.SmartView.OBIEE.TelraLin",
                                                                                        data[j]);
                            var so = (ISVObject) sVTable;
                           
                            qcinsert.CurrentSectionIndex = j;
                            ((ISVObject)sVTable).CustomData = qcinsert.Serialize();

                            range1 = getRangeForTable(data[j], range1);
                            range1.RowStart = range1.RowStart + range1.NumRows + BITableView.SECTION_SPACES;
                        }
                    }
                }
                else
                {
                    for (int j = range + 1; j < data.Length; j++)
                    {
                        SVSpreadsheetTable sVTable = oSVConnOffice.InsertTable(null,
                                                                               "Oracle.SmartView.OBIEE.TelraLin",
                                                                               data[j]);
                        qcinsert.CurrentSectionIndex = j;
                        ((ISVObject) sVTable).CustomData = qcinsert.Serialize();
                    }
                }
            }
        }

        /// <summary>
        /// Returns a range that starts where rangeIn starts and has the rows and cols of the first
        /// slice in the section XML p. Example: rangeIn at row 16, column 2 and a slice with rows 5
        /// and cols 4 give a 5 by 4 range at the same start. Without a slice element the row and
        /// column counts are not set.
        /// </summary>
        private EssCellRange getRangeForTable(string p, EssCellRange rangeIn)
        {
            var range = new EssCellRange();
            range.RowStart = rangeIn.RowStart;
            range.ColStart = rangeIn.ColStart;

            var doc = new XmlDocument();
            doc.LoadXml(p);
            XmlNodeList slices = doc.GetElementsByTagName("slice");
            if (slices.Count > 0)
            {
                range.NumRows = Convert.ToInt32(slices[0].Attributes["rows"].Value);
                range.NumCols = Convert.ToInt32(slices[0].Attributes["cols"].Value);
            }
            return range;
        }

        /// <summary>
        /// Resolves the table objects of all sections from the sibling IDs stored by Persist.
        /// Because Persist gives every entry the same sibling list, only the first entry is read
        /// and the loop stops after it; an empty section list gives an empty result.
        /// </summary>
        private ArrayList GetAllSections()
        {
            var result = new ArrayList();

            //Get section indices recorded in PELMELIOQueryConnection
            ArrayList sectionIndices = PELMELIOQueryConnection.SectionDataList;

            //Get start section or attach with any one and return.
            var svsConnOffice = new SVConnOfficeClass() as ISVConnOffice2;
            foreach (PersistSectionData ps1 in sectionIndices)
            {
                ArrayList siblings = ps1.SiblingSections;
                foreach (string sib1 in siblings)
                {
                    result.Add(svsConnOffice.get_table(null, sib1));
                }
                break;
            }

            return result;
        }

        /// <summary>
        /// Places an ad hoc designer view. ExcelTable and ExcelPivot data is generated from the
        /// flattened definition with first-insert pivot options; other formats are generated only
        /// when not replacing. An ExcelPivot view writes the flat data and builds the pivot over
        /// it, reusing its sheets on replace; other replaces refresh all related tables through
        /// Refresh(true); a new view goes into Excel at the active cell, or into PowerPoint or Word
        /// as one table or, for several sections, through the layout manager. Generation returning
        /// null stops the method.
        /// </summary>
        internal void Insert(BIAdHocViewDefn bIAdHocViewDefn, bool bReplace)
        {
            var oSVConnOffice = new SVConnOfficeClass() as ISVConnOffice2;
            // get the Office app for inserting the new spreadsheet table
            oSVConnOffice.GetOfficeApplication();
            var insertedTables = new ArrayList();

            DataModel dataModel = bIAdHocViewDefn.Datamodel;

            var option = new CubeWalkerHelperOption();
            option.IsPPt = false; 
            option.AddRowHeader = true;
            option.RenderFormat = bIAdHocViewDefn.RenderFormat;

            String[] data = null;

            if (bIAdHocViewDefn.RenderFormat == RenderFormat.ExcelTable || bIAdHocViewDefn.RenderFormat == RenderFormat.ExcelPivot)
            {
                String pivotCrpValue = bIAdHocViewDefn.FlattenXML;
                if (string.IsNullOrEmpty(pivotCrpValue))
                {
                    // With no stored flattened XML it is derived from the report definition XML
                    // for the view name.
                    pivotCrpValue = PELMELIOSvsMgr.getFlattennedReportCriteriaXMLWithXML(bIAdHocViewDefn.ReportDefnXML, bIAdHocViewDefn.ViewName, null);
                }

                DataModel xlDataModel = PELMELIOSvsMgr.GetViewModelWithXML(pivotCrpValue, "tableView!1");

                //could be case of Answers Save (Defn XML is Pivot format) now Report in pivot
                option.RenderFormat = RenderFormat.ExcelPivot;
                option.IsRefresh = false;
                option.IsPPt = false;
                option.AddRowHeader = true;

                data = GenerateXML(xlDataModel, option);

                if (data == null)
                {
                    return;
                }
            }
            else if(!bReplace)
            {
                data = GenerateXML(dataModel, option);

                // Making sure we have correctly received the data
                if (data == null)
                {
                    return;
                }
            }

            if(bIAdHocViewDefn.RenderFormat == RenderFormat.ExcelPivot)
            {   
                Excel.Application oApp = (Excel.Application) oSVConnOffice.GetOfficeApplication();
                Excel.Worksheet oSheet = null , oSource = null;
                if(!bReplace)
                {
                    // if ExcelPivot - InSert pivot
                    insertedTables = InsertTablesInExcel(data, false);
                    oSheet = (Excel.Worksheet) oApp.ActiveSheet;
                }
                else
                {
                    // GetPivotTableSheets fills its first out parameter with the data sheet, so
                    // oSheet here is the data sheet and the variable oSource holds the pivot
                    // sheet; ConvertToExcelPivot receives them in that order.
                    GetPivotTableSheets(oApp.ActiveWorkbook, out  oSheet, out  oSource);
                    // ConvertToExcelPivot sets the data sheet very hidden, so it is shown and
                    // activated here so its old table objects can be found and deleted and the new
                    // data written at its active cell.
                    oSheet.Visible =  Excel.XlSheetVisibility.xlSheetVisible;
                    oSheet.Activate();
                    ISVObject[] svObjects = ((ISVConnOffice4)oSVConnOffice).get_SVObjects(oSheet, "Oracle.SmartView.OBIEE.TelraLin");
                    if (svObjects != null)
                    {
                        
                        foreach (ISVObject sVobje in svObjects)
                        {
                            ((ISVObject2)sVobje).Delete();
                        }
                    }
                    // isRefresh true keeps InsertTablesInExcel from adding a new sheet, so the
                    // data goes back onto the same data sheet.
                    insertedTables = InsertTablesInExcel(data, true);
                }
                // convert to pivot - change to bReplace flag
                ConvertToExcelPivot(oSheet, bIAdHocViewDefn, oSource);
                Persist(insertedTables);
                return;

            }

            if (bReplace)
            {
                // mTables is loaded with all related table objects because Refresh(true) works
                // through mTables.
                mTables = GetAllRelatedObjects();
                Refresh(true);
                return;
            }

            //From here to end code is for when it is a create new AdHoc view case
            // the application is Excel - just create the Table in the cell in Excel
            if (oSVConnOffice.GetOfficeApplication() is Excel.Application)
            {
                insertedTables = InsertTablesInExcel(data, false);
            }
            else
            {
                // In the multi-section case the tables are created by RenderHelper and
                // insertedTables stays empty for the Persist call below.
                if (data.Length == 1)
                {
                    ISVTable rTable = oSVConnOffice.InsertTable(null, "Oracle.SmartView.OBIEE.TelraLin", data[0]);
                    ISVObject sVObj = (ISVObject) rTable;
                    insertedTables.Add(rTable);
                }
                else
                {
                    var tableOptions = new ArrayList();
                    int width = 0;
                    int minHeight = 1;
                    RenderHelper.CreateViewCollection(PELMELIOSvsMgr, this, data, false, ref tableOptions, ref width, ref minHeight);
                    RenderHelper.RenderViewCollectionUsingLayoutManager(tableOptions, width, minHeight, true);
                }
            }

            Persist(insertedTables);

            //end of code for when it is a create new AdHoc view case.
        }

        /// <summary>
        /// Turns a pivot report definition XML into a table one: the XML is parsed as a report, a
        /// stateful editor session is opened on the view pivotTableView!1, the tabular view type is
        /// switched to TABLE and the resulting report XML is returned.
        /// </summary>
        private string GenerateFlatTableXML(String pivotDefnXML)
        {
            var viewIden = new MetadataSvsOpts();
            MetadataSvs mSvs =  PELMELIOSvsMgr.MetadataSvs;
            var report = (IReport) mSvs.getMetadataObjDefnXML(MetadataObjDefn__Type.REPORT, pivotDefnXML, viewIden);

            ReportEditorSvs repEdtSvs =  PELMELIOSvsMgr.ReportEditorSvs;
            var opts = new ReportEditorSvsOpts();
            opts.Stateful = true;

            repEdtSvs.initialize(report, "pivotTableView!1", opts);

            repEdtSvs.setSelectedTabularViewType(TabularViewType.TABLE);
            return repEdtSvs.getReportXML(true);
        }

        private void ConvertToExcelList(Excel.Worksheet oSheet, Excel.Range tableRange)
        {
            // xlYes tells Excel that the range's first row holds the headers of the new list
            // object.
            oSheet.ListObjects.AddEx(Excel.XlListObjectSourceType.xlSrcRange,
                                     tableRange, false,
                                     Excel.XlYesNoGuess.xlYes,
                                     Type.Missing, Type.Missing);
        }

        /// <summary>
        /// Creates a pivot table over the used range of oSheet, the flat data sheet, at A1 of
        /// destinationSheet (cleared first) or of a new sheet, and records the destination as sheet
        /// name and pivot name joined by a vertical bar. Fields are oriented by position in blocks:
        /// page and section columns first, then row, column and measure columns, so the flat data's
        /// columns must come in that order. Grand totals follow the ad hoc definition. Any error is
        /// shown in a message box.
        /// </summary>
        public void ConvertToExcelPivot(Excel.Worksheet oSheet, BIAdHocViewDefn biAdhocDefn, Excel.Worksheet destinationSheet)
        {
            try
            {
                //PIVOT TABLE COMPLETELY FAILS TO DISPLAY IF EXCEL - OPTIONS - FILE LOCATIONS - XLSTART FOLDER ISNT DEFINED
                oSheet.Unprotect(Type.Missing);
                //OLAP TMPLMGR TIMES OUT WHILE REFRESH ALL REPORTS
                //Set EnableCalculation to true before creating a pivot table.
                oSheet.EnableCalculation = true;

                //PIVOT TABLE COMPLETELY FAILS TO DISPLAY IF EXCEL - OPTIONS - FILE LOCATIONS - XLSTART FOLDER ISNT DEFINED
                //Set EnablePivotTable property to true.
                oSheet.EnablePivotTable = true;
                Excel.Application oXLmain = oSheet.Application;

                try
                {
                    oSheet.Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                }
                catch (Exception e)
                {
                }
                Excel.Range usedRange = oSheet.UsedRange;


                if (destinationSheet == null)
                    destinationSheet = Utility.AddNewSheetAfter(oSheet, oXLmain);
                else
                {
                    destinationSheet.UsedRange.Delete(Type.Missing);
                }
                Excel.Range rDestination = (Excel.Range) destinationSheet.Cells[1, 1];
                Excel.PivotCache pvtCache =
                    oXLmain.ActiveWorkbook.PivotCaches().Add(Excel.XlPivotTableSourceType.xlDatabase, usedRange);

                string pivotName = PELMELIOQueryConnection.ID;
                // There is no second attempt with another name here; a failure goes to the outer
                // catch.
                pvtCache.CreatePivotTable(rDestination, pivotName, Type.Missing, Type.Missing);

                Excel.PivotTable oPvtTbl = (Excel.PivotTable) destinationSheet.PivotTables(pivotName);
                PELMELIOQueryConnection.viewLocation.destinationSheetName = destinationSheet.Name + "|" + pivotName;

                int p1Count = biAdhocDefn.PageDimIds.Count();
                int r1Count = biAdhocDefn.SectionDimIds.Count();
                int c1Count = biAdhocDefn.ColDimIds.Count();
                int x1Count = biAdhocDefn.RowDimIds.Count();
                int m1Count = biAdhocDefn.MsrDimIds.Count();

                int startc1 = 0;
                // Worked example: 1 page, 0 section, 2 row, 1 column and 2 measure IDs give blocks
                // 0 to 0 (field 1 as page), 1 to 2 (fields 2 and 3 as rows), 3 to 3 (field 4 as
                // column) and 4 to 5 (fields 5 and 6 as data). An empty block has its end below
                // its start, so its loop does not run.
                int endc1 = p1Count + r1Count - 1;

                int startc2 = endc1 + 1;
                int endc2 = startc2 + x1Count - 1;

                int startc3 = endc2 + 1;
                int endc3 = startc3 + c1Count - 1; //c1Count

                int startc4 = endc3 + 1;
                int endc4 = endc3 + m1Count;
                // With no measures endc4 is set from the column count of the single cell A1, which
                // is 1, so the data loop covers startc4 and the next index.
                if(m1Count == 0)
                    endc4 = startc4 + rDestination.Columns.Count;

                for (int intKey1 = startc1; intKey1 <= endc1; intKey1++) 
                {
                    ((Excel.PivotField) oPvtTbl.PivotFields(intKey1 + 1)).Orientation = Excel.XlPivotFieldOrientation.xlPageField;
                }
                for (int intKey2 = startc2; intKey2 <= endc2; intKey2++) 
                {
                    ((Excel.PivotField) oPvtTbl.PivotFields(intKey2 + 1)).Orientation = Excel.XlPivotFieldOrientation.xlRowField;
                }
                for (int intKey3 = startc3; intKey3 <= endc3; intKey3++) 
                {
                    ((Excel.PivotField) oPvtTbl.PivotFields(intKey3 + 1)).Orientation = Excel.XlPivotFieldOrientation.xlColumnField;
                }
                for (int intKey4 = startc4; intKey4 <= endc4; intKey4++)
                {
                    ((Excel.PivotField) oPvtTbl.PivotFields(intKey4 + 1)).Orientation = Excel.XlPivotFieldOrientation.xlDataField;
                }

                oPvtTbl.Tag = "Oracle.SmartView.OBIEE.TelraLin";
              
                if (biAdhocDefn.RowGrandTotal)
                {
                    oPvtTbl.RowGrand = true;
                }
                else
                {
                    oPvtTbl.RowGrand = false;
                }
                if (biAdhocDefn.ColGrandTotal)
                {
                    oPvtTbl.ColumnGrand = true;
                }
                else
                {
                    oPvtTbl.ColumnGrand = false;
                }

                oPvtTbl.EnableDrilldown = true; //drill 3280
            }
            catch (Exception Ec)
            {
                Utility.ShowMessage(Ec.Message, Properties.Resources.STR_PELMELIO_ERROR_CAPTION);
            }
        }

        /// <summary>
        /// Blanks the data cells of the pivot's source range. It needs viewLocation with
        /// sourceSheetName and the range recorded by InsertTablesInExcel.
        /// </summary>
        internal void SecureForExcelPivot()
        {
            string sheetName = PELMELIOQueryConnection.viewLocation.sourceSheetName;
            // The first row is skipped because it holds the header, so only data cells are
            // blanked. The end row and column are stored one past the data, so one is subtracted
            // from each; rows a refresh added reach further, to the end of the pivot's source.
            int RangeStartRow = PELMELIOQueryConnection.viewLocation.rangeStartRow + 1; // Avoid HEADER
            int RangeStartCol = PELMELIOQueryConnection.viewLocation.rangeStartCol;
            Excel.Range source = GetNewSourceRangeForExcelPivot();
            int RangeEndtRow = Math.Max(PELMELIOQueryConnection.viewLocation.rangeEndRow - 1, source.Row + source.Rows.Count - 1); // Avoid Extra one
            int RangeEndCol = PELMELIOQueryConnection.viewLocation.rangeEndCol - 1; // Avoid Extra one
            // Worked example with the range from InsertTablesInExcel's example (start row 5,
            // column 3, rangeEndRow 21, rangeEndCol 9) and a source whose used range ends at row
            // 30: rows 6 to 30 of columns 3 to 8 are set to an empty string.
            Excel.Range myRange = Utility.GetRange(sheetName, RangeStartRow, RangeStartCol, RangeEndtRow, RangeEndCol);
            myRange.Value2 = "";
        }

        /// <summary>
        /// Worked example: a recorded start of row 5, column 3 with rangeEndCol 9 on a sheet whose
        /// used range spans rows 1 to 30 gives the range C5:H30. Refresh points each pivot at this
        /// range, and SecureForExcelPivot uses its last row.
        /// </summary>
        internal Excel.Range GetNewSourceRangeForExcelPivot()
        {
            string sheetName = PELMELIOQueryConnection.viewLocation.sourceSheetName;
            int RangeStartRow = PELMELIOQueryConnection.viewLocation.rangeStartRow;
            int RangeStartCol = PELMELIOQueryConnection.viewLocation.rangeStartCol;
            // rangeEndCol is stored as an exclusive bound (see InsertTablesInExcel), so one is
            // subtracted to get the last column. The rows run to the source sheet's last used row,
            // as a refresh may write more or fewer rows than the insert recorded.
            Excel.Range usedRange = Utility.GetRange(sheetName, RangeStartRow, RangeStartCol, RangeStartRow, RangeStartCol).Worksheet.UsedRange;
            int RangeEndtRow = usedRange.Row + usedRange.Rows.Count - 1;
            int RangeEndCol = PELMELIOQueryConnection.viewLocation.rangeEndCol - 1; // Avoid Extra one
            return Utility.GetRange(sheetName, RangeStartRow, RangeStartCol, RangeEndtRow, RangeEndCol) ;
        }

        /// <summary>
        /// Compares the view structure saved with the connection against the view's current
        /// definition on the server and reports VIEWCHANGED at the first difference. Only Catalog
        /// views are checked; others always report NOTCHANGED. The header flag is compared first,
        /// then rows, columns, measures, pages and sections, each position by position. Any error
        /// is shown to the user and reported as EXCEPTIONTHROW, which Refresh treats as a signal to
        /// stop without a further message.
        /// </summary>
        public override ViewChangeStatus IsViewChanged()
        {
            try
            {
                if(PELMELIOQueryConnection.ImportSource != ViewImportSource.Catalog)
                    return ViewChangeStatus.NOTCHANGED;

                MetadataSvsOpts opts = new MetadataSvsOpts();
                TableViewDescriptor viewDesc =
                    new TableViewDescriptor(
                        (TableViewDefn)
                        PELMELIOSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath, PELMELIOQueryConnection.ViewName, opts, false));
                viewDesc.GetMetadataType();
                viewDesc.GetEdges();
          
                var cvs =
                    (BITabularViewStructure) PELMELIOQueryConnection.ViewStructure;
                var vcPages = cvs.Pages;
                var vcSections = cvs.Sections;
                var vcRows = cvs.Rows;
                var vcColumns = cvs.Columns;
                var vcMeasures = cvs.Measures;

                EdgeDefn  vdPages = viewDesc.GetEdge(EdgeType.PAGE_EDGE);
                EdgeDefn  vdSections = viewDesc.GetEdge(EdgeType.SECTION_EDGE);
                EdgeDefn  vdRows = viewDesc.GetEdge(EdgeType.ROW_EDGE);
                EdgeDefn  vdColumns = viewDesc.GetEdge(EdgeType.COLUMN_EDGE);
                List<MeasureDefn> vdMeasures = viewDesc.GetMeasures();

                // The nullable flag counts as true only when it is set and true; null compares as
                // false.
                bool vShow= ((bool?)vdRows.ShowColumnHeader)==true;
                

                if (vShow != cvs.ShowRowHeader)
                    return ViewChangeStatus.VIEWCHANGED;

                if (CheckColsChanged(vcRows, vdRows) == ViewChangeStatus.VIEWCHANGED) return ViewChangeStatus.VIEWCHANGED;
                if (CheckColsChanged(vcColumns, vdColumns) == ViewChangeStatus.VIEWCHANGED) return ViewChangeStatus.VIEWCHANGED;
                if (CheckMeasuresChanged(vcMeasures, vdMeasures) == ViewChangeStatus.VIEWCHANGED) return ViewChangeStatus.VIEWCHANGED;
                if (CheckColsChanged(vcPages, vdPages) == ViewChangeStatus.VIEWCHANGED) return ViewChangeStatus.VIEWCHANGED;
                if (CheckColsChanged(vcSections, vdSections) == ViewChangeStatus.VIEWCHANGED) return ViewChangeStatus.VIEWCHANGED;
            }
            catch (PELMELIOException be)
            {
                Utility.ShowMessage(be.ExceptionMessage(),
                                    Properties.Resources.STR_PELMELIO_ERROR_CAPTION,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return ViewChangeStatus.EXCEPTIONTHROW;
            }
            catch (Exception Ec)
            {
                Utility.ShowMessage(Ec.Message, Properties.Resources.STR_PELMELIO_ERROR_CAPTION);
                return ViewChangeStatus.EXCEPTIONTHROW;
            }

            return ViewChangeStatus.NOTCHANGED;
        }

        /// <summary>
        /// Compares saved measure IDs with the current ones by count, then by position, trimming
        /// each saved ID first. A null saved list counts as unchanged when the view now has no
        /// measures, or when the connection's view type is Table. Example: saved entries "M1 " and
        /// "M2" match current M1, M2 after trimming; current M2, M1 reports VIEWCHANGED at position
        /// 0.
        /// </summary>
        private ViewChangeStatus CheckMeasuresChanged(ArrayList oldMeasureCols, List<MeasureDefn> currMeasureCols)
        {
            if (oldMeasureCols == null)
            {
                if(currMeasureCols==null || currMeasureCols.Count==0)
                    return ViewChangeStatus.NOTCHANGED;
            }

            if (oldMeasureCols == null && PELMELIO.Common.ViewType.Table == PELMELIOQueryConnection.VwType) //application=concepts -adding new measure is OK
                return ViewChangeStatus.NOTCHANGED;

            if (oldMeasureCols.Count != currMeasureCols.Count)
                return ViewChangeStatus.VIEWCHANGED;

            for (int i = 0; i < oldMeasureCols.Count; i++)
            {
                String iCurrCol = currMeasureCols[i].ColumnID;
                String iOldCol = oldMeasureCols[i].ToString().Trim();
                if (iCurrCol != iOldCol)
                {
                    return ViewChangeStatus.VIEWCHANGED;
                }
            }
            return ViewChangeStatus.NOTCHANGED;
        }

        /// <summary>
        /// Compares saved column IDs with the layers of a current edge by count, then by position,
        /// trimming each saved ID. A null current column ID matches an empty saved one, and both
        /// sides null means unchanged. Any exception, such as a null saved list against an edge
        /// that has layers, is reported as NOTCHANGED.
        /// </summary>
        private ViewChangeStatus CheckColsChanged(ArrayList oldCols, EdgeDefn currCols)
        {
            try
            {
                if (oldCols == null && currCols.Layers == null) 
                    //application=concepts -applicatio n does not handle pages,sections
                    return ViewChangeStatus.NOTCHANGED;
                if (oldCols != null && oldCols.Count != currCols.Layers.Count)
                    return ViewChangeStatus.VIEWCHANGED;

                for (int i = 0; i < oldCols.Count; i++)
                {
                    String iCurrCol = ((LayerDefn) currCols.Layers[i]).ColumnID;
                    String iOldCol = oldCols[i].ToString().Trim();
                    if (iCurrCol != iOldCol)
                    {
                        if (!(iCurrCol == null && iOldCol == ""))
                            return ViewChangeStatus.VIEWCHANGED;
                    }
                }
                return ViewChangeStatus.NOTCHANGED;
            }
            catch (Exception e)
            {
                return ViewChangeStatus.NOTCHANGED;
            }
        }
    }
}
