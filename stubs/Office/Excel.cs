// Stand-in for the Office object model (Microsoft.Office.Interop.Excel) for this build:
// the interfaces and enums the add-ins call. Members the type library returns as VARIANT are
// declared dynamic, as the compiler sees them through embedded interop types; indexed properties
// (Range[...], Resize[...], Address[...], Shapes.Range[...]) are properties returning a small indexer object.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport, Guid("00024500-0000-0000-C000-000000000046"), CoClass(typeof(ApplicationClass))]
    public partial interface Application : _Application, AppEvents_Event
    {
    }

    public partial interface _Application
    {
        Range ActiveCell { get; }
        dynamic ActiveSheet { get; }
        Workbook ActiveWorkbook { get; }
        Range Cells { get; }
        CommandBars CommandBars { get; }
        XlMousePointer Cursor { get; set; }
        bool DisplayAlerts { get; set; }
        bool EnableEvents { get; set; }
        XlReferenceStyle ReferenceStyle { get; set; }
        bool ScreenUpdating { get; set; }
        dynamic Selection { get; }
        Sheets Sheets { get; }
        bool ShowStartupDialog { get; set; }
        dynamic StatusBar { get; set; }
        string Version { get; }
        bool Visible { get; set; }
        Workbooks Workbooks { get; }
        Sheets Worksheets { get; }
    }

    public delegate void AppEvents_SheetSelectionChangeEventHandler(object Sh, Range Target);
    public delegate void AppEvents_SheetBeforeDoubleClickEventHandler(object Sh, Range Target, ref bool Cancel);
    public delegate void AppEvents_WindowActivateEventHandler(Workbook Wb, Window Wn);

    public partial interface AppEvents_Event
    {
        event AppEvents_SheetActivateEventHandler SheetActivate;
        event AppEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClick;
        event AppEvents_SheetChangeEventHandler SheetChange;
        event AppEvents_SheetDeactivateEventHandler SheetDeactivate;
        event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange;
        event AppEvents_WindowActivateEventHandler WindowActivate;
        event AppEvents_WorkbookActivateEventHandler WorkbookActivate;
    }

    public partial interface Workbook : _Workbook
    {
    }

    public partial interface _Workbook
    {
        dynamic ActiveSheet { get; }
        void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null);
        CustomXMLParts CustomXMLParts { get; }
        string FullName { get; }
        string Name { get; }
        Names Names { get; }
        dynamic PivotCaches();
        void SaveAs(object Filename = null, object FileFormat = null, object Password = null, object WriteResPassword = null, object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange, object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null);
        bool Saved { get; set; }
        Sheets Sheets { get; }
        Sheets Worksheets { get; }
    }

    public partial interface Worksheet : _Worksheet
    {
    }

    public partial interface _Worksheet
    {
        void Activate();
        Application Application { get; }
        Range Cells { get; }
        Range Columns { get; }
        void Copy(object Before = null, object After = null);
        bool EnableCalculation { get; set; }
        bool EnablePivotTable { get; set; }
        Range get_Range(object Cell1, object Cell2 = null);
        int Index { get; }
        ListObjects ListObjects { get; }
        void Move(object Before = null, object After = null);
        string Name { get; set; }
        Names Names { get; }
        dynamic Parent { get; }
        void Paste(object Destination = null, object Link = null);
        void PasteSpecial(object Format = null, object Link = null, object DisplayAsIcon = null, object IconFileName = null, object IconIndex = null, object IconLabel = null, object NoHTMLFormatting = null);
        dynamic PivotTables(object Index = null);
        void Protect(object Password = null, object DrawingObjects = null, object Contents = null, object Scenarios = null, object UserInterfaceOnly = null, object AllowFormattingCells = null, object AllowFormattingColumns = null, object AllowFormattingRows = null, object AllowInsertingColumns = null, object AllowInsertingRows = null, object AllowInsertingHyperlinks = null, object AllowDeletingColumns = null, object AllowDeletingRows = null, object AllowSorting = null, object AllowFiltering = null, object AllowUsingPivotTables = null);
        bool ProtectContents { get; }
        bool ProtectDrawingObjects { get; }
        bool ProtectScenarios { get; }
        RangeIndexer Range { get; }
        Range Rows { get; }
        Shapes Shapes { get; }
        XlSheetType Type { get; }
        void Unprotect(object Password = null);
        Range UsedRange { get; }
        XlSheetVisibility Visible { get; set; }
    }

    public partial interface Range
    {
        void Activate();
        AddressIndexer Address { get; }
        dynamic Clear();
        dynamic Copy(object Destination = null);
        dynamic Delete(object Shift = null);
        dynamic ID { get; set; }
        dynamic NumberFormat { get; set; }
        dynamic PasteSpecial(XlPasteType Paste = XlPasteType.xlPasteAll, XlPasteSpecialOperation Operation = XlPasteSpecialOperation.xlPasteSpecialOperationNone, object SkipBlanks = null, object Transpose = null);
        RangeIndexer Resize { get; }
        Range SpecialCells(XlCellType Type, object Value = null);
        dynamic Value { get; set; }
        Worksheet Worksheet { get; }
        dynamic WrapText { get; set; }
    }

    public partial interface Shapes : IEnumerable
    {
        Shape AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height);
        Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height);
        int Count { get; }
        Shape Item(object Index);
        ShapeRangeIndexer Range { get; }
    }

    public partial interface Shape
    {
        string AlternativeText { get; set; }
        Range BottomRightCell { get; }
        void Copy();
        void Delete();
        FillFormat Fill { get; }
        float Height { get; set; }
        Hyperlink Hyperlink { get; }
        float Left { get; set; }
        LineFormat Line { get; }
        string Name { get; set; }
        TextFrame2 TextFrame2 { get; }
        float Top { get; set; }
        Range TopLeftCell { get; }
        MsoShapeType Type { get; }
        float Width { get; set; }
    }

    public partial interface ShapeRange
    {
        string AlternativeText { get; set; }
        int Count { get; }
        Shape Group();
    }

    public partial interface Hyperlink
    {
        string Address { get; set; }
    }

    public partial interface Picture
    {
    }

    public partial interface PivotCaches
    {
        PivotCache Add(XlPivotTableSourceType SourceType, object SourceData = null, object Version = null);
        int Count { get; }
    }

    public partial interface PivotCache
    {
        dynamic CommandText { get; set; }
        dynamic Connection { get; set; }
        PivotTable CreatePivotTable(object TableDestination, object TableName = null, object ReadData = null, object DefaultVersion = null);
    }

    public partial interface PivotTables : IEnumerable
    {
        int Count { get; }
        PivotTable Item(object Index);
    }

    public partial interface PivotTable
    {
        void ClearAllFilters();
        void ClearTable();
        bool ColumnGrand { get; set; }
        bool EnableDrilldown { get; set; }
        dynamic PivotFields(object Index = null);
        bool RefreshTable();
        bool RowGrand { get; set; }
        dynamic SourceData { get; set; }
        void SubtotalLocation(XlSubtototalLocationType Location);
        string Tag { get; set; }
    }

    public partial interface PivotFields
    {
    }

    public partial interface PivotField
    {
        dynamic Orientation { get; set; }
    }

    public partial interface ListObjects : IEnumerable
    {
        ListObject AddEx(XlListObjectSourceType SourceType = XlListObjectSourceType.xlSrcRange, object Source = null, object LinkSource = null, XlYesNoGuess XlListObjectHasHeaders = XlYesNoGuess.xlGuess, object Destination = null, object TableStyleName = null);
        int Count { get; }
    }

    public partial interface ListObject
    {
        string Name { get; set; }
        Range Range { get; }
    }

    public partial interface Names : IEnumerable
    {
        Name Add(object Name = null, object RefersTo = null, object Visible = null, object MacroType = null, object ShortcutKey = null, object Category = null, object NameLocal = null, object RefersToLocal = null, object CategoryLocal = null, object RefersToR1C1 = null, object RefersToR1C1Local = null);
        int Count { get; }
        Name Item(object Index = null, object IndexLocal = null, object RefersTo = null);
    }

    public partial interface Name
    {
        void Delete();
        string Name { get; set; }
        Range RefersToRange { get; }
    }

    public partial interface Window
    {
    }

    /// <summary>An indexed property of the type library returning a Range (Range[Cell1, Cell2], Resize[Rows, Columns]).</summary>
    public partial class RangeIndexer
    {
        private readonly Func<object, object, Range> get;

        public RangeIndexer(Func<object, object, Range> get)
        {
            this.get = get;
        }

        public Range this[object Cell1, object Cell2 = null]
        {
            get { return get(Cell1, Cell2); }
        }
    }

    /// <summary>The Address[RowAbsolute, ColumnAbsolute, ReferenceStyle, External, RelativeTo] property of a Range (R1C1 in its absolute form).</summary>
    public partial class AddressIndexer
    {
        private readonly Func<bool, bool, XlReferenceStyle, bool, string> get;

        public AddressIndexer(Func<bool, bool, XlReferenceStyle, bool, string> get)
        {
            this.get = get;
        }

        /// <summary>
        /// RelativeTo is never passed on, so it has no effect here; in Excel it sets the cell that
        /// a relative R1C1 address counts from.
        /// </summary>
        public string this[object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null]
        {
            get { return get(!(RowAbsolute is bool) || (bool)RowAbsolute, !(ColumnAbsolute is bool) || (bool)ColumnAbsolute, ReferenceStyle, External is bool && (bool)External); }
        }

        /// <summary>
        /// Stands in for reading Address with no arguments, which in Excel gives the absolute A1
        /// form, such as $A$1 or $A$1:$C$3.
        /// </summary>
        public override string ToString()
        {
            return get(true, true, XlReferenceStyle.xlA1, false);
        }
    }

    /// <summary>The Shapes.Range[Index] property: the shapes named or numbered by Index (one or an array).</summary>
    public partial class ShapeRangeIndexer
    {
        private readonly Func<object, ShapeRange> get;

        public ShapeRangeIndexer(Func<object, ShapeRange> get)
        {
            this.get = get;
        }

        public ShapeRange this[object Index]
        {
            get { return get(Index); }
        }
    }
}
