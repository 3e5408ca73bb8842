/*
 * Renders a grid of cell data (a slice) into a PowerPoint table through Office interop. The
 * renderer either wraps a table shape it is given, or finds or creates one in a slide's Shapes
 * collection by the ID kept in the shape's alternative text. The protected overrides size the
 * table to the slice, cutting it at 75 rows or columns after asking the user. They then write text
 * and hyperlinks, apply per-cell styles, borders and colour overrides, merge or split ranges, mask
 * secured cells and copy the table-style toggles. All of them share mTable, mTableShape and the
 * base class's mSlice and mCellStylesMap, so a table must be found or created before any method
 * that reads mTable runs.
 */
using CommonUtils;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ProfilerClientNS;
using System.Linq;
using System.Drawing;
using OfficeTableComponentCommon;
using Microsoft.Office.Core;
using Application = Microsoft.Office.Interop.PowerPoint.Application;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using Shapes = Microsoft.Office.Interop.PowerPoint.Shapes;
using LineFormat = Microsoft.Office.Interop.PowerPoint.LineFormat;

namespace OfficeTableComponent
{
    /// <summary>
    /// PowerPoint implementation of DataRenderer; every row and column index passed to the interop
    /// Table is 1-based, while mSlice.Cells is 0-based.
    /// </summary>
    class PPRenderer : DataRenderer
    {
        #region class members
        /// <summary>
        /// Position offsets for a new table shape; both are passed to Shapes.AddTable as its
        /// placement.
        /// </summary>
        private const float LEFT_INDENT = 25;
        private const float TOP_INDENT = 25;
        /// <summary>
        /// Largest row or column count this renderer puts in a table; a bigger slice is handed to
        /// CutSlice after checkTableSize has confirmed with the user.
        /// </summary>
        private const int MAX_ROWS_COLS_COUNT = 75;
        /// <summary>
        /// Initial row or column cap when the application's Version string is "11.0"; tables are
        /// created within it and then grown by appending rows and columns up to
        /// MAX_ROWS_COLS_COUNT.
        /// </summary>
        private const int MAX_ROWS_COLS_COUNT_2K3 = 25;
        /// <summary>
        /// Bit that, when set in DontAskRow, makes checkTableSize reuse the stored choice instead
        /// of showing the dialog; it is masked off before the choice is compared with
        /// DialogResult.Cancel.
        /// </summary>
        private const long MAKE_YES_FLAG = 4096;
        /// <summary>
        /// Cell mType value for which setCellText turns the cell's text into a click hyperlink
        /// whose address is the cell's mValue.
        /// </summary>
        private const int CELL_TYPE_HYPERLINK = 35;

        private static PpBorderType[] ppBorders = new PpBorderType[] 
      {   
         PpBorderType.ppBorderLeft,
         PpBorderType.ppBorderTop,
         PpBorderType.ppBorderRight,
         PpBorderType.ppBorderBottom
      };


        /// <summary>
        /// Total table size in points, computed once by calculateTableSize as the sum of mColsWidth
        /// and of mRowsHeight; a positive mWidth makes later calls return early.
        /// </summary>
        private float mWidth;
        private float mHeight;

        /// <summary>
        /// Per-row largest text height and per-column largest text width, with at most
        /// MAX_ROWS_COLS_COUNT entries each.
        /// </summary>
        private float[] mRowsHeight;
        private float[] mColsWidth;

        /// <summary>
        /// Collection searched by findExistingTable and used by createTable to add the shape; it
        /// stays null when the wrapped shape's parent is not a slide, and the version checks then
        /// treat the application as not "11.0".
        /// </summary>
        private Shapes mShapes;
        private Shape mTableShape; //null in case of new table
        /// <summary>
        /// Table of mTableShape, set together with it; most rendering methods use it without a null
        /// check.
        /// </summary>
        private Table mTable;
        #endregion

        #region public methods

        /// <summary>
        /// Used before a table exists; findExistingTable or createTable later fills mTableShape and
        /// mTable from shapes, matched or tagged with tableID.
        /// </summary>
        public PPRenderer(Shapes shapes, string tableID)
      {
         mShapes = shapes;
         mTableID = tableID;
      }

      /// <summary>
      /// Wraps an existing table shape; the ID is its alternative text with the user's description
      /// stripped off.
      /// </summary>
      public PPRenderer(Shape table)
      {

            mTableShape = table;
            mTable = table.Table;
            mTableID = AltTextHelper.StripFromUserDescr(table.AlternativeText);
            
            // A failed cast or parent lookup is swallowed and leaves mShapes null, so createTable
            // and findExistingTable cannot be used with this renderer.
            try{
                mShapes = ((_Slide)mTableShape.Parent).Shapes;
            }
            catch{}
      }

        #region implementation of DataRenderer
        /// <summary>
        /// Prepares the serializer for this table. The serializer must be a PPSerializer, since it
        /// is cast with as and then called. A missing slice is created empty, and a slice without
        /// merge data gets the list stored in the document. The serializer is initialised only when
        /// a table is already held.
        /// </summary>
        public override void InitSerializer(ref Serializer serializer)
      {        
         if (mSlice == null)
         {
            mSlice = new Slice();
         }

         if (mSlice.MergeDataList == null)
         {
            // mPrevMergeDataList is read straight after loadCustomXMLNode, so the merge ranges
            // stored in the document become the slice's list.
            loadCustomXMLNode();
            mSlice.MergeDataList = mPrevMergeDataList;
         }

         if (mTable != null)
         {
            (serializer as PPSerializer).Init(mTable, mSlice.MergeDataList);
         }      
      }

