/*
 * Copies the Word table's style-option flags into a new TableStyleOptions on the slice.
 */
using Microsoft.Office.Interop.Word;

namespace OfficeTableComponent
{
	class WordTableStyleSrz
	{
		static public void SerializeStyle(ref Table table, ref Slice slice)
		{
			slice.TableStyle = new TableStyleOptions();
			slice.TableStyle.mHeaderRow = table.ApplyStyleHeadingRows;
			slice.TableStyle.mTotalRow = table.ApplyStyleLastRow;
			slice.TableStyle.mFirstColumn = table.ApplyStyleFirstColumn;
			slice.TableStyle.mLastColumn = table.ApplyStyleLastColumn;
			slice.TableStyle.mBandedRows = table.ApplyStyleRowBands;
			slice.TableStyle.mBandedColumns = table.ApplyStyleColumnBands;
			// mNoSpacing is set only when space before and after are both zero and line spacing is
			// single; otherwise it keeps the new object's default.
			if (table.Range.ParagraphFormat.SpaceAfter==0 && table.Range.ParagraphFormat.SpaceBefore==0
				&& table.Range.ParagraphFormat.LineSpacingRule == WdLineSpacing.wdLineSpaceSingle)
				slice.TableStyle.mNoSpacing = true;
		}
	}
}
