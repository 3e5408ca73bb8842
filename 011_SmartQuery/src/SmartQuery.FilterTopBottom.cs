/*
 * Describes a top or bottom filter on one dimension (count, percent or sum, with a numeric value)
 * and produces both its MDX function name and its display text. Display is built in two stages:
 * FormatString fills only the Top/Bottom word into a resource string and leaves placeholders.
 * GetUiDescriptor then fills those with the value, the member and the first base member. A value
 * of -1 marks the filter as unset.
 */
using System;
using System.Text;
using SmartQuery.Properties;

namespace SmartQuery
{
    /// <summary>
    /// Adds a dimension name to the inherited Base member list. Sorter and FilterTopBottom build on
    /// it.
    /// </summary>
    public class MemberCollectionPerDimension : MemberCollectionStorage
    {
        public const string ELLIPSIS_CHAR_W_SPACE = " … "; // U+2026 HORIZONTAL ELLIPSIS
        public string Dimension;
    }

    public class FilterTopBottom : MemberCollectionPerDimension
    {
        private const int INVALID = -1;
        public bool _fTop;
        public TopBottomType _type;
        public decimal _value;
        private string[] _member; 
        /// <summary>
        /// Created on first read as a one-element array holding Dimension at that moment, so
        /// reading it before Dimension is set stores a null entry.
        /// </summary>
        public string[] Members
        {
            get 
            {
                if (_member == null)
                    _member = new string[] { Dimension };
                return _member;
            }
            set { _member = value; }
        }
        public FilterTopBottom()
            : this(true, TopBottomType.Count, INVALID, null, null)
        {
        }
        public FilterTopBottom(bool fTop, TopBottomType type)
            : this(fTop, type, INVALID, null, null)
        {
        }
        public FilterTopBottom(bool fTop, TopBottomType type, int value, string dimensionThisValue, string memberThisValue)
        {
            _fTop = fTop;
            _type = type;
            _value = value;
            this.Dimension = dimensionThisValue;
            // Dimension is set first, so the getter builds the array from it. The member then
            // overwrites that single slot.
            this.Members[0] = memberThisValue;
        } 
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            GetUiDescriptor(this, sb);
            return sb.ToString();
        }
        internal bool IsValid
        {
            get
            {
                Boolean fRes = false;
                if (_value >= 0 && !string.IsNullOrEmpty(Dimension)) // 0 is a valid number for all types, -1 is invalid number
                {
                    // Percent and sum are valid only with at least one base member; count needs
                    // none.
                    if (_type == TopBottomType.Percent || _type == TopBottomType.Sum)
                       fRes = Base.Count > 0;
                    else
                        fRes = true;
                }
                return fRes;
            }
        }
        internal void Invalidate()
        {
            // Only the value is reset, which alone is enough to make IsValid false.
            _value = (decimal)INVALID;
        }
        public string FormatString
        {
            get
            {
                StringBuilder buf = new StringBuilder();
                String format;
                if (Base.Count > 0)
                {
                    switch (_type)
                    {
                        case TopBottomType.Percent:
                            format = Resources.STR_TB_TYPE_PERCENT_BASE;
                            break;
                        case TopBottomType.Sum:
                            format = Resources.STR_TB_TYPE_SUM_BASE;
                            break;
                        default:
                            format = Resources.STR_TB_TYPE_COUNT_BASE;
                            break;
                    }
                    // The arguments turn the resource's {0}, {1} and {3} back into {0}, {1} and
                    // {2}, and put the Top or Bottom text in {2}. So a resource "{2} {0} of {1} by
                    // {3}" becomes "Top {0} of {1} by {2}".
                    buf.AppendFormat(format,
                                     new object[]{
                                             "{0}", 
                                             "{1}", 
                                            _fTop ? Resources.STR_TB_TOP : Resources.STR_TB_BOTTOM, 
                                             "{2}"});
                }
                else
                {
                    switch (_type)
                    {
                        case TopBottomType.Percent:
                            format = Resources.STR_TB_TYPE_PERCENT;
                            break;
                        case TopBottomType.Sum:
                            format = Resources.STR_TB_TYPE_SUM;
                            break;
                        default:
                            format = Resources.STR_TB_TYPE_COUNT;
                            break;
                    }
                    // Without base members, {2} receives the Top or Bottom text and {0} and {1}
                    // stay as placeholders.
                    buf.AppendFormat(format, "{0}", "{1}",
                                           _fTop ? Resources.STR_TB_TOP : Resources.STR_TB_BOTTOM);
                }
                return buf.ToString();
            }
        }
        private static bool GetUiDescriptor(FilterTopBottom obj, StringBuilder sb)
        {
            if (obj.IsValid)
            {
                if (obj.Base.Count > 0)
                {
                    // Fills the prepared format with the value, the stripped first member and the
                    // stripped first base member. Further base members are shown only as an
                    // ellipsis.
                    sb.AppendFormat(obj.FormatString,
                                    new object[]{obj._value, 
                                    Axis.GetMemberOnly(obj.Members[0]), 
                                    Axis.GetMemberOnly(obj.Base[0].Member)});

                    if (obj.Base.Count > 1)
                        sb.Append(ELLIPSIS_CHAR_W_SPACE);
                }
                else
                {
                    sb.AppendFormat(obj.FormatString, new object[] { obj._value, 
                                                                    Axis.GetMemberOnly(obj.Members[0])});
                }
                return true;
            }
            sb.Append(Resources.STR_TOPBOTTOM_EMPTY);
            return false;
        }
        internal String MdxFunction
        {
            get 
            {
                // The top flag picks the prefix and the type picks the suffix. Any type other than
                // percent or sum maps to the COUNT form.
                if (_fTop)
                {
                    switch (_type)
                    {
                        case TopBottomType.Percent:
                            return "TOPPERCENT";
                        case TopBottomType.Sum:
                            return "TOPSUM";
                        default:
                            return "TOPCOUNT";
                    }
                }
                switch (_type)
                {
                    case TopBottomType.Percent:
                        return "BOTTOMPERCENT";
                    case TopBottomType.Sum:
                        return "BOTTOMSUM";
                    default:
                        return "BOTTOMCOUNT";
                }
            }
        }
    }
}
