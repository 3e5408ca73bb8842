/*
 * Describes a sort on one dimension by member, hierarchy or value, and renders it as localized
 * text. A value sort names its first base member and adds an ellipsis when there are more. The
 * sort is valid only once Dimension is set.
 */
using System.Text;
using SmartQuery.Properties;

namespace SmartQuery
{
    public class Sorter : MemberCollectionPerDimension
    {
        public SortingType Type;
        public bool IsAscending;
        public bool SortUsingAlias;
        /// <summary>
        /// Defaults to an ascending member sort without aliases.
        /// </summary>
        public Sorter() : this(true, SortingType.Member, false) {}
        public Sorter(bool fAscending, SortingType type, bool fAlias)
        {
            this.IsAscending = fAscending;
            this.Type = type;
            this.SortUsingAlias = fAlias;
        }
        public bool IsValid
        {
            get
            {
                return !string.IsNullOrEmpty(Dimension);
            }
        }
        /// <summary>
        /// Clearing Dimension is what makes IsValid false; the type goes back to member sort.
        /// </summary>
        public void Invalidate()
        {
            this.Type = SortingType.Member;
            this.Dimension = null;
        }
        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            GetUiDescriptor(this, buf);
            return buf.ToString();
        }
        public static bool GetUiDescriptor(Sorter obj, StringBuilder sb)
        {
            if (obj.IsValid)
            {
                // A value sort with no base members falls through to the alphabetical text.
                if (obj.Type == SortingType.Value && obj.Base.Count > 0) // value-based sort
                {
                    sb.AppendFormat(Resources.STR_SORT_DESCR, 
                                    obj.IsAscending ? Resources.STR_ASCENDING : Resources.STR_DESCENDING,
                                    obj.Base[0].Member);
                    if (obj.Base.Count > 1)
                        sb.Append(ELLIPSIS_CHAR_W_SPACE);
                }
                else if (obj.Type == SortingType.Hierarchy)
                {
                    // For hierarchy sorts, the ascending flag picks top-down versus bottom-up
                    // text.
                    sb.Append(obj.IsAscending ? Resources.STR_HIERARCHY_TOP_DOWN : Resources.STR_HIERARCHY_BOTTOM_UP);
                }
                else // alphabetical order
                {
                    sb.AppendFormat(Resources.STR_SORT_DESCR_ALPHABETICAL, obj.IsAscending ? Resources.STR_ASCENDING : Resources.STR_DESCENDING);
                }
                return true;
            }
            // Returns false with the empty-sort text when no dimension is set; ToString ignores
            // the return value.
            sb.Append(Resources.STR_SORT_EMPTY);
            return false;
        }
    }
}
