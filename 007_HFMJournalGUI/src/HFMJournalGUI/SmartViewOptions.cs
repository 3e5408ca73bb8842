/*
 * Exposes native option getters and setters from HsAddin.dll and an enum of the numeric option
 * indices they take. Every argument is marshaled as a VARIANT through UnmanagedType.Struct, so
 * values travel as boxed objects and the read value comes back as an object.
 */
using System.Runtime.InteropServices;
namespace HFMJournalGUI
{
    class SmartViewOptions
    {       
        /// <summary>
        /// Fills value with the current setting for option in the given sheet scope; the long
        /// return comes straight from the native call.
        /// </summary>
        [DllImport("HsAddin.dll")]
        internal extern static long HypGetOption([MarshalAs(UnmanagedType.Struct)] object option, [MarshalAs(UnmanagedType.Struct)] out object value, [MarshalAs(UnmanagedType.Struct)] object sheetName);
        /// <summary>
        /// Counterpart of HypGetOption that takes value as an input instead of an out parameter.
        /// </summary>
        [DllImport("HsAddin.dll")]
        internal extern static long HypSetOption([MarshalAs(UnmanagedType.Struct)] object option, [MarshalAs(UnmanagedType.Struct)] object value, [MarshalAs(UnmanagedType.Struct)] object sheetName);


        /// <summary>
        /// Indices are not contiguous: 1 to 23, 30 to 39 and 101 to 110, so casting an arbitrary
        /// integer may give an undefined member. Names like HSV_19 just hold their number.
        /// </summary>
        internal enum HYP_SVC_OPTIONS_INDEX
        {
            HSV_ZOOMIN = 1,
            HSV_INCLUDE_SELECTION = 2,
            HSV_WITHIN_SELECTEDGROUP = 3,
            HSV_REMOVE_UNSELECTEDGROUP = 4,
            HSV_INDENTATION = 5,
            HSV_SUPPRESSROWS_MISSING = 6,
            HSV_SUPPRESSROWS_ZEROS = 7,
            HSV_SUPPRESSROWS_UNDERSCORE = 8,
            HSV_SUPPRESSROWS_NOACCESS = 9,
            HSV_SUPPRESSROWS_REPEATEDMEMBERS = 10,
            HSV_SUPPRESSROWS_INVALID = 11,
            HSV_ANCESTOR_POSITION = 12,
            HSV_MISSING_LABEL = 13,
            HSV_NOACCESS_LABEL = 14,
            HSV_CELL_STATUS = 15,
            HSV_MEMBER_DISPLAY = 16,
            HSV_INVALID_LABEL = 17,
            HSV_SUBMITZERO = 18,
            HSV_19 = 19,
            HSV_20 = 20,
            HSV_PRESERVE_FORMULA_COMMENT = 21,
            HSV_22 = 22,
            HSV_FORMULA_FILL = 23,
            HSV_EXCEL_FORMATTING = 30,
            HSV_RETAIN_NUMERIC_FORMATTING = 31,
            HSV_THOUSAND_SEPERATOR = 32,
            HSV_NAVIGATE_WITHOUTDATA = 33,
            HSV_ENABLE_FORMATSTRING = 34,
            HSV_ENHANCED_COMMENT_HANDLING = 35,
            HSV_ADJUSTCOLUMNWIDTH = 36,
            HSV_DECIMALPLACES = 37,
            HSV_SCALE = 38,
            HSV_MOVEFORMATS_ON_ADHOC = 39,
            HSV_DOUBLECLICK_FOR_ADHOC = 101,
            HSV_UNDO_ENABLE = 102,
            HSV_103 = 103,
            HSV_LOGMESSAGE_DISPLAY = 104,
            HSV_ROUTE_LOGMESSAGE_TO_FILE = 105,
            HSV_CLEAR_LOG_ON_NEXTLAUNCH = 106,
            HSV_REDUCE_EXCEL_FILESIZE = 107,
            HSV_ENABLE_RIBBON_CONTEXT = 108,
            HSV_DISPLAY_HOMEPANEL_ONSTARTUP = 109,
            HSV_SHOW_COMMENTDIALOG_ON_REFRESH = 110,
        }
    }
}
