// Stand-in for the add-in core's document objects: the ad hoc/form grid on a sheet (SVGrid and its
// cells and dimensions), the tables, charts, images and layouts it inserts into documents
// (ISVObject4 chain), and the member-selection objects (MSDimension, MSMember). Grids and tables
// write their cells into the stand-in sheet; charts and images are shapes named by their ID.
namespace Oracle.SmartView.Interop.SVRC
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;

    public partial class SVGridClass : SVGrid
    {
        public SVGridClass(SVConnection connection, string xml)
        {
            Connection = connection;
            this.xml = xml;
            var doc = SheetWriter.Load(xml);
            if (doc != null)
                Dimensions = doc.SelectNodes("//dims/dim").OfType<XmlElement>().Select(d => new SVGridDimensionClass
                {
                    ID = int.TryParse(d.GetAttribute("id"), out int id) ? id : 0,
                    Name = d.GetAttribute("name"),
                    type = d.HasAttribute("pov") ? DIMENSION_TYPE.POV_DIMENSION : d.HasAttribute("page") ? DIMENSION_TYPE.PAGE_DIMENSION
                        : d.HasAttribute("row") ? DIMENSION_TYPE.ROW_DIMENSION : DIMENSION_TYPE.COLUMN_DIMENSION,
                    POVMemberName = d.HasAttribute("pov") ? d.GetAttribute("pov") : d.GetAttribute("page"),
                    POVDisplayMemberName = d.HasAttribute("display") ? d.GetAttribute("display") : d.HasAttribute("pov") ? d.GetAttribute("pov") : d.GetAttribute("page"),
                    RowColPos = int.TryParse(d.HasAttribute("row") ? d.GetAttribute("row") : d.GetAttribute("col"), out int pos) ? pos : 0
                }).ToArray();
        }

        public object Sheet { get; internal set; }
        public SVConnection Connection { get; set; }
        private string xml;
        /// <summary>The provider's grid response (a link's grid), its values as the sheet now holds them (as given while it is on no sheet).</summary>
        public string XML { get { return Sheet != null ? Serialize(0) : xml; } set { xml = value; } }
        public string formName { get; set; }
        public string formPath { get; set; }
        public bool IsForm { get { return !string.IsNullOrEmpty(formName) || !string.IsNullOrEmpty(formPath); } }
        public bool PovToolbarVisible { get; set; }
        public SVGridDimensionClass[] Dimensions = new SVGridDimensionClass[0];

        public ISVGridCell get_Cell(int row, int col) { return new SVGridCellClass { Grid = this, Row = row, Col = col }; }
        public void ShowPOVToolbar(bool fShow) { PovToolbarVisible = fShow; }
        public void ApplySelectedMembersToGrid(GRID_DIMENSION_TYPE type) { }

        public ISVGridDimension[] GetDimensions(GRID_DIMENSION_TYPE type)
        {
            var kind = type == GRID_DIMENSION_TYPE.GRID_ROW_DIM ? DIMENSION_TYPE.ROW_DIMENSION : type == GRID_DIMENSION_TYPE.GRID_COL_DIM ? DIMENSION_TYPE.COLUMN_DIMENSION
                : type == GRID_DIMENSION_TYPE.GRID_POV_DIM ? DIMENSION_TYPE.POV_DIMENSION : DIMENSION_TYPE.PAGE_DIMENSION;
            return Dimensions.Where(d => type == GRID_DIMENSION_TYPE.GRID_ANY_DIM || d.type == kind).ToArray<ISVGridDimension>();
        }

        public bool NeedsRefresh() { return false; }
        /// <summary>The grid as the sheet now holds it.</summary>
        public string Serialize(int options) { return SheetWriter.Read(Sheet, xml); }

        public EssCellRange Size
        {
            get
            {
                var cells = SheetWriter.Cells(xml);
                return new EssCellRange { NumRows = cells.Count == 0 ? 0 : cells.Max(c => c.Item1) + 1, NumCols = cells.Count == 0 ? 0 : cells.Max(c => c.Item2) + 1 };
            }
        }

        /// <summary>Writes the grid's cells into its sheet, from A1.</summary>
        public void WriteToSheet() { SheetWriter.Write(Sheet, xml, 1, 1); }

        /// <summary>Empties the sheet cells the grid covers.</summary>
        public void ClearSheet() { SheetWriter.Write(Sheet, xml, 1, 1, true); }
    }

    public partial class SVGridCellClass : ISVGridCell
    {
        public object Grid { get; set; }
        public int Row, Col;

        /// <summary>
        /// The members the cell stands for: the grid's POV selections, the row dimensions' members
        /// in the cell's row and the column dimensions' members in its column.
        /// </summary>
        public POVDimension[] POV
        {
            get
            {
                var grid = Grid as SVGridClass;
                if (grid == null)
                    return new POVDimension[0];
                var cells = SheetWriter.Cells(grid.Serialize(0)).ToDictionary(c => Tuple.Create(c.Item1, c.Item2), c => c.Item3);
                Func<int, int, string> at = (r, c) => { string v; return cells.TryGetValue(Tuple.Create(r, c), out v) ? v : string.Empty; };
                return grid.Dimensions.Select(d => new POVDimension
                {
                    dimName = d.Name,
                    memberName = d.type == DIMENSION_TYPE.ROW_DIMENSION ? at(Row, d.RowColPos) : d.type == DIMENSION_TYPE.COLUMN_DIMENSION ? at(d.RowColPos, Col) : d.POVMemberName
                }).ToArray();
            }
        }
    }

    public partial class SVGridDimensionClass : ISVGridPOVDimension, ISVGridPageDimension, ISVGridUVDimension, ISVGridRowColDimension
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public DIMENSION_TYPE type { get; set; }
        public string POVMemberName { get; set; }
        public string POVDisplayMemberName { get; set; }
        public string SelectedMemberName { get { return POVMemberName; } }
        public string DisplaySelectedMemberName { get { return POVDisplayMemberName; } }
        public string UVName { get; set; }
        public string UVDisplayName { get; set; }
        public string UserVar { get; set; }
        public int RowColPos { get; set; }
    }

    /// <summary>
    /// Writes grid XML into a sheet and reads it back: a slice (rows, cols and a '|' separated
    /// list of values), else elements carrying row and column attributes, else rows of child cells.
    /// </summary>
    internal static partial class SheetWriter
    {
        internal static XmlElement Slice(XmlDocument doc)
        {
            var slice = doc.GetElementsByTagName("slice").OfType<XmlElement>().FirstOrDefault();
            return slice != null && slice.HasAttribute("cols") && slice.SelectSingleNode("data/range/vals") != null ? slice : null;
        }

        internal static List<Tuple<int, int, string>> Cells(string xml)
        {
            var cells = new List<Tuple<int, int, string>>();
            var doc = Load(xml);
            if (doc == null)
                return cells;
            var slice = Slice(doc);
            if (slice != null)
            {
                int cols = int.Parse(slice.GetAttribute("cols")), start;
                var range = (XmlElement)slice.SelectSingleNode("data/range");
                int.TryParse(range.GetAttribute("start"), out start);
                var valsNode = (XmlElement)range.SelectSingleNode("vals");
                string[] vals = valsNode.InnerText.Split('|');
                if (valsNode.GetAttribute("enc") == "1")
                    vals = vals.Select(v => v.Replace("^p", "|").Replace("^c", "^")).ToArray();
                for (int i = 0; cols > 0 && i < vals.Length; i++)
                    cells.Add(Tuple.Create((start + i) / cols, (start + i) % cols, vals[i]));
                return cells;
            }
            foreach (XmlElement e in doc.GetElementsByTagName("*"))
            {
                string r = Attr(e, "row", "r"), c = Attr(e, "col", "c", "column");
                int row, col;
                if (int.TryParse(r, out row) && int.TryParse(c, out col) && !e.ChildNodes.OfType<XmlElement>().Any())
                    cells.Add(Tuple.Create(row, col, e.InnerText));
            }
            if (cells.Count > 0)
            {
                int minRow = cells.Min(t => t.Item1), minCol = cells.Min(t => t.Item2);
                return cells.Select(t => Tuple.Create(t.Item1 - minRow, t.Item2 - minCol, t.Item3)).ToList();
            }
            int rowIndex = 0;
            foreach (XmlElement rowElement in doc.GetElementsByTagName("*").OfType<XmlElement>().Where(e => e.LocalName.Equals("row", StringComparison.OrdinalIgnoreCase) || e.LocalName == "tr"))
            {
                int colIndex = 0;
                foreach (XmlElement cell in rowElement.ChildNodes.OfType<XmlElement>())
                    cells.Add(Tuple.Create(rowIndex, colIndex++, cell.InnerText));
                rowIndex++;
            }
            return cells;
        }

        /// <summary>The cells of a slice whose types list leaves their type empty.</summary>
        private static IEnumerable<Tuple<int, int>> Untyped(string xml)
        {
            var doc = Load(xml);
            var slice = doc == null ? null : Slice(doc);
            var types = slice == null ? null : slice.SelectSingleNode("data/range/types");
            if (types == null)
                yield break;
            int cols = int.Parse(slice.GetAttribute("cols")), start;
            int.TryParse(((XmlElement)types.ParentNode).GetAttribute("start"), out start);
            string[] slots = types.InnerText.Split('|');
            for (int i = 0; cols > 0 && i < slots.Length; i++)
                if (slots[i].Length == 0)
                    yield return Tuple.Create((start + i) / cols, (start + i) % cols);
        }

        internal static XmlDocument Load(string xml)
        {
            if (string.IsNullOrEmpty(xml))
                return null;
            var doc = new XmlDocument();
            try { doc.LoadXml(xml); }
            catch (XmlException) { return null; }
            return doc;
        }

        private static string Attr(XmlElement e, params string[] names)
        {
            foreach (string name in names)
                if (e.HasAttribute(name))
                    return e.GetAttribute(name);
            return null;
        }

        /// <summary>The grid a link carries (its grid child), else the XML as given.</summary>
        internal static string GridOf(string xml)
        {
            var doc = Load(xml);
            var grid = doc != null && doc.DocumentElement.Name == "link" ? doc.DocumentElement["grid"] : null;
            return grid != null ? grid.OuterXml : xml;
        }

        /// <summary>
        /// Writes the cells (empty ones as blanks) into the sheet as one block, with the application's
        /// events off, as the core does; clear empties the block. before is what the block held (a
        /// refresh in place): it is emptied first, and the cells of a slice that carry no type keep
        /// what the sheet holds.
        /// </summary>
        internal static void Write(object sheet, string xml, int firstRow, int firstCol, bool clear = false, string before = null)
        {
            var cells = Cells(xml);
            var kept = new Dictionary<Tuple<int, int>, object>();
            if (sheet != null && before != null)
            {
                foreach (var cell in Untyped(xml))
                    kept[cell] = ((dynamic)sheet).Cells[firstRow + cell.Item1, firstCol + cell.Item2].Value2;
                Write(sheet, before, firstRow, firstCol, true);
            }
            if (sheet == null || cells.Count == 0)
                return;
            dynamic app = null;
            bool events = true;
            try
            {
                try { app = ((dynamic)sheet).Application; events = app.EnableEvents; app.EnableEvents = false; }
                catch (Exception) { app = null; }
                var values = new object[cells.Max(c => c.Item1) + 1, cells.Max(c => c.Item2) + 1];
                foreach (var cell in cells)
                {
                    object value;
                    values[cell.Item1, cell.Item2] = kept.TryGetValue(Tuple.Create(cell.Item1, cell.Item2), out value) ? value
                        : clear || cell.Item3.Length == 0 ? null : cell.Item3;
                }
                dynamic s = sheet;
                s.get_Range(s.Cells[firstRow, firstCol], s.Cells[firstRow + values.GetLength(0) - 1, firstCol + values.GetLength(1) - 1]).Value2 = values;
            }
            catch (Exception e) { StandInCore.Trace("write to sheet: " + e.Message, TraceLevel.TRACE_ERROR); }
            finally
            {
                if (app != null)
                    app.EnableEvents = events;
            }
        }

        /// <summary>The grid response as it now stands in the sheet: a slice's values are read back from the cells.</summary>
        internal static string Read(object sheet, string xml)
        {
            var doc = Load(xml);
            if (doc == null)
                return xml;
            var slice = Slice(doc);
            if (slice != null && sheet != null)
            {
                try
                {
                    int rows = int.Parse(slice.GetAttribute("rows")), cols = int.Parse(slice.GetAttribute("cols"));
                    dynamic cells = ((dynamic)sheet).Cells;
                    var vals = new List<string>();
                    for (int r = 1; r <= rows; r++)
                        for (int c = 1; c <= cols; c++)
                            vals.Add(Convert.ToString((object)cells[r, c].Value2));
                    var range = (XmlElement)slice.SelectSingleNode("data/range");
                    range.SetAttribute("start", "0");
                    range.SetAttribute("end", (rows * cols - 1).ToString());
                    var valsNode = (XmlElement)range.SelectSingleNode("vals");
                    bool enc = vals.Any(v => v.Contains("|") || v.Contains("^"));
                    if (enc)
                        valsNode.SetAttribute("enc", "1");
                    else
                        valsNode.RemoveAttribute("enc");
                    valsNode.InnerText = string.Join("|", enc ? vals.Select(v => v.Replace("^", "^c").Replace("|", "^p")) : vals);
                }
                catch (Exception e) { StandInCore.Trace("read sheet: " + e.Message, TraceLevel.TRACE_ERROR); }
            }
            return doc.DocumentElement.OuterXml;
        }
    }

    /// <summary>Base of the inserted document objects (ISVObject4 chain).</summary>
    public abstract partial class SVObjectBase : ISVObject4
    {
        public object Document { get; set; }
        public object Shape { get; set; }
        public bool Selected { get; set; }
        public bool Secured { get; private set; }
        public string Data { get; protected set; }
        public string CustomData { get; set; }
        public string ID { get; private set; } = Guid.NewGuid().ToString("N");
        public string extID { get; private set; }
        public int top { get; set; }
        public int left { get; set; }
        public int Width { get; set; } = 320;
        public int Height { get; set; } = 200;

        internal static ISVObject Insert(SVObjectBase obj, object document, string extID, string data)
        {
            obj.Init(document ?? StandInCore.ActiveSheet, extID);
            obj.LoadData(data, false);
            StandInCore.Objects.Add(obj);
            return obj;
        }

        public void Init(object shapes, string extID)
        {
            Document = shapes;
            this.extID = extID;
        }

        public void InitBy(object shape) { Shape = shape; }
        /// <summary>The table component (008's SVTable) that draws a table into a Word document or a slide.</summary>
        protected ISVObject4 Inner;

        public void LoadData(string data, bool Refresh)
        {
            Data = data;
            if (Inner != null)
                Inner.LoadData(data, Refresh);
            else
                Render();
        }
        public void LoadData2(object msxmlData, bool Refresh) { LoadData(msxmlData is XmlNode ? ((XmlNode)msxmlData).OuterXml : Convert.ToString(msxmlData), Refresh); }
        public void RefreshData(string data) { LoadData(data, true); }
        public void RefreshData2(object msxmlData) { LoadData2(msxmlData, true); }
        public void MoveTo(int top, int left) { this.top = top; this.left = left; Inner?.MoveTo(top, left); }
        public void Resize(int Width, int Height) { this.Width = Width; this.Height = Height; Inner?.Resize(Width, Height); }
        public void Secure() { Secured = true; Inner?.Secure(); }
        public void Select(bool AddToSelection)
        {
            if (!AddToSelection)
                foreach (var o in StandInCore.Objects.OfType<SVObjectBase>())
                    o.Selected = false;
            Selected = true;
        }

        public void Delete()
        {
            StandInCore.Objects.Remove(this);
            try { if (Inner != null) Inner.Delete(); else if (Shape != null) ((dynamic)Shape).Delete(); }
            catch (Exception e) { StandInCore.Trace("delete shape: " + e.Message, TraceLevel.TRACE_ERROR); }
        }

        public string Serialize(ref object options) { return Inner != null ? Inner.Serialize(ref options) : Data; }

        public void SetId(string ID, bool bCopyCustomData = false) { this.ID = ID; }

        /// <summary>Draws the object into its document: a shape named by the object's ID that holds its data.</summary>
        protected virtual void Render()
        {
            try
            {
                if (Shape == null)
                    Shape = ((dynamic)Document).Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, left, top, Width, Height);
                ((dynamic)Shape).Name = ID;
                ((dynamic)Shape).AlternativeText = Data;
            }
            catch (Exception e) { StandInCore.Trace("render object: " + e.Message, TraceLevel.TRACE_ERROR); }
        }
    }

    public partial class SVSpreadsheetTableClass : SVObjectBase, SVSpreadsheetTable
    {
        public object Range { get; set; }
        private string written;
        public void ApplyFormatting(string data) { }

        /// <summary>Where the table stands in the sheet (0-based RowStart/ColStart) and its size.</summary>
        public EssCellRange range
        {
            get
            {
                var size = new SVGridClass(null, Data).Size;
                size.RowStart = Origin.RowStart;
                size.ColStart = Origin.ColStart;
                return size;
            }
        }

        /// <summary>The table's first cell, 0-based: the EssCellRange it was inserted at, else the sheet range's first cell, else A1.</summary>
        private EssCellRange Origin
        {
            get
            {
                if (Range is EssCellRange)
                    return (EssCellRange)Range;
                var origin = new EssCellRange();
                try
                {
                    if (Range != null)
                    {
                        origin.RowStart = (int)((dynamic)Range).Row - 1;
                        origin.ColStart = (int)((dynamic)Range).Column - 1;
                    }
                }
                catch (Exception e) { StandInCore.Trace("table range: " + e.Message, TraceLevel.TRACE_ERROR); }
                return origin;
            }
        }

        /// <summary>
        /// Writes the table's cells into the sheet at its origin (in place of the cells it wrote before); in a Word document
        /// or on a slide the table component (OfficeTableComponent.SVTable) draws it.
        /// </summary>
        protected override void Render()
        {
            object target = Document is Microsoft.Office.Interop.PowerPoint.Slide ? ((Microsoft.Office.Interop.PowerPoint.Slide)Document).Shapes : Document;
            if (target is Microsoft.Office.Interop.Word.Document || target is Microsoft.Office.Interop.PowerPoint.Shapes)
            {
                var type = Type.GetType("OfficeTableComponent.SVTable, OfficeTableComponent");
                Inner = type != null ? (ISVObject4)Activator.CreateInstance(type) : null;
                if (Inner == null)
                    StandInCore.Trace("no table component for " + target, TraceLevel.TRACE_ERROR);
                else
                {
                    Inner.Init(target, "F2A4E6A5-86EA-4413-90D6-619423C4A8DF|table|" + extID + "|" + ID);
                    Inner.LoadData(Data, false);
                }
                return;
            }
            SheetWriter.Write(Document, Data, Origin.RowStart + 1, Origin.ColStart + 1, false, written);
            written = Data;
        }
    }

    public partial class SVChartClass : SVObjectBase, ISVChart3
    {
        public string Title { get; set; }
        public bool UseFormattedData { get; set; }
        public int ChartType { get; set; }
        public bool HasLegend { get; set; }
        public int LabelPosition { get; set; }
        public int LegendPosition { get; set; }
        public object[] AxisProperties { get; private set; }
        public float Transparency;
        public int BackgroundColor;
        public void SetAxisProperties(params object[] args) { AxisProperties = args; }
        public void SetSolidBackground(float transparency, int rgb) { Transparency = transparency; BackgroundColor = rgb; }
    }

    public partial class SVImageClass : SVObjectBase, ISVImage { }

    public partial class SVLayoutClass : ISVLayout
    {
        public object Document;
        public string ExtID;
        public int Rows, Cols;
        public readonly List<Tuple<object, SVLayoutItemPosition>> Items = new List<Tuple<object, SVLayoutItemPosition>>();

        public void Init(ISVLayoutAreaInfo areaInfo, string extID, int rows, int cols, bool fitToPage)
        {
            ExtID = string.IsNullOrEmpty(extID) ? ExtID : extID;
            Rows = rows;
            Cols = cols;
        }

        public ISVObject2 AddChart(string chartXML, SVLayoutItemPosition position, bool f)
        {
            return Place(SVObjectBase.Insert(new SVChartClass(), Document, ExtID, chartXML), position);
        }

        public ISVObject2 AddSVObject(SVObjectType type, object data, SVLayoutItemPosition position)
        {
            SVObjectBase obj = type == SVObjectType.SV_OBJ_CHART ? new SVChartClass() : type == SVObjectType.SV_OBJ_IMAGE ? (SVObjectBase)new SVImageClass() : new SVSpreadsheetTableClass();
            return Place(SVObjectBase.Insert(obj, Document, ExtID, Convert.ToString(data)), position);
        }

        public void AttachShape(object shape, SVLayoutItemPosition position) { Items.Add(Tuple.Create(shape, position)); }

        private ISVObject2 Place(ISVObject obj, SVLayoutItemPosition position)
        {
            var o = (SVObjectBase)obj;
            o.MoveTo(position.Row * o.Height, position.Col * o.Width);
            Items.Add(Tuple.Create((object)obj, position));
            return o;
        }
    }

    public partial class MSDimensionClass : MSDimension
    {
        public string Name { get; set; }
        public MSMember[] Members { get; set; }
        public bool Selected { get; set; }
    }

    public partial class MSMemberClass : MSMember
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public bool HasFilter { get { return false; } }
        public bool IsDTS { get { return false; } }
        public string GetDisplayName(bool fUseFilterExpr = false) { return string.IsNullOrEmpty(Description) ? Name : Description; }
    }
}
