/*
 * Holds one dimension member's caption, unique name, child count and owning dimension's unique
 * name.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using IOLEDB = Oracle.SmartView.Interop.SVRC;

namespace SmartQuery
{
    public class Member
    {
        public string Caption;
        public string UniqueName;
        public int ChildrenCardinality;
        public string DimensionUniqueName;

        /// <summary>
        /// Arguments map in order onto the four public fields.
        /// </summary>
        public Member(string caption, string uniqueName, int childCard, string dimensionUnique)
        {
            Caption = caption;
            UniqueName = uniqueName;
            ChildrenCardinality = childCard;
            DimensionUniqueName = dimensionUnique;
        }
    }
}
