/*
 * Fills the slice with the text, hyperlinks, per-cell styles, sizes and table options of a
 * PowerPoint table. Init must run before GetData, because GetData reads mTable. GetData walks the
 * table's 1-based rows and columns into the 0-based mSlice.Cells grid and stores each cell's
 * CellStyles in mCellStylesMap under its own id.
 */
using Microsoft.Office.Interop.PowerPoint;
using ProfilerClientNS;
using System.Collections.Generic;

namespace OfficeTableComponent
{
	class PPSerializer : Serializer
	{
		private Table mTable;
		public void Init(Table table, List<CellRange> mergeDataList)
		{
			InitSlice(mergeDataList, table.Rows.Count, table.Columns.Count);
			mTable = table;
		}
		protected override void GetData()
		{
			using (var Profile = new ProfilerClient(null))
			{
				mSlice.Cells = new SliceCellData[mTable.Rows.Count, mTable.Columns.Count];
				// Ids rise by one per cell in row-major order, so in a 2x3 table cell (2,1) gets
				// id 3.
				int styleID = 0;
				for (int row = 1; row < mTable.Rows.Count + 1; row++)
				{
					for (int col = 1; col < mTable.Columns.Count + 1; col++)
					{
						try
						{
							Microsoft.Office.Interop.PowerPoint.Cell pptCell = mTable.Cell(row, col);
							mSlice.Cells[row - 1, col - 1] = new SliceCellData();
							mSlice.Cells[row - 1, col - 1].mCellStyles=styleID;
							// When the click action is a hyperlink, the address is stored as the
							// value and the display text as the text.
							if (pptCell.Shape.TextFrame.TextRange.ActionSettings[PpMouseActivation.ppMouseClick] != null
								&& pptCell.Shape.TextFrame.TextRange.ActionSettings[PpMouseActivation.ppMouseClick].Action == PpActionType.ppActionHyperlink)
							{
								mSlice.Cells[row - 1, col - 1].mValue = pptCell.Shape.TextFrame.TextRange.ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink.Address;
								mSlice.Cells[row - 1, col - 1].mText = pptCell.Shape.TextFrame.TextRange.ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink.TextToDisplay;
								mSlice.Cells[row - 1, col - 1].mType = (int)Slice.cellTypes.hyperlink;
							}
							else
							{
								mSlice.Cells[row - 1, col - 1].mValue = pptCell.Shape.TextFrame.TextRange.Text;
								mSlice.Cells[row - 1, col - 1].mType = (int)Slice.cellTypes.String;
							}
							CellStyles style = new CellStyles();
							PPCellSrz.SerializeStyle(ref pptCell, ref style);
							mCellStylesMap.Add(styleID, style);
							styleID++;
						}
						catch
						{
							// A failing cell is logged with its 1-based position, and the loop
							// goes on to the next cell.
							var p1 = new ProfilerClient("Error while serializing cell[" + row + "][" + col + "]");
							p1.EndOfMethod("");
						}
						// Widths come from the first row only and are taken outside the try, so
						// they are kept even if that cell fails.
						if (row == 1) { mSlice.ColWidth.Add(col - 1, (int)mTable.Columns[col].Width); }
					}
					mSlice.RowHeight.Add(row - 1, (int)mTable.Rows[row].Height);
				}
				PPTTableStyleSrz.SerializeStyle(ref mTable, ref mSlice);
			}
		}
	}
}
