namespace SmartQuery
{
    using System;
    using System.Text;
    using System.Xml.Serialization;

    /// <summary>
    /// A member of a set: a plain member name, a filter expression (with its display text) or a
    /// dynamic time series member such as "Q-T-D(Jan)".
    /// </summary>
    [XmlInclude(typeof(MemberDescriptor))]
    public class MemberDescriptorBase
    {
        public string Member;
        public string FilterExpression;
        public string FilterDisplay;
        public bool IsDTS;

        /// <summary>
        /// Name of the calculated member declared for this descriptor while one query is built.
        /// </summary>
        [XmlIgnore]
        public string GeneratedMemberID;

        public MemberDescriptorBase()
        {
        }

        public MemberDescriptorBase(MemberDescriptorBase source)
        {
            Member = source.Member;
            FilterExpression = source.FilterExpression;
            FilterDisplay = source.FilterDisplay;
            IsDTS = source.IsDTS;
        }

        private static DtsDescriptor[] _dts;
        private static DtsDescriptor[] DTS
        {
            get
            {
                if (_dts == null)
                {
                    _dts = new DtsDescriptor[] {
                        new DtsDescriptor { opening = "H-T-D(", exprMDX = "HTD", caption = Properties.Resources.STR_DTS_HTD },
                        new DtsDescriptor { opening = "Y-T-D(", exprMDX = "YTD", caption = Properties.Resources.STR_DTS_YTD },
                        new DtsDescriptor { opening = "S-T-D(", exprMDX = "STD", caption = Properties.Resources.STR_DTS_STD },
                        new DtsDescriptor { opening = "P-T-D(", exprMDX = "PTD", caption = Properties.Resources.STR_DTS_PTD },
                        new DtsDescriptor { opening = "Q-T-D(", exprMDX = "QTD", caption = Properties.Resources.STR_DTS_QTD },
                        new DtsDescriptor { opening = "M-T-D(", exprMDX = "MTD", caption = Properties.Resources.STR_DTS_MTD },
                        new DtsDescriptor { opening = "W-T-D(", exprMDX = "WTD", caption = Properties.Resources.STR_DTS_WTD },
                        new DtsDescriptor { opening = "D-T-D(", exprMDX = "DTD", caption = Properties.Resources.STR_DTS_DTD } };
                }
                return _dts;
            }
        }

        /// <summary>
        /// MDX for a DTS descriptor, e.g. "Q-T-D(Jan)" gives "SUM(QTD([Jan]))"; the member id for it
        /// ("Q-T-D(Jan)") goes to generatedID. With fInline the id is left empty, as the expression is
        /// written in place. Unknown series give an empty string.
        /// </summary>
        internal static string GetExpressionDTS(MemberDescriptorBase md, ref string generatedID, bool fInline)
        {
            string expr = md.FilterExpression ?? string.Empty;
            int open = expr.IndexOf('(');
            if (open < 0 || !expr.EndsWith(")"))
                return string.Empty;
            foreach (DtsDescriptor d in DTS)
            {
                if (string.Compare(expr, 0, d.opening, 0, d.opening.Length, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    string member = expr.Substring(open + 1, expr.Length - open - 2);
                    generatedID = fInline ? null : expr;
                    return string.Format("SUM({0}({1}))", d.exprMDX, FormatterMDX.GetMemberExpression(member, null));
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Appends the display text of a descriptor: its filter display, else its member name.
        /// </summary>
        internal static void GetCaption(MemberDescriptorBase md, StringBuilder sb)
        {
            sb.Append(!string.IsNullOrEmpty(md.FilterDisplay) ? md.FilterDisplay : md.Member);
        }
    }
}
