// Stand-in for the Office object model (PowerPoint) for this build: in-memory presentations with
// slides, shapes (pictures, text boxes, tables) and tables whose cells hold text, formats and borders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public partial class ApplicationClass : Application
    {
        /// <summary>
        /// Holds presentations, slides, shapes and tables as in-memory objects linked by back
        /// references. The application tracks the active presentation. Each presentation owns its
        /// slides and a single window, whose shown slide and selected shapes serve as PowerPoint's
        /// view and selection. Each table keeps its own grid of cells alongside its row and column
        /// lists.
        /// </summary>
        internal PresentationClass activePresentation;
        private readonly PresentationsClass presentations;
        private readonly FileDialogs fileDialogs = new FileDialogs();

        public ApplicationClass()
        {
            presentations = new PresentationsClass(this);
            DisplayAlerts = PpAlertLevel.ppAlertsAll;
        }

        public string Name { get { return "Microsoft PowerPoint"; } }
        /// <summary>
        /// This is a fixed version string, rather than the installed PowerPoint's version.
        /// </summary>
        public string Version { get { return "16.0"; } }
        public PpAlertLevel DisplayAlerts { get; set; }
        public Presentations Presentations { get { return presentations; } }
        public Presentation ActivePresentation { get { return activePresentation; } }
        public DocumentWindow ActiveWindow { get { return activePresentation == null ? null : activePresentation.window; } }
        public DocumentWindows Windows { get { return new DocumentWindowsClass(presentations.items.Select(p => p.window).ToList()); } }
        public FileDialogs FileDialog { get { return fileDialogs; } }

        Microsoft.Office.Core.FileDialog _Application.this[MsoFileDialogType Type]
        {
            get { return fileDialogs[Type]; }
        }

        /// <summary>
        /// The body is empty, so nothing is brought forward, unlike PowerPoint's Activate.
        /// </summary>
        public void Activate()
        {
        }
    }

    public partial class PresentationsClass : Presentations
    {
        private readonly ApplicationClass app;
        internal readonly List<PresentationClass> items = new List<PresentationClass>();

        internal PresentationsClass(ApplicationClass app)
        {
            this.app = app;
        }

        public int Count { get { return items.Count; } }

        public Presentation Add(MsoTriState WithWindow = MsoTriState.msoTrue)
        {
            // WithWindow is ignored, so every new presentation gets a window and becomes the
            // active one. PowerPoint instead opens a presentation added with msoFalse without any
            // window.
            PresentationClass presentation = new PresentationClass(app, "Presentation" + (items.Count + 1));
            items.Add(presentation);
            app.activePresentation = presentation;
            return presentation;
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    public partial class PresentationClass : Presentation
    {
        internal readonly ApplicationClass app;
        internal readonly SlidesClass slides;
        internal readonly DocumentWindowClass window;
        private readonly MasterClass slideMaster = new MasterClass();
        private readonly CustomXMLPartsClass customXMLParts = new CustomXMLPartsClass();

        internal PresentationClass(ApplicationClass app, string name)
        {
            this.app = app;
            Name = name;
            slides = new SlidesClass(this);
            window = new DocumentWindowClass(this);
        }

        public string Name { get; private set; }
        public Application Application { get { return app; } }
        public Master SlideMaster { get { return slideMaster; } }
        public Slides Slides { get { return slides; } }
        public CustomXMLParts CustomXMLParts { get { return customXMLParts; } }
        public DocumentWindows Windows { get { return new DocumentWindowsClass(new List<DocumentWindowClass> { window }); } }
    }

    public partial class DocumentWindowsClass : DocumentWindows
    {
        private readonly List<DocumentWindowClass> items;

        internal DocumentWindowsClass(List<DocumentWindowClass> items)
        {
            this.items = items;
        }

        public int Count { get { return items.Count; } }
        public DocumentWindow this[int Index] { get { return items[Index - 1]; } }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    /// <summary>A presentation's window, its view and its selection: the slide shown.</summary>
    public partial class DocumentWindowClass : DocumentWindow, View, Selection, SlideRange
    {
        private readonly PresentationClass presentation;
        internal SlideClass slide;

        internal DocumentWindowClass(PresentationClass presentation)
        {
            this.presentation = presentation;
        }

        public View View { get { return this; } }
        public Selection Selection { get { return this; } }
        public SlideRange SlideRange { get { return this; } }
        public Application Application { get { return presentation.app; } }
        public int SlideID { get { return ((SlideClass)Slide).SlideID; } }
        public int SlideIndex { get { return ((SlideClass)Slide).SlideIndex; } }

        /// <summary>The slide shown (the first one until another is shown).</summary>
        public object Slide
        {
            get { return slide != null && presentation.slides.items.Contains(slide) ? slide : presentation.slides.items.FirstOrDefault(); }
            set { slide = (SlideClass)value; }
        }

        public void Activate()
        {
            presentation.app.activePresentation = presentation;
        }
    }

    public partial class MasterClass : Master
    {
        private readonly CustomLayoutsClass customLayouts = new CustomLayoutsClass();

        public CustomLayouts CustomLayouts { get { return customLayouts; } }
    }

    public partial class CustomLayoutsClass : CustomLayouts
    {
        private readonly Dictionary<int, CustomLayoutClass> items = new Dictionary<int, CustomLayoutClass>();

        public int Count { get { return items.Count; } }

        /// <summary>The layout at a 1-based index (made on first use).</summary>
        public CustomLayout this[object Index]
        {
            get
            {
                // Any index gives a layout, made on first read and named Title Slide for 1 and
                // Title and Content otherwise. Count counts only the layouts read so far.
                // PowerPoint's master instead holds a fixed set of layouts from its design, and an
                // index past Count fails.
                int index = Convert.ToInt32(Index);
                CustomLayoutClass layout;
                if (!items.TryGetValue(index, out layout))
                    items[index] = layout = new CustomLayoutClass { Name = index == 1 ? "Title Slide" : "Title and Content" };
                return layout;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return items.Values.ToList().GetEnumerator();
        }
    }

    public partial class CustomLayoutClass : CustomLayout
    {
        public string Name { get; set; }
    }

    public partial class SlidesClass : Slides
    {
        private readonly PresentationClass presentation;
        internal readonly List<SlideClass> items = new List<SlideClass>();
        private int nextID = 256;

        internal SlidesClass(PresentationClass presentation)
        {
            this.presentation = presentation;
        }

        public int Count { get { return items.Count; } }

        public Slide this[object Index]
        {
            get { return Index is string ? items.First(s => s.Name == (string)Index) : items[Convert.ToInt32(Index) - 1]; }
        }

        public object _Index(int Index)
        {
            return items[Index - 1];
        }

        public Slide AddSlide(int Index, CustomLayout pCustomLayout)
        {
            SlideClass slide = new SlideClass(presentation, nextID++) { CustomLayout = pCustomLayout };
            // An Index out of range is clamped to the start or end of the slides, whereas
            // PowerPoint fails unless Index lies from 1 to Count + 1.
            items.Insert(Math.Max(0, Math.Min(Index - 1, items.Count)), slide);
            return slide;
        }

        public Slide FindBySlideID(int SlideID)
        {
            SlideClass slide = items.FirstOrDefault(s => s.SlideID == SlideID);
            if (slide == null)
                throw new System.Runtime.InteropServices.COMException("Slides.FindBySlideID : Invalid request. The slide ID is not found.");
            return slide;
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    public partial class SlideClass : Slide
    {
        internal readonly PresentationClass presentation;
        private readonly ShapesClass shapes;

        internal SlideClass(PresentationClass presentation, int id)
        {
            this.presentation = presentation;
            SlideID = id;
            Name = "Slide" + id;
            shapes = new ShapesClass(this);
        }

        public int SlideID { get; private set; }
        public int SlideIndex { get { return presentation.slides.items.IndexOf(this) + 1; } }
        public string Name { get; set; }
        public CustomLayout CustomLayout { get; set; }
        public Application Application { get { return presentation.app; } }
        public object Parent { get { return presentation; } }
        public Shapes Shapes { get { return shapes; } }

        /// <summary>Shows the slide in its presentation's window.</summary>
        public void Select()
        {
            presentation.window.slide = this;
        }
    }

    public partial class ShapesClass : Shapes
    {
        private readonly SlideClass slide;
        internal readonly List<ShapeClass> items = new List<ShapeClass>();
        private int counter;

        internal ShapesClass(SlideClass slide)
        {
            this.slide = slide;
        }

        public int Count { get { return items.Count; } }
        public object Application { get { return slide.presentation.app; } }
        public object Parent { get { return slide; } }

        public Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width = -1, float Height = -1)
        {
            // The file is never read, only kept in FileName. A missing size becomes 100 by 100
            // points rather than the picture's own size.
            ShapeClass shape = Add("Picture", MsoShapeType.msoPicture, Left, Top, Width < 0 ? 100 : Width, Height < 0 ? 100 : Height);
            shape.FileName = FileName;
            return shape;
        }

        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            return Add("TextBox", MsoShapeType.msoTextBox, Left, Top, Width, Height);
        }

        /// <summary>A table of empty cells, its columns and rows sharing the width and height given.</summary>
        public Shape AddTable(int NumRows, int NumColumns, float Left = -1, float Top = -1, float Width = -1, float Height = -1)
        {
            float width = Width < 0 ? 600 : Width, height = Height < 0 ? 40 * NumRows : Height;
            ShapeClass shape = Add("Table", MsoShapeType.msoTable, Math.Max(0, Left), Math.Max(0, Top), width, height);
            shape.table = new TableClass(shape, NumRows, NumColumns, width / NumColumns, height / NumRows);
            return shape;
        }

        internal ShapeClass Add(string stem, MsoShapeType type, float left, float top, float width, float height)
        {
            ShapeClass shape = new ShapeClass(slide, this, stem + " " + ++counter, type) { Left = left, Top = top, Width = width, Height = height };
            items.Add(shape);
            return shape;
        }

        /// <summary>The shapes named or numbered by Index (one or an array).</summary>
        public ShapeRange Range(object Index = null)
        {
            IEnumerable<object> keys = Index == null || Index is System.Reflection.Missing ? items.Cast<object>() : (Index as Array ?? new[] { Index }).Cast<object>();
            return new ShapeRangeClass(this, keys.Select(i => i as ShapeClass ?? (i is string ? items.First(s => s.Name == (string)i) : items[Convert.ToInt32(i) - 1])).ToList());
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    public partial class ShapeClass : Shape
    {
        private readonly object parent;
        private readonly ShapesClass shapes;
        private readonly FillFormatClass fill = new FillFormatClass();
        private readonly LineFormatClass line = new LineFormatClass();
        private readonly TextFrameClass textFrame = new TextFrameClass();
        internal TableClass table;

        internal ShapeClass(object parent, ShapesClass shapes, string name, MsoShapeType type)
        {
            this.parent = parent;
            this.shapes = shapes;
            Name = name;
            Type = type;
            AlternativeText = "";
            Visible = MsoTriState.msoTrue;
        }

        public string Name { get; set; }
        public MsoShapeType Type { get; private set; }
        /// <summary>The picture file a picture was made from.</summary>
        public string FileName { get; internal set; }
        public string AlternativeText { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public MsoTriState Visible { get; set; }
        public object Parent { get { return parent; } }
        public Table Table { get { return table; } }
        public FillFormat Fill { get { return fill; } }
        public LineFormat Line { get { return line; } }
        public TextFrame TextFrame { get { return textFrame; } }
        /// <summary>
        /// This returns the text range's action settings, so a shape and its text share one set. In
        /// PowerPoint, a shape's click actions are kept apart from those of its text.
        /// </summary>
        public ActionSettings ActionSettings { get { return textFrame.textRange.actionSettings; } }
        /// <summary>The shapes a group shape holds.</summary>
        public List<ShapeClass> GroupItems { get; internal set; }

        public void Select(MsoTriState Replace = MsoTriState.msoTrue)
        {
            SlideClass slide = parent as SlideClass;
            if (slide != null)
                slide.presentation.window.slide = slide;
            AddToSelection(Replace);
        }

        public void Delete()
        {
            if (shapes != null)
                shapes.items.Remove(this);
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
            ShapeClass group = shapes.Add("Group", MsoShapeType.msoGroup, left, top, items.Max(s => s.Left + s.Width) - left, items.Max(s => s.Top + s.Height) - top);
            group.GroupItems = items;
            shapes.items.RemoveAll(items.Contains);
            return group;
        }
    }

    public partial class ActionSettingsClass : ActionSettings
    {
        private readonly Dictionary<PpMouseActivation, ActionSettingClass> items = new Dictionary<PpMouseActivation, ActionSettingClass>();

        public ActionSetting this[PpMouseActivation Index]
        {
            get
            {
                ActionSettingClass setting;
                if (!items.TryGetValue(Index, out setting))
                    items[Index] = setting = new ActionSettingClass();
                return setting;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return items.Values.ToList().GetEnumerator();
        }
    }

    /// <summary>What a click does: setting the hyperlink's address makes it a hyperlink action.</summary>
    public partial class ActionSettingClass : ActionSetting
    {
        private readonly HyperlinkClass hyperlink;

        public ActionSettingClass()
        {
            hyperlink = new HyperlinkClass(this);
        }

        public PpActionType Action { get; set; }
        public Hyperlink Hyperlink { get { return hyperlink; } }
    }

    public partial class HyperlinkClass : Hyperlink
    {
        private readonly ActionSettingClass setting;
        private string address;

        internal HyperlinkClass(ActionSettingClass setting)
        {
            this.setting = setting;
        }

        public string TextToDisplay { get; set; }

        public string Address
        {
            get { return address; }
            set
            {
                address = value;
                setting.Action = string.IsNullOrEmpty(value) ? PpActionType.ppActionNone : PpActionType.ppActionHyperlink;
            }
        }
    }

    public partial class TextFrameClass : TextFrame
    {
        internal readonly TextRangeClass textRange = new TextRangeClass();

        public TextRange TextRange { get { return textRange; } }
        public PpAutoSize AutoSize { get; set; }
    }

    public partial class TextRangeClass : TextRange
    {
        internal readonly ActionSettingsClass actionSettings = new ActionSettingsClass();
        private readonly FontClass font = new FontClass();
        private readonly ParagraphFormatClass paragraphFormat = new ParagraphFormatClass();

        public TextRangeClass()
        {
            Text = "";
            IndentLevel = 1;
        }

        public string Text { get; set; }
        public int IndentLevel { get; set; }
        public Font Font { get { return font; } }
        public ParagraphFormat ParagraphFormat { get { return paragraphFormat; } }
        public ActionSettings ActionSettings { get { return actionSettings; } }

        public void Delete()
        {
            Text = "";
        }
    }

    public partial class FontClass : Font
    {
        private readonly ColorFormatClass color = new ColorFormatClass();

        public FontClass()
        {
            Bold = Italic = Underline = MsoTriState.msoFalse;
            Name = "Calibri";
            Size = 18;
        }

        public MsoTriState Bold { get; set; }
        public MsoTriState Italic { get; set; }
        public MsoTriState Underline { get; set; }
        public string Name { get; set; }
        public float Size { get; set; }
        public ColorFormat Color { get { return color; } }
    }

    public partial class ParagraphFormatClass : ParagraphFormat
    {
        public ParagraphFormatClass()
        {
            Alignment = PpParagraphAlignment.ppAlignLeft;
            BaseLineAlignment = PpBaselineAlignment.ppBaselineAlignBaseline;
            WordWrap = MsoTriState.msoTrue;
        }

        public PpParagraphAlignment Alignment { get; set; }
        public PpBaselineAlignment BaseLineAlignment { get; set; }
        public MsoTriState WordWrap { get; set; }
    }

    /// <summary>A table: a grid of cells; merged cells share the first cell's shape until split.</summary>
    public partial class TableClass : Table
    {
        private readonly ShapeClass shape;
        internal readonly List<List<CellClass>> cells = new List<List<CellClass>>();
        internal readonly List<RowClass> rows = new List<RowClass>();
        internal readonly List<ColumnClass> columns = new List<ColumnClass>();

        internal TableClass(ShapeClass shape, int numRows, int numColumns, float width, float height)
        {
            this.shape = shape;
            for (int c = 0; c < numColumns; c++)
                columns.Add(new ColumnClass(this) { Width = width });
            for (int r = 0; r < numRows; r++)
                InsertRow(r, height);
            FirstRow = HorizBanding = true;
        }

        public Application Application { get { return (Application)((ShapesClass)((SlideClass)shape.Parent).Shapes).Application; } }
        public bool FirstCol { get; set; }
        public bool FirstRow { get; set; }
        public bool HorizBanding { get; set; }
        public bool LastCol { get; set; }
        public bool LastRow { get; set; }
        public bool VertBanding { get; set; }
        public Rows Rows { get { return new RowsClass(this); } }
        public Columns Columns { get { return new ColumnsClass(this); } }

        public Cell Cell(int Row, int Column)
        {
            return cells[Row - 1][Column - 1];
        }

        /// <summary>
        /// Inserting a row or column through Rows.Add, Columns.Add or Split leaves the shape's
        /// Width and Height unchanged, and only Remove recomputes them. A PowerPoint table instead
        /// grows as rows and columns are added.
        /// </summary>
        internal void InsertRow(int index, float height)
        {
            rows.Insert(index, new RowClass(this) { Height = height });
            cells.Insert(index, columns.Select(c => new CellClass(this)).ToList());
        }

        internal void InsertColumn(int index, float width)
        {
            columns.Insert(index, new ColumnClass(this) { Width = width });
            foreach (List<CellClass> row in cells)
                row.Insert(index, new CellClass(this));
        }

        internal void Remove(RowClass row, ColumnClass column)
        {
            if (row != null)
            {
                cells.RemoveAt(rows.IndexOf(row));
                rows.Remove(row);
            }
            if (column != null)
            {
                int index = columns.IndexOf(column);
                cells.ForEach(r => r.RemoveAt(index));
                columns.Remove(column);
            }
            shape.Width = columns.Sum(c => c.Width);
            shape.Height = rows.Sum(r => r.Height);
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

        public Row Add(int BeforeRow = -1)
        {
            int index = BeforeRow < 1 ? table.rows.Count : BeforeRow - 1;
            table.InsertRow(index, table.rows[table.rows.Count - 1].Height);
            return table.rows[index];
        }

        public IEnumerator GetEnumerator()
        {
            return table.rows.ToList().GetEnumerator();
        }
    }

    public partial class RowClass : Row
    {
        private readonly TableClass table;

        internal RowClass(TableClass table)
        {
            this.table = table;
        }

        public float Height { get; set; }

        public void Delete()
        {
            table.Remove(this, null);
        }
    }

    public partial class ColumnsClass : Columns
    {
        private readonly TableClass table;

        internal ColumnsClass(TableClass table)
        {
            this.table = table;
        }

        public int Count { get { return table.columns.Count; } }
        public Column this[int Index] { get { return table.columns[Index - 1]; } }

        public Column Add(int BeforeColumn = -1)
        {
            int index = BeforeColumn < 1 ? table.columns.Count : BeforeColumn - 1;
            table.InsertColumn(index, table.columns[table.columns.Count - 1].Width);
            return table.columns[index];
        }

        public IEnumerator GetEnumerator()
        {
            return table.columns.ToList().GetEnumerator();
        }
    }

    public partial class ColumnClass : Column
    {
        private readonly TableClass table;

        internal ColumnClass(TableClass table)
        {
            this.table = table;
        }

        public float Width { get; set; }

        public void Delete()
        {
            table.Remove(null, this);
        }
    }

    public partial class CellClass : Cell
    {
        private readonly TableClass table;
        private readonly ShapeClass shape;
        private readonly BordersClass borders = new BordersClass();
        internal CellClass mergedInto;

        internal CellClass(TableClass table)
        {
            this.table = table;
            shape = new ShapeClass(table, null, "", MsoShapeType.msoTextBox);
        }

        /// <summary>The cell's text shape (the first cell's when merged).</summary>
        public Shape Shape { get { return mergedInto != null ? mergedInto.shape : shape; } }
        public Borders Borders { get { return borders; } }

        /// <summary>Merges the block from this cell to MergeTo: all its cells then show the first cell's text.</summary>
        public void Merge(Cell MergeTo)
        {
            int[] a = Position(this), b = Position((CellClass)MergeTo);
            CellClass first = table.cells[Math.Min(a[0], b[0])][Math.Min(a[1], b[1])];
            for (int r = Math.Min(a[0], b[0]); r <= Math.Max(a[0], b[0]); r++)
                for (int c = Math.Min(a[1], b[1]); c <= Math.Max(a[1], b[1]); c++)
                {
                    CellClass cell = table.cells[r][c];
                    if (cell != first)
                    {
                        TextRange text = first.shape.TextFrame.TextRange;
                        if (cell.shape.TextFrame.TextRange.Text.Length > 0 && cell.mergedInto == null)
                            text.Text += (text.Text.Length > 0 ? "\r" : "") + cell.shape.TextFrame.TextRange.Text;
                        cell.mergedInto = first;
                    }
                }
        }

        /// <summary>Splits a merged block back into its cells; a plain cell gets NumColumns - 1 columns and NumRows - 1 rows added after it.</summary>
        public void Split(int NumRows, int NumColumns)
        {
            CellClass first = mergedInto ?? this;
            bool merged = false;
            foreach (CellClass cell in table.cells.SelectMany(r => r).Where(c => c.mergedInto == first))
            {
                cell.mergedInto = null;
                merged = true;
            }
            if (merged)
                return;
            // A plain cell's split inserts whole columns and rows into the table, each keeping the
            // split cell's full width or height. PowerPoint instead divides the split cell's width
            // and height among the new cells and leaves the neighbouring cells whole.
            int[] at = Position(this);
            for (int c = 1; c < NumColumns; c++)
                table.InsertColumn(at[1] + 1, table.columns[at[1]].Width);
            for (int r = 1; r < NumRows; r++)
                table.InsertRow(at[0] + 1, table.rows[at[0]].Height);
        }

        private int[] Position(CellClass cell)
        {
            for (int r = 0; r < table.cells.Count; r++)
            {
                int c = table.cells[r].IndexOf(cell);
                if (c >= 0)
                    return new[] { r, c };
            }
            throw new InvalidOperationException("The cell is not in this table.");
        }
    }

    public partial class BordersClass : Borders
    {
        private readonly Dictionary<PpBorderType, LineFormatClass> items = new Dictionary<PpBorderType, LineFormatClass>();

        public LineFormat this[PpBorderType BorderType]
        {
            get
            {
                LineFormatClass line;
                if (!items.TryGetValue(BorderType, out line))
                    items[BorderType] = line = new LineFormatClass { Weight = 1 };
                return line;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return items.Values.ToList().GetEnumerator();
        }
    }
}
