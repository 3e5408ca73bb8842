/*
 * Holds a rectangular cell range as start and end column and row indexes, each UNDEFINED (-1)
 * until set, plus a shallow copy.
 */
namespace OfficeTableComponent
{
	public class CellRange
	{
		public int mColStart = UNDEFINED;
		public int mRowStart = UNDEFINED;
		public int mColEnd = UNDEFINED;
		public int mRowEnd = UNDEFINED;
		public static int UNDEFINED = -1;

		public CellRange DeepCopy()
		{
			return (CellRange)this.MemberwiseClone();
		}
	}
}
