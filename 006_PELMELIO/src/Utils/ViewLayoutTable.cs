/*
 * Places report views on a grid by computing their pixel positions. CalculateViewLocation takes
 * the previous view's box and records how far that view reaches in its row and column, storing
 * this in two hashtables that persist across calls. It then decodes a two-digit position into a
 * row and column and derives the new view's top and left from the recorded extents. ViewLayout and
 * ViewLayoutTable hold grid cells, spans, default sizes and a hashtable of layouts.
 */
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.metadata;
using System.Collections;

namespace PELMELIO.Utils
{
    public class ViewLocation
    {
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }


        /// <summary>
        /// Each call passes the view placed just before it. The hashtables build up across calls,
        /// holding the largest bottom edge seen for each row index and the largest right edge seen
        /// for each column index. Keys are boxed ints and values are boxed floats.
        /// </summary>
        internal static ViewLocation CalculateViewLocation(Hashtable RowIndexLastPixel, Hashtable ColumnIndexLastPixel, ViewLocation prevViewLoc, int position)
        {
            ViewLocation newViewLoc = new ViewLocation();
            float prevTopPixel = prevViewLoc.Top;
            float prevLeftPixel = prevViewLoc.Left + prevViewLoc.Width;
            float prevLastPixel = prevTopPixel + prevViewLoc.Height;
            // Keeps the largest bottom edge per row. For example, a row 0 view at Top 1 with
            // Height 200 records 201 unless a larger value is already stored.
            if (RowIndexLastPixel[prevViewLoc.RowIndex] != null)
            {
                if ((float)RowIndexLastPixel[prevViewLoc.RowIndex] < prevLastPixel)
                    RowIndexLastPixel[prevViewLoc.RowIndex] = prevLastPixel;
            }
            else
            {
                RowIndexLastPixel.Add(prevViewLoc.RowIndex, prevLastPixel);
            }

            if (ColumnIndexLastPixel[prevViewLoc.ColumnIndex] != null)
            {
                if ((float)ColumnIndexLastPixel[prevViewLoc.ColumnIndex] < prevLeftPixel)
                    ColumnIndexLastPixel[prevViewLoc.ColumnIndex] = prevLeftPixel;
            }
            else
            {
                ColumnIndexLastPixel.Add(prevViewLoc.ColumnIndex, prevLeftPixel);
            }

            // The position packs row and column as decimal digits, so 12 gives row 1, column 2.
            // Only column indexes 0 to 9 can be addressed.
            int newRowIndex = position / 10;
            int newColumnIndex = position % 10;

            newViewLoc.RowIndex = newRowIndex;
            newViewLoc.ColumnIndex = newColumnIndex;



            //Calculate top and left for new ViewLocation
            if (newRowIndex == prevViewLoc.RowIndex)
            {
                newViewLoc.Top = prevViewLoc.Top;
                if (newColumnIndex > 0)
                {
                    // If no earlier view filled the preceding column, the previous view's right
                    // edge in this row is used instead.
                    newViewLoc.Left = (ColumnIndexLastPixel[newColumnIndex - 1] as float?) ?? prevLeftPixel;
                }
                else
                {
                    newViewLoc.Left = 1;
                }
            }

            // In the same column, the left edge is copied from the previous view. The top comes
            // from the row above, which must already be recorded, because unboxing a missing entry
            // to float throws.
            if (newColumnIndex == prevViewLoc.ColumnIndex)
            {
                newViewLoc.Left = prevViewLoc.Left;
                if (newRowIndex > 0)
                {
                    newViewLoc.Top = (float)RowIndexLastPixel[newRowIndex - 1];
                }
                else
                {
                    newViewLoc.Top = 1;
                }
            }

            // When neither index matches, both edges come from the recorded extents of the
            // preceding row and column, or 1 at the grid edge. For example, a previous view at row
            // 0, column 0, placed at (1,1) with size 375x200, records row 0 as 201 and column 0 as
            // 376. Position 11 then gives Top 201 and Left 376.
            if ((newRowIndex != prevViewLoc.RowIndex) && (newColumnIndex != prevViewLoc.ColumnIndex))
            {
                if (newRowIndex > 0)
                {
                    newViewLoc.Top = (float)RowIndexLastPixel[newRowIndex - 1];
                }
                else
                {
                    newViewLoc.Top = 1;
                }

                if (newColumnIndex > 0)
                {
                    newViewLoc.Left = (float)ColumnIndexLastPixel[newColumnIndex - 1];
                }
                else
                {
                    newViewLoc.Left = 1;
                }
            }

            return newViewLoc;
        }


    }

    public class ViewLayout
    {
        public int Row { get; set; }
        public int Column { get; set; }
        public int RowSpan { get; set; }
        public int ColSpan { get; set; }

    }

    public class ViewLayoutTable
    {
        public int TotalNumberOfRows { get; set; }
        public int TotalNumberOfCols { get; set; }
        public int ColumnWidth = 375;
        public int RowHeight = 200;
        public int InterViewOffset = 10;

        /// <summary>
        /// This is an untyped Hashtable, so entries come back as object and must be cast.
        /// </summary>
        public Hashtable listOfViewNameLayoutPairs { get; set; }
    }



}
