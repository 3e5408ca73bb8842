/*
 * Turns one cube data model descriptor, with its row, column, section and page edges, into the
 * grid XML that the client loads ("res_GetFormSlice"). It also yields sheet range geometry, page
 * value lists, section headers, and style and number-format tables for that grid. The constructors
 * cache the layer and slice counts. SetSection and the methods that call it move the descriptor's
 * current section slice, so row extents and values read afterwards belong to whichever section was
 * set last. Format specs are registered in mapPropSpec and _mapCellRefID, and GetStyles and
 * CreateCellFormatContext write them out as numbered, deduplicated tables. GetFormatRef and the
 * cell writers then map each cell's formatSpecId to those numbers while pushing values into a
 * DataRangeBuilder and collecting merge ranges in mergeList.
 */
using oracle.bi.ui.cs.svs.common;
using oracle.bi.ui.cs.svs.datamodel;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.format;
using PELMELIO.Common;
using PELMELIO.Properties;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.expression;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.Text;
using System.Linq;
using ora = oracle.bi.ui.cs.svs.datamodel;
using oracle.bi.ui.cs.svs.metadata.table;


namespace PELMELIO
{
    /// <summary>
    /// Binds to one descriptor for its whole life and keeps the style maps, merge list and
    /// parent/generation lists across calls. No method here clears them, so repeated walks with one
    /// instance keep adding to the same collections.
    /// </summary>
    public class CubeWalkerHelper
    {
        #region Fields
        /// <summary>
        /// Every read goes through this descriptor, and it also holds the current section and page
        /// slice. Calls that set those slices change what later extent and value calls return.
        /// </summary>
        private readonly ora.ICubeDataModelDescriptor _descr;
        private readonly int iNumRowLayers;
        private readonly int iNumColLayers;
        private readonly int iNumSectionLayers;
        private readonly int iNumPageLayers;
        /// <summary>
        /// Mutable column slice count: the constructor sets it to the column extent, or to 1 for
        /// pivot output with no columns. WalkFlatCubeModel later sets it to the extent and then to
        /// 1. GetDataEdgeRowArea and GetFlatRangeArea read whatever value it holds at call time.
        /// </summary>
        private int iNumColSlices;
        /// <summary>
        /// Read by WalkFlatCubeModel and GetFlatRangeArea. WalkFlatCubeModel raises it from 0 to 1,
        /// so after a flat walk a cube without sections counts as having one section slice.
        /// </summary>
        private int iNumSectionSlices;
        private readonly int iNumPageSlices;
        /// <summary>
        /// Number of data columns per row in flat output. It stays 0 until WalkFlatCubeModel sets
        /// it to 2, and GetFlatRangeArea uses the current value.
        /// </summary>
        private int iNumDataLayers;
        private readonly bool bHasSections;
        private readonly bool bHasPages;
        /// <summary>
        /// Set only by DetermineMsrLabelIndex. The flat header row uses iMsrLabelIndex to decide
        /// which column layer is written as two column slices instead of a layer name.
        /// </summary>
        private EdgeType measureLabelEdge;
        private int iMsrLabelIndex;
        private readonly MetadataObjRef _reportRef;
        private readonly PELMELIOServiceManager _PELMELIOSvsManager;
        private DataModel _dataModel;
        private readonly string _name;
        private CubeWalkerHelperOption cubewalkerOption;
        /// <summary>
        /// Id of the catch-all cell entry that CreateCellFormatContext appends last. Cell writers
        /// pass it when a value has no registered format, so the client still finds a matching cell
        /// entry.
        /// </summary>
        private const int DEFAULTFORMATCELL = 32765;
        /// <summary>
        /// Used both as the element name written for percent number formats and as the key under
        /// which UpdateMapPropSpec collects cell ids of percent formats whose scale is not 2.
        /// </summary>
        public const string PERCENTAGE_FORMAT = "percentage";
        /// <summary>
        /// Written as the dim name when CreateDimElement receives a null name, so the dim element
        /// always carries a name attribute.
        /// </summary>
        private const string EMPTY_COL_NAME = "EMPTY_COL";
        /// <summary>
        /// Column definitions keyed by row layer id and read by RetriveColumnHeaders. A layer id
        /// missing from the dictionary makes the indexer throw KeyNotFoundException.
        /// </summary>
        private Dictionary<string, ColumnDefn> CriteriaColumns;
        internal const string PELMELIO_EXT_REG_KEY_STRING = "Software\\Oracle\\SmartView\\extensions\\Oracle.SmartView.OBIEE.TelraLin";
        private const string BATCH_SIZE_KEY_VAL = "BatchSize";
        private const int DEFAULT_BATCH_SIZE = 5000;
        /// <summary>
        /// Suffixes appended to a row layer id to form the header format key looked up in
        /// _mapCellRefID. For example, layer id "c1" gives "c1folder" or "c1column".
        /// </summary>
        private const string FOLDER_FORMAT_KEY = "folder";
        private const string COLUMN_FORMAT_KEY = "column";
        /// <summary>
        /// Cell ranges to merge, added by the header, row-slice and column-edge writers. Row ranges
        /// use the StartRow or row offsets that callers pass, and column ranges are offset by the
        /// number of row layers.
        /// </summary>
        private List<GridRangeArea> mergeList = new List<GridRangeArea>();
        /// <summary>
        /// Maps a format spec id or a caption key to a numeric cell style id. GetStyles,
        /// UpdateMapPropSpec and AddCaptionDisplayFormat fill it. GetFormatRef, AddRowHeaderCell,
        /// GetRowSliceCellValues and CreateCellFormatContext read it, and a missing key means the
        /// cell has no style.
        /// </summary>
        private Dictionary<string, int> _mapCellRefID = new Dictionary<string, int>();
        /// <summary>
        /// Groups cell style ids by a special format name, currently only PERCENTAGE_FORMAT. It is
        /// passed to every DataRangeBuilder so that cells using those styles can be treated apart.
        /// </summary>
        private Dictionary<string, HashSet<int>> _mapCellRefIDFormatCollection = new Dictionary<string, HashSet<int>>();
        /// <summary>
        /// Format specs keyed by spec id or caption key. The insertion count supplies the next
        /// numeric id in UpdateMapPropSpec and AddCaptionDisplayFormat.
        /// </summary>
        private Dictionary<string, PropertySpec> mapPropSpec = new Dictionary<string, PropertySpec>();
        /// <summary>
        /// Entries of the form "cell=value" gathered by the Collect...GenerationAndParentInfo
        /// methods. In parentInfoList the value is the parent's position. In generationInfoList it
        /// is the item level.
        /// </summary>
        private List<string> parentInfoList = new List<string>();
        private List<string> generationInfoList = new List<string>();
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Caches the edge counts from the descriptor and throws when it is null. The option must
        /// not be null, because isPivot reads it during construction. Layer counts and page slices
        /// are fixed from here on, while row extents are always read live from the descriptor.
        /// </summary>
        public CubeWalkerHelper(ora.ICubeDataModelDescriptor descr, CubeWalkerHelperOption option)
        {
            if (descr == null)
                throw new Exception(Resources.STR_PELMELIO_CUBE_WALKER_IS_NULL);

            cubewalkerOption = option;

            _descr = descr;
            iNumRowLayers = descr.GetLayerCount(EdgeType.ROW_EDGE);
            iNumColLayers = descr.GetLayerCount(EdgeType.COLUMN_EDGE);
            iNumSectionLayers = descr.GetLayerCount(EdgeType.SECTION_EDGE);
            iNumPageLayers = descr.GetLayerCount(EdgeType.PAGE_EDGE);

            iNumColSlices = descr.GetEdgeExtent(EdgeType.COLUMN_EDGE);
            // Pivot and ExcelChart output need at least one data column even when the column edge
            // is empty, so a zero extent is raised to one slice.
            if (isPivot && iNumColSlices == 0)
            {
                iNumColSlices = 1;
            }
            iNumSectionSlices = descr.GetEdgeExtent(EdgeType.SECTION_EDGE);
            iNumPageSlices = descr.GetEdgeExtent(EdgeType.PAGE_EDGE);
            // bHasSections later decides whether SetSection validates the section index and moves
            // the descriptor's section slice.
            if (iNumSectionLayers > 0)
            {
                bHasSections = true;
            }
            if (iNumPageLayers > 0)
            {
                bHasPages = true;
            }

            cubewalkerOption = option;

            // Fills measureLabelEdge and iMsrLabelIndex; the shown implementation always yields
            // the column edge and index 0.
            DetermineMsrLabelIndex(descr, out measureLabelEdge, out iMsrLabelIndex);

        }

        /// <summary>
        /// Same setup as the short constructor, plus the service manager, report reference and view
        /// name. GetMetadataObj, IsViewHidden and the XML name element use these. The data model is
        /// cast to DataModel, which throws InvalidCastException for any other model type.
        /// </summary>
        public CubeWalkerHelper(PELMELIOServiceManager PELMELIOSvsManager, MetadataObjRef reportRef, string viewName, ora.ICubeDataModelDescriptor descr, CubeWalkerHelperOption option)
        {
            if (descr == null)
                throw new Exception(Resources.STR_PELMELIO_CUBE_WALKER_IS_NULL);

            cubewalkerOption = option;
            _PELMELIOSvsManager = PELMELIOSvsManager;
            _descr = descr;
            _name = viewName;
            _reportRef = reportRef;
            _dataModel = (DataModel)descr.GetDataModel();
            iNumRowLayers = descr.GetLayerCount(EdgeType.ROW_EDGE);
            iNumColLayers = descr.GetLayerCount(EdgeType.COLUMN_EDGE);
            iNumSectionLayers = descr.GetLayerCount(EdgeType.SECTION_EDGE);
            iNumPageLayers = descr.GetLayerCount(EdgeType.PAGE_EDGE);

            iNumColSlices = descr.GetEdgeExtent(EdgeType.COLUMN_EDGE);
            if (isPivot && iNumColSlices == 0)
            {
                iNumColSlices = 1;
            }

            iNumSectionSlices = descr.GetEdgeExtent(EdgeType.SECTION_EDGE);
            iNumPageSlices = descr.GetEdgeExtent(EdgeType.PAGE_EDGE);
            if (iNumSectionLayers > 0)
            {
                bHasSections = true;
            }
            if (iNumPageLayers > 0)
            {
                bHasPages = true;
            }

            cubewalkerOption = option;

            DetermineMsrLabelIndex(descr, out measureLabelEdge, out iMsrLabelIndex);

        }

        /// <summary>
        /// Get the index of the measure which serves as the measure label
        /// </summary>
        /// <param name="measureLabelEdge"></param>
        /// <returns></returns>
        private void DetermineMsrLabelIndex(ora.ICubeDataModelDescriptor descr, out EdgeType measureLabelEdge, out int iMsrLabelIndex)
        {
            // Both outputs are fixed, whatever the descriptor, so the flat header always treats
            // column layer 0 as the measure label layer.
            measureLabelEdge = EdgeType.COLUMN_EDGE;
            iMsrLabelIndex = 0;
        }
        #endregion Constructors

        #region Public Methods
        private void CheckIfSectionIsValid(int section)
        {
            // Only a negative index is rejected, so the default -1 fails here. No upper bound is
            // checked; an index past the last section goes straight to the descriptor.
            if (section < 0)
                throw new Exception(Resources.STR_PELMELIO_SECTION_INDEX_MISSING);
        }
        /// <summary>
        /// Get the number of rows layers
        /// </summary>
        /// <returns></returns>
        public int GetNumRowLayers()
        {
            return iNumRowLayers;
        }

        /// <summary>
        /// Get the number of columns layers
        /// </summary>
        /// <returns></returns>
        public int GetNumColLayers()
        {
            return iNumColLayers;
        }

        /// <summary>
        /// Get the number of section layers
        /// </summary>
        /// <returns></returns>
        public int GetNumSectionLayers()
        {
            return iNumSectionLayers;
        }

        /// <summary>
        /// Get the number of page layers
        /// </summary>
        /// <returns></returns>
        public int GetNumPageLayers()
        {
            return iNumPageLayers;
        }

        /// <summary>
        /// Get the number of rows slices for a section
        /// </summary>
        /// <param name="iSection"></param>
        /// <returns></returns>
        public int GetNumRowSlices(int section = -1)
        {
            // Besides returning a count, this moves the descriptor to the given section when
            // sections exist. Row extents differ per section, so that is required before reading
            // the extent. Without sections the argument is ignored.
            if (bHasSections)
            {
                CheckIfSectionIsValid(section);
                _descr.SetEdgeCurrentSlice(EdgeType.SECTION_EDGE, section);
            }
            return _descr.GetEdgeExtent(EdgeType.ROW_EDGE);
        }

        public bool isPivot
        {
            get
            {
                // ExcelChart is grouped with Pivot, so both get the one-column minimum in the
                // constructors and in GetNumColumnSlices.
                return cubewalkerOption.RenderFormat == RenderFormat.Pivot || cubewalkerOption.RenderFormat == RenderFormat.ExcelChart;
            }
        }

        /// <summary>
        /// Get the number of columns slices
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        public int GetNumColumnSlices(int section = -1)
        {
            // Equivalent to the two-argument overload with isBubbleOrScatter false, so an empty
            // column edge becomes one slice in pivot output and stays zero otherwise.
            return GetNumColumnSlices(false, section);
        }

        public void SetSection(int section)
        {
            // With sections the index must be 0 or more, and a default -1 throws. Without sections
            // any value, including -1, leaves the descriptor unchanged.
            if (bHasSections)
            {
                CheckIfSectionIsValid(section);
                _descr.SetEdgeCurrentSlice(EdgeType.SECTION_EDGE, section);
            }
        }

        /// <summary>
        /// Get the number of column slices.
        /// </summary>
        /// <param name="isBubbleOrScatter"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        public int GetNumColumnSlices(bool isBubbleOrScatter, int section = -1)
        {
            SetSection(section);
            int extCount = _descr.GetEdgeExtent(EdgeType.COLUMN_EDGE);
            // A zero or negative extent is the only case adjusted. Bubble and scatter charts get
            // the raw value back, pivot output gets 1, and every other format gets the raw value.
            if (0 >= extCount)
            {
                if (isBubbleOrScatter)
                {
                    return extCount;
                }

                if (isPivot)
                {
                    extCount = 1;
                }
            }
            return extCount;
        }

        /// <summary>
        /// Get the number of sectionslice
        /// </summary>
        /// <returns></returns>
        public int GetNumSectoinSlices()
        {
            return iNumSectionSlices;
        }

        /// <summary>
        /// Get the number of page slices
        /// </summary>
        /// <returns></returns>
        public int GetNumPageSlices()
        {
            return iNumPageSlices;
        }

        public ArrayList GetPageLOVsOLD()
        {
            ArrayList ret = new ArrayList();
            // Builds one list per page layer holding that layer's distinct, non-empty formatted
            // values in slice order. For example, slices "A","B","A" give ["A","B"].
            for (int l = 0; l < iNumPageLayers; l++)
            {
                ArrayList innerPageLOV = new ArrayList();
                for (int s = 0; s < iNumPageSlices; s++)
                {
                   String val = _descr.GetValue(EdgeType.PAGE_EDGE, l, s, CellProperty.FORMATTED_VALUE).ToString();
                    if (val != null && !val.Equals(String.Empty) && innerPageLOV.Contains(val) == false)
                    {
                        innerPageLOV.Add(val);
                    }
                }
                ret.Add(innerPageLOV);
            }
            return ret;
        }

