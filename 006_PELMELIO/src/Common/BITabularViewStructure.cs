/*
 * Holds a table or pivot view's layout, meaning its row, column and measure column IDs plus header
 * display settings, on top of the shared pages, sections and prompts of BIViewStructure.
 * UpdateTabularViewStructure fills it from a TableViewDefn by walking the edges and routing each
 * layer's column ID into the matching list through the AddColumnToEdge delegate. For row and
 * column edges whose headers are shown, it also collects per-layer header formats.
 * GeneratePersistString appends Rows, Columns, Measures and a FormatPref block after the base
 * elements, and Deserialize reads them back in that order after the base reader.
 */
using oracle.bi.ui.cs.svs;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.metadata.table;
using oracle.bi.ui.cs.svs.model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace PELMELIO.Common
{
    public class BITabularViewStructure : BIViewStructure
    {
        #region Member variables
        /// <summary>
        /// Header flags default to false; only the row and column header flags are persisted in
        /// FormatPref, while the section and page header flags and bRepeatCells come only from
        /// UpdateTabularViewStructure.
        /// </summary>
        private bool bShowRowHeader = false;
        private bool bShowColumnHeader = false;
        private bool bShowSectionHeader = false;
        private bool bShowPageHeader = false;
        private bool bRepeatCells = false;
        /// <summary>
        /// Maps a prefixed layer column ID to its header FormatSpec; it stays null until a shown
        /// row or column header edge with at least one layer is processed, and it is never
        /// persisted.
        /// </summary>
        private Dictionary<string, FormatSpec> rowHeaderFormat;
        private Dictionary<string, FormatSpec> colHeaderFormat;
        #endregion
        /// <summary>
        /// Prefixes joined to a layer's ColumnID to form the header format dictionary keys.
        /// </summary>
        public const string ROW_HEADER_FORMAT_ID = "SV_ROW_HEADER_ID";
        public const string COL_HEADER_FORMAT_ID = "SV_COL_HEADER_ID";
        /// <summary>
        /// Persisted in FormatPref; when a stored FormatPref lacks it, Deserialize derives it from
        /// ShowRowHeader.
        /// </summary>
        public Boolean ExtraHeaderRow { get; set; }
        public TableViewDefn__HeadingDisplay HeadingDisplay { get; set; }
        public Dictionary<string, FormatSpec> GetRowHeaderFormat
        {
            get { return rowHeaderFormat; }
        }
        public Dictionary<string, FormatSpec> GetColHeaderFormat
        {
            get { return colHeaderFormat; }
        }

        private ArrayList _rows = new ArrayList();
        private ArrayList _columns = new ArrayList();
        private ArrayList _measures = new ArrayList();
        public BITabularViewStructure() { }
        /// <summary>
        /// Field initializers already give empty Rows, Columns and Measures, so every view type
        /// starts with three empty lists; the Pivot branch swaps in fresh empty ones.
        /// </summary>
        public BITabularViewStructure(ViewType viewType)
        {
            _rows = new ArrayList();
            if (viewType == ViewType.Pivot)
            {
                _columns = new ArrayList();
                _measures = new ArrayList();
            }
        }
        public ArrayList Rows
        {
            get
            {

                return _rows;
            }
            set { _rows = value; }

        }
        public ArrayList Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }
        public ArrayList Measures
        {
            get { return _measures; }
            set { _measures = value; }
        }

        public void AddColumnToRowEdge(string columnId)
        {
            if (_rows == null)
            {
                _rows = new ArrayList();
            }
            _rows.Add(columnId);

        }

        public void AddColumnToColumnEdge(string columnId)
        {
            if (_columns == null)
            {
                _columns = new ArrayList();
            }
            _columns.Add(columnId);

        }
        public void AddColumnToMeasureEdge(string columnId)
        {
            if (_measures == null)
            {
                _measures = new ArrayList();
            }
            _measures.Add(columnId);

        }


        /// <summary>
        /// Each ID is written on its own line between its opening and closing tags, so the element
        /// text carries line breaks; the readers trim that text to recover the ID.
        /// </summary>
        public override string GeneratePersistString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(base.GeneratePersistString());

            if (Rows != null)
            {
                sb.AppendLine("<Rows>");
                foreach (string strRow in Rows)
                {
                    sb.AppendLine("<RowID>");
                    sb.AppendLine(strRow);
                    sb.AppendLine("</RowID>");
                }
                sb.AppendLine("</Rows>");
            }
            if (Columns != null)
            {
                sb.AppendLine("<Columns>");
                foreach (string strCol in Columns)
                {
                    sb.AppendLine("<ColumnID>");
                    sb.AppendLine(strCol);
                    sb.AppendLine("</ColumnID>");

                }
                sb.AppendLine("</Columns>");
            }
            if (Measures != null)
            {
                sb.AppendLine("<Measures>");
                foreach (string strMsr in Measures)
                {
                    sb.AppendLine("<MeasureID>");
                    sb.AppendLine(strMsr);
                    sb.AppendLine("</MeasureID>");
                }
                sb.AppendLine("</Measures>");
            }
            // FormatPref holds only ShowRowHeader, ExtraHeaderRow and ShowColumnHeader, written
            // through bool.ToString as True or False.
            sb.AppendLine("<FormatPref>");
            sb.Append("<ShowRowHeader>");
            sb.Append(ShowRowHeader.ToString());
            sb.Append("</ShowRowHeader>");
            sb.Append("<ExtraHeaderRow>");
            sb.Append(ExtraHeaderRow.ToString());
            sb.Append("</ExtraHeaderRow>");
            sb.Append("<ShowColumnHeader>");
            sb.Append(ShowColumnHeader.ToString());
            sb.Append("</ShowColumnHeader>");
            sb.AppendLine("</FormatPref>");

            return sb.ToString();
        }

        /// <summary>
        /// Calls the base reader first, then reads Rows, Columns, Measures and FormatPref as direct
        /// children of the node; parsed IDs are appended to the existing lists instead of replacing
        /// them.
        /// </summary>
        public override void Deserialize(XmlNode viewStructureNode)
        {
            base.Deserialize(viewStructureNode);
            string nodeName = "Rows";
            XmlNode RowNode = viewStructureNode.SelectSingleNode(nodeName);
            DeserializeRow(RowNode);

            nodeName = "Columns";
            XmlNode ColumnNode = viewStructureNode.SelectSingleNode(nodeName);
            DeserializeColumn(ColumnNode);

            nodeName = "Measures";
            XmlNode MeasureNode = viewStructureNode.SelectSingleNode(nodeName);
            DeserializeMeasures(MeasureNode);

            nodeName = "FormatPref";
            XmlNode formatNode = viewStructureNode.SelectSingleNode(nodeName);
            DeserializeFormatPref(formatNode);

        }

        internal void DeserializeRow(XmlNode RowsNode)
        {
            if (RowsNode != null)
            {
                XmlNodeList rowsNode = RowsNode.SelectNodes("RowID");
                if (rowsNode != null)
                {
                    foreach (XmlNode row in rowsNode)
                    {
                        this.AddColumnToRowEdge(row.InnerText.Trim());
                    }
                }
            }
        }

        internal void DeserializeColumn(XmlNode ColsNode)
        {
            if (ColsNode != null)
            {
                XmlNodeList colsNode = ColsNode.SelectNodes("ColumnID");
                if (colsNode != null)
                {
                    foreach (XmlNode col in colsNode)
                    {
                        this.AddColumnToColumnEdge(col.InnerText.Trim());
                    }
                }
            }
        }

        internal void DeserializeMeasures(XmlNode MsrsNode)
        {
            if (MsrsNode != null)
            {
                XmlNodeList msrsNode = MsrsNode.SelectNodes("MeasureID");
                if (msrsNode != null)
                {
                    foreach (XmlNode msr in msrsNode)
                    {
                        this.AddColumnToMeasureEdge(msr.InnerText.Trim());
                    }
                }
            }
        }

        internal void DeserializeFormatPref(XmlNode formatNode)
        {
            if (formatNode != null)
            {
                XmlNode rowHeaderNode = formatNode.SelectSingleNode("ShowRowHeader");
                if (rowHeaderNode != null)
                {
                    // Only the exact text True sets the flag, and any other text, including
                    // lowercase true, sets false; a missing element leaves the current value.
                    bShowRowHeader = rowHeaderNode.InnerText == "True" ? true : false;
                }

                XmlNode extraHeaderRowNode = formatNode.SelectSingleNode("ExtraHeaderRow");
                if (extraHeaderRowNode != null)
                {
                    // Boolean.Parse accepts True or False in any letter case but throws
                    // FormatException on other text, unlike the string comparisons used for the
                    // two header flags.
                    ExtraHeaderRow = Boolean.Parse(extraHeaderRowNode.InnerText);
                }
                else
                {
                    // Without a stored ExtraHeaderRow, the value follows ShowRowHeader, which is
                    // why ShowRowHeader is read first.
                    if (bShowRowHeader)
                    {
                        ExtraHeaderRow = true;
                    }
                    else
                    {
                        ExtraHeaderRow = false;
                    }
                }

                XmlNode columnHeaderNode = formatNode.SelectSingleNode("ShowColumnHeader");
                if (columnHeaderNode != null)
                {
                    bShowColumnHeader = columnHeaderNode.InnerText == "True" ? true : false;
                }
            }
        }

        /// <summary>
        /// Returns null for an edge with no layers and otherwise a dictionary that may be empty.
        /// Each layer with a full HeaderFormat.DisplayFormat.FormatSpec chain adds one entry keyed
        /// by headerID plus ColumnID, so SV_ROW_HEADER_ID with column c3 gives SV_ROW_HEADER_IDc3.
        /// Two layers with the same ColumnID make Dictionary.Add throw ArgumentException.
        /// </summary>
        private Dictionary<string, FormatSpec> getHeaderFormat(EdgeDefn edge, string headerID)
        {
            if (edge.Layers.Count > 0)
            {
                Dictionary<string, FormatSpec> localHdrFormat = new Dictionary<string, FormatSpec>();
                for (int index = 0; index < edge.Layers.Count; index++)
                {
                    LayerDefn layerDef = (LayerDefn)edge.Layers[index];

                    if (layerDef.HeaderFormat != null && layerDef.HeaderFormat.DisplayFormat != null && layerDef.HeaderFormat.DisplayFormat.FormatSpec != null)
                    {
                        //Set format.
                        String id = headerID + layerDef.ColumnID;
                        localHdrFormat.Add(id, layerDef.HeaderFormat.DisplayFormat.FormatSpec);
                    }
                }
                return localHdrFormat;
            }
            return null;
        }

        /// <summary>
        /// Sets the header flag from the edge's ShowColumnHeader, or false when unset, and passes
        /// one ID per layer to addCall in layer order. Presentation-type layers pass an empty
        /// string instead of their ColumnID, so the edge list still gets one entry per layer. Every
        /// layer must be a LayerDefn or the cast throws.
        /// </summary>
        private void UpdateEdgeInfo(EdgeDefn edge, ref bool ShowHeader, AddColumnToEdge addCall)
        {
            if (edge.ShowColumnHeader != null)
            {
                // ShowColumnHeader is read for every edge type and sets whichever flag the caller
                // passed by reference.
                ShowHeader = edge.ShowColumnHeader.Value;
            }
            else
            {
                ShowHeader = false;
            }
            foreach (ILayerBase il in edge.Layers)
            {

                LayerDefn ldfn = (LayerDefn)il;
                string itemId = null;
                if (ldfn.Type.HasValue && (ldfn.Type == LayerDefn__LayerDefnType.presentation))
                {
                    itemId = string.Empty;
                }
                else
                {
                    itemId = ldfn.ColumnID;
                }
                addCall(itemId);
            }
        }

        /// <summary>
        /// Lets UpdateEdgeInfo add to the row, column, section or page list through the matching
        /// AddColumnTo method.
        /// </summary>
        public delegate void AddColumnToEdge(string id);

        /// <summary>
        /// Updates the table widget based on the current style and columns in the view.
        /// </summary>
        public void UpdateTabularViewStructure(ViewDescriptor viewDescr)
        {
            // Reads the descriptor's view definition as a TableViewDefn, so any other definition
            // type makes the cast throw. The display name, RepeatCells, HeadingDisplay and
            // measures are set first. Then each edge resets its own list before UpdateEdgeInfo
            // refills it, so a later edge of the same type replaces an earlier one.
            MetadataObjDefn__Type? viewtype = viewDescr.GetMetadataType();

            ViewDisplayName = viewDescr.GetDisplayName();

            // The caption's display name wins when a caption exists.
            if (viewDescr.GetViewCaption() != null)
                ViewDisplayName = viewDescr.GetViewCaption().DisplayName;
            else
                ViewDisplayName = viewDescr.GetDisplayName();

            TableViewDefn tableViewDefn = (TableViewDefn)viewDescr.GetViewDefn();
            if (tableViewDefn.GreenBarFormat != null)
            {
                // RepeatCells changes only when both GreenBarFormat and its Repeat value are
                // present; otherwise the previous value stays.
                if (tableViewDefn.GreenBarFormat.Repeat != null)
                {
                    RepeatCells = tableViewDefn.GreenBarFormat.Repeat.Value;
                }
            }

            // A missing HeadingDisplay falls back to the default value of its type.
            HeadingDisplay = tableViewDefn.HeadingDisplay ?? default(TableViewDefn__HeadingDisplay);

            List<MeasureDefn> listMsr = tableViewDefn.Measures;
            if (listMsr != null)
            {
                // A non-null measure list replaces Measures before the IDs are added, while a null
                // list keeps the previous measures.
                Measures = new ArrayList();
                foreach (MeasureDefn msr in listMsr)
                {
                    string mID = msr.ColumnID;
                    AddColumnToMeasureEdge(mID);
                }
            }

            foreach (IEdgeBase ieb in tableViewDefn.Edges)
            {
                switch (((EdgeDefn)ieb).Type)
                {
                    case EdgeType.PAGE_EDGE:
                        {
                            Pages = new ArrayList();
                            UpdateEdgeInfo((EdgeDefn)ieb, ref bShowPageHeader, new AddColumnToEdge(AddColumnToPageEdge));
                        }
                        break;
                    case EdgeType.SECTION_EDGE:
                        {
                            Sections = new ArrayList();
                            UpdateEdgeInfo((EdgeDefn)ieb, ref bShowSectionHeader, new AddColumnToEdge(AddColumnToSectionEdge));
                        }
                        break;
                    case EdgeType.ROW_EDGE:
                        {
                            Rows = new ArrayList();
                            UpdateEdgeInfo((EdgeDefn)ieb, ref bShowRowHeader, new AddColumnToEdge(AddColumnToRowEdge));
                            // Header formats are collected only when the edge shows headers;
                            // otherwise the previous rowHeaderFormat stays, and on a new object
                            // that is null.
                            if (bShowRowHeader)
                            {
                                rowHeaderFormat = getHeaderFormat((EdgeDefn)ieb, ROW_HEADER_FORMAT_ID);
                            }
                            break;
                        }
                    case EdgeType.COLUMN_EDGE:
                        {

                            /* Get Column Format*/
                            Columns = new ArrayList();
                            UpdateEdgeInfo((EdgeDefn)ieb, ref bShowColumnHeader, new AddColumnToEdge(AddColumnToColumnEdge));
                            if (bShowColumnHeader)
                            {
                                // Same rule as for rows, using the column prefix and
                                // colHeaderFormat.
                                colHeaderFormat = getHeaderFormat((EdgeDefn)ieb, COL_HEADER_FORMAT_ID);
                            }
                            break;
                        }
                    default: break;
                }
            }
        }
        public bool ShowRowHeader
        {
            get { return bShowRowHeader; }
            set { bShowRowHeader = value; }
        }

        public bool ShowColumnHeader
        {
            get { return bShowColumnHeader; }
            set { bShowColumnHeader = value; }
        }

        public bool ShowSectionHeader
        {
            get { return bShowSectionHeader; }
            set { bShowSectionHeader = value; }
        }

        public bool ShowPageHeader
        {
            get { return bShowPageHeader; }
            set { bShowPageHeader = value; }
        }

        /// <summary>
        /// Set only from a green bar format's Repeat value and not persisted, so it is false after
        /// Deserialize on a new object.
        /// </summary>
        public bool RepeatCells
        {
            get { return bRepeatCells; }
            set { bRepeatCells = value; }
        }
    }
}
