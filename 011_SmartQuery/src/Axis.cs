namespace SmartQuery
{
    using System.Xml.Serialization;

    /// <summary>
    /// One dimension on an axis of a query result or of the query layout, with the members it holds.
    /// </summary>
    public class Axis
    {
        public string Dimension;

        /// <summary>
        /// The dimension's name before it was replaced by its alias.
        /// </summary>
        public string DimensionDefaultName;

        public int DimensionZeroBasedId;

        public int DimensionType;

        /// <summary>
        /// Members returned by the server; one per tuple on a result axis.
        /// </summary>
        [XmlIgnore]
        public MemberEssb[] MemberNames = new MemberEssb[0];

        public Axis()
        {
        }

        public Axis(string dimension, MemberEssb[] members)
        {
            Dimension = dimension;
            MemberNames = members;
        }

        internal string DimensionCaption
        {
            get { return Dimension; }
        }

        /// <summary>
        /// Drops the qualifying part of a member name: "[Year].[Qtr1]" gives "Qtr1", "Qtr1" stays.
        /// </summary>
        public static string GetMemberOnly(string member)
        {
            if (string.IsNullOrEmpty(member) || !FormatterMDX.IsNonUnique(member))
                return member;
            string last = member.Trim();
            int start = last.LastIndexOf('[');
            return last.Substring(start + 1, last.Length - start - 2);
        }
    }
}
