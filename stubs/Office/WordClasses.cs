// Stand-in for the Office object model (Word) for this build: an in-memory document whose text is
// one string of characters addressed by position. A table lies in that text as its cells' text,
// each cell closed by an end-of-cell mark (\a) and each row by one more; ranges, the selection,
// fields, content controls and inline pictures are positions in it. There is no page layout:
// lines are paragraphs and table rows, and everything is on page 1.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public partial class ApplicationClass : Application
    {
        internal DocumentClass activeDocument;
        private readonly DocumentsClass documents;
        private readonly FileDialogs fileDialogs = new FileDialogs();

        public ApplicationClass()
        {
            documents = new DocumentsClass(this);
            DisplayAlerts = WdAlertLevel.wdAlertsAll;
            ScreenUpdating = true;
        }

        public string Name { get { return "Microsoft Word"; } }
        /// <summary>
        /// A fixed string here, while Word reports the version that is installed.
        /// </summary>
        public string Version { get { return "16.0"; } }
        public WdAlertLevel DisplayAlerts { get; set; }
        public bool ScreenUpdating { get; set; }
        public string StatusBar { get; set; }
        public Documents Documents { get { return documents; } }
        public Document ActiveDocument { get { return activeDocument; } }
        public Selection Selection { get { return activeDocument == null ? null : activeDocument.selection; } }
        public FileDialogs FileDialog { get { return fileDialogs; } }

        Microsoft.Office.Core.FileDialog _Application.this[MsoFileDialogType FileDialogType]
        {
            get { return fileDialogs[FileDialogType]; }
        }

        /// <summary>
        /// Does nothing here, while Word activates its application window.
        /// </summary>
        public void Activate()
        {
        }
    }

    public partial class DocumentsClass : Documents
    {
        private readonly ApplicationClass app;
        private readonly List<DocumentClass> items = new List<DocumentClass>();

        internal DocumentsClass(ApplicationClass app)
        {
            this.app = app;
        }

        public int Count { get { return items.Count; } }

        /// <summary>
        /// Template, NewTemplate, DocumentType and Visible are ignored here, so every new document
        /// starts as one empty paragraph, while Word bases the new document on the template it is
        /// given.
        /// </summary>
        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            DocumentClass document = new DocumentClass(app, this, "Document" + (items.Count + 1));
            items.Add(document);
            document.Activate();
            return document;
        }

        internal void Remove(DocumentClass document)
        {
            items.Remove(document);
            if (app.activeDocument == document)
                app.activeDocument = items.LastOrDefault();
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    public partial class DocumentClass : Document
    {
        internal const char CellMark = '\a';
        internal readonly ApplicationClass app;
        internal readonly StringBuilder text = new StringBuilder("\r");
        internal readonly List<TableClass> tables = new List<TableClass>();
        internal readonly List<FieldClass> fields = new List<FieldClass>();
        internal readonly List<ContentControlClass> contentControls = new List<ContentControlClass>();
        internal readonly List<InlineShapeClass> inlineShapes = new List<InlineShapeClass>();
        internal readonly Dictionary<string, object> format = new Dictionary<string, object>();
        internal readonly SelectionClass selection;
        private readonly DocumentsClass documents;
        private readonly ShapesClass shapes;
        private readonly CustomXMLPartsClass customXMLParts = new CustomXMLPartsClass();
        private readonly PageSetupClass pageSetup = new PageSetupClass();

        internal DocumentClass(ApplicationClass app, DocumentsClass documents, string name)
        {
            this.app = app;
            this.documents = documents;
            FullName = name;
            selection = new SelectionClass(this);
            shapes = new ShapesClass(this);
        }

        public string FullName { get; private set; }
        public string Name { get { return System.IO.Path.GetFileName(FullName); } }
        public string Path { get { return System.IO.Path.GetDirectoryName(FullName); } }
        public Application Application { get { return app; } }
        public Window ActiveWindow { get { return selection; } }
        public PageSetup PageSetup { get { return pageSetup; } }
        public Shapes Shapes { get { return shapes; } }
        public Tables Tables { get { return new TablesClass(this, tables); } }
        public ContentControls ContentControls { get { return new ContentControlsClass(this); } }
        public InlineShapes InlineShapes { get { return new InlineShapesClass(this, (RangeClass)Content); } }
        public CustomXMLParts CustomXMLParts { get { return customXMLParts; } }
        /// <summary>The whole text of the document.</summary>
        public Range Content { get { return new RangeClass(this, 0, text.Length); } }

        public void Activate()
        {
            app.activeDocument = this;
        }

        /// <summary>Selects the whole document.</summary>
        public void Select()
        {
            selection.SetRange(0, text.Length);
        }

        /// <summary>
        /// SaveChanges and the other arguments are ignored here, so nothing is saved before the
        /// document goes, while Word acts on SaveChanges before closing.
        /// </summary>
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            documents.Remove(this);
        }

        /// <summary>
        /// An empty body, so nothing is written here, while Word saves the document to its file.
        /// </summary>
        public void Save()
        {
        }

        /// <summary>Takes the new name; the stand-in writes no document file.</summary>
        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password, ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding, ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            if (FileName is string)
                FullName = (string)FileName;
        }

        /// <summary>
        /// Replaces the text from start to end, keeping the end-of-cell marks in it (so clearing cells
        /// keeps the tables); positions after the edit move with it, and fields whose text is removed go.
        /// </summary>
        internal void Edit(int start, int end, string replacement, FieldClass keep = null)
        {
            start = Math.Max(0, Math.Min(start, text.Length));
            end = Math.Max(start, Math.Min(end, text.Length));
            string marks = new string(CellMark, text.ToString(start, end - start).Count(c => c == CellMark));
            fields.RemoveAll(f => f != keep && end > start && f.start >= start && f.end <= end);
            text.Remove(start, end - start).Insert(start, replacement + marks);
            int delta = replacement.Length + marks.Length - (end - start);
            Func<int, int> move = p => p <= start ? p : p >= end ? p + delta : start + replacement.Length;
            foreach (TableClass table in tables)
                table.start = move(table.start);
            foreach (FieldClass field in fields)
            {
                field.start = move(field.start);
                field.end = field == keep ? start + replacement.Length : move(field.end);
            }
            foreach (ContentControlClass control in contentControls)
            {
                control.start = move(control.start);
                control.end = move(control.end);
            }
            foreach (InlineShapeClass shape in inlineShapes)
                shape.position = move(shape.position);
            selection.start = move(selection.start);
            selection.end = move(selection.end);
        }

        internal TableClass TableAt(int position)
        {
            return tables.FirstOrDefault(t => position >= t.start && position < t.End);
        }

        /// <summary>The cells whose text overlaps start..end (the cell holding start when the range is empty).</summary>
        /// <summary>The table cells the span touches; with columns (first, last), only the cells of those columns (a column block).</summary>
        internal List<CellClass> CellsIn(int start, int end, int[] columns = null)
        {
            List<CellClass> cells = new List<CellClass>();
            foreach (TableClass table in tables)
                foreach (RowClass row in table.rows)
                    foreach (CellClass cell in row.cells)
                    {
                        int[] span = table.Span(cell);
                        if ((start == end ? start >= span[0] && start <= span[1] : start <= span[1] && end > span[0])
                            && (columns == null || (cell.ColumnIndex >= columns[0] && cell.ColumnIndex <= columns[1])))
                            cells.Add(cell);
                    }
            return cells;
        }

        internal List<Dictionary<string, object>> FormatsIn(int start, int end, int[] columns = null)
        {
            List<Dictionary<string, object>> formats = CellsIn(start, end, columns).Select(c => c.format).ToList();
            if (formats.Count == 0)
                formats.Add(format);
            return formats;
        }
    }

    public partial class PageSetupClass : PageSetup
    {
        public PageSetupClass()
        {
            PageWidth = 612;
            PageHeight = 792;
        }

        public float PageWidth { get; set; }
        public float PageHeight { get; set; }
    }

    /// <summary>A range of the document's text, or of a text of its own (a field code, a text box).</summary>
    public partial class RangeClass : Range
    {
        internal readonly DocumentClass document;
        internal readonly StringBuilder own;
        internal int start, end;
        internal int[] columns;

        internal RangeClass(DocumentClass document, int start, int end, StringBuilder own = null)
        {
            this.document = document;
            this.own = own;
            this.start = start;
            this.end = end;
        }

        private StringBuilder Story { get { return own ?? document.text; } }

        public Application Application { get { return document.app; } }
        public Document Document { get { return document; } }
        public int Start { get { return start; } set { start = value; end = Math.Max(end, value); } }
        public int End { get { return end; } set { end = value; start = Math.Min(start, value); } }

        /// <summary>The text, with each end-of-cell mark read as "\r\a" as Word gives it; setting it replaces the text (a cell keeps its mark).</summary>
        public virtual string Text
        {
            get { return Story.ToString(Math.Min(start, Story.Length), Math.Max(0, Math.Min(end, Story.Length) - Math.Min(start, Story.Length))).Replace("\a", "\r\a"); }
            set
            {
                string replacement = (value ?? "").TrimEnd('\a').TrimEnd('\r');
                if (own != null)
                {
                    own.Remove(start, Math.Min(end, own.Length) - start).Insert(start, replacement);
                    end = start + replacement.Length;
                    return;
                }
                int before = document.text.Length;
                document.Edit(start, end, replacement);
                end = Math.Max(start, end + document.text.Length - before);
            }
        }

        public void InsertAfter(string Text)
        {
            if (own != null)
                own.Insert(end, Text);
            else
                document.Edit(end, end, Text);
            end += Text.Length;
        }

        public void SetRange(int Start, int End)
        {
            start = Start;
            end = End;
        }

        public void Select()
        {
            document.selection.SetRange(start, end);
        }

        public Cells Cells { get { return new CellsClass(document.CellsIn(start, end, columns)); } }
        public Fields Fields { get { return new FieldsClass(document.fields.Where(f => f.start >= start && f.end <= Math.Max(end, start)).ToList()); } }
        public InlineShapes InlineShapes { get { return new InlineShapesClass(document, this); } }
        /// <summary>
        /// A new, empty collection each time here, so hyperlinks added through it are never listed
        /// again, while Word keeps the range's hyperlinks and lists them.
        /// </summary>
        public Hyperlinks Hyperlinks { get { return new HyperlinksClass(); } }
        /// <summary>
        /// Assigning to Font or ParagraphFormat is ignored here, while in Word it applies that
        /// formatting to the range.
        /// </summary>
        public Font Font { get { return new FontClass(Formats); } set { } }
        public ParagraphFormat ParagraphFormat { get { return new ParagraphFormatClass(Formats); } set { } }

        internal virtual List<Dictionary<string, object>> Formats
        {
            get { return own != null ? new List<Dictionary<string, object>> { document.format } : document.FormatsIn(start, end, columns); }
        }

        /// <summary>wdWithInTable: whether the start lies in a table; wdActiveEndPageNumber: 1 plus the page breaks before the end.</summary>
        public object get_Information(WdInformation Type)
        {
            if (Type == WdInformation.wdWithInTable)
                return own == null && document.TableAt(start) != null;
            // Every type other than wdWithInTable also gets this page number here, while Word
            // gives each WdInformation type an answer of its own kind.
            return 1 + Story.ToString(0, Math.Min(end, Story.Length)).Count(c => c == '\f');
        }
    }

    /// <summary>The document window and its selection (a window has one selection).</summary>
    public partial class SelectionClass : Selection, Window
    {
        private readonly DocumentClass document;
        internal int start, end;
        internal object selectedShape;
        /// <summary>The first and last column of a column block selection (SelectColumn), kept while Start or End move.</summary>
        internal int[] columns;

        internal SelectionClass(DocumentClass document)
        {
            this.document = document;
        }

        public Selection Selection { get { return this; } }
        public Range Range { get { return new RangeClass(document, start, end) { columns = columns }; } }
        public int Start { get { return start; } set { start = value; end = Math.Max(end, value); } }
        public int End { get { return end; } set { end = value; start = Math.Min(start, value); } }
        public WdSelectionType Type { get { return selectedShape != null ? WdSelectionType.wdSelectionShape : start == end ? WdSelectionType.wdSelectionIP : WdSelectionType.wdSelectionNormal; } }
        public Tables Tables { get { return new TablesClass(document, document.tables.Where(t => t.start <= start && start < t.End).ToList()); } }
        public Cells Cells { get { return new CellsClass(document.CellsIn(start, end, columns)); } }
        public Fields Fields { get { return Range.Fields; } }
        public Font Font { get { return Range.Font; } set { } }
        public ParagraphFormat ParagraphFormat { get { return Range.ParagraphFormat; } set { } }
        public Shading Shading { get { return new ShadingClass(((RangeClass)Range).Formats); } }
        public Borders Borders { get { return new BordersClass(((RangeClass)Range).Formats); } }

        public void SetRange(int Start, int End)
        {
            start = Math.Max(0, Start);
            end = Math.Min(document.text.Length, Math.Max(start, End));
            selectedShape = null;
            columns = null;
        }

        public void Collapse(object Direction = null)
        {
            if (Direction is WdCollapseDirection && (WdCollapseDirection)Direction == WdCollapseDirection.wdCollapseEnd)
                start = end;
            else
                end = start;
            columns = null;
        }

        public void InsertAfter(string Text)
        {
            document.Edit(end, end, Text);
            end += Text.Length;
        }

        private void TypeText(string text)
        {
            document.Edit(start, end, text);
            start = end = start + text.Length;
        }

        public void TypeParagraph()
        {
            TypeText("\r");
        }

        public void InsertParagraphAfter()
        {
            InsertAfter("\r");
        }

        /// <summary>wdTextWrappingBreak puts a line break (\v) in place of the selection.</summary>
        public void InsertBreak(object Type = null)
        {
            // Type is ignored, so every break is a line break here, while Word's default type,
            // wdPageBreak, puts in a page break.
            TypeText("\v");
        }

        /// <summary>Puts a formula field in place of the selection; its result is the formula's text without "=".</summary>
        public void InsertFormula(object Formula = null, object NumberFormat = null)
        {
            // NumberFormat is ignored here, while Word formats the field's result with it.
            string formula = Formula as string ?? "=";
            document.Edit(start, end, "");
            FieldClass field = new FieldClass(document, " " + formula + " ", start, start);
            document.fields.Add(field);
            ((RangeClass)field.Result).Text = formula.TrimStart('=');
            start = end = field.end;
        }

        public Field PreviousField()
        {
            return document.fields.Where(f => f.start < start || (f.start == start && f.end <= start)).OrderBy(f => f.start).LastOrDefault();
        }

        /// <summary>Selects every column the selection spans, from the first row to the last (a column block).</summary>
        public void SelectColumn()
        {
            List<CellClass> cells = document.CellsIn(start, end, columns);
            if (cells.Count == 0)
                return;
            TableClass table = cells[0].table;
            int first = cells.Where(c => c.table == table).Min(c => c.ColumnIndex), last = cells.Where(c => c.table == table).Max(c => c.ColumnIndex);
            List<CellClass> firstCells = table.rows.Where(r => r.cells.Count >= first).Select(r => r.cells[first - 1]).ToList();
            List<CellClass> lastCells = table.rows.Where(r => r.cells.Count >= last).Select(r => r.cells[last - 1]).ToList();
            SetRange(table.Span(firstCells.First())[0], table.Span(lastCells.Last())[1] + 1);
            columns = new[] { first, last };
        }

        public int MoveRight(object Unit = null, object Count = null, object Extend = null)
        {
            // Unit, Count and Extend are ignored here, so it moves one character or collapses to
            // the end, while Word moves Count units and extends the selection when Extend asks for
            // it.
            if (start != end)
            {
                start = end;
                return 1;
            }
            if (end >= document.text.Length - 1)
                return 0;
            start = end = end + 1;
            return 1;
        }

        /// <summary>wdTable: extends the end to the end of the table holding the selection.</summary>
        public int MoveEnd(object Unit = null, object Count = null)
        {
            // Unit and Count are ignored here, so it always acts as wdTable, while Word moves the
            // end by Count of the given unit.
            TableClass table = document.TableAt(start);
            if (table == null)
                return 0;
            end = table.End;
            return 1;
        }

        /// <summary>Collapses to the end (as Word does without Extend), then moves to the start of the next line (paragraph or table row); 0 when there is none.</summary>
        public int MoveDown(object Unit = null, object Count = null, object Extend = null)
        {
            // Unit and Extend are ignored here, so it always moves by lines and never extends the
            // selection.
            start = end;
            int moved = 0;
            for (int n = Count is int ? (int)Count : 1; n > 0; n--)
            {
                string content = document.text.ToString();
                TableClass table = document.TableAt(end);
                int next = table != null ? table.RowEndAt(end) : content.IndexOfAny(new[] { '\r', '\v' }, end) + 1;
                if (next <= 0 || next >= content.Length)
                    break;
                start = end = next;
                moved++;
            }
            return moved;
        }

        /// <summary>Moves to the start of the line before; 0 at the top.</summary>
        public int MoveUp(object Unit = null, object Count = null, object Extend = null)
        {
            // Unit and Extend are ignored here, so it always moves by lines and never extends the
            // selection, unlike Word with Extend set.
            int moved = 0;
            for (int n = Count is int ? (int)Count : 1; n > 0; n--)
            {
                int lineStart = LineStart(start);
                if (lineStart == 0)
                    break;
                start = end = LineStart(lineStart - 1);
                moved++;
            }
            return moved;
        }

        private int LineStart(int position)
        {
            TableClass table = document.TableAt(position);
            if (table != null)
                return table.RowStartAt(position);
            string content = document.text.ToString(0, position);
            int previous = Math.Max(content.LastIndexOfAny(new[] { '\r', '\v' }), content.LastIndexOf(DocumentClass.CellMark));
            return previous + 1;
        }
    }

    public partial class TablesClass : Tables
    {
        private readonly DocumentClass document;
        private readonly List<TableClass> items;

        internal TablesClass(DocumentClass document, List<TableClass> items)
        {
            this.document = document;
            this.items = items;
        }

        public int Count { get { return items.Count; } }
        public Table this[int Index] { get { return items[Index - 1]; } }

        /// <summary>Puts a table of empty cells in place of the range's text.</summary>
        public Table Add(Range Range, int NumRows, int NumColumns, object DefaultTableBehavior = null, object AutoFitBehavior = null)
        {
            // DefaultTableBehavior and AutoFitBehavior are ignored here, so every table gets equal
            // fixed column widths.
            RangeClass range = (RangeClass)Range;
            document.Edit(range.start, range.end, "");
            TableClass table = new TableClass(document, range.start);
            for (int r = 0; r < NumRows; r++)
                table.rows.Add(new RowClass(table, NumColumns, (document.PageSetup.PageWidth - 144) / NumColumns));
            document.Edit(range.start, range.start, table.Layout(null));
            table.start = range.start;
            document.tables.Add(table);
            document.tables.Sort((a, b) => a.start.CompareTo(b.start));
            return table;
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    public partial class TableClass : Table
    {
        internal readonly DocumentClass document;
        internal readonly List<RowClass> rows = new List<RowClass>();
        internal int start;
        private readonly Dictionary<string, object> format = new Dictionary<string, object>();

        internal TableClass(DocumentClass document, int start)
        {
            this.document = document;
            this.start = start;
            AllowAutoFit = true;
            PreferredWidthType = WdPreferredWidthType.wdPreferredWidthAuto;
            HeightRule = WdRowHeightRule.wdRowHeightAuto;
            WrapAroundText = 0;
        }

        public Application Application { get { return document.app; } }
        public string ID { get; set; }
        public bool AllowAutoFit { get; set; }
        public bool ApplyStyleColumnBands { get; set; }
        public bool ApplyStyleFirstColumn { get; set; }
        public bool ApplyStyleHeadingRows { get; set; }
        public bool ApplyStyleLastColumn { get; set; }
        public bool ApplyStyleLastRow { get; set; }
        public bool ApplyStyleRowBands { get; set; }
        public float TopPadding { get; set; }
        public float BottomPadding { get; set; }
        public float LeftPadding { get; set; }
        public float RightPadding { get; set; }
        public float Spacing { get; set; }
        public float PreferredWidth { get; set; }
        public WdPreferredWidthType PreferredWidthType { get; set; }
        public WdAutoFitBehavior AutoFit { get; private set; }
        public Rows Rows { get { return new RowsClass(this); } }
        public Columns Columns { get { return new ColumnsClass(this); } }
        public Borders Borders { get { return new BordersClass(new List<Dictionary<string, object>> { format }); } }
        public Range Range { get { return new RangeClass(document, start, End); } }
        internal WdRowHeightRule HeightRule { get; set; }
        internal float HorizontalPosition { get; set; }
        internal float VerticalPosition { get; set; }
        internal WdRelativeHorizontalPosition RelativeHorizontalPosition { get; set; }
        internal WdRelativeVerticalPosition RelativeVerticalPosition { get; set; }
        internal int WrapAroundText { get; set; }

        /// <summary>The position after the last row's end mark.</summary>
        internal int End
        {
            get
            {
                int position = start;
                foreach (RowClass row in rows)
                    for (int n = 0; n <= row.cells.Count; n++)
                        position = document.text.ToString().IndexOf(DocumentClass.CellMark, position) + 1;
                return position;
            }
        }

        /// <summary>The start of the cell's text and the position of its end-of-cell mark.</summary>
        internal int[] Span(CellClass cell)
        {
            string content = document.text.ToString();
            int position = start;
            foreach (RowClass row in rows)
            {
                foreach (CellClass other in row.cells)
                {
                    int mark = content.IndexOf(DocumentClass.CellMark, position);
                    if (other == cell)
                        return new[] { position, mark };
                    position = mark + 1;
                }
                position = content.IndexOf(DocumentClass.CellMark, position) + 1;
            }
            throw new InvalidOperationException("The cell is not in this table.");
        }

        internal int RowStartAt(int position)
        {
            RowClass row = rows.LastOrDefault(r => Span(r.cells[0])[0] <= position) ?? rows[0];
            return Span(row.cells[0])[0];
        }

        internal int RowEndAt(int position)
        {
            RowClass row = rows.LastOrDefault(r => Span(r.cells[0])[0] <= position) ?? rows[0];
            return Span(row.cells[row.cells.Count - 1])[1] + 2;
        }

        /// <summary>The table's text: each cell's text (from contents, else empty) and its mark, and a mark after each row.</summary>
        internal string Layout(Dictionary<CellClass, string> contents)
        {
            StringBuilder layout = new StringBuilder();
            foreach (RowClass row in rows)
            {
                foreach (CellClass cell in row.cells)
                {
                    string content;
                    layout.Append(contents != null && contents.TryGetValue(cell, out content) ? content : "").Append(DocumentClass.CellMark);
                }
                layout.Append(DocumentClass.CellMark);
            }
            return layout.ToString();
        }

        /// <summary>Changes the rows and cells, then lays the table's text out again keeping each remaining cell's text.</summary>
        internal void Restructure(Action change)
        {
            Dictionary<CellClass, string> contents = new Dictionary<CellClass, string>();
            foreach (RowClass row in rows)
                foreach (CellClass cell in row.cells)
                {
                    int[] span = Span(cell);
                    contents[cell] = document.text.ToString(span[0], span[1] - span[0]);
                }
            int end = End;
            change();
            string layout = Layout(contents);
            document.text.Remove(start, end - start).Insert(start, layout);
            int delta = layout.Length - (end - start);
            foreach (TableClass table in document.tables.Where(t => t.start > start))
                table.start += delta;
            foreach (FieldClass field in document.fields.Where(f => f.start >= end))
            {
                field.start += delta;
                field.end += delta;
            }
            if (document.selection.start >= end)
                document.selection.SetRange(document.selection.start + delta, document.selection.end + delta);
        }

        public Cell Cell(int Row, int Column)
        {
            if (Row < 1 || Row > rows.Count || Column < 1 || Column > rows[Row - 1].cells.Count)
                throw new System.Runtime.InteropServices.COMException("The requested member of the collection does not exist.");
            return rows[Row - 1].cells[Column - 1];
        }

        public void AutoFitBehavior(WdAutoFitBehavior Behavior)
        {
            // Only records the behaviour here, so cell widths stay as they are, while Word resizes
            // the columns.
            AutoFit = Behavior;
        }

        public void Select()
        {
            document.selection.SetRange(start, End);
        }

        public void Delete()
        {
            int end = End;
            document.tables.Remove(this);
            document.text.Remove(start, end - start);
            foreach (TableClass table in document.tables.Where(t => t.start > start))
                table.start -= end - start;
            document.fields.RemoveAll(f => f.start >= start && f.start < end);
            document.selection.SetRange(start, start);
        }
    }

    public partial class RowsClass : Rows
    {
        private readonly TableClass table;

        internal RowsClass(TableClass table)
        {
            this.table = table;
        }

        public int Count { get { return table.rows.Count; } }
        public Row this[int Index] { get { return table.rows[Index - 1]; } }
        public WdRowHeightRule HeightRule { get { return table.HeightRule; } set { table.HeightRule = value; table.rows.ForEach(r => r.HeightRule = value); } }
        public float HorizontalPosition { get { return table.HorizontalPosition; } set { table.HorizontalPosition = value; } }
        public float VerticalPosition { get { return table.VerticalPosition; } set { table.VerticalPosition = value; } }
        public WdRelativeHorizontalPosition RelativeHorizontalPosition { get { return table.RelativeHorizontalPosition; } set { table.RelativeHorizontalPosition = value; } }
        public WdRelativeVerticalPosition RelativeVerticalPosition { get { return table.RelativeVerticalPosition; } set { table.RelativeVerticalPosition = value; } }
        public int WrapAroundText { get { return table.WrapAroundText; } set { table.WrapAroundText = value; } }

        /// <summary>Adds a row like the last one, at the end or before BeforeRow.</summary>
        public Row Add(object BeforeRow = null)
        {
            RowClass last = table.rows[table.rows.Count - 1];
            RowClass row = new RowClass(table, last.cells.Count, last.cells[0].Width);
            table.Restructure(() => table.rows.Insert(BeforeRow is RowClass ? table.rows.IndexOf((RowClass)BeforeRow) : table.rows.Count, row));
            return row;
        }

        public IEnumerator GetEnumerator()
        {
            return table.rows.ToList().GetEnumerator();
        }
    }

    public partial class RowClass : Row
    {
        internal readonly TableClass table;
        internal readonly List<CellClass> cells = new List<CellClass>();

        internal RowClass(TableClass table, int columns, float width)
        {
            this.table = table;
            for (int c = 0; c < columns; c++)
                cells.Add(new CellClass(this) { Width = width });
            Height = 15;
            HeightRule = WdRowHeightRule.wdRowHeightAuto;
        }

        public int Index { get { return table.rows.IndexOf(this) + 1; } }
        public float Height { get; set; }
        public WdRowHeightRule HeightRule { get; set; }
        public Cells Cells { get { return new CellsClass(cells); } }

        public void Delete()
        {
            table.Restructure(() => table.rows.Remove(this));
        }
    }

    public partial class ColumnsClass : Columns
    {
        private readonly TableClass table;

        internal ColumnsClass(TableClass table)
        {
            this.table = table;
        }

        public int Count { get { return table.rows.Max(r => r.cells.Count); } }
        public Column this[int Index] { get { return new ColumnClass(table, Index); } }

        /// <summary>Adds a cell to every row, at the end or before BeforeColumn.</summary>
        public Column Add(object BeforeColumn = null)
        {
            int index = BeforeColumn is ColumnClass ? ((ColumnClass)BeforeColumn).Index - 1 : -1;
            table.Restructure(() => table.rows.ForEach(r => r.cells.Insert(index < 0 || index > r.cells.Count ? r.cells.Count : index, new CellClass(r) { Width = r.cells[r.cells.Count - 1].Width })));
            return new ColumnClass(table, index < 0 ? Count : index + 1);
        }

        public IEnumerator GetEnumerator()
        {
            for (int c = 1; c <= Count; c++)
                yield return new ColumnClass(table, c);
        }
    }

    public partial class ColumnClass : Column
    {
        private readonly TableClass table;

        internal ColumnClass(TableClass table, int index)
        {
            this.table = table;
            Index = index;
        }

        public int Index { get; private set; }
        private List<CellClass> CellList { get { return table.rows.Where(r => r.cells.Count >= Index).Select(r => r.cells[Index - 1]).ToList(); } }
        public Cells Cells { get { return new CellsClass(CellList); } }
        public float Width { get { return CellList[0].Width; } set { CellList.ForEach(c => c.Width = value); } }
        public float PreferredWidth { get { return CellList[0].PreferredWidth; } set { CellList.ForEach(c => c.PreferredWidth = value); } }
        public WdPreferredWidthType PreferredWidthType { get { return CellList[0].PreferredWidthType; } set { CellList.ForEach(c => c.PreferredWidthType = value); } }

        public void Delete()
        {
            List<CellClass> cells = CellList;
            table.Restructure(() => table.rows.ForEach(r => r.cells.RemoveAll(cells.Contains)));
        }
    }

    public partial class CellsClass : Cells
    {
        private readonly List<CellClass> items;

        internal CellsClass(List<CellClass> items)
        {
            this.items = items;
        }

        public int Count { get { return items.Count; } }
        public Cell this[int Index] { get { return items[Index - 1]; } }

        public WdCellVerticalAlignment VerticalAlignment
        {
            get { return items.Count == 0 ? WdCellVerticalAlignment.wdCellAlignVerticalTop : items[0].VerticalAlignment; }
            set { items.ForEach(c => c.VerticalAlignment = value); }
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    public partial class CellClass : Cell
    {
        internal readonly Dictionary<string, object> format = new Dictionary<string, object>();
        private RowClass row;
        private List<KeyValuePair<RowClass, CellClass>> mergedCells;

        internal CellClass(RowClass row)
        {
            this.row = row;
            PreferredWidthType = WdPreferredWidthType.wdPreferredWidthAuto;
        }

        internal TableClass table { get { return row.table; } }
        public int RowIndex { get { return row.Index; } }
        public int ColumnIndex { get { return row.cells.IndexOf(this) + 1; } }
        public float Width { get; set; }
        public float PreferredWidth { get; set; }
        public WdPreferredWidthType PreferredWidthType { get; set; }
        public WdCellVerticalAlignment VerticalAlignment { get; set; }
        public float Height { get { return row.Height; } set { row.Height = value; } }
        public WdRowHeightRule HeightRule { get { return row.HeightRule; } set { row.HeightRule = value; } }
        public Shading Shading { get { return new ShadingClass(new List<Dictionary<string, object>> { format }); } }
        public Borders Borders { get { return new BordersClass(new List<Dictionary<string, object>> { format }); } set { } }

        /// <summary>The cell's text and its end-of-cell mark.</summary>
        public Range Range
        {
            get
            {
                int[] span = table.Span(this);
                return new RangeClass(table.document, span[0], span[1] + 1);
            }
        }

        /// <summary>Merges the block from this cell to MergeTo into this cell: the other cells go (their text is appended as paragraphs, this cell's text and fields stay) and are kept for a later Split.</summary>
        public void Merge(Cell MergeTo)
        {
            CellClass other = (CellClass)MergeTo;
            int top = Math.Min(RowIndex, other.RowIndex), bottom = Math.Max(RowIndex, other.RowIndex);
            int left = Math.Min(ColumnIndex, other.ColumnIndex), right = Math.Max(ColumnIndex, other.ColumnIndex);
            List<KeyValuePair<RowClass, CellClass>> removed = new List<KeyValuePair<RowClass, CellClass>>();
            int own = RangeText(this).Length;
            StringBuilder merged = new StringBuilder();
            for (int r = top; r <= bottom; r++)
            {
                RowClass targetRow = table.rows[r - 1];
                for (int c = Math.Min(right, targetRow.cells.Count); c >= left; c--)
                {
                    CellClass cell = targetRow.cells[c - 1];
                    if (cell == this)
                        continue;
                    if (RangeText(cell).Length > 0)
                        merged.Append(own + merged.Length > 0 ? "\r" : "").Append(RangeText(cell));
                    removed.Insert(0, new KeyValuePair<RowClass, CellClass>(targetRow, cell));
                }
            }
            Width = table.rows[RowIndex - 1].cells.Skip(left - 1).Take(right - left + 1).Sum(c => c.Width);
            table.Restructure(() =>
            {
                foreach (KeyValuePair<RowClass, CellClass> cell in removed)
                    cell.Key.cells.Remove(cell.Value);
                if (row.Index != top)
                {
                    row.cells.Remove(this);
                    row = table.rows[top - 1];
                    row.cells.Insert(Math.Min(left - 1, row.cells.Count), this);
                }
            });
            mergedCells = (mergedCells ?? new List<KeyValuePair<RowClass, CellClass>>()).Concat(removed).ToList();
            int mark = table.Span(this)[1];
            table.document.Edit(mark, mark, merged.ToString());
        }

        private static string RangeText(CellClass cell)
        {
            return cell.Range.Text.TrimEnd('\a').TrimEnd('\r');
        }

        /// <summary>Splits a merged cell back into the cells merged into it; a plain cell is split into NumColumns cells (and NumRows - 1 rows added below).</summary>
        public void Split(object NumRows = null, object NumColumns = null)
        {
            if (mergedCells != null)
            {
                List<KeyValuePair<RowClass, CellClass>> restore = mergedCells;
                mergedCells = null;
                table.Restructure(() =>
                {
                    foreach (KeyValuePair<RowClass, CellClass> cell in restore.OrderBy(c => c.Value.Width))
                        cell.Key.cells.Insert(Math.Min(cell.Key == row ? ColumnIndex : ColumnIndex - 1, cell.Key.cells.Count), cell.Value);
                });
                return;
            }
            int columns = NumColumns is int ? (int)NumColumns : 1, rows = NumRows is int ? (int)NumRows : 1;
            table.Restructure(() =>
            {
                for (int c = 1; c < columns; c++)
                    row.cells.Insert(ColumnIndex, new CellClass(row) { Width = Width / columns });
                for (int r = 1; r < rows; r++)
                    table.rows.Insert(RowIndex, new RowClass(table, columns, Width / columns));
            });
            Width /= columns;
        }
    }

    /// <summary>Formatting kept as named values on the cells (or the document) it applies to: reading takes the first, setting sets all.</summary>
    public abstract partial class FormatView
    {
        private readonly List<Dictionary<string, object>> targets;
        private readonly string prefix;

        protected FormatView(List<Dictionary<string, object>> targets, string prefix)
        {
            this.targets = targets;
            this.prefix = prefix;
        }

        protected T Get<T>(string name, T empty)
        {
            object value;
            return targets.Count > 0 && targets[0].TryGetValue(prefix + name, out value) ? (T)value : empty;
        }

        protected void Set(string name, object value)
        {
            foreach (Dictionary<string, object> target in targets)
                target[prefix + name] = value;
        }
    }

    public partial class FontClass : FormatView, Font
    {
        internal FontClass(List<Dictionary<string, object>> targets) : base(targets, "Font.")
        {
        }

        public int Bold { get { return Get("Bold", 0); } set { Set("Bold", value); } }
        public int Italic { get { return Get("Italic", 0); } set { Set("Italic", value); } }
        public int StrikeThrough { get { return Get("StrikeThrough", 0); } set { Set("StrikeThrough", value); } }
        public WdUnderline Underline { get { return Get("Underline", WdUnderline.wdUnderlineNone); } set { Set("Underline", value); } }
        public WdColor Color { get { return Get("Color", WdColor.wdColorAutomatic); } set { Set("Color", value); } }
        public string Name { get { return Get("Name", "Calibri"); } set { Set("Name", value); } }
        public float Size { get { return Get("Size", 11f); } set { Set("Size", value); } }
    }

    public partial class ParagraphFormatClass : FormatView, ParagraphFormat
    {
        internal ParagraphFormatClass(List<Dictionary<string, object>> targets) : base(targets, "Paragraph.")
        {
        }

        public WdParagraphAlignment Alignment { get { return Get("Alignment", WdParagraphAlignment.wdAlignParagraphLeft); } set { Set("Alignment", value); } }
        public WdLineSpacing LineSpacingRule { get { return Get("LineSpacingRule", WdLineSpacing.wdLineSpaceSingle); } set { Set("LineSpacingRule", value); } }
        public float LeftIndent { get { return Get("LeftIndent", 0f); } set { Set("LeftIndent", value); } }
        public float SpaceAfter { get { return Get("SpaceAfter", 8f); } set { Set("SpaceAfter", value); } }
        public float SpaceBefore { get { return Get("SpaceBefore", 0f); } set { Set("SpaceBefore", value); } }
        public int WordWrap { get { return Get("WordWrap", -1); } set { Set("WordWrap", value); } }
    }

    public partial class ShadingClass : FormatView, Shading
    {
        internal ShadingClass(List<Dictionary<string, object>> targets) : base(targets, "Shading.")
        {
        }

        public WdColor BackgroundPatternColor { get { return Get("BackgroundPatternColor", WdColor.wdColorAutomatic); } set { Set("BackgroundPatternColor", value); } }
    }

    public partial class BordersClass : Borders
    {
        private readonly List<Dictionary<string, object>> targets;

        internal BordersClass(List<Dictionary<string, object>> targets)
        {
            this.targets = targets;
        }

        public bool HasHorizontal { get { return true; } }
        public bool HasVertical { get { return true; } }
        public Border this[WdBorderType Index] { get { return new BorderClass(targets, "Border" + (int)Index + "."); } }

        public IEnumerator GetEnumerator()
        {
            foreach (WdBorderType type in new[] { WdBorderType.wdBorderTop, WdBorderType.wdBorderLeft, WdBorderType.wdBorderBottom, WdBorderType.wdBorderRight })
                yield return this[type];
        }
    }

    public partial class BorderClass : FormatView, Border
    {
        internal BorderClass(List<Dictionary<string, object>> targets, string prefix) : base(targets, prefix)
        {
        }

        public WdColor Color { get { return Get("Color", WdColor.wdColorAutomatic); } set { Set("Color", value); } }
        public WdLineStyle LineStyle { get { return Get("LineStyle", WdLineStyle.wdLineStyleSingle); } set { Set("LineStyle", value); } }
        public WdLineWidth LineWidth { get { return Get("LineWidth", WdLineWidth.wdLineWidth050pt); } set { Set("LineWidth", value); } }
        public bool Visible { get { return LineStyle != WdLineStyle.wdLineStyleNone; } set { LineStyle = value ? WdLineStyle.wdLineStyleSingle : WdLineStyle.wdLineStyleNone; } }
    }

    public partial class FieldsClass : Fields
    {
        private readonly List<FieldClass> items;

        internal FieldsClass(List<FieldClass> items)
        {
            this.items = items;
        }

        public int Count { get { return items.Count; } }
        public Field this[int Index] { get { return items[Index - 1]; } }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    /// <summary>A field: its code kept as a text of its own, its result as a span of the document's text.</summary>
    public partial class FieldClass : Field
    {
        private readonly DocumentClass document;
        private readonly StringBuilder code;
        internal int start, end;

        internal FieldClass(DocumentClass document, string code, int start, int end)
        {
            this.document = document;
            this.code = new StringBuilder(code);
            this.start = start;
            this.end = end;
        }

        /// <summary>
        /// Assigning to Code or Result does nothing here, while in Word both properties can be set.
        /// </summary>
        public Range Code { get { return new RangeClass(document, 0, code.Length, code); } set { } }
        public Range Result { get { return new FieldResult(this); } set { } }

        public void Delete()
        {
            document.fields.Remove(this);
            document.Edit(start, end, "");
        }

        private sealed class FieldResult : RangeClass
        {
            private readonly FieldClass owner;

            internal FieldResult(FieldClass field) : base(field.document, field.start, field.end)
            {
                this.owner = field;
            }

            public override string Text
            {
                get { return base.Text; }
                set
                {
                    document.Edit(owner.start, owner.end, value ?? "", owner);
                    start = owner.start;
                    end = owner.end;
                }
            }
        }
    }

    public partial class ContentControlsClass : ContentControls
    {
        private readonly DocumentClass document;

        internal ContentControlsClass(DocumentClass document)
        {
            this.document = document;
        }

        public int Count { get { return document.contentControls.Count; } }

        /// <summary>Adds a control around Range (at the selection when Range is missing).</summary>
        public ContentControl Add(WdContentControlType Type, ref object Range)
        {
            RangeClass range = Range as RangeClass ?? (RangeClass)document.selection.Range;
            ContentControlClass control = new ContentControlClass(document, Type, range.start, range.end);
            document.contentControls.Add(control);
            return control;
        }

        public IEnumerator GetEnumerator()
        {
            return document.contentControls.ToList().GetEnumerator();
        }
    }

    public partial class ContentControlClass : ContentControl
    {
        private readonly DocumentClass document;
        internal int start, end;

        internal ContentControlClass(DocumentClass document, WdContentControlType type, int start, int end)
        {
            this.document = document;
            Type = type;
            this.start = start;
            this.end = end;
            Tag = Title = "";
        }

        public WdContentControlType Type { get; private set; }
        public string Tag { get; set; }
        public string Title { get; set; }
        public bool LockContentControl { get; set; }
        public bool LockContents { get; set; }
        public Range Range { get { return new RangeClass(document, start, end); } }

        public void Delete(bool DeleteContents = false)
        {
            document.contentControls.Remove(this);
            if (DeleteContents)
                document.Edit(start, end, "");
        }
    }

    public partial class InlineShapesClass : InlineShapes
    {
        private readonly DocumentClass document;
        private readonly RangeClass range;

        internal InlineShapesClass(DocumentClass document, RangeClass range)
        {
            this.document = document;
            this.range = range;
        }

        private List<InlineShapeClass> Items { get { return document.inlineShapes.Where(s => s.position >= range.start && s.position <= range.end).ToList(); } }
        public int Count { get { return Items.Count; } }
        public InlineShape this[int Index] { get { return Items[Index - 1]; } }

        /// <summary>Puts a picture at Range (else at this collection's range), held as the picture file's name.</summary>
        public InlineShape AddPicture(string FileName, ref object LinkToFile, ref object SaveWithDocument, ref object Range)
        {
            // The file is not opened or checked, LinkToFile and SaveWithDocument are ignored, and
            // no character is added to the text; in Word an inline picture takes one character of
            // the text, and a missing file gives an error.
            RangeClass at = Range as RangeClass ?? range;
            InlineShapeClass shape = new InlineShapeClass(document, FileName, at.start);
            document.inlineShapes.Add(shape);
            return shape;
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }

    public partial class InlineShapeClass : InlineShape
    {
        private readonly DocumentClass document;
        internal int position;

        internal InlineShapeClass(DocumentClass document, string fileName, int position)
        {
            this.document = document;
            FileName = fileName;
            this.position = position;
        }

        public string FileName { get; private set; }

        public void Delete()
        {
            document.inlineShapes.Remove(this);
        }
    }

    /// <summary>Hyperlinks added to a range: the stand-in keeps only the link made.</summary>
    public partial class HyperlinksClass : Hyperlinks
    {
        /// <summary>
        /// Anchor, SubAddress, ScreenTip, TextToDisplay and Target are ignored here, and the
        /// document's text is left unchanged, while Word turns Anchor into the hyperlink.
        /// </summary>
        public Hyperlink Add(object Anchor, object Address = null, object SubAddress = null, object ScreenTip = null, object TextToDisplay = null, object Target = null)
        {
            return new HyperlinkClass { Address = Address as string };
        }

        public IEnumerator GetEnumerator()
        {
            return Enumerable.Empty<Hyperlink>().GetEnumerator();
        }
    }

    public partial class HyperlinkClass : Hyperlink
    {
        public string Address { get; set; }
    }

    public partial class ShapesClass : Shapes
    {
        private readonly DocumentClass document;
        internal readonly List<ShapeClass> items = new List<ShapeClass>();
        private int counter;

        internal ShapesClass(DocumentClass document)
        {
            this.document = document;
        }

        public int Count { get { return items.Count; } }

        public Shape AddPicture(string FileName, object LinkToFile = null, object SaveWithDocument = null, object Left = null, object Top = null, object Width = null, object Height = null, object Anchor = null)
        {
            // The file is not read or checked here, and a missing Width or Height gives 100, while
            // Word takes the picture's own size from the file.
            ShapeClass shape = Add("Picture", MsoShapeType.msoPicture, Left, Top, Width, Height, Anchor);
            shape.FileName = FileName;
            return shape;
        }

        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height, object Anchor = null)
        {
            // Orientation is ignored here.
            return Add("Text Box", MsoShapeType.msoTextBox, Left, Top, Width, Height, Anchor);
        }

        internal ShapeClass Add(string stem, MsoShapeType type, object left, object top, object width, object height, object anchor)
        {
            Func<object, float, float> size = (value, empty) => value is float || value is double || value is int ? Convert.ToSingle(value) : empty;
            RangeClass at = anchor as RangeClass ?? (RangeClass)document.selection.Range;
            ShapeClass shape = new ShapeClass(document, this, stem + " " + ++counter, type, at.start) { Left = size(left, 0), Top = size(top, 0), Width = size(width, 100), Height = size(height, 100) };
            items.Add(shape);
            return shape;
        }

        /// <summary>The shapes named or numbered by Index (one or an array).</summary>
        public ShapeRange Range(ref object Index)
        {
            return new ShapeRangeClass(this, (Index as Array ?? new[] { Index }).Cast<object>().Select(i => i is string ? items.First(s => s.Name == (string)i) : items[Convert.ToInt32(i) - 1]).ToList());
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    public partial class ShapeClass : Shape
    {
        private readonly DocumentClass document;
        private readonly ShapesClass shapes;
        private readonly FillFormatClass fill = new FillFormatClass();
        private readonly LineFormatClass line = new LineFormatClass();
        private readonly HyperlinkClass hyperlink = new HyperlinkClass();
        private readonly TextFrame2Class textFrame2 = new TextFrame2Class();
        private readonly TextFrameClass textFrame;
        private readonly int anchor;

        internal ShapeClass(DocumentClass document, ShapesClass shapes, string name, MsoShapeType type, int anchor)
        {
            this.document = document;
            this.shapes = shapes;
            this.anchor = anchor;
            Name = name;
            Type = type;
            textFrame = new TextFrameClass(document);
        }

        public string Name { get; set; }
        public MsoShapeType Type { get; private set; }
        /// <summary>The picture file a picture was made from.</summary>
        public string FileName { get; internal set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        /// <summary>
        /// The anchor position stays as it was given and does not move with later edits, while in
        /// Word a shape's anchor moves with the text it is attached to.
        /// </summary>
        public Range Anchor { get { return new RangeClass(document, anchor, anchor); } }
        public FillFormat Fill { get { return fill; } }
        public LineFormat Line { get { return line; } }
        public Hyperlink Hyperlink { get { return hyperlink; } }
        public TextFrame TextFrame { get { return textFrame; } }
        public TextFrame2 TextFrame2 { get { return textFrame2; } }
        /// <summary>The shapes a group shape holds.</summary>
        public List<ShapeClass> GroupItems { get; internal set; }

        public void Delete()
        {
            shapes.items.Remove(this);
        }
    }

    public partial class TextFrameClass : TextFrame
    {
        private readonly RangeClass textRange;

        internal TextFrameClass(DocumentClass document)
        {
            textRange = new TextFrameRange(document);
        }

        public Range TextRange { get { return textRange; } }
        public int AutoSize { get; set; }

        /// <summary>The text of a text box, with a font of its own.</summary>
        private sealed class TextFrameRange : RangeClass
        {
            private readonly List<Dictionary<string, object>> format = new List<Dictionary<string, object>> { new Dictionary<string, object>() };

            internal TextFrameRange(DocumentClass document) : base(document, 0, 0, new StringBuilder())
            {
            }

            internal override List<Dictionary<string, object>> Formats { get { return format; } }

            public override string Text
            {
                get { return own.ToString(); }
                set
                {
                    own.Clear().Append(value);
                    start = 0;
                    end = own.Length;
                }
            }
        }
    }

    public partial class ShapeRangeClass : ShapeRange
    {
        private readonly ShapesClass shapes;
        private readonly List<ShapeClass> items;

        internal ShapeRangeClass(ShapesClass shapes, List<ShapeClass> items)
        {
            this.shapes = shapes;
            this.items = items;
        }

        public int Count { get { return items.Count; } }

        /// <summary>Replaces the shapes with one group shape covering them.</summary>
        public Shape Group()
        {
            float left = items.Min(s => s.Left), top = items.Min(s => s.Top);
            ShapeClass group = shapes.Add("Group", MsoShapeType.msoGroup, left, top, items.Max(s => s.Left + s.Width) - left, items.Max(s => s.Top + s.Height) - top, items[0].Anchor);
            group.GroupItems = items;
            shapes.items.RemoveAll(items.Contains);
            return group;
        }
    }
}
