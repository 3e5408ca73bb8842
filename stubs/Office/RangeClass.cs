// Stand-in for the Office object model (Excel ranges and cells) for this build: cells that keep
// their values, number formats and fonts; setting a value raises the application's SheetChange,
// selecting raises SheetSelectionChange.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum RangeKind { Cells, Rows, Columns }

    public partial class CellData
    {
        public object Value;
        public object NumberFormat = "General";
        public object ID;
        public bool Locked = true;
        public bool WrapText;
        public bool Bold, Italic, Underline;
        public double Size = 11;
        public string FontName = "Calibri";
        public object FontColor = 0;

        internal CellData Clone()
        {
            return (CellData)MemberwiseClone();
        }
    }

    public partial class RangeClass : Range
    {
        internal readonly WorksheetClass sheet;
        internal readonly int r1, c1, r2, c2;
        internal readonly RangeKind kind;

        internal RangeClass(WorksheetClass sheet, int r1, int c1, int r2, int c2, RangeKind kind = RangeKind.Cells)
        {
            this.sheet = sheet;
            this.r1 = r1; this.c1 = c1; this.r2 = r2; this.c2 = c2;
            this.kind = kind;
        }

        private int RowCount { get { return r2 - r1 + 1; } }
        private int ColumnCount { get { return c2 - c1 + 1; } }
        private CellData First { get { return sheet.Cell(r1, c1, false) ?? new CellData(); } }

        /// <summary>The cells of the range that exist (hold something), or all of its cells when createAll is set.</summary>
        private IEnumerable<CellData> Each(bool createAll)
        {
            // Above 100,000 cells even createAll visits only the cells that already exist, so
            // setting a value or format on a whole column leaves its empty cells unset, unlike
            // Excel, which applies it to every cell.
            if (!createAll || (long)RowCount * ColumnCount > 100000)
            {
                List<CellData> found = new List<CellData>();
                foreach (KeyValuePair<long, CellData> cell in sheet.cells)
                {
                    int r = (int)(cell.Key / (WorksheetClass.MaxColumns + 1)), c = (int)(cell.Key % (WorksheetClass.MaxColumns + 1));
                    if (r >= r1 && r <= r2 && c >= c1 && c <= c2)
                        found.Add(cell.Value);
                }
                return found;
            }
            List<CellData> all = new List<CellData>();
            for (int r = r1; r <= r2; r++)
                for (int c = c1; c <= c2; c++)
                    all.Add(sheet.Cell(r, c, true));
            return all;
        }

        public Application Application { get { return sheet.workbook.app; } }
        public object Parent { get { return sheet; } }
        public Worksheet Worksheet { get { return sheet; } }
        public int Row { get { return r1; } }
        public int Column { get { return c1; } }
        public int Count { get { return kind == RangeKind.Rows ? RowCount : kind == RangeKind.Columns ? ColumnCount : (int)Math.Min((long)RowCount * ColumnCount, int.MaxValue); } }
        public Range Cells { get { return new RangeClass(sheet, r1, c1, r2, c2); } }
        public Range Rows { get { return new RangeClass(sheet, r1, c1, r2, c2, RangeKind.Rows); } }
        public Range Columns { get { return new RangeClass(sheet, r1, c1, r2, c2, RangeKind.Columns); } }
        public Areas Areas { get { return new AreasClass(this); } }
        public FontClass Font { get { return new FontClass(this); } }
        Font Range.Font { get { return Font; } }

        /// <summary>Cells[RowIndex, ColumnIndex] relative to the range; one index counts cells row by row, or rows/columns of Rows/Columns.</summary>
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public object this[object RowIndex, object ColumnIndex = null]
        {
            get
            {
                int i = Convert.ToInt32(RowIndex);
                if (!ApplicationClass.IsMissing(ColumnIndex))
                {
                    int j = Convert.ToInt32(ColumnIndex);
                    return new RangeClass(sheet, r1 + i - 1, c1 + j - 1, r1 + i - 1, c1 + j - 1);
                }
                if (kind == RangeKind.Rows)
                    return new RangeClass(sheet, r1 + i - 1, c1, r1 + i - 1, c2, RangeKind.Rows);
                if (kind == RangeKind.Columns)
                    return new RangeClass(sheet, r1, c1 + i - 1, r2, c1 + i - 1, RangeKind.Columns);
                return new RangeClass(sheet, r1 + (i - 1) / ColumnCount, c1 + (i - 1) % ColumnCount, r1 + (i - 1) / ColumnCount, c1 + (i - 1) % ColumnCount);
            }
            set
            {
                ((RangeClass)this[RowIndex, ColumnIndex]).Value = value;
            }
        }

        /// <summary>One cell's value, or a 1-based object[,] for several cells; setting an array fills the cells from its first element.</summary>
        public object Value
        {
            get { return Get(cell => cell.Value); }
            set
            {
                Array array = value as Array;
                if (array != null && array.Rank == 2)
                {
                    int lr = array.GetLowerBound(0), lc = array.GetLowerBound(1);
                    // Cells past the array's bounds keep their old values, whereas Excel fills
                    // them with #N/A; a one-dimensional array goes to the branch below and is
                    // stored whole in each cell, where Excel spreads it along a row.
                    for (int r = 0; r < Math.Min(RowCount, array.GetLength(0)); r++)
                        for (int c = 0; c < Math.Min(ColumnCount, array.GetLength(1)); c++)
                            sheet.Cell(r1 + r, c1 + c, true).Value = array.GetValue(lr + r, lc + c);
                }
                else
                    foreach (CellData cell in Each(true))
                        cell.Value = value;
                sheet.workbook.app.OnSheetChange(sheet, this);
            }
        }

        /// <summary>As Value, with dates given as serial numbers.</summary>
        public object Value2
        {
            get { return Get(cell => cell.Value is DateTime ? ((DateTime)cell.Value).ToOADate() : cell.Value); }
            set { Value = value; }
        }

        private object Get(Func<CellData, object> read)
        {
            if (RowCount == 1 && ColumnCount == 1)
                return read(First);
            object[,] values = (object[,])Array.CreateInstance(typeof(object), new[] { RowCount, ColumnCount }, new[] { 1, 1 });
            for (int r = r1; r <= r2; r++)
                for (int c = c1; c <= c2; c++)
                {
                    CellData cell = sheet.Cell(r, c, false);
                    values[r - r1 + 1, c - c1 + 1] = cell == null ? null : read(cell);
                }
            return values;
        }

        private static string TextOf(CellData cell)
        {
            return cell.Value == null ? "" : Convert.ToString(cell.Value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The number format is not applied, and any range gives its first cell's text; Excel shows
        /// the formatted text and gives null when the cells' texts differ.
        /// </summary>
        public object Text { get { return TextOf(First); } }

        public object NumberFormat
        {
            get { return First.NumberFormat; }
            set { foreach (CellData cell in Each(true)) cell.NumberFormat = value; }
        }

        /// <summary>
        /// No local form here: the same format string as NumberFormat, where Excel gives it in the
        /// user's language.
        /// </summary>
        public object NumberFormatLocal
        {
            get { return NumberFormat; }
            set { NumberFormat = value; }
        }

        public object ID
        {
            get { return First.ID; }
            set { foreach (CellData cell in Each(true)) cell.ID = value; }
        }

        public object WrapText
        {
            get { return First.WrapText; }
            set { foreach (CellData cell in Each(true)) cell.WrapText = (bool)value; }
        }

        public object Locked
        {
            get { return First.Locked; }
            set { foreach (CellData cell in Each(true)) cell.Locked = (bool)value; }
        }

        internal void SetStyle(Action<CellData> set)
        {
            foreach (CellData cell in Each(true))
                set(cell);
        }

        /// <summary>
        /// Like the NumberFormat, ID, WrapText and Locked getters, this reads the first cell only;
        /// Excel gives null when the cells of the range differ.
        /// </summary>
        internal object GetStyle(Func<CellData, object> read)
        {
            return read(First);
        }

        public AddressIndexer Address
        {
            get
            {
                // A whole row or column comes out as two cell references, where Excel writes $A:$A
                // for column A.
                return new AddressIndexer((rowAbsolute, columnAbsolute, style, external) => (external ? "[" + sheet.workbook.Name + "]" + sheet.Name + "!" : "")
                    + (style == XlReferenceStyle.xlR1C1 ? "R" + r1 + "C" + c1 + (RowCount * ColumnCount > 1 ? ":R" + r2 + "C" + c2 : "")
                        : Reference(r1, c1, rowAbsolute, columnAbsolute) + (RowCount * ColumnCount > 1 ? ":" + Reference(r2, c2, rowAbsolute, columnAbsolute) : "")));
            }
        }

        public RangeIndexer Resize
        {
            get { return new RangeIndexer((rows, columns) => new RangeClass(sheet, r1, c1, r1 + (ApplicationClass.IsMissing(rows) ? RowCount : Convert.ToInt32(rows)) - 1, c1 + (ApplicationClass.IsMissing(columns) ? ColumnCount : Convert.ToInt32(columns)) - 1)); }
        }

        public object Select()
        {
            sheet.Activate();
            sheet.selection = this;
            sheet.activeCell = new RangeClass(sheet, r1, c1, r1, c1);
            sheet.workbook.app.OnSheetSelectionChange(sheet, this);
            return true;
        }

        public void Activate()
        {
            Select();
        }

        /// <summary>
        /// Does nothing here; Excel resizes the columns or rows to fit their contents.
        /// </summary>
        public object AutoFit()
        {
            return true;
        }

        public object Clear()
        {
            for (int r = r1; r <= r2 && (long)RowCount * ColumnCount <= 100000; r++)
                for (int c = c1; c <= c2; c++)
                    sheet.Remove(r, c);
            if ((long)RowCount * ColumnCount > 100000)
                foreach (long key in new List<long>(sheet.cells.Keys))
                {
                    int r = (int)(key / (WorksheetClass.MaxColumns + 1)), c = (int)(key % (WorksheetClass.MaxColumns + 1));
                    if (r >= r1 && r <= r2 && c >= c1 && c <= c2)
                        sheet.cells.Remove(key);
                }
            return true;
        }

        /// <summary>Deletes the cells; whole rows move the rows below up, whole columns move the columns to the right left, other ranges are cleared.</summary>
        public object Delete(object Shift = null)
        {
            bool rows = kind == RangeKind.Rows || ColumnCount == WorksheetClass.MaxColumns, columns = kind == RangeKind.Columns || RowCount == WorksheetClass.MaxRows;
            Clear();
            if (rows || columns)
            {
                Dictionary<long, CellData> moved = new Dictionary<long, CellData>();
                foreach (KeyValuePair<long, CellData> cell in sheet.cells)
                {
                    int r = (int)(cell.Key / (WorksheetClass.MaxColumns + 1)), c = (int)(cell.Key % (WorksheetClass.MaxColumns + 1));
                    if (rows && r > r2) r -= RowCount;
                    else if (!rows && c > c2) c -= ColumnCount;
                    moved[(long)r * (WorksheetClass.MaxColumns + 1) + c] = cell.Value;
                }
                sheet.cells.Clear();
                foreach (KeyValuePair<long, CellData> cell in moved)
                    sheet.cells[cell.Key] = cell.Value;
            }
            return true;
        }

        /// <summary>Copies the cells to Destination, or to the clipboard for a later Paste/PasteSpecial.</summary>
        public object Copy(object Destination = null)
        {
            if (ApplicationClass.IsMissing(Destination))
                sheet.workbook.app.clipboard = this;
            else
                PasteTo((RangeClass)Destination);
            return true;
        }

        public object PasteSpecial(XlPasteType Paste = XlPasteType.xlPasteAll, XlPasteSpecialOperation Operation = XlPasteSpecialOperation.xlPasteSpecialOperationNone, object SkipBlanks = null, object Transpose = null)
        {
            object clipboard = sheet.workbook.app.clipboard;
            // Paste, Operation, SkipBlanks and Transpose are ignored and everything is pasted;
            // Excel pastes only the part chosen, such as values or formats.
            if (clipboard is RangeClass)
                ((RangeClass)clipboard).PasteTo(this);
            else if (clipboard is ShapeClass && !sheet.ProtectDrawingObjects)
                ((ShapeClass)clipboard).CopyTo(sheet, c1 * ShapeClass.ColumnWidth - ShapeClass.ColumnWidth, r1 * ShapeClass.RowHeight - ShapeClass.RowHeight);
            else
                throw ApplicationClass.Error("PasteSpecial method of Range class failed");
            return true;
        }

        private void PasteTo(RangeClass target)
        {
            foreach (KeyValuePair<long, CellData> cell in new List<KeyValuePair<long, CellData>>(sheet.cells))
            {
                int r = (int)(cell.Key / (WorksheetClass.MaxColumns + 1)), c = (int)(cell.Key % (WorksheetClass.MaxColumns + 1));
                // Only source cells that exist are copied, so empty source cells leave the
                // target's cells as they were; Excel overwrites them with blanks.
                if (r >= r1 && r <= r2 && c >= c1 && c <= c2)
                    target.sheet.cells[(long)(target.r1 + r - r1) * (WorksheetClass.MaxColumns + 1) + target.c1 + c - c1] = cell.Value.Clone();
            }
            target.sheet.workbook.app.OnSheetChange(target.sheet, new RangeClass(target.sheet, target.r1, target.c1, target.r1 + RowCount - 1, target.c1 + ColumnCount - 1));
        }

        /// <summary>xlCellTypeLastCell: the cell at the last used row and column of the sheet.</summary>
        public Range SpecialCells(XlCellType Type, object Value = null)
        {
            // Type is not checked: every cell type gives the last used cell, where Excel returns
            // the cells of the type asked for.
            RangeClass used = (RangeClass)sheet.UsedRange;
            return new RangeClass(sheet, used.r2, used.c2, used.r2, used.c2);
        }

        /// <summary>Splits each cell's text at the chosen delimiters (double quotes keep theirs) into the cells from Destination rightwards.</summary>
        public object TextToColumns(object Destination = null, XlTextParsingType DataType = XlTextParsingType.xlDelimited, XlTextQualifier TextQualifier = XlTextQualifier.xlTextQualifierDoubleQuote, object ConsecutiveDelimiter = null, object Tab = null, object Semicolon = null, object Comma = null, object Space = null, object Other = null, object OtherChar = null, object FieldInfo = null, object DecimalSeparator = null, object ThousandsSeparator = null, object TrailingMinusNumbers = null)
        {
            // DataType, ConsecutiveDelimiter, FieldInfo and the separators are ignored, and every
            // field is stored as a string; Excel can split at fixed widths, treat a run of
            // delimiters as one and convert numeric fields to numbers.
            StringBuilder delimiters = new StringBuilder();
            if (Tab is bool && (bool)Tab) delimiters.Append('\t');
            if (Semicolon is bool && (bool)Semicolon) delimiters.Append(';');
            if (Comma is bool && (bool)Comma) delimiters.Append(',');
            if (Space is bool && (bool)Space) delimiters.Append(' ');
            if (Other is bool && (bool)Other && OtherChar is string) delimiters.Append((string)OtherChar);
            RangeClass target = ApplicationClass.IsMissing(Destination) ? this : (RangeClass)Destination;
            for (int r = r1; r <= r2; r++)
            {
                List<string> fields = new List<string>();
                StringBuilder field = new StringBuilder();
                bool quoted = false;
                foreach (char ch in TextOf(sheet.Cell(r, c1, false) ?? new CellData()))
                {
                    if (ch == '"' && TextQualifier == XlTextQualifier.xlTextQualifierDoubleQuote)
                        quoted = !quoted;
                    else if (!quoted && delimiters.ToString().IndexOf(ch) >= 0)
                    {
                        fields.Add(field.ToString());
                        field.Clear();
                    }
                    else
                        field.Append(ch);
                }
                fields.Add(field.ToString());
                for (int i = 0; i < fields.Count; i++)
                    target.sheet.Cell(target.r1 + r - r1, target.c1 + i, true).Value = fields[i];
            }
            return true;
        }

        public IEnumerator GetEnumerator()
        {
            if (kind == RangeKind.Rows)
                for (int r = r1; r <= r2; r++)
                    yield return new RangeClass(sheet, r, c1, r, c2, RangeKind.Rows);
            else if (kind == RangeKind.Columns)
                for (int c = c1; c <= c2; c++)
                    yield return new RangeClass(sheet, r1, c, r2, c, RangeKind.Columns);
            else
                for (int r = r1; r <= r2; r++)
                    for (int c = c1; c <= c2; c++)
                        yield return new RangeClass(sheet, r, c, r, c);
        }

        public override bool Equals(object obj)
        {
            RangeClass other = obj as RangeClass;
            return other != null && other.sheet == sheet && other.r1 == r1 && other.c1 == c1 && other.r2 == r2 && other.c2 == c2;
        }

        public override int GetHashCode()
        {
            return r1 * 31 + c1;
        }

        internal static string ColumnName(int column)
        {
            string name = "";
            for (; column > 0; column = (column - 1) / 26)
                name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }

        private static string Reference(int row, int column, bool rowAbsolute, bool columnAbsolute)
        {
            return (columnAbsolute ? "$" : "") + ColumnName(column) + (rowAbsolute ? "$" : "") + row;
        }

        /// <summary>Parses "A1", "$A$1:C3", "A:C", "2:4" (a "Sheet!" prefix is skipped) into row1, column1, row2, column2; null when not an address.</summary>
        internal static int[] ParseAddress(string address)
        {
            // Comma-separated lists of areas and defined names give null here, though Excel's
            // Range accepts both.
            if (string.IsNullOrEmpty(address))
                return null;
            address = address.Substring(address.LastIndexOf('!') + 1).Replace("$", "").ToUpperInvariant();
            string[] parts = address.Split(':');
            if (parts.Length > 2)
                return null;
            int[] first = ParseCell(parts[0]), last = ParseCell(parts[parts.Length - 1]);
            if (first == null || last == null)
                return null;
            int r1 = first[0] == 0 ? 1 : first[0], c1 = first[1] == 0 ? 1 : first[1];
            int r2 = last[0] == 0 ? WorksheetClass.MaxRows : last[0], c2 = last[1] == 0 ? WorksheetClass.MaxColumns : last[1];
            return new[] { Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2) };
        }

        private static int[] ParseCell(string cell)
        {
            int i = 0, column = 0, row = 0;
            for (; i < cell.Length && cell[i] >= 'A' && cell[i] <= 'Z'; i++)
                column = column * 26 + cell[i] - 'A' + 1;
            if (i < cell.Length && !int.TryParse(cell.Substring(i), NumberStyles.None, CultureInfo.InvariantCulture, out row))
                return null;
            if ((column == 0 && row == 0) || column > WorksheetClass.MaxColumns || row > WorksheetClass.MaxRows)
                return null;
            return new[] { row, column };
        }
    }

    public partial class AreasClass : Areas
    {
        private readonly RangeClass range;

        internal AreasClass(RangeClass range)
        {
            this.range = range;
        }

        /// <summary>
        /// A range here always has one area; in Excel a union of blocks has one area for each
        /// block.
        /// </summary>
        public int Count { get { return 1; } }

        public Range this[int Index] { get { return range; } }

        public IEnumerator GetEnumerator()
        {
            yield return range;
        }
    }

    public partial class FontClass : Font
    {
        private readonly RangeClass range;

        internal FontClass(RangeClass range)
        {
            this.range = range;
        }

        public object Bold { get { return range.GetStyle(c => c.Bold); } set { range.SetStyle(c => c.Bold = Convert.ToBoolean(value)); } }
        public object Italic { get { return range.GetStyle(c => c.Italic); } set { range.SetStyle(c => c.Italic = Convert.ToBoolean(value)); } }
        /// <summary>
        /// Underline reads back as a bool here, whereas Excel gives an XlUnderlineStyle number such
        /// as xlUnderlineStyleSingle (2) or xlUnderlineStyleNone (-4142).
        /// </summary>
        public object Underline { get { return range.GetStyle(c => c.Underline); } set { range.SetStyle(c => c.Underline = Convert.ToInt32(value) > 0 || value is bool && (bool)value); } }
        public object Size { get { return range.GetStyle(c => c.Size); } set { range.SetStyle(c => c.Size = Convert.ToDouble(value)); } }
        public object Name { get { return range.GetStyle(c => c.FontName); } set { range.SetStyle(c => c.FontName = Convert.ToString(value)); } }
        public object Color { get { return range.GetStyle(c => c.FontColor); } set { range.SetStyle(c => c.FontColor = value); } }
    }
}
