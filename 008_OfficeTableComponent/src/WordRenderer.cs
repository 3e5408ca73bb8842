/*
 * Renders a tabular data slice (`mSlice`) into a Word document through Word interop, either
 * building a new table at the current selection or updating one found by its ID. A table is
 * recognised by a field in its first cell whose code text equals `mTableID`; the constructor that
 * takes a table, `findExistingTable` and `setTableID` all read or write that field. The overrides
 * create or resize the table, split previously merged cells (`mPrevMergeDataList`), write cell
 * text, restore sizing, merge cells again, apply styles and borders, and move the caret past the
 * table. Shared state lives in `mTable`, `mSlice` and the previous merge list, and the
 * `mRenderFlags` bits select the field-based or recreate behaviour. Slices larger than 500 rows or
 * 63 columns prompt the user, who may cut the slice or cancel, where cancelling throws an
 * `ApplicationException`.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using ProfilerClientNS;
using Microsoft.Office.Core;
using CommonUtils;

namespace OfficeTableComponent
{
  /// <summary>
  /// Word-specific renderer holding the target document and the table it draws into; `mTable` stays
  /// null until `createTable`, `findExistingTable` or the table-taking constructor sets it.
  /// </summary>
  class WordRenderer : DataRenderer
  {
    /// <summary>
    /// Slice sizes above these limits trigger the size prompt in `CheckRowsNumber` and
    /// `CheckColsNumber`, and when the user agrees the row or column count is capped at exactly
    /// these values.
    /// </summary>
    private const int MAX_ROWS_COUNT = 500;
    private const int MAX_COLS_COUNT = 63;
    /// <summary>
    /// Bit combined with a stored dialog answer to mean the user asked not to be shown the prompt
    /// again; it is masked off (`&amp; ~DONT_ASK_FLAG`) before the answer is compared with
    /// `DialogResult` values.
    /// </summary>
    private const long DONT_ASK_FLAG = 4096;
    /// <summary>
    /// Bit in `mRenderFlags` selecting field-based rendering, which enables the size prompts,
    /// writes the ID field in `postProcessTable` and clears cell text instead of field results.
    /// </summary>
    private const int RENDER_FLAG_FIELDS = 2;
    /// <summary>
    /// Bit in `mRenderFlags` marking that the table is being recreated; `doUnMerge` sets it before
    /// a forced replacement and `setRowHeightColWidth` then zeroes paddings and applies the slice's
    /// own row and column sizes.
    /// </summary>
    private const int RENDER_FLAG_RECREATE = 1;
    /// <summary>
    /// Left, top, right, bottom: the same order in which `setCellBorders` and
    /// `applyOuterBordersStyle` read a `CellBorder` array.
    /// </summary>
    private static WdBorderType[] wdBorders = { WdBorderType.wdBorderLeft, WdBorderType.wdBorderTop, WdBorderType.wdBorderRight, WdBorderType.wdBorderBottom };

    private Microsoft.Office.Interop.Word.Document mDocument;
    private Microsoft.Office.Interop.Word.Table mTable;

    /// <summary>
    /// Document-based construction: no table is bound yet, so a later `findExistingTable` or
    /// `createTable` must fill `mTable` before table-using members run.
    /// </summary>
    public WordRenderer(Microsoft.Office.Interop.Word.Document document, string tableID)
    {
      mDocument = document;
      mTableID = tableID;
    }

    /// <summary>
    /// Binds to an existing table and recovers its ID from the code text of the first field in cell
    /// (1,1), so the table is expected to already carry the ID field that `setTableID` writes.
    /// </summary>
    public WordRenderer(Microsoft.Office.Interop.Word.Table table)
    {
      ProfilerClient clGeneralProfilerClient = new ProfilerClient();
      mTable = table;
      mDocument = mTable.Range.Document;
      Cell cell = mTable.Cell(1, 1);
      Field field = cell.Range.Fields[1];
      mTableID = field.Code.Text;

      clGeneralProfilerClient.EndOfMethod();
    }

    /// <summary>
    /// Lazily prepares the slice, and when it has no merge list yet, takes the one produced by
    /// `loadCustomXMLNode` into `mPrevMergeDataList`, so old and new merge lists start out
    /// identical. The serializer is only initialised when a table is bound, and it must be a
    /// `WordSerializer` for the cast to succeed.
    /// </summary>
    public override void InitSerializer(ref Serializer serializer)
    {
      if (mSlice == null)
      {
        mSlice = new Slice();
      }
      if (mSlice.MergeDataList == null)
      {
        loadCustomXMLNode();
        mSlice.MergeDataList = mPrevMergeDataList;
      }
      if (mTable != null)
      {
        ((WordSerializer)serializer).Init(mTable, mSlice.MergeDataList);
      }
    }

    /// <summary>
    /// Asks the user what to do when the slice has more than `MAX_ROWS_COUNT` rows. Yes caps
    /// `numRows` at 500, No keeps the full count and Cancel throws. The raw answer, including the
    /// don't-ask bit, is stored in `DontAskRow` so a ticked check box makes later calls reuse it
    /// silently.
    /// </summary>
    protected DialogResult CheckRowsNumber(ref int numRows)
    {
      // 7 is the value of `DialogResult.No`, so when the slice is within the limit the method
      // returns No and leaves `numRows` untouched.
      long lUserChoice = 7; // = Yes & No & Cancel
      // the user continue inserting the table into the document therefore we overcome table limitations
      if (MAX_ROWS_COUNT < mSlice.Cells.GetLength(0))
      {
        // A previously stored answer with the don't-ask bit set is reused as is, for example
        // 4096|6 replays Yes without showing the box.
        if ((DontAskRow & DONT_ASK_FLAG) != 0)
          lUserChoice = DontAskRow;
        else
          lUserChoice = CommonUtils.MessageBoxWithCheckBox.Show(
          string.Format(Strings.STR_INSERT_WORD_ROWS_LIMIT, numRows.ToString()),
          Strings.STR_DONT_SHOW_AGAIN, // check box text
          Strings.STR_CAPTION, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation
          );
        // Cancel insert if selected
        if ((long)DialogResult.Cancel == (lUserChoice & ~DONT_ASK_FLAG))
        {
          // The message text `STR_CANCELED_BY_USER` is what `adjustTableRowsCols` matches on to
          // let this exception pass through instead of triggering a table replacement.
          ApplicationException nCanceledException = new ApplicationException(Strings.STR_CANCELED_BY_USER);
          nCanceledException.Data["Reason"] = "Canceled by user";
          throw nCanceledException;
        }
        // Only Yes caps the row count; a No answer renders all rows of the slice.
        if ((long)DialogResult.Yes == (lUserChoice & ~DONT_ASK_FLAG))
        {
          numRows = MAX_ROWS_COUNT;
        }
      }
      // Stored on every call, so a call with a small slice overwrites an earlier answer with the
      // plain default 7, which carries no don't-ask bit.
      DontAskRow = lUserChoice;
      return (DialogResult)(lUserChoice & ~DONT_ASK_FLAG);
    }

    /// <summary>
    /// Column counterpart of `CheckRowsNumber` using an OK/Cancel prompt and the `DontAskCol`
    /// store; when the slice has more than 63 columns and the answer is not Cancel, `numCols` is
    /// capped at `MAX_COLS_COUNT`.
    /// </summary>
    protected DialogResult CheckColsNumber(ref int numCols)
    {
      long lUserChoice = 7;
      // the user continue inserting the table into the document therefore we overcome table limitations
      if (MAX_COLS_COUNT < mSlice.Cells.GetLength(1))
      {
        if ((DontAskCol & DONT_ASK_FLAG) != 0)
          lUserChoice = DontAskCol;
        else
          lUserChoice = CommonUtils.MessageBoxWithCheckBox.Show(
              Strings.STR_INSERT_WORD_COLUMNS_LIMIT,
              Strings.STR_DONT_SHOW_AGAIN, // check box text
              Strings.STR_CAPTION, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation
              );
        // Cancel insert if selected
        if ((long)DialogResult.Cancel == (lUserChoice & ~DONT_ASK_FLAG))
        {
          ApplicationException nCanceledException = new ApplicationException(Strings.STR_CANCELED_BY_USER);
          nCanceledException.Data["Reason"] = "Canceled by user";
          throw nCanceledException;
        }
        // `DialogResult.OK` is 1 and Cancel (2) has already thrown, so the low bit identifies OK;
        // a stored 4096|1 = 4097 also passes this test.
        if (0 != (lUserChoice & 1)) // OK
        {
          numCols = MAX_COLS_COUNT;
        }
      }
      DontAskCol = lUserChoice;
      return (DialogResult)(lUserChoice & ~DONT_ASK_FLAG);
    }

    /// <summary>
    /// Runs both prompts in order, rows first, and cuts the slice when the user accepted either cap
    /// while the slice exceeds a limit. Either prompt can throw on Cancel before the table is
    /// created.
    /// </summary>
    protected void CheckSliceSize(ref int numRows, int numCols)
    {
      // check both number of rows and columns
      DialogResult drUserRowChoice = CheckRowsNumber(ref numRows);
      DialogResult drUserColChoice = CheckColsNumber(ref numCols);

      if (DialogResult.Yes == drUserRowChoice ||
          DialogResult.OK == drUserColChoice)
      {
        // we continue to work with the user choice
        if (MAX_ROWS_COUNT < mSlice.Cells.GetLength(0) ||
            MAX_COLS_COUNT < mSlice.Cells.GetLength(1))
        {
          // `CutSlice` receives the possibly capped `numRows`; the column count passed is the
          // caller's value.
          CutSlice(numRows, numCols);
        }
      }
    }
    /// <summary>
    /// Builds a new Word table at the selection after moving the caret out of any table or shape
    /// anchor. With a secure string and no slice data, a 2x2 placeholder is made; otherwise the
    /// table gets the slice's dimensions, with rows capped when the user accepts the prompt.
    /// </summary>
    protected override void createTable()
    {
      // Both moves must happen before `Tables.Add`, otherwise the new table would be nested in, or
      // joined to, an existing table or placed before a shape's anchor.
      moveSelectionOutOfTable();
      moveTableFromShapeAnchor();

      // Secure mode without cell data: no slice dimensions are available, so a fixed 2x2 table is
      // used.
      if (!string.IsNullOrEmpty(mSecureString) && (mSlice == null || mSlice.Cells == null))
      {
        mTable = mDocument.Tables.Add(mDocument.ActiveWindow.Selection.Range, 2, 2, Type.Missing, Type.Missing);
        //first creating a place in secure area into List
        mSecureDataList = new List<bool>();
        // One flag per cell of the 2x2 table in row-major order, matching the index `(row-1)*cols
        // + (col-1)` used by `secureCells`, so indices 0..3 cover all four cells.
        for (int i = 0; i < 4; i++)
        {
          mSecureDataList.Add(true);
        }
      }
      else
      {
        // we create table exactly same size as in MDX result
        int numRows = mSlice.Cells.GetLength(0);
        // With fields rendering the row count may be reduced by the prompt, while the column count
        // used for `Tables.Add` is read again from the slice.
        int numCols = mSlice.Cells.GetLength(1);
        // test the possiblites and limitations for word table
        // the user can ignore them and continue then we need
        // to cut slice sizes
        if ((mRenderFlags & RENDER_FLAG_FIELDS) == RENDER_FLAG_FIELDS)
        {
          CheckSliceSize(ref numRows, numCols);
        }
        // Word creates the table with `numRows` rows, so a 700-row slice capped to 500 gives a
        // 500-row table.
        mTable = mDocument.Tables.Add(mDocument.ActiveWindow.Selection.Range, numRows, mSlice.Cells.GetLength(1), Type.Missing, Type.Missing);

        // if the table does not fit into one page, disable 'Text wrap' for table
        if (mTable.Cell(1, 1).Range.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdActiveEndPageNumber) <
          mTable.Cell(numRows, mSlice.Cells.GetLength(1)).Range.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdActiveEndPageNumber))
        {
          // The first and last cells fall on different pages, so the table spans pages; text
          // wrapping around the table is turned off.
          mTable.Rows.WrapAroundText = 0;
        }
      }
      // Sets Word's own table ID property; the lookup by ID elsewhere uses the field in the first
      // cell, not this property.
      mTable.ID = mTableID;
      // Column widths follow the content, and `setRowHeightColWidth` later restores any explicit
      // sizes.
      mTable.AutoFitBehavior(Microsoft.Office.Interop.Word.WdAutoFitBehavior.wdAutoFitContent);
    }

    /// <summary>
    /// Empties the table before new data is written. Outside fields mode only the result of a
    /// single field in each cell is blanked, keeping the fields; in fields mode all text from the
    /// first cell to the last is removed in one range operation.
    /// </summary>
    private void clearTable()
    {
      ProfilerClient clGeneralProfilerClient = new ProfilerClient();
      // Non-fields mode: per-cell failures are swallowed so one odd cell does not stop the rest
      // from being cleared.
      if ((mRenderFlags & RENDER_FLAG_FIELDS) != RENDER_FLAG_FIELDS)
      {
        for (int iRowIdx = 1; iRowIdx <= mTable.Rows.Count; iRowIdx++)
        {
          for (int iCellIdx = 1; iCellIdx <= mTable.Columns.Count; iCellIdx++)
          {
            try
            {
              Range cellRange = mTable.Cell(iRowIdx, iCellIdx).Range;
              if (cellRange.Fields != null && cellRange.Fields.Count == 1)
              {
                cellRange.Fields[1].Result.Text = "";
              }
            }
            catch { }
          }
        }
      }
      else
      {
        for (int iRowIdx = 1; iRowIdx <= mTable.Rows.Count; iRowIdx++)
          for (int iCellIdx = 1; iCellIdx <= mTable.Columns.Count; iCellIdx++)
          {
            Cell cell = mTable.Cell(iRowIdx, iCellIdx);
          }

        // The range object is taken from the selection only to get a Range instance; `SetRange`
        // then repoints it to span cell (1,1) through the last cell.
        Microsoft.Office.Interop.Word.Range range = mDocument.ActiveWindow.Selection.Range;
        range.SetRange(mTable.Cell(1, 1).Range.Start, mTable.Cell(mTable.Rows.Count, mTable.Columns.Count).Range.End);
        range.Text = "";
      }
      clGeneralProfilerClient.EndOfMethod();
    }

    /// <summary>
    /// Puts the caret where a new table can be inserted without landing inside, or directly
    /// against, an existing table. Shape, frame and non-empty normal selections are collapsed to
    /// their end with a text-wrapping break. A caret inside a table is walked out past the table
    /// end, and if the line above is a table a paragraph is typed so the new table stays separate.
    /// </summary>
    private void moveSelectionOutOfTable()
    {
      Microsoft.Office.Interop.Word.Selection selection = mDocument.ActiveWindow.Selection;

      // The break after collapsing gives the insertion point its own line instead of sharing it
      // with the shape or selected text.
      if (mDocument.ActiveWindow.Selection.Type == Microsoft.Office.Interop.Word.WdSelectionType.wdSelectionInlineShape ||
          mDocument.ActiveWindow.Selection.Type == Microsoft.Office.Interop.Word.WdSelectionType.wdSelectionFrame ||
          mDocument.ActiveWindow.Selection.Type == Microsoft.Office.Interop.Word.WdSelectionType.wdSelectionShape ||
          (mDocument.ActiveWindow.Selection.Type == Microsoft.Office.Interop.Word.WdSelectionType.wdSelectionNormal &&
          mDocument.ActiveWindow.Selection.Start != mDocument.ActiveWindow.Selection.End)
          )
      {
        mDocument.ActiveWindow.Selection.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
        mDocument.ActiveWindow.Selection.InsertBreak(Microsoft.Office.Interop.Word.WdBreakType.wdTextWrappingBreak);
      }

      // Remains -1 only when the caret was never inside a table; the loop sets it to 0 as a marker
      // that some moving happened.
      int movingRes = -1;
      Microsoft.Office.Interop.Word.Range r = mDocument.ActiveWindow.Selection.Range;
      // Repeats while the range taken from the selection reports being inside a table; any
      // exception, such as there being no table in the selection, ends the loop.
      while (true == r.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdWithInTable))
      {
        movingRes = 0;
        try
        {
          Microsoft.Office.Interop.Word.Table t = mDocument.ActiveWindow.Selection.Tables[1];
          if (t.Rows.WrapAroundText != 0)
          {
            // A table with text wrapping lets the caret step right past its end.
            mDocument.ActiveWindow.Selection.MoveEnd(Microsoft.Office.Interop.Word.WdUnits.wdTable);
            mDocument.ActiveWindow.Selection.MoveRight();
          }
          else
          {
            // A table without wrapping is left by moving down a line, followed by a wrapping break
            // to open a fresh line.
            mDocument.ActiveWindow.Selection.MoveEnd(Microsoft.Office.Interop.Word.WdUnits.wdTable);
            mDocument.ActiveWindow.Selection.MoveDown(Microsoft.Office.Interop.Word.WdUnits.wdLine);
            mDocument.ActiveWindow.Selection.InsertBreak(Microsoft.Office.Interop.Word.WdBreakType.wdTextWrappingBreak);
          }
        }
        catch { break; }
      }
      // The caret is not in a table, but the character just before it may be, which means the
      // caret sits directly after a table; in that case the code below runs as if a table had been
      // left.
      if (r.End > 1 && movingRes == -1)
      {
        r.Start = r.End - 1;
        r.End = r.End - 1;
        if (!r.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdWithInTable))
          return;
        movingRes = 0;
      }
      if (movingRes == -1)
        return;
      // `MoveUp` returns how many lines it moved; when it moved, the caret is put back after
      // checking whether the line above belongs to a table.
      movingRes = selection.MoveUp(Microsoft.Office.Interop.Word.WdUnits.wdLine, 1);
      bool wasTable = (bool)selection.Range.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdWithInTable);
      if (movingRes != 0)
        selection.MoveDown(Microsoft.Office.Interop.Word.WdUnits.wdLine, 1);

      // A paragraph mark typed here keeps the new table from directly touching the one above it.
      if (wasTable)
      {
        mDocument.ActiveWindow.Selection.TypeParagraph();
      }
    }

    /// <summary>
    /// Moves the insertion point past the last shape anchor when that anchor sits at or after the
    /// caret, so the new table goes below the anchored shapes. Every exception is swallowed, so on
    /// failure the selection is left as it was.
    /// </summary>
    private void moveTableFromShapeAnchor()
    {
      try // There could be anchors pointing to an OLE shape which would fail at runtime
      {
        int currentSelEnd = mDocument.ActiveWindow.Selection.End;
        List<int> anchors = new List<int>();
        foreach (Microsoft.Office.Interop.Word.Shape currentShape in mDocument.Shapes)
        {
          // Collects every character position covered by each anchor, End included; for anchors
          // 10..12 and 40..40 the list is 10, 11, 12, 40.
          for (int pos = currentShape.Anchor.Start; pos < (currentShape.Anchor.End + 1); pos++)
          {
            anchors.Add(pos);
          }
        }
        anchors.Sort();
        // After sorting, the last entry is the furthest anchor position; with a caret at 35 in the
        // example above, 40 >= 35, so the selection end moves to 40 and a paragraph is added after
        // it.
        if (anchors.Count > 0 && anchors[anchors.Count - 1] >= currentSelEnd)
        {
          mDocument.ActiveWindow.Selection.End = anchors[anchors.Count - 1];
          mDocument.ActiveWindow.Selection.InsertParagraphAfter();
          mDocument.ActiveWindow.Selection.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
        }
      }
      catch { }
    }

    /// <summary>
    /// Makes every row as tall as the tallest one, so rows of heights 12, 30 and 18 all end up 30
    /// high.
    /// </summary>
    private void setRowHeight()
    {
      ProfilerClient clGeneralProfilerClient = new ProfilerClient();

      float maxRowHeight = 0;
      for (int iIdx = 1; iIdx <= mTable.Rows.Count; iIdx++)
      {
        if (mTable.Rows[iIdx].Height > maxRowHeight)
          maxRowHeight = mTable.Rows[iIdx].Height;
      }
      for (int iRowIdx = 1; iRowIdx <= mTable.Rows.Count; iRowIdx++)
      {
        mTable.Rows[iRowIdx].Height = maxRowHeight;
      }

      clGeneralProfilerClient.EndOfMethod();
    }

    /// <summary>
    /// Copies each column's width to the next one, walking left to right, so the first column's
    /// width spreads across the table: widths 50, 80, 30 become 50, 50, 50.
    /// </summary>
    private void setColumnWidth()
    {
      ProfilerClient clGeneralProfilerClient = new ProfilerClient();
      for (int iColIdx = 1; iColIdx <= mTable.Columns.Count - 1; iColIdx++)
      {
        float currentColWidth = mTable.Columns[iColIdx].Width;
        mTable.Columns[iColIdx + 1].Width = currentColWidth;
      }
      clGeneralProfilerClient.EndOfMethod();
    }

    /// <summary>
    /// Tells `doUnMerge` whether the merge layout changed enough that the table must be replaced
    /// instead of split in place. It returns true when the counts differ or when any pair at the
    /// same index differs in any of its four bounds. The caller only invokes it after checking that
    /// `mPrevMergeDataList` is not null.
    /// </summary>
    private bool isMergeDiffWithPrev()
    {
      ProfilerClient clGeneralProfilerClient = new ProfilerClient();

      // the Merge Count is DIFFERENT - this is indication we have substantial changes to the slice
      // therefore we need to replace the table in the document
      bool bRet = false;
      // Taken when the new list is null or the counts differ. The result reduces to: new list
      // present, or old list present and non-empty. A null new list with an empty or null old list
      // gives false, while new count 2 against old count 3 gives true.
      if (mSlice.MergeDataList == null ||
          mPrevMergeDataList != null && mSlice.MergeDataList.Count != mPrevMergeDataList.Count)
      {
        // if those a zero or mergeData is NULL, things are fine
        // otherwise we are forcing table replacement
        bRet = mSlice.MergeDataList != null ||
                (mPrevMergeDataList != null && (mPrevMergeDataList == null || mPrevMergeDataList.Count != 0));
      }
      else
      {
        // Same counts: lists are compared index by index, so the same merges in a different order
        // also count as a change.
        for (int iIdx = 0; iIdx < mSlice.MergeDataList.Count; iIdx++)
        {
          CellRange newMerge = mSlice.MergeDataList[iIdx];
          CellRange oldMerge = mPrevMergeDataList[iIdx];
          // if any of the merge values are different, we must replace the table
          if (newMerge.mColEnd != oldMerge.mColEnd)
          {
            bRet = true;
            break;
          }
          if (newMerge.mColStart != oldMerge.mColStart)
          {
            bRet = true;
            break;
          }
          if (newMerge.mRowEnd != oldMerge.mRowEnd)
          {
            bRet = true;
            break;
          }
          if (newMerge.mRowStart != oldMerge.mRowStart)
          {
            bRet = true;
            break;
          }
        }
      }
      clGeneralProfilerClient.EndOfMethod();
      return bRet;
    }

    /// <summary>
    /// Applies one set of borders to every cell of a merge area. Slice coordinates are 0-based and
    /// Word's are 1-based, hence the +1. A merge from row 2 to row 4 gives `rowCount` 2 and visits
    /// table rows 3, 4 and 5. Cells that cannot be fetched are skipped.
    /// </summary>
    private void setBordersInUnmergedArea(CellRange mergeData, CellBorder[] borders)
    {
      ProfilerClient clGeneralProfilerClient = new ProfilerClient();

      int rowCount = Math.Abs(mergeData.mRowEnd - mergeData.mRowStart);
      int colCount = Math.Abs(mergeData.mColEnd - mergeData.mColStart);
      for (int iRowIdx = mergeData.mRowStart + 1; iRowIdx < mergeData.mRowStart + rowCount + 2; iRowIdx++)
        for (int iColIdx = mergeData.mColStart + 1; iColIdx < mergeData.mColStart + colCount + 2; iColIdx++)
        {
          try
          {
            Cell cell = mTable.Cell(iRowIdx, iColIdx);
            setCellBorders(cell, borders);
          }
          catch { }
        }
      clGeneralProfilerClient.EndOfMethod();
    }

    protected override void doUnMerge()
    {
      ProfilerClient clGeneralProfilerClient = new ProfilerClient();
      // Nothing was merged in the previous render, so there is nothing to split.
      if (mPrevMergeDataList == null)
      {
        clGeneralProfilerClient.EndOfMethod();
        return;
      }

      // the Merge Count is DIFFERENT - this is indication we have substantial changes to the slice
      // therefore we need to replace the table in the document
      bool forceReplace = isMergeDiffWithPrev();

      // Table size before splitting; any change caused by the splits means the grid no longer
      // matches and the table is replaced.
      int rowRef = mTable.Rows.Count;
      int columnRef = mTable.Columns.Count;
      bool firstColumnWasMerged = false;
      bool firstRowWasMerged = false;
      bool rowsMergeDetected = false, columnsMergedDetected = false;

      if (!forceReplace)
      {
        // if this is the original table, we can perform dynamics Row/Column deletion - not all rows and columns
        // but just RESIZE columns and rows
        int numRows = mTable.Rows.Count;
        int numCols = mTable.Columns.Count;
        // Each previous merge is split back into its original grid in place, while tracking the
        // first row touched by a column-spanning merge (`numRows`) and the first column touched by
        // a row-spanning merge (`numCols`), so that only rows and columns after them need their
        // sizes repaired.
        for (int idx = 0; idx < mPrevMergeDataList.Count; idx++)
        {
          CellRange prevCellRange = mPrevMergeDataList[idx];
          Cell splittingCell;
          try
          {
            // A missing top-left cell means the table no longer has the shape the merge list
            // describes, so the in-place path is abandoned.
            splittingCell = mTable.Cell(prevCellRange.mRowStart + 1, prevCellRange.mColStart + 1);
          }
          catch
          {
            forceReplace = true;
            break;
          }
          bool wasCleared = prevCellRange.mRowStart >= mSlice.Cells.GetLength(0) ||
             prevCellRange.mColStart >= mSlice.Cells.GetLength(1) ||
             mSlice.Cells[prevCellRange.mRowStart, prevCellRange.mColStart].mCellStyles == -1;

          // Spans are end minus start, not cell counts: a merge over columns 3 to 5 gives 2, and
          // `Split` below receives 2+1 = 3 columns.
          int localNumRows = Math.Abs(prevCellRange.mRowEnd - prevCellRange.mRowStart);
          int localNumCols = Math.Abs(prevCellRange.mColEnd - prevCellRange.mColStart);
          // The span test passes only when end and start differ by more than one.
          if (localNumCols > 1) // there is column span
          {
            numRows = prevCellRange.mRowStart < numRows ? prevCellRange.mRowStart : numRows;
            rowsMergeDetected = true;
          }
          if (localNumRows > 1) // there is row span
          {
            numCols = prevCellRange.mColStart < numCols ? prevCellRange.mColStart : numCols;
            columnsMergedDetected = true;
          }
          // A merge starting in row 0 that spans columns; this selects the special search for a
          // reference row below.
          if (prevCellRange.mRowStart == 0 && localNumCols > 1)
          {
            firstColumnWasMerged = true;
          }
          if (prevCellRange.mColStart == 0 && localNumRows > 1)
          {
            firstRowWasMerged = true;
          }
          // and unmerge back exactly the number of previously merged cells
          try
          {
            // A failed split is ignored here; the size comparison that follows catches the cases
            // where it changed the table's dimensions.
            splittingCell.Split(localNumRows + 1, localNumCols + 1);
          }
          catch { }
        }

        // Splitting must restore the grid without adding or removing rows or columns; otherwise
        // the table is rebuilt.
        if (rowRef != mTable.Rows.Count || columnRef != mTable.Columns.Count)
        {
          forceReplace = true;
        }

        if (!forceReplace && // if we can do some work
            rowsMergeDetected && // because rows were merged we need to fix column width
            numRows < mTable.Rows.Count) // we need to fix columns properties only in the column(s) that are not merged
        {
          // `iRow` acts as a flag: it stays non-negative when a reference row for column widths is
          // available and becomes -1 when widths are reset to auto instead.
          int iRow = numRows; // default columns were NOT merged at all
          int iCell = 0;
          // SetColumnWidth was performed - is 'first row was merged' ?
          if (firstColumnWasMerged)
          {
            iCell = 0;
            // Walks the column-spanning merges, pushing `iCell` past each one that starts at or
            // before it; merges ending at rows 0 and 1 move it 0 to 1 to 2, and a merge starting
            // after a gap ends the walk.
            foreach (CellRange prevMergeData in mPrevMergeDataList)
            {
              if (prevMergeData.mColStart != prevMergeData.mColEnd)
              {
                if (iCell < prevMergeData.mRowStart)
                  break;

                if (prevMergeData.mRowEnd >= iCell)
                {
                  iCell = prevMergeData.mRowEnd + 1;
                }
              }
            }

            // No unmerged row was found below the merged top rows, or it lies beyond the table, so
            // no reference row is available.
            if (iCell == 0 || iCell >= mTable.Rows.Count)
            {
              // use the first column therefore it is already fixed
              iRow = -1;
            }
            else
            {
              // `iCell` held the 0-based index of the first unmerged row; it is used as a Word row
              // number after this increment, so index 2 becomes row 3.
              iCell++;
            }
          }
          else
          {
            // Without a merge in the first row, row 1 supplies the reference widths.
            iCell = 1;
          }

          // iRowRef - row that is NOT merged or column that is ALREADY fixed
          // iColRef - column that contains all fixed rows - use it to fix NOT MERGED columns
          if (iRow != -1)
          {
            for (int iColIdx = 1; iColIdx <= mTable.Columns.Count; iColIdx++)
            {
              // Preferred width type and value of the reference row's cell in this column are
              // copied down to the rows after the first merged row.
              WdPreferredWidthType fixedType = mTable.Cell(iCell, iColIdx).PreferredWidthType;
              float fixedWidth = mTable.Cell(iCell, iColIdx).PreferredWidth;
              // need to fix all columns that are not already fixed
              iRow = numRows;
              // Starts at the row after `numRows` and stops before `Rows.Count`; with `numRows` 2
              // in a 6-row table it visits rows 3, 4 and 5.
              while(++iRow < mTable.Rows.Count)
              {
                if((mTable.Cell(iRow, iColIdx).PreferredWidthType != fixedType) ||
                    (fixedType != WdPreferredWidthType.wdPreferredWidthAuto &&  mTable.Cell(iRow, iColIdx).PreferredWidth != fixedWidth))
                {
                  mTable.Cell(iRow, iColIdx).PreferredWidthType = fixedType;
                  mTable.Cell(iRow, iColIdx).PreferredWidth = fixedWidth;
                }
              }
            }
          }
          else
          {
            // if all of the first row was merged we are reseting rows widths
            for(int iColIdx = 1; iColIdx < mTable.Columns.Count; iColIdx++ )
            {
              // Sets each column except the last to automatic preferred width.
              mTable.Columns[iColIdx].PreferredWidthType = WdPreferredWidthType.wdPreferredWidthAuto;
            }
          }

        }

        // Row-height counterpart of the column-width repair, driven by row-spanning merges and the
        // first column they touch.
        if (!forceReplace && // if we can do some work
          columnsMergedDetected && // because columnss were merged we need to fix row height
          numCols < mTable.Columns.Count) // we need to fix rowss properties only in the rows(s) that are not merged
        {
          // Used only as a flag: a positive value means a reference column was found, -1 means
          // heights are reset to auto.
          int iCol = numCols + 1; // default rows were NOT merged at all
          int iRow = 0;
          if (firstRowWasMerged)
          {
            iRow = 0;
            foreach (CellRange prevMergeData in mPrevMergeDataList)
            {
              if (prevMergeData.mRowStart != prevMergeData.mRowEnd)
              {
                if (iRow < prevMergeData.mColStart)
                  break;

                if (prevMergeData.mColEnd >= iRow)
                {
                  iRow = prevMergeData.mColEnd + 1;
                }
              }
            }

            if (iRow == 0 || iRow >= mTable.Columns.Count)
            {
              // use the first column therefore it is already fixed
              iCol = -1;
            }
            else
            {
              iRow++;
            }
          }
          else
          {
            iRow = 1;
          }

          // we only need to reset rows that are not merged - skip 0 row it is already fixed
          if (iCol > 0)
          {
            for (int iRowIdx = 1; iRowIdx <= mTable.Rows.Count; iRowIdx++)
            {
              // A row whose rule or height reads 9999999 takes the rule and height of its cell in
              // the reference column `iRow`, so only rows with such a row-level value are changed.
              if (mTable.Rows[iRowIdx].HeightRule == (WdRowHeightRule)9999999 ||
                   ((mTable.Rows[iRowIdx].HeightRule != WdRowHeightRule.wdRowHeightAuto) &&
                    mTable.Rows[iRowIdx].Height == 9999999))
              {
                // `iRow` holds a Word column number at this point, chosen above in the same way as
                // `iCell` was for rows.
                WdRowHeightRule rule = mTable.Cell(iRowIdx, iRow).HeightRule;
                float height = mTable.Cell(iRowIdx, iRow).Height;
                mTable.Rows[iRowIdx].HeightRule = rule;
                mTable.Rows[iRowIdx].Height = height;
              }
            }
          }
          else
          {
            // Sets each row except the last to automatic height.
            for (int iRowIdx = 1; iRowIdx < mTable.Rows.Count; iRowIdx++)
            {
              mTable.Rows[iRowIdx].HeightRule = WdRowHeightRule.wdRowHeightAuto;
            }
          }
        }
      }

      // The in-place path ends by emptying the cells; a failure there falls back to full
      // replacement.
      if (!forceReplace)
      {
        //no replacing of the whole table
        try
        {
          clearTable();
        }
        catch
        {
          forceReplace = true;
        }
      }
      // Replacement rebuilds the table through `createTable`, which recomputes the rows and
      // columns from the slice.
      if (forceReplace)
      {
        // we need to replace the table in the document
        if ((mRenderFlags & RENDER_FLAG_RECREATE) != RENDER_FLAG_RECREATE)
        {
          // there is not much that we can do
          mRenderFlags |= RENDER_FLAG_RECREATE;
        }
        // The recreate bit set just before makes `setRowHeightColWidth` zero the paddings and
        // apply the slice's own sizes to the rebuilt table.
        ForceReplaceTable();
      }
      clGeneralProfilerClient.EndOfMethod();
    }

    /// <summary>
    /// Deletes the bound table and creates a fresh one at the same document position. The start
    /// offset is read before `Delete`, because the table's range no longer exists afterwards. The
    /// caret is then collapsed there, so `createTable` inserts at the old spot.
    /// </summary>
    private void ForceReplaceTable()
    {
      Microsoft.Office.Interop.Word.Range oRange = mTable.Range;
      int tableStart = mTable.Range.Start;   //word specific, update on each run
      mTable.Delete();
      oRange = mDocument.ActiveWindow.Selection.Range;
      oRange.Start = tableStart;
      oRange.End = tableStart;
      oRange.Select();
      createTable();
    }

    // adjust the table to the size of slice
    protected override void adjustTableRowsCols()
    {
      // Rows are adjusted before columns, and each step may prompt the user and cut the slice.
      try
      {
        adjustTableRows();
        adjustTableCols();
      }
      catch (ApplicationException appEx)
      {
        // Only the user's cancel, recognised by its message text, propagates; any other
        // `ApplicationException` is swallowed and the table is left as adjusted so far.
        if (appEx.Message == Strings.STR_CANCELED_BY_USER)
          throw appEx;
      }
      catch
      {
        // something went wrong lets process the whole slice
        if ((mRenderFlags & RENDER_FLAG_FIELDS) ==
           RENDER_FLAG_FIELDS)
        {
          // In fields mode the user is told a disruptive change happened before the table is
          // rebuilt.
          CommonUtils.MessageBoxCultured.Show(
            Strings.STR_DISRUPTIVE_CHANGE,
            Strings.STR_CAPTION,
            MessageBoxButtons.OK,
            MessageBoxIcon.Exclamation);
        }
        // Any other failure while resizing leads to rebuilding the table from the slice.
        ForceReplaceTable();
      }
      // if the table does not fit into one page, disable 'Text wrap' for table
      if (mTable.Cell(1, 1).Range.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdActiveEndPageNumber) <
        mTable.Cell(mSlice.Cells.GetLength(0), mSlice.Cells.GetLength(1)).Range.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdActiveEndPageNumber))
      {
        // Uses the slice's full dimensions to address the last cell, so the check expects a table
        // at least that large.
        mTable.Rows.WrapAroundText = 0;
      }
    }

    // change the rows number depending on the mSlice size
    private void adjustTableRows()
    {
      // Grows or shrinks the bound table to the slice's row count, after the user may have capped
      // it at 500. Rows are added at the end and removed from the end, so existing top rows keep
      // their formatting.
      ProfilerClient clGeneralProfilerClient = new ProfilerClient();
      // new numRows
      int numRows = mSlice.Cells.GetLength(0);
      // new numCols
      int numCols = mSlice.Cells.GetLength(1);
      // A Cancel answer throws from here, before any row is added or removed.
      DialogResult drUserChoice = CheckRowsNumber(ref numRows);

      // we continue to work with the user choice
      if (DialogResult.Yes == drUserChoice)
      {
        // we continue to work with the user choice
        if (MAX_ROWS_COUNT < mSlice.Cells.GetLength(0))
        {
          CutSlice(numRows, numCols);
        }
      }

      // For a 10-row table and a 7-row slice, 3 rows are deleted, always taking the current last
      // row.
      if (numRows > mTable.Rows.Count)
      {
        int cnt = numRows - mTable.Rows.Count;
        for (int idx = 0; idx < cnt; idx++)
        {
          mTable.Rows.Add();
        }
      }
      else
      {
        // remove redundant rows
        int cnt = mTable.Rows.Count - numRows;
        for (int idx = 0; idx < cnt; idx++)
        {
          mTable.Rows[mTable.Rows.Count].Delete();
        }
      }
      clGeneralProfilerClient.EndOfMethod();
    }

    // change the columns number depending on the mSlice size
    private void adjustTableCols()
    {
      // Column counterpart of `adjustTableRows`, with a 63-column cap when the user answers OK.
      ProfilerClient clGeneralProfilerClient = new ProfilerClient();
      // new numRows
      int numRows = mSlice.Cells.GetLength(0);
      // new numCols
      int numCols = mSlice.Cells.GetLength(1);
      // A Cancel answer throws from here, before any column changes.
      DialogResult drUserChoice = CheckColsNumber(ref numCols);

      // we continue to work with the user choice
      if (DialogResult.OK == drUserChoice)
      {
        // we continue to work with the user choice
        if (MAX_COLS_COUNT < mSlice.Cells.GetLength(1))
        {
          CutSlice(numRows, numCols);
        }
      }

      if (numCols > mTable.Columns.Count)
      {
        int cnt = numCols - mTable.Columns.Count;
        for (int idx = 0; idx < cnt; idx++)
        {
          mTable.Columns.Add();
        }
      }
      else
      {
        // remove redundant columns 
        int cnt = mTable.Columns.Count - numCols;
        for (int idx = 0; idx < cnt; idx++)
        {
          // Always deletes the current last column, so for a 10-column table and an 8-column
          // slice, columns 10 and then 9 are removed.
          mTable.Columns[mTable.Columns.Count].Delete();
        }
      }
      clGeneralProfilerClient.EndOfMethod();
    }


    /// <summary>
    /// Switches Word screen redrawing for the application owning the table; without a bound table
    /// the call does nothing.
    /// </summary>
    public override void SetScreenUpdate(bool update)
    {
      if (mTable != null)
      {
        mTable.Application.ScreenUpdating = update;
      }
    }

    /// <summary>
    /// Writes slice cell (`rowIndex`-1, `colIndex`-1) into Word cell (`rowIndex`, `colIndex`),
    /// because Word is 1-based and the slice is 0-based.
    /// </summary>
    protected override void setCellText(int rowIndex, int colIndex)
    {
      Microsoft.Office.Interop.Word.Cell cell = mTable.Cell(rowIndex, colIndex);
      // Outside fields mode, a cell holding exactly one field gets the text as that field's
      // result, keeping the field itself.
      if ((mRenderFlags & RENDER_FLAG_FIELDS) != RENDER_FLAG_FIELDS &&
      cell.Range.Fields != null && cell.Range.Fields.Count == 1)
      {
        cell.Range.Fields[1].Result.Text = mSlice.Cells[rowIndex - 1, colIndex - 1].mText;
      }
      else
      {
        Microsoft.Office.Interop.Word.Range range = cell.Range;
        // Cell (1,1) carries the ID field, so its text must go after the field rather than
        // overwrite it.
        if (rowIndex == 1 && colIndex == 1 && cell.Range.Fields != null && cell.Range.Fields.Count == 1)
        {
          // When the field result reaches the end of the cell, the text is appended; otherwise the
          // written range starts just past the field result.
          if (cell.Range.Fields[1].Result.End == cell.Range.End)
          {
            range.InsertAfter(mSlice.Cells[rowIndex - 1, colIndex - 1].mText);
            return;
          }
          else
            range.Start = cell.Range.Fields[1].Result.End + 1;
        }
        // Assigning `Text` replaces the range's content, which in cells other than (1,1) is the
        // whole cell.
        range.Text = mSlice.Cells[rowIndex - 1, colIndex - 1].mText;
        if (mSlice.Cells[rowIndex - 1, colIndex - 1].mType == CellType.CELL_URL)
        {
          // URL cells get a hyperlink over the written text whose address is the cell's `mValue`,
          // not its display text.
          range.Hyperlinks.Add(range, mSlice.Cells[rowIndex - 1, colIndex - 1].mValue);
        }
      }
    }

    /// <summary>
    /// Writes `mTableID` as the code of a field at the start of cell (1,1) while keeping the cell's
    /// visible text. The text is saved without the end-of-cell characters (carriage return and
    /// BEL), the cell is emptied and selected, and any single remaining field is reused; otherwise
    /// the fields are removed and a new one is created.
    /// </summary>
    protected void setTableID()
    {
      Cell cell = mTable.Cell(1, 1);
      string bookmarkText = cell.Range.Text;
      // The cell's `Range.Text` ends with carriage return and BEL, which would otherwise be
      // re-inserted as literal text.
      bookmarkText = bookmarkText.TrimEnd(new char[] { '\r', '\x0007' });
      cell.Range.Text = "";
      cell.Range.Select();
      Microsoft.Office.Interop.Word.Selection selection = mTable.Application.Selection;
      // An existing single field only needs its code replaced and its result cleared.
      if (selection.Fields != null && selection.Fields.Count == 1)
      {
        selection.Fields[1].Code.Text = mTableID;
        selection.Fields[1].Result.Text = "";
      }
      else
      {
        // Leftover fields are removed so exactly one ID field remains for `findExistingTable` to
        // match.
        if (selection.Fields != null && selection.Fields.Count > 0)
        {
          foreach (Microsoft.Office.Interop.Word.Field field in selection.Fields)
          {
            field.Delete();
          }
        }

        selection.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseStart);
        // A formula field is inserted only to obtain a field object; its code is replaced with the
        // table ID on the next lines.
        selection.InsertFormula("=0", Type.Missing);
        Microsoft.Office.Interop.Word.Field wField = selection.PreviousField();
        wField.Code.Text = mTableID;
        // The visible text saved at the start goes back after the new field.
        selection.InsertAfter(bookmarkText);
      }
    }

    /// <summary>
    /// Needs a bound table; the base class records the ID and `setTableID` then writes it into the
    /// table's ID field.
    /// </summary>
    public override void SetTableId(string id)
    {
      if (mTable == null)
        throw new InvalidOperationException(NO_TABLE_ERROR);

      base.SetTableId(id);
      setTableID();
    }
    /// <summary>
    /// Re-runs autofit while keeping sizes the user fixed. It records explicit row heights and
    /// explicit column preferred widths, plus the sum of first-cell widths as a fallback table
    /// width, toggles autofit, and then restores the table width, row heights and column widths in
    /// points. In recreate mode it also zeroes padding and spacing and applies the slice's own row
    /// heights and column widths.
    /// </summary>
    protected override void setRowHeightColWidth()
    {
      Dictionary<int, float> rowHeights = new Dictionary<int, float>();
      foreach (Row row in mTable.Rows)
      {
        if (row.HeightRule != WdRowHeightRule.wdRowHeightAuto)
        {
          // Rows reading 9999999 for rule or height take their first cell's height instead.
          if (row.HeightRule != (WdRowHeightRule)9999999 &&
              row.Height != 9999999)

          {
            rowHeights.Add(row.Index, row.Height);
          }
          else
          {
            rowHeights.Add(row.Index, row.Cells[1].Height);
          }
        }
      }
      // Columns without automatic width are recorded; a column reading 9999999 for type or width
      // uses its first cell's width.
      Dictionary<int, float> colWiths = new Dictionary<int, float>();
      float columnSum = 0;
      try
      {
        foreach (Column col in mTable.Columns)
        {
          if (col.PreferredWidthType != WdPreferredWidthType.wdPreferredWidthAuto)
          {
            if (col.PreferredWidthType == (WdPreferredWidthType)9999999 ||
                col.PreferredWidth == 9999999)
            {
              colWiths.Add(col.Index, col.Cells[1].Width);
            }
            else
            {
              colWiths.Add(col.Index, col.PreferredWidth);
            }
          }
          // Sum of first-cell widths, kept as the table width when the table's own preferred width
          // reads 9999999.
          columnSum += col.Cells[1].Width;
        }
      }
      catch
      {
        // -1 marks that the sum could not be computed, so it is not used below.
        columnSum = -1;
      }

      // autofit may have changed the rows and columns so lets workaround it
      float prefferedTableWidth = mTable.PreferredWidth;
      // Table-level preferred width is saved before autofit may change it.
      WdPreferredWidthType prefferedTablWidthType = mTable.PreferredWidthType;

      // Turning autofit off and on again before `AutoFitBehavior` makes Word lay the table out
      // afresh.
      mTable.AllowAutoFit = false;
      mTable.AllowAutoFit = true;
      mTable.AutoFitBehavior(Microsoft.Office.Interop.Word.WdAutoFitBehavior.wdAutoFitContent);
      // An automatic table width needs no restoring; otherwise the type is restored, with the
      // saved width or, failing that, the column sum.
      if (prefferedTablWidthType != WdPreferredWidthType.wdPreferredWidthAuto)
      {
        mTable.PreferredWidthType = prefferedTablWidthType;
        if (prefferedTableWidth != 9999999)
        {
          mTable.PreferredWidth = prefferedTableWidth;
        }
        else if (columnSum != -1)
        {
          mTable.PreferredWidth = columnSum;
        }
      }


      // Recorded heights are applied after autofit so they override whatever autofit chose.
      foreach (KeyValuePair<int, float> rowIdx in rowHeights)
      {
        mTable.Rows[rowIdx.Key].Height = rowIdx.Value;
      }

      // Restored widths are always given as points, whatever type they had before.
      foreach (KeyValuePair<int, float> colIdx in colWiths)
      {
        mTable.Columns[colIdx.Key].PreferredWidthType = WdPreferredWidthType.wdPreferredWidthPoints;
        mTable.Columns[colIdx.Key].PreferredWidth = colIdx.Value;
      }
      // Set table margins and col widths if required
      if ((mRenderFlags & RENDER_FLAG_RECREATE) == RENDER_FLAG_RECREATE)
      {
        // Recreate mode only: padding and spacing are cleared, and slice sizes (0-based keys,
        // hence +1) are applied, with failures for single rows or columns ignored.
        mTable.LeftPadding = 0;
        mTable.RightPadding = 0;
        mTable.TopPadding = 0;
        mTable.BottomPadding = 0;
        mTable.Spacing = 0;
        // A slice entry {0: 18} sets Word row 1 to a height of 18.
        foreach (KeyValuePair<int, int> row in mSlice.RowHeight)
          try
          {
            mTable.Rows[row.Key + 1].Height = row.Value;
          }
          catch{}
        foreach (KeyValuePair<int, int> col in mSlice.ColWidth)
          try
          {
            // Widths above 20 are set directly; smaller ones become preferred widths in points, so
            // {2: 15} gives column 3 a preferred width of 15.
            if (col.Value > 20)
            {
              mTable.Columns[col.Key + 1].Width = col.Value;
            }
            else
            {
              mTable.Columns[col.Key + 1].PreferredWidthType = WdPreferredWidthType.wdPreferredWidthPoints;
              mTable.Columns[col.Key + 1].PreferredWidth = col.Value;
            }
          }
          catch{}
      }
    }

    /// <summary>
    /// Finishes a render. It writes the ID field in fields mode, places the caret just after the
    /// table, steps past it unless a page break follows, makes sure a text-wrapping break precedes
    /// the caret, and applies the slice's table style options.
    /// </summary>
    protected override void postProcessTable()
    {
      ProfilerClient clGeneralProfilerClient = new ProfilerClient();
      // if we need to set custom table Id
      if ((mRenderFlags & RENDER_FLAG_FIELDS) == RENDER_FLAG_FIELDS)
      {
        setTableID();
      }

      // Selecting the last cell and extending to the table end, then collapsing, puts the caret
      // right after the table.
      mTable.Range.Cells[mTable.Range.Cells.Count].Range.Select();

      Microsoft.Office.Interop.Word.Selection selection = mTable.Application.Selection;
      selection.MoveEnd(Microsoft.Office.Interop.Word.WdUnits.wdTable);
      selection.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);

      // if paste within Header/Footer, Textbox or HTML documents, the Selection.Appication_Event doesnot work
      // so we wont explicitly deal with the pagebreaks in this case
      bool needInsertBreak = false;
      // Reading the next character can fail in some stories, so the check is wrapped and defaults
      // to no page break.
      try
      {
        Range checkPageBreakRange = selection.Range;
        checkPageBreakRange.End = checkPageBreakRange.End + 1;
        // A form-feed character directly after the table means a page break follows; the caret
        // then stays put instead of stepping past it.
        if (checkPageBreakRange.Text.Contains("\f"))
        {
          needInsertBreak = true;
        }
      }
      catch { }

      // A table with text wrapping is passed by moving right, and one without wrapping by moving
      // down a line, mirroring `moveSelectionOutOfTable`.
      if (!needInsertBreak)
      {
        if (mTable.Rows.WrapAroundText != 0)
        {
          selection.MoveRight();
        }
        else
        {
          selection.MoveDown(Microsoft.Office.Interop.Word.WdUnits.wdLine);
        }
      }
      selection.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
      // Defaults to inserting a break; it is skipped only when the previous character is read and
      // found to be a vertical tab, the character a text-wrapping break leaves.
      bool needInsertBreak2 = true;

      // if paste within Header/Footer, Textbox or HTML documents, the Selection.Appication_Event doesnot work
      // so we wont explicitly deal with the pagebreaks in this case
      try
      {
        Range pageBreakRange2 = selection.Range;
        pageBreakRange2.Start = pageBreakRange2.Start - 1;
        pageBreakRange2.End = pageBreakRange2.Start + 1;
        // The range is narrowed to the single character before the caret.
        needInsertBreak2 = !pageBreakRange2.Text.Contains("\v");

      }
      catch { needInsertBreak2 = true; }

      // The break keeps later typing off the table's own line, and the vertical-tab check stops
      // repeated renders from stacking breaks.
      if (needInsertBreak2)
      {
        selection.InsertBreak(Microsoft.Office.Interop.Word.WdBreakType.wdTextWrappingBreak);
      }

      // Word's style options for header row, total row, first and last column and banding are
      // copied from the slice's table style.
      mTable.ApplyStyleHeadingRows = mSlice.TableStyle.mHeaderRow;
      mTable.ApplyStyleLastRow = mSlice.TableStyle.mTotalRow;
      mTable.ApplyStyleFirstColumn = mSlice.TableStyle.mFirstColumn;
      mTable.ApplyStyleLastColumn = mSlice.TableStyle.mLastColumn;
      mTable.ApplyStyleRowBands = mSlice.TableStyle.mBandedRows;
      mTable.ApplyStyleColumnBands = mSlice.TableStyle.mBandedColumns;
      // No-spacing style removes paragraph spacing before and after and forces single line spacing
      // in every cell.
      if (mSlice.TableStyle.mNoSpacing)
      {
        mTable.Range.ParagraphFormat.SpaceAfter = 0;
        mTable.Range.ParagraphFormat.SpaceBefore = 0;
        mTable.Range.ParagraphFormat.LineSpacingRule = WdLineSpacing.wdLineSpaceSingle;
      }
      clGeneralProfilerClient.EndOfMethod();
    }

    protected override object getTable()
    {
      return mTable;
    }

    /// <summary>
    /// Without `AddToSelection` the table alone is selected; with it, the selection is widened to
    /// cover both itself and the table, but only when the current selection already contains a
    /// table.
    /// </summary>
    public override void selectTable(bool AddToSelection)
    {
      if (mTable != null)
      {
        if (!AddToSelection)
        {
          mTable.Select();
        }
        else
        {
          Selection sel = mTable.Application.Selection;
          if (sel.Tables.Count > 0)
          {
            Range range = sel.Range;
            // The union takes the smaller start and larger end, so a selection 100..150 and a
            // table 120..300 become 100..300.
            int start = sel.Range.Start < mTable.Range.Start ? sel.Range.Start : mTable.Range.Start;
            int end = sel.Range.End < mTable.Range.End ? mTable.Range.End : sel.Range.End;
            sel.SetRange(start, end);
          }
        }
      }
    }

    /// <summary>
    /// Maps a border weight in points to the largest Word line width not above it: 1.2 gives 1 pt,
    /// 2.0 gives 1.5 pt, 7 gives 6 pt, and anything below 0.5, including negatives, gives 0.25 pt.
    /// </summary>
    private static WdLineWidth borderWeightToLineWidth(float borderWeight)
    {
      if (borderWeight >= 6f) {
        return WdLineWidth.wdLineWidth600pt;
      }
      if (borderWeight >= 4.5f) {
        return WdLineWidth.wdLineWidth450pt;
      }
      if (borderWeight >= 3f) {
        return WdLineWidth.wdLineWidth300pt;
      }
      if (borderWeight >= 2.25f) {
        return WdLineWidth.wdLineWidth225pt;
      }
      if (borderWeight >= 1.50f) {
        return WdLineWidth.wdLineWidth150pt;
      }
      if (borderWeight >= 1.00f) {
        return WdLineWidth.wdLineWidth100pt;
      }
      if (borderWeight >= 0.75f) {
        return WdLineWidth.wdLineWidth075pt;
      }
      if (borderWeight >= 0.50f) {
        return WdLineWidth.wdLineWidth050pt;
      }
      // Every real number has been handled by now; only NaN fails all the comparisons and reaches
      // the 1 pt default.
      if (borderWeight < 0.5f) {
        return WdLineWidth.wdLineWidth025pt;
      }
      else {
        return WdLineWidth.wdLineWidth100pt;
      }
    }

    /// <summary>
    /// Translates the style names used in `CellBorder`; matching is case-sensitive, and unknown
    /// names or null fall back to a single solid line.
    /// </summary>
    private static Microsoft.Office.Interop.Word.WdLineStyle lineStyleToWkLineStyle(string lineStyle)
    {
      switch (lineStyle)
      {
        case "none":
          return WdLineStyle.wdLineStyleNone;
        case "solid":
          return WdLineStyle.wdLineStyleSingle;
        case "dotted":
          return WdLineStyle.wdLineStyleDot;
        case "double":
          return WdLineStyle.wdLineStyleDouble;
        case "dash":
          return WdLineStyle.wdLineStyleDashLargeGap;
        case "dashdot":
          return WdLineStyle.wdLineStyleDashDot;
        case "dashdotdot":
          return WdLineStyle.wdLineStyleDashDotDot;
        default:
          return WdLineStyle.wdLineStyleSingle;
      }
    }

    /// <summary>
    /// Applies a 4-element border array to a cell in left, top, right, bottom order; a shorter
    /// array throws `IndexOutOfRangeException`.
    /// </summary>
    private void setCellBorders(Cell cell, CellBorder[] borders)
    {
      ProfilerClient clGeneralProfilerClient = new ProfilerClient();

      setCellBorder(cell.Borders[WdBorderType.wdBorderLeft], borders[0]);
      setCellBorder(cell.Borders[WdBorderType.wdBorderTop], borders[1]);
      setCellBorder(cell.Borders[WdBorderType.wdBorderRight], borders[2]);
      setCellBorder(cell.Borders[WdBorderType.wdBorderBottom], borders[3]);

      clGeneralProfilerClient.EndOfMethod();
    }

    /// <summary>
    /// Brings one Word border in line with a `CellBorder` description, writing only the properties
    /// that differ, because each interop write is costly.
    /// </summary>
    private void setCellBorder(Microsoft.Office.Interop.Word.Border borderObject, CellBorder borderStyle)
    {
      ProfilerClient clGeneralProfilerClient = new ProfilerClient();

      // An explicit invisible flag returns before touching the border, so the Word border keeps
      // its current state.
      if (borderStyle.IsPropertySet(CellBorderFlags.Visible) && borderStyle.Visible == false)
      {
        return;
      }
      // Style "none" hides the border and skips colour and width, which do not apply to a hidden
      // line.
      if (borderStyle.IsPropertySet(CellBorderFlags.Style)
          && lineStyleToWkLineStyle(borderStyle.Style) == WdLineStyle.wdLineStyleNone)
      {
        borderObject.Visible = false;
        return;
      }
      if (borderObject.Visible != true)
      {
        borderObject.Visible = true;
      }

      WdLineStyle newLineStyle = lineStyleToWkLineStyle(borderStyle.Style);
      WdLineStyle currentLineStyle = borderObject.LineStyle;
      // When the style changes, it is first reset to none and then given the new style.
      if (currentLineStyle != newLineStyle)
      {
        if (currentLineStyle != WdLineStyle.wdLineStyleSingle ||
          newLineStyle != WdLineStyle.wdLineStyleSingle)
        {
          borderObject.LineStyle = WdLineStyle.wdLineStyleNone;
        }
        borderObject.LineStyle = newLineStyle;
      }

      // Colour is compared as an integer, because the `CellBorder` colour is used directly as a
      // `WdColor` value.
      if ((int)(borderObject.Color) != borderStyle.Color)
      {
        borderObject.Color = (WdColor)borderStyle.Color;
      }
      // Word may refuse a width for some line styles, so a failed width write is ignored and the
      // old width stays.
      WdLineWidth newLineWidth = borderWeightToLineWidth(borderStyle.Width);
      if (borderObject.LineWidth != newLineWidth)
      {
        try
        {
          borderObject.LineWidth = newLineWidth;
        }
        catch { }
      }
      clGeneralProfilerClient.EndOfMethod();
    }

    /// <summary>
    /// Re-creates the slice's merged areas in the Word table. Each range is normalised so start is
    /// not after end, every cell except the top-left is emptied, and the top-left cell is merged
    /// with the bottom-right. A merge that fails is skipped without stopping the others.
    /// </summary>
    protected override void mergeCells()
    {
      ProfilerClient clGeneralProfilerClient = new ProfilerClient();
      if (mSlice.MergeDataList == null || mSlice.MergeDataList.Count == 0)
      {
        clGeneralProfilerClient.EndOfMethod();
        return;
      }

      // Merges are applied from the last list entry to the first.
      for (int k = mSlice.MergeDataList.Count - 1; k > -1; k--)
        try
        {
          // Working on a copy keeps the swaps below from altering the slice's merge list, which is
          // also compared with the previous list in `isMergeDiffWithPrev`.
          CellRange cr = mSlice.MergeDataList[k].DeepCopy();
          // Reversed bounds are swapped, so a range from column 5 to column 2 becomes 2 to 5.
          if (cr.mColEnd < cr.mColStart)
          {
            int temp = cr.mColEnd;
            cr.mColEnd = cr.mColStart;
            cr.mColStart = temp;
          }
          if (cr.mRowEnd < cr.mRowStart)
          {
            int temp = cr.mRowEnd;
            cr.mRowEnd = cr.mRowStart;
            cr.mRowStart = temp;
          }
          Cell topLeft = mTable.Cell(cr.mRowStart + 1, cr.mColStart + 1);
          Cell bottomRight = mTable.Cell(cr.mRowEnd + 1, cr.mColEnd + 1);
          // Emptying the other cells first leaves only the top-left cell's text in the merged
          // cell.
          for (int i = cr.mRowStart; i <= cr.mRowEnd; i++)
            for (int j = cr.mColStart; j <= cr.mColEnd; j++)
            {
              if (i != cr.mRowStart || j != cr.mColStart)
              {
                mTable.Cell(i + 1, j + 1).Range.Text = "";
              }
            }
          // Merging needs both corner cells, which were fetched before the other cells were
          // emptied.
          topLeft.Merge(bottomRight);
        }
        catch { }
      // exceptions from merge are already handled in the renderer so we can ignore them here(styling)
      clGeneralProfilerClient.EndOfMethod();
    }

    /// <summary>
    /// Selects a rectangular block of cells, using the range's coordinates directly as 1-based Word
    /// cell indices. A single row is selected start to end. For several rows, the first row's span
    /// is extended to whole columns with `SelectColumn` and then trimmed at the top or bottom
    /// unless the block touches the first or last row.
    /// </summary>
    private Microsoft.Office.Interop.Word.Selection SelectRange(CellRange range)
    {
      Cell topLeft = mTable.Cell(range.mRowStart, range.mColStart);
      Cell bottomRight = mTable.Cell(range.mRowEnd, range.mColEnd);
      Microsoft.Office.Interop.Word.Range wordRange = topLeft.Range;
      Microsoft.Office.Interop.Word.Selection selection = wordRange.Application.Selection;
      // Example: rows 2 to 4, columns 1 to 2 in a 6-row table selects columns 1 and 2 fully, then
      // moves the start to cell (2,1) and the end to the end of cell (4,2).
      if (range.mRowStart != range.mRowEnd)
      {
        Cell columnEnd = mTable.Cell(range.mRowStart, range.mColEnd);
        selection.SetRange(wordRange.Start, columnEnd.Range.End);
        selection.SelectColumn();
        // A block starting in row 1 keeps the selection from the top of the column, so no trim is
        // needed there.
        if (range.mRowStart != 1)
        {
          selection.Start = wordRange.Start;
        }
        if (range.mRowEnd != mTable.Rows.Count)
        {
          selection.End = bottomRight.Range.End;
        }
      }
      else
      {
        selection.SetRange(wordRange.Start, bottomRight.Range.End);
      }
      return selection;
    }

    /// <summary>
    /// Selects each cell range grouped under a style key and calls `func` with the row and column
    /// counts and the style looked up in `mCellStylesMap`. Counts are inclusive, so rows 3 to 5
    /// give 3. A failing range is skipped and the others still get styled.
    /// </summary>
    private void applyParcialStyle2Range(
      SortedDictionary<int, List<CellRange>> parcialStyles,
      styleApplicationFunc func)
    {
      foreach (KeyValuePair<int, List<CellRange>> bg_range in parcialStyles)
      {
        // Key -1 marks ranges that have no style and is skipped.
        if (bg_range.Key != -1)
        {
          for (int i = 0; i < bg_range.Value.Count; i++)
          {
            Microsoft.Office.Interop.Word.Selection sel = SelectRange(bg_range.Value[i]);
            try
            {
              // `sel` is passed by reference because the delegates receive it that way, although
              // each call gets a freshly selected block.
              func(1 + bg_range.Value[i].mRowEnd - bg_range.Value[i].mRowStart,
                1 + bg_range.Value[i].mColEnd - bg_range.Value[i].mColStart, ref sel, mCellStylesMap[bg_range.Key]);
            }
            catch { }
          }
        }
      }
    }


    /// <summary>
    /// Applies the slice's cell styles range by range: background, font, alignment, borders, indent
    /// and wrapping, then plain text colours. Each category comes from its own range map, which
    /// groups cell blocks by style key.
    /// </summary>
    protected override void setCellStyles()
    {
      // Formatting alone leaves the table merged, and a merged Word row holds fewer cells than the
      // grid the style ranges address: the merges are split here, as doUnMerge does, and
      // mergeCells joins them again.
      if ((mRenderFlags & RENDER_DATA) != RENDER_DATA && mPrevMergeDataList != null)
        foreach (CellRange merge in mPrevMergeDataList)
          try
          {
            mTable.Cell(merge.mRowStart + 1, merge.mColStart + 1).Split(Math.Abs(merge.mRowEnd - merge.mRowStart) + 1, Math.Abs(merge.mColEnd - merge.mColStart) + 1);
          }
          catch { }

      // Set cell bg color
      applyParcialStyle2Range(m_bgRanges, delegate(int numRows, int numCols, ref Microsoft.Office.Interop.Word.Selection sel,
        CellStyles styles)
      {
        if (styles.IsPropertySet(CellStyleFlags.BgColor))
        {
          // The shading is set to automatic first and then to the wanted colour, so the final
          // write always assigns the new value.
          sel.Shading.BackgroundPatternColor = WdColor.wdColorAutomatic;
          sel.Shading.BackgroundPatternColor = (WdColor)styles.BgColor;
        }
      });

      // Set cell font props
      applyParcialStyle2Range(m_fontRanges, delegate(int numRows, int numCols, ref Microsoft.Office.Interop.Word.Selection sel,
        CellStyles styles)
      {
        // Only properties whose flag is set are written; the others keep what the cell already
        // has.
        if (styles.IsPropertySet(CellStyleFlags.FontFamily)) sel.Font.Name = styles.FontFamily;
        if (styles.IsPropertySet(CellStyleFlags.FontSize)) sel.Font.Size = (float)styles.FontSize;
        if (styles.IsPropertySet(CellStyleFlags.FontItalic)) sel.Font.Italic = styles.FontItalic ? 1 : 0;
        if (styles.IsPropertySet(CellStyleFlags.FontBold)) sel.Font.Bold = styles.FontBold ? 1 : 0;
        // Underlined maps to Word underline value 1 and not underlined to 0.
        if (styles.IsPropertySet(CellStyleFlags.FontUnderlined)) sel.Font.Underline = (WdUnderline)(styles.FontUnderlined ? Convert.ToInt32(1) : Convert.ToInt32(0));
        if (styles.IsPropertySet(CellStyleFlags.FontStrikeThrough)) sel.Font.StrikeThrough = styles.FontStrikeThrough ? 1 : 0;
        if (styles.IsPropertySet(CellStyleFlags.TextColor)) sel.Font.Color = (WdColor)styles.TextColor;
      });

      // Set alignment
      applyParcialStyle2Range(m_alignmentRanges, delegate(int numRows, int numCols, ref Microsoft.Office.Interop.Word.Selection sel,
        CellStyles styles)
      {
        if (styles.IsPropertySet(CellStyleFlags.VAlign))
        {
          switch (styles.VAlign)
          {
            case VAlign.ATop: sel.Cells.VerticalAlignment = WdCellVerticalAlignment.wdCellAlignVerticalTop;
              break;
            case VAlign.ABottom: sel.Cells.VerticalAlignment = WdCellVerticalAlignment.wdCellAlignVerticalBottom;
              break;
            case VAlign.ACenter: sel.Cells.VerticalAlignment = WdCellVerticalAlignment.wdCellAlignVerticalCenter;
              break;
          }
        }

        if (styles.IsPropertySet(CellStyleFlags.HAlign))
        {
          switch (styles.HAlign)
          {
            case HAlign.ALeft: sel.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
              break;
            case HAlign.ACenter: sel.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
              break;
            case HAlign.ARight: sel.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphRight;
              break;
          }
        }
      });

      // Set borders
      applyParcialStyle2Range(m_borderRanges, new styleApplicationFunc(setBordersEx));

      applyParcialStyle2Range(m_miscRanges, delegate(int numRows, int numCols, ref Microsoft.Office.Interop.Word.Selection sel,
        CellStyles styles)
      {
        // The indent is scaled by 10 before being written to Word's left indent, so a style value
        // of 2 gives 20.
        if (styles.IsPropertySet(CellStyleFlags.LeftIndent))
          sel.ParagraphFormat.LeftIndent = ((float)styles.LeftIndent) * 10;
        if (styles.IsPropertySet(CellStyleFlags.WordWrap))
          sel.ParagraphFormat.WordWrap = styles.WordWrap ? 1 : 0;
      });

      // Set simple colored text ranges - this is a fall back function
      foreach (KeyValuePair<int, List<CellRange>> fs_range in m_coloredRanges)
      {
        // Text colour ranges keyed directly by colour value rather than by style key; failures on
        // single ranges are ignored.
        for (int i = 0; i < fs_range.Value.Count; i++)
        {
          Microsoft.Office.Interop.Word.Selection sel = SelectRange(fs_range.Value[i]);
          try
          {
            sel.Font.Color = (WdColor)fs_range.Key;
          }
          catch { }
        }
      }
    }

    /// <summary>
    /// Writes the four outside borders of the current selection from the style's border array, in
    /// left, top, right, bottom order.
    /// </summary>
    void applyOuterBordersStyle(ref Borders borders, ref CellStyles styles)
    {
      setCellBorder(borders[WdBorderType.wdBorderLeft], styles.Borders[0]);
      setCellBorder(borders[WdBorderType.wdBorderTop], styles.Borders[1]);
      setCellBorder(borders[WdBorderType.wdBorderRight], styles.Borders[2]);
      setCellBorder(borders[WdBorderType.wdBorderBottom], styles.Borders[3]);
    }

    /// <summary>
    /// Border delegate for `applyParcialStyle2Range`. It styles the outside of the selected block
    /// and then its inside lines: inner horizontals follow the top border and inner verticals the
    /// left border, unless that side is hidden or "none", in which case the opposite side's style
    /// is used.
    /// </summary>
    void setBordersEx(int numRows, int numCols, ref Microsoft.Office.Interop.Word.Selection sel, CellStyles styles)
    {
      Microsoft.Office.Interop.Word.Application app = mTable.Application;
      // Reads the application's current selection, which is the block `SelectRange` just selected,
      // so it matches `sel`.
      Microsoft.Office.Interop.Word.Selection oldSel = app.Selection;
      Borders borders = oldSel.Borders;

      // Since there's no direct setter for the outside style, we need to do it one at a time.
      applyOuterBordersStyle(ref borders, ref styles);

      // Inner horizontal lines exist only with more than one row; `HasHorizontal` also has to
      // report them.
      if (borders.HasHorizontal && numRows > 1)
      {
        Microsoft.Office.Interop.Word.Border border = borders[WdBorderType.wdBorderHorizontal];
        //if row styles are specifed override them with cell styles
        if (styles.Borders[1].IsPropertySet(CellBorderFlags.Visible) && !styles.Borders[1].Visible) {
          // The top border is switched off, so the bottom border's style fills the inner lines
          // instead.
          setCellBorder(border, styles.Borders[3]);
        }
        else if (styles.Borders[1].IsPropertySet(CellBorderFlags.Style) && styles.Borders[1].Style == "none") {
          setCellBorder(border, styles.Borders[3]);
        }
        else {
          setCellBorder(border, styles.Borders[1]);
        }
      }
      // Same rule for inner vertical lines, with left as the preferred side and right as the
      // fallback.
      if (borders.HasVertical && numCols > 1)
      {
        Microsoft.Office.Interop.Word.Border border = borders[WdBorderType.wdBorderVertical];
        //if col styles are specifed override them with cell styles
        if (styles.Borders[0].IsPropertySet(CellBorderFlags.Visible) && !styles.Borders[0].Visible) {
          setCellBorder(border, styles.Borders[2]);
        }
        else if (styles.Borders[0].IsPropertySet(CellBorderFlags.Style) && styles.Borders[0].Style == "none") {
          setCellBorder(border, styles.Borders[2]);
        }
        else {
          setCellBorder(border, styles.Borders[0]);
        }
      }
    }

    /// <summary>
    /// Fills cells with `mSecureString`. With `ignoreSecuredList` every cell is overwritten;
    /// otherwise only cells flagged in `mSecureDataList`, and an empty or missing list means
    /// nothing is done.
    /// </summary>
    protected override void secureCells(bool ignoreSecuredList)
    {
      ProfilerClient clGeneralProfilerClient = new ProfilerClient();
      if (!ignoreSecuredList)
      {
        if (mSecureDataList == null || mSecureDataList.Count == 0)
        {
          clGeneralProfilerClient.EndOfMethod();
          return;
        }
      }

      for (int rowIdx = 1; rowIdx <= mTable.Rows.Count; rowIdx++)
        for (int colIdx = 1; colIdx <= mTable.Columns.Count; colIdx++)
        {
          try
          {
            // Row-major index into the flag list: in a 2x2 table cell (2,1) maps to 2.
            int idx = (rowIdx - 1) * mTable.Columns.Count + (colIdx - 1);
            // An index past the list's end throws, and the catch skips that cell.
            if (ignoreSecuredList || mSecureDataList[idx])
            {
              mTable.Cell(rowIdx, colIdx).Range.Text = mSecureString;
            }
          }
          catch { }
        }
      // Cell (1,1) may just have had its text replaced, so the ID field is written back
      // afterwards.
      setTableID();
      clGeneralProfilerClient.EndOfMethod();
    }

    /// <summary>
    /// Binds `mTable` to the first table whose cell (1,1) starts with a field whose code text
    /// equals `mTableID` exactly. When no table matches, `mTable` keeps its previous value.
    /// </summary>
    protected override void findExistingTable()
    {
      ProfilerClient clGeneralProfilerClient = new ProfilerClient();
      foreach (Microsoft.Office.Interop.Word.Table table in mDocument.Tables)
      {
        Cell cell = table.Cell(1, 1);
        if (cell.Range.Fields != null && cell.Range.Fields.Count > 0)
        {
          Field field = cell.Range.Fields[1];
          if (field.Code.Text == mTableID)
          {
            mTable = table;
            clGeneralProfilerClient.EndOfMethod();
            return;
          }
        }
      }
      clGeneralProfilerClient.EndOfMethod();
    }

    /// <summary>
    /// Custom XML parts come from the bound document, or from the table's active document when no
    /// document was given.
    /// </summary>
    protected override CustomXMLParts getDocumentCustomXmlParts()
    {
      if (mDocument != null)
        return mDocument.CustomXMLParts;
      else
        return mTable.Application.ActiveDocument.CustomXMLParts;
    }

    /// <summary>
    /// Positions or sizes the bound table after re-finding it by ID. Left and top are set relative
    /// to the margin, width is set as a preferred width in points, and height only switches rows to
    /// automatic height, ignoring `val`. Any failure is swallowed.
    /// </summary>
    public override void SetShapeDimension(ShapeDimension dim, int val)
    {
      if (mTable == null)
        throw new InvalidOperationException(NO_TABLE_ERROR);

      findExistingTable();
      try
      {
        float docWidth = (float)mDocument.PageSetup.PageWidth;
        float docHeight = (float)mDocument.PageSetup.PageHeight;
        switch (dim)
        {
          case ShapeDimension.DIM_Left:
            // A position is accepted when it lies inside the page, or when it falls in the band
            // -999999 to -999993; other values leave the table where it is.
            if ((val > -1 && val < docWidth)
              || (val <= -999993 && val >= -999999))
            {
              mTable.Rows.RelativeHorizontalPosition = WdRelativeHorizontalPosition.wdRelativeHorizontalPositionMargin;
              mTable.Rows.HorizontalPosition = val;
            }
            break;
          case ShapeDimension.DIM_Top:
            if ((val > -1 && val < docHeight)
             || (val <= -999993 && val >= -999999))
            {
              mTable.Rows.RelativeVerticalPosition = WdRelativeVerticalPosition.wdRelativeVerticalPositionMargin;
              mTable.Rows.VerticalPosition = val;
            }
            break;
          case ShapeDimension.DIM_Width:
            // Width is always written in points, replacing any percentage or automatic setting.
            mTable.PreferredWidthType = WdPreferredWidthType.wdPreferredWidthPoints;
            mTable.PreferredWidth = val;
            break;
          case ShapeDimension.DIM_Height:
            mTable.Rows.HeightRule = WdRowHeightRule.wdRowHeightAuto;
            break;
        }
      }
      catch { }
    }

    /// <summary>
    /// Reads a position or size of the bound table after re-finding it by ID, returning -1 for
    /// unknown dimensions or on any failure.
    /// </summary>
    public override int GetShapeDimension(ShapeDimension dim)
    {
      if (mTable == null)
        throw new InvalidOperationException(NO_TABLE_ERROR);

      findExistingTable();
      int val = -1;
      try
      {

        switch (dim)
        {
          case ShapeDimension.DIM_Left:
            // The reference is switched to the page so the position is absolute, then the old
            // reference is put back.
            WdRelativeHorizontalPosition tableOldHRelativePosition = mTable.Rows.RelativeHorizontalPosition;
            mTable.Rows.RelativeHorizontalPosition = WdRelativeHorizontalPosition.wdRelativeHorizontalPositionPage;
            val = (int)mTable.Rows.HorizontalPosition;
            mTable.Rows.RelativeHorizontalPosition = tableOldHRelativePosition;
            break;
          case ShapeDimension.DIM_Top:
            WdRelativeVerticalPosition tableOldRelativePosition = mTable.Rows.RelativeVerticalPosition;
            mTable.Rows.RelativeVerticalPosition = WdRelativeVerticalPosition.wdRelativeVerticalPositionPage;
            val = (int)mTable.Rows.VerticalPosition;
            mTable.Rows.RelativeVerticalPosition = tableOldRelativePosition;
            break;
          case ShapeDimension.DIM_Width:
            // Reading the width also switches the table's width type to points.
            mTable.PreferredWidthType = WdPreferredWidthType.wdPreferredWidthPoints;
            val = (int)mTable.PreferredWidth;
            break;
          case ShapeDimension.DIM_Height:
            // Height is not measured; 0 is always returned for it.
            val = 0;
            break;
          default:
            return -1;
        }
      }
      catch
      {
        return -1;
      }
      return val;
    }

    /// <summary>
    /// Removes the table from the document and unbinds it, so table-requiring members then throw
    /// `InvalidOperationException`; without a bound table nothing happens.
    /// </summary>
    public override void Delete()
    {
      if (mTable != null)
      {
        mTable.Delete();
        mTable = null;
      }
    }

    /// <summary>
    /// Signature of the per-range styling callbacks: block row count, block column count, the
    /// selection holding the block, and the style to apply.
    /// </summary>
    delegate void styleApplicationFunc(int numRows, int numCols,
      ref Microsoft.Office.Interop.Word.Selection selection, CellStyles styles);
  }
}