      #endregion

      #endregion #region public methods

      #region helpers
      /// <summary>
      /// Applies one CellBorder to one side of a cell. A border explicitly marked invisible or
      /// styled "none" is drawn only when the table style ignores default borders, and then as a
      /// fully transparent line (Transparency 1) of the given width. Otherwise the existing line is
      /// left untouched. Any other border gets its colour and width and is made visible.
      /// </summary>
      void setCellBorders(LineFormat lineFormat, CellBorder borderStyle)
      {
         // Each method opens a ProfilerClient and calls EndOfMethod before every return, so a new
         // early return needs its own EndOfMethod call.
         ProfilerClient profilerClient = new ProfilerClient();
         if (
             (borderStyle.IsPropertySet(CellBorderFlags.Visible) && borderStyle.Visible == false)
             ||
             (borderStyle.IsPropertySet(CellBorderFlags.Style) && borderStyle.Style == "none")
            )
         {
            if (mSlice.TableStyle.mIgnoreDefaultBorders)
            {
               lineFormat.Transparency = 1;
               lineFormat.Weight = borderStyle.Width;
               lineFormat.Visible = MsoTriState.msoTrue;
            }
         }
         else
         {
            lineFormat.ForeColor.RGB = borderStyle.Color;
            lineFormat.BackColor.RGB = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Black);            
            lineFormat.Weight = borderStyle.Width;
            lineFormat.Visible = MsoTriState.msoTrue;
         }
         profilerClient.EndOfMethod("");
      }

      /// <summary>
      /// Makes the table's row count equal the slice's first dimension. Rows.Add(-1) appends at the
      /// end, and deletion always removes the current last row. For example, a 10-row slice with a
      /// 12-row table deletes rows 12 and then 11.
      /// </summary>
      private void adjustTableRows()
      {
         ProfilerClient profilerClient = new ProfilerClient();
         int rowsCount = mSlice.Cells.GetLength(0);
         if (rowsCount > mTable.Rows.Count)
         {
            int rowsToAdd = rowsCount - mTable.Rows.Count;
            for (int i = 0; i < rowsToAdd; i++)
            {
               mTable.Rows.Add(-1);
            }
         }
         else
         {
            int rowsToDelete = mTable.Rows.Count - rowsCount;
            for (int i = 0; i < rowsToDelete; i++)
            {
               // Count is re-read on each pass, so this always indexes the last remaining row.
               mTable.Rows[mTable.Rows.Count].Delete();
            }
         }
         profilerClient.EndOfMethod("");
      }

      /// <summary>
      /// Same as adjustTableRows for columns: appends with Add(-1) or deletes the last column until
      /// the count equals the slice's second dimension.
      /// </summary>
      private void adjustTableCols()
      {
         ProfilerClient profilerClient = new ProfilerClient();
         int colsCount = mSlice.Cells.GetLength(1);
         if (colsCount > mTable.Columns.Count)
         {
            int colsToAdd = colsCount - mTable.Columns.Count;
            for (int i = 0; i < colsToAdd; i++)
            {
               mTable.Columns.Add(-1);
            }
         }
         else
         {
            int colsToDelete = mTable.Columns.Count - colsCount;
            for (int i = 0; i < colsToDelete; i++)
            {
               mTable.Columns[mTable.Columns.Count].Delete();
            }
         }
         profilerClient.EndOfMethod("");
      }

      /// <summary>
      /// Hides the table shape while update is false and shows it again when true; does nothing
      /// when no table is held.
      /// </summary>
      public override void SetScreenUpdate(bool update)
      {
         if (mTable != null)
         {
            mTableShape.Visible = update ? MsoTriState.msoTrue : MsoTriState.msoFalse;
         }
      }

      /// <summary>
      /// Resizes an existing table to the slice. checkTableSize runs first: it may ask the user,
      /// may throw on cancel, and sets numRows and numCols to the capped size. On version "11.0" a
      /// dimension above 25 has its cap raised back to at most 75, because this table already
      /// exists. For example, a 100x10 slice gives 25x10 from checkTableSize, then numRows becomes
      /// 75 and CutSlice receives 75 and 10. Rows and columns are then matched to the slice.
      /// </summary>
      protected override void adjustTableRowsCols()
      {
         // Without a Shapes collection the application version cannot be read, so the 25 cap is
         // not applied.
         bool isPP2k3 = (mShapes == null ? false : ((Application)mShapes.Application).Version == "11.0");
         int numRows = 0, numCols = 0;
         checkTableSize(ref numRows, ref numCols);

         if (isPP2k3)
         {
            if ((mSlice.Cells.GetLength(0) > MAX_ROWS_COLS_COUNT_2K3) || (mSlice.Cells.GetLength(1) > MAX_ROWS_COLS_COUNT_2K3))
            {
               if (mSlice.Cells.GetLength(0) > MAX_ROWS_COLS_COUNT_2K3)
               {
                  numRows = mSlice.Cells.GetLength(0) > MAX_ROWS_COLS_COUNT ? MAX_ROWS_COLS_COUNT : mSlice.Cells.GetLength(0);
               }
               if (mSlice.Cells.GetLength(1) > MAX_ROWS_COLS_COUNT_2K3)
               {
                  numCols = mSlice.Cells.GetLength(1) > MAX_ROWS_COLS_COUNT ? MAX_ROWS_COLS_COUNT : mSlice.Cells.GetLength(1);
               }
            }
         }

         // cut slice if its dimensions outnumber limit dim for Powerpoint
         if ((MAX_ROWS_COLS_COUNT < mSlice.Cells.GetLength(0)) ||
             (MAX_ROWS_COLS_COUNT < mSlice.Cells.GetLength(1)))
         {
            CutSlice(numRows, numCols);
         }

         adjustTableRows();
         adjustTableCols();
      }

