using Microsoft.Office.Interop.Word;
using System.Collections.Generic;

namespace OfficeTableComponent
{
	/// <summary>
	/// Word table source; Init sizes the slice from the table's row and column counts.
	/// </summary>
	class WordSerializer:Serializer
	{
		protected Table mTable;
		public void Init(Table table, List<CellRange> mergeDataList)
		{
			InitSlice(mergeDataList,table.Rows.Count, table.Columns.Count);
			mTable = table;
		}
		/// <summary>
		/// Builds the cell grid, styles, hyperlinks and sizes, as PPSerializer does for PowerPoint.
		/// Word numbers a merged area as one cell, so the table's cells are read in order and each
		/// fills the cells it covers (m_merged2AbsoluteOrd); the text goes to the first of them.
		/// </summary>
		protected override void GetData()
		{
			using (var Profile = new ProfilerClientNS.ProfilerClient(null))
			{
				int cols = mTable.Columns.Count;
				mSlice.Cells = new SliceCellData[mTable.Rows.Count, cols];
				Cells wordCells = mTable.Range.Cells;
				int styleID = 0;
				foreach (KeyValuePair<int, List<int>> ords in m_merged2AbsoluteOrd)
				{
					try
					{
						Cell wordCell = wordCells[ords.Key];
						string text = wordCell.Range.Text.TrimEnd('\r', '\a');
						// The table's id field (first cell) is no data: its result is left out.
						foreach (Field field in wordCell.Range.Fields)
							if (SVTable.CheckSVPrefix(field.Code.Text.Split('|')) && text.StartsWith(field.Result.Text))
								text = text.Substring(field.Result.Text.Length);
						string value = text;
						int type = (int)Slice.cellTypes.String;
						foreach (Hyperlink link in wordCell.Range.Hyperlinks)
						{
							value = link.Address;
							type = (int)Slice.cellTypes.hyperlink;
							break;
						}
						foreach (int ord in ords.Value)
						{
							bool first = ord == ords.Value[0];
							mSlice.Cells[ord / cols, ord % cols] = new SliceCellData { mCellStyles = styleID, mType = type, mText = first ? text : "", mValue = first ? value : "" };
						}
						CellStyles style = new CellStyles();
						WordCellSrz.SerializeStyle(ref wordCell, ref style);
						mCellStylesMap.Add(styleID, style);
						styleID++;
					}
					catch
					{
						var p1 = new ProfilerClientNS.ProfilerClient("Error while serializing cell " + ords.Key);
						p1.EndOfMethod("");
					}
				}
				for (int row = 1; row <= mTable.Rows.Count; row++)
					mSlice.RowHeight.Add(row - 1, (int)mTable.Rows[row].Height);
				// Word gives no single column width when merged cells differ in width.
				for (int col = 1; col <= cols; col++)
					try { mSlice.ColWidth.Add(col - 1, (int)mTable.Columns[col].Width); } catch { }
				WordTableStyleSrz.SerializeStyle(ref mTable, ref mSlice);
			}
		}
	}
}
