namespace SmartQuery
{
    #region "System assemblies"
    #endregion "System assemblies"

    /// <summary>
    /// Describes a member, which is the basis for a SmartView Data query
    /// </summary>
    public class MemberDescriptor : MemberDescriptorBase
    {
        /// <summary>
        /// Necessary for when members are put on the POV.
        /// </summary>
        public string Dimension;
            
        /// <summary>
        /// Constructor
        /// </summary>
        public MemberDescriptor()
        {
        }

        /// <summary>
        /// Copies the base descriptor and adds the dimension that MdxExpr needs.
        /// </summary>
        public MemberDescriptor(MemberDescriptorBase objBase, string dimension)
            : base(objBase)
        {
            this.Dimension = dimension;
        }

        #region properties...
        string _mdxExpr;

        internal string MdxExpr
        {
            get
            {
                // Built on first use and not rebuilt if Member or Dimension change afterwards.
                if (string.IsNullOrEmpty(_mdxExpr))
                {
                    _mdxExpr = FormatterMDX.GetMemberExpression(Member, Dimension);
                }
                return _mdxExpr;
            }
        }
        #endregion properties.

        public override string ToString()
        {
            return Axis.GetMemberOnly(this.Member);
        }
    }

}