        public  ArrayList[] GetPageLOVs()
        {
            // The array is created on the first slice, so with no page slices the method returns
            // null and not an empty array.
            ArrayList[] LOV = null;
            for (int s = 0; s < iNumPageSlices; s++)
            {
                if (LOV == null)
                {
                    LOV = new ArrayList[iNumPageLayers];
                    for (int l = 0; l < iNumPageLayers; l++)
                    {
                        ArrayList pageVal = new ArrayList();
                        LOV[l] = pageVal;
                    }
                }
                for (int l = 0; l < iNumPageLayers; l++)
                {
                    // A failing lookup is skipped for that layer only. Layer lists can therefore
                    // end up with different lengths, and a list index is not guaranteed to match a
                    // slice index.
                    try
                    {
                        object val = _descr.GetValue(EdgeType.PAGE_EDGE, l, s, CellProperty.DEFAULT_VALUE);
                        string dispVal = _descr.GetValue(EdgeType.PAGE_EDGE, l, s, CellProperty.FORMATTED_VALUE).ToString();
                        SVPagePrompt.PagePromptValuePair objectPair = new SVPagePrompt.PagePromptValuePair();
                        objectPair.KeyValue = val;
                        objectPair.DisplayValue = dispVal;
                        LOV[l].Add(objectPair);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return LOV;
        }

        public List<string> GetMeasureColumnsOrderInCube()
        {
            return _descr.GetMeasureColumnsOrderInCube();
        }

        public object GetLayerProperty(EdgeType edge, int layer, Layer__LayerProperty propId)
        {
            return _descr.GetValueLayer(edge, layer, propId);
        }

        /// <summary>
        /// Get cell property
        /// </summary>
        /// <param name="edge"></param>
        /// <param name="r"></param>
        /// <param name="c"></param>
        /// <param name="prop"></param>
        /// <returns></returns>
        public object GetValue(EdgeType edge, int r, int c, CellProperty prop, int section = -1)
        {
            // The section is selected first because descriptor values depend on the current
            // section slice.
            SetSection(section);
            return _descr.GetValue(edge, r, c, prop);
        }

        /// <summary>
        /// Get the column edge area
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        public GridRangeArea GetColumnEdgeArea(int section = -1)
        {
            // Spans every column layer and every column slice of the section, starting at layer 1
            // and slice 1.
            return GetColumnEdgeLayerArea(1, iNumColLayers, section);
        }

        /// <summary>
        /// Get column edge layer area
        /// </summary>
        /// <param name="StartLayer"></param>
        /// <param name="numLayer"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        public GridRangeArea GetColumnEdgeLayerArea(int StartLayer, int numLayer, int section)
        {
            return GetColumnEdgeLayerArea(StartLayer, numLayer, 1, GetNumColumnSlices(section));
        }

        /// <summary>
        /// Get column edge layer  area
        /// </summary>
        /// <param name="StartLayer"></param>
        /// <param name="numLayer"></param>
        /// <param name="StartSlice"></param>
        /// <param name="numSlice"></param>
        /// <returns></returns>
        public GridRangeArea GetColumnEdgeLayerArea(int StartLayer, int numLayer, int StartSlice, int numSlice)
        {
            GridRangeArea range = new GridRangeArea();
            // With no layers the area collapses to the single cell (1,1) instead of an empty
            // range.
            if (numLayer <= 0)
                range.rowStart = range.rowEnd = range.colStart = range.colEnd = 1;
            else
            {
                // Rows are offset by the section rows and columns by the row layers. Example: two
                // row layers, no sections, StartLayer 1, numLayer 3, StartSlice 1, numSlice 5 give
                // rows 1–3 and columns 3–7.
                range.rowStart = StartLayer + GetSectionDisplayRowsOverhead();
                range.colStart = iNumRowLayers + StartSlice;
                range.rowEnd = range.rowStart + numLayer - 1;
                range.colEnd = range.colStart + numSlice - 1;
            }
            return range;
        }

        /// <summary>
        /// Get Row edge area
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        public GridRangeArea GetRowEdgeArea(int section)
        {
            return GetRowEdgeLayerArea(1, iNumRowLayers, section);
        }

        /// <summary>
        /// Get Row edge layer area
        /// </summary>
        /// <param name="StartLayer"></param>
        /// <param name="numLayer"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        public GridRangeArea GetRowEdgeLayerArea(int StartLayer, int numLayer, int section)
        {
            return GetRowEdgeArea(StartLayer, numLayer, 1, GetNumRowSlices(section));
        }

        /// <summary>
        /// Get row edge layer area
        /// </summary>
        /// <param name="StartLayer"></param>
        /// <param name="numLayer"></param>
        /// <param name="StartSlice"></param>
        /// <param name="numSlice"></param>
        /// <returns></returns>
        public GridRangeArea GetRowEdgeArea(int StartLayer, int numLayer, int StartSlice, int numSlice)
        {
            GridRangeArea range = new GridRangeArea();
            // With no row layers every bound is -1, unlike the column edge area, which falls back
            // to 1.
            if (numLayer <= 0)
                range.rowStart = range.rowEnd = range.colStart = range.colEnd = -1;
            else
            {
                // Row slices sit under the column header rows and section rows, plus one when a
                // row header line is added. Example: two column layers, no sections, AddRowHeader
                // set, StartSlice 1, numSlice 10 give rows 4–13.
                range.rowStart = iNumColLayers + StartSlice + GetSectionDisplayRowsOverhead();
                if(cubewalkerOption.AddRowHeader)
                {
                    range.rowStart++;
                }
                range.colStart = StartLayer;
                range.rowEnd = range.rowStart + numSlice - 1;
                range.colEnd = StartLayer + numLayer - 1;
            }
            return range;
        }

        /// <summary>
        /// Get data edge area
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        public GridRangeArea GetDataEdgeArea(int section)
        {
            // Covers every row slice of the section and the number of columns currently held in
            // iNumColSlices.
            return GetDataEdgeRowArea(1, GetNumRowSlices(section));
        }

        /// <summary>
        /// Get data edge area
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="numRows"></param>
        /// <param name="numCols"></param>
        /// <returns></returns>
        public GridRangeArea GetDataEdgeArea(int row, int col, int numRows, int numCols)
        {
            GridRangeArea range = new GridRangeArea();
            // Same offsets as the row edge: row data starts below the column layers, the section
            // rows and the optional row header line, and column data starts to the right of the
            // row layers. Example: two column layers, three row layers, row 1, col 1 give the
            // top-left cell (3,4).
            range.rowStart = iNumColLayers + row + GetSectionDisplayRowsOverhead();
            if (cubewalkerOption.AddRowHeader)
            {
                range.rowStart++;
            }
            range.colStart = iNumRowLayers + col;
            range.rowEnd = range.rowStart + numRows - 1;
            range.colEnd = range.colStart + numCols - 1;
            return range;

        }

        /// <summary>
        /// Get data edge row area
        /// </summary>
        /// <param name="row"></param>
        /// <param name="numRow"></param>
        /// <returns></returns>
        public GridRangeArea GetDataEdgeRowArea(int row, int numRow)
        {
            // Reads the iNumColSlices field, so the width depends on whether WalkFlatCubeModel has
            // already reset that field.
            return GetDataEdgeArea(row, 1, numRow, iNumColSlices);
        }

        /// <summary>
        /// Get data edge column area
        /// </summary>
        /// <param name="col"></param>
        /// <param name="numCol"></param>
        /// <param name="Section"></param>
        /// <returns></returns>
        public GridRangeArea GetDataEdgeColumnArea(int col, int numCol, int Section)
        {
            // Covers every row slice of the section; GetNumRowSlices also moves the descriptor to
            // that section.
            return GetDataEdgeArea(1, col, GetNumRowSlices(Section), numCol);
        }

        /// <summary>
        /// Tells GetRowSliceCellValues whether to save the current slice's merge data for the next
        /// call, compare against data saved earlier, or do neither.
        /// </summary>
        public enum CellMergeInfoOp
        {
            NONE,
            SAVE,
            COMPARE
        }

        /// <summary>
        /// One row layer's pending merge range together with the formatted text it was built for,
        /// carried between GetRowSliceCellValues calls.
        /// </summary>
        public struct CellMergeInfo
        {
            public GridRangeArea range;
            public string data;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Creat the dimension element
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="dimType"></param>
        /// <param name="dimTypeVak"></param>
        /// <param name="display"></param>
        /// <returns></returns>
        private XmlElement CreateDimElement(XmlDocument xmlDoc, int id, string name, DIM_TYPE dimType, string dimTypeVak, string display)
        {
            // Writes one dim element. The attribute carrying dimTypeVak is named after the edge
            // ("row", "col", "section" or "page"), so readers find the layer index under a
            // different attribute for each edge.
            XmlElement dimElement = xmlDoc.CreateElement("dim");
            string type = null;
            switch (dimType)
            {
                case DIM_TYPE.COL:
                    type = "col";
                    break;
                case DIM_TYPE.ROW:
                    type = "row";
                    break;
                case DIM_TYPE.SECTION:
                    type = "section";
                    break;
                case DIM_TYPE.PAGE:
                    type = "page";
                    break;
            }

            dimElement.SetAttribute("id", System.Convert.ToString(id));
            // PELMELIO CRASHES WITH A BLANK COL NAME
            if (name == null)
            {
                name = EMPTY_COL_NAME;
            }
            dimElement.SetAttribute("name", name);
            dimElement.SetAttribute("type", "none");
            // The attribute name comes from the switch above, and each DIM_TYPE value maps to one
            // name, so callers passing these four types always get a named attribute.
            dimElement.SetAttribute(type, dimTypeVak);
            dimElement.SetAttribute("hidden", "0");
            dimElement.SetAttribute("expand", "1");
            dimElement.SetAttribute("display", display);
            dimElement.SetAttribute("formula", "0");

            return dimElement;
        }


        private string ConvertHTMLColorToIntString(string HTMLCorlor)
        {
            // Drops the first character and reads the rest as hexadecimal, returning the decimal
            // text. Example: "#FF0000" gives "16711680". Input that is empty or not hex throws.
            return System.Convert.ToString(Int32.Parse(HTMLCorlor.Substring(1), System.Globalization.NumberStyles.HexNumber));
        }

        /// <summary>
        /// Get the styles
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="mapPropSpec"></param>
        /// <returns></returns>
        private XmlElement GetStyles(XmlDocument xmlDoc, Dictionary<string, PropertySpec> mapPropSpec)
        {
            // Numbers the specs from 0 in the dictionary's enumeration order and records each spec
            // id in _mapCellRefID. The style ids written here therefore match the ids used later
            // by GetFormatRef.
            XmlElement xmlStyle = xmlDoc.CreateElement("styles");

            int formatCellID = 0;

            foreach (var mapPropSpe in mapPropSpec)
            {
                // Dictionary.Add throws ArgumentException when a spec id is already present,
                // whether from an earlier call or from the other registration methods.
                _mapCellRefID.Add(mapPropSpe.Value.Id, formatCellID);
                XmlElement style = xmlDoc.CreateElement("style");
                XmlAttribute id = xmlDoc.CreateAttribute("id");
                id.Value = System.Convert.ToString(formatCellID);
                style.Attributes.Append(id);
                formatCellID++;

                FormatSpec frmSpec = mapPropSpe.Value as FormatSpec;
                // An "All" position writes four Border elements, one per side; a missing position
                // writes none.
                if (frmSpec.Border.PositionString != null)
                {
                    switch (frmSpec.Border.PositionString.Value)
                    {
                        case Border__BorderPositionByString.Top:
                            style.AppendChild(xmlDoc.CreateElement("Border")).InnerText = "topBorder";
                            break;
                        case Border__BorderPositionByString.Left:
                            style.AppendChild(xmlDoc.CreateElement("Border")).InnerText = "leftBorder";
                            break;
                        case Border__BorderPositionByString.Right:
                            style.AppendChild(xmlDoc.CreateElement("Border")).InnerText = "rightBorder";
                            break;
                        case Border__BorderPositionByString.Bottom:
                            style.AppendChild(xmlDoc.CreateElement("Border")).InnerText = "bottomBorder";
                            break;
                        case Border__BorderPositionByString.All:
                            style.AppendChild(xmlDoc.CreateElement("Border")).InnerText = "topBorder";
                            style.AppendChild(xmlDoc.CreateElement("Border")).InnerText = "leftBorder";
                            style.AppendChild(xmlDoc.CreateElement("Border")).InnerText = "rightBorder";
                            style.AppendChild(xmlDoc.CreateElement("Border")).InnerText = "bottomBorder";
                            break;
                    }
                }

                // Underline and strikethrough exclude each other in this switch; any other effect
                // adds no fontStyle element.
                switch (frmSpec.Font.Effects.Value)
                {
                    case Font__FontEffects.Underline:
                        XmlElement fontStyle = xmlDoc.CreateElement("fontStyle");
                        fontStyle.InnerText = "underLine";
                        style.AppendChild(fontStyle);
                        break;
                    case Font__FontEffects.Strikethrough:
                        XmlElement fontStrikeThrough = xmlDoc.CreateElement("fontStyle");
                        fontStrikeThrough.InnerText = "strikeThrough";
                        style.AppendChild(fontStrikeThrough);
                        break;
                }

                switch (frmSpec.Font.Style.Value)
                {
                    case Font__FontStyle.Bold:
                        XmlElement fontBold = xmlDoc.CreateElement("fontStyle");
                        fontBold.InnerText = "Bold";
                        style.AppendChild(fontBold);
                        break;
                    case Font__FontStyle.Italic:
                        XmlElement fontItalic = xmlDoc.CreateElement("fontStyle");
                        fontItalic.InnerText = "Italic";
                        style.AppendChild(fontItalic);
                        break;
                    case Font__FontStyle.BoldItalic:
                        XmlElement fontStyleBold = xmlDoc.CreateElement("fontStyle");
                        fontStyleBold.InnerText = "Bold";
                        style.AppendChild(fontStyleBold);
                        XmlElement fontStyleItalic = xmlDoc.CreateElement("fontStyle");
                        fontStyleItalic.InnerText = "Italic";
                        style.AppendChild(fontStyleItalic);
                        break;
                }

                if (frmSpec.Font.Family != null)
                {
                    XmlElement fntFamily = xmlDoc.CreateElement("Font");
                    fntFamily.InnerText = frmSpec.Font.Family;
                    style.AppendChild(fntFamily);
                }

                if (frmSpec.Font.Color != null)
                {
                    XmlElement color = xmlDoc.CreateElement("txtColor");
                    color.InnerText = ConvertHTMLColorToIntString(frmSpec.Font.Color.Value);
                    style.AppendChild(color);
                }
                if (frmSpec.Font.Size != null)
                {
                    // The raw font size string goes into an element named fontWeight.
                    // CreateCellFormatContext uses the same element name after trimming the unit.
                    XmlElement fontSize = xmlDoc.CreateElement("fontWeight");
                    fontSize.InnerText = frmSpec.Font.Size;
                    style.AppendChild(fontSize);
                }

                if (frmSpec.CellProp.BackgroundColor != null)
                {
                    XmlElement bgColor = xmlDoc.CreateElement("backColor");
                    bgColor.InnerText = ConvertHTMLColorToIntString(frmSpec.CellProp.BackgroundColor.Value);
                    style.AppendChild(bgColor);
                }
                XmlElement wrap = xmlDoc.CreateElement("wordWrap");
                // Always written, even when WrapText is unset, in which case Convert gives an
                // empty string.
                wrap.InnerText = System.Convert.ToString(frmSpec.CellProp.WrapText);
                style.AppendChild(wrap);

                if (frmSpec.CellProp.VAlign != null)
                {
                    XmlElement vAlign = xmlDoc.CreateElement("vAlign");
                    switch (frmSpec.CellProp.VAlign)
                    {
                        case CellProp__VAlign.Top:
                            vAlign.InnerText = "Top";
                            break;
                        case CellProp__VAlign.Bottom:
                            vAlign.InnerText = "Bottom";
                            break;
                        case CellProp__VAlign.Center:
                            vAlign.InnerText = "Middle";
                            break;
                    }
                    if (vAlign.InnerText != null)
                    {
                        style.AppendChild(vAlign);
                    }
                }

                if (frmSpec.CellProp.HAlign != null)
                {
                    XmlElement hAlign = xmlDoc.CreateElement("hAlign");
                    switch (frmSpec.CellProp.HAlign)
                    {
                        case CellProp__HAlign.Center:
                            hAlign.InnerText = "Center";
                            break;
                        case CellProp__HAlign.Left:
                            hAlign.InnerText = "Left";
                            break;
                        case CellProp__HAlign.Right:
                            hAlign.InnerText = "Right";
                            break;
                    }
                    if (hAlign.InnerText != null)
                    {
                        style.AppendChild(hAlign);
                    }
                }
                xmlStyle.AppendChild(style);
            }
            return xmlStyle;
        }

        /// <summary>
        /// Generate data formats
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="frmSpec"></param>
        /// <param name="xmlNumFormat"></param>
        /// <param name="FormatID"></param>
        public void GenerateDataFormat(XmlDocument xmlDoc, FormatSpec frmSpec, XmlElement xmlNumFormat, int FormatID)
        {

            if (frmSpec.DataFormat != null)
            {
                // Shared by the date and custom branches: only they set it, and it is written as a
                // dateFormat element when non-empty.
                string dateFormat = string.Empty;
                if (frmSpec.DataFormat is NumberFormat)
                {
                    NumberFormat numFormat = frmSpec.DataFormat as NumberFormat;
                    if (numFormat != null)
                    {
                        XmlElement decimalPlaces = xmlDoc.CreateElement("decimal-places");
                        // MaxDigits supplies the decimal places, and the thousands separator is an
                        // empty marker element present only when explicitly true.
                        decimalPlaces.InnerText = System.Convert.ToString(numFormat.MaxDigits);
                        xmlNumFormat.AppendChild(decimalPlaces);
                        if (numFormat.UseThousandSeparator != null && numFormat.UseThousandSeparator.Value)
                        {
                            XmlElement thousand = xmlDoc.CreateElement("thousands-separator");
                            xmlNumFormat.AppendChild(thousand);
                        }
                        //"positive-prefix","positive-suffix","negative-prefix","negative-suffix"
                        string positivePrefix = "";
                        string negativePrefix = "";
                        string vPrefix = "";
                        string vSuffix = "";

                        if (numFormat is CurrencyFormat)
                        {
                            CurrencyFormat CurrFormat = (CurrencyFormat)numFormat;
                            string curSymbol = "";
                            if (CurrFormat != null && CurrFormat.CurrencySymbol != null)
                            {
                                curSymbol = CurrFormat.CurrencySymbol;
                                // Keeps only the text after the last colon, or the whole string
                                // when there is none. Example: "a:b" becomes "b".
                                curSymbol = curSymbol.Substring(curSymbol.LastIndexOf(':') + 1);
                                // The symbol goes after the value only when CurrencySymbolBefore
                                // is explicitly false; unset or true puts it before positive and
                                // negative values.
                                if (CurrFormat.CurrencySymbolBefore != null && !CurrFormat.CurrencySymbolBefore.Value)
                                {
                                    vPrefix = curSymbol;
                                    vSuffix = curSymbol;
                                }
                                else
                                {
                                    positivePrefix = curSymbol;
                                    negativePrefix = curSymbol;
                                }
                            }
                        }
                        else if (numFormat is PercentFormat)
                        {
                            // Percent formats get a percentage element holding a single space, so
                            // AddFomratElement does not drop it for being empty.
                            AddFomratElement(xmlDoc, ref xmlNumFormat, PERCENTAGE_FORMAT, " ");
                        }

                        // Brackets put "(" after any leading symbol and ")" before any trailing
                        // one. The red variants add a negative-color element, and plain Red
                        // changes only the color.
                        if (numFormat.NegativeType != null)
                        {
                            switch (numFormat.NegativeType.GetValueOrDefault())
                            {
                                case NumberFormat__NegativeType.Minus:
                                    negativePrefix += "-";
                                    break;
                                case NumberFormat__NegativeType.BracketsWithRed:
                                    negativePrefix += "(";
                                    vSuffix = ")" + vSuffix;
                                    AddNegativeColorElement(xmlDoc, ref xmlNumFormat);
                                    break;
                                case NumberFormat__NegativeType.Brackets:
                                    negativePrefix += "(";
                                    vSuffix = ")" + vSuffix;
                                    break;
                                case NumberFormat__NegativeType.Red:
                                    AddNegativeColorElement(xmlDoc, ref xmlNumFormat);
                                    break;
                                case NumberFormat__NegativeType.MinusRed:
                                    negativePrefix += "-";
                                    AddNegativeColorElement(xmlDoc, ref xmlNumFormat);
                                    break;
                            }
                        }

                        // Example: symbol "$" placed after and negative type Brackets give
                        // positive-suffix "$", negative-prefix "(" and negative-suffix ")$", while
                        // positive-prefix is skipped as empty.
                        AddFomratElement(xmlDoc, ref xmlNumFormat, "positive-prefix", positivePrefix);
                        AddFomratElement(xmlDoc, ref xmlNumFormat, "positive-suffix", vPrefix);
                        AddFomratElement(xmlDoc, ref xmlNumFormat, "negative-prefix", negativePrefix);
                        AddFomratElement(xmlDoc, ref xmlNumFormat, "negative-suffix", vSuffix);

                    }
                }
                else if (frmSpec.DataFormat is DateFormat)
                {
                    DateFormat dtFormat = frmSpec.DataFormat as DateFormat;
                    if (dtFormat.DateFormatMember != null)
                    {
                        // Only three enum members map to a spreadsheet pattern; every other member
                        // leaves the format empty, so no dateFormat element is written.
                        switch ((DateFormat__DateFormatEnum)dtFormat.DateFormatMember)
                        {
                            case DateFormat__DateFormatEnum.LongDateLongTime:
                                dateFormat = "m/d/yyyy h:mm:ss AM/PM";
                                break;
                            case DateFormat__DateFormatEnum.FullDateLongTime:
                                dateFormat = "[$-409]dddd, mmmm dd, yyyy h:mm:ss AM/PM";
                                break;

                            case DateFormat__DateFormatEnum.yyyyDashMmDashDdhhmmss:
                                dateFormat = "yyyy-mm-dd hh:mm:ss";
                                break;
                            default:
                                dateFormat = "";
                                break;
                        }
                    }
                }
                else if (frmSpec.DataFormat is CustomFormat)
                {
                    CustomFormat custFormat = frmSpec.DataFormat as CustomFormat;
                    // Custom formats starting with '[' are skipped, and "tt" is rewritten to
                    // AM/PM. Example: "hh:mm tt" becomes "hh:mm AM/PM".
                    if (custFormat != null && custFormat.CustomFormatMember != null && custFormat.CustomFormatMember.Length > 0 && custFormat.CustomFormatMember[0] != '[')
                    {
                        dateFormat = custFormat.CustomFormatMember.Replace("tt", "AM/PM");
                    }
                }
                if (String.IsNullOrEmpty(dateFormat) == false)
                {
                    XmlElement format = xmlDoc.CreateElement("dateFormat");
                    format.InnerText = dateFormat;
                    xmlNumFormat.AppendChild(format);
                }
            }
        }

        private void AddNegativeColorElement(XmlDocument xmlDoc, ref XmlElement xmlFormat)
        {
            XmlElement eleColor;
            eleColor = xmlDoc.CreateElement("negative-color");
            eleColor.InnerText = "Red";
            xmlFormat.AppendChild(eleColor);
        }
        private void AddFomratElement(XmlDocument xmlDoc, ref XmlElement xmlFormat, String name, String value)
        {
            // Empty values produce no element, which keeps unused prefixes and suffixes out of the
            // XML; a null value throws.
            if (value.Length > 0)
            {
                XmlElement xmlElement = xmlDoc.CreateElement(name);
                xmlElement.InnerText = value;
                xmlFormat.AppendChild(xmlElement);
            }
        }

        /// <summary>
        /// Create cell format context
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="mapPropSpec"></param>
        private void CreateCellFormatContext(XmlDocument xmlDoc, Dictionary<string, PropertySpec> mapPropSpec)
        {
            // Writes the global style tables (number formats, borders, fonts, text formats,
            // colors, alignments) and one cell entry per format spec pointing into them by id.
            // Each table has its own map and counter so that identical content is written once and
            // shared.
            Dictionary<string, int> fontFamilyMap = new Dictionary<string, int>();
            Dictionary<string, int> fontEffectsmap = new Dictionary<string, int>();
            Dictionary<string, int> txtColorMap = new Dictionary<string, int>();
            Dictionary<string, int> hAlignmap = new Dictionary<string, int>();
            Dictionary<string, int> vAlignmap = new Dictionary<string, int>();
            Dictionary<string, int> borderFormatMap = new Dictionary<string, int>();
            Dictionary<string, int> dataFormatMap = new Dictionary<string, int>();

            int fontFamilyId = 0;
            int fontEffectsId = 0;
            int txtColorId = 0;

            int vAlignid = 0;
            int hAlignid = 0;

            int borderId = 0;
            int dataFormatId = 0;

            // The document must already have a root element. The result puts objs first, then
            // values, then cells, ahead of any children the root already had.
            XmlElement cell = xmlDoc.DocumentElement;
            XmlElement GlbCells = xmlDoc.CreateElement("cells");
            XmlElement Glbobject = xmlDoc.CreateElement("objs");
            cell.InsertBefore(Glbobject, cell.FirstChild);
            XmlElement GlbnumFormat = xmlDoc.CreateElement("numFrmts");
            Glbobject.AppendChild(GlbnumFormat);
            XmlElement boarders = xmlDoc.CreateElement("borders");
            Glbobject.AppendChild(boarders);
            XmlElement cellObjValid = xmlDoc.CreateElement("values");
            cell.InsertAfter(cellObjValid, Glbobject);
            cell.InsertAfter(GlbCells, cellObjValid);
            XmlElement GlbFonts = xmlDoc.CreateElement("fonts");
            XmlElement GlbtxtFrmts = xmlDoc.CreateElement("txtFrmts");
            XmlElement GlbColors = xmlDoc.CreateElement("colors");
            XmlElement GlbvAligns = xmlDoc.CreateElement("vAlign");
            XmlElement GlbhAligns = xmlDoc.CreateElement("hAlign");


            cellObjValid.AppendChild(GlbFonts);
            cellObjValid.AppendChild(GlbtxtFrmts);
            cellObjValid.AppendChild(GlbColors);
            cellObjValid.AppendChild(GlbvAligns);
            cellObjValid.AppendChild(GlbhAligns);

            // cellId comes from _mapCellRefID when the spec is registered. Otherwise it keeps the
            // running value from the previous spec plus one.
            int cellId = 0;
            int dataFormatID = 0;
            foreach (var mapPropSpe in mapPropSpec)
            {
                FormatSpec frmSpec = mapPropSpe.Value as FormatSpec;

                if (frmSpec != null)
                {
                    try
                    {
                        // A spec missing from _mapCellRefID is not an error; the exception is
                        // swallowed and the running cellId is used.
                        cellId = _mapCellRefID[mapPropSpe.Value.Id];
                    }
                    catch { }
                    XmlElement cellFormat = xmlDoc.CreateElement("cell");
                    XmlAttribute cellFormatId = xmlDoc.CreateAttribute("id");
                    cellFormatId.Value = System.Convert.ToString(cellId);
                    cellFormat.Attributes.Append(cellFormatId);

                    XmlElement format = xmlDoc.CreateElement("objs");
                    cellFormat.AppendChild(format);

                    XmlElement dataFormat = xmlDoc.CreateElement("frmt");
                    GenerateDataFormat(xmlDoc, frmSpec, dataFormat, cellId);
                    if (frmSpec.DataFormat != null)
                    {
                        // Number formats are deduplicated by the frmt element's inner XML.
                        // Example: two specs that both produce two decimal places point at the
                        // same numFrmts entry, id 0.
                        int dataFormatIdToUse = 0;
                        // Reuse an already added number format when one with the same content exists.
                        if (dataFormatMap.ContainsKey(dataFormat.InnerXml))
                        {
                            dataFormatIdToUse = dataFormatMap[dataFormat.InnerXml];
                        }
                        else
                        {
                            dataFormatIdToUse = dataFormatID;
                            GlbnumFormat.AppendChild(dataFormat);
                            XmlAttribute dataFormatIDAttr = xmlDoc.CreateAttribute("id");
                            dataFormatIDAttr.Value = System.Convert.ToString(dataFormatID);
                            dataFormat.Attributes.Append(dataFormatIDAttr);
                            dataFormatMap.Add(dataFormat.InnerXml, dataFormatID++);
                        }
                        XmlElement dataFormatTypeID = xmlDoc.CreateElement("obj");
                        format.AppendChild(dataFormatTypeID);
                        XmlAttribute objpath = xmlDoc.CreateAttribute("objPath");
                        // Cells refer to table entries by an XPath-like objPath, so the id written
                        // on the frmt element must be the one used here.
                        objpath.Value = "numFrmts//frmt[@id='" + System.Convert.ToString(dataFormatIdToUse) + "']";
                        XmlAttribute typeAttr = xmlDoc.CreateAttribute("type");
                        typeAttr.Value = "numFrmt";
                        dataFormatTypeID.Attributes.Append(objpath);
                        dataFormatTypeID.Attributes.Append(typeAttr);
                    }
                    XmlElement cellFormatValue = xmlDoc.CreateElement("values");

                    cellFormat.AppendChild(cellFormatValue);
                    GlbCells.AppendChild(cellFormat);
                    // Advancing here keeps the fallback id distinct for the next spec that is not
                    // in _mapCellRefID.
                    cellId++;

                    if (frmSpec.Border != null)
                    {
                        if (frmSpec.Border.Color != null)
                        {
                            // Border, text and background colors share one color table and
                            // counter, so a color used for both text and border is written once.
                            int colorId = GetColorIndex(frmSpec.Border.Color.Value, ref txtColorId, ref txtColorMap, ref GlbColors);
                            XmlElement borderColor = createValpathNode(xmlDoc, "borderColor", "colors//color", colorId);
                            cellFormatValue.AppendChild(borderColor);
                        }

                        // One obj reference is added per border side that GetBorderId returns,
                        // which can be zero, one or several.
                        List<int> borderIds = GetBorderId(ref borderId, ref borderFormatMap, xmlDoc, ref boarders, frmSpec.Border);
                        foreach (int i in borderIds)
                        {
                            XmlElement borderElement = createObjpathNode(xmlDoc, "obj", "borders//border", i, "border");
                            format.AppendChild(borderElement);
                        }
                    }

                    // Reused for every table lookup below; each branch sets it before creating its
                    // valPath node.
                    int indexToUse = 0;
                    if (frmSpec.Font != null)
                    {
                        //font mgt
                        switch (frmSpec.Font.Effects.Value)
                        {
                            case Font__FontEffects.Underline:
                                if (fontEffectsmap.ContainsKey("Underline"))
                                {
                                    indexToUse = fontEffectsmap["Underline"];
                                }
                                else
                                {
                                    XmlElement fontFormatId = xmlDoc.CreateElement("frmt");
                                    XmlAttribute fontFormatIdtValue = xmlDoc.CreateAttribute("id");
                                    fontFormatIdtValue.Value = System.Convert.ToString(fontEffectsId);
                                    fontFormatId.Attributes.Append(fontFormatIdtValue);
                                    fontFormatId.InnerText = "Underline";
                                    indexToUse = fontEffectsId;
                                    fontEffectsmap["Underline"] = fontEffectsId++;
                                    GlbtxtFrmts.AppendChild(fontFormatId);
                                }
                                XmlElement GlbCellfontUnderLine = createValpathNode(xmlDoc, "format", "txtFrmts//frmt", indexToUse);
                                cellFormatValue.AppendChild(GlbCellfontUnderLine);
                                break;
                            case Font__FontEffects.Strikethrough:
                                if (fontEffectsmap.ContainsKey("Strikethrough"))
                                {
                                    indexToUse = fontEffectsmap["Strikethrough"];
                                }
                                else
                                {
                                    XmlElement fontFormatStrike = xmlDoc.CreateElement("frmt");
                                    XmlAttribute fontStrikeId = xmlDoc.CreateAttribute("id");
                                    fontStrikeId.Value = System.Convert.ToString(fontEffectsId);
                                    fontFormatStrike.InnerText = "Strikethrough";
                                    fontFormatStrike.Attributes.Append(fontStrikeId);
                                    indexToUse = fontEffectsId;
                                    fontEffectsmap["Strikethrough"] = fontEffectsId++;
                                    GlbtxtFrmts.AppendChild(fontFormatStrike);
                                }
                                XmlElement GlbCellfontStrike = createValpathNode(xmlDoc, "format", "txtFrmts//frmt", indexToUse);
                                cellFormatValue.AppendChild(GlbCellfontStrike);
                                break;
                        }

                        switch (frmSpec.Font.Style.Value)
                        {
                            case Font__FontStyle.Bold:
                                if (fontEffectsmap.ContainsKey("Bold"))
                                {
                                    indexToUse = fontEffectsmap["Bold"];
                                }
                                else
                                {
                                    XmlElement fontFormatId = xmlDoc.CreateElement("frmt");
                                    XmlAttribute fontFormatIdtValue = xmlDoc.CreateAttribute("id");
                                    fontFormatIdtValue.Value = System.Convert.ToString(fontEffectsId);
                                    fontFormatId.Attributes.Append(fontFormatIdtValue);
                                    fontFormatId.InnerText = "Bold";
                                    indexToUse = fontEffectsId;
                                    fontEffectsmap["Bold"] = fontEffectsId++;
                                    GlbtxtFrmts.AppendChild(fontFormatId);
                                }
                                XmlElement GlbCellfontbold = createValpathNode(xmlDoc, "format", "txtFrmts//frmt", indexToUse);
                                cellFormatValue.AppendChild(GlbCellfontbold);
                                break;

                            case Font__FontStyle.Italic:
                                {
                                    if (fontEffectsmap.ContainsKey("Italic"))
                                    {
                                        indexToUse = fontEffectsmap["Italic"];
                                    }
                                    else
                                    {
                                        XmlElement fontFormatId = xmlDoc.CreateElement("frmt");
                                        XmlAttribute fontFormatIdtValue = xmlDoc.CreateAttribute("id");
                                        fontFormatIdtValue.Value = System.Convert.ToString(fontEffectsId);
                                        fontFormatId.Attributes.Append(fontFormatIdtValue);
                                        fontFormatId.InnerText = "Italic";
                                        indexToUse = fontEffectsId;

                                        fontEffectsmap["Italic"] = fontEffectsId++;

                                        GlbtxtFrmts.AppendChild(fontFormatId);
                                    }
                                    XmlElement GlbCellnoborder = createValpathNode(xmlDoc, "format", "txtFrmts//frmt", indexToUse);
                                    cellFormatValue.AppendChild(GlbCellnoborder);
                                    break;
                                }
                            // Bold-italic adds two text format references, reusing the separate
                            // Bold and Italic entries, so the table never has a combined entry.
                            case Font__FontStyle.BoldItalic:
                                {
                                    if (fontEffectsmap.ContainsKey("Bold"))
                                    {
                                        indexToUse = fontEffectsmap["Bold"];
                                    }
                                    else
                                    {
                                        XmlElement fontFormatId = xmlDoc.CreateElement("frmt");
                                        XmlAttribute fontFormatIdtValue = xmlDoc.CreateAttribute("id");
                                        fontFormatIdtValue.Value = System.Convert.ToString(fontEffectsId);
                                        fontFormatId.Attributes.Append(fontFormatIdtValue);
                                        fontFormatId.InnerText = "Bold";
                                        indexToUse = fontEffectsId;
                                        fontEffectsmap["Bold"] = fontEffectsId++;
                                        GlbtxtFrmts.AppendChild(fontFormatId);
                                    }
                                    XmlElement GlbCellboldItailc = createValpathNode(xmlDoc, "format", "txtFrmts//frmt", indexToUse);
                                    cellFormatValue.AppendChild(GlbCellboldItailc);

                                    if (fontEffectsmap.ContainsKey("Italic"))
                                    {
                                        indexToUse = fontEffectsmap["Italic"];
                                    }
                                    else
                                    {
                                        XmlElement fontFormatId = xmlDoc.CreateElement("frmt");
                                        XmlAttribute fontFormatIdtVal = xmlDoc.CreateAttribute("id");
                                        fontFormatIdtVal.Value = System.Convert.ToString(fontEffectsId);
                                        fontFormatId.Attributes.Append(fontFormatIdtVal);
                                        fontFormatId.InnerText = "Italic";
                                        indexToUse = fontEffectsId;
                                        fontEffectsmap["Italic"] = fontEffectsId++;

                                        GlbtxtFrmts.AppendChild(fontFormatId);
                                    }
                                    XmlElement cellGLBborder = createValpathNode(xmlDoc, "format", "txtFrmts//frmt", indexToUse);
                                    cellFormatValue.AppendChild(cellGLBborder);
                                    break;
                                }
                        }
                        // Font families are deduplicated by exact name; the first occurrence gets
                        // the next font id.
                        if (frmSpec.Font.Family != null)
                        {
                            string fontFamily = frmSpec.Font.Family;

                            if (fontFamilyMap.ContainsKey(fontFamily))
                            {
                                indexToUse = fontFamilyMap[fontFamily];
                            }
                            else
                            {
                                XmlElement font = xmlDoc.CreateElement("font");
                                XmlAttribute fontId = xmlDoc.CreateAttribute("id");
                                fontId.Value = System.Convert.ToString(fontFamilyId);
                                font.Attributes.Append(fontId);
                                font.InnerText = fontFamily;
                                indexToUse = fontFamilyId;
                                fontFamilyMap[fontFamily] = fontFamilyId++;
                                GlbFonts.AppendChild(font);
                            }

                            XmlElement GlbCellfont = createValpathNode(xmlDoc, "font", "fonts//font", indexToUse);
                            cellFormatValue.AppendChild(GlbCellfont);
                        }


                        if (frmSpec.Font.Color != null)
                        {
                            indexToUse = GetColorIndex(frmSpec.Font.Color.Value, ref txtColorId, ref txtColorMap, ref GlbColors);
                            XmlElement GlbCellfontColor = createValpathNode(xmlDoc, "txtColor", "colors//color", indexToUse);
                            cellFormatValue.AppendChild(GlbCellfontColor);
                        }

                        if (frmSpec.Font.Size != null && frmSpec.Font.Size != "")
                        {
                            //fontSize
                            string fontSize = frmSpec.Font.Size;
                            // The last two characters are removed before writing. Example: "12pt"
                            // becomes "12". A size string shorter than two characters throws
                            // ArgumentOutOfRangeException.
                            fontSize = fontSize.Remove(fontSize.Length - 2);
                            XmlElement GlbCellfontWeight = createValNode(xmlDoc, "fontWeight", fontSize);
                            cellFormatValue.AppendChild(GlbCellfontWeight);
                        }
                    }
                    // PPT output adds a fixed font size of 12 to every cell entry, alongside any
                    // size taken from the spec.
                    if(cubewalkerOption.IsPPt) {
                        XmlElement fontSize = createValNode(xmlDoc, "fontWeight", "12");
                        cellFormatValue.AppendChild(fontSize);
                    }
                    if (frmSpec.CellProp != null)
                    {
                        if (frmSpec.CellProp.BackgroundColor != null)
                        {
                            // Background colors go through the same color map and counter as
                            // GetColorIndex, keyed by the numeric RGB value, so a background and a
                            // text color with equal RGB share one entry.
                            int red = 0, blue = 0, green = 0;
                            int hexVal = PELMELIO.Utils.Utility.GetColorRGBValue(frmSpec.CellProp.BackgroundColor.Value, out red, out green, out blue);
                            String colorKey = hexVal.ToString();
                            if (txtColorMap.ContainsKey(colorKey))
                            {
                                indexToUse = txtColorMap[colorKey];
                            }
                            else
                            {
                                XmlElement GlbColor = xmlDoc.CreateElement("color");
                                XmlAttribute txtColorID = xmlDoc.CreateAttribute("id");
                                txtColorID.Value = System.Convert.ToString(txtColorId);
                                GlbColor.Attributes.Append(txtColorID);

                                XmlAttribute color_R = xmlDoc.CreateAttribute("R");
                                color_R.Value = System.Convert.ToString(red.ToString());
                                GlbColor.Attributes.Append(color_R);

                                XmlAttribute color_G = xmlDoc.CreateAttribute("G");
                                color_G.Value = System.Convert.ToString(green.ToString());
                                GlbColor.Attributes.Append(color_G);

                                XmlAttribute color_B = xmlDoc.CreateAttribute("B");
                                color_B.Value = System.Convert.ToString(blue.ToString());
                                GlbColor.Attributes.Append(color_B);
                                indexToUse = txtColorId;
                                txtColorMap[colorKey] = txtColorId++;
                                GlbColors.AppendChild(GlbColor);
                            }
                            
                            XmlElement GlbCellbkgColor = createValpathNode(xmlDoc, "backColor", "colors//color", indexToUse);
                            cellFormatValue.AppendChild(GlbCellbkgColor);
                        }

                        // Wrapping is written only when explicitly true; false and unset both
                        // leave it out.
                        if (frmSpec.CellProp.WrapText != null && frmSpec.CellProp.WrapText == true)
                        {
                            string wrapText = "1";
                            XmlElement glbCelldwrapText = createValNode(xmlDoc, "wordWrap", wrapText);
                            cellFormatValue.AppendChild(glbCelldwrapText);
                        }

                        // Alignment entries are shared by name. An enum member outside the switch
                        // gives an empty name, which is stored and reused like any other.
                        if (frmSpec.CellProp.VAlign != null)
                        {
                            string vAlign = "";
                            switch (frmSpec.CellProp.VAlign.Value)
                            {
                                case CellProp__VAlign.Top:
                                    vAlign = "Top";
                                    break;
                                case CellProp__VAlign.Bottom:
                                    vAlign = "Bottom";
                                    break;
                                case CellProp__VAlign.Center:
                                    vAlign = "Center";
                                    break;
                            }
                            if (vAlignmap.ContainsKey(vAlign))
                            {
                                indexToUse = vAlignmap[vAlign];
                            }
                            else
                            {
                                XmlElement GlbAlign = xmlDoc.CreateElement("align");
                                XmlAttribute vAlignID = xmlDoc.CreateAttribute("id");
                                vAlignID.Value = System.Convert.ToString(vAlignid);
                                GlbAlign.Attributes.Append(vAlignID);
                                GlbAlign.InnerText = vAlign;
                                indexToUse = vAlignid;
                                vAlignmap[vAlign] = vAlignid++;
                                GlbvAligns.AppendChild(GlbAlign);
                            }
                            XmlElement GlbCellAlign = createValpathNode(xmlDoc, "vAlign", "vAlign//align", indexToUse);
                            cellFormatValue.AppendChild(GlbCellAlign);
                        }

                        if (frmSpec.CellProp.HAlign != null)
                        {
                            string hAlign = "";
                            switch (frmSpec.CellProp.HAlign.Value)
                            {
                                case CellProp__HAlign.Left:
                                    hAlign = "Left";
                                    break;
                                case CellProp__HAlign.Right:
                                    hAlign = "Right";
                                    break;
                                case CellProp__HAlign.Center:
                                    hAlign = "Center";
                                    break;
                            }
                            if (hAlignmap.ContainsKey(hAlign))
                            {
                                indexToUse = hAlignmap[hAlign];
                            }
                            else
                            {
                                XmlElement GlbAlign = xmlDoc.CreateElement("align");
                                XmlAttribute hAlignID = xmlDoc.CreateAttribute("id");
                                hAlignID.Value = System.Convert.ToString(hAlignid);
                                GlbAlign.Attributes.Append(hAlignID);
                                GlbAlign.InnerText = hAlign;
                                indexToUse = hAlignid;
                                hAlignmap[hAlign] = hAlignid++;
                                GlbhAligns.AppendChild(GlbAlign);
                            }
                            XmlElement GlbCellAlign = createValpathNode(xmlDoc, "hAlign", "hAlign//align", indexToUse);
                            cellFormatValue.AppendChild(GlbCellAlign);
                        }
                    }
                }
            }


            // The catch-all cell with id DEFAULTFORMATCELL is appended last, after all spec cells,
            // and carries only the PPT font size when that applies.
            XmlElement defaultCellFormat = xmlDoc.CreateElement("cell");
            XmlAttribute deCellFormatId = xmlDoc.CreateAttribute("id");
            deCellFormatId.Value = System.Convert.ToString(DEFAULTFORMATCELL);
            defaultCellFormat.Attributes.Append(deCellFormatId);
            XmlElement deCellFormat = xmlDoc.CreateElement("values");
            if(cubewalkerOption.IsPPt) {
                XmlElement fontSize = createValNode(xmlDoc, "fontWeight", "12");
                deCellFormat.AppendChild(fontSize);
            }
            defaultCellFormat.AppendChild(deCellFormat);
            GlbCells.AppendChild(defaultCellFormat);
        }

        /// <summary>
        /// Looks up or adds a color by the numeric RGB value from GetColorRGBValue, writing R, G
        /// and B attributes for a new entry. Returns the existing or newly assigned id and advances
        /// the shared counter only for new colors.
        /// </summary>
        private int GetColorIndex(string colorValue, ref int colorIndex, ref Dictionary<string, int> colorsMap, ref XmlElement GlbColors)
        {
            int returnId = 0;
            int red = 0, blue = 0, green = 0;
            int hexVal = PELMELIO.Utils.Utility.GetColorRGBValue(colorValue, out red, out green, out blue);
            String colorKey = hexVal.ToString();
            XmlDocument glbColors = GlbColors.OwnerDocument;
            if (colorsMap.ContainsKey(colorKey))
            {
                returnId = colorsMap[colorKey];
            }
            else
            {
                XmlElement glbColor = glbColors.CreateElement("color");
                XmlAttribute glbColorId = glbColors.CreateAttribute("id");
                glbColorId.Value = System.Convert.ToString(colorIndex);
                glbColor.Attributes.Append(glbColorId);

                XmlAttribute glbColor_R = glbColors.CreateAttribute("R");
                glbColor_R.Value = System.Convert.ToString(red.ToString());
                glbColor.Attributes.Append(glbColor_R);

                XmlAttribute glbColor_G = glbColors.CreateAttribute("G");
                glbColor_G.Value = System.Convert.ToString(green.ToString());
                glbColor.Attributes.Append(glbColor_G);

                XmlAttribute glbColor_B = glbColors.CreateAttribute("B");
                glbColor_B.Value = System.Convert.ToString(blue.ToString());
                glbColor.Attributes.Append(glbColor_B);

                returnId = colorIndex;
                colorsMap[colorKey] = colorIndex++;
                GlbColors.AppendChild(glbColor);
            }
            return returnId;
        }

        /// <summary>
        /// Builds a border entry from its placement and style, then deduplicates on that content.
        /// Double adds a style element, Heavy adds width 3, and every other style adds nothing, so
        /// Single matches a plain placement entry.
        /// </summary>
        private int CreateBorderElement(XmlDocument xmlDoc, ref XmlElement xmlBorders, ref Dictionary<string, int> boarderFormatMap, ref int startID, string placement, Border__BorderStyle borderStyle)
        {
            XmlElement border = xmlDoc.CreateElement("border");
            XmlElement xmlPlacement = xmlDoc.CreateElement("placement");
            xmlPlacement.InnerText = placement;
            border.AppendChild(xmlPlacement);
            switch (borderStyle)
            {
                case Border__BorderStyle.Double:
                    XmlElement borderElement = xmlDoc.CreateElement("style");
                    borderElement.InnerText = "double";
                    border.AppendChild(borderElement);
                    break;
                case Border__BorderStyle.Heavy:
                    XmlElement borderWidth = xmlDoc.CreateElement("width");
                    borderWidth.InnerText = "3";
                    border.AppendChild(borderWidth);
                    break;
            }

            int returnVal = 0;
            // The key is computed before the id attribute is added and attributes are not part of
            // InnerXml, so equal placement and style always give equal keys. Example: Top with
            // Single gives "<placement>Top</placement>".
            if (boarderFormatMap.ContainsKey(border.InnerXml))
            {
                returnVal = boarderFormatMap[border.InnerXml];
            }
            else
            {
                returnVal = startID;
                boarderFormatMap.Add(border.InnerXml, returnVal);
                XmlAttribute id = xmlDoc.CreateAttribute("id");
                id.InnerText = System.Convert.ToString(startID++);
                border.Attributes.Append(id);

                xmlBorders.AppendChild(border);
            }
            return returnVal;
        }

        /// <summary>
        /// A border can contribute through PositionString and PositionNumber both. Both are
        /// evaluated, so the same side can appear twice in the returned list, with the same id.
        /// </summary>
        private List<int> GetBorderId(ref int StartBorderId, ref Dictionary<string, int> borderFormatMap, XmlDocument xmlDoc, ref XmlElement xmlBorders, Border border)
        {
            List<int> returnValue = new List<int>();
            string placementString_Top = "Top";
            string placementString_Left = "Left";
            string placementString_Right = "Right";
            string placementString_Bottom = "Bottom";
            Border__BorderStyle borderStyle = Border__BorderStyle.Single;
            if (border.Style != null)
                borderStyle = border.Style.Value;


            if (border.PositionString != null && border.PositionString != null)
            {
                // Each named side yields one id, and All yields ids for Left, Top, Right and
                // Bottom in that order.
                switch (border.PositionString.GetValueOrDefault())
                {
                    case Border__BorderPositionByString.Left:
                        returnValue.Add(
                                CreateBorderElement(xmlDoc, ref xmlBorders, ref borderFormatMap, ref StartBorderId, placementString_Left, borderStyle)
                            );
                        break;
                    case Border__BorderPositionByString.Top:
                        returnValue.Add(
                                CreateBorderElement(xmlDoc, ref xmlBorders, ref borderFormatMap, ref StartBorderId, placementString_Top, borderStyle)
                        );
                        break;
                    case Border__BorderPositionByString.Right:
                        returnValue.Add(
                            CreateBorderElement(xmlDoc, ref xmlBorders, ref borderFormatMap, ref StartBorderId, placementString_Right, borderStyle)
                        );
                        break;
                    case Border__BorderPositionByString.Bottom:
                        returnValue.Add(
                            CreateBorderElement(xmlDoc, ref xmlBorders, ref borderFormatMap, ref StartBorderId, placementString_Bottom, borderStyle)
                        );
                        break;
                    case Border__BorderPositionByString.All:
                        returnValue.Add(
                            CreateBorderElement(xmlDoc, ref xmlBorders, ref borderFormatMap, ref StartBorderId, placementString_Left, borderStyle)
                        );
                        returnValue.Add(
                            CreateBorderElement(xmlDoc, ref xmlBorders, ref borderFormatMap, ref StartBorderId, placementString_Top, borderStyle)
                        );
                        returnValue.Add(
                            CreateBorderElement(xmlDoc, ref xmlBorders, ref borderFormatMap, ref StartBorderId, placementString_Right, borderStyle)
                        );
                        returnValue.Add(
                            CreateBorderElement(xmlDoc, ref xmlBorders, ref borderFormatMap, ref StartBorderId, placementString_Bottom, borderStyle)
                        );
                        break;
                } 
            }
            if (border.PositionNumber != null)
            {
                // The number is decoded as bit flags from the top: 16 gives Left, 8 Bottom, 4
                // Right and 2 Top. Example: 21 gives left 1, main 5, right 0, temp 5, top 1,
                // bottom 0, which yields Left and Right.
                int pos = border.PositionNumber.Value;
                int left = pos / 16;
                int main = pos % 16;
                int right = main / 8;
                int temp = main % 8;
                int top = temp / 4;
                int bottom = (temp % 4) / 2;

                // placementString_Left case
                if (left > 0)
                {
                    returnValue.Add(
                            CreateBorderElement(xmlDoc, ref xmlBorders, ref borderFormatMap, ref StartBorderId, placementString_Left, borderStyle)
                        );
                }
                // placementString_Top case
                if (bottom > 0)
                {
                    returnValue.Add(
                            CreateBorderElement(xmlDoc, ref xmlBorders, ref borderFormatMap, ref StartBorderId, placementString_Top, borderStyle)
                        );
                }
                // placementString_Right case
                if (top > 0)
                {
                    returnValue.Add(
                        CreateBorderElement(xmlDoc, ref xmlBorders, ref borderFormatMap, ref StartBorderId, placementString_Right, borderStyle)
                    );
                }
                // placementString_Bottom case
                if (right > 0)
                {
                    returnValue.Add(
                        CreateBorderElement(xmlDoc, ref xmlBorders, ref borderFormatMap, ref StartBorderId, placementString_Bottom, borderStyle)
                    );
                }
            }
            return returnValue;
        }


        /// <summary>
        /// Create all border Ids
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="xmlBorders"></param>
        private void CreateAllBorderIds(ref XmlElement GlbBorders)
        {
            //borders
            GlbBorders.InnerXml = "<border id=\"0\"><placement>Left</placement></border>"
                                + "<border id=\"1\"><placement>Top</placement></border> "
                                + "<border id=\"2\"><placement>Right</placement></border> " 
                                + " <border id=\"3\"><placement>Bottom</placement></border>";
        }

        /// <summary>
        /// Create val node
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="property"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private XmlElement createValNode(XmlDocument xmlDoc, string property, string value)
        {
            // Produces an element whose only content is a val attribute. Example:
            // ("fontWeight","12") gives <fontWeight val="12"/>.
            XmlElement node = xmlDoc.CreateElement(property);
            XmlAttribute valNode = xmlDoc.CreateAttribute("val");
            valNode.Value = value;
            node.Attributes.Append(valNode);
            return node;
        }

        /// <summary>
        /// Create valpath node
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="nodename"></param>
        /// <param name="pathPrefix"></param>
        /// <param name="indexToUse"></param>
        /// <returns></returns>
        private XmlElement createValpathNode(XmlDocument xmlDoc, string nodename, string pathPrefix, int indexToUse)
        {
            // Example: ("font", "fonts//font", 3) gives <font valPath="fonts//font[@id='3']"/>,
            // which must match an id written in the referenced table.
            XmlElement node = xmlDoc.CreateElement(nodename);
            XmlAttribute nodeAttr = xmlDoc.CreateAttribute("valPath");
            nodeAttr.Value = pathPrefix + "[@id='" + System.Convert.ToString(indexToUse) + "']";
            node.Attributes.Append(nodeAttr);
            return node;
        }

        /// <summary>
        /// Create objpath node
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="nodename"></param>
        /// <param name="pathPrefix"></param>
        /// <param name="indexToUse"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private XmlElement createObjpathNode(XmlDocument xmlDoc, string nodename, string pathPrefix, int indexToUse, string type)
        {
            // Same path form as createValpathNode but in an objPath attribute plus a type
            // attribute, the shape the objs section uses for number formats and borders.
            XmlElement node = xmlDoc.CreateElement(nodename);
            XmlAttribute nodeAttr = xmlDoc.CreateAttribute("objPath");
            nodeAttr.Value = pathPrefix + "[@id='" + System.Convert.ToString(indexToUse) + "']";
            node.Attributes.Append(nodeAttr);
            XmlAttribute typeAttr = xmlDoc.CreateAttribute("type");
            typeAttr.Value = type;
            node.Attributes.Append(typeAttr);
            return node;
        }

        /// <summary>
        /// Create data property elements
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="nodename"></param>
        /// <param name="listData"></param>
        /// <returns></returns>

        private XmlElement createDataProperty(XmlDocument xmlDoc, string nodename, List<string> listData)
        {
            // Joins the items with "|". Example: ["a","b"] gives "a|b". An empty list returns
            // null, not an empty element.
            if (listData.Count > 0)
            {
                string data = string.Empty;
                foreach (string dataitem in listData)
                {
                    if (data.Length > 0)
                        data = data + "|";
                    data = data + dataitem;
                }
                XmlElement node = xmlDoc.CreateElement(nodename);
                node.InnerText = data;
                return node;
            }
            return null;
        }

        /// <summary>
        /// Add the caption format
        /// </summary>
        /// <param name="heading"></param>
        /// <param name="columnID"></param>
        /// <param name="keyTag"></param>
        private void AddCaptionDisplayFormat(CaptionDisplayFormat heading, string columnID, string keyTag)
        {
            // Registers a caption's format under columnID + keyTag with the next id, equal to the
            // current spec count. An existing key is left as it is, so the first registration
            // wins.
            if (heading != null && heading.DisplayFormat != null)
            {
                if (heading.DisplayFormat.FormatSpec != null)
                {
                    string key = columnID + keyTag;
                    if (!_mapCellRefID.ContainsKey(key))
                    {
                        _mapCellRefID.Add(key, mapPropSpec.Count);
                        mapPropSpec.Add(key, heading.DisplayFormat.FormatSpec);
                    }
                }
            }
        }

        private int GetSectionDisplayRowsOverhead()
        {
            // Sections take one row per section layer plus one, or a single row in PPT output.
            // Example: two section layers give three rows, or one in PPT; no sections give zero.
            int nRows = 0;
            if (bHasSections)
            {
                if(!cubewalkerOption.IsPPt) {
                    nRows = iNumSectionLayers + 1; //because we have to display both the actual slice(s) and the sections "labels" above each slice.
                } else {
                    nRows = nRows + 1;
                }
            }
            return nRows;
        }

        /// <summary>
        /// Collect the column edge generation and parent infomation
        /// </summary>
        private void CollectColumnEdgeGenerationAndParentInfo()
        {
            // Uses column layer 0 only and stores positions shifted by the number of row layers.
            // Any exception ends the walk silently, keeping the entries added so far.
            try
            {
                int iNumCol = _descr.GetEdgeExtent(EdgeType.COLUMN_EDGE);
                if (iNumCol == 0)
                {
                    return;
                }
                Dictionary<Layer__LayerProperty, object> props = _descr.GetValuesLayerPropEnum(EdgeType.COLUMN_EDGE, (int)0);
                if (props.ContainsKey(Layer__LayerProperty.HideMemberName) == true)
                {
                    int hideMemberName = (int)props[Layer__LayerProperty.HideMemberName];
                }
                for (int i = 0; i < iNumCol; ++i)
                {
                    int parent = GetParentSlice(_descr, EdgeType.COLUMN_EDGE, (int)0, i);
                    int col = i + iNumRowLayers;
                    if (parent >= 0)
                    {
                        int parentId = parent + iNumRowLayers;
                        // Example: two row layers and slice 3 whose parent starts at slice 1 give
                        // "5=3".
                        string parentInfo = System.Convert.ToString(col) + "=" + System.Convert.ToString(parentId);
                        parentInfoList.Add(parentInfo);
                    }
                    int level = GetSliceLevel(_descr, EdgeType.COLUMN_EDGE, (int)0, i);
                    if (level >= 0)
                    {
                        int generation = level;
                        string generationInfo = System.Convert.ToString(col) + "=" + System.Convert.ToString(generation);
                        generationInfoList.Add(generationInfo);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Colelct the row edge generation and parent info
        /// </summary>
        /// <param name="RowStart"></param>
        /// <param name="iNumCol"></param>
        /// <param name="cubeDescriptor"></param>
        private void CollectRowEdgeGenerationAndParentInfo(int RowStart, int iNumCol, ora.ICubeDataModelDescriptor cubeDescriptor)
        {
            // Row positions are flattened cell offsets, (slice + RowStart) × iNumCol. Failures are
            // swallowed like the column version.
            try
            {
                int iNumRow = cubeDescriptor.GetEdgeExtent(EdgeType.ROW_EDGE);

                Dictionary<Layer__LayerProperty, object> props = cubeDescriptor.GetValuesLayerPropEnum(EdgeType.ROW_EDGE, (int)0);
                if (props.ContainsKey(Layer__LayerProperty.HideMemberName) == true && props[Layer__LayerProperty.HideMemberName] != null)
                {
                    int hideMemberName = (int)props[Layer__LayerProperty.HideMemberName];
                }

                for (int i = 0; i < iNumRow; ++i)
                {
                    int parent = GetParentSlice(cubeDescriptor, EdgeType.ROW_EDGE, (int)0, i);

                    // Example: RowStart 1, iNumCol 4, slice 2 with parent slice 0 give "12=4".
                    int row = (i + RowStart) * iNumCol;
                    if (parent >= 0)
                    {
                        int parentRow = (RowStart + parent) * iNumCol;
                        string parentInfo = System.Convert.ToString(row) + "=" + System.Convert.ToString(parentRow);
                        parentInfoList.Add(parentInfo);
                    }
                    int level = GetSliceLevel(cubeDescriptor, EdgeType.ROW_EDGE, (int)0, i);
                    if (level >= 0)
                    {
                        int generation = level;
                        string generationInfo = System.Convert.ToString(row) + "=" + System.Convert.ToString(generation);
                        generationInfoList.Add(generationInfo);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Update the function mapPropSpec
        /// </summary>
        /// <param name="sectionSpec"></param>
        private void UpdateMapPropSpec(Dictionary<string, PropertySpec> sectionSpec)
        {
            // Adds each new FormatSpec under its key and gives its spec id the next number (the
            // current count). Non-format specs and keys already present are skipped. Add throws if
            // the spec id is already in _mapCellRefID.
            foreach (var props in sectionSpec)
            {
                if (!mapPropSpec.ContainsKey(props.Key) && props.Value as FormatSpec != null)
                {
                    _mapCellRefID.Add(props.Value.Id, mapPropSpec.Count);
                    mapPropSpec.Add(props.Key, props.Value);
                    NumberFormat numberFormat = ((FormatSpec)props.Value).DataFormat as NumberFormat;
                    // Percent formats with a scale other than 2 have their cell id added to the
                    // percentage set. The set is stored back so that a newly created set is kept.
                    if (numberFormat is PercentFormat && ((PercentFormat)numberFormat).Scale != 2)
                    {
                        HashSet<int> HashMap = null;
                        if (_mapCellRefIDFormatCollection.ContainsKey(PERCENTAGE_FORMAT))
                        {
                            HashMap = _mapCellRefIDFormatCollection[PERCENTAGE_FORMAT];
                        }
                        else
                        {
                            HashMap = new HashSet<int>();
                        }
                        HashMap.Add(_mapCellRefID[props.Value.Id]);
                        _mapCellRefIDFormatCollection[PERCENTAGE_FORMAT] = HashMap;
                       
                    }
                }
            }
        }

        /// <summary>
        /// Add a header cell
        /// </summary>
        /// <param name="dataRangeBuilder"></param>
        /// <param name="iRowLayer"></param>
        /// <param name="header"></param>
        private void AddRowHeaderCell(ref DataRangeBuilder dataRangeBuilder, int iRowLayer, string header, string headerFormatID)
        {
            // Headers without a registered format get -1 during a refresh and the default cell
            // otherwise; a registered headerFormatID overrides both.
            int idx = cubewalkerOption.IsRefresh ? -1 : DEFAULTFORMATCELL;

            if (_mapCellRefID.ContainsKey(headerFormatID)) {
                idx = _mapCellRefID[headerFormatID];
            }

            dataRangeBuilder.AddCellValue(header, "", GRID_DATA_TYPE.MEMBER, idx);
        }

        /// <summary>
        /// Retrive column headers
        /// </summary>
        /// <param name="iRowLayer"></param>
        /// <param name="folderName"></param>
        /// <param name="columnName"></param>
        private void RetriveColumnHeaders(int iRowLayer, ref string folderName, ref string columnName)
        {
            // The folder name comes from the table heading caption, or from parsing the column's
            // SQL formula when there is no caption.
            string columnID = (string)_descr.GetValueLayer(EdgeType.ROW_EDGE, iRowLayer, Layer__LayerProperty.LAYER_ID);
            ColumnDefn columndefn = CriteriaColumns[columnID];
            if (columndefn != null && columndefn.TableHeading != null && columndefn.TableHeading.Caption != null)
            {
                folderName = columndefn.TableHeading.Caption.DisplayName;
            }
            if (folderName == null)
            {
                RegularColumnDefn regCOlumnDef = columndefn as RegularColumnDefn;
                if (regCOlumnDef != null && regCOlumnDef.Formula != null)
                {
                    SQLExpression sqlExpr = (SQLExpression)regCOlumnDef.Formula;
                    if (sqlExpr != null && sqlExpr.Sql != null)
                    {
                        Utils.Utility.ParseSQLFormula(sqlExpr.Sql, out folderName, out columnName);
                    }
                }
            }
            // Always the layer's display name; this replaces any column name the formula parse
            // produced.
            columnName = (string)_descr.GetValueLayer(EdgeType.ROW_EDGE, iRowLayer, Layer__LayerProperty.LAYER_DISPLAYNAME);
        }

        /// <summary>
        /// Add the row folder column header
        /// </summary>
        /// <param name="dataRangeBuilder"></param>
        /// <param name="option"></param>
        /// <param name="StartRow"></param>
        private void AddRowFolderColumnHeader(ref DataRangeBuilder dataRangeBuilder, HeaderOption option, int StartRow)
        {
            // Writes one header cell per row layer. Row and column in the range are absolute layer
            // positions starting at 0, on the StartRow line.
            GridRangeArea range;
            range.rowStart = range.rowEnd = StartRow;
            range.colStart = range.colEnd = 0;
            string prevFolderName = "";

            for (int j = 0; j < iNumRowLayers; j++)
            {
                string folderName = null, colName = null;
                RetriveColumnHeaders(j, ref folderName, ref colName);
                string format = null;
                String tmpFormat = (string) (_descr.GetValueLayer(EdgeType.ROW_EDGE, j, Layer__LayerProperty.LAYER_ID));
                
                String txtToAdd = null;
                switch (option)
                {
                    case HeaderOption.Column:
                        txtToAdd = colName;
                        format = tmpFormat + COLUMN_FORMAT_KEY;
                        break;
                    case HeaderOption.Folder:
                        // Folder mode merges runs of equal folder names. Example: folders A, A, B
                        // give a merge over layers 0–1 when B starts, while B alone is not merged.
                        if (prevFolderName == folderName)
                        {
                            range.colEnd = j;
                        }
                        else
                        {
                            if (range.colEnd > range.colStart)
                            {
                                mergeList.Add(range);
                            }
                            range.colStart = range.colEnd = j;
                        }
                        prevFolderName = folderName;
                        txtToAdd = folderName;
                        format = tmpFormat + FOLDER_FORMAT_KEY;
                        break;
                    case HeaderOption.Concat:
                        txtToAdd = folderName + "." + colName;
                        format = tmpFormat + COLUMN_FORMAT_KEY;
                        break;
                    default:
                        break;
                }
                AddRowHeaderCell(ref dataRangeBuilder, j, txtToAdd,format);
            }
            // Closes the last run, which the loop only adds when the next folder differs.
            if (range.colEnd > range.colStart)
            {
                mergeList.Add(range);
            }
        }

        /// <summary>
        /// Add the row header
        /// </summary>
        /// <param name="dataRangeBuilder"></param>
        /// <param name="iColSlices"></param>
        private void AddRowHeader(ref DataRangeBuilder dataRangeBuilder, int StartRow)
        {
            // Normal display writes each layer's display name with format key "SV_ROW_HEADER_ID" +
            // layer id. Other modes go through AddRowFolderColumnHeader, and modes not listed
            // write no header cells.
            if (cubewalkerOption.HeadingDisplay == TableViewDefn__HeadingDisplay.Normal)
            {
                for (int iRowLayer = 0; iRowLayer < iNumRowLayers; iRowLayer++)
                {
                    string header = (string)_descr.GetValueLayer(EdgeType.ROW_EDGE, iRowLayer, Layer__LayerProperty.LAYER_DISPLAYNAME);
                    string formatSpecID = (string)_descr.GetValueLayer(EdgeType.ROW_EDGE, iRowLayer, Layer__LayerProperty.LAYER_ID);
                    AddRowHeaderCell(ref dataRangeBuilder, iRowLayer, header, "SV_ROW_HEADER_ID" + formatSpecID);
                }
            }
            else
            {
                switch (cubewalkerOption.HeadingDisplay)
                {
                    case TableViewDefn__HeadingDisplay.FolderColumn:
                        AddRowFolderColumnHeader(ref dataRangeBuilder, HeaderOption.Concat, StartRow);
                        break;
                    case TableViewDefn__HeadingDisplay.Column:
                        AddRowFolderColumnHeader(ref dataRangeBuilder, HeaderOption.Column, StartRow);
                        break;

                    case TableViewDefn__HeadingDisplay.Cascade:
                        // Cascade shows just the column name for a single row layer and
                        // "folder.column" when there are several.
                        AddRowFolderColumnHeader(ref dataRangeBuilder, iNumRowLayers == 1 ? HeaderOption.Column : HeaderOption.Concat, StartRow);
                        break;
                }
            }
        }

        private IMetadataObjDefn GetMetadataObj()
        {
            // Prefers the definition already on the reference. Otherwise it loads by path, then by
            // inline XML, and returns null when none is available.
            IMetadataObjDefn report = _reportRef.ObjDefn;
            if (report == null)
            {
                if (_reportRef.ObjPath != null)
                {
                    report = _PELMELIOSvsManager.GetMetadataObjDefn(_reportRef.ObjPath, new MetadataSvsOpts(), false);
                }
                else if (_reportRef.ObjXml != null)
                {
                    report = _PELMELIOSvsManager.GetMetadataObjDefn(MetadataObjDefn__Type.REPORT, _reportRef.ObjXml, new MetadataSvsOpts(), false);
                }
            }
            return report;
        }

        private bool IsViewHidden()
        {
            // True only for a table view whose section content visibility is HidePromt; other view
            // types and missing format data give false.
            IReportDescriptor reportDescriptor = (IReportDescriptor)MetadataDescriptor.create(GetMetadataObj());
            ViewDescriptor viewDescriptor = (ViewDescriptor)reportDescriptor.GetViewDescriptorByName(_name);
            ViewDefn viewDefn = viewDescriptor.GetViewDefn();
            if (viewDefn is TableViewDefn)
            {
                TableViewDefn tableViewDefn = (TableViewDefn)viewDefn;
                if (tableViewDefn != null)
                {
                    if (tableViewDefn.SectionContent != null && tableViewDefn.SectionContent.FormatSpec != null && tableViewDefn.SectionContent.FormatSpec.MiscFormatProp != null)
                    {
                        if (MiscFormatProp__Visibility.HidePromt == tableViewDefn.SectionContent.FormatSpec.MiscFormatProp.Visibility.GetValueOrDefault())
                        {
                            return true;
                        }

                    }
                }
            }
            return false;
        }

        /// Gets the Col/Row/Sections/Layer -> Member Name.
        public void GetEdgeLayerMetadataCellValues(Int32 iLayer, StringBuilder strCellValues, StringBuilder strCellTypes, StringBuilder strCellStatus, EdgeType edgeType)
        {
            // A "|" separator goes to all three builders first unless the value builder's length
            // is exactly 6. Only string display names are appended, so a non-string leaves just
            // the separators.
            int iNumCols = _descr.GetEdgeExtent((EdgeType)edgeType);
            if (strCellValues.Length != 6)
            {
                strCellValues.Append('|');
                strCellTypes.Append('|');
                strCellStatus.Append('|');
            }

            Object val = this._descr.GetValueLayer((EdgeType)edgeType, iLayer, Layer__LayerProperty.LAYER_DISPLAYNAME);
            if (val is String)
            {
                strCellValues.Append((String)val);
                strCellTypes.Append("0");
                strCellStatus.Append("");
            }
        }

        /// <summary>
        /// Reads from the descriptor this helper was built with.
        /// </summary>
        public void GetDataValues(DataRangeBuilder dataRangeBuilder, int row, int col)
        {
            GetDataValues(dataRangeBuilder, row, col, _descr); 
        }
        public void GetDataValues(DataRangeBuilder dataRangeBuilder, int row, int col, ora.ICubeDataModelDescriptor descr)
        {
            object val = null;
            string strVal = "";
            // ExcelChart uses raw or formatted values as the option says and turns null into 0.
            // PPT always uses formatted text, and every other format uses the raw value.
            if (cubewalkerOption.Format == RenderFormat.ExcelChart)
            {
                if (cubewalkerOption.UseUnFormattedValue)
                {
                    val = descr.GetValue(EdgeType.DATA_EDGE, row, col, ora.CellProperty.DEFAULT_VALUE);
                }
                else
                {
                    val = descr.GetValue(EdgeType.DATA_EDGE, row, col, ora.CellProperty.FORMATTED_VALUE);
                }
                if (val == null)
                {
                    val = 0;
                }
            }
            else if(cubewalkerOption.IsPPt)
            {
                val = descr.GetValue(EdgeType.DATA_EDGE, row, col, ora.CellProperty.FORMATTED_VALUE);
            }
            else
            {
                val = descr.GetValue(EdgeType.DATA_EDGE, row, col, ora.CellProperty.DEFAULT_VALUE);
                // Dates keep their raw value and also carry the formatted text as the display
                // string.
                if (val is DateTime)
                {
                    strVal = descr.GetValue(EdgeType.DATA_EDGE, row, col, ora.CellProperty.FORMATTED_VALUE).ToString();
                }
            }
            // The format reference is -1 when the cell has no registered formatSpecId.
            dataRangeBuilder.AddCellValue(val, strVal, GRID_DATA_TYPE.DATA, GetFormatRef(descr,EdgeType.DATA_EDGE, row, col));
        }

        public void GetSliceCellValues(DataRangeBuilder dataRangeBuilder, EdgeType edgeType, int slice, GRID_DATA_TYPE dataType)
        {
            GetSliceCellValues(dataRangeBuilder, edgeType, slice, dataType, _descr);
        }
        public void GetSliceCellValues(DataRangeBuilder dataRangeBuilder, EdgeType edgeType, int slice, GRID_DATA_TYPE dataType, ora.ICubeDataModelDescriptor descr)
        {
            // Writes one cell per layer of the edge for the given slice, taking the layer count
            // from this helper's descriptor and the values from the one passed in. A slice of -1
            // writes nothing.
            if (slice != -1)
            {
                int nLayers = _descr.GetLayerCount(edgeType);
                for (int i = 0; i < nLayers; i++)
                {
                    dataRangeBuilder.AddCellValue(descr.GetValue(edgeType, i, slice, ora.CellProperty.FORMATTED_VALUE),"",dataType,CubeWalkerHelper.DEFAULTFORMATCELL);
                    descr.GetValuesPropStr(edgeType, i, slice);
                }
            }
        }

        private GridRangeArea GetMergeExtendRange(EdgeType edgeType, int slice, int Layer, ora.ICubeDataModelDescriptor descr, int StartRow)
        {
            // The range spans the whole item containing the slice in one layer column. Example:
            // StartRow 3 and an item starting at slice 4 with extent 3 give rows 7–9.
            GridRangeArea range = new GridRangeArea();
            range.rowStart = StartRow + descr.GetItemStartSlice(edgeType, Layer, slice);
            int extnt = descr.GetItemExtent(edgeType, Layer, slice);
            range.rowEnd = range.rowStart + extnt - 1;
            range.colStart = Layer;
            range.colEnd = range.colStart;
            return range;
        }

        /// <summary>
        /// Get the parent slice
        /// </summary>
        /// <param name="descr"></param>
        /// <param name="edge"></param>
        /// <param name="iLayer"></param>
        /// <param name="slice"></param>
        /// <returns></returns>
        private int GetParentSlice(ora.ICubeDataModelDescriptor descr, EdgeType edge, int iLayer, int slice)
        {
            // Returns -1 when the property is missing, null or not an int, so callers test for a
            // value of 0 or more.
            Dictionary<CellProperty, object> props = descr.GetValuesPropEnum(edge, iLayer, slice);
            try
            {
                if (props.Keys.Contains(CellProperty.ITEM_PARENT_START_SLICE))
                {
                    if (props[CellProperty.ITEM_PARENT_START_SLICE] != null)
                        return (int)props[CellProperty.ITEM_PARENT_START_SLICE];
                    else return -1;
                }
            }
            catch { }
            return -1;
        }


        private int GetSliceLevel(ora.ICubeDataModelDescriptor descr, EdgeType edge, int iLayer, int slice)
        {
            // Same fallback as GetParentSlice: -1 whenever the level is missing, null or not an
            // int.
            Dictionary<CellProperty, object> props = descr.GetValuesPropEnum(edge, iLayer, slice);
            try
            {
                if (props.Keys.Contains(CellProperty.ITEM_LEVEL))
                {
                    if(props[CellProperty.ITEM_LEVEL]!=null)
                        return (int)props[CellProperty.ITEM_LEVEL];
                    else return -1;
                }
            }
            catch { }
            return -1;
        }

        private int GetFormatRef(ora.ICubeDataModelDescriptor descr, EdgeType edge, int iLayer, int slice)
        {
            // Maps the cell's formatSpecId to its cell style id and gives -1 when either lookup
            // fails.
            Dictionary<string, object> styleDefnProps = descr.GetValuesPropStr(edge, iLayer, slice);
            int result = -1;
            try
            {
                if (styleDefnProps.Keys.Contains("formatSpecId"))
                {
                    string formatSpecId = (string)styleDefnProps["formatSpecId"];
                    if (_mapCellRefID.Keys.Contains(formatSpecId))
                    {
                        result = _mapCellRefID[formatSpecId];
                    }
                }
            }
            catch
            {
                
            }
            return result;
        }

        protected object GetLayerVal(EdgeType edge, int iSlice, int ilayer, ora.ICubeDataModelDescriptor descr, out GRID_DATA_TYPE dataType, out string displayVal)
        {
            // displayVal is always the formatted text. The returned object is the raw value, typed
            // DATA, unless the output is PPT or the raw value is a string; then it is the
            // formatted value typed MEMBER.
            object displayValue = descr.GetValue(edge, ilayer, iSlice, ora.CellProperty.FORMATTED_VALUE);
            object value = descr.GetValue(edge, ilayer, iSlice, ora.CellProperty.DEFAULT_VALUE);
            displayVal = displayValue != null ? displayValue.ToString() : "";
            dataType = GRID_DATA_TYPE.DATA;
            if (cubewalkerOption.IsPPt || value is string)
            {
                dataType = GRID_DATA_TYPE.MEMBER;
            }
            else
                displayValue = value;
            return displayValue;
        }

        public void GetRowSliceCellValues(DataRangeBuilder dataRangeBuilder, int slice, ora.ICubeDataModelDescriptor descr, ref int[] lastSliceExtend, int StartRow, int EndRow, ref CellMergeInfo[] SavecellMergeInfo, CellMergeInfoOp op, bool lastPage)
        // Note: startRow is a slice relative to EdgeType.ROW_EDGE.
        {
            
            if (slice != -1)
            {
                // Writes one row-edge cell per layer for one slice and records merges. In SAVE
                // mode it stores per-layer merge state; in COMPARE mode it extends or closes the
                // state saved by an earlier call. lastSliceExtend and SavecellMergeInfo need one
                // entry per row layer.
                bool addRowHeaderCells = !cubewalkerOption.RepeatCellVals;
                int nLayers = _descr.GetLayerCount(EdgeType.ROW_EDGE);
                bool center = true;
                // Once set, every later layer of this slice takes the normal write path.
                bool bIgnoreCells = false;
                // Only one horizontal merge per slice is added, for the first layer whose item is
                // deeper than one; the center flag stops further ones.
                GridRangeArea centRange = new GridRangeArea();
                for (int i = 0; i < nLayers; i++)
                {
                    /* this cell could have modifier that's hyperlink    */
                    GRID_DATA_TYPE val_DataType;
                    string displayVal;
                    object displayValue = GetLayerVal(EdgeType.ROW_EDGE, slice, i, descr, out val_DataType, out displayVal);
                    bool isURL = false;
                    String strHtmlValue = "";
                    
                    Dictionary<CellProperty, object> locStyleProp = descr.GetValuesPropEnum(EdgeType.ROW_EDGE, i, slice);
                    Dictionary<string, object> styleDefnProps = descr.GetValuesPropStr(EdgeType.ROW_EDGE, i, slice);
                    object rightAligned = null;
                    object FormatURL = null;
                    int formatRef = -1;
                    if(locStyleProp.ContainsKey(CellProperty.RightAligned))
                    {
                        rightAligned = locStyleProp[CellProperty.RightAligned];                        
                    }
                    if (locStyleProp.ContainsKey(CellProperty.UseURLFormatting))
                    {
                        FormatURL = locStyleProp[CellProperty.UseURLFormatting];
                    }
                    if (styleDefnProps.Keys.Contains("formatSpecId"))
                    {
                        string formatSpecId = (string)styleDefnProps["formatSpecId"];
                        try
                        {
                            if (mapPropSpec[formatSpecId] != null)
                            {
                                FormatSpec formatSpecs = mapPropSpec[formatSpecId] as FormatSpec;
                                if (formatSpecs != null)
                                {
                                    if (formatSpecs.DataFormat != null && formatSpecs.DataFormat is TextFormat)
                                    {
                                        TextFormat text = formatSpecs.DataFormat as TextFormat;
                                        if (text.TextFormatMember == TextFormat__TextFormatEnum.EmbeddedHtml || text.TextFormatMember == TextFormat__TextFormatEnum.Html)
                                        {
                                            // For HTML text formats the value is scanned for
                                            // links. findUris returns a flag, the display value
                                            // and the HTML text, and a flagged cell is written as
                                            // a URL.
                                            object[] checkHyperLinkValue = Utils.Utility.findUris(displayValue.ToString());
                                            isURL = (int)checkHyperLinkValue[0] == 1 ? true : false;
                                            displayValue = checkHyperLinkValue[1];
                                            strHtmlValue = checkHyperLinkValue[2].ToString();
                                        }
                                    }
                                    else if(formatSpecs.MiscFormatProp != null)
                                    {
                                        // A Suppress value of 2 turns off merge extension for this
                                        // layer and all later layers of the slice.
                                        if(((int) formatSpecs.MiscFormatProp.Suppress.GetValueOrDefault()) == 2)
                                        {
                                            addRowHeaderCells = false;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception) { }
                        if (_mapCellRefID.Keys.Contains(formatSpecId))
                        {
                            formatRef = _mapCellRefID[formatSpecId];
                        }

                    }
                    bool suppressValue = false;
                    bool suppress = false;
                    if ( rightAligned != null)
                        suppressValue = (bool) rightAligned;
                    if (FormatURL != null)
                    {
                        suppress = (bool)FormatURL;
                    }
                    
                    // The plain string path runs only when RightAligned is true, no earlier layer
                    // took that path and URL formatting is not true.
                    if (suppressValue == false || bIgnoreCells || suppress == true)
                    {
                        if (isURL == true)
                        {
                            dataRangeBuilder.AddCellValue(displayValue, strHtmlValue, GRID_DATA_TYPE.URL, formatRef);
                        }
                        else
                        {
                            dataRangeBuilder.AddCellValue(displayValue, displayVal, val_DataType, formatRef);
                        }

                    }
                    else
                    {
                        // Writes the value as text with an empty display string, then sets
                        // bIgnoreCells so later layers use the normal path.
                        string stringval = displayValue.ToString();
                        dataRangeBuilder.AddCellValue(stringval, "", val_DataType, formatRef);
                        bIgnoreCells = true;
                    }
                    //If the current cell is the same as the previous cell then we extend the merge range, if not we need to end the merge and reset it
                    if (CellMergeInfoOp.COMPARE == op && SavecellMergeInfo[i].data == descr.GetValue(EdgeType.ROW_EDGE, i, slice, ora.CellProperty.FORMATTED_VALUE).ToString())
                    {
                        // A match with the saved text extends the merge from the saved start row
                        // to the end of the current item. lastSliceExtend then makes the following
                        // slices of that item skip merge handling.
                        if (addRowHeaderCells == true) {
                            // populate the range here
                            GridRangeArea tmpMergeRange = GetMergeExtendRange(EdgeType.ROW_EDGE, slice, i, descr, StartRow);
                            // Example: saved range starting at row 2, current item ending at row 9
                            // give a merge over rows 2–9.
                            tmpMergeRange.rowStart = SavecellMergeInfo[i].range.rowStart;
                            // now add this range to merge
                            mergeList.Add(tmpMergeRange);
                            lastSliceExtend[i] = tmpMergeRange.rowEnd;
                        }

                    }
                    else
                    {
                        //if this is part of the current merge just break
                        if (lastSliceExtend[i] < slice + StartRow)
                        {
                            //if we get here we found a new piece of data that doesnt match the old. End the old range and start a new one

                            if (CellMergeInfoOp.COMPARE == op)
                            {
                                // The saved range is closed here and written only when it spans
                                // more than one row.
                                addRowHeaderCells = false;
                                if (SavecellMergeInfo[i].range.rowEnd > SavecellMergeInfo[i].range.rowStart)
                                {
                                    mergeList.Add(SavecellMergeInfo[i].range);
                                }

                            }
                            // Items spanning several slices get one vertical merge from their
                            // start. Slices up to the recorded end are skipped later because their
                            // position is not past lastSliceExtend.
                            if (descr.GetItemExtent(EdgeType.ROW_EDGE, i, slice) > 1)
                            {
                                //populate the range here
                                GridRangeArea tmpMergeRange = GetMergeExtendRange(EdgeType.ROW_EDGE, slice, i, descr, StartRow);

                                //now add this range to merge
                                //but only add if its not full page, if so disregard
                                if ((tmpMergeRange.rowEnd != EndRow) || lastPage)
                                {
                                    mergeList.Add(tmpMergeRange);
                                }
                                // Recorded even when the range was not added for ending on EndRow,
                                // so the rest of the item is still skipped on this page.
                                lastSliceExtend[i] = tmpMergeRange.rowEnd;
                            }
                            else
                            {
                                // Resets the extent so the next slice of this layer is treated as
                                // a new item.
                                lastSliceExtend[i] = -1;
                                if (center == true)
                                {
                                    // A depth above one means the item covers several layer
                                    // columns, so a one-row merge across those columns is added.
                                    int itemDepth = descr.GetItemDepth(EdgeType.ROW_EDGE, i, slice);
                                    if (itemDepth > 1)
                                    {
                                        centRange.rowEnd = centRange.rowStart = StartRow + slice;
                                        centRange.colStart = i;
                                        centRange.colEnd = centRange.colStart + itemDepth - 1;
                                        mergeList.Add(centRange);
                                        center = false;
                                    }
                                }
                            }
                        }
                    }

                    if (CellMergeInfoOp.SAVE == op)
                    {
                        // Note: startRow passed to merge is slice relative to edgeType.
                        CellMergeInfo newInfo;
                        // Saves the range and text again for the next call to compare against,
                        // even when a merge was added above.
                        newInfo.range = GetMergeExtendRange(EdgeType.ROW_EDGE, slice, i, descr, StartRow);
                        displayValue = GetLayerVal(EdgeType.ROW_EDGE, slice, i, descr, out val_DataType, out displayVal);
                        newInfo.data = displayValue != null ? displayValue.ToString() : "";
                        SavecellMergeInfo[i] = newInfo;
                    }

                }
            }
        }

        /// <summary>
        /// Add coulmn edge merge area
        /// </summary>
        /// <param name="nTotalRows"></param>
        public void AddColumnEdgeMergeArea(int nTotalRows)
        {

            // For each column slice whose last-layer item is deeper than one, a vertical merge is
            // added ending at row lastLayer + nTotalRows. Example: three column layers, nTotalRows
            // 0, depth 2 give rows 1–2 of that column. At least one column layer is needed.
            int nEdgeSlices = _descr.GetEdgeExtent(EdgeType.COLUMN_EDGE);
            for (int i = 0; i < nEdgeSlices; i++)
            {
                GridRangeArea range = new GridRangeArea();
                int lastLayer = iNumColLayers - 1;
                int itemDepth = _descr.GetItemDepth(EdgeType.COLUMN_EDGE, lastLayer, i);
                if (itemDepth > 1)
                {
                    range.colStart = i + iNumRowLayers;
                    range.colEnd = range.colStart;
                    range.rowEnd = lastLayer + nTotalRows;
                    range.rowStart = range.rowEnd - itemDepth + 1;
                    mergeList.Add(range);
                }
            }

        }

        /// <summary>
        /// Add layer cell values
        /// </summary>
        /// <param name="dataRangeBuilder"></param>
        /// <param name="edgeType"></param>
        /// <param name="Layer"></param>
        public void GetLayerCellValues(DataRangeBuilder dataRangeBuilder, EdgeType edgeType, int Layer, int nTotalRows, bool AddExtensCells)
        {
            // Writes each slice of one layer with its own format reference. With AddExtensCells it
            // also adds one horizontal merge per multi-slice column item, at row Layer +
            // nTotalRows.
            if (Layer != -1)
            {
                GridRangeArea range = new GridRangeArea();
                int nNumSlices = _descr.GetEdgeExtent(edgeType);
                int nSlice = 1;
                for (int i = 0; i < nNumSlices; i++)
                {
                    GRID_DATA_TYPE val_DataType;
                    string displayVal;
                    object val = GetLayerVal(edgeType, i, Layer, _descr, out val_DataType, out displayVal);
                    dataRangeBuilder.AddCellValue(val, displayVal, val_DataType, GetFormatRef(_descr, edgeType, Layer, i));
                    if (AddExtensCells)
                    {
                        // nSlice counts down through the rest of the current item, so the extent
                        // is read only at each item's first slice. Example: an item of extent 3 at
                        // slice 0 merges its three columns, and slices 1 and 2 just count down.
                        if (nSlice > 1)
                        {
                            nSlice--;
                        }
                        else
                        {
                            nSlice = _descr.GetItemExtent(edgeType, Layer, i);
                            if (nSlice > 1 && EdgeType.COLUMN_EDGE == edgeType)
                            {
                                range.colStart = i + iNumRowLayers;
                                range.colEnd = range.colStart + nSlice - 1;
                                range.rowStart = Layer + nTotalRows;
                                range.rowEnd = range.rowStart;
                                mergeList.Add(range);
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Add section/page cell values
        /// </summary>
        /// <param name="edgeType"></param>
        /// <param name="slice"></param>
        /// <param name="Layer"></param>
        /// <param name="dataType"></param>
        public void GetSliceLayerCellValues(DataRangeBuilder dataRangeBuilder, EdgeType edgeType, int slice, int layer, GRID_DATA_TYPE dataType)
        {
            // One cell holding the formatted value of the given layer and slice. The cast throws
            // when the value is not a string, and a layer of -1 writes nothing.
            if (layer != -1)
            {
                string val = (string)_descr.GetValue(edgeType, layer, slice, ora.CellProperty.FORMATTED_VALUE);
                dataRangeBuilder.AddCellValue(val, "", dataType,DEFAULTFORMATCELL);

            }
        }

        public string GetSectionHeaderInPPT(DataRangeBuilder dataRangeBuilder, int slice, int layerCount, bool HiddenView) {
            // Visible views join values with " - ". Hidden views write "name   value" per layer,
            // joined by two spaces. Example: two layers give "Region   East  Type   A".
            string sectionHeader = "";
            for (int j = 0; j < layerCount; j++)
            {
                if (!HiddenView)
                {
                    sectionHeader = sectionHeader + (string)_descr.GetValue(EdgeType.SECTION_EDGE, j, slice, ora.CellProperty.FORMATTED_VALUE);
                    if ((j + 1) < layerCount)
                    {
                        sectionHeader = sectionHeader + " - ";
                    }
                }
                else
                {
                    sectionHeader = sectionHeader + (string)_descr.GetValueLayer(EdgeType.SECTION_EDGE, j, ora.Layer__LayerProperty.LAYER_DISPLAYNAME);
                    sectionHeader = sectionHeader + "   ";
                    sectionHeader = sectionHeader + (string)_descr.GetValue(EdgeType.SECTION_EDGE, j, slice, ora.CellProperty.FORMATTED_VALUE);
                    if ((j + 1) < layerCount)
                    {
                        sectionHeader = sectionHeader + "  ";
                    }
                }
            }

            return sectionHeader;
        }

        /// <summary>
        /// Get the Section Header for a given section index
        /// </summary>
        /// <param name="cube"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        public string GetSectionHeader(int section)
        {
            // A negative section gives an empty string instead of an exception.
            string sectionHeader = string.Empty;
            try
            {
                CheckIfSectionIsValid(section);
            }
            catch (Exception)
            {
                return sectionHeader;
            }
            // Moves the descriptor's section before reading, so later calls also see this section.
            // Layer values are joined with " - ". Example: "East - A".
            _descr.SetEdgeCurrentSlice(EdgeType.SECTION_EDGE, section);
            int numSectionLayers = GetNumSectionLayers();
            for (int i = 0; i < numSectionLayers; i++)
            {
                sectionHeader = sectionHeader + (string)_descr.GetValue(EdgeType.SECTION_EDGE, i, section, ora.CellProperty.FORMATTED_VALUE);
                if ((i + 1) < numSectionLayers)
                {
                    sectionHeader = sectionHeader + " - ";
                }
            }
            return sectionHeader;
        }

        

        /// <summary>
        /// Walk flat cube model
        /// </summary>
        /// cubeWalker is _descr;
        /// <returns></returns>
        public string WalkFlatCubeModel(String PageSelection)
        {
            // Builds the flat grid: page, section, column and row dims, then a page list, then one
            // slice whose data range lists every row. Empty string is returned when the descriptor
            // has no data model.
            if (_descr.GetDataModel() != null)
            {
                int numRows = _descr.GetEdgeExtent(EdgeType.ROW_EDGE) * iNumColSlices; // Multiple Section are len_written side by side in Flat Mode 
                // Only this method sets the data column count; every flat row gets two data cells.
                if (iNumDataLayers == 0)
                    iNumDataLayers = 2;

                // The header line adds one row to the row count.
                if (cubewalkerOption.AddRowHeader)
                {
                    numRows++;
                }

                XmlDocument xmlDoc = new XmlDocument();
                XmlElement rootElement = xmlDoc.CreateElement("res_GetFormSlice");
                xmlDoc.AppendChild(rootElement);
                XmlElement xmlProperties = xmlDoc.CreateElement("properties");
                rootElement.AppendChild(xmlProperties);
                XmlElement xmlName = xmlDoc.CreateElement("name");
                xmlName.SetAttribute("id", _descr.GetModelId());
                xmlName.SetAttribute("displayName", _name);
                rootElement.AppendChild(xmlName);
                XmlElement xmlGrid = xmlDoc.CreateElement("grid");
                rootElement.AppendChild(xmlGrid);
                XmlElement xmlCube = xmlDoc.CreateElement("cube");
                xmlCube.InnerText = "PELMELIO";
                xmlGrid.AppendChild(xmlCube);
                XmlElement xmlDims = xmlDoc.CreateElement("dims");
                xmlGrid.AppendChild(xmlDims);
                int _dimIdCounter = 0;
                // Only page layer 0 becomes a dim. Its display value is PageSelection, or the
                // first page slice's formatted value when no selection is given.
                if (0 < iNumPageLayers)
                {
                    string dim_val = PageSelection;
                    if (dim_val == null)
                    {
                        dim_val = _descr.GetValue(EdgeType.PAGE_EDGE, 0, 0, ora.CellProperty.FORMATTED_VALUE).ToString();
                    }
                    xmlDims.AppendChild(CreateDimElement(xmlDoc, _dimIdCounter++, (string)_descr.GetValueLayer(EdgeType.PAGE_EDGE, 0, Layer__LayerProperty.LAYER_ID), DIM_TYPE.PAGE, System.Convert.ToString(0), dim_val));
                }
                for (int i = 0; i < iNumSectionLayers; ++i)
                {
                    xmlDims.AppendChild(CreateDimElement(xmlDoc, _dimIdCounter++, (string)_descr.GetValueLayer(EdgeType.SECTION_EDGE, i, Layer__LayerProperty.LAYER_ID), DIM_TYPE.SECTION,
                            System.Convert.ToString(i), (string)_descr.GetValueLayer(EdgeType.SECTION_EDGE, i, Layer__LayerProperty.LAYER_DISPLAYNAME)));
                }
                for (int i = 0; i < iNumColLayers; ++i)
                {
                    xmlDims.AppendChild(CreateDimElement(xmlDoc, _dimIdCounter++, (string)_descr.GetValueLayer(EdgeType.COLUMN_EDGE, i, Layer__LayerProperty.LAYER_ID), DIM_TYPE.COL,
                            System.Convert.ToString(i), (string)_descr.GetValueLayer(EdgeType.COLUMN_EDGE, i, Layer__LayerProperty.LAYER_DISPLAYNAME)));
                }
                for (int i = 0; i < iNumRowLayers; ++i)
                {
                    xmlDims.AppendChild(CreateDimElement(xmlDoc, _dimIdCounter++, (string)_descr.GetValueLayer(EdgeType.ROW_EDGE, i, Layer__LayerProperty.LAYER_ID), DIM_TYPE.ROW,
                            System.Convert.ToString(i), (string)_descr.GetValueLayer(EdgeType.ROW_EDGE, i, Layer__LayerProperty.LAYER_DISPLAYNAME)));
                }
                XmlElement xmlSlices = xmlDoc.CreateElement("slices");
                xmlGrid.AppendChild(xmlSlices);
                string[] pages = null;
                int pageSlice = 0;
                // Each page member's name joins all page layers' values with "-". A member equal
                // to PageSelection becomes the current page, and with no match page slice 0 is
                // used.
                if (0 < iNumPageLayers)
                {
                    XmlElement xmlPageList = xmlDoc.CreateElement("pageList");
                    xmlPageList.SetAttribute("pageId", "0");
                    xmlPageList.SetAttribute("dimId", "0");
                    xmlSlices.AppendChild(xmlPageList);
                    pages = new string[iNumPageSlices];
                    for (int i = 0; i < iNumPageSlices; ++i)
                    {
                        XmlElement xmlMbr = xmlDoc.CreateElement("mbr");
                        xmlPageList.AppendChild(xmlMbr);
                        string page = string.Empty;
                        for (int j = 0; j < iNumPageLayers; ++j)
                        {
                            if (j > 0) { page += "-"; }
                            page += _descr.GetValue(EdgeType.PAGE_EDGE, j, i, ora.CellProperty.FORMATTED_VALUE).ToString();
                        }
                        if (PageSelection != null)
                        {
                            if (PageSelection == page)
                            {
                                pageSlice = i;
                            }
                        }
                        pages[i] = page;
                        xmlMbr.SetAttribute("id", System.Convert.ToString(i));
                        xmlMbr.SetAttribute("name", page);
                        xmlMbr.SetAttribute("display", page);
                        xmlMbr.SetAttribute("lvl", "1");
                        xmlMbr.SetAttribute("formula", "0");
                    }
                }
                // Moves the descriptor to the chosen page before any data is read, so every value
                // below comes from that page.
                if (bHasPages)
                {
                    _descr.SetEdgeCurrentSlice(EdgeType.PAGE_EDGE, pageSlice);
                }

                XmlElement xmlProperpref = xmlDoc.CreateElement("providerPreferences");

                xmlGrid.AppendChild(xmlProperpref);
                XmlElement xmlDisplay = xmlDoc.CreateElement("display");
                xmlProperpref.AppendChild(xmlDisplay);
                xmlDisplay.SetAttribute("protect", "0");
                xmlDisplay.SetAttribute("merge", "0");
                xmlDisplay.SetAttribute("applyStyles", "1");

                XmlElement xmlSlice = xmlDoc.CreateElement("slice");
                xmlSlices.AppendChild(xmlSlice);

                if (0 < iNumPageLayers)
                {
                    XmlElement xmlPages = xmlDoc.CreateElement("pages");
                    xmlSlice.AppendChild(xmlPages);
                    XmlElement xmlPage = xmlDoc.CreateElement("page");
                    xmlPages.AppendChild(xmlPage);
                    xmlPage.SetAttribute("dimId", "0");
                    xmlPage.SetAttribute("mbr", pages[pageSlice]);
                }

                // Written before the recount further down, so the slice's cols attribute includes
                // section layers while the range end below does not.
                int numCols = iNumSectionLayers + iNumRowLayers + iNumDataLayers;
                xmlSlice.SetAttribute("cols", System.Convert.ToString(numCols));
                XmlElement xmlData = xmlDoc.CreateElement("data");

                xmlSlice.AppendChild(xmlData);
                XmlElement xmlRange = xmlDoc.CreateElement("range");
                xmlData.AppendChild(xmlRange);
                xmlRange.SetAttribute("start", "0");

                // Passing true selects flat mode in the builder, and the percentage set lets it
                // treat percent cells apart.
                DataRangeBuilder dataRangeBuilder = new DataRangeBuilder(_mapCellRefIDFormatCollection, true, cubewalkerOption.IsPPt); // Sets preferences as Flat
                int data_start = 0;
                int data_end = 0;

                // Adding Column header if needed to add header for Row Level
                if (cubewalkerOption.AddRowHeader)
                {

                    // The header line writes section layer names, row layer names and then column
                    // entries, in the same order as the data rows' cells.
                    for (int i = 0; i < iNumSectionLayers; i++)
                    {
                        dataRangeBuilder.AddCellValue((object)_descr.GetValueLayer(EdgeType.SECTION_EDGE, i, Layer__LayerProperty.LAYER_DISPLAYNAME), "", GRID_DATA_TYPE.DATA,DEFAULTFORMATCELL);
                    }

                    for (int i = 0; i < iNumRowLayers; i++)
                    {
                        dataRangeBuilder.AddCellValue((object)_descr.GetValueLayer(EdgeType.ROW_EDGE, i, Layer__LayerProperty.LAYER_DISPLAYNAME), "", GRID_DATA_TYPE.MEMBER, DEFAULTFORMATCELL);
                    }

                    for (int i = 0; i < iNumColLayers; i++)
                    {
                        /* For a web cube retrived by manage server, We get 2 measures as data layer for a single data. */
                        if (iMsrLabelIndex == i)
                        {
                            // For the label layer the header writes column slices 0 and 1, each
                            // listing every column layer's formatted value, instead of one layer
                            // name.
                            for (int j = 0; j < 2; j++)
                            {
                                GetSliceCellValues(dataRangeBuilder, EdgeType.COLUMN_EDGE, j, GRID_DATA_TYPE.MEMBER);
                            }
                        }
                        else
                        {
                            dataRangeBuilder.AddCellValue((object)_descr.GetValueLayer(EdgeType.COLUMN_EDGE, i, Layer__LayerProperty.LAYER_DISPLAYNAME), "", GRID_DATA_TYPE.MEMBER, DEFAULTFORMATCELL);
                        }
                    }
                    // Counted here for the header row; data_start is overwritten with the final
                    // row count below.
                    data_start++;
                }

                // A cube without sections is walked as one section so the loop runs once. The
                // field keeps the raised value for GetFlatRangeArea.
                if (iNumSectionSlices == 0)
                {
                    ++iNumSectionSlices;
                }
                    
                for (int section = 0; section < iNumSectionSlices; ++section)
                {
                    SetSection(section);

                    // Runs once per section layer, or once when there are none. Each pass writes
                    // that layer's section value and then all row slices of the section.
                    for (int l = 0; l < iNumSectionLayers || l < 1; ++l) // Note: l is always flattened.
                    {
                        if (bHasSections)
                        {
                            GetSliceLayerCellValues(dataRangeBuilder, EdgeType.SECTION_EDGE, section, l, GRID_DATA_TYPE.MEMBER);
                        }

                        int iNumRowSlices = _descr.GetEdgeExtent(EdgeType.ROW_EDGE);
                        // The extent is stored only for a moment; the line after the row's header
                        // cells sets the field to 1.
                        iNumColSlices = _descr.GetEdgeExtent(EdgeType.COLUMN_EDGE);
                        for (int i = 0; i < iNumRowSlices; ++i)
                        {
                            GRID_DATA_TYPE headerType = (iNumColLayers > 0) ? GRID_DATA_TYPE.MEMBER : GRID_DATA_TYPE.DATA;
                            GetSliceCellValues(dataRangeBuilder, EdgeType.ROW_EDGE, i, headerType);

                            // With the count at 1 the inner loop body runs once, so each row gets
                            // exactly iNumDataLayers data cells read from data columns 0 and 1.
                            iNumColSlices = 1;
                            for (int j = 0; j < iNumColSlices || j < 1; j++, j++)
                            {
                                headerType = (iNumColLayers > 0) ? GRID_DATA_TYPE.MEMBER : GRID_DATA_TYPE.DATA;
                                for (int k = 0; k < iNumDataLayers; ++k)
                                {
                                    GetDataValues(dataRangeBuilder, i, k);
                                }
                            }
                        }
                    }
                }

                // Recount numCols
                numCols = iNumRowLayers + iNumDataLayers;

                if (iNumSectionSlices == 0)
                {
                    ++iNumSectionSlices;
                }
                // Row count is sections × row slices × column slices, plus one when the row
                // header is added. Example with the header: 2 sections, 10 row slices,
                // iNumColSlices 1 gives 21 rows, and with 4 columns the range ends at 21 × 4 − 1 = 83.
                data_start = iNumSectionSlices * _descr.GetEdgeExtent(EdgeType.ROW_EDGE) * iNumColSlices + (cubewalkerOption.AddRowHeader ? 1 : 0);
                // The cell count is rows × columns. Because the count uses iNumColSlices after it
                // was set to 1, multiple sections add rows instead of columns.
                data_end = data_start * numCols - 1;

                xmlSlice.SetAttribute("rows", System.Convert.ToString(data_start));
                xmlRange.SetAttribute("end", System.Convert.ToString(data_end));
                // The range holds the builder's cells in write order and must match the start and
                // end attributes set above.
                xmlRange.InnerXml = dataRangeBuilder.GetXML();
                return xmlDoc.OuterXml;
            }
            return string.Empty;
        }

        /// <summary>
        /// Walks one section of the cube as a crosstab grid (the core's res_GetFormSlice XML): one
        /// header row per column layer, the last one carrying the row layer names when
        /// showRowHeader is set, then one row per row slice with its row edge values and a data
        /// cell per column slice. A view without column layers gets a single header row. Header
        /// cells without a value are left empty (no type), so a refresh in place keeps them.
        /// </summary>
        public string WalkCubeModel(String PageSelection, int section, bool showRowHeader)
        {
            // No data model gives an empty string. Sections are selected only when present, so -1
            // is passed for cubes without sections and no exception is raised.
            if (_descr.GetDataModel() == null)
                return string.Empty;
            SetSection(bHasSections ? section : -1);
            if (bHasPages)
            {
                // Pages are matched on layer 0 only, and the last matching slice wins. Without a
                // selection or a match the descriptor's current page stays in place.
                for (int i = 0; PageSelection != null && i < iNumPageSlices; ++i)
                {
                    if (PageSelection == _descr.GetValue(EdgeType.PAGE_EDGE, 0, i, ora.CellProperty.FORMATTED_VALUE).ToString())
                        _descr.SetEdgeCurrentSlice(EdgeType.PAGE_EDGE, i);
                }
            }
            int numRowSlices = _descr.GetEdgeExtent(EdgeType.ROW_EDGE);
            int numColSlices = GetNumColumnSlices(bHasSections ? section : -1);
            // A view without column layers still gets one header row. Example: two row layers,
            // three column slices, two column layers and four row slices give 6 rows and 5
            // columns, with range end 29.
            int headerRows = Math.Max(iNumColLayers, 1);
            int numCols = iNumRowLayers + numColSlices;
            int numRows = headerRows + numRowSlices;

            XmlDocument xmlDoc = new XmlDocument();
            XmlElement rootElement = xmlDoc.CreateElement("res_GetFormSlice");
            xmlDoc.AppendChild(rootElement);
            rootElement.AppendChild(xmlDoc.CreateElement("properties"));
            XmlElement xmlName = xmlDoc.CreateElement("name");
            xmlName.SetAttribute("id", _descr.GetModelId());
            xmlName.SetAttribute("displayName", _name);
            rootElement.AppendChild(xmlName);
            XmlElement xmlGrid = xmlDoc.CreateElement("grid");
            rootElement.AppendChild(xmlGrid);
            XmlElement xmlCube = xmlDoc.CreateElement("cube");
            xmlCube.InnerText = "PELMELIO";
            xmlGrid.AppendChild(xmlCube);
            XmlElement xmlDims = xmlDoc.CreateElement("dims");
            xmlGrid.AppendChild(xmlDims);
            int dimId = 0;
            for (int i = 0; i < iNumColLayers; ++i)
            {
                xmlDims.AppendChild(CreateDimElement(xmlDoc, dimId++, (string)_descr.GetValueLayer(EdgeType.COLUMN_EDGE, i, Layer__LayerProperty.LAYER_ID), DIM_TYPE.COL,
                        System.Convert.ToString(i), (string)_descr.GetValueLayer(EdgeType.COLUMN_EDGE, i, Layer__LayerProperty.LAYER_DISPLAYNAME)));
            }
            for (int i = 0; i < iNumRowLayers; ++i)
            {
                xmlDims.AppendChild(CreateDimElement(xmlDoc, dimId++, (string)_descr.GetValueLayer(EdgeType.ROW_EDGE, i, Layer__LayerProperty.LAYER_ID), DIM_TYPE.ROW,
                        System.Convert.ToString(i), (string)_descr.GetValueLayer(EdgeType.ROW_EDGE, i, Layer__LayerProperty.LAYER_DISPLAYNAME)));
            }
            XmlElement xmlSlices = xmlDoc.CreateElement("slices");
            xmlGrid.AppendChild(xmlSlices);
            XmlElement xmlDisplay = xmlDoc.CreateElement("display");
            xmlDisplay.SetAttribute("protect", "0");
            // Unlike the flat walk, merging is switched on here.
            xmlDisplay.SetAttribute("merge", "1");
            xmlDisplay.SetAttribute("applyStyles", "1");
            XmlElement xmlPref = xmlDoc.CreateElement("providerPreferences");
            xmlPref.AppendChild(xmlDisplay);
            xmlGrid.AppendChild(xmlPref);
            XmlElement xmlSlice = xmlDoc.CreateElement("slice");
            xmlSlice.SetAttribute("rows", System.Convert.ToString(numRows));
            xmlSlice.SetAttribute("cols", System.Convert.ToString(numCols));
            xmlSlices.AppendChild(xmlSlice);
            XmlElement xmlData = xmlDoc.CreateElement("data");
            xmlSlice.AppendChild(xmlData);
            XmlElement xmlRange = xmlDoc.CreateElement("range");
            xmlRange.SetAttribute("start", "0");
            // The builder must emit exactly numRows × numCols cells for this end index to match.
            xmlRange.SetAttribute("end", System.Convert.ToString(numRows * numCols - 1));
            xmlData.AppendChild(xmlRange);

            DataRangeBuilder dataRangeBuilder = new DataRangeBuilder(_mapCellRefIDFormatCollection, true, cubewalkerOption.IsPPt);
            // The row-layer header columns stay empty except on the last header row when
            // showRowHeader is set; those cells then get the row layer names.
            for (int layer = 0; layer < headerRows; layer++)
            {
                for (int i = 0; i < iNumRowLayers; i++)
                {
                    if (showRowHeader && layer == headerRows - 1)
                        dataRangeBuilder.AddCellValue(_descr.GetValueLayer(EdgeType.ROW_EDGE, i, Layer__LayerProperty.LAYER_DISPLAYNAME), "", GRID_DATA_TYPE.MEMBER, DEFAULTFORMATCELL);
                    else
                        dataRangeBuilder.AddEmptyCellValues(1);
                }
                // Column headers come from GetLayerCellValues with nTotalRows 0, so each header
                // merge lands on row index equal to its layer.
                if (iNumColLayers > 0)
                    GetLayerCellValues(dataRangeBuilder, EdgeType.COLUMN_EDGE, layer, 0, true);
                else
                    dataRangeBuilder.AddEmptyCellValues(numColSlices);
            }
            // Each data row starts with all row layer values for the slice, followed by one data
            // cell per column slice.
            for (int r = 0; r < numRowSlices; r++)
            {
                GetSliceCellValues(dataRangeBuilder, EdgeType.ROW_EDGE, r, GRID_DATA_TYPE.MEMBER);
                for (int c = 0; c < numColSlices; c++)
                {
                    GetDataValues(dataRangeBuilder, r, c);
                }
            }
            xmlRange.InnerXml = dataRangeBuilder.GetXML();
            return xmlDoc.OuterXml;
        }

        internal GridRangeArea GetFlatRangeArea()
        {
            // Reads iNumColSlices, iNumSectionSlices and iNumDataLayers as they stand, so the
            // result matches flat output only after WalkFlatCubeModel has set them. Example: 10
            // row slices, 1 column slice, 2 sections, 2 row layers give rows 1–20 and columns 1–4.
            GridRangeArea rArea = new GridRangeArea();
            rArea.rowStart = 1;
            rArea.colStart = 1;
            int numRows = _descr.GetEdgeExtent(EdgeType.ROW_EDGE) * iNumColSlices;
            rArea.rowEnd = (iNumSectionSlices == 0) ? numRows : iNumSectionSlices * numRows;
            rArea.colEnd = iNumRowLayers + iNumDataLayers; 
            return rArea;
        }
        #endregion Private Methods
        #region Enums

        /// <summary>
        /// This enum specifies the different dimensions that cubeDescriptor 
        /// uses internally.
        /// </summary>
        private enum DIM_TYPE {
            /// <summary>
            /// CreateDimElement maps each member to the attribute name that carries the layer
            /// index.
            /// </summary>
            ROW,
            COL,
            SECTION,
            PAGE
        }
        
        /// <summary>
        /// Chooses what AddRowFolderColumnHeader writes per row layer: the folder name with merged
        /// runs, the column name, or "folder.column".
        /// </summary>
        private enum HeaderOption {
            Folder = 0,
            Column = 1,
            Concat = 2
        }
        #endregion
    }
}