      /// <summary>
      /// Writes the slice text into one cell; the indexes are 1-based table positions, and the
      /// slice is read at index minus one. Old text is deleted first. A hyperlink cell gets a click
      /// action whose address is mValue and whose displayed text is mText.
      /// </summary>
      protected override void setCellText(int rowIndex, int colIndex)
      {
         ProfilerClient profilerClient = new ProfilerClient();
         Cell cell = mTable.Cell(rowIndex, colIndex);
         TextRange textRange = cell.Shape.TextFrame.TextRange;
         textRange.Delete();
         textRange.Text = mSlice.Cells[rowIndex - 1, colIndex - 1].mText;

         if (mSlice.Cells[rowIndex - 1, colIndex - 1].mType == CELL_TYPE_HYPERLINK)
         {
            cell.Shape.TextFrame.TextRange.ActionSettings[PpMouseActivation.ppMouseClick].Action = PpActionType.ppActionHyperlink;
            cell.Shape.TextFrame.TextRange.ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink.Address = mSlice.Cells[rowIndex - 1, colIndex - 1].mValue;
            cell.Shape.TextFrame.TextRange.ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink.TextToDisplay = mSlice.Cells[rowIndex - 1, colIndex - 1].mText;
         }

         profilerClient.EndOfMethod("");
      }

      /// <summary>
      /// Stores the full ID in the shape's alternative text, keeping the text already there, and
      /// then lets the base class record it. It throws when no shape is held.
      /// </summary>
      public override void SetTableId(string id)
      {
         if (mTableShape == null)
         {
            throw new InvalidOperationException(NO_TABLE_ERROR);
         }

         mTableShape.AlternativeText = AltTextHelper.AddFullIDtoExistingAltText(mTableShape.AlternativeText, id);
         base.SetTableId(id);
      }

        /// <summary>
        /// Applies styles in three passes: per-cell font, fill and alignment over the slice's size,
        /// then borders over the table's size, then colour overrides. The overrides run last, so
        /// their colour replaces any TextColor set by a style.
        /// </summary>
        protected override void setCellStyles()
        {
            for (int rowIndex = 1; rowIndex <= mSlice.Cells.GetLength(0); rowIndex++)
            {
                for (int colIndex = 1; colIndex <= mSlice.Cells.GetLength(1); colIndex++)
                {
                    setCellStyles(rowIndex, colIndex);
                }
            }

            setBorders(mSlice);

            //Override color
            foreach (KeyValuePair<int, List<int>> entry in mSlice.GetColorOverrides())
            {
                foreach (int cellIndex in entry.Value)
                {
                    // Override indexes are flat, row-major positions over the slice's column
                    // count. With 4 columns, index 9 gives row 1 + 9/4 = 3 and column 1 + 9%4 = 2.
                    int row = 1 + (cellIndex / mSlice.Cells.GetLength(1));
                    int col = 1 + (cellIndex % mSlice.Cells.GetLength(1));
                    Cell cell = mTable.Cell(row, col);
                    cell.Shape.TextFrame.TextRange.Font.Color.RGB = entry.Key;
                }
            }
        }

        #endregion

        #region helpers

