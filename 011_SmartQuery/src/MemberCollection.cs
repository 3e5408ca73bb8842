/*
 * Holds member descriptors and renders them as one MDX tuple, optionally swapping one dimension's
 * member for that dimension's CurrentMember. A separate wrapper used for serialization keeps such
 * a list, never returns it as null, and answers whether the list covers a given dimension.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace SmartQuery
{
    public class MemberCollection : List<MemberDescriptor>
    {
        /// <summary>
        /// Example: a member with MdxExpr [Year].[Q1] plus a member of dimension Market, with
        /// "Market" passed in, gives "([Year].[Q1],[Market].CurrentMember)". An empty collection
        /// gives an empty string, and a null or empty dimension uses every member's MdxExpr.
        /// </summary>
        private static string GetMdxString(MemberCollection objThis, string strDimToUseforCurrentMember)
        {
            StringBuilder result = new StringBuilder();
            if (objThis.Count > 0)
            {
                int i = 0;
                result.Append("(");
                foreach (MemberDescriptor mbrSrc in objThis)
                {
                    if (i++ > 0)
                    {
                        result.Append(",");
                    }

                    // since the report sets 'IGNORE_UNRELATED_SELECTIONS' to false, the report can return an error
                    // System.ArgumentException:<Member [country4].[Select Country]> is already in the slicer filter for dimension [country4]
                    // for what is otherwise legal MDX
                    if (!string.IsNullOrEmpty(strDimToUseforCurrentMember) && mbrSrc.Dimension == strDimToUseforCurrentMember)
                    {
                        result.AppendFormat("[{0}].CurrentMember", mbrSrc.Dimension);
                    }
                    else
                    {
                        result.Append(mbrSrc.MdxExpr);
                    }
                }
                result.Append(")");
            }
            return result.ToString();
        }

        internal string GetMdxExpr(string dimToUseForCurrentMember)
        {
            return GetMdxString(this, dimToUseForCurrentMember);
        }

        public override string ToString()
        {
            // An empty collection falls back to the base type's text instead of an empty string.
            if (this.Count > 0)
            {
                return GetMdxString(this, null);
            }

            // safety valve 
            return base.ToString();
        }
    }

    public class MemberCollectionStorage //for serialization
    {
        private MemberCollection _base;
        public MemberCollection Base
        {
            get
            {
                // Created on first read, so Base is never null, even after being set to null.
                if (null == _base)
                {
                    _base = new MemberCollection();
                }
                return _base;
            }
            set
            {
                _base = value;
            }
        }

        internal bool ContainsDimension(string dimension)
        {
            foreach (MemberDescriptor md in this.Base)
            {
                // Exact, case-sensitive match; an empty list returns false.
                if (md.Dimension == dimension)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
