/*
 * Copies the PowerPoint table's header, total, first column, last column and banding flags into a
 * new TableStyleOptions on the slice, replacing any earlier one.
 */
using Microsoft.Office.Interop.PowerPoint;

namespace OfficeTableComponent
{
	class PPTTableStyleSrz
	{
		static public void SerializeStyle(ref Table table, ref Slice slice)
		{
			slice.TableStyle = new TableStyleOptions();
			slice.TableStyle.mHeaderRow = table.FirstRow;
			slice.TableStyle.mTotalRow = table.LastRow;
			slice.TableStyle.mFirstColumn = table.FirstCol;
			slice.TableStyle.mLastColumn = table.LastCol;
			slice.TableStyle.mBandedRows = table.HorizBanding;
			slice.TableStyle.mBandedColumns = table.VertBanding;
		}
	}
}
