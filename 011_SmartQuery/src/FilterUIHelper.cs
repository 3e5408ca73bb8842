/*
 * Holds small helpers for the filter UI: a factory for flat link labels, a descriptor struct
 * carrying dimension and member names with attached data, and two static tables mapping relational
 * and logical operators to their display and query text. Callers read the tables directly as
 * arrays, and an instance keeps the query it was constructed with.
 */
using System;
using System.Text;
using SmartQuery;
using SVRCLib;
using System.Windows.Forms;

namespace SmartQuery
{
    internal class FilterUIHelper
    {
        #region Types

        /// <summary>
        /// A positive nWidth fixes the label width and cuts overlong text with an ellipsis; zero or
        /// a negative value lets the label size itself to the text, so nWidth 0 gives AutoSize and
        /// no ellipsis.
        /// </summary>
        public static System.Windows.Forms.LinkLabel GetLinkLabel(System.Text.StringBuilder sbLabelText, int nWidth)
        {
            LinkLabel lbl = new LinkLabel();
            if (nWidth > 0)
            {
                lbl.AutoEllipsis = true;
                lbl.Width = nWidth;
            }
            else
                lbl.AutoSize = true;

            // Zero margin removes the default spacing around the label.
            lbl.Margin = new Padding(0);
            lbl.LinkBehavior = LinkBehavior.HoverUnderline;
            lbl.Text = sbLabelText.ToString();
            return lbl;
        }
        #endregion Types
        internal struct DimMemberDescriptor
        {
            public string Dimension, Member;
            public object DescriptorData;
            public DimMemberDescriptor(object data)
            {
                DescriptorData = data;
                // Both names start as empty strings rather than null, so they can be read before
                // they are filled.
                Dimension = Member = String.Empty;
            }
        }

        #region Fields

        Query _query;

        #endregion Fields

        #region Constructor

        public FilterUIHelper(Query query)
        {
            _query = query;
        }
		
        #endregion Constructor

        public void ProcessGroup(object sender, EventArgs args)
        {

        }

        public bool IsAvailableForGroupClosing(FilterNodeDataSelection node)
        {
            return false;
        }

        #region Relational operations
        /// <summary>
        /// Each entry pairs an operator with localized text, a short symbol for compact display and
        /// the MDX operator; for NE the label shows "≠" while the query uses "&lt;&gt;".
        /// </summary>
        static public REL_OP_UI[] RELATOINAL_OPERATIONS_TEXT = new REL_OP_UI[]   {
              new REL_OP_UI(RelationalOperator.EQ, SmartQuery.Properties.Resources.STR_EQ,   "=", "=")
            , new REL_OP_UI(RelationalOperator.NE, SmartQuery.Properties.Resources.STR_NE  , "≠", "<>")
            , new REL_OP_UI(RelationalOperator.LT, SmartQuery.Properties.Resources.STR_LT  ,"<", "<")
            , new REL_OP_UI(RelationalOperator.GT, SmartQuery.Properties.Resources.STR_GT  ,">", ">")
            , new REL_OP_UI(RelationalOperator.LE, SmartQuery.Properties.Resources.STR_LE  ,"≤", "<=")
            , new REL_OP_UI(RelationalOperator.GE, SmartQuery.Properties.Resources.STR_GE  ,"≥", ">=")
        };

        static public LOG_OP_UI[] LOGICAL_OPERATIONS_TEXT = new LOG_OP_UI[]   {
              new LOG_OP_UI(LogicalOperator.AND, SmartQuery.Properties.Resources.STR_AND)
            , new LOG_OP_UI(LogicalOperator.OR, SmartQuery.Properties.Resources.STR_OR)
        };
        #endregion Relational operations
    }
}