        /// <summary>
        /// Applies one cell's style entry, if it has one. A handle of -1 means no style, and the
        /// cell is left as it is. Otherwise the style comes from mCellStylesMap by handle, and only
        /// the properties flagged as set are written, so unset ones keep the table's current
        /// formatting.
        /// </summary>
        private void setCellStyles(int rowIndex, int colIndex)
      {
         ProfilerClient profilerClient = new ProfilerClient();
         Cell cell = mTable.Cell(rowIndex, colIndex);
         TextRange textRange = cell.Shape.TextFrame.TextRange;
         int handle = mSlice.Cells[rowIndex - 1, colIndex - 1].mCellStyles;
         if (handle == -1)
         {
            profilerClient.EndOfMethod("");
            return;
         }
         CellStyles cellStyles = mCellStylesMap[handle];

         if (cellStyles.IsPropertySet(CellStyleFlags.FontFamily))
         {
            textRange.Font.Name = cellStyles.FontFamily;
         }

         if (cellStyles.IsPropertySet(CellStyleFlags.FontSize))
         {
            textRange.Font.Size = cellStyles.FontSize;
         }

         if (cellStyles.IsPropertySet(CellStyleFlags.FontItalic))
         {
            textRange.Font.Italic = cellStyles.FontItalic ? MsoTriState.msoTrue : MsoTriState.msoFalse;
         }

         if (cellStyles.IsPropertySet(CellStyleFlags.FontBold))
         {
            textRange.Font.Bold = cellStyles.FontBold ? MsoTriState.msoTrue : MsoTriState.msoFalse;
         }

         if (cellStyles.IsPropertySet(CellStyleFlags.FontUnderlined))
         {
            textRange.Font.Underline = cellStyles.FontUnderlined ? MsoTriState.msoTrue : MsoTriState.msoFalse;
         }

         if (cellStyles.IsPropertySet(CellStyleFlags.BgColor))
         {
            cell.Shape.Fill.ForeColor.RGB = cellStyles.BgColor;
         }

         if (cellStyles.IsPropertySet(CellStyleFlags.TextColor))
         {
            textRange.Font.Color.RGB = cellStyles.TextColor;
         }

         if (cellStyles.IsPropertySet(CellStyleFlags.VAlign))
         {            
            switch (cellStyles.VAlign)
            {
               case VAlign.ATop:
                  textRange.ParagraphFormat.BaseLineAlignment = PpBaselineAlignment.ppBaselineAlignTop;
                  break;
               case VAlign.ACenter:
                  textRange.ParagraphFormat.BaseLineAlignment = PpBaselineAlignment.ppBaselineAlignCenter;
                  break;
               case VAlign.ABottom:
                  // The bottom alignment value is written as the baseline alignment.
                  textRange.ParagraphFormat.BaseLineAlignment = PpBaselineAlignment.ppBaselineAlignBaseline;
                  break;

               default:
                  break;
            }
         }

         if (cellStyles.IsPropertySet(CellStyleFlags.HAlign))
         {
            switch (cellStyles.HAlign)
            {
               case HAlign.ALeft:
                  textRange.ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignLeft;
                  break;
               case HAlign.ACenter:
                  textRange.ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignCenter;
                  break;
               case HAlign.ARight:
                  textRange.ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignRight;
                  break;

               default:
                  break;
            }
         }

         if (cellStyles.IsPropertySet(CellStyleFlags.WordWrap))
         {
            textRange.ParagraphFormat.WordWrap = (cellStyles.WordWrap ? Microsoft.Office.Core.MsoTriState.msoTrue : Microsoft.Office.Core.MsoTriState.msoFalse);
         }

         if (cellStyles.IsPropertySet(CellStyleFlags.LeftIndent))
         {
            // IndentLevel starts at 1, so a slice LeftIndent of 0 becomes level 1.
            textRange.IndentLevel = (cellStyles.LeftIndent) + 1;
         }

         profilerClient.EndOfMethod("");
      }

      /// <summary>
      /// Empties the text of every cell in the table; an error on one cell is ignored and the loop
      /// goes on to the next.
      /// </summary>
      private void clearTable()
      {
         ProfilerClient profilerClient = new ProfilerClient();
         for (int row = 1; row <= mTable.Rows.Count; ++row)
         {
            for (int col = 1; col <= mTable.Columns.Count; ++col)
            {
               try
               {
                  mTable.Cell(row, col).Shape.TextFrame.TextRange.Text = "";
               }
               catch
               {
               }
            }
         }
         profilerClient.EndOfMethod("");
      }

      /// <summary>
      /// Sets every row to the height of the tallest row.
      /// </summary>
      private void setRowHeight()
      {
         ProfilerClient profilerClient = new ProfilerClient();
         float height = 0;
         for (int rowIndex = 1; rowIndex <= mTable.Rows.Count; rowIndex++)
         {
            float curHeight = mTable.Rows[rowIndex].Height;

            if (curHeight > height) height = curHeight;
         }
         for (int rowIndex = 1; rowIndex <= mTable.Rows.Count; rowIndex++)
         {
            mTable.Rows[rowIndex].Height = height;
         }
         profilerClient.EndOfMethod("");
      }

      /// <summary>
      /// Copies each column's width onto the next one in order, so all columns end with the first
      /// column's width; widths 50, 80, 30 become 50, 50, 50.
      /// </summary>
      private void setColumnWidth()
      {
         ProfilerClient profilerClient = new ProfilerClient();
         for (int colIndex = 1; colIndex <= mTable.Columns.Count - 1; colIndex++)
         {
            float width = mTable.Columns[colIndex].Width;
            mTable.Columns[colIndex + 1].Width = width;
         }
         profilerClient.EndOfMethod("");
      }
      #endregion

