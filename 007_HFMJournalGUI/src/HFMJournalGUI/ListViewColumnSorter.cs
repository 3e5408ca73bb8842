/*
 * Orders ListView items for sorting by the text of one column, which is chosen by its key in
 * ColumnHeader. The text is compared as an int, a case-insensitive string or a DateTime, according
 * to the type Manage.GetColumnTagFromText gives for that key; any other type leaves the items
 * equal. Order then keeps the result for Ascending, negates it for Descending, and makes every
 * pair equal for None, which is the state a new sorter starts in.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using HFMJournalGUI;

namespace HFMJournalGUI
{
    class ListViewColumnSorter : IComparer
    {
        /// <summary>
        /// Used as the key into ListView.Columns, so it must name an existing column; a key with no
        /// column makes the lookup fail.
        /// </summary>
        private string _ColumnHeader;

        /// <summary>
        /// Specifies the order in which to sort (i.e. 'Ascending').
        /// </summary>
        private SortOrder _OrderOfSort;

        public ListViewColumnSorter(string columnHdr = "SrNo")
        {
            _ColumnHeader = columnHdr;
            _OrderOfSort = SortOrder.None;
        }

        public int Compare(object obj1, object obj2)
        {
            int result = ObjectComparer(obj1, obj2);

            if (Order == SortOrder.Ascending)
                return result;
            else if (Order == SortOrder.Descending)
                return (-result);
            else
                return 0;
        }

        internal string ColumnHeader
        {
            get
            {
                return _ColumnHeader;
            }
            set
            {
                _ColumnHeader = value;
            }
        }

        internal SortOrder Order
        {
            get
            {
                return _OrderOfSort;
            }
            set
            {
                _OrderOfSort = value;
            }
        }

        private Int32 ObjectComparer(object obj1, object obj2)
        {
            Int32 CompareResult; ListViewItem listviewX, listviewY;

            listviewX = (ListViewItem)obj1;
            listviewY = (ListViewItem)obj2;

            int index = listviewX.ListView.Columns[ColumnHeader].Index;

            // An item that lacks the column's sub-item compares equal to the other item.
            if (index >= listviewX.SubItems.Count || index >= listviewY.SubItems.Count)
            {
                return 0;
            }

            string strX = listviewX.SubItems[index].Text;
            string strY = listviewY.SubItems[index].Text;

            /* Check empty values*/
            if (string.IsNullOrEmpty(strX) && string.IsNullOrEmpty(strY))
            {
                // An empty text ranks before any non-empty one, so it sorts first when ascending
                // and last when descending.
                return 0;
            }
            else if (string.IsNullOrEmpty(strY))
            {
                return 1;
            }
            else if (string.IsNullOrEmpty(strX))
            {
                return -1;
            }

            Type dataType = Manage.GetColumnTagFromText(ColumnHeader);
            if (dataType == typeof(int))
            {
                // Compares in numeric order: "9" comes before "10" here, where string order would
                // put "10" first; non-numeric text makes Parse throw.
                CompareResult = int.Parse(strX).CompareTo(int.Parse(strY));
            }
            else if (dataType == typeof(string))
            {
                CompareResult = (new CaseInsensitiveComparer()).Compare(strX, strY);
            }
            else if (dataType == typeof(DateTime))
            {
                CompareResult = DateTime.Parse(strX).CompareTo(DateTime.Parse(strY));
            }
            else
            {
                CompareResult = 0;
            }
            return CompareResult;
        }
    }
}
