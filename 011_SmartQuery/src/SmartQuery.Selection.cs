/*
 * Models one filter condition: a left-hand dimension and member held in the inherited Base list, a
 * relational operator, and a right-hand operand. ValueType selects the operand kind: a data value,
 * a UDA, an attribute or a member list. The class validates itself per operand kind, emits MDX
 * pieces for the operator and for a relative adjustment of the compared value, and builds
 * localized display text. Display text always passes through a BiDi formatter COM object created
 * from a class ID, and member lists are also mirrored when message boxes use right-to-left layout.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace SmartQuery
{
    public class Selection : MemberCollectionStorage
    {
        public RelationalOperator Operator;
        public FilterValueType ValueType;
        public string ValueForDataFilter;
        #region Optional settings for Selection
        private MemberCollectionPerDimension _operandMembers;
        private AttributeDescriptor _attrDescr; // for #ATTRIBUTE selection type
        public bool UseRelativeValue;
        public bool RelativeValuePercentage;
        public string RelativeValue;
        public string UDA;
        /// <summary>
        /// Ensures Base has an entry so the Dimension and Member setters can write to Base[0].
        /// </summary>
        private static void InitStorage(Selection obj)
        {
            if (obj.Base.Count == 0)
                obj.Base.Add(new MemberDescriptor());
        }
        public string Dimension
        {
            // Reads from the first Base entry only; an empty Base gives an empty string.
            get { return Base.Count <= 0  ? string.Empty : Base[0].Dimension; }
            set
            {
                InitStorage(this);
                Base[0].Dimension = value;
            }
        }
        public string Member
        {
            get { return Base.Count <= 0 ? string.Empty : Base[0].Member; }
            set
            {
                InitStorage(this);
                Base[0].Member = value;
            }
        }
        /// <summary>
        /// Created empty on first read so callers can add members without a null check; the same
        /// holds for Attribute.
        /// </summary>
        public MemberCollectionPerDimension OperandMembers
        {
            get
            {
                if (_operandMembers == null)
                    _operandMembers = new MemberCollectionPerDimension();
                return _operandMembers;
            }
            set { _operandMembers = value; }
        }
        public AttributeDescriptor Attribute
        {
            get
            {
                if (_attrDescr == null)
                    _attrDescr = new AttributeDescriptor();
                return _attrDescr;
            }
            set { _attrDescr = value; }
        }
        #endregion
        public Selection()
        {
            this.ValueType = FilterValueType.DATA;
            this.UseRelativeValue = this.RelativeValuePercentage = false;
            this.RelativeValue = string.Empty;
        }
        public Selection(MemberCollection memberCollection)
            : this()
        {
            // Copies the given members into Base, so the first of them supplies Dimension and
            // Member.
            this.Base.AddRange(memberCollection);
        }
        public const String FMT_0_1_2 = "{0} {1} {2}";
        /// <summary>
        /// Indexes the operator table by the enum's integer value; the same table supplies short
        /// display text elsewhere.
        /// </summary>
        internal string OperatorMDX { get { return FilterUIHelper.RELATOINAL_OPERATIONS_TEXT[(int)Operator].queryMDX; } }
        internal String RelativeValueMDX
        {
            get
            {
                StringBuilder MDX = new StringBuilder();
                // Adds nothing unless relative mode is on with a non-empty value, and adds nothing
                // for operators other than LE, LT, GE and GT.
                if (UseRelativeValue && !string.IsNullOrEmpty(RelativeValue))
                {
                    // Less-than operators lower the compared value and greater-than operators
                    // raise it. An absolute 5 is appended as " - 5" or " + 5", exactly as typed.
                    if (Operator == RelationalOperator.LE || Operator == RelationalOperator.LT)
                    {
                        // Percentages become a multiplier: for 10, LE/LT gives 1 - 10/100 = 0.9
                        // and GE/GT gives 1.1. The number is written with invariant formatting, so
                        // the decimal point is a dot. An unparsable value adds nothing.
                        if (RelativeValuePercentage)
                        {
                            decimal valueDecimal;
                            // TryParse uses the current culture, while the output uses the
                            // invariant culture.
                            if (decimal.TryParse(RelativeValue, out valueDecimal))
                            {
                                valueDecimal = 1 - (valueDecimal / 100);
                                MDX.AppendFormat(" * {0}", valueDecimal.ToString(System.Globalization.CultureInfo.InvariantCulture));
                            }
                        }
                        else
                            MDX.AppendFormat(" - {0}", RelativeValue);
                    }
                    else if (Operator == RelationalOperator.GE || Operator == RelationalOperator.GT)
                    {
                        if (RelativeValuePercentage)
                        {
                            decimal valueDecimal;
                            if (decimal.TryParse(RelativeValue, out valueDecimal))
                            {
                                valueDecimal = 1 + (valueDecimal / 100);
                                MDX.AppendFormat(" * {0}", valueDecimal.ToString(System.Globalization.CultureInfo.InvariantCulture));
                            }
                        }
                        else
                            MDX.AppendFormat(" + {0}", RelativeValue);
                    }
                }
                return MDX.ToString();
            }
        }
        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            // Data conditions show the whole Base collection's text; other kinds show only the
            // first member.
            buf.AppendFormat(FMT_0_1_2, ValueType == FilterValueType.DATA ? 
                                         this.Base.ToString() : this.Member.ToString(),
                                         FilterUIHelper.RELATOINAL_OPERATIONS_TEXT[(int)Operator].shortText,
                                         ValueForDataFilter);
            return buf.ToString();
        }
        internal bool IsValid
        {
            get
            {
                // Valid only with an operand for the chosen kind: a data value, a UDA name,
                // attribute members plus a type, or at least one operand member.
                switch (ValueType)
                {
                    case FilterValueType.DATA:
                        return !string.IsNullOrEmpty(ValueForDataFilter);
                    case FilterValueType.UDA:
                        return !string.IsNullOrEmpty(UDA);
                    case FilterValueType.ATTRIBUTE:
                        return Attribute.AttributeDimensionMembers != null
                                && Attribute.AttributeDimensionMembers.Length > 0
                                && !string.IsNullOrEmpty(Attribute.AttrDimType);
                    case FilterValueType.MEMBERS:
                            return OperandMembers.Base.Count > 0;
                }
                // Any other ValueType is invalid.
                return false;
            }
        }
        internal void Invalidate()
        {
            this.ValueType = FilterValueType.DATA;
            // Clearing the value under DATA makes IsValid false.
            this.ValueForDataFilter = null;
        }
        private static void GetUiDescriptor(Selection obj, StringBuilder sb, string topSetName, string dimension)
        {
            string uiString;
            if (obj.IsValid)
            {
                // When the selection is on the given dimension and a top set name is supplied,
                // that name replaces the member in the text.
                string memberToDisplay = (obj.Dimension == dimension && !string.IsNullOrEmpty(topSetName)) ? topSetName : obj.Member;
                if (obj.ValueType == FilterValueType.DATA)
                {
                    // A data condition without both a dimension and a member shows the empty-value
                    // text instead.
                    if (!string.IsNullOrEmpty(obj.Dimension) && !string.IsNullOrEmpty(obj.Member))
                    {
                        StringBuilder valueBuf = new StringBuilder();
                        valueBuf.AppendFormat(FMT_0_1_2, memberToDisplay,
                                                         FilterUIHelper.RELATOINAL_OPERATIONS_TEXT[(int)obj.Operator].shortText,
                                                         obj.ValueForDataFilter);
                        sb.AppendFormat(Properties.Resources.STR_DATA_SELECTION, valueBuf.ToString());
                    }
                    else // invalid selection object
                    {
                        sb.Append(Properties.Resources.STR_DATAFILTER_VALUE_EMPTY);
                    }
                }
                else if (obj.ValueType == FilterValueType.MEMBERS)
                {
                    StringBuilder valueBuf = new StringBuilder();
                    var rtlLayout = CommonUtils.MessageBoxCultured.Right2Left;
                    // Only the first operand member is shown; further members add an ellipsis
                    // after any mirroring.
                    valueBuf.AppendFormat(FMT_0_1_2, memberToDisplay,
                                                     FilterUIHelper.RELATOINAL_OPERATIONS_TEXT[(int)obj.Operator].shortText,// {1} operator
                                                     Axis.GetMemberOnly(obj.OperandMembers.Base[0].Member)); //  first member only
                    // In right-to-left message layout the expression is mirrored before the
                    // ellipsis is added, so the ellipsis stays at the end.
                    if (RightToLeft.Yes == rtlLayout)
                    {
                        var bidUtilsRtl = (Oracle.SmartView.Interop.BiDiUtils.BiDiFormatter)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("{7FB16E2A-E9F5-452A-BF64-A8D97EBD3575}")));
                        string rtl = bidUtilsRtl.MirrorExpression(valueBuf.ToString()); 
                        valueBuf.Clear(); 
                        valueBuf.Append(rtl);
                    }
                    if (obj.OperandMembers.Base.Count > 1)
                        valueBuf.Append(" … "); // U+2026 HORIZONTAL ELLIPSIS
                    sb.AppendFormat(Properties.Resources.STR_DATA_SELECTION, valueBuf.ToString());
                }
                else if (obj.ValueType == FilterValueType.ATTRIBUTE)
                {
                    StringBuilder valueBuf = new StringBuilder();
                    // IsValid guarantees at least one attribute member, so index 0 exists here.
                    valueBuf.AppendFormat(FMT_0_1_2, memberToDisplay,
                                                     FilterUIHelper.RELATOINAL_OPERATIONS_TEXT[(int)obj.Operator].shortText,
                                                     obj.Attribute.AttributeDimensionMembers[0]);
                    sb.AppendFormat(Properties.Resources.STR_DATA_SELECTION, valueBuf.ToString());
                }
                else if (obj.ValueType == FilterValueType.UDA)
                {
                    StringBuilder valueBuf = new StringBuilder();
                    // UDA text always uses the dimension, never the top set name.
                    valueBuf.AppendFormat(FMT_0_1_2, obj.Dimension,
                                                     FilterUIHelper.RELATOINAL_OPERATIONS_TEXT[(int)obj.Operator].shortText,
                                                     obj.UDA);
                    sb.AppendFormat(Properties.Resources.STR_DATA_SELECTION, valueBuf.ToString());
                }
            }
            else
            {
                sb.Append(Properties.Resources.STR_INVALID);
            }

            // Every path, the invalid one included, ends here. The builder's whole content,
            // including anything it held on entry, is trimmed, run through the BiDi formatter with
            // the current UI culture's right-to-left flag, and written back in place.
            var bidUtils = (Oracle.SmartView.Interop.BiDiUtils.BiDiFormatter)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("{7FB16E2A-E9F5-452A-BF64-A8D97EBD3575}")));
            uiString = sb.ToString().Trim();
            uiString = bidUtils.Format(uiString, System.Globalization.CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft, null);
            sb.Clear();
            sb.Append(uiString);
        }
        /// <summary>
        /// Passes a fresh builder, so the result holds only this selection's text.
        /// </summary>
        internal string GetUIString(string topSetName, string dimension)
        {
            StringBuilder sb = new StringBuilder();
            GetUiDescriptor(this, sb, topSetName, dimension);
            return sb.ToString();
        }
    }
}
