/*
 * Holds one parsed table ready for rendering: a cell grid indexed [row, column], row heights and
 * column widths keyed by index, merged ranges, per-cell secure flags, table style options,
 * preferences and colour overrides.
 */
using System.Collections.Generic;

namespace OfficeTableComponent
{
    public class Slice
    {
        /// <summary>
        /// Dimensions of Cells, for GetLength.
        /// </summary>
        public enum Dim { Rows, Cols }

        /// <summary>
        /// Cell content types read back from a table (the grid's type codes).
        /// </summary>
        public enum cellTypes { String = DataTypes.CA_CELL_CONTENT_TYPE_TEXT, hyperlink = DataTypes.CA_CELL_CONTENT_TYPE_HYPERLINK }

        /// <summary>
        /// Keyed by row index and kept sorted, so enumeration runs in row order; ColWidth works the
        /// same way for columns.
        /// </summary>
        public SortedDictionary<int, int> RowHeight
        {
            get { return mRowHeight; }
            set { mRowHeight = value; }
        }

        public SortedDictionary<int, int> ColWidth
        {
            get { return mColWidth; }
            set { mColWidth = value; }
        }

        public List<CellRange> MergeDataList
        {
            get { return mMergeDataList; }
            set { mMergeDataList = value; }
        }

        /// <summary>
        /// Null until it is assigned, as is MergeDataList.
        /// </summary>
        public List<bool> SecureDataList
        {
            get { return mSecureDataList; }
            set { mSecureDataList = value; }
        }

        /// <summary>
        /// The first dimension is rows and the second is columns; AddColorOverride reads the column
        /// count from it.
        /// </summary>
        public SliceCellData[,] Cells
        {
            get { return mCells; }
            set { mCells = value; }
        }

        public TableStyleOptions TableStyle
        {
            get { return mTableStyle; }
            set { mTableStyle = value; }
        }

        public SlicePreferences Preferences
        {
            get { return mPreferences;  }
            set { mPreferences = value; }
        }

        /// <summary>
        /// Records a cell under a colour as the flat index row * columnCount + col; with 5 columns,
        /// row 2 and column 3 give 13. Cells must be set first, and the same cell can be recorded
        /// twice.
        /// </summary>
        public void AddColorOverride ( int color, int row, int col )
        {
            if ( !colorOverrides.ContainsKey ( color ) ) {
                colorOverrides.Add ( color, new List<int > ( ) );
            }

            colorOverrides [ color ].Add ( row * mCells.GetLength ( 1 ) + col );
        }

        /// <summary>
        /// Returns the live dictionary, so changes made by the caller affect this slice.
        /// </summary>
        public Dictionary<int, List<int>> GetColorOverrides ( )
        {
            return colorOverrides;
        }

        private TableStyleOptions mTableStyle = new TableStyleOptions();
        private SlicePreferences mPreferences = new SlicePreferences ();
        private SortedDictionary<int, int> mRowHeight = new SortedDictionary<int, int>();
        private SortedDictionary<int, int> mColWidth = new SortedDictionary<int, int>();
        private SliceCellData[ , ] mCells;
        private Dictionary<int, List<int>> colorOverrides = new Dictionary<int,List<int>>();
        private List<CellRange> mMergeDataList;
        private List<bool> mSecureDataList;
    }

    public class SliceCellData
    {
        public const int INVALID_CELL_STYLES = -1;

        public string mText;
        public string mValue;
        public int mType;
        /// <summary>
        /// -1 marks a cell with no style entry.
        /// </summary>
        public int mCellStyles = INVALID_CELL_STYLES;
    }

    public class SlicePreferences
    {
        /// <summary>
        /// Text that WholeRangeData puts in place of values whose status flags them as missing.
        /// </summary>
        public string missingLabelText = "";
    }
}
