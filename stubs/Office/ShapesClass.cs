// Stand-in for the Office object model (Excel shapes, names, lists and pivot tables) for this build:
// pictures and text boxes placed on a sheet, defined names, list objects and pivot tables kept as
// simple containers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public partial class ShapesClass : Shapes
    {
        private readonly WorksheetClass sheet;
        internal readonly List<ShapeClass> items = new List<ShapeClass>();
        private int counter;

        internal ShapesClass(WorksheetClass sheet)
        {
            this.sheet = sheet;
        }

        public int Count { get { return items.Count; } }

        public Shape Item(object Index)
        {
            ShapeClass shape = Index is string ? items.FirstOrDefault(s => s.Name == (string)Index) : Convert.ToInt32(Index) >= 1 && Convert.ToInt32(Index) <= items.Count ? items[Convert.ToInt32(Index) - 1] : null;
            if (shape == null)
                throw ApplicationClass.Error("The item with the specified name wasn't found.");
            return shape;
        }

        public ShapeRangeIndexer Range
        {
            get { return new ShapeRangeIndexer(index => new ShapeRangeClass(this, (index as Array ?? new[] { index }).Cast<object>().Select(i => (ShapeClass)Item(i)).ToList())); }
        }

        /// <summary>
        /// This stub ignores LinkToFile and SaveWithDocument and never opens Filename; it only
        /// records the path. Excel loads the picture and raises an error when the file can't be
        /// found.
        /// </summary>
        public Shape AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            ShapeClass shape = Add("Picture", MsoShapeType.msoPicture, Left, Top, Width, Height);
            shape.FileName = Filename;
            return shape;
        }

        /// <summary>
        /// Orientation is ignored here, while Excel sets the text direction of the new text box
        /// from it.
        /// </summary>
        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            return Add("TextBox", MsoShapeType.msoTextBox, Left, Top, Width, Height);
        }

        internal ShapeClass Add(string stem, MsoShapeType type, float left, float top, float width, float height)
        {
            ShapeClass shape = new ShapeClass(sheet, stem + " " + ++counter, type) { Left = left, Top = top, Width = width, Height = height };
            items.Add(shape);
            return shape;
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    public partial class ShapeClass : Shape
    {
        /// <summary>
        /// In Excel, TopLeftCell and BottomRightCell follow each row's actual height and each
        /// column's actual width. Here every row and column has these fixed sizes, so changed
        /// heights or widths don't move the cells these properties return.
        /// </summary>
        internal const float RowHeight = 15, ColumnWidth = 48;
        private readonly WorksheetClass sheet;
        private readonly FillFormatClass fill = new FillFormatClass();
        private readonly LineFormatClass line = new LineFormatClass();
        private readonly HyperlinkClass hyperlink = new HyperlinkClass();
        private readonly TextFrame2Class textFrame2 = new TextFrame2Class();

        internal ShapeClass(WorksheetClass sheet, string name, MsoShapeType type)
        {
            this.sheet = sheet;
            Name = name;
            Type = type;
            AlternativeText = "";
        }

        public string Name { get; set; }
        public MsoShapeType Type { get; private set; }
        public string AlternativeText { get; set; }
        /// <summary>The picture file a picture was made from.</summary>
        public string FileName { get; internal set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public FillFormat Fill { get { return fill; } }
        public LineFormat Line { get { return line; } }
        public Hyperlink Hyperlink { get { return hyperlink; } }
        public TextFrame2 TextFrame2 { get { return textFrame2; } }
        public object Parent { get { return sheet; } }
        public ShapeRange ShapeRange { get { return new ShapeRangeClass((ShapesClass)sheet.Shapes, new List<ShapeClass> { this }); } }
        /// <summary>The shapes a group shape holds.</summary>
        public List<ShapeClass> GroupItems { get; internal set; }

        /// <summary>The cell under the shape's top-left corner, with rows 15 points high and columns 48 points wide.</summary>
        public Range TopLeftCell { get { return CellAt(Left, Top); } }
        public Range BottomRightCell { get { return CellAt(Left + Width, Top + Height); } }

        private Range CellAt(float x, float y)
        {
            int row = (int)(y / RowHeight) + 1, column = (int)(x / ColumnWidth) + 1;
            return new RangeClass(sheet, row, column, row, column);
        }

        /// <summary>
        /// Excel puts the shape on the system clipboard. This stub only keeps a reference to the
        /// shape on the application object, so nothing outside it can paste the shape.
        /// </summary>
        public void Copy()
        {
            sheet.workbook.app.clipboard = this;
        }

        public void Select(object Replace = null)
        {
            sheet.Activate();
            sheet.selection = this;
        }

        /// <summary>Removes the shape; on a sheet whose drawing objects are protected it fails, as Excel's does.</summary>
        public void Delete()
        {
            if (sheet.ProtectDrawingObjects)
                throw ApplicationClass.Error("Delete method of Shape class failed");
            ((ShapesClass)sheet.Shapes).items.Remove(this);
        }

        internal ShapeClass CopyTo(WorksheetClass target, float left, float top)
        {
            ShapeClass copy = ((ShapesClass)target.Shapes).Add(Type == MsoShapeType.msoPicture ? "Picture" : "TextBox", Type, left, top, Width, Height);
            copy.AlternativeText = AlternativeText;
            copy.FileName = FileName;
            copy.textFrame2.TextRange.Text = textFrame2.TextRange.Text;
            return copy;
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

        public string AlternativeText
        {
            get { return items[0].AlternativeText; }
            set { items.ForEach(s => s.AlternativeText = value); }
        }

        /// <summary>Replaces the shapes with one group shape covering them.</summary>
        public Shape Group()
        {
            float left = items.Min(s => s.Left), top = items.Min(s => s.Top);
            ShapeClass group = shapes.Add("Group", MsoShapeType.msoGroup, left, top, items.Max(s => s.Left + s.Width) - left, items.Max(s => s.Top + s.Height) - top);
            group.GroupItems = items;
            shapes.items.RemoveAll(items.Contains);
            return group;
        }
    }

    public partial class HyperlinkClass : Hyperlink
    {
        public string Address { get; set; }
    }

    public partial class NamesClass : Names
    {
        private readonly WorkbookClass workbook;
        internal readonly List<NameClass> all;
        private readonly WorksheetClass sheet;

        /// <summary>The workbook's names, or those referring to one sheet of it.</summary>
        internal NamesClass(WorkbookClass workbook, List<NameClass> all, WorksheetClass sheet = null)
        {
            this.workbook = workbook;
            this.all = all;
            this.sheet = sheet;
        }

        private List<NameClass> items { get { return sheet == null ? all : all.Where(n => ((RangeClass)n.RefersToRange).sheet == sheet).ToList(); } }

        public int Count { get { return items.Count; } }

        /// <summary>A name by its text or 1-based index; an unknown one raises an error, as Excel does.</summary>
        public Name Item(object Index = null, object IndexLocal = null, object RefersTo = null)
        {
            object key = ApplicationClass.IsMissing(Index) ? IndexLocal : Index;
            NameClass name = key is string ? items.FirstOrDefault(n => string.Equals(n.Name, (string)key, StringComparison.OrdinalIgnoreCase)) : Convert.ToInt32(key) >= 1 && Convert.ToInt32(key) <= items.Count ? items[Convert.ToInt32(key) - 1] : null;
            if (name == null)
                throw ApplicationClass.Error("The item with the specified name wasn't found.");
            return name;
        }

        /// <summary>Defines Name for RefersTo: a Range or a reference like "=Sheet1!$A$1:$B$2".</summary>
        public Name Add(object Name = null, object RefersTo = null, object Visible = null, object MacroType = null, object ShortcutKey = null, object Category = null, object NameLocal = null, object RefersToLocal = null, object CategoryLocal = null, object RefersToR1C1 = null, object RefersToR1C1Local = null)
        {
            RangeClass range = RefersTo as RangeClass;
            if (range == null)
            {
                string text = Convert.ToString(RefersTo).TrimStart('=');
                int bang = text.LastIndexOf('!');
                WorksheetClass target = bang < 0 ? sheet ?? workbook.activeSheet : workbook.sheets.Find(text.Substring(0, bang).Trim('\''));
                range = (RangeClass)target.get_Range(text.Substring(bang + 1));
            }
            all.RemoveAll(n => string.Equals(n.Name, (string)Name, StringComparison.OrdinalIgnoreCase));
            NameClass name = new NameClass(all, (string)Name, range);
            all.Add(name);
            return name;
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    public partial class NameClass : Name
    {
        private readonly List<NameClass> owner;
        private readonly RangeClass range;

        internal NameClass(List<NameClass> owner, string name, RangeClass range)
        {
            this.owner = owner;
            this.range = range;
            Name = name;
        }

        public string Name { get; set; }
        public Range RefersToRange { get { return range; } }
        public string RefersTo { get { return "=" + range.sheet.Name + "!" + range.Address[true, true]; } }

        public void Delete()
        {
            owner.Remove(this);
        }
    }

    public partial class ListObjectsClass : ListObjects
    {
        private readonly WorksheetClass sheet;
        private readonly List<ListObjectClass> items = new List<ListObjectClass>();

        internal ListObjectsClass(WorksheetClass sheet)
        {
            this.sheet = sheet;
        }

        public int Count { get { return items.Count; } }

        public ListObject this[object Index]
        {
            get { return Index is string ? items.First(l => l.Name == (string)Index) : items[Convert.ToInt32(Index) - 1]; }
        }

        /// <summary>
        /// The stub ignores SourceType, LinkSource, XlListObjectHasHeaders, Destination and
        /// TableStyleName. Excel uses them to choose the source, decide on the header row and style
        /// the table. The name here counts only the tables on this sheet.
        /// </summary>
        public ListObject AddEx(XlListObjectSourceType SourceType = XlListObjectSourceType.xlSrcRange, object Source = null, object LinkSource = null, XlYesNoGuess XlListObjectHasHeaders = XlYesNoGuess.xlGuess, object Destination = null, object TableStyleName = null)
        {
            RangeClass range = Source as RangeClass ?? (RangeClass)sheet.UsedRange;
            ListObjectClass list = new ListObjectClass { Name = "Table" + (items.Count + 1), Range = range };
            items.Add(list);
            return list;
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    public partial class ListObjectClass : ListObject
    {
        public string Name { get; set; }
        public Range Range { get; internal set; }
    }

    public partial class PivotCachesClass : PivotCaches
    {
        private readonly List<PivotCacheClass> items = new List<PivotCacheClass>();

        public int Count { get { return items.Count; } }

        /// <summary>
        /// Version is ignored in this stub, while Excel uses it to set the version of the pivot
        /// cache.
        /// </summary>
        public PivotCache Add(XlPivotTableSourceType SourceType, object SourceData = null, object Version = null)
        {
            PivotCacheClass cache = new PivotCacheClass { SourceType = SourceType, SourceData = ApplicationClass.IsMissing(SourceData) ? null : SourceData };
            items.Add(cache);
            return cache;
        }
    }

    /// <summary>A pivot cache: its source range or external connection; the pivot tables it makes take their fields from the source's header row.</summary>
    public partial class PivotCacheClass : PivotCache
    {
        public XlPivotTableSourceType SourceType { get; internal set; }
        public object SourceData { get; internal set; }
        public object CommandText { get; set; }
        public object Connection { get; set; }

        /// <summary>
        /// Excel lays out the new pivot table in the cells at TableDestination. This stub writes no
        /// cells and ignores ReadData and DefaultVersion. It only records the table on the
        /// destination sheet's list.
        /// </summary>
        public PivotTable CreatePivotTable(object TableDestination, object TableName = null, object ReadData = null, object DefaultVersion = null)
        {
            RangeClass destination = TableDestination as RangeClass;
            if (destination == null)
            {
                string text = Convert.ToString(TableDestination);
                WorkbookClass workbook = ApplicationClass.Current.activeWorkbook;
                int bang = text.LastIndexOf('!');
                WorksheetClass sheet = bang < 0 ? workbook.activeSheet : workbook.sheets.Find(text.Substring(0, bang).Trim('\''));
                destination = (RangeClass)sheet.get_Range(text.Substring(bang + 1));
            }
            PivotTablesClass tables = destination.sheet.PivotTableList;
            PivotTableClass table = new PivotTableClass(this, destination, ApplicationClass.IsMissing(TableName) ? "PivotTable" + (tables.Count + 1) : (string)TableName);
            tables.items.Add(table);
            return table;
        }
    }

    public partial class PivotTablesClass : PivotTables
    {
        internal readonly List<PivotTableClass> items = new List<PivotTableClass>();

        public int Count { get { return items.Count; } }

        public PivotTable Item(object Index)
        {
            PivotTableClass table = Index is string ? items.FirstOrDefault(t => t.Name == (string)Index) : Convert.ToInt32(Index) >= 1 && Convert.ToInt32(Index) <= items.Count ? items[Convert.ToInt32(Index) - 1] : null;
            if (table == null)
                throw ApplicationClass.Error("Unable to get the PivotTables property of the Worksheet class");
            return table;
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    public partial class PivotTableClass : PivotTable
    {
        private readonly PivotCacheClass cache;
        private readonly RangeClass destination;
        private readonly List<PivotFieldClass> fields = new List<PivotFieldClass>();

        internal PivotTableClass(PivotCacheClass cache, RangeClass destination, string name)
        {
            this.cache = cache;
            this.destination = destination;
            Name = name;
            Tag = "";
            ColumnGrand = RowGrand = true;
            RangeClass source = cache.SourceData as RangeClass;
            if (source != null)
                for (int c = source.c1; c <= source.c2; c++)
                {
                    CellData header = source.sheet.Cell(source.r1, c, false);
                    fields.Add(new PivotFieldClass { Name = header == null ? "Column" + (c - source.c1 + 1) : Convert.ToString(header.Value) });
                }
        }

        public string Name { get; set; }
        public string Tag { get; set; }
        public bool ColumnGrand { get; set; }
        public bool RowGrand { get; set; }
        public bool EnableDrilldown { get; set; }
        public Range TableRange1 { get { return destination; } }
        public XlSubtototalLocationType Location { get; private set; }

        /// <summary>
        /// The source as Excel gives it, "Sheet!R1C1:R5C3", or the connection's command text. Set to
        /// such a reference (a "[Book]" before the sheet too), the cache takes that range of the sheet.
        /// </summary>
        public object SourceData
        {
            get
            {
                RangeClass source = cache.SourceData as RangeClass;
                return source == null ? (object)cache.CommandText : source.sheet.Name + "!R" + source.r1 + "C" + source.c1 + ":R" + source.r2 + "C" + source.c2;
            }
            set
            {
                System.Text.RegularExpressions.Match reference = System.Text.RegularExpressions.Regex.Match(Convert.ToString(value), @"^'?(?:\[[^\]]*\])?(.+?)'?!R(\d+)C(\d+)(?::R(\d+)C(\d+))?$");
                if (!reference.Success)
                {
                    cache.SourceData = value;
                    return;
                }
                WorksheetClass sheet = ApplicationClass.Current.activeWorkbook.sheets.Find(reference.Groups[1].Value);
                if (sheet == null)
                    throw ApplicationClass.Error("Reference isn't valid.");
                int r1 = int.Parse(reference.Groups[2].Value), c1 = int.Parse(reference.Groups[3].Value);
                cache.SourceData = new RangeClass(sheet, r1, c1, reference.Groups[4].Success ? int.Parse(reference.Groups[4].Value) : r1,
                    reference.Groups[5].Success ? int.Parse(reference.Groups[5].Value) : c1);
            }
        }

        public object PivotFields(object Index = null)
        {
            if (ApplicationClass.IsMissing(Index))
                return new PivotFieldsClass(fields);
            PivotFieldClass field = Index is string ? fields.FirstOrDefault(f => f.Name == (string)Index) : Convert.ToInt32(Index) >= 1 && Convert.ToInt32(Index) <= fields.Count ? fields[Convert.ToInt32(Index) - 1] : null;
            if (field == null)
                throw ApplicationClass.Error("Unable to get the PivotFields property of the PivotTable class");
            return field;
        }

        /// <summary>
        /// The body is empty, so filters set on the fields stay in place. Excel removes every
        /// filter from the pivot table.
        /// </summary>
        public void ClearAllFilters()
        {
        }

        public void ClearTable()
        {
            foreach (PivotFieldClass field in fields)
                field.Orientation = XlPivotFieldOrientation.xlHidden;
        }

        /// <summary>
        /// Excel rereads the cache's source and rebuilds the table from it. This stub reads nothing
        /// and returns true every time, so the fields keep the names taken from the header row when
        /// the table was made.
        /// </summary>
        public bool RefreshTable()
        {
            return true;
        }

        public void SubtotalLocation(XlSubtototalLocationType Location)
        {
            this.Location = Location;
        }
    }

    public partial class PivotFieldsClass : PivotFields
    {
        private readonly List<PivotFieldClass> items;

        internal PivotFieldsClass(List<PivotFieldClass> items)
        {
            this.items = items;
        }

        public int Count { get { return items.Count; } }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    public partial class PivotFieldClass : PivotField
    {
        public string Name { get; set; }
        public object Orientation { get; set; } = XlPivotFieldOrientation.xlHidden;
    }
}