      #region DataRenderer abstract member implementation
      /// <summary>
      /// Undoes the merges recorded in the document's previous merge list, and does nothing without
      /// one. It clears all text and records every column width and row height. It unifies row
      /// heights and evens out the columns, then splits each recorded range back into its cells.
      /// The recorded sizes are restored only if the row or column count has not changed.
      /// </summary>
      protected override void doUnMerge()
      {
         ProfilerClient profilerClient = new ProfilerClient();

         if (mPrevMergeDataList == null)
         {
            profilerClient.EndOfMethod("");
            return;
         }

         clearTable();

         //// remember columns width and rows height
         List<float> colsWidth = new List<float>();
         for (int colIndex = 1; colIndex < mTable.Columns.Count + 1; colIndex++)
         {
            colsWidth.Add(mTable.Columns[colIndex].Width);
         }

         List<float> rowsHeight = new List<float>();
         for (int rowIndex = 1; rowIndex < mTable.Rows.Count + 1; rowIndex++)
         {
            rowsHeight.Add(mTable.Rows[rowIndex].Height);
         }

         //// unify rows height
         unifyRowHeight();

         //// set all columns width to width of first column
         setColumnWidth();

         // Ranges are undone from last to first, the reverse of the order used by mergeCells.
         for (int i = mPrevMergeDataList.Count - 1; i >= 0; --i)
         {
            CellRange mergeData = mPrevMergeDataList[i];
            Cell cell;
            try
            {
               // A range whose start cell is not in the table is skipped.
               cell = mTable.Cell(mergeData.mRowStart + 1, mergeData.mColStart + 1);
            }
            catch
            {
               continue;
            }

            // Math.Abs allows ranges stored end-before-start; rows 2 to 4 give 2, so the cell is
            // split into 3 rows.
            int numRows = Math.Abs(mergeData.mRowEnd - mergeData.mRowStart);
            int numCols = Math.Abs(mergeData.mColEnd - mergeData.mColStart);
            try
            {
               cell.Split(numRows + 1, numCols + 1);
            }
            catch
            {
            }
         }


         // The saved widths are indexed by position, so they are reapplied only when splitting
         // left the column count unchanged; the same holds for rows below.
         if (mTable.Columns.Count == colsWidth.Count)
         {
            for (int colIndex = 1; colIndex < mTable.Columns.Count + 1; colIndex++)
            {
               mTable.Columns[colIndex].Width = colsWidth[colIndex - 1];
            }
         }

         if (mTable.Rows.Count == rowsHeight.Count)
         {
            for (int rowIndex = 1; rowIndex < mTable.Rows.Count + 1; rowIndex++)
            {
               mTable.Rows[rowIndex].Height = rowsHeight[rowIndex - 1];
            }
         }

         profilerClient.EndOfMethod("");
      }

      /// <summary>
      /// Merges every range in the slice's merge list, last to first, and does nothing when the
      /// list is null. A range that fails at any step is skipped and the rest are still merged.
      /// </summary>
      protected override void mergeCells()
      {
         ProfilerClient profilerClient = new ProfilerClient();

         if (mSlice.MergeDataList == null)
         {
            profilerClient.EndOfMethod("");
            return;
         }

         for (int i = mSlice.MergeDataList.Count - 1; i > -1; --i)
         {
            // The range is copied, so that swapping its ends below does not change the slice's own
            // list.
            CellRange mergeData = mSlice.MergeDataList[i].DeepCopy();

            try
            {
               //make sure that start cell has smaller indecies than end cell
               if (mergeData.mColEnd < mergeData.mColStart)
               {
                  int temp = mergeData.mColEnd;
                  mergeData.mColEnd = mergeData.mColStart;
                  mergeData.mColStart = temp;
               }

               if (mergeData.mRowEnd < mergeData.mRowStart)
               {
                  int temp = mergeData.mRowEnd;
                  mergeData.mRowEnd = mergeData.mRowStart;
                  mergeData.mRowStart = temp;
               }

               //merge the cells
               Cell firstCell = mTable.Cell(mergeData.mRowStart + 1, mergeData.mColStart + 1);
               // Slice indexes are 0-based, hence the + 1; the two corner cells define the
               // rectangle passed to Merge.
               Cell secondCell = mTable.Cell(mergeData.mRowEnd + 1, mergeData.mColEnd + 1);


               for (int rowIndex = mergeData.mRowStart; rowIndex <= mergeData.mRowEnd; rowIndex++)
               {
                  for (int colIndex = mergeData.mColStart; colIndex <= mergeData.mColEnd; colIndex++)
                  {
                     // Every cell except the top-left one is emptied, so the merged cell shows
                     // only the first cell's text. Formatting alone leaves the table merged, where
                     // these cells show the merged cell's text, so they are emptied only with data.
                     if (((rowIndex != mergeData.mRowStart) || (colIndex != mergeData.mColStart))
                        && (mRenderFlags & RENDER_DATA) == RENDER_DATA)
                     {
                        mTable.Cell(rowIndex + 1, colIndex + 1).Shape.TextFrame.TextRange.Text = string.Empty;
                     }
                  }
               }

               firstCell.Merge(secondCell);
            }
            catch 
            {
            }
         }
         profilerClient.EndOfMethod("");
      }

      /// <summary>
      /// Applies the four borders of each style in mCellStylesMap to every table cell whose slice
      /// entry uses that style, scanning the whole table once per style. Cells beyond the slice's
      /// bounds throw inside the try and are skipped, and the -1 handle never gets borders.
      /// </summary>
      void setBorders(Slice slice)
      {
         foreach (KeyValuePair<int, CellStyles> entry in mCellStylesMap)
         {
            for (int rowIndex = 1; rowIndex <= mTable.Rows.Count; rowIndex++)
            {

               for (int colIndex = 1; colIndex <= mTable.Columns.Count; colIndex++)
               {
                  try
                  {
                     int handle = mSlice.Cells[rowIndex - 1, colIndex - 1].mCellStyles;
                     if (handle == entry.Key)
                     {
                        Cell cell = mTable.Cell(rowIndex, colIndex);
                        if (handle != -1)
                        {
                           // Direction values index the style's Borders array, one CellBorder per
                           // side.
                           setCellBorders(cell.Borders[Microsoft.Office.Interop.PowerPoint.PpBorderType.ppBorderTop], entry.Value.Borders[(int)Direction.kTop]);
                           setCellBorders(cell.Borders[Microsoft.Office.Interop.PowerPoint.PpBorderType.ppBorderLeft], entry.Value.Borders[(int)Direction.kLeft]);
                           setCellBorders(cell.Borders[Microsoft.Office.Interop.PowerPoint.PpBorderType.ppBorderBottom], entry.Value.Borders[(int)Direction.kBottom]);
                           setCellBorders(cell.Borders[Microsoft.Office.Interop.PowerPoint.PpBorderType.ppBorderRight], entry.Value.Borders[(int)Direction.kRight]);
                        }
                     }
                  }
                  catch
                  {
                  }
               }
            }
         }
      }

