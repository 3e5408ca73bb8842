/*
 * Wraps the three operator enumerations of the filter expression model (comparison, list and rank)
 * behind one class that converts between an operator value and its localized display text, and
 * defines the filter definitions that use it. PELMELIO_ComparisonOperatorWrapper picks one of
 * three implementation classes at construction, either from an enum value or by matching display
 * text against resource strings. FilterDefn holds a logical operator, the chosen operator wrapper
 * and up to two text values, while its subclasses supply the column name, data type, id and valid
 * values from a metadata column, a presentation column or an existing filter model.
 * CreateValuesList and SetVals convert between those text values and the object list the filter
 * model holds, with list operators packed as semicolon-separated text. Plain canvas data classes
 * close the file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using oracle.bi.ui.cs.svs.editor.filter;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.model.expression;
using PELMELIO.Common;

namespace PELMELIO.BIPlusObjects
{
    
        /// <summary>
        /// Common shape for the three operator kinds: each subclass stores one enum value, returns
        /// it boxed as object from GetExpressionOperator and maps it to a resource string in
        /// GetOperatorDisplayName, so callers test the runtime type of the returned object to learn
        /// which kind of operator they hold.
        /// </summary>
        public abstract class PELMELIO_ComparisonOperatorWrapper_Imp
        {
            public abstract object GetExpressionOperator();
            public abstract string GetOperatorDisplayName();
        }
        //implements numeric related comparisons
        public class PELMELIO_ComparisonOperatorWrapper_Numberic_Imp : PELMELIO_ComparisonOperatorWrapper_Imp
        {
            /// <summary>
            /// Fixed at construction, so an instance never changes operator; FilterDefn swaps
            /// operators by replacing the whole wrapper instead.
            /// </summary>
            private readonly ComparisonExpression__Operator mOp;
            public PELMELIO_ComparisonOperatorWrapper_Numberic_Imp(ComparisonExpression__Operator CompareOp)
            {
                mOp = CompareOp;
            }
            /// <summary>
            /// Maps the comparison operator to its resource text through the switch; any enum value
            /// not listed falls through and yields an empty string rather than throwing.
            /// </summary>
            public override string GetOperatorDisplayName()
            {
                string str = string.Empty;
                switch (mOp)
                {
                    case ComparisonExpression__Operator.EQ:
                        str = Properties.Resources.STR_JBPS_IS_EQUAL_TO;
                        break;

                    case ComparisonExpression__Operator.NE:
                        str = Properties.Resources.STR_JBPS_IS_NOT_EQUAL_TO;
                        break;

                    case ComparisonExpression__Operator.LT:
                        str = Properties.Resources.STR_JBPS_IS_LESS_THAN;
                        break;

                    case ComparisonExpression__Operator.GT:
                        str = Properties.Resources.STR_JBPS_IS_GREATER_THAN;
                        break;

                    case ComparisonExpression__Operator.LE:
                        str = Properties.Resources.STR_JBPS_IS_LESS_THAN_OR_EQUAL_TO;
                        break;

                    case ComparisonExpression__Operator.GE:
                        str = Properties.Resources.STR_JBPS_IS_GREATER_THAN_OR_EQUAL_TO;
                        break;
                    case ComparisonExpression__Operator.BT:
                        str = Properties.Resources.STR_JBPS_IS_BETWEEN;
                        break;
                    case ComparisonExpression__Operator.IN:
                        str = Properties.Resources.STR_JBPS_IS_NULL;
                        break;
                    case ComparisonExpression__Operator.NI:
                        str = Properties.Resources.STR_JBPS_IS_NOT_NULL;
                        break;
                }
                return str;
            }
            /// <summary>
            /// Returns the enum boxed as object; FilterDefn's IsBetweenlOperator and the other
            /// helpers test it with "is" before unboxing, so the runtime type is what tells the
            /// operator kinds apart.
            /// </summary>
            public override object GetExpressionOperator()
            {
                return mOp;
            }

        }

        //implements list related comparisons
        public class PELMELIO_ComparisonOperatorWrapper_List_Imp : PELMELIO_ComparisonOperatorWrapper_Imp
        {
            private readonly ListExpression__Operator mOp;
            public PELMELIO_ComparisonOperatorWrapper_List_Imp(ListExpression__Operator CompareOp)
            {
                mOp = CompareOp;
            }
            /// <summary>
            /// Same pattern as the numeric version for list operators; a value missing from the
            /// switch returns an empty string.
            /// </summary>
            public override string GetOperatorDisplayName()
            {
                string str = string.Empty;
                switch (mOp)
                {
                    case ListExpression__Operator.ALL:
                        str = Properties.Resources.STR_PELMELIO_CONTAINS_ALL;
                        break;

                    case ListExpression__Operator.ANY:
                        str = Properties.Resources.STR_PELMELIO_CONTAINS_ANY;
                        break;
                    case ListExpression__Operator.NF:
                        str = Properties.Resources.STR_PELMELIO_NOT_CONTAINS;
                        break;

                    case ListExpression__Operator.SW:
                        str = Properties.Resources.STR_JBPS_BEGINS_WITH;
                        break;

                    case ListExpression__Operator.EW:
                        str = Properties.Resources.STR_JBPS_ENDS_WITH;
                        break;

                    case ListExpression__Operator.IN:
                        str = Properties.Resources.STR_JBPS_IS_IN;
                        break;

                    case ListExpression__Operator.NI:
                        str = Properties.Resources.STR_JBPS_IS_NOT_IN;
                        break;
                    case ListExpression__Operator.IL:
                        str = Properties.Resources.STR_JBPS_IS_LIKE;
                        break;

                    case ListExpression__Operator.NL:
                        str = Properties.Resources.STR_JBPS_IS_NOT_LIKE;
                        break;
                }
                return str;
            }
            public override object GetExpressionOperator()
            {
                return mOp;
            }

        }

        //implements rank related comparisons
        public class PELMELIO_ComparisonOperatorWrapper_Rank_Imp : PELMELIO_ComparisonOperatorWrapper_Imp
        {
            /// <summary>
            /// Holds TOP or BOTTOM; IsRankOperator in FilterDefn detects this kind purely by the
            /// boxed type.
            /// </summary>
            private readonly RankExpression__Operator mOp;
            public PELMELIO_ComparisonOperatorWrapper_Rank_Imp(RankExpression__Operator CompareOp)
            {
                mOp = CompareOp;
            }
            /// <summary>
            /// Only TOP and BOTTOM have display text; any other rank value gives an empty string.
            /// </summary>
            public override string GetOperatorDisplayName()
            {
                string str = string.Empty;
                switch (mOp)
                {
                    case RankExpression__Operator.BOTTOM:
                        str = Properties.Resources.STR_JBPS_IS_RANKED_LAST;
                        break;

                    case RankExpression__Operator.TOP:
                        str = Properties.Resources.STR_JBPS_IS_RANKED_FIRST;
                        break;
                }
                return str;
            }
            public override object GetExpressionOperator()
            {
                return mOp;
            }

        }

        /// <summary>
        /// Hides which operator kind is in use: the overloaded constructors choose the
        /// implementation from the argument, and the two public methods just forward to it. Because
        /// the three enum types are distinct, overload resolution alone picks the right
        /// implementation for an enum argument.
        /// </summary>
        public class PELMELIO_ComparisonOperatorWrapper
        {
            #region private members
            /// <summary>
            /// Set by exactly one constructor; stays null only when the display-text constructor
            /// finds no matching resource string.
            /// </summary>
            private PELMELIO_ComparisonOperatorWrapper_Imp mComparisonOperatorWrapperImp = null;
            #endregion

            #region constructors

            public PELMELIO_ComparisonOperatorWrapper(ComparisonExpression__Operator op)
            {
                mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_Numberic_Imp(op);
            }
            public PELMELIO_ComparisonOperatorWrapper(ListExpression__Operator op)
            {
                mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_List_Imp(op);
            }
            public PELMELIO_ComparisonOperatorWrapper(RankExpression__Operator op)
            {
                mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_Rank_Imp(op);
            }
            #endregion
            public string GetOperatorDisplayName()
            {
                // Forwards to the chosen implementation; if the text constructor matched nothing,
                // this dereferences null and throws NullReferenceException.
                return mComparisonOperatorWrapperImp.GetOperatorDisplayName();
            }

            public object GetExpressionOperator()
            {
                return mComparisonOperatorWrapperImp.GetExpressionOperator();
            }
            #region constuctors
            ///<summary>
            /// Constructor
            /// </summary>
            ///<param name="p">
            ///The value of this parameter is the display name of the relational operator.
            ///</param>
            public PELMELIO_ComparisonOperatorWrapper(string p)
            {
                // Tries each resource string in a fixed order and takes the first exact,
                // case-sensitive match from string.Equals, so text produced by
                // GetOperatorDisplayName maps back to the same enum value, e.g. the is-between
                // text gives ComparisonExpression__Operator.BT. Text that matches no branch leaves
                // the implementation null, and a null p throws NullReferenceException at the first
                // Equals call.
                if (p.Equals(Properties.Resources.STR_JBPS_IS_EQUAL_TO))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_Numberic_Imp(ComparisonExpression__Operator.EQ);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_NOT_EQUAL_TO))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_Numberic_Imp(ComparisonExpression__Operator.NE);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_LESS_THAN))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_Numberic_Imp(ComparisonExpression__Operator.LT);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_GREATER_THAN))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_Numberic_Imp(ComparisonExpression__Operator.GT);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_LESS_THAN_OR_EQUAL_TO))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_Numberic_Imp(ComparisonExpression__Operator.LE);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_GREATER_THAN_OR_EQUAL_TO))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_Numberic_Imp(ComparisonExpression__Operator.GE);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_BETWEEN))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_Numberic_Imp(ComparisonExpression__Operator.BT);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_NULL))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_Numberic_Imp(ComparisonExpression__Operator.IN);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_NOT_NULL))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_Numberic_Imp(ComparisonExpression__Operator.NI);
                else if (p.Equals(Properties.Resources.STR_PELMELIO_CONTAINS_ALL))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_List_Imp(ListExpression__Operator.ALL);
                else if (p.Equals(Properties.Resources.STR_PELMELIO_CONTAINS_ANY))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_List_Imp(ListExpression__Operator.ANY);
                else if (p.Equals(Properties.Resources.STR_PELMELIO_NOT_CONTAINS))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_List_Imp(ListExpression__Operator.NF);

                else if (p.Equals(Properties.Resources.STR_JBPS_BEGINS_WITH))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_List_Imp(ListExpression__Operator.SW);
                else if (p.Equals(Properties.Resources.STR_JBPS_ENDS_WITH))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_List_Imp(ListExpression__Operator.EW);

                else if (p.Equals(Properties.Resources.STR_JBPS_IS_IN))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_List_Imp(ListExpression__Operator.IN);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_NOT_IN))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_List_Imp(ListExpression__Operator.NI);

                else if (p.Equals(Properties.Resources.STR_JBPS_IS_LIKE))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_List_Imp(ListExpression__Operator.IL);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_NOT_LIKE))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_List_Imp(ListExpression__Operator.NL);

                else if (p.Equals(Properties.Resources.STR_JBPS_IS_RANKED_FIRST))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_Rank_Imp(RankExpression__Operator.TOP);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_RANKED_LAST))
                    mComparisonOperatorWrapperImp = new PELMELIO_ComparisonOperatorWrapper_Rank_Imp(RankExpression__Operator.BOTTOM);
            }
            #endregion
        }


        /// <summary>
        /// Filter definition backed by a metadata column: name, data type and id are read straight
        /// from the column, and valid values are fetched from the service manager on each call.
        /// </summary>
        public class FilterColumnDefn : FilterDefn
        {
            private ColumnDefn mColumnDefn = null;

            /// <summary>
            /// Sets no operator, so mComparisonOpCode stays null until SetOperator is called;
            /// CreateValuesList and GetComparisonOpString need it.
            /// </summary>
            public FilterColumnDefn(ColumnDefn columnDefn)
            {
                mColumnDefn = columnDefn;
            }
            public override string GetDisplayName()
            {
                return mColumnDefn.NameDescr.DisplayName;
            }

            public override DataType? GetDataType()
            {
                return mColumnDefn.RpdDataType;
            }
            /// <summary>
            /// The column is cast to RegularColumnDefn for both valid-value methods, so a column of
            /// another ColumnDefn subtype throws InvalidCastException here and in
            /// GetValidValuesDataSource.
            /// </summary>
            public override List<string> GetValidValues(PELMELIOServiceManager svsMgr)
            {
                return svsMgr.GetColumnValidValues((RegularColumnDefn)mColumnDefn);
            }

            public override ILazyDataSource GetValidValuesDataSource(PELMELIOServiceManager svsMgr)
            {
                return svsMgr.GetColumnValidValuesDataSource((RegularColumnDefn)mColumnDefn);
            }
            public override string GetColumnID()
            {
                return mColumnDefn.Id;
            }
        }


        /// <summary>
        /// Filter definition backed by a presentation column; the column is exposed read-only
        /// through PresentationCol and passed uncast to the service manager.
        /// </summary>
        public class FilterPresentationDefn : FilterDefn
        {
            private PresentationColumn mPresentationCol;
            public PresentationColumn PresentationCol
            {
                get
                {
                    return mPresentationCol;
                }
            }
            public FilterPresentationDefn(PresentationColumn pCol)
            {
                mPresentationCol = pCol;
            }
            public override string GetDisplayName()
            {
                return mPresentationCol.NameDescr.DisplayName;
            }
            public override DataType? GetDataType()
            {
                return mPresentationCol.DataType;
            }
            public override List<string> GetValidValues(PELMELIOServiceManager svsMgr)
            {
                return svsMgr.GetColumnValidValues(mPresentationCol);
            }
            public override ILazyDataSource GetValidValuesDataSource(PELMELIOServiceManager svsMgr)
            {
                return svsMgr.GetColumnValidValuesDataSource(mPresentationCol);
            }
            /// <summary>
            /// The id reported for this kind of filter is the column's DimensionId property, not a
            /// column Id.
            /// </summary>
            public override string GetColumnID()
            {
                return mPresentationCol.DimensionId;
            }

        }

        /// <summary>
        /// Filter definition rebuilt from an existing filter editor model: the constructor copies
        /// the model's operator and selected values into the base class state so they can be edited
        /// as text.
        /// </summary>
        public class FilterModelDefn : FilterDefn
        {
            private FilterEditorModel__FilterModel mfilter = null;
            private RegularColumnDefn mColumn = null;

            public FilterModelDefn(FilterEditorModel__FilterModel filter)
            {
                mfilter = filter;
                // Cast throws InvalidCastException when the selected column is not a
                // RegularColumnDefn; the cast result is reused for name, type, id and the service
                // fallback.
                mColumn = (RegularColumnDefn)mfilter.SelectedColumn;

                // Checks comparison, then list, then rank, and the first operator with a value
                // wins; if none has a value, mComparisonOpCode stays null and the SetVals call
                // below throws when IsListValOperator reads it.
                if (filter.SelectedCompOperator.HasValue)
                    mComparisonOpCode = new PELMELIO_ComparisonOperatorWrapper(filter.SelectedCompOperator.Value);
                else if (filter.SelectedListOperator.HasValue)
                    mComparisonOpCode = new PELMELIO_ComparisonOperatorWrapper(filter.SelectedListOperator.Value);
                else if (filter.SelectedRankOperator.HasValue)
                    mComparisonOpCode = new PELMELIO_ComparisonOperatorWrapper(filter.SelectedRankOperator.Value);

                // Must run after the operator is set, because SetVals chooses between list and
                // single-value packing from the operator. A null SelectedValues passes the cast
                // and SetVals tolerates it; a non-List collection throws InvalidCastException.
                SetVals((List<object>)filter.SelectedValues);
            }

            public override string GetDisplayName()
            {
                return mColumn.NameDescr.DisplayName;
            }

            public override DataType? GetDataType()
            {
                return mColumn.RpdDataType;
            }
            /// <summary>
            /// Prefers the valid values already cached on the filter model and asks the service
            /// manager only when that list is null. Null entries are dropped and the rest converted
            /// with ToString, e.g. [1, null, "x"] gives ["1", "x"]; a non-null empty list returns
            /// empty without calling the service.
            /// </summary>
            public override List<string> GetValidValues(PELMELIOServiceManager svsMgr)
            {
                List<string> retVal = new List<string>();

                List<object> lstvalues = mfilter.ValidValues;

                if (lstvalues != null)
                {
                    foreach (object o in lstvalues)
                    {
                        if (o != null)
                        {
                            retVal.Add(o.ToString());
                        }
                    }
                }
                else
                    retVal = svsMgr.GetColumnValidValues(mColumn);

                return retVal;
            }
            public override ILazyDataSource GetValidValuesDataSource(PELMELIOServiceManager svsMgr)
            {

                // Always goes to the service manager, ignoring any cached ValidValues on the
                // model.
                return svsMgr.GetColumnValidValuesDataSource((RegularColumnDefn)mfilter.SelectedColumn);
            }


            public override string GetColumnID()
            {
                return mColumn.Id;
            }

        }

        /// <summary>
        /// Shared state for one filter row: the logical operator joining it to neighbours, the
        /// operator wrapper and one or two text values, plus the conversion between that text and
        /// the object list the filter model stores.
        /// </summary>
        public abstract class FilterDefn
        {
            private LogicalExpression__Operator mLogicalOp;
            /// <summary>
            /// Protected so subclass constructors can assign it directly; null until a constructor
            /// or SetOperator sets it, and most methods below dereference it without a check.
            /// </summary>
            protected PELMELIO_ComparisonOperatorWrapper mComparisonOpCode = null;
            /// <summary>
            /// Holds a single value, the lower bound of a between, or for list-valued operators all
            /// values joined with semicolons.
            /// </summary>
            private string mValue1;
            /// <summary>
            /// Read only by CreateValuesList and written only by SetVals, and only for the between
            /// operator, where it is the upper bound.
            /// </summary>
            private string mValue2;

            /// <summary>
            /// Throws NullReferenceException when no operator has been set.
            /// </summary>
            public string GetComparisonOpString()
            {
                return mComparisonOpCode.GetOperatorDisplayName();
            }

            #region public methods

            public abstract string GetDisplayName();
            public abstract DataType? GetDataType();
            public abstract List<string> GetValidValues(PELMELIOServiceManager svsMgr);
            public abstract ILazyDataSource GetValidValuesDataSource(PELMELIOServiceManager svsMgr);

            public abstract string GetColumnID();
            #endregion
            #region public properties

            /// <summary>
            /// Converts display text to an operator by first exact match, in the same order as the
            /// wrapper's text constructor but building each wrapper from an enum value.
            /// </summary>
            public void SetOperator(string p)
            {
                PELMELIO_ComparisonOperatorWrapper opc = null;

                // The equal and not-equal texts produce the list operators IN and NI here, so
                // IsListValOperator treats them as lists and CreateValuesList splits Value1 on
                // semicolons for them, e.g. "1;2" becomes two values.
                if (p.Equals(Properties.Resources.STR_JBPS_IS_EQUAL_TO))
                    opc = new PELMELIO_ComparisonOperatorWrapper(ListExpression__Operator.IN);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_NOT_EQUAL_TO))
                    opc = new PELMELIO_ComparisonOperatorWrapper(ListExpression__Operator.NI);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_LESS_THAN))
                    opc = new PELMELIO_ComparisonOperatorWrapper(ComparisonExpression__Operator.LT);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_GREATER_THAN))
                    opc = new PELMELIO_ComparisonOperatorWrapper(ComparisonExpression__Operator.GT);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_LESS_THAN_OR_EQUAL_TO))
                    opc = new PELMELIO_ComparisonOperatorWrapper(ComparisonExpression__Operator.LE);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_GREATER_THAN_OR_EQUAL_TO))
                    opc = new PELMELIO_ComparisonOperatorWrapper(ComparisonExpression__Operator.GE);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_BETWEEN))
                    opc = new PELMELIO_ComparisonOperatorWrapper(ComparisonExpression__Operator.BT);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_NULL))
                    opc = new PELMELIO_ComparisonOperatorWrapper(ComparisonExpression__Operator.IN);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_NOT_NULL))
                    opc = new PELMELIO_ComparisonOperatorWrapper(ComparisonExpression__Operator.NI);
                else if (p.Equals(Properties.Resources.STR_PELMELIO_CONTAINS_ALL))
                    opc = new PELMELIO_ComparisonOperatorWrapper(ListExpression__Operator.ALL);
                else if (p.Equals(Properties.Resources.STR_PELMELIO_CONTAINS_ANY))
                    opc = new PELMELIO_ComparisonOperatorWrapper(ListExpression__Operator.ANY);
                else if (p.Equals(Properties.Resources.STR_PELMELIO_NOT_CONTAINS))
                    opc = new PELMELIO_ComparisonOperatorWrapper(ListExpression__Operator.NF);
                else if (p.Equals(Properties.Resources.STR_JBPS_BEGINS_WITH))
                    opc = new PELMELIO_ComparisonOperatorWrapper(ListExpression__Operator.SW);
                else if (p.Equals(Properties.Resources.STR_JBPS_ENDS_WITH))
                    opc = new PELMELIO_ComparisonOperatorWrapper(ListExpression__Operator.EW);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_IN))
                    opc = new PELMELIO_ComparisonOperatorWrapper(ListExpression__Operator.IN);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_NOT_IN))
                    opc = new PELMELIO_ComparisonOperatorWrapper(ListExpression__Operator.NI);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_LIKE))
                    opc = new PELMELIO_ComparisonOperatorWrapper(ListExpression__Operator.IL);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_NOT_LIKE))
                    opc = new PELMELIO_ComparisonOperatorWrapper(ListExpression__Operator.NL);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_RANKED_FIRST))
                    opc = new PELMELIO_ComparisonOperatorWrapper(RankExpression__Operator.TOP);
                else if (p.Equals(Properties.Resources.STR_JBPS_IS_RANKED_LAST))
                    opc = new PELMELIO_ComparisonOperatorWrapper(RankExpression__Operator.BOTTOM);

                // Assigned even when nothing matched, so unknown text replaces the previous
                // operator with null and later calls throw.
                mComparisonOpCode = opc;
            }
            public LogicalExpression__Operator LogicalOp
            {
                get
                {
                    return mLogicalOp;
                }
                set
                {
                    mLogicalOp = value;
                }
            }
            public PELMELIO_ComparisonOperatorWrapper ComparisonOpCode
            {
                get
                {
                    return mComparisonOpCode;
                }
            }

            public string Value1
            {
                get
                {
                    return mValue1;
                }
                set
                {
                    mValue1 = value;
                }
            }
            public string Value2
            {
                get
                {
                    return mValue2;
                }
                set
                {
                    mValue2 = value;
                }
            }
            #endregion

            #region private protected methods

            /// <summary>
            /// Only IN, NI, ANY, ALL and NF count as list-valued; SW, EW, IL and NL are list enums
            /// but take a single value, so begins-with text "a;b" is kept as one string and not
            /// split.
            /// </summary>
            protected bool IsListValOperator()
            {
                bool retVal = false;
                object obj = this.ComparisonOpCode.GetExpressionOperator();
                if (obj is ListExpression__Operator
                    && ((ListExpression__Operator)obj == ListExpression__Operator.IN
                        || (ListExpression__Operator)obj == ListExpression__Operator.NI
                        || (ListExpression__Operator)obj == ListExpression__Operator.ANY
                        || (ListExpression__Operator)obj == ListExpression__Operator.ALL
                        || (ListExpression__Operator)obj == ListExpression__Operator.NF))
                    retVal = true;
                return retVal;
            }
            protected bool IsRankOperator()
            {
                // True for every rank value, TOP or BOTTOM, since only the boxed type is tested.
                return (this.ComparisonOpCode.GetExpressionOperator() is RankExpression__Operator) ? true : false;
            }
            /// <summary>
            /// Only the numeric BT operator takes two values; every other operator uses Value1
            /// alone.
            /// </summary>
            protected bool IsBetweenlOperator()
            {
                object obj = this.ComparisonOpCode.GetExpressionOperator();
                if (obj is ComparisonExpression__Operator
                    && ComparisonExpression__Operator.BT == (ComparisonExpression__Operator)obj)
                    return true;
                return false;
            }
            /// <summary>
            /// Appends one text value, converting it to DateTime when the column type is Date,
            /// DateTime or Timestamp. Null values are skipped, and under a rank operator values
            /// stay strings even on date columns. Convert.ToDateTime parses with the current
            /// culture and throws FormatException on unparsable text, including an empty string.
            /// </summary>
            private void AddValueList(System.Collections.Generic.List<object> listVals, string val)
            {
                if (val == null)
                    return;

                var type = this.GetDataType();
                // A null data type means no conversion; the value is added as the raw string.
                if (type != null && !IsRankOperator())
                {
                    switch ((DataType)type)
                    {
                        case DataType.Date:
                        case DataType.DateTime:
                        case DataType.Timestamp:
                            listVals.Add(Convert.ToDateTime(val));
                            break;
                        default:
                            listVals.Add(val);
                            break;
                    }
                }
                else
                {
                    listVals.Add(val);
                }
            }
            #endregion

            #region methods used to create/initialize the filter model

            /// <summary>
            /// Inverse of SetVals: builds the object list for the filter model from the text
            /// values. For a list operator, Value1 "a; b;;c" splits into "a", " b", "", "c"; the
            /// empty piece is skipped and the others trimmed, giving ["a", "b", "c"].
            /// </summary>
            internal System.Collections.Generic.List<object> CreateValuesList()
            {
                this.ComparisonOpCode.GetExpressionOperator();

                System.Collections.Generic.List<object> listVals = new System.Collections.Generic.List<object>();

                if (this.IsListValOperator())
                {
                    if (this.Value1 != null)
                    {
                        string[] vals = this.Value1.Split(';');
                        foreach (string val in vals)
                        {
                            // A whitespace-only piece such as " " passes this check, is trimmed to
                            // "" and is added, or fails date conversion on a date column.
                            if (!string.IsNullOrEmpty(val))
                                this.AddValueList(listVals, val.Trim());
                        }
                    }
                }
                else
                {
                    // A null Value1 adds nothing, so a non-list filter with no value produces an
                    // empty list.
                    this.AddValueList(listVals, this.Value1);
                    // For between, a null Value2 is skipped, leaving a one-element list.
                    if (this.IsBetweenlOperator())
                        this.AddValueList(listVals, this.Value2);
                }
                return listVals;
            }
            /// <summary>
            /// Inverse of CreateValuesList: packs the filter model's values into Value1 and Value2
            /// according to the current operator, so the operator must be set before this runs.
            /// </summary>
            protected void SetVals(System.Collections.Generic.List<object> listVals)
            {
                if (IsListValOperator())
                {
                    // Each non-null value is followed by a semicolon, e.g. ["a", "b"] gives
                    // "a;b;"; the trailing semicolon is harmless because CreateValuesList skips
                    // the empty last piece. A null list sets Value1 to an empty string, and a
                    // value containing ';' splits into several values when read back.
                    StringBuilder vals = new StringBuilder();
                    if (listVals != null)
                    foreach (object val in listVals)
                    {
                        if (val != null)
                        {
                            vals.Append(val.ToString());
                            vals.Append(';');
                        }
                    }
                    this.Value1 = vals.ToString();
                }
                else
                {
                    // A null or empty list leaves Value1 and Value2 unchanged rather than clearing
                    // them.
                    if (listVals != null && listVals.Count > 0)
                    {
                        this.Value1 = listVals[0].ToString();
                        // A between with one value copies it into both bounds, e.g. [5] gives
                        // Value1 "5" and Value2 "5"; values after the second are ignored.
                        if (this.IsBetweenlOperator())
                            this.Value2 = listVals.Count > 1 ? listVals[1].ToString() : Value1;
                    }
                }
            }

            #endregion

            #region event listeners

            /// <summary>
            /// Handler for a WinForms text control: each text change copies the control's Text into
            /// Value1, and senders that are not Controls are ignored.
            /// </summary>
            internal void val1_TextChanged(object sender, EventArgs e)
            {
                System.Windows.Forms.Control c = sender as System.Windows.Forms.Control;
                if (c != null)
                    this.Value1 = c.Text;
            }

            /// <summary>
            /// Same as val1_TextChanged but writes Value2, the between upper bound.
            /// </summary>
            internal void val2_TextChanged(object sender, EventArgs e)
            {
                System.Windows.Forms.Control c = sender as System.Windows.Forms.Control;
                if (c != null)
                    this.Value2 = c.Text;
            }

            #endregion

        }

        /// <summary>
        /// Plain data holder for a canvas entry with settable name, path and resource URI.
        /// </summary>
        public class Canvas
        {
            public string canvasName { get; set; }
            public string filePath { get; set; }
            public string resourceURI { get; set; }

            public override string ToString()
            {
                // Joins the labels and values in one string; null properties concatenate as empty
                // text.
                return "canvas Name : " + canvasName + "filePath : " + filePath + "resourceURI : " + resourceURI;
            }
        }

        /// <summary>
        /// Adds a string canvasId, an integer visualize id and an enabled flag to the base canvas
        /// fields.
        /// </summary>
        public class PresentCanvase : Canvas
        {
            public string canvasId { get; set; }
            public Int32 visualizeCanvasId { get; set; }
            public Boolean isEnabled { get; set; }
        }
        /// <summary>
        /// Groups both canvas kinds; the lists are not initialized here and stay null until
        /// assigned.
        /// </summary>
        public class OACCanvas
        {
            public List<VisualizeCanvase> visualizeCanvases { get; set; }
            public List<PresentCanvase> presentCanvases { get; set; }
        }
        public class VisualizeCanvase : Canvas
        {
            /// <summary>
            /// Same property name as PresentCanvase.canvasId but typed Int32, so code handling both
            /// kinds cannot share the property through the base class.
            /// </summary>
            public Int32 canvasId { get; set; }
        }
}
