/*
 * Describes an attribute dimension by its member list, the base dimensions it is attached to and a
 * type name. It also turns a Selection on such an attribute into an MDX filter expression. The
 * member-name array is built from the members on first read and then cached.
 * AttributeDescriptorSimple wraps a single value and can build a full descriptor from it, and
 * AttributeTable maps names to descriptors.
 */
namespace SmartQuery
{
    using System;
    using System.Collections.Generic;
    using System.Text; 

    public class AttributeDescriptor
    {
        /// <summary>
        /// Members of the attribute-specific dimension
        /// </summary>
        public MemberEssb[] AttributeDimensionMembers;

        /// <summary>
        /// Name of base dimension that this attribute belongs to
        /// </summary>
        public string[] BaseDimensions;

        /// <summary>
        /// Type name that GetMDXExpression compares case-insensitively; only boolean, double,
        /// string and datetime produce output, and any other value throws.
        /// </summary>
        public string AttrDimType;

        /// <summary>
        /// Starts with empty arrays and a null type, so AttributeDimension cannot be read until
        /// members are assigned, and GetMDXExpression treats this descriptor as an unsupported
        /// type.
        /// </summary>
        public AttributeDescriptor() : this(new MemberEssb[0], new string[0], null) { }

        public AttributeDescriptor(MemberEssb[] dimMembers, string[] mainDims, string type)
        {
            AttributeDimensionMembers = dimMembers;
            BaseDimensions = mainDims;
            AttrDimType = type;
        }

        /// <summary>
        /// Reads the first member's name, so at least one member must be present.
        /// </summary>
        internal string AttributeDimension
        {
            get { return AttributeDimensionMembers[0].Name; }
        }

        /// <summary>
        /// Filled on first read and never refreshed, so replacing AttributeDimensionMembers
        /// afterwards leaves the old names here.
        /// </summary>
        private string[] _memberNames;
        internal string[] AttributeDimensionMemberNames
        {
            get
            {
                if (_memberNames == null)
                {
                    int i = 0;
                    _memberNames = new string[AttributeDimensionMembers.Length];
                    foreach (MemberEssb md in AttributeDimensionMembers)
                        _memberNames[i++] = md.Name;
                }
                return _memberNames;
            }
        }

        /// <summary>
        /// Builds a filter on the selection's dimension from three parts: the encoded dimension
        /// name with CurrentMember, the attribute's first base dimension, and an operator and value
        /// that depend on the attribute type. A null node, attribute or type gives an empty type
        /// string, which reaches the default branch.
        /// </summary>
        internal static string GetMDXExpression(Selection node)
        {
            string buf = string.Empty;
            string attrDimension = string.Empty;
            if (node != null)
                buf = FormatterMDX.EncodeSpecialCharacters(node.Dimension);

            // A missing node, attribute or attribute type is treated by the switch below as an
            // unsupported attribute type.
            if (node != null && node.Attribute != null)
                attrDimension = FormatterMDX.EncodeSpecialCharacters(node.Attribute.BaseDimensions[0]);

            StringBuilder mdx = new StringBuilder();
            string attrType = (node != null && node.Attribute != null && node.Attribute.AttrDimType != null) ? node.Attribute.AttrDimType : string.Empty;
            switch (attrType.ToLower())
            {
                case "boolean": 
                    // The first member name decides the polarity. EQ with a name containing
                    // "true", or any other operator with a name containing "false", gives the
                    // positive test. For example, NE with "True" produces NOT
                    // [Dim].CurrentMember.[Attr].
                    if ((node.Operator == RelationalOperator.EQ && node.Attribute.AttributeDimensionMemberNames[0].IndexOf("true", StringComparison.InvariantCultureIgnoreCase) >= 0) ||
                        (node.Operator != RelationalOperator.EQ && node.Attribute.AttributeDimensionMemberNames[0].IndexOf("false", StringComparison.InvariantCultureIgnoreCase) >= 0))
                        mdx.AppendFormat("[{0}].CurrentMember.[{1}]", buf, attrDimension);
                    else
                        mdx.AppendFormat("NOT [{0}].CurrentMember.[{1}]", buf, attrDimension);
                    break;
                case "double":
                    mdx.AppendFormat("[{0}].CurrentMember.[{1}]{2}{3}", buf, attrDimension, node.OperatorMDX, node.Attribute.AttributeDimensionMembers[0]);
                    break;
                case "string":
                    // String values are wrapped in double quotes and datetime values in brackets,
                    // while doubles above are written bare.
                    mdx.AppendFormat("[{0}].CurrentMember.[{1}]{2}\"{3}\"", buf, attrDimension, node.OperatorMDX, node.Attribute.AttributeDimensionMembers[0]);
                    break;
                case "datetime":
                    mdx.AppendFormat("[{0}].CurrentMember.[{1}]{2}[{3}]", buf, attrDimension, node.OperatorMDX, node.Attribute.AttributeDimensionMembers[0]);
                    break;
                default:
                    throw new ApplicationException("Unsupported attribute type");
            }
            return mdx.ToString();
        }
    }

    /// <summary>
    /// For multiple shared attributes to the same member.
    /// To simplify queries.
    /// </summary>
    class AttributeDescriptorSimple : AttributeDescriptor
    {
        string Value;

        public AttributeDescriptorSimple(string val, string dim, string attrType)
        {
            Value = val;
            AttributeDimensionMembers = new MemberEssb[] { new MemberEssb(dim) };
            AttrDimType = attrType;
        }

        public override string ToString()
        {
            return Value;
        }

        internal AttributeDescriptor AttrDescr
        {
            // Builds a descriptor whose only member is created from Value. Its base dimensions are
            // this wrapper's member names, that is, the name of the member made from the
            // constructor's dim argument.
            get { return new AttributeDescriptor(new MemberEssb[] { new MemberEssb(Value) }, AttributeDimensionMemberNames, AttrDimType); }
        }
    }

    /// <summary>
    /// Keyed by attribute dimension name; Grid.GetAttributeMap fills it.
    /// </summary>
    public class AttributeTable : Dictionary<string, AttributeDescriptor>
    {
    }
}