      /// <summary>
      /// Replaces cell text with mSecureString and sets AutoSize on each masked cell. With
      /// ignoreSecuredList, every cell is masked. Otherwise only the cells whose flag in
      /// mSecureDataList is true are masked, and the method returns early when that list is null or
      /// empty.
      /// </summary>
      protected override void secureCells(bool ignoreSecuredList)
      {
         ProfilerClient profilerClient = new ProfilerClient();
         if (ignoreSecuredList == false)
         {
            if (mSecureDataList == null || mSecureDataList.Count == 0)
            {
               profilerClient.EndOfMethod("");
               return;
            }
         }
         for (int row = 1; row <= mTable.Rows.Count; ++row)
         {

            for (int col = 1; col <= mTable.Columns.Count; ++col)
            {
               try
               {
                  Cell cell = mTable.Cell(row, col);
                  // Flags are row-major over the table's column count; with 3 columns, row 2
                  // column 1 gives position 3. A position past the list's end throws and is
                  // skipped by the catch.
                  int pos = (row - 1) * mTable.Columns.Count + (col - 1);

                  if (ignoreSecuredList || mSecureDataList[pos])
                  {
                     cell.Shape.TextFrame.TextRange.Text = mSecureString;
                     cell.Shape.TextFrame.AutoSize = PpAutoSize.ppAutoSizeMixed;
                  }
               }
               catch
               {
               }
            }
         }
         profilerClient.EndOfMethod("");
      }

      /// <summary>
      /// Returns the interop Table, which is null until a table has been found or created.
      /// </summary>
      protected override object getTable()
      {
         return mTable;
      }

      /// <summary>
      /// Select's argument means replace the current selection, so adding to the selection passes
      /// msoFalse.
      /// </summary>
      public override void selectTable(bool AddToSelection)
      {
         if (mTableShape != null)
         {
            MsoTriState sel = MsoTriState.msoTrue;
            if (AddToSelection) sel = MsoTriState.msoFalse;
            mTableShape.Select(sel);
         }
      }

      /// <summary>
      /// Finds the presentation whose CustomXMLParts hold this table's data. It uses the slide's
      /// parent presentation when the shapes belong to a slide. Otherwise it uses the application's
      /// active presentation, reached through mShapes or, when mShapes is null, through the table.
      /// </summary>
      protected override CustomXMLParts getDocumentCustomXmlParts()
      {
         Presentation presentation;
         if(mShapes != null)
         {
            if(mShapes.Parent is _Slide)
            {                        
                 _Slide slide = mShapes.Parent;
                 presentation = slide.Parent;
            }
            else
            {
                presentation = ((Application)mShapes.Application).ActivePresentation;
            }
         }
         else
         {
            presentation = mTable.Application.ActivePresentation;
         }
         
         return presentation.CustomXMLParts;
      }

      /// <summary>
      /// Looks through the shapes for the first one whose stripped alternative text equals mTableID
      /// and which holds a table, and takes it as mTableShape and mTable. An empty ID never
      /// matches, so new tables, whose alternative text is tagged by createTable, are not picked
      /// up. Nothing changes when no shape matches.
      /// </summary>
      protected override void findExistingTable()
      {
         ProfilerClient profilerClient = new ProfilerClient();
         if(mShapes == null)
         {
             return;
         }
         foreach (Shape shape in mShapes)
         {           
             string ID = AltTextHelper.StripFromUserDescr(shape.AlternativeText);
             if (string.IsNullOrEmpty(ID) == false && ID == mTableID)
             {
                if (shape.Table == null)
                   continue;

                 mTableShape = shape;
                 mTable = shape.Table;
                 profilerClient.EndOfMethod("");
                 return;
             }
         }
         profilerClient.EndOfMethod("");
      }


