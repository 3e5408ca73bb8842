// Stand-in for the Office object model (Excel workbooks and worksheets) for this build: workbooks
// and sheets kept in memory that add, open, activate, rename, copy, move and delete.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Xlsx = DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public partial class WorkbooksClass : Workbooks
    {
        private readonly ApplicationClass app;
        private readonly List<WorkbookClass> items = new List<WorkbookClass>();
        private int counter;

        internal WorkbooksClass(ApplicationClass app)
        {
            this.app = app;
        }

        public int Count { get { return items.Count; } }

        public Workbook Add(object Template = null)
        {
            // Template is ignored and the new workbook always gets one blank sheet, whereas Excel
            // uses Template to pick a template file or a sheet type for the new workbook.
            counter++;
            WorkbookClass book = new WorkbookClass(app, "Book" + counter);
            items.Add(book);
            book.sheets.Add();
            book.Activate();
            return book;
        }

        /// <summary>
        /// Opens the file as a workbook with the file's name: an .xlsx/.xlsm gives its sheets (names,
        /// hidden state and cell values); a CSV or text file gives one sheet, named after the file,
        /// holding its comma separated fields (numbers as numbers). A missing file fails as Excel's
        /// Open does; any other file gives an empty sheet.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null, object Editable = null, object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            // Only Filename is used here; ReadOnly, Password, Format and Delimiter, which Excel's
            // Open honours, change nothing.
            WorkbookClass open = items.FirstOrDefault(w => string.Equals(w.FullName, Filename, StringComparison.OrdinalIgnoreCase));
            if (open == null)
            {
                if (!System.IO.File.Exists(Filename))
                    throw new System.Runtime.InteropServices.COMException("'" + Filename + "' could not be found.", unchecked((int)0x800A03EC));
                open = new WorkbookClass(app, Filename);
                items.Add(open);
                string extension = System.IO.Path.GetExtension(Filename).ToLowerInvariant();
                try
                {
                    if (extension == ".xlsx" || extension == ".xlsm")
                        LoadXlsx(open, Filename);
                    else if (extension == ".csv" || extension == ".txt")
                        LoadText((WorksheetClass)open.sheets.Add(), Filename);
                    else
                        open.sheets.Add();
                }
                catch (Exception)
                {
                    Remove(open);
                    throw;
                }
            }
            open.Activate();
            return open;
        }

        /// <summary>Each sheet of the package, in order, with its name, hidden state and cell values (shared, inline, numbers, booleans).</summary>
        private static void LoadXlsx(WorkbookClass book, string path)
        {
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(path, false))
            {
                WorkbookPart part = document.WorkbookPart;
                Xlsx.SharedStringItem[] shared = part.SharedStringTablePart == null ? new Xlsx.SharedStringItem[0]
                    : part.SharedStringTablePart.SharedStringTable.Elements<Xlsx.SharedStringItem>().ToArray();
                foreach (Xlsx.Sheet entry in part.Workbook.Sheets.Elements<Xlsx.Sheet>())
                {
                    WorksheetClass sheet = (WorksheetClass)book.sheets.Add(After: book.sheets.items.LastOrDefault());
                    sheet.Name = entry.Name;
                    if (entry.State != null)
                        sheet.Visible = entry.State.Value == Xlsx.SheetStateValues.VeryHidden ? XlSheetVisibility.xlSheetVeryHidden
                            : entry.State.Value == Xlsx.SheetStateValues.Hidden ? XlSheetVisibility.xlSheetHidden : XlSheetVisibility.xlSheetVisible;
                    int row = 0;
                    foreach (Xlsx.Row line in ((WorksheetPart)part.GetPartById(entry.Id)).Worksheet.Descendants<Xlsx.Row>())
                    {
                        // A row or cell without its reference follows the one before it.
                        row = line.RowIndex != null ? (int)line.RowIndex.Value : row + 1;
                        int column = 0;
                        foreach (Xlsx.Cell cell in line.Elements<Xlsx.Cell>())
                        {
                            string reference = cell.CellReference == null ? null : cell.CellReference.Value, text = cell.CellValue == null ? null : cell.CellValue.Text;
                            if (reference != null)
                            {
                                column = 0;
                                foreach (char ch in reference.TakeWhile(char.IsLetter).Select(char.ToUpperInvariant))
                                    column = column * 26 + ch - 'A' + 1;
                            }
                            else
                                column++;
                            Xlsx.CellValues type = cell.DataType == null ? Xlsx.CellValues.Number : cell.DataType.Value;
                            double number;
                            object value = type == Xlsx.CellValues.SharedString ? shared[int.Parse(text)].InnerText
                                : type == Xlsx.CellValues.InlineString ? cell.InlineString.InnerText
                                : type == Xlsx.CellValues.Boolean ? (object)(text == "1")
                                : type == Xlsx.CellValues.Number && double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number) ? (object)number
                                : text;
                            if (value != null)
                                sheet.Cell(row, column, true).Value = value;
                        }
                    }
                }
            }
            if (book.sheets.Count == 0)
                book.sheets.Add();
            book.sheets.items[0].Activate();
        }

        private static void LoadText(WorksheetClass sheet, string path)
        {
            string[] lines = System.IO.File.ReadAllLines(path);
            for (int r = 0; r < lines.Length; r++)
                sheet.Cell(r + 1, 1, true).Value = lines[r];
            if (lines.Length > 0)
                new RangeClass(sheet, 1, 1, lines.Length, 1).TextToColumns(Comma: true);
            foreach (CellData cell in sheet.cells.Values)
            {
                double number;
                if (cell.Value is string && double.TryParse((string)cell.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
                    cell.Value = number;
            }
            string name = new string(System.IO.Path.GetFileNameWithoutExtension(path).Where(ch => @":\/?*[]".IndexOf(ch) < 0).ToArray());
            if (name.Length > 0)
                sheet.Name = name.Length > 31 ? name.Substring(0, 31) : name;
        }

        internal void Remove(WorkbookClass workbook)
        {
            items.Remove(workbook);
            if (app.activeWorkbook == workbook)
            {
                app.activeWorkbook = null;
                if (items.Count > 0)
                    items[items.Count - 1].Activate();
            }
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    public partial class WorkbookClass : Workbook
    {
        internal readonly ApplicationClass app;
        internal readonly SheetsClass sheets;
        internal readonly WindowClass window;
        internal WorksheetClass activeSheet;
        private readonly CustomXMLPartsClass customXMLParts = new CustomXMLPartsClass();
        private readonly NamesClass names;
        private readonly PivotCachesClass pivotCaches = new PivotCachesClass();

        internal WorkbookClass(ApplicationClass app, string fullName)
        {
            this.app = app;
            FullName = fullName;
            sheets = new SheetsClass(this);
            names = new NamesClass(this, new List<NameClass>());
            window = new WindowClass(Name);
        }

        public string FullName { get; private set; }
        public string Name { get { return System.IO.Path.GetFileName(FullName); } }
        /// <summary>
        /// Nothing here sets Saved back to false when cells change, as Excel does after an edit.
        /// </summary>
        public bool Saved { get; set; }
        public Sheets Sheets { get { return sheets; } }
        public Sheets Worksheets { get { return sheets; } }
        public object ActiveSheet { get { return activeSheet; } }
        public CustomXMLParts CustomXMLParts { get { return customXMLParts; } }
        public Names Names { get { return names; } }

        public object PivotCaches()
        {
            return pivotCaches;
        }

        public void Activate()
        {
            if (app.activeWorkbook == this)
                return;
            app.activeWorkbook = this;
            app.OnWorkbookActivate(this);
        }

        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            // When SaveChanges is true but Filename is missing, nothing is saved here, whereas
            // Excel saves to the workbook's own file.
            if (SaveChanges is bool && (bool)SaveChanges && !ApplicationClass.IsMissing(Filename))
                SaveAs(Filename);
            ((WorkbooksClass)app.Workbooks).Remove(this);
        }

        /// <summary>Takes the new name; the stand-in writes no workbook file.</summary>
        public void SaveAs(object Filename = null, object FileFormat = null, object Password = null, object WriteResPassword = null, object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange, object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            if (!ApplicationClass.IsMissing(Filename))
                FullName = (string)Filename;
            window.Caption = Name;
            Saved = true;
        }
    }

    public partial class SheetsClass : Sheets
    {
        internal readonly WorkbookClass workbook;
        internal readonly List<WorksheetClass> items = new List<WorksheetClass>();

        internal SheetsClass(WorkbookClass workbook)
        {
            this.workbook = workbook;
        }

        public int Count { get { return items.Count; } }

        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public object this[object Index]
        {
            get
            {
                WorksheetClass sheet = Find(Index);
                if (sheet == null)
                    throw ApplicationClass.Error("Subscript out of range");
                return sheet;
            }
        }

        public object Item(object Index)
        {
            return this[Index];
        }

        internal WorksheetClass Find(object index)
        {
            if (index is string)
                return items.FirstOrDefault(s => string.Equals(s.Name, (string)index, StringComparison.OrdinalIgnoreCase));
            int i = Convert.ToInt32(index);
            return i >= 1 && i <= items.Count ? items[i - 1] : null;
        }

        /// <summary>Adds Count new sheets before Before, after After, or else before the active sheet, and activates the last one added.</summary>
        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            int position = Position(Before, After);
            WorksheetClass sheet = null;
            // Type is ignored, so every added sheet is a worksheet, where Excel can also add chart
            // sheets and other sheet types through it.
            for (int n = ApplicationClass.IsMissing(Count) ? 1 : Convert.ToInt32(Count); n > 0; n--)
            {
                sheet = new WorksheetClass(workbook, NewName("Sheet"));
                items.Insert(position++, sheet);
            }
            sheet.Activate();
            return sheet;
        }

        /// <summary>Where a sheet goes: before Before, after After, or else before the active sheet (at the end when there is none).</summary>
        internal int Position(object before, object after)
        {
            int index = before is WorksheetClass ? items.IndexOf((WorksheetClass)before) : after is WorksheetClass ? items.IndexOf((WorksheetClass)after) + 1 : items.IndexOf(workbook.activeSheet);
            return index < 0 || index > items.Count ? items.Count : index;
        }

        internal string NewName(string stem)
        {
            // The lowest free number is taken, so a deleted Sheet2 is reused; Excel numbers new
            // sheets from a running count and does not refill the gap.
            for (int n = 1; ; n++)
            {
                string name = stem == "Sheet" ? stem + n : stem + " (" + (n + 1) + ")";
                if (Find(name) == null)
                    return name;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    public partial class WorksheetClass : Worksheet
    {
        internal const int MaxRows = 1048576, MaxColumns = 16384;
        internal WorkbookClass workbook;
        internal readonly Dictionary<long, CellData> cells = new Dictionary<long, CellData>();
        internal RangeClass activeCell;
        internal object selection;
        private readonly ShapesClass shapes;
        private readonly PivotTablesClass pivotTables = new PivotTablesClass();
        private readonly ListObjectsClass listObjects;
        private string name;

        internal WorksheetClass(WorkbookClass workbook, string name)
        {
            this.workbook = workbook;
            this.name = name;
            shapes = new ShapesClass(this);
            listObjects = new ListObjectsClass(this);
            activeCell = new RangeClass(this, 1, 1, 1, 1);
            selection = activeCell;
            Visible = XlSheetVisibility.xlSheetVisible;
            EnableCalculation = true;
        }

        public string Name
        {
            get { return name; }
            set
            {
                WorksheetClass other = workbook.sheets.Find(value);
                // Names that begin or end with an apostrophe pass here, though Excel rejects them.
                if (string.IsNullOrEmpty(value) || value.Length > 31 || value.IndexOfAny(@":\/?*[]".ToCharArray()) >= 0 || (other != null && other != this))
                    throw ApplicationClass.Error("That name is already taken or is not a valid sheet name.");
                name = value;
            }
        }

        public Application Application { get { return workbook.app; } }
        public object Parent { get { return workbook; } }
        public int Index { get { return workbook.sheets.items.IndexOf(this) + 1; } }
        public XlSheetType Type { get { return XlSheetType.xlWorksheet; } }
        /// <summary>
        /// Any value is accepted, so the last visible sheet can be hidden, which Excel refuses.
        /// </summary>
        public XlSheetVisibility Visible { get; set; }
        public bool EnableCalculation { get; set; }
        public bool EnablePivotTable { get; set; }
        public bool ProtectContents { get; private set; }
        public bool ProtectDrawingObjects { get; private set; }
        public bool ProtectScenarios { get; private set; }
        public Shapes Shapes { get { return shapes; } }
        public Names Names { get { return new NamesClass(workbook, ((NamesClass)workbook.Names).all, this); } }
        public ListObjects ListObjects { get { return listObjects; } }
        public Range Cells { get { return new RangeClass(this, 1, 1, MaxRows, MaxColumns); } }
        public Range Rows { get { return new RangeClass(this, 1, 1, MaxRows, MaxColumns, RangeKind.Rows); } }
        public Range Columns { get { return new RangeClass(this, 1, 1, MaxRows, MaxColumns, RangeKind.Columns); } }
        public RangeIndexer Range { get { return new RangeIndexer(get_Range); } }

        public Range get_Range(object Cell1, object Cell2 = null)
        {
            RangeClass first = Resolve(Cell1);
            if (ApplicationClass.IsMissing(Cell2))
                return first;
            RangeClass second = Resolve(Cell2);
            return new RangeClass(this, Math.Min(first.r1, second.r1), Math.Min(first.c1, second.c1), Math.Max(first.r2, second.r2), Math.Max(first.c2, second.c2));
        }

        private RangeClass Resolve(object cell)
        {
            if (cell is RangeClass)
                return (RangeClass)cell;
            string text = Convert.ToString(cell);
            foreach (NameClass name in (NamesClass)workbook.Names)
                if (string.Equals(name.Name, text, StringComparison.OrdinalIgnoreCase))
                    return (RangeClass)name.RefersToRange;
            int[] bounds = RangeClass.ParseAddress(text);
            if (bounds == null)
                throw ApplicationClass.Error("Method 'Range' of object '_Worksheet' failed");
            return new RangeClass(this, bounds[0], bounds[1], bounds[2], bounds[3]);
        }

        /// <summary>The cells from A1 to the last row and column that hold a value or format (A1 when the sheet is empty).</summary>
        public Range UsedRange
        {
            get
            {
                if (cells.Count == 0)
                    return new RangeClass(this, 1, 1, 1, 1);
                int r1 = int.MaxValue, c1 = int.MaxValue, r2 = 0, c2 = 0;
                foreach (long key in cells.Keys)
                {
                    int r = (int)(key / (MaxColumns + 1)), c = (int)(key % (MaxColumns + 1));
                    r1 = Math.Min(r1, r); c1 = Math.Min(c1, c); r2 = Math.Max(r2, r); c2 = Math.Max(c2, c);
                }
                return new RangeClass(this, r1, c1, r2, c2);
            }
        }

        internal CellData Cell(int row, int column, bool create)
        {
            CellData cell;
            long key = (long)row * (MaxColumns + 1) + column;
            if (!cells.TryGetValue(key, out cell) && create)
                cells[key] = cell = new CellData();
            return cell;
        }

        internal void Remove(int row, int column)
        {
            cells.Remove((long)row * (MaxColumns + 1) + column);
        }

        public void Activate()
        {
            workbook.Activate();
            WorksheetClass old = workbook.activeSheet;
            if (old == this)
                return;
            workbook.activeSheet = this;
            workbook.app.OnSheetActivate(old, this);
        }

        public void Select(object Replace = null)
        {
            // Replace is ignored, so the sheet is never added to a selection of several sheets, as
            // Excel does when Replace is false.
            Activate();
        }

        /// <summary>Deletes the sheet; the last visible sheet of a workbook can't be deleted.</summary>
        public void Delete()
        {
            List<WorksheetClass> items = workbook.sheets.items;
            // Only the total count is checked, so the last visible sheet can be deleted while
            // hidden sheets remain, which Excel's check on visible sheets refuses.
            if (items.Count == 1)
                throw ApplicationClass.Error("A workbook must contain at least one visible worksheet.");
            int index = items.IndexOf(this);
            items.Remove(this);
            if (workbook.activeSheet == this)
            {
                workbook.activeSheet = null;
                items[Math.Min(index, items.Count - 1)].Activate();
            }
        }

        /// <summary>Copies the sheet (cells and shapes) before or after another sheet, or into a new workbook.</summary>
        public void Copy(object Before = null, object After = null)
        {
            WorkbookClass to = Target(Before, After);
            WorksheetClass copy = new WorksheetClass(to, to.sheets.Find(name) == null ? name : to.sheets.NewName(name));
            // Only cells and shapes are copied; Excel's Copy also carries the sheet's tables,
            // pivot tables and protection.
            foreach (KeyValuePair<long, CellData> cell in cells)
                copy.cells[cell.Key] = cell.Value.Clone();
            foreach (ShapeClass shape in shapes)
                shape.CopyTo(copy, shape.Left, shape.Top);
            to.sheets.items.Insert(to.sheets.Position(Before, After), copy);
            copy.Activate();
        }

        /// <summary>The workbook of the sheet Before or After names, or else a new workbook without sheets.</summary>
        private WorkbookClass Target(object before, object after)
        {
            WorksheetClass other = before as WorksheetClass ?? after as WorksheetClass;
            if (other != null)
                return other.workbook;
            WorkbookClass created = (WorkbookClass)workbook.app.Workbooks.Add();
            created.sheets.items.Clear();
            created.activeSheet = null;
            return created;
        }

        /// <summary>Moves the sheet before or after another sheet (of this or another workbook), or into a new workbook.</summary>
        public void Move(object Before = null, object After = null)
        {
            WorkbookClass from = workbook, to = Target(Before, After);
            from.sheets.items.Remove(this);
            if (to != from && to.sheets.Find(name) != null)
                name = to.sheets.NewName(name);
            workbook = to;
            to.sheets.items.Insert(to.sheets.Position(Before, After), this);
            if (from == to)
                return;
            if (from.sheets.items.Count == 0)
                from.Close();
            else if (from.activeSheet == this)
                from.activeSheet = from.sheets.items[0];
            Activate();
        }

        public void Paste(object Destination = null, object Link = null)
        {
            // Link is ignored, and without Destination the paste lands on the active cell rather
            // than on the sheet's current selection, where Excel's Paste puts it.
            RangeClass target = ApplicationClass.IsMissing(Destination) ? activeCell : (RangeClass)Destination;
            target.PasteSpecial();
        }

        public void PasteSpecial(object Format = null, object Link = null, object DisplayAsIcon = null, object IconFileName = null, object IconIndex = null, object IconLabel = null, object NoHTMLFormatting = null)
        {
            // Every argument is ignored, so Format never picks a paste format as it does in Excel.
            activeCell.PasteSpecial();
        }

        public object PivotTables(object Index = null)
        {
            return ApplicationClass.IsMissing(Index) ? (object)pivotTables : pivotTables.Item(Index);
        }

        internal PivotTablesClass PivotTableList { get { return pivotTables; } }

        public void Protect(object Password = null, object DrawingObjects = null, object Contents = null, object Scenarios = null, object UserInterfaceOnly = null, object AllowFormattingCells = null, object AllowFormattingColumns = null, object AllowFormattingRows = null, object AllowInsertingColumns = null, object AllowInsertingRows = null, object AllowInsertingHyperlinks = null, object AllowDeletingColumns = null, object AllowDeletingRows = null, object AllowSorting = null, object AllowFiltering = null, object AllowUsingPivotTables = null)
        {
            // Password, UserInterfaceOnly and all the Allow flags are ignored; only these three
            // flags are recorded.
            ProtectDrawingObjects = !(DrawingObjects is bool) || (bool)DrawingObjects;
            ProtectContents = !(Contents is bool) || (bool)Contents;
            ProtectScenarios = !(Scenarios is bool) || (bool)Scenarios;
        }

        public void Unprotect(object Password = null)
        {
            // Password is not checked, so any password, or none, unprotects a sheet that Excel
            // would keep locked under a wrong one.
            ProtectContents = ProtectDrawingObjects = ProtectScenarios = false;
        }
    }
}
