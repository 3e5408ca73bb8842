/*
 * Declares the Office host kinds, a COM-visible interface with two Boolean-returning operations, a
 * grid cell range and the grid data kinds.
 */
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Office=Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Word;
using Window = Microsoft.Office.Interop.Excel.Window;
using PELMELIO.BIPlusObjects;


#pragma warning disable 618

namespace PELMELIO
{
    public enum OfficeApplications
    {
        Excel,
        Word,
        Powerpoint,
        Other,
        /// <summary>
        /// The members before None are numbered 0 to 3, so default(OfficeApplications) is Excel,
        /// not None.
        /// </summary>
        None = 99
    }

    /// <summary>
    /// The fixed Guid identifies this interface to COM clients. Reordering or changing its methods
    /// breaks clients built against it.
    /// </summary>
    [ComVisible(true)]
    [Guid("AA7ED579-E1C2-4F98-B299-01C641653EB9")]
    public interface ISVOBIEEVBA
    {
        Boolean AutoInsertViews(String serverUrl, String user, String pwd, String LogFilePath, String Expected, String Actual);
        Boolean CompareOutput(String fileName1, String fileName2, String LogFilePath);
    }

    public struct GridRangeArea
    {
        public int rowStart;
        public int colStart;
        public int rowEnd;
        public int colEnd;
    }

    public enum GRID_DATA_TYPE
    {
        MEMBER,
        DATA,
        URL
    }
}