      /// <summary>
      /// Asks the user before a slice over 75 rows or columns is cut, unless the don't-ask bit is
      /// set in DontAskRow. Cancel throws ApplicationException with Data["Reason"] set. It then
      /// reports the capped size: min(dimension, 75), or min(dimension, 25) on version "11.0". A
      /// 30x100 slice gives 30x75, or 25x25 on "11.0".
      /// </summary>
      protected void checkTableSize(ref int numRows, ref int numCols)
      {
            bool isPP2k3 = (mShapes == null ? false : ((Application)mShapes.Application).Version == "11.0");
            //check the maximum amount of rows and columns
            long choice = 1;
            if ((MAX_ROWS_COLS_COUNT < mSlice.Cells.GetLength(0)) ||
                (MAX_ROWS_COLS_COUNT < mSlice.Cells.GetLength(1)))
            {
                //If don't ask user flag is on don't ask him just cut the table
                if ((DontAskRow & MAKE_YES_FLAG) != 0)
                { choice = DontAskRow; }
                else
                    //Ask user
                    choice = MessageBoxWithCheckBox.Show(Strings.STR_INSERT_PPT_TABLE_LIMIT, Strings.STR_DONT_SHOW_AGAIN,
                        Strings.STR_CAPTION, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

                //If user choose cancel abort.
                if ((long)DialogResult.Cancel == (choice & ~MAKE_YES_FLAG))
                {
                    ApplicationException ae = new ApplicationException(Strings.STR_CANCELED_BY_USER);
                    ae.Data["Reason"] = "Canceled by user";
                    throw ae;
                }
            }

            // choice stays 1 when the slice fits, and that value is stored in DontAskRow as well.
            DontAskRow = choice;

            if (!isPP2k3)
            {
                numRows = mSlice.Cells.GetLength(0) > MAX_ROWS_COLS_COUNT ? MAX_ROWS_COLS_COUNT : mSlice.Cells.GetLength(0);
                numCols = mSlice.Cells.GetLength(1) > MAX_ROWS_COLS_COUNT ? MAX_ROWS_COLS_COUNT : mSlice.Cells.GetLength(1);
            }
            else
            {
                numRows = mSlice.Cells.GetLength(0) > MAX_ROWS_COLS_COUNT_2K3 ? MAX_ROWS_COLS_COUNT_2K3 : mSlice.Cells.GetLength(0);
                numCols = mSlice.Cells.GetLength(1) > MAX_ROWS_COLS_COUNT_2K3 ? MAX_ROWS_COLS_COUNT_2K3 : mSlice.Cells.GetLength(1);
            }

      }


      /// <summary>
      /// Adds a new table shape for the slice. When a secure string is set and there are no cells,
      /// a 2x2 table is made with all four cells flagged for masking. Otherwise the size comes from
      /// checkTableSize, and the shape is sized from the measured text. On "11.0", the table is
      /// built within 25 and then grown by appending rows and columns; a 40x10 slice gives 25x10,
      /// then 15 appended rows.
      /// </summary>
      protected override void createTable()
      {
         ProfilerClient profilerClient = new ProfilerClient();
         bool isPP2k3 = (mShapes == null ? false : ((Application)mShapes.Application).Version == "11.0");
         int numRows = 0, numCols = 0;
         // The renderer always holds a slice; a masked grid leaves it without cells.
         bool noSlice = mSlice == null || mSlice.Cells == null;
         if (String.IsNullOrEmpty(mSecureString) == false && noSlice)
         {
            numRows = numCols = 2;
            mSecureDataList = new List<bool>();
            for (int i = 0; i < 4; i++)
            {
               mSecureDataList.Add(true);
            }
         }
         else
         {
             checkTableSize(ref numRows, ref numCols);
         }

         if (!noSlice)
            calculateTableSize();

         // Without a slice, the shape gets PowerPoint's default size; otherwise the measured width
         // and height are passed in.
         mTableShape = noSlice ? mShapes.AddTable(numRows, numCols, TOP_INDENT, LEFT_INDENT) : mShapes.AddTable(numRows, numCols, TOP_INDENT, LEFT_INDENT, mWidth, mHeight);

         //mark auto generated shapes in order not to treat them as usable
         mTableShape.AlternativeText = AltTextHelper.AddIgnoreToFullID(mTableID);
         // The interop Table is read from the new shape, so mTable and mTableShape refer to the
         // same table from here on.
         mTable = mTableShape.Table;

         if (isPP2k3 && !noSlice)
         {
            if ((mSlice.Cells.GetLength(0) > MAX_ROWS_COLS_COUNT_2K3) || (mSlice.Cells.GetLength(1) > MAX_ROWS_COLS_COUNT_2K3))
            {
                //add rows
                int limit = mSlice.Cells.GetLength(0) > MAX_ROWS_COLS_COUNT ? MAX_ROWS_COLS_COUNT : mSlice.Cells.GetLength(0);
                // numRows already holds the created count, so only the rows still missing up to
                // the limit are appended.
                for (; numRows < limit; ++numRows)
                {
                    mTable.Rows.Add(-1);
                }
                //add columns
                limit = mSlice.Cells.GetLength(1) > MAX_ROWS_COLS_COUNT ? MAX_ROWS_COLS_COUNT : mSlice.Cells.GetLength(1);
                for (; numCols < limit; ++numCols)
                {
                    mTable.Columns.Add(-1);
                }
            }
         }

         // cut slice if its dimensions outnumber limit dim for Powerpoint
         if (!noSlice && ((MAX_ROWS_COLS_COUNT < mSlice.Cells.GetLength(0)) ||
             (MAX_ROWS_COLS_COUNT < mSlice.Cells.GetLength(1))))
         {
            CutSlice(numRows, numCols);
         }

         profilerClient.EndOfMethod("");
      }

      /// <summary>
      /// Measures each cell's text with its style, or with a default CellStyles when the handle is
      /// -1, over at most 75 rows and columns. It keeps the largest height per row and the largest
      /// width per column; cells of heights 12 and 18 in one row give 18. The totals go to mWidth
      /// and mHeight, and it returns at once if mWidth is already positive.
      /// </summary>
      private void calculateTableSize()
      {
         ProfilerClient profilerClient = new ProfilerClient();

         if (mWidth > 0)
         {
            profilerClient.EndOfMethod("");
            return;
         }

         mRowsHeight = new float[mSlice.Cells.GetLength(0) > MAX_ROWS_COLS_COUNT ? MAX_ROWS_COLS_COUNT : mSlice.Cells.GetLength(0)];
         mColsWidth = new float[mSlice.Cells.GetLength(1) > MAX_ROWS_COLS_COUNT ? MAX_ROWS_COLS_COUNT : mSlice.Cells.GetLength(1)];

         for (int row = 0; row < mRowsHeight.Length; ++row)
         {
            for (int col = 0; col < mColsWidth.Length; ++col)
            {
               float width;
               float height;
               TextHelper.CalcTextSize(mSlice.Cells[row, col].mText,
                                       (mSlice.Cells[row, col].mCellStyles == -1) ? new CellStyles() : mCellStylesMap[mSlice.Cells[row, col].mCellStyles],
                                       out width,
                                       out height);

               if (mRowsHeight[row] < height)
               {
                  mRowsHeight[row] = height;
               }

               if (mColsWidth[col] < width)
               {
                  mColsWidth[col] = width;
               }
            }
         }

         mWidth = sum(mColsWidth);
         mHeight = sum(mRowsHeight);
         profilerClient.EndOfMethod("");
      }

      /// <summary>
      /// Adds up the entries in order and returns 0 for an empty array.
      /// </summary>
      private static float sum(float[] arr)
      {
         float sum = 0;

         foreach (float x in arr)
         {
            sum += x;
         }

         return sum;
      }

      /// <summary>
      /// Sets the shape's left, top, width or height in points; an unknown dimension is ignored,
      /// and it throws when no shape is held.
      /// </summary>
      public override void SetShapeDimension(ShapeDimension dim, int val)
      {
         if (mTableShape == null)
         {
            throw new InvalidOperationException(NO_TABLE_ERROR);
         }

         switch (dim)
         {
            case ShapeDimension.DIM_Left:
               mTableShape.Left = val;
               break;

            case ShapeDimension.DIM_Top:
               mTableShape.Top = val;
               break;

            case ShapeDimension.DIM_Width:
               mTableShape.Width = val;
               break;

            case ShapeDimension.DIM_Height:
               mTableShape.Height = val;
               break;

            default:
               break;
         }
      }

      /// <summary>
      /// Returns the shape's position or size in points, cast to int so fractions are dropped; an
      /// unknown dimension returns -1, and it throws when no shape is held.
      /// </summary>
      public override int GetShapeDimension(ShapeDimension dim)
      {
         if (mTableShape == null)
         {
            throw new InvalidOperationException(NO_TABLE_ERROR);
         }

         switch (dim)
         {
            case ShapeDimension.DIM_Left:
               return (int)mTableShape.Left;

            case ShapeDimension.DIM_Top:
               return (int)mTableShape.Top;

            case ShapeDimension.DIM_Width:
               return (int)mTableShape.Width;

            case ShapeDimension.DIM_Height:
               return (int)mTableShape.Height;

            default:
               return -1;
         }
      }

      /// <summary>
      /// Gives all rows the height of the tallest row, but only when the slice has no explicit row
      /// heights, so set heights are not overridden.
      /// </summary>
      protected void unifyRowHeight()
      {
         //if rows order is not specified on custom xml set all rows height
         //to max row height
         if (mSlice.RowHeight.Count == 0)
         {
            float height = 0;
            for (int colIndex = 1; colIndex <= mTable.Rows.Count; colIndex++)
            {
               float curHeight = mTable.Rows[colIndex].Height;

               if (curHeight > height) height = curHeight;
            }
            for (int colIndex = 1; colIndex <= mTable.Rows.Count; colIndex++)
            {
               mTable.Rows[colIndex].Height = height;
            }
         }

      }
      /// <summary>
      /// Applies explicit sizes from the slice; keys are 0-based row or column indexes, and values
      /// are written as heights and widths.
      /// </summary>
      protected override void setRowHeightColWidth()
      {
         foreach (KeyValuePair<int, int> pair in mSlice.RowHeight)
         {
            mTable.Rows[pair.Key + 1].Height = pair.Value;
         }

         foreach (KeyValuePair<int, int> pair in mSlice.ColWidth)
         {
            mTable.Columns[pair.Key + 1].Width = pair.Value;
         }
      }

      /// <summary>
      /// Copies the slice's table-style toggles to the table: header row, total row, first and last
      /// column, and row and column banding.
      /// </summary>
      protected override void postProcessTable()
      {
         //Set Header Row
         mTable.FirstRow = mSlice.TableStyle.mHeaderRow;
         //Set Total Row
         mTable.LastRow = mSlice.TableStyle.mTotalRow;
         //Set First Column
         mTable.FirstCol = mSlice.TableStyle.mFirstColumn;
         //Set Last Column
         mTable.LastCol = mSlice.TableStyle.mLastColumn;
         //Set Banded Rows
         mTable.HorizBanding = mSlice.TableStyle.mBandedRows;
         //Set Banded Columns
         mTable.VertBanding = mSlice.TableStyle.mBandedColumns;

      }
      #endregion

      /// <summary>
      /// Removes the shape from the slide and clears mTableShape, so methods that need a shape then
      /// throw or do nothing.
      /// </summary>
      public override void Delete()
      {
         if (mTableShape != null)
         {
            mTableShape.Delete();
            mTableShape = null;
         }
      }

    }
}
