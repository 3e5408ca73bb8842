/*
 * Keeps one process-wide log as rows of an Excel worksheet, which is set up only if the unit-test
 * flag is on when the class is first used. WriteToLog adds a timestamped line and splits it on
 * commas into columns. SaveLog autofits the columns, saves the workbook under a timestamped .xlsx
 * name and closes it. CleanUp releases the COM objects. Every method swallows exceptions, so
 * logging failures pass silently.
 */
using System;
using System.Reflection;

namespace PELMELIO
{
    internal sealed class LogFile
    {
        private static readonly LogFile _instance = new LogFile();

        private Microsoft.Office.Interop.Excel.Application oExcel;
        private Microsoft.Office.Interop.Excel.Workbook oBook;
        private Microsoft.Office.Interop.Excel.Worksheet oSheet;
        private Microsoft.Office.Interop.Excel.Range oRange;

        private LogFile()
        {
            try
            {
                if(PELMELIO.Common.UnitTestCreator.bVBASupportForUT)
                {
                    if (PELMELIOExtension.OfficeInfo.OfficeApplicationType == OfficeApplications.Excel)
                    {
                        // When the host is Excel, the running application is taken through the
                        // Smart View connection instead of starting a new Excel instance.
                        Oracle.SmartView.Interop.SVRC.ISVConnOffice2 owner = (Oracle.SmartView.Interop.SVRC.ISVConnOffice2)new Oracle.SmartView.Interop.SVRC.SVConnOfficeClass();
                        oExcel = (Microsoft.Office.Interop.Excel.Application)owner.GetOfficeApplication();

                    }
                    else
                    {
                        oExcel = new Microsoft.Office.Interop.Excel.Application();

                    }

                    // Turns off Excel prompts so that adding and later saving the workbook do not
                    // wait on dialogs.
                    oExcel.DisplayAlerts = false;

                    oBook = oExcel.Workbooks.Add();
                    oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oBook.ActiveSheet;
                    if (oSheet == null)
                        oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oExcel.Sheets.Add();
                }

            }catch(Exception){}
        }
        public static LogFile GetLogFile()
        {
            return _instance;
        }


        public static void WriteToLog(string str)
        {
            try
            {
                // The first write goes to A1. Later writes go to column A of the row after the
                // used range, so with 3 used rows the line lands in row 4.
                if (_instance.oRange == null && _instance.oSheet != null)
                    _instance.oRange = _instance.oSheet.Cells[1, 1];
                else
                    _instance.oRange = _instance.oSheet.Cells[(_instance.oSheet.UsedRange.Rows.Count + 1), 1];
                // The text is placed in the 40th cell of the target row. TextToColumns then splits
                // it on commas back into columns from A onward, with double quotes keeping a
                // quoted comma inside its field.
                _instance.oRange.Cells[1,40].Value = (DateTime.Now.ToString() + " ," + str);
                _instance.oRange.Cells[1,40].TextToColumns(_instance.oRange, Microsoft.Office.Interop.Excel.XlTextParsingType.xlDelimited
                    , Microsoft.Office.Interop.Excel.XlTextQualifier.xlTextQualifierDoubleQuote, false
                    , System.Type.Missing, System.Type.Missing, true, false, System.Type.Missing, System.Type.Missing
                    , System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);

            }
            catch (Exception) { }
        }

        public  static void SaveLog(string LogFilePath)
        {
            try
            {
                _instance.oSheet.UsedRange.Columns.AutoFit();
                _instance.oExcel.DisplayAlerts = false;

                // The name is the folder, a backslash, a yyyyMMdd-HHmmss timestamp and the
                // _JBIPSUTLog.xlsx suffix.
                String LogFileName = LogFilePath + "\\" + System.DateTime.Now.ToString("yyyyMMdd-HHmmss") + "_JBIPSUTLog.xlsx";
               _instance.oSheet.Parent.SaveAs(LogFileName, Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
               // Closes the workbook with SaveChanges set to true; the cached sheet and range
               // fields are left as they are.
               _instance.oSheet.Parent.Close(true,Type.Missing, Type.Missing);
            }
            catch (Exception) { }
        }
        public static void CleanUp()
        {
            try
            {

                // Releases the range first, then the sheet, workbook and application, so child
                // objects go before their parents; the fields keep their references.
                if (_instance != null)
                {
                    if (_instance.oRange != null)
                        Utils.Utility.SafeComRelease(_instance.oRange);
                    if (_instance.oSheet != null)
                        Utils.Utility.SafeComRelease(_instance.oSheet);
                    if (_instance.oBook != null)
                        Utils.Utility.SafeComRelease(_instance.oBook);
                    if (_instance.oExcel != null)
                        Utils.Utility.SafeComRelease(_instance.oExcel);
                }
            }
            catch (Exception) { }

        }
        ~LogFile()
        {
        }

    }

}
