// Stand-in for the Office object model (Microsoft.Office.Interop.Excel enums) for this build;
// values as the Excel type library defines them.
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Each enum holds only a few of the values that the Excel enum of the same name defines.
    /// </summary>
    public enum XlCellType { xlCellTypeLastCell = 11 }

    public enum XlFileFormat { xlOpenXMLWorkbook = 51 }

    public enum XlListObjectSourceType { xlSrcRange = 1 }

    public enum XlMousePointer { xlDefault = -4143, xlWait = 2 }

    public enum XlPivotFieldOrientation { xlHidden = 0, xlRowField = 1, xlColumnField = 2, xlPageField = 3, xlDataField = 4 }

    public enum XlPivotTableSourceType { xlDatabase = 1, xlExternal = 2 }

    public enum XlSaveAsAccessMode { xlNoChange = 1, xlExclusive = 3 }

    public enum XlSheetType { xlWorksheet = -4167 }

    public enum XlSheetVisibility { xlSheetVisible = -1, xlSheetHidden = 0, xlSheetVeryHidden = 2 }

    public enum XlSubtototalLocationType { xlAtBottom = 2 }

    public enum XlTextParsingType { xlDelimited = 1 }

    public enum XlTextQualifier { xlTextQualifierDoubleQuote = 1 }

    public enum XlYesNoGuess { xlGuess = 0, xlYes = 1 }

    public enum XlPasteType { xlPasteAll = -4104 }

    public enum XlPasteSpecialOperation { xlPasteSpecialOperationNone = -4142 }
}
