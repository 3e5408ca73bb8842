/*
 * Drives an Office host through the Smart View interop: one routine builds a pivot table on the
 * active Excel sheet from a text file read over ODBC, and the other gathers Smart View objects of
 * a given type from the active document and secures each one that supports it. Both routines get
 * the host application from a new SVConnOffice and cast it.
 */
using System.Collections;

using PELMELIO.Common;
using Oracle.SmartView.Interop.SVRC;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;

namespace PELMELIO
{
    public static class TestArea
    {
        /// <summary>
        /// Init casts the host to Excel without a check, so it needs Excel with an open workbook
        /// and an active worksheet.
        /// </summary>
        public static void Init()
        {
            // Get the active excel sheet
            ISVConnOffice2 svConnOffice = new SVConnOffice();
            object objAppIntegrator = svConnOffice.GetOfficeApplication();

            Application excelApp = (Application)objAppIntegrator;

            Worksheet oWSheet = (Worksheet)excelApp.ActiveSheet;

            // The cache is created as external with no source data, so Connection and CommandText
            // must be set on it before CreatePivotTable is called.
            PivotCache pvtCach = excelApp.ActiveWorkbook.PivotCaches().Add(
                XlPivotTableSourceType.xlExternal, System.Reflection.Missing.Value);

            // The text driver treats the directory given in DBQ as the database, so each file in
            // it is a table.
            string OdbcConString = "ODBC;Driver={Microsoft Text Driver (*.txt; *.csv)};DBQ=c:\\temp;" +
                        "DefaultDir=c:\\temp;DriverId=27;FIL=text;MaxBufferSize=2048;PageTimeout=5";

            // Backticks quote the file name because it contains a dot.
            string strSQL = "SELECT * FROM `pivottest.txt`";

            //http://msdn2.microsoft.com/en-us/library/microsoft.office.interop.excel.pivotcache.connection.aspx
            pvtCach.Connection = OdbcConString;
            pvtCach.CommandText = strSQL;
            pvtCach.CreatePivotTable(oWSheet.Cells[2, 6], "MyPivotNew",
                                     System.Reflection.Missing.Value, System.Reflection.Missing.Value);

            // Fields are set by position, so the text file's column order decides the layout:
            // field 1 becomes columns, field 2 rows, and fields 3 and 4 data.
            PivotTable pvtTable = (PivotTable)oWSheet.PivotTables("MyPivotNew");

            ((PivotField)pvtTable.PivotFields(1)).Orientation = XlPivotFieldOrientation.xlColumnField;
            ((PivotField)pvtTable.PivotFields(2)).Orientation = XlPivotFieldOrientation.xlRowField;
            ((PivotField)pvtTable.PivotFields(3)).Orientation = XlPivotFieldOrientation.xlDataField;
            ((PivotField)pvtTable.PivotFields(4)).Orientation = XlPivotFieldOrientation.xlDataField;

            // Grand totals are shown on both axes.
            pvtTable.RowGrand = true;
            pvtTable.ColumnGrand = true;
            pvtTable.EnableDrilldown = true;
        }

        public static void Secure(PELMELIOServiceManager svsMgr)
        {
            // Any failure in this routine is rethrown, so the caller learns that securing did not
            // complete.
            try
            {
                SVConnection svConn = new SVConnection();
                ISVConnOffice2 svConnOffice = new SVConnOffice();
                object objAppIntegrator = svConnOffice.GetOfficeApplication();
                object ActiveDocument = null;

                // The host is tried as Excel, then PowerPoint, then Word; only the Excel branch
                // assigns ActiveDocument, so for other hosts it stays null.
                try
                {
                    Excel.Application excelApp = (Excel.Application)objAppIntegrator;
                    ActiveDocument = (Excel.Worksheet)excelApp.ActiveSheet;
                }
                catch
                {
                    try
                    {
                        PowerPoint.Application powerPointApp = (PowerPoint.Application)objAppIntegrator;
                    }
                    catch
                    {
                        try
                        {
                            Word.Application wordApp = (Word.Application)objAppIntegrator;
                        }
                        catch
                        {
                            //This is the fall through so do nothing just end
                        }
                    }
                }

                IEnumerable objObjects = svConnOffice.get_SVObjects(ActiveDocument, "Oracle.SmartView.OBIEE.TelraLin");

                // Each item is cast to ISVObject by the foreach, so an item of another type throws
                // and the outer catch passes the failure to the caller.
                foreach (ISVObject svObj in objObjects)
                {
                    // Only objects that implement ISVObject2 expose Secure; the rest are skipped.
                    if (svObj is ISVObject2)
                    {
                        ((ISVObject2)svObj).Secure();
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
