/*
 * Groups table cells whose styles count as equal and turns each group into rectangular, 1-based
 * cell ranges. Cells are addressed by 0-based row-major ordinals (row * cols + col). GetStyle2Ords
 * maps a style id to the ordinals that share it. CreateRangesFromKeys2Ords cuts each list into row
 * runs and stacks runs of equal column span. The public methods feed it keys taken either from
 * style comparison or from the slice's colour overrides.
 */
using System.Collections.Generic;

namespace OfficeTableComponent
{
	class StyleOptimazer
	{
		static Dictionary<int, List<int>> GetStyle2Ords(ref Slice slice, styleCompareFunc comp)
		{
			Dictionary<int, List<int>> style2Ords = new Dictionary<int, List<int>>();
			List<int> vcList = new List<int>();
			for (int i = 0; i < slice.Cells.GetLength((int)Slice.Dim.Rows) * slice.Cells.GetLength((int)Slice.Dim.Cols); i++) { vcList.Add(i); }
			uint cols = (uint)slice.Cells.GetLength((int)Slice.Dim.Cols);
			uint cord = 0;
			do
			{
				List<int> ignoreList = new List<int>();
				// The seed's own id becomes the key. Equal ids always match, so no id seeds twice.
				// With styles 0,1,2,3 in a 2x2 grid and comp true only for (0,2), the groups are
				// 0:[0,2], 1:[1] and 3:[3].
				int style = slice.Cells[cord / cols, cord % cols].mCellStyles;
				style2Ords[style] = new List<int>();
				style2Ords[style].Add((int)cord);
				uint ucord = cord;
				// Index 0 is the seed itself, so comparison starts at 1. Style -1 matches only -1,
				// never through comp.
				for (int i = 1; i < vcList.Count; i++)
				{
					ucord = (uint)vcList[i];
					int iStyle = slice.Cells[ucord / cols, ucord % cols].mCellStyles;
					if (style == iStyle || (style != -1 && iStyle != -1 && comp(style,iStyle)))
						style2Ords[style].Add((int)ucord);
					else
						ignoreList.Add((int)ucord);
				}
				// Unmatched ordinals, still ascending, form the next round, and the first of them
				// becomes the next seed.
				vcList = ignoreList;
				if (vcList.Count != 0)
					cord = (uint)ignoreList[0];
			} while (vcList.Count != 0);
			return style2Ords;
		}
		static private void CreateRangesFromKeys2Ords(ref Slice slice, ref SortedDictionary<int, List<CellRange>> ranges, Dictionary<int, List<int>> keys2Ords)
		{
			uint cols = (uint)slice.Cells.GetLength((int)Slice.Dim.Cols);
			ranges = new SortedDictionary<int, List<CellRange>>();
			foreach (int style in keys2Ords.Keys)
			{
				ranges[style] = new List<CellRange>();
				if (keys2Ords[style].Count == 1)
				{
					CellRange range = new CellRange();
					range.mRowStart = 1 + keys2Ords[style][0] / (int)cols;
					range.mColStart = 1 + keys2Ords[style][0] % (int)cols;
					range.mRowEnd = range.mRowStart;
					range.mColEnd = range.mColStart;
					ranges[style].Add(range);
				}
				else
				{
					uint rangeStart = (uint)keys2Ords[style][0];
					uint lastVal = rangeStart;
					for (int j = 1; j < keys2Ords[style].Count; j++)
					{
						CellRange range;
						uint val = (uint)keys2Ords[style][j];
						// A run closes at a gap, at a row change, or at the last ordinal, which is
						// handled here so it is not lost. With cols 3 and ordinals [0,1,3,4], the
						// runs are row 1 cols 1-2 and row 2 cols 1-2.
						if (val!=lastVal+1 || rangeStart/cols!=val/cols
							|| val == (uint)keys2Ords[style][keys2Ords[style].Count - 1])
						{
							if (val == (uint)keys2Ords[style][keys2Ords[style].Count - 1])
							{
								if (val != lastVal+1 || rangeStart / cols != val / cols)
								{
									CellRange rangeLast = new CellRange();
									rangeLast.mRowStart = 1 + (int)rangeStart / (int)cols;
									rangeLast.mColStart = 1 + (int)rangeStart % (int)cols;
									rangeLast.mRowEnd = 1 + (int)lastVal / (int)cols;
									rangeLast.mColEnd = 1 + (int)lastVal % (int)cols;
									ranges[style].Add(rangeLast);
									rangeStart = val;
								}
								lastVal = val;
							}
							range = new CellRange();
							range.mRowStart = 1 + (int)rangeStart / (int)cols;
							range.mColStart = 1 + (int)rangeStart % (int)cols;
							range.mRowEnd = 1 + (int)lastVal / (int)cols;
							range.mColEnd = 1 + (int)lastVal % (int)cols;
							ranges[style].Add(range);
							rangeStart = val;
						}
						lastVal = val;
					}
					if (ranges[style].Count>1)
					{
						List<CellRange> mergedRanges = new List<CellRange>();
						mergedRanges.Add(ranges[style][0]);
						for (int r=1;r< ranges[style].Count;r++)
						{
							bool merged = false;
							int mr = mergedRanges.Count - 1;
							// Scans back from the newest merged range while it ends on this
							// range's start row or the row above. The range joins one that ends
							// just above it with the same columns, so the example becomes rows
							// 1-2, cols 1-2.
							while (mergedRanges[mr].mRowEnd + 1 == ranges[style][r].mRowStart || mergedRanges[mr].mRowEnd == ranges[style][r].mRowStart)
							{
								if (mergedRanges[mr].mRowEnd + 1 == ranges[style][r].mRowStart
									&& mergedRanges[mr].mColStart == ranges[style][r].mColStart && mergedRanges[mr].mColEnd == ranges[style][r].mColEnd)
								{
									mergedRanges[mr].mRowEnd = ranges[style][r].mRowEnd;
									mergedRanges[mr].mColEnd = ranges[style][r].mColEnd;
									merged = true;
									break;
								}
								mr--;
								if (mr < 0)
									break;
							}
							if (!merged)
								mergedRanges.Add(ranges[style][r]);
						}
						ranges[style] = mergedRanges;
					}
				}
			}
		}
		static public void CreateStyleRange(ref Slice slice, ref SortedDictionary<int, List<CellRange>> ranges, styleCompareFunc comp)
		{
			Dictionary<int, List<int>> style2Ords = GetStyle2Ords(ref slice, comp);
			CreateRangesFromKeys2Ords(ref slice, ref ranges, style2Ords);
		}
		static public void CreateColoredRange(ref Slice slice, ref SortedDictionary<int, List<CellRange>> ranges)
		{
			// The override lists need ascending row-major ordinals for the run cutting to give
			// correct ranges.
			Dictionary<int, List<int>> overrides = slice.GetColorOverrides();
			CreateRangesFromKeys2Ords(ref slice, ref ranges, overrides);
		}
	}
}
