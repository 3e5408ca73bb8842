/*
 * Turns an XML entity-details response into an in-memory report model and shows it through a
 * reused details dialog. EntityDetailsHelper owns one EntityDetails instance and, for a non-empty
 * response, runs its fill, populate, configure and show steps in that order.
 * ReportDetails.FillDetails loads the XML, walks the children of the res_EntityDetails root and
 * routes each one by element name. Plain values go into string fields, and the dims, grid and
 * rowOptions elements go to static XMLParser helpers that build the Dim list, the Grid of Cell
 * values and the Filter list. A Grid's Range must be set before CreateGrid sizes its cell array.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace EntityDetails
{
    /// <summary>
    /// Helper class to provide a wrapper around Entity details dialog.
    /// Simplifies instantiation and invocation of Entity details dialog.
    /// </summary>
    public class EntityDetailsHelper
    {
        /// <summary>
        /// The single dialog instance reused by every DisplayEntityDetails call. The constructor
        /// creates it, and EntityDetailsFrom creates it again if it is ever null.
        /// </summary>
        EntityDetails _EntityDetailsFrom;

        /// <summary>
        /// Provides a wrapper on the Entity details dialog.
        /// Use this to show Entity details dialog.
        /// </summary>
        internal EntityDetailsHelper()
        {
            if (_EntityDetailsFrom == null)
                _EntityDetailsFrom = new EntityDetails();
        }
        /// <summary>
        /// Creates the dialog on first access if needed, so callers going through this property
        /// never get null.
        /// </summary>
        internal EntityDetails EntityDetailsFrom
        {
            get
            {
                if (_EntityDetailsFrom == null)
                    _EntityDetailsFrom = new EntityDetails();
                return _EntityDetailsFrom;
            }
        }
        /// <summary>
        /// Reads the field directly rather than through EntityDetailsFrom, so it relies on the
        /// constructor having created the instance.
        /// </summary>
        internal ReportDetails EntityReport
        {
            get
            {
                return _EntityDetailsFrom.EntityReport;
            }
        }
        /// <summary>
        /// Null or empty input returns without opening anything. Otherwise the same EntityDetails
        /// instance is reused across calls, and the four steps run in this order every time.
        /// </summary>
        public void DisplayEntityDetails(string strEntityDetails)
        {
            if (!string.IsNullOrEmpty(strEntityDetails))
            {
                // Fill the details and customize the UI.
                EntityDetailsFrom.FillDetails(strEntityDetails);
                EntityDetailsFrom.PopulateEntityDetailsDialog();
                EntityDetailsFrom.CustomUIConfiguration();
                EntityDetailsFrom.ShowDialog(); // modal dialog
            }
        }
    }

    /// <summary>
    /// Entity details.
    /// </summary>
    internal class ReportDetails
    {
        /// <summary>
        /// FillDetails appends to this list without clearing it, so loading a second response into
        /// the same object adds to the first one's entries.
        /// </summary>
        List<Dim> _DimList;

        // Axes for grid in HFM report.
        string _ReportView;
        string _ScenarioView;
        string _MissingDataJournalsView;

        // Data for display details block.
        string _ConsolidationMode;
        string _EntityCurrency;
        string _ParentCurrency;
        string _UserName;
        string _ClientTime;

        Grid _Grid;
        /// <summary>
        /// Replaced as a whole by ExtractRowOptions only when the rowOptions element has children.
        /// </summary>
        List<Filter> _RowFilters;

        public ReportDetails()
        {
            _DimList = new List<Dim>();
            _Grid = new Grid();
            _RowFilters = new List<Filter>();
        }

        internal List<Dim> DimList
        {
            get { return _DimList; }
            set { _DimList = value; }
        }
        public string ReportView
        {
            get { return _ReportView; }
            set { _ReportView = value; }
        }
        public string ScenarioView
        {
            get { return _ScenarioView; }
            set { _ScenarioView = value; }
        }
        public string MissingDataJournalsView
        {
            get { return _MissingDataJournalsView; }
            set { _MissingDataJournalsView = value; }
        }
        public string ConsolidationMode
        {
            get { return _ConsolidationMode; }
            set { _ConsolidationMode = value; }
        }
        public string EntityCurrency
        {
            get { return _EntityCurrency; }
            set { _EntityCurrency = value; }
        }
        public string ParentCurrency
        {
            get { return _ParentCurrency; }
            set { _ParentCurrency = value; }
        }
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        public string ClientTime
        {
            get { return _ClientTime; }
            set { _ClientTime = value; }
        }
        public Grid Grid
        {
            get { return _Grid; }
            set { _Grid = value; }
        }
        internal List<Filter> RowFilters
        {
            get { return _RowFilters; }
            set { _RowFilters = value; }
        }

        /// <summary>
        /// Whitespace and comments are ignored while parsing, so every child of the root is an
        /// element that the switch matches by its exact, case-sensitive name. Malformed XML makes
        /// Load throw an XmlException. If the res_EntityDetails root is missing, resEntityDetails
        /// is null and the HasChildNodes check throws. When a string element repeats, each later
        /// copy overwrites the earlier one.
        /// </summary>
        internal void FillDetails(string responseEntityDetails)
        {
            var settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;
            XmlDocument doc = new XmlDocument();
            using (XmlReader reader = XmlReader.Create(new StringReader(responseEntityDetails), settings))
            {
                doc.Load(reader);
            }
            if (doc != null)
            {
                XmlNode resEntityDetails = doc.SelectSingleNode("/res_EntityDetails");
                if (resEntityDetails.HasChildNodes)
                {
                    foreach (XmlNode childNode in resEntityDetails.ChildNodes)
                    {
                        switch (childNode.Name)
                        {
                            case "dims":
                                XMLParser.ExtractDimensions(childNode, DimList);
                                break;

                            case "ReportView":
                                _ReportView = childNode.InnerText;
                                break;

                            case "ScenarioView":
                                _ScenarioView = childNode.InnerText;
                                break;

                            // The element name has no s after Journal while the field does;
                            // incoming XML must match this case label exactly.
                            case "MissingDataJournalView":
                                _MissingDataJournalsView = childNode.InnerText;
                                break;

                            case "ConsolidationMode":
                                _ConsolidationMode = childNode.InnerText;
                                break;

                            case "EntityCurrency":
                                _EntityCurrency = childNode.InnerText;
                                break;

                            case "ParentCurrency":
                                _ParentCurrency = childNode.InnerText;
                                break;

                            case "UserName":
                                _UserName = childNode.InnerText;
                                break;

                            case "ClientTime":
                                _ClientTime = childNode.InnerText;
                                break;

                            case "grid":
                                XMLParser.ExtractGrid(childNode, this.Grid);
                                break;

                            case "rowOptions":
                                XMLParser.ExtractRowOptions(childNode, RowFilters);
                                break;

                            // Unknown element names are skipped, so extra data in the response
                            // does not stop parsing.
                            default:
                                break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Splits three '|'-separated lists in parallel, one entry per cell in row-major order, and
        /// writes Rows by Cols cells. Range must already hold Rows and Cols. For example, with Cols
        /// = 2 and Vals "a|b|c|d", the cell at row 1, column 0 takes index 2 * 1 + 0 = 2, which is
        /// "c". A type entry that is not a byte value makes byte.Parse throw.
        /// </summary>
        private void ConstructGrid(string Vals, string JournalIds, string Types)
        {
            // Server should send response with Cols specified.
            char[] MyChar = { '|' };

            string[] cellValue = Vals.Trim().Split(MyChar);
            string[] cellJournalIds = JournalIds.Trim().Split(MyChar);
            string[] cellTypes = Types.Trim().Split(MyChar);

            // The lists are compared only with each other. Unequal lengths throw with the
            // invalid-grid message, while equal lists that are too short for Rows * Cols throw
            // IndexOutOfRangeException inside the loop.
            if (cellValue.Length == cellJournalIds.Length && cellJournalIds.Length == cellTypes.Length)
            {
                this.Grid.CreateGrid();
                for (int row = 0; row < this.Grid.Range.Rows; row++)
                {
                    for (int col = 0; col < this.Grid.Range.Cols; col++)
                    {
                        int index = (this.Grid.Range.Cols * row) + col;
                        Cell cellDetails = new Cell();
                        cellDetails.Value = cellValue[index];
                        cellDetails.JournalId = cellJournalIds[index];
                        cellDetails.ValueType = (ValType)byte.Parse(cellTypes[index]);
                        this.Grid.Cells[row, col] = cellDetails;
                    }
                }
            }
            else
            {
                throw new Exception(Journals.Properties.Resources.STR_JOURNAL_ERR_INVALID_GRID_DATA);
            }
        }
    }

    /// <summary>
    /// Cells stays null until CreateGrid runs, and it is sized from Range.
    /// </summary>
    internal class Grid
    {
        Range _Range;
        Cell[,] _Cells;

        public Grid()
        {
            this.Range = new Range();
            _Cells = null;
        }
        internal Range Range
        {
            get { return _Range; }
            set { _Range = value; }
        }
        internal Cell[,] Cells
        {
            get { return _Cells; }
            set { _Cells = value; }
        }

        /// <summary>
        /// Allocates Rows + 1 rows by Cols columns, replacing any earlier array and its cells, so
        /// Range must be set first. With Rows = 2 and Cols = 3 the array is 3 by 3.
        /// </summary>
        internal void CreateGrid()
        {
            // Server should send response with Cols specified.
            _Cells = new Cell[this.Range.Rows + 1, this.Range.Cols];
        }
    }

    /// <summary>
    /// Value, JournalId and ValueType all come from the same index of the three parallel lists.
    /// </summary>
    internal class Cell
    {
        string _Val;
        string _JournalId;
        ValType _Type;

        public string Value
        {
            get { return _Val; }
            set { _Val = value; }
        }
        public string JournalId
        {
            get { return _JournalId; }
            set { _JournalId = value; }
        }
        public ValType ValueType
        {
            get { return _Type; }
            set { _Type = value; }
        }
    }

    internal class Dim
    {
        string _Id;
        string _Name;
        string _Val;

        public Dim(string id, string name, string val)
        {
            _Id = id;
            _Name = name;
            _Val = val;
        }
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public string Value
        {
            get { return _Val; }
            set { _Val = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    }

    internal class Range
    {
        int _Rows;
        int _Cols;

        public int Rows
        {
            get { return _Rows; }
            set { _Rows = value; }
        }
        public int Cols
        {
            get { return _Cols; }
            set { _Cols = value; }
        }
    }

    internal class Filter
    {
        string _id;
        bool _isSelected;

        public Filter(string id, bool isSelected)
        {
            _id = id;
            _isSelected = isSelected;
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }
    }

    internal class XMLParser
    {
        /// <summary>
        /// When the reader is on a start element, steps inside it and turns each following node
        /// that has attributes into a Dim built from id, name and pov. Attributes that are absent
        /// come back as null. The loop ends at the first end-element node and leaves the reader on
        /// it. Entries are appended, never cleared.
        /// </summary>
        internal static void ExtractDimensions(XmlReader reader, List<Dim> DimensionList)
        {
            if (reader.IsStartElement())
            {
                reader.Read();
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.HasAttributes == true)
                    {
                        Dim Obj = new Dim(reader["id"], reader["name"], reader["pov"]);
                        DimensionList.Add(Obj);
                    }
                    reader.Read();
                }
            }
        }

        /// <summary>
        /// Builds one Dim per child node, using an empty string for any missing id, name or pov
        /// attribute. The list is appended to, not cleared.
        /// </summary>
        internal static void ExtractDimensions(XmlNode dimsNode, List<Dim> DimensionList)
        {
            if (dimsNode.HasChildNodes)
            {
                foreach (XmlNode dimNode in dimsNode.ChildNodes)
                {
                    Dim Obj = new Dim(dimNode.Attributes["id"] != null ? dimNode.Attributes["id"].Value : string.Empty,
                        dimNode.Attributes["name"] != null ? dimNode.Attributes["name"].Value : string.Empty,
                        dimNode.Attributes["pov"] != null ? dimNode.Attributes["pov"].Value : string.Empty);

                    DimensionList.Add(Obj);
                }
            }
        }

        /// <summary>
        /// Reads the data/range element under the grid node, takes its cols and rows attributes
        /// with int.Parse, and splits its vals, JournalIds and types children on '|'. A missing
        /// element or attribute fails with a NullReferenceException, and non-numeric sizes fail
        /// with a FormatException.
        /// </summary>
        internal static void ExtractGrid(XmlNode curNode, Grid grid)
        {
            XmlNode rangeNode = curNode.SelectSingleNode("./data/range");
            grid.Range.Cols = int.Parse(rangeNode.Attributes["cols"].Value);
            grid.Range.Rows = int.Parse(rangeNode.Attributes["rows"].Value);

            char[] MyChar = { '|' };

            string[] cellValue = rangeNode.SelectSingleNode("./vals").InnerText.Trim().Split(MyChar);
            HFMJournalGUI.XMLParser.DecodeStrArr(rangeNode.SelectSingleNode("./vals"), cellValue);
            string[] cellJournalIds = rangeNode.SelectSingleNode("./JournalIds").InnerText.Trim().Split(MyChar);
            string[] cellTypes = rangeNode.SelectSingleNode("./types").InnerText.Trim().Split(MyChar);

            if (cellValue.Length == cellJournalIds.Length && cellJournalIds.Length == cellTypes.Length)
            {
                grid.CreateGrid();
                // Fills all Rows + 1 rows that CreateGrid allocated, so each list needs (Rows + 1)
                // * Cols entries. Example: rows = 1 and cols = 3 need six entries, and the cell at
                // row 1, column 2 reads index 3 * 1 + 2 = 5.
                for (int row = 0; row < grid.Range.Rows + 1; row++)
                {
                    for (int col = 0; col < grid.Range.Cols; col++)
                    {
                        int index = (grid.Range.Cols * row) + col;
                        Cell cellDetails = new Cell();
                        cellDetails.Value = cellValue[index];
                        cellDetails.JournalId = cellJournalIds[index];
                        cellDetails.ValueType = (ValType)byte.Parse(cellTypes[index]);
                        grid.Cells[row, col] = cellDetails;
                    }
                }
            }
            else
            {
                throw new Exception(Journals.Properties.Resources.STR_JOURNAL_ERR_INVALID_GRID_DATA);
            }
        }

        /// <summary>
        /// The list is cleared only when the node has children, so an empty rowOptions element
        /// keeps the filters already held. Each child needs id and enabled attributes; a missing
        /// one makes GetNamedItem return null and the call throw. bool.Parse accepts only true or
        /// false in any letter case.
        /// </summary>
        internal static void ExtractRowOptions(XmlNode curNode, List<Filter> RowFilters)
        {
            if (curNode.HasChildNodes)
                RowFilters.Clear();

            foreach (XmlNode childNode in curNode.ChildNodes)
            {
                RowFilters.Add(new Filter((childNode as XmlNode).Attributes.GetNamedItem("id").InnerText,
                    bool.Parse((childNode as XmlNode).Attributes.GetNamedItem("enabled").InnerText)));
            }
        }
    }
}
