/*
 * Keeps an ordered list of filter nodes that nest through grouping nodes. It renders the list as
 * text and wraps the run of nodes between two selections into a new group. SetGroup searches this
 * level before recursing into child groups, so start and end must sit in the same list.
 */
using System.Collections.Generic;
using System.Text;
using SmartQuery.Properties;

namespace SmartQuery
{
    public class FilterArray : List<IFilterNode>
    {
        /// <summary>
        /// If the old node is absent, the list is left unchanged.
        /// </summary>
        public void Replace(IFilterNode nodeOld, IFilterNode nodeNew)
        {
            int index = this.IndexOf(nodeOld);
            if (index > -1)
            {
                this.RemoveAt(index);
                this.Insert(index, nodeNew);
            }
        }
        public override string ToString()
        {
            int iDataFilterCount = 0; // maintaining the first conjunction opertor
            StringBuilder buf = new StringBuilder();
            for (int i = 0; i < this.Count; i++)
            {
                // No operator prefix is written until a non-grouping node has been written.
                // Grouping nodes add their own trailing space.
                this[i].AppendText(buf, iDataFilterCount > 0);
                if (!(this[i] is GroupingNode))
                {
                    iDataFilterCount++;
                    buf.Append(" ");
                }
            }
            return buf.Length > 0 ? buf.ToString() : Resources.STR_DATAFILTER_VALUE_EMPTY;
        }
        internal bool SetGroup(FilterNodeDataSelection start, FilterNodeDataSelection end, bool fCheckOnly)
        {
            bool fRes = false;
            int start_idx = this.IndexOf(start);
            if (start_idx < 0)  // try to locate in child nodes
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i] is GroupingNode && ((GroupingNode)this[i]).Group.SetGroup(start, end, fCheckOnly))
                        return true;
                }
            }
            int end_idx = this.IndexOf(end);
            if (start_idx > -1 && end_idx > -1)
            {
                int count = end_idx - start_idx + 1;
                if (fCheckOnly)
                {
                    // With four nodes, indexes 1 to 2 give count 2 and allow grouping. Indexes 0
                    // to 3 give count 4, the whole list, and are refused.
                    fRes = count > 1 && count != this.Count;
                }
                else
                {
                    GroupingNode newGrouping = new GroupingNode(GetRange(start_idx, count));
                    RemoveRange(start_idx, count);
                    Insert(start_idx, newGrouping);
                    fRes = true;
                }
            }
            return fRes;
        }
    }
}
