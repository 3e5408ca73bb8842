/*
 * Defines the node types of a filter tree: a grouping node that wraps a nested FilterArray, a
 * data-selection node that wraps one Selection, and an attribute variant of the latter. Each node
 * renders itself through AppendText and writes its logical operator text only when the caller
 * asks. The operator text comes from a table indexed by the operator's integer value.
 */
using System.Collections.Generic;
using System.Text;
using System.Collections;
using SmartQuery.Properties;

namespace SmartQuery
{
    public abstract class IFilterNode
    {
        public IFilterNode() { }
        public abstract LogicalOperator Operator { get; set; }
        internal string LogicalOperationSimpleText { get { return FilterUIHelper.LOGICAL_OPERATIONS_TEXT[(int)Operator].text; } }
        public abstract void AppendText(StringBuilder buffer, bool fUseLogicalOp);
    }

    public class GroupingNode : IFilterNode
    {
        public FilterArray Group;
        public GroupingNode() { }
        public GroupingNode(IEnumerable<IFilterNode> collection)
        {
            Group = new FilterArray();
            Group.AddRange(collection);
       }
        public override LogicalOperator Operator
        {
            // A group has no operator of its own: it reads and writes its first child's. It
            // reports OR and ignores writes when the group is null or empty.
            get { return Group != null && Group.Count > 0 ? Group[0].Operator : LogicalOperator.OR; }
            set 
            { 
                if (Group != null && Group.Count > 0)
                    Group[0].Operator = value;
            }
        }

        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            AppendText(buf, true);
            return buf.ToString();
        }

        /// <summary>
        /// Writes an optional operator, then the nested list's text in parentheses followed by a
        /// space. A group built by the default constructor has a null Group and yields the fixed
        /// empty-set text.
        /// </summary>
        public override void AppendText(StringBuilder buffer, bool fUseLogicalOp)
        {
            if (Group != null)
            {
                if (fUseLogicalOp)
                    buffer.AppendFormat("{0} ", LogicalOperationSimpleText);
                buffer.AppendFormat("({0}) ", Group.ToString());
            }
            else
                buffer.Append("Filter set is empty");
        }
    }
    public class FilterNodeDataSelection : IFilterNode
    {
        protected LogicalOperator _operator;
        public Selection Condition;
        public override LogicalOperator Operator 
        { 
            get { return _operator; }
            set { _operator = value; } 
        }
        public FilterNodeDataSelection() { }
        /// <summary>
        /// Unlike AppendText, always includes the operator text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append(LogicalOperationSimpleText); 
            buf.Append(" "); 
            buf.Append(Condition);
            return buf.ToString();
        }
        public override void AppendText(StringBuilder buffer, bool fUseLogicalOp)
        {
            if(fUseLogicalOp)
            {
                buffer.Append(LogicalOperationSimpleText);
                buffer.Append(" ");
            }
            // Condition is rendered through its ToString; a null Condition adds nothing.
            buffer.Append(Condition);
        }
        internal virtual string ConditionText { get{ return Condition.ToString();}}
    }

    public class FilterNodeAttributeSelection : FilterNodeDataSelection
    {
        public string AttributeDimension;
        public string AttribType;
        public FilterNodeAttributeSelection()
        {
            this.AttributeDimension = this.AttribType = string.Empty;
        }
        /// <summary>
        /// Copies only the attribute dimension and type from the descriptor; Condition is left to
        /// be set separately.
        /// </summary>
        public FilterNodeAttributeSelection(AttributeDescriptor descr)
        {
            this.AttributeDimension = descr.AttributeDimension;
            this.AttribType = descr.AttrDimType;
        }
        internal override string ConditionText
        {
            get
            {
                StringBuilder buf = new StringBuilder();
                // Yields, for example, "Color of Product <op> Red": the attribute dimension, the
                // condition's dimension, the operator's short text, then the data value.
                buf.AppendFormat("{0} of {1} {2} {3}", new object[] { AttributeDimension, 
                                                        Condition.Dimension, 
                                                        FilterUIHelper.RELATOINAL_OPERATIONS_TEXT[(int)Condition.Operator].shortText,
                                                        Condition.ValueForDataFilter});
                return buf.ToString();
            }
        }
    }
}
