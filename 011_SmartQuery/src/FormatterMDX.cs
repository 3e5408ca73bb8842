/*
 * Turns the state of a query's current grid into MDX text and parses the XML returned by an MDX
 * execution into a DataSet. Serialize calls AppendDeclarations. When filters apply, that step
 * declares a chain of named sets for every top set of every row and column dimension: member
 * lists, filter modules, sorters, custom members and unions. It stores the last set name in each
 * GridItem's VariableName. The axis sets then refer to those names, crossjoining when an axis
 * holds several dimensions. Instance counters and StringBuilders rewritten in place carry set IDs
 * between the helpers, so the declaration steps must run in the order shown. Deserialize reads the
 * axes, slicer names, cell values and cell statuses, expanding each axis cluster into a flat tuple
 * array.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Linq;
using System.Text.RegularExpressions;

namespace SmartQuery
{
    class FormatterMDX : Formatter
    {
        private const string ATTRIB_NAME_ID = "id";
        private const string ATTRIB_NAME_NAME = "name";
        /// <summary>
        /// Prefix of the named set for each top set. _nCustomDimID numbers these as SQSET0, SQSET1
        /// and so on, and every set derived from a top set uses its name as a prefix.
        /// </summary>
        private const string PFX_DIMENSION = "SQSET";
        /// <summary>
        /// Prefix of the two axis sets. _nSetCounter numbers these as SQAXS0, SQAXS1 and so on.
        /// </summary>
        private const string PFX_AXIS = "SQAXS";
        protected const string FILTER_NON_EMPTY = "NON EMPTY";
        /// <summary>
        /// Opens a set declaration with its single quote. Each caller appends the set body and
        /// closes it with "}'" and a newline.
        /// </summary>
        private const string FMT_DEFAULT_SET_START = "SET[{0}]AS'";
        /// <summary>
        /// The doubled braces survive string.Format as a literal "{}", an empty row axis, so these
        /// lookups return only the selection on axis 0.
        /// </summary>
        private const string FMT_ON_COL_NOTHING_ON_ROW_FROM = " ON 0,{{}}ON 1 FROM {0}";
        public const string TOKEN_CHILDREN = "CHILDREN";
        public const string TOKEN_DESCENDANTS = "DESCENDANTS";
        /// <summary>
        /// Filled by AppendDeclarations. Serialize emits a SELECT only when both names are
        /// non-empty.
        /// </summary>
        internal string _setNameROW, _setNameCOL;
        /// <summary>
        /// Never reset, so axis set names keep growing across calls on one formatter instance.
        /// </summary>
        private int _nSetCounter;
        protected readonly Query _query;

        #region Helpers
        /// <summary>
        /// Suffix counter for SQSET names. It is reset at the start of each filtered declaration
        /// pass, so the numbering starts at 0 every time.
        /// </summary>
        private int _nCustomDimID;
        /// <summary>
        /// Suffix counter for derived sets such as SQSET0_0 and SQSET0_1. SetCurrentDimension
        /// resets it for each dimension, and it keeps counting across that dimension's top sets.
        /// </summary>
        private int _nSetID;
        /// <summary>
        /// The top set being declared. The union, filter, sort and custom member helpers read its
        /// _strQueryVariable, both as the current set and as the prefix for new set names.
        /// </summary>
        private SetOperations.DimensionTopSetDefinition _subDimension;
        /// <summary>
        /// The dimension whose top sets are being declared. String-match filters and custom members
        /// write its name into their expressions.
        /// </summary>
        private GridItem _currentDimension;
        /// <summary>
        /// Maps a dimension name to the final set ID of each top set declared for it. Entries are
        /// appended on every declaration and the map is never cleared.
        /// </summary>
        private Dictionary<string, System.Collections.Specialized.StringCollection> _mapDimToSubdim;
        /// <summary>
        /// Counts how often each custom member or DTS name has been issued so CreateUniqueID can
        /// add a suffix. The map lives as long as the formatter, so counts build up across calls.
        /// </summary>
        private Dictionary<string, int> _mapCustomDimensionNames;
        /// <summary>
        /// Snapshot of the grid axes taken by DeclareCustomDimensions. AppendCustomMembers uses it
        /// to find the axis opposite a percent-to-parent value dimension.
        /// </summary>
        private GridItems _rows, _columns;
        internal const string FMT_STRING_DIM_MEMBER = "[{0}].[{1}]";
        #endregion Helpers

        public static string TOKEN_DESCENDANTS_AND_OPENING
        {
            get
            {
                return TOKEN_DESCENDANTS + "(";
            }
        }

        /// <summary>
        /// Yields ".CHILDREN", a suffix with a leading dot and no opening parenthesis.
        /// </summary>
        public static string TOKEN_CHILDREN_AND_OPENING
        {
            get
            {
                return "." + TOKEN_CHILDREN;
            }
        }

        #region Object Management and Lifecycle
        /// <summary>
        /// Creates a new instance of the Formatter object
        /// </summary>
        public FormatterMDX(Query objQuery)
        {
            _query = objQuery;
            _mapCustomDimensionNames = new Dictionary<string, int>();
            _nSetCounter = 0;
            _mapDimToSubdim = new Dictionary<string, System.Collections.Specialized.StringCollection>();
        }
        #endregion Object Management and Lifecycle

        #region Serializer
        /// <summary>
        /// Returns an empty DataSet when the response is empty or fails the provider check.
        /// Otherwise each section is filled on its own, so a missing or malformed section leaves
        /// only that part empty.
        /// </summary>
        public DataSet Deserialize(string data)
        {
            Extension.TraceDiagnosticsInSmartView(data);
            DataSet dataSet = new DataSet();
            if (!string.IsNullOrEmpty(data) && DataProviderEss.ResponseOK(data, true, _query))
            {
                XmlDocument objDocument = new XmlDocument();
                objDocument.LoadXml(data);
                // The first axis node is read as the columns and the second as the rows.
                XmlNodeList nlAxes = objDocument.SelectNodes("res_MDXQueryExecute/metadata/axes/axis");
                // A missing or unreadable axis becomes an empty Axes instead of aborting the rest
                // of the parse.
                try
                {
                    dataSet.Column = GetDataSetAxis(nlAxes[0]);
                }
                catch (Exception)
                {
                    dataSet.Column = new Axes();
                }
                try
                {
                    dataSet.Row = GetDataSetAxis(nlAxes[1]);
                }
                catch (Exception)
                {
                    dataSet.Row = new Axes();
                }
                XmlNodeList nlSlicer = objDocument.SelectNodes("res_MDXQueryExecute/metadata/slicer/dim");
                if (nlSlicer != null)
                {
                    // One entry per slicer dimension node, holding its name attribute.
                    dataSet.Slicer = new string[nlSlicer.Count];
                    for (int s = 0; s < nlSlicer.Count; s++)
                    {
                        dataSet.Slicer[s] = nlSlicer[s].Attributes[ATTRIB_NAME_NAME].Value;
                    }
                }
                try
                {
                    // Cell values arrive as one pipe-separated list. A missing node gives an empty
                    // array.
                    if (objDocument.SelectSingleNode("res_MDXQueryExecute/data/values") != null)
                    {
                        dataSet.Value = objDocument.SelectSingleNode("res_MDXQueryExecute/data/values").InnerText.Split(
                            Formatter.Pipes);
                    }
                    else
                    {
                        dataSet.Value = new string[] { };
                    }
                }
                catch (Exception)
                {
                    dataSet.Value = new string[] { };
                }
                try
                {
                    // Cell statuses use the same pipe-separated layout as the values and fall back
                    // to an empty array in the same way.
                    if (objDocument.SelectSingleNode("res_MDXQueryExecute/data/status") != null)
                    {
                        dataSet.DataCellStatus = objDocument.SelectSingleNode("res_MDXQueryExecute/data/status").InnerText.Split(
                            Formatter.Pipes);
                    }
                    else
                    {
                        dataSet.DataCellStatus = new string[] { };
                    }
                }
                catch (Exception)
                {
                    dataSet.DataCellStatus = new string[] { };
                }
            }
            return dataSet;
        }

        /// <summary>
        /// Emits a PROPERTIES clause with up to three names, separated by commas, and writes
        /// nothing when all three are off. For example, fUseUniqueNames false, alias table
        /// "Default" and fUseGenNumber true gives "PROPERTIES MEMBER_ALIAS,GEN_NUMBER".
        /// </summary>
        protected virtual void AppendPropertiesNode(StringBuilder sb, bool fUseUniqueNames, bool fUseGenNumber, string aliasTableName)
        {
            bool fCommaRequired = false;
            if (fUseUniqueNames)
            {
                sb.Append("PROPERTIES MEMBER_UNIQUE_NAME");
                fCommaRequired = true;
            }
            if (!string.IsNullOrEmpty(aliasTableName))
            {
                sb.Append(fCommaRequired ? "," : "PROPERTIES ");
                sb.Append("MEMBER_ALIAS");
                fCommaRequired = true;
            }
            if (fUseGenNumber)
            {
                sb.Append(fCommaRequired ? "," : "PROPERTIES ");
                sb.Append("GEN_NUMBER");
            }
        }

        /// <summary>
        /// Serializes current grid settings into an MDX query to be passed to the Provider
        /// </summary>
        /// <param name="fApplyFilters">Whether the dimension filters are applied</param>
        /// <returns>MDX corresponding to the Grid state</returns>
        public virtual string Serialize(bool fApplyFilters)
        {
            // Cleared first so names from an earlier call cannot satisfy the check below when this
            // call declares no axes.
            _setNameCOL = _setNameROW = string.Empty;
            StringBuilder sbMdx = new StringBuilder();
            AppendDeclarations(_query, fApplyFilters, sbMdx);
            // When the table or either axis set is missing, the result holds only the WITH
            // declarations, or is empty if the grid has no columns.
            if ((_query.CurrentGrid.Table.Length > 0) && (_setNameROW.Length > 0) && (_setNameCOL.Length > 0))
            {
                // The doubled braces give literal braces, as in "SELECT{[SQAXS0]}".
                sbMdx.AppendFormat("SELECT{{[{0}]}}", _setNameCOL);
                bool fUseUniqueNames = _query.MemberUniqueNames;
                AppendPropertiesNode(sbMdx, fUseUniqueNames, false, _query.AliasTable);
                sbMdx.Append(" ON 0,");
                // NON EMPTY, when enabled, goes only before the row set. The row PROPERTIES clause
                // also asks for GEN_NUMBER when indentation is on.
                sbMdx.AppendFormat("{1}{{[{0}]}}", _setNameROW, (_query.SuppressRowsWithNoData ? FILTER_NON_EMPTY : string.Empty));
                AppendPropertiesNode(sbMdx, fUseUniqueNames, _query.Indentation, _query.AliasTable);
                sbMdx.AppendFormat(" ON 1 FROM {0}", _query.CurrentGrid.Table);
                // The point-of-view WHERE clause is added last, after FROM.
                AppendPOV(_query.CurrentGrid.POV, sbMdx);
            }
            else
            {
                Extension.TraceDiagnosticsInSmartView("Failed to generate MDX query: either table or row/column information is missing");
            }
            string stOut = sbMdx.ToString();
            Extension.TraceDiagnosticsInSmartView(stOut);
            return stOut;
        }

        /// <summary>
        /// Declares a temporary calculated member on dim from memberText and selects it on axis 0
        /// against the whole opposite dimension on axis 1. Running the query shows whether the
        /// server accepts the formula.
        /// </summary>
        public string SerializeCustomMemberVerification(Grid grid, string dim, string dimOpposite, string memberText)
        {
            const string tempMemberName = "F9DF3F024EF64AE48918A8111D30CA23";
            StringBuilder mdx = new StringBuilder();
            mdx.AppendFormat("WITH MEMBER[{0}].[{2}]AS'{1}'", dim, memberText, tempMemberName);
            // The temporary member is selected by its bare bracketed name, without the dimension
            // prefix.
            mdx.AppendFormat("SELECT{{{2}}}ON 0,{{[{0}]}}ON 1 FROM {1}", dimOpposite, grid.Table, tempMemberName);
            return mdx.ToString();
        }

        /// <summary>
        /// Defines memberName on the first row dimension as that dimension itself and selects it
        /// with an empty row axis. The grid must have at least one row item, or the indexer fails.
        /// </summary>
        public string SerializeCustomMemberNameVerification(Grid grid, string memberName)
        {
            return string.Format("WITH MEMBER[{0}].[{1}]AS'[{0}]'SELECT{{[{1}]}}ON 0,{{}}ON 1 FROM {2}"
                , grid.Rows[0].Dimension
                , memberName
                , grid.Table);
        }

        /// <summary>
        /// The first call returns SQAXS0 and leaves the counter at 1.
        /// </summary>
        private string GetNewSetID()
        {
            return PFX_AXIS + (_nSetCounter++).ToString();
        }
        #endregion Serializer

        #region API

        /// <summary>
        /// Members with an empty Member value are skipped, and nMember counts only the ones
        /// written, so commas fall only between real entries. If every member is empty, the result
        /// is an empty string instead of a query.
        /// </summary>
        public string SerializeDimensionMembers(Grid grid, MemberDescriptorBase[] members, string dimName)
        {
            StringBuilder sbTemp = new StringBuilder();
            StringBuilder sbSelect = new StringBuilder();
            int nMember = 0;
            foreach (MemberDescriptorBase member in members)
            {
                if (!string.IsNullOrEmpty(member.Member))
                {
                    if (nMember++ > 0)
                    {
                        sbSelect.Append(',');
                    }
                    sbSelect.Append(GetMemberExpression(member.Member, dimName));
                }
            }
            if (sbSelect.Length > 0)
            {
                sbTemp.AppendFormat("SELECT{{{0}}}", sbSelect);
                AppendPropertiesNode(sbTemp, false, false, _query.AliasTable);
                sbTemp.AppendFormat(FMT_ON_COL_NOTHING_ON_ROW_FROM, grid.Table);
            }
            return sbTemp.ToString();
        }

        public string SerializeDimensionName(Grid grid, string dimName)
        {
            StringBuilder sbSelect = new StringBuilder();
            sbSelect.AppendFormat("SELECT{{[{0}]}}", dimName);
            AppendPropertiesNode(sbSelect, false, false, _query.AliasTable);
            sbSelect.AppendFormat(FMT_ON_COL_NOTHING_ON_ROW_FROM, grid.Table);
            return sbSelect.ToString();
        }

        /// <summary>
        /// Declares the top sets of the first grid dimension named dimName and selects its final
        /// set in hierarchy order, with unique names and generation numbers. Duplicates are
        /// excluded, and custom members and sorting are left out. Returns an empty string when no
        /// dimension matches.
        /// </summary>
        public string SerializeFilteredDimension(Grid grid, string dimName)
        {
            StringBuilder sb = new StringBuilder();
            _nCustomDimID = 0;
            foreach (GridItem dim in grid.GetAllDimensions(true))
            {
                if (dimName == dim.Dimension)
                {
                    sb.Append("\nWITH ");
                    DeclareTopSetsWithSelectableDimMembers(dim, sb, true, false, false);
                    sb.Append("SELECT HIERARCHIZE({");
                    // VariableName holds a set declared just above only if the dimension has top
                    // sets. Otherwise it keeps its earlier value.
                    sb.Append(_currentDimension.VariableName);
                    sb.Append("})");
                    AppendPropertiesNode(sb, true, true, _query.AliasTable);
                    sb.AppendFormat(FMT_ON_COL_NOTHING_ON_ROW_FROM, grid.Table);
                    break;
                }
            }
            return sb.ToString();
        }

        public string SerializeAttributeDimension(string table, string dim)
        {
            // Only the dimension name is entity-encoded. The table name goes in as given.
            string d = EncodeSpecialCharacters(dim);
            StringBuilder objQuery = new StringBuilder();
            // Puts the dimension's descendants on axis 1 and its attribute dimensions on axis 0.
            objQuery.AppendFormat("SELECT{{Descendants([{0}])}}ON 1,{{Attribute([{0}])}}ON 0 FROM {1}", d, table);
            return objQuery.ToString();
        }

        public string SerializeCubeDimensions(string table)
        {
            // A query with no axes, used to read the cube's dimension metadata.
            return string.Format("SELECT FROM {0}", table);
        }
        #endregion API

        #region Helpers

        /// <summary>
        /// Builds an MDX attribute test on the condition dimension's current member. The type name
        /// is lower-cased, so its case does not matter, and an unknown type throws.
        /// </summary>
        private void AppendAttributeFilter(FilterNodeAttributeSelection node, StringBuilder buffer)
        {
            switch (node.AttribType.ToLower())
            {
                case "boolean":
                    {
                        // A boolean test is positive when the operator is EQ and the value
                        // contains "true", or when the operator is not EQ and the value contains
                        // "false". For example, operator NE with value "False" gives the positive
                        // test, and any other pairing gets a NOT.
                        if (((node.Condition.Operator == RelationalOperator.EQ) && (node.Condition.ValueForDataFilter.IndexOf("true", StringComparison.InvariantCultureIgnoreCase) >= 0)) ||
                            ((node.Condition.Operator != RelationalOperator.EQ) && (node.Condition.ValueForDataFilter.IndexOf("false", StringComparison.InvariantCultureIgnoreCase) >= 0)))
                        {
                            buffer.AppendFormat("[{0}].CurrentMember.[{1}]", node.Condition.Dimension, node.AttributeDimension);
                        }
                        else
                        {
                            buffer.AppendFormat("NOT [{0}].CurrentMember.[{1}]", node.Condition.Dimension, node.AttributeDimension);
                        }
                        return;
                    }
                case "double":
                    {
                        // Doubles are compared as raw text, strings in double quotes, and
                        // datetimes in square brackets.
                        buffer.AppendFormat("[{0}].CurrentMember.[{1}]{2}{3}", node.Condition.Dimension, node.AttributeDimension, node.Condition.OperatorMDX, node.Condition.ValueForDataFilter);
                        return;
                    }
                case "string":
                    {
                        buffer.AppendFormat("[{0}].CurrentMember.[{1}]{2}\"{3}\"", node.Condition.Dimension, node.AttributeDimension, node.Condition.OperatorMDX, node.Condition.ValueForDataFilter);
                        return;
                    }
                case "datetime":
                    {
                        buffer.AppendFormat("[{0}].CurrentMember.[{1}]{2}[{3}]", node.Condition.Dimension, node.AttributeDimension, node.Condition.OperatorMDX, node.Condition.ValueForDataFilter);
                        return;
                    }
                default:
                    throw new ApplicationException("Unsupported attribute type");
            }
        }

        /// <summary>
        /// VariableName is written by DeclareTopSetsWithSelectableDimMembers. If no declaration has
        /// stored a set name for this item, axis building stops with an exception instead of
        /// producing broken MDX.
        /// </summary>
        private void AppendMainDimensionID(GridItem item, StringBuilder sb)
        {
            if (string.IsNullOrEmpty(item.VariableName))
            {
                throw new ApplicationException("MDX generation failed: dimension ID is missing.");
            }
            sb.Append(item.VariableName);
        }

        /// <summary>
        /// A top set that already has a query variable is referenced by that name. Otherwise its
        /// members are listed, comma-separated, in this precedence: a generated ID, an inline DTS
        /// expression, a plain member, a filter expression.
        /// </summary>
        private void BuildSubDimension(SetOperations.DimensionTopSetDefinition subDim, string dimension, StringBuilder sb)
        {
            if (!string.IsNullOrEmpty(subDim._strQueryVariable))
            {
                sb.Append(subDim._strQueryVariable);
            }
            else
            {
                int nMembers = 0;
                foreach (MemberDescriptorBase member in subDim.MemberDescriptors)
                {
                    if (!string.IsNullOrEmpty(member.GeneratedMemberID))
                    {
                        if (nMembers++ > 0)
                        {
                            sb.Append(',');
                        }
                        sb.AppendFormat(FORMAT_SIMPLE_SQUARE_BRACKETS, member.GeneratedMemberID);
                        // The generated ID is cleared once used, so it is consumed once and a
                        // later build cannot refer to a declaration from an earlier pass.
                        member.GeneratedMemberID = null;
                    }
                    else if (member.IsDTS)
                    {
                        // DTS members are inlined only in unique-name mode. Otherwise
                        // BuildDtsDefinitions has already declared them as calculated members, and
                        // the generated-ID branch above refers to them.
                        if (_query.MemberUniqueNames)
                        {
                            if (nMembers++ > 0)
                            {
                                sb.Append(',');
                            }
                            sb.Append(MemberDescriptorBase.GetExpressionDTS(member, ref member.GeneratedMemberID, true));
                        }
                    }
                    else if (!string.IsNullOrEmpty(member.Member))
                    {
                        if (nMembers++ > 0)
                        {
                            sb.Append(',');
                        }
                        BuildMember(member.Member, dimension, sb);
                    }
                    else if (!string.IsNullOrEmpty(member.FilterExpression))
                    {
                        if (nMembers++ > 0)
                        {
                            sb.Append(',');
                        }
                        sb.Append(member.FilterExpression);
                    }
                }
                // A top set with no usable members stands for the whole dimension, as in
                // "[Market]".
                if (nMembers == 0)
                {
                    sb.AppendFormat(FORMAT_SIMPLE_SQUARE_BRACKETS, dimension);
                }
            }
        }

        /// <summary>
        /// Virtual hook so derived formatters can change how a single member is written into a set.
        /// </summary>
        protected virtual void BuildMember(string member, string dimension, StringBuilder sb)
        {
            sb.Append(GetMemberExpression(member, dimension));
        }

        /// <summary>
        /// Active only when unique names are off. For each DTS member with an expression, it makes
        /// a unique name from GeneratedMemberID, stores that name back on the member and writes a
        /// MEMBER declaration. This must happen before BuildSubDimension so the set can refer to
        /// the name.
        /// </summary>
        private void BuildDtsDefinitions(SetOperations.DimensionTopSetDefinition subDim, string dimension, StringBuilder sb)
        {
            if (!this._query.MemberUniqueNames)
            {
                foreach (MemberDescriptorBase member in subDim.MemberDescriptors)
                {
                    if (member.IsDTS)
                    {
                        string dtsExpr = MemberDescriptorBase.GetExpressionDTS(member, ref member.GeneratedMemberID, false);
                        if (!string.IsNullOrEmpty(dtsExpr))
                        {
                            StringBuilder buffer = new StringBuilder();
                            // The first use gives the plain ID, and later repeats give "ID (1)",
                            // "ID (2)" and so on, so declarations never clash.
                            CreateUniqueID(buffer, member.GeneratedMemberID);
                            member.GeneratedMemberID = buffer.ToString();
                            string newDim = EncodeSpecialCharacters(dimension);
                            sb.AppendFormat("MEMBER[{0}].[{1}]AS'{2}'\n", newDim, member.GeneratedMemberID, dtsExpr);
                        }
                    }
                }
            }
        }
        #endregion Helpers

        #region Main Query Builders

        /// <summary>
        /// Nothing is written without columns, which leaves both set names empty. The dimension
        /// sets are declared before the axis sets because the axis sets refer to them by name.
        /// </summary>
        internal void AppendDeclarations(Query query, bool fApplyFilters, StringBuilder sb)
        {
            if (query.CurrentGrid.Columns.Count > 0)
            {
                sb.Append("WITH\n");
                // When fApplyFilters is false, no dimension sets are declared, so every axis item
                // must already carry a VariableName from an earlier pass.
                DeclareCustomDimensions(query.CurrentGrid, fApplyFilters, sb);

                _setNameCOL = GetNewSetID();
                sb.AppendFormat(FMT_DEFAULT_SET_START, _setNameCOL);
                sb.Append('{');
                BuildAxis(query.CurrentGrid.Columns, sb);

                sb.Append("}'\n");
                // The row set is optional here, but Serialize needs it before it emits a SELECT.
                if (query.CurrentGrid.Rows.Count > 0)
                {
                    _setNameROW = GetNewSetID();
                    sb.AppendFormat(FMT_DEFAULT_SET_START, _setNameROW);
                    sb.Append('{');
                    BuildAxis(query.CurrentGrid.Rows, sb);
                    sb.Append("}'\n");
                }
            }
        }

        /// <summary>
        /// A single dimension gives its set name, and several give a nested crossjoin. An empty
        /// axis writes nothing, which leaves "{}" in the set body.
        /// </summary>
        private void BuildAxis(GridItems dimensions, StringBuilder sbQuery)
        {
            if (dimensions.Count == 1)
            {
                AppendMainDimensionID(dimensions[0], sbQuery);
            }
            else if (dimensions.Count > 1)
            {
                BuildCrossJoin(dimensions, 0, sbQuery);
            }
        }

        /// <summary>
        /// Restarting _nSetID per dimension means derived names restart at _0 under each
        /// dimension's SQSET prefix.
        /// </summary>
        private void SetCurrentDimension(GridItem dim)
        {
            _nSetID = 0;
            _currentDimension = dim;
        }

        /// <summary>
        /// Declares rows first, then columns. The axes are kept in fields so percent-to-parent
        /// custom members can look at the opposite axis.
        /// </summary>
        private void DeclareCustomDimensions(Grid grid, bool fApplyFilters, StringBuilder sb)
        {
            if (fApplyFilters)
            {
                _nCustomDimID = 0;
                _rows = grid.Rows;
                _columns = grid.Columns;
                {
                    foreach (GridItem dim in _rows)
                    {
                        DeclareTopSetsWithSelectableDimMembers(dim, sb, false, true, true);
                    }
                }
                foreach (GridItem dim in _columns)
                {
                    DeclareTopSetsWithSelectableDimMembers(dim, sb, false, true, true);
                }
            }
        }

        /// <summary>
        /// Records the final set ID of each top set under the dimension name. A duplicate dimension
        /// name keeps adding to the same list.
        /// </summary>
        private void SaveTopSubdimension(string dim, string topsetID)
        {
            if (!_mapDimToSubdim.ContainsKey(dim))
            {
                _mapDimToSubdim[dim] = new System.Collections.Specialized.StringCollection();
            }
            _mapDimToSubdim[dim].Add(topsetID);
        }

        /// <summary>
        /// For each top set, it writes any DTS definitions first, then SQSETn over the member list
        /// (wrapped in DISTINCT unless duplicates are allowed), then the filter, sort and
        /// custom-member sets. Each step takes the previous step's ID, and the result is unioned
        /// with the earlier top sets. Trace: SQSET0, then a filter gives SQSET0_0, which becomes
        /// the prefix, so a sorter then gives SQSET0_0_1.
        /// </summary>
        private void DeclareTopSetsWithSelectableDimMembers(GridItem dim, StringBuilder sb, bool fExcludeDuplicates, bool fIncludeCustomMembers, bool fApplySorter)
        {
            SetCurrentDimension(dim);
            StringBuilder TopSetID = new StringBuilder();
            foreach (SetOperations.DimensionTopSetDefinition subdim in dim.TopSets)
            {
                string previousTopSetID = TopSetID.ToString();
                this._subDimension = subdim;
                // Cleared so BuildSubDimension writes the member list instead of reusing a name
                // left from an earlier pass.
                this._subDimension._strQueryVariable = null;

                // The member list is built in its own buffer because BuildDtsDefinitions may write
                // MEMBER declarations to sb first, and those must come before the SET line that
                // uses them.
                StringBuilder memberExpr = new StringBuilder();

                if (fIncludeCustomMembers)
                {
                    BuildDtsDefinitions(this._subDimension, dim.Dimension, sb);
                }

                BuildSubDimension(this._subDimension, dim.Dimension, memberExpr);

                this._subDimension._strQueryVariable = PFX_DIMENSION + (this._nCustomDimID++).ToString();

                sb.AppendFormat(FMT_DEFAULT_SET_START, this._subDimension._strQueryVariable);

                if (!subdim.AllowDuplicates)
                {
                    sb.Append("DISTINCT(");
                }
                sb.Append('{');
                sb.Append(memberExpr);
                // The extra parenthesis closes DISTINCT, as in
                // "SET[SQSET0]AS'DISTINCT({[A],[B]})'".
                sb.Append(subdim.AllowDuplicates ? "}'\n" : "})'\n");
                DeclareFilteredSets(sb);

                // The filters may have replaced _strQueryVariable with the ID of their last set,
                // so TopSetID starts from the filtered result.
                AssignBuffer(TopSetID, this._subDimension._strQueryVariable);
                SaveTopSubdimension(dim.Dimension, TopSetID.ToString());
                if (fApplySorter)
                {
                    AppendSorter(sb, subdim.Sort, TopSetID, TopSetID.ToString());
                }
                if (fIncludeCustomMembers)
                {
                    AppendCustomMembers(sb, subdim, TopSetID, TopSetID.ToString());
                }
                // From the second top set on, each result is unioned with the running total of the
                // ones before it. fExcludeDuplicates decides whether ALL is left off.
                if (previousTopSetID.Length > 0)
                {
                    DeclareUnion(sb, TopSetID, previousTopSetID, TopSetID.ToString(), fExcludeDuplicates);
                }
            }

            // A dimension with no top sets keeps its existing VariableName.
            if (TopSetID.Length > 0)
            {
                dim.VariableName = TopSetID.ToString();
            }
        }

        /// <summary>
        /// Each filter module starts again from the top set's base set, which does not change
        /// inside the loop. The results of successive modules are unioned without duplicates. The
        /// last ID then becomes the top set's query variable, so later steps start from it and
        /// prefix their names with it.
        /// </summary>
        private void DeclareFilteredSets(StringBuilder sb)
        {
            StringBuilder filterID = new StringBuilder();
            foreach (SetOperations.SelectionModule filter in this._subDimension.FilterDefinitions)
            {
                string previousID = filterID.ToString();
                AssignBuffer(filterID, this._subDimension._strQueryVariable);
                DeclareFilterModule(sb, filter, filterID, filterID.ToString());
                if (previousID.Length > 0)
                {
                    DeclareUnion(sb, filterID, previousID, filterID.ToString(), true);
                }
            }

            if (filterID.Length > 0)
            {
                this._subDimension._strQueryVariable = filterID.ToString();
            }
        }

        /// <summary>
        /// Plain filters run in a chain from idParent. Then each child link filters the module's
        /// result: the link's children each start from that result and are unioned together. A
        /// complement link turns the branch into parent EXCEPT branch. The results of different
        /// links are then unioned with ALL, and idLatest ends on the last set declared.
        /// </summary>
        private void DeclareFilterModule(StringBuilder sbDestBuffer, SetOperations.SelectionModule filterModule, StringBuilder idLatest, string idParent)
        {
            DeclarePlainFilters(sbDestBuffer, filterModule, idLatest, idParent);
            string parentID = idLatest.ToString();
            StringBuilder sbParentedBranchID = new StringBuilder();
            foreach (SetOperations.SetLink objChildLink in filterModule.ChildLinks)
            {
                // A fresh copy per link, so one link's set IDs do not leak into the next.
                StringBuilder parentSetID = new StringBuilder(parentID);
                StringBuilder sbBranchTmpHolder = new StringBuilder();
                foreach (SetOperations.SelectionModule subFilter in objChildLink.Child)
                {
                    DeclareFilterModule(sbDestBuffer, subFilter, parentSetID, parentID);
                    string idPrevSetID = sbBranchTmpHolder.ToString();
                    AssignBuffer(sbBranchTmpHolder, parentSetID);
                    // The inequality check skips the union when a child declared no new set, which
                    // would otherwise union a set with itself.
                    if ((idPrevSetID.Length > 0) && (idPrevSetID != sbBranchTmpHolder.ToString()))
                    {
                        DeclareUnion(sbDestBuffer, sbBranchTmpHolder, idPrevSetID, sbBranchTmpHolder.ToString(), objChildLink.Child.ExcludeDuplicates);
                    }
                    AssignBuffer(idLatest, sbBranchTmpHolder);
                }
                if (objChildLink.Operation == SetOperations.SetOperation.Complement)
                {
                    DeclareException(sbDestBuffer, idLatest, parentID);
                }
                string pidPrevSetID = sbParentedBranchID.ToString();
                AssignBuffer(sbParentedBranchID, idLatest);
                if ((pidPrevSetID.Length > 0) && (pidPrevSetID != sbParentedBranchID.ToString()))
                {
                    // Passing false gives UNION ALL, so members kept by more than one link stay
                    // duplicated.
                    DeclareUnion(sbDestBuffer, sbParentedBranchID, pidPrevSetID, sbParentedBranchID.ToString(), false);
                    AssignBuffer(idLatest, sbParentedBranchID);
                }
            }
        }


        /// <summary>
        /// Writes a new set ID into sbUnionID, overwriting it. Callers therefore pass idSetTwo as a
        /// string captured beforehand, even when it came from the same buffer. Example output:
        /// "SET[SQSET0_3]AS'UNION({SQSET0_1},{SQSET0_2},ALL)'".
        /// </summary>
        private void DeclareUnion(StringBuilder sbDestBuffer, StringBuilder sbUnionID, string idSetOne, string idSetTwo, bool fExcludeDuplicates)
        {
            CreateAssignSubSetID(sbUnionID, _subDimension._strQueryVariable, ref _nSetID);
            sbDestBuffer.AppendFormat("SET[{0}]AS'UNION(", sbUnionID);
            sbDestBuffer.Append('{');
            sbDestBuffer.Append(idSetOne);
            sbDestBuffer.Append("},{");
            sbDestBuffer.Append(idSetTwo);
            if (fExcludeDuplicates)
            {
                sbDestBuffer.Append("})'\n");
            }
            else
            {
                sbDestBuffer.Append("},ALL)'\n");
            }
        }

        private void DeclareException(StringBuilder sbDestBuffer, StringBuilder sbLatestID, string idParent)
        {
            // The branch ID is captured before the buffer is overwritten with the new set's ID.
            string styEx = sbLatestID.ToString();
            CreateAssignSubSetID(sbLatestID, _subDimension._strQueryVariable, ref _nSetID);
            sbDestBuffer.AppendFormat("SET[{0}]AS'EXCEPT(", sbLatestID);
            sbDestBuffer.Append('{');
            sbDestBuffer.Append(idParent);
            sbDestBuffer.Append("},{");
            sbDestBuffer.Append(styEx);
            sbDestBuffer.Append("})'\n");
        }

        /// <summary>
        /// Each unit that writes a set moves idParent to that set, so the next filter works on the
        /// previous result. Invalid units, and units of any other type, are skipped without
        /// changing ID.
        /// </summary>
        private void DeclarePlainFilters(StringBuilder sbDestBuffer, SetOperations.SelectionModule filterModule, StringBuilder ID, string idParent)
        {
            foreach (SetOperations.ISelectionUnit unit in filterModule.Filters)
            {
                if ((unit is SetOperations.TopBottom) && AppendTopBottom(sbDestBuffer, (unit as SetOperations.TopBottom).Descriptor, ID, idParent))
                {
                    idParent = ID.ToString();
                }
                else if ((unit is SetOperations.StringMatch) && AppendStringMatch(sbDestBuffer, (unit as SetOperations.StringMatch).Descriptor, ID, idParent))
                {
                    idParent = ID.ToString();
                }
                else if ((unit is SetOperations.DataFilter) && AppendDataFilter(sbDestBuffer, (unit as SetOperations.DataFilter).Descriptor, ID, idParent))
                {
                    idParent = ID.ToString();
                }
            }
        }

        /// <summary>
        /// Writes the descriptor's MDX function over the parent set with the count formatted in the
        /// invariant culture, so a fractional count keeps a dot separator. When a base is present,
        /// its expression is added as the ranking measure. An invalid descriptor writes nothing and
        /// returns false.
        /// </summary>
        private bool AppendTopBottom(StringBuilder sb, FilterTopBottom descr, StringBuilder ID, string idParent)
        {
            if (descr.IsValid)
            {
                CreateAssignSubSetID(ID, _subDimension._strQueryVariable, ref _nSetID);
                sb.AppendFormat("SET[{0}]AS'{1}(", ID, descr.MdxFunction);
                sb.Append('{');
                sb.Append(idParent);
                sb.Append("}");
                if (descr.Base.Count > 0)
                {
                    sb.AppendFormat(",{0},{1})'\n", descr._value.ToString(System.Globalization.CultureInfo.InvariantCulture), descr.Base.GetMdxExpr(null));
                }
                else
                {
                    sb.AppendFormat(",{0})'\n", descr._value.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            return descr.IsValid;
        }

        private bool AppendStringMatch(StringBuilder sb, FilterStringMatch descr, StringBuilder ID, string idParent)
        {
            if (descr.IsValid)
            {
                CreateAssignSubSetID(ID, _subDimension._strQueryVariable, ref _nSetID);
                // The test runs against either the member alias or the member name of the current
                // dimension.
                string strMemberNameOrAlias = descr.UseAlias ? "MEMBER_ALIAS" : "MEMBER_NAME";
                sb.AppendFormat("SET[{0}]AS'FILTER(", ID);
                sb.Append('{');
                sb.Append(idParent);
                sb.Append("},");
                if (descr.MatchType == StringMatchType.EndsWith)
                {
                    if (descr.IgnoreCase)
                    {
                        // EndsWith compares the last pattern-length characters. For example,
                        // pattern "ales" gives
                        // RIGHT([Product].CurrentMember.MEMBER_NAME,4)="ales", with both sides
                        // lower-cased when case is ignored.
                        sb.AppendFormat("LOWER(RIGHT([{0}].CurrentMember.{3},{2}))=LOWER(\"{1}\"))'\n", _currentDimension.Dimension, descr.Pattern, descr.Pattern.Length, strMemberNameOrAlias);
                    }
                    else
                    {
                        sb.AppendFormat("RIGHT([{0}].CurrentMember.{3},{2})=\"{1}\")'\n", _currentDimension.Dimension, descr.Pattern, descr.Pattern.Length, strMemberNameOrAlias);
                    }
                }
                else
                {
                    sb.Append("(");
                    if (descr.MatchType == StringMatchType.MatchWord)
                    {
                        // For MatchWord, a length equal to the pattern's plus a containing INSTR
                        // amounts to an exact match.
                        sb.AppendFormat("LEN([{0}].CurrentMember.{2})={1} AND ", _currentDimension.Dimension, descr.Pattern.Length, strMemberNameOrAlias);
                    }
                    sb.AppendFormat("INSTR(1,[{0}].CurrentMember.{2},\"{1}\"", _currentDimension.Dimension, descr.Pattern, strMemberNameOrAlias);
                    if (descr.IgnoreCase)
                    {
                        // The extra argument is the INSTR comparison mode used when case is
                        // ignored.
                        sb.Append(",1");
                    }
                    // BeginsWith needs the pattern at position 1, and the other types only need it
                    // somewhere. The closing text ends INSTR, the group opened above, FILTER and
                    // the quoted definition.
                    sb.Append((descr.MatchType == StringMatchType.BeginsWith) ? ")=1))'\n" : ")>0))'\n");
                }
            }
            return descr.IsValid;
        }

        /// <summary>
        /// Builds a FILTER over the parent set from the condition's value type. NUMBER compares a
        /// base expression with a value, MEMBERS compares it with another member expression,
        /// ATTRIBUTE delegates to AttributeDescriptor, and UDA tests ISUDA, negated unless the
        /// operator is EQ. Other value types are traced as errors and report false.
        /// </summary>
        private bool AppendDataFilter(StringBuilder sb, FilterNodeDataSelection descr, StringBuilder ID, string idParent)
        {
            bool result = descr.Condition.IsValid;
            if (result)
            {
                CreateAssignSubSetID(ID, _subDimension._strQueryVariable, ref _nSetID);
                sb.AppendFormat("SET[{0}]AS'FILTER({{{1}}},", ID, idParent);
                if (descr.Condition.ValueType == FilterValueType.NUMBER)
                {
                    sb.AppendFormat("{0} {1} {2}{3})'\n", descr.Condition.Base.GetMdxExpr(_currentDimension.Dimension), descr.Condition.OperatorMDX, descr.Condition.ValueForDataFilter, descr.Condition.RelativeValueMDX);
                }
                else if (descr.Condition.ValueType == FilterValueType.MEMBERS)
                {
                    sb.AppendFormat("{0} {1} {2}{3})'\n", descr.Condition.Base.GetMdxExpr(_currentDimension.Dimension), descr.Condition.OperatorMDX, descr.Condition.OperandMembers.Base.GetMdxExpr(_currentDimension.Dimension), descr.Condition.RelativeValueMDX);
                }
                else  if (descr.Condition.ValueType == FilterValueType.ATTRIBUTE)
                {
                    sb.AppendFormat("{0})'\n", AttributeDescriptor.GetMDXExpression(descr.Condition));
                }
                else if (descr.Condition.ValueType == FilterValueType.UDA)
                {
                    sb.AppendFormat("{2}ISUDA([{0}].CurrentMember,\"{1}\"))'\n"
                        , descr.Condition.Dimension
                        , descr.Condition.UDA
                        , (descr.Condition.Operator == RelationalOperator.EQ) ? string.Empty : "NOT ");
                }
                else
                {
                    Extension.TraceErrorInSmartView("NOT SUPPORTED DATA FILTER TYPE");
                    return false;
                }
            }
            return result;
        }

        /// <summary>
        /// Hierarchy sorting uses HIERARCHIZE, with POST when descending. Other types use ORDER
        /// with BASC or BDESC. A value sort with a base orders by that expression, and anything
        /// else orders by the member name or alias of descr.Dimension.
        /// </summary>
        private void AppendSorter(StringBuilder sb, Sorter descr, StringBuilder ID, string idParent)
        {
            if (descr.IsValid)
            {
                CreateAssignSubSetID(ID, _subDimension._strQueryVariable, ref _nSetID);
                if (descr.Type == SortingType.Hierarchy)
                {
                    sb.AppendFormat("SET[{0}]AS'HIERARCHIZE(", ID);
                    sb.Append('{');
                    sb.Append(idParent);
                    sb.Append("}");
                    sb.AppendFormat("{0})'\n", descr.IsAscending ? string.Empty : ",POST");
                }
                else
                {
                    sb.AppendFormat("SET[{0}]AS'ORDER(", ID);
                    sb.Append('{');
                    sb.Append(idParent);
                    sb.Append("}");
                    if ((descr.Type == SortingType.Value) && (descr.Base.Count > 0))
                    {
                        sb.AppendFormat(",{0},{1})'\n", descr.Base.GetMdxExpr(null), descr.IsAscending ? "BASC" : "BDESC");
                    }
                    else
                    {
                        sb.AppendFormat(",[{0}].CurrentMember.{2},{1})'\n", descr.Dimension, descr.IsAscending ? "BASC" : "BDESC", descr.SortUsingAlias ? "MEMBER_ALIAS" : "MEMBER_NAME");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the ID unchanged on its first use, then "ID (1)", "ID (2)" and so on. For
        /// example, "Avg" asked for three times gives "Avg", "Avg (1)" and "Avg (2)".
        /// </summary>
        private void CreateUniqueID(StringBuilder destBuf, string id)
        {
            destBuf.Remove(0, destBuf.Length);
            if (_mapCustomDimensionNames.ContainsKey(id))
            {
                destBuf.AppendFormat("{0} ({1})", id, ++_mapCustomDimensionNames[id]);
            }
            else
            {
                _mapCustomDimensionNames[id] = 0;
                destBuf.Append(id);
            }
        }

        /// <summary>
        /// For each valid custom member, declares a calculated member, then a set that adds it. The
        /// first set holds only that member unless base members are to be shown. Every later set
        /// holds the previous set plus the new member, because namedSetBase no longer equals
        /// baseID. ID ends on the last set, which becomes the top set's result.
        /// </summary>
        private void AppendCustomMembers(StringBuilder sb, SetOperations.DimensionTopSetDefinition subset, StringBuilder ID, string idParent)
        {
            if (subset.CustMembers.Count > 0)
            {
                string baseID = idParent;
                string namedSetBase = idParent;
                StringBuilder recreatedID = new StringBuilder();
                foreach (CustomMembersImpl.ICustomMember cm in subset.CustMembers)
                {
                    if (cm.IsValid)
                    {
                        CreateUniqueID(recreatedID, cm.Name);
                        if (cm is CustomMembersImpl.StatisticalSimple)
                        {
                            CustomMembersImpl.StatisticalSimple obj = (CustomMembersImpl.StatisticalSimple)cm;
                            // Statistical members apply their MDX function to the original base
                            // set, not to the sets that include earlier custom members.
                            sb.AppendFormat("MEMBER[{0}].[{1}]AS'{3}([{2}])',SOLVE_ORDER=100\n", _currentDimension.Dimension, recreatedID.ToString(), baseID, obj.FunctionCodeMDX);
                        }
                        else if (cm is CustomMembersImpl.UserEntered)
                        {
                            CustomMembersImpl.UserEntered obj = (CustomMembersImpl.UserEntered)cm;
                            sb.AppendFormat("MEMBER[{0}].[{1}]AS'{2}',SOLVE_ORDER=300\n", _currentDimension.Dimension, recreatedID.ToString(), obj.OriginalText);
                        }
                        else if (cm is CustomMembersImpl.PctToParent)
                        {
                            CustomMembersImpl.PctToParent ptP = (CustomMembersImpl.PctToParent)cm;
                            GridItems dimCollection = null;
                            // The percentage is taken along the axis opposite the value dimension:
                            // columns when the value dimension is on the rows, otherwise rows.
                            foreach (GridItem dim in _rows)
                            {
                                if (ptP.ValueDimension == dim.Dimension)
                                {
                                    dimCollection = _columns;
                                    break;
                                }
                            }
                            if (dimCollection == null)
                            {
                                dimCollection = _rows;
                            }
                            // The formula names a single dimension's parent, so an opposite axis
                            // without exactly one dimension skips this member.
                            if (dimCollection.Count != 1)
                            {
                                continue;
                            }
                            // Gives 0 when the parent value is 0. Otherwise it gives 100 times the
                            // value divided by the parent value, rounded to 2 decimals. For
                            // example, 25 over a parent of 200 gives 12.5.
                            sb.AppendFormat("MEMBER[{0}].[{1}]AS'ROUND(IIF(({2},[{3}].CURRENTMEMBER.PARENT)=0,0,100*{2}/({2},[{3}].CURRENTMEMBER.PARENT)),2)',SOLVE_ORDER=200\n",
                                ptP.ValueDimension,
                                recreatedID.ToString(),
                                GetMemberExpression(ptP.ValueMember, ptP.ValueDimension),
                                dimCollection[0].Dimension);
                        }
                        else
                        {
                            continue;
                        }
                        CreateAssignSubSetID(ID, _subDimension._strQueryVariable, ref _nSetID);
                        sb.AppendFormat(FMT_DEFAULT_SET_START, ID);
                        sb.Append('{');
                        if (subset.ShowBaseMembersWithCustomMembers || namedSetBase != baseID)
                        {
                            sb.AppendFormat("[{0}],[{1}].[{2}]", namedSetBase, _currentDimension.Dimension, recreatedID.ToString());
                        }
                        else
                        {
                            sb.AppendFormat(FMT_STRING_DIM_MEMBER, _currentDimension.Dimension, recreatedID.ToString());
                        }
                        sb.Append("}'\n");
                        // The next custom member's set builds on this one.
                        namedSetBase = ID.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Nests to the right. For example, items A, B and C give
        /// CROSSJOIN({A},{CROSSJOIN({B},{C})}). It needs at least two items, which BuildAxis
        /// guarantees.
        /// </summary>
        private void BuildCrossJoin(GridItems dimensions, int nStartingFrom, StringBuilder sbQuery)
        {
            sbQuery.Append("CROSSJOIN({");
            AppendMainDimensionID(dimensions[nStartingFrom++], sbQuery);
            sbQuery.Append("},{");
            if (dimensions.Count - 1 == nStartingFrom)
            {
                AppendMainDimensionID(dimensions[nStartingFrom], sbQuery);
            }
            else
            {
                BuildCrossJoin(dimensions, nStartingFrom, sbQuery);
            }
            sbQuery.Append("})");
        }

        #endregion Main Query Builders

        #region Result Parsing
        /// <summary>
        /// Sizes one member array per axis dimension from tupleCount and maps each dimension ID to
        /// its property IDs. Each cluster is the cartesian product of its dimensions' member lists
        /// and is written after the tuples of earlier clusters.
        /// </summary>
        private Axes GetDataSetAxis(XmlNode node)
        {
            Axes axes = new Axes();
            int nTupleCount = Convert.ToInt32(node.Attributes["tupleCount"].Value);
            XmlNodeList nlAxisDimensions = node.SelectNodes("dim");
            Dictionary<string, Tuple<string, string, string>> dimDescr = new Dictionary<string, Tuple<string, string, string>>(nlAxisDimensions.Count);

            foreach (XmlNode nodeDim in nlAxisDimensions)
            {
                axes.Add(new Axis(nodeDim.Attributes[ATTRIB_NAME_NAME].Value, new MemberEssb[nTupleCount]));
                string idMemberAlias, idGenerationNumber, idUniqueName;
                GetPropertyValueIDs(nodeDim, out idMemberAlias, out idGenerationNumber, out idUniqueName);
                dimDescr.Add(nodeDim.Attributes[ATTRIB_NAME_ID].Value, new Tuple<string, string, string>(idMemberAlias, idGenerationNumber, idUniqueName));
            }
            int nCurrentTuple = 0;
            foreach (XmlNode nodeCluster in node.SelectNodes("cluster"))
            {
                int nDimension = 0;
                int nTuplesInCluster = 1;
                MemberEssb[][] members = new MemberEssb[nlAxisDimensions.Count][];

                nodeCluster.SelectNodes("dim").Cast<XmlNode>().ToList().ForEach(
                    n =>
                    {
                        // Cluster dimensions are paired with the axis dimensions by position, so
                        // they must appear in the same order.
                        members[nDimension] = GetMemberNames(
                                dimDescr[n.Attributes[ATTRIB_NAME_ID].Value].Item1,
                                dimDescr[n.Attributes[ATTRIB_NAME_ID].Value].Item2,
                                dimDescr[n.Attributes[ATTRIB_NAME_ID].Value].Item3,
                                n);
                        // A dimension with no members makes the product zero, so that cluster adds
                        // no tuples.
                        nTuplesInCluster *= members[nDimension++].Length;
                    }
                );
                // Decodes each row index in mixed radix, with the last dimension changing fastest.
                // With 2 and 3 members, row 4 gives 4%3=1 for the second dimension, then 4/3=1 and
                // 1%2=1 for the first, so member 1 of each.
                for (int nRow = nTuplesInCluster - 1; nRow >= 0; nRow--)
                {
                    int nLocalRow = nRow;
                    for (nDimension = members.Length - 1; nDimension >= 0; nDimension--)
                    {
                        axes[nDimension].MemberNames[nCurrentTuple + nRow] = members[nDimension][(nLocalRow % members[nDimension].Length)];
                        nLocalRow /= members[nDimension].Length;
                    }
                }
                nCurrentTuple += nTuplesInCluster;
            }

            return axes;
        }

        /// <summary>
        /// Finds the property IDs of the alias, the generation number and the unique name. Any not
        /// found stay empty, and a malformed node keeps whatever was found before the error.
        /// </summary>
        private void GetPropertyValueIDs(XmlNode nodeDimDef, out string idMemberAlias, out string idGenerationNumber, out string idUniqueName)
        {
            idMemberAlias = idGenerationNumber= idUniqueName = string.Empty;
            try
            {
                foreach (XmlNode nodeProp in nodeDimDef.SelectNodes("availProperties/prop"))
                {
                    if (nodeProp.Attributes[ATTRIB_NAME_NAME].Value == "MEMBER_ALIAS")
                    {
                        idMemberAlias = nodeProp.Attributes[ATTRIB_NAME_ID].Value;
                    }
                    else if (nodeProp.Attributes[ATTRIB_NAME_NAME].Value == "GEN_NUMBER")
                    {
                        idGenerationNumber = nodeProp.Attributes[ATTRIB_NAME_ID].Value;
                    }
                    else if (nodeProp.Attributes[ATTRIB_NAME_NAME].Value == "MEMBER_UNIQUE_NAME")
                    {
                        idUniqueName = nodeProp.Attributes[ATTRIB_NAME_ID].Value;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Takes the first propVal with this ID and splits it. A count that differs from
        /// countVerification sets the array to null, so callers ignore it. Empty text, a blank ID
        /// or a read error leave values unchanged.
        /// </summary>
        private void ReadPropVal(ref string[] values, string id, XmlNode nodeClusterDim, int countVerification)
        {
            if (!string.IsNullOrEmpty(id))
            {
                try
                {
                    foreach (XmlNode prop in nodeClusterDim.SelectNodes("propVal"))
                    {
                        if (prop.Attributes[ATTRIB_NAME_ID].Value == id)
                        {
                            if (prop.InnerText.Length > 0)
                            {
                                values = prop.InnerText.Split(Formatter.Pipes);
                                if (values.Length != countVerification)
                                    values = null;
                            }
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private MemberEssb[] GetMemberNames(string idAliases, string idGenerations, string idUniqNames, XmlNode nodeClusterDim)
        {
            // The member names define the count that the optional property arrays are checked
            // against.
            string[] saMemberNames = saMemberNames = nodeClusterDim.SelectSingleNode("member").InnerText.Split(Formatter.Pipes);
            string[] saMemberAliases = null;
            string[] a_UniqueName = null;
            ReadPropVal(ref a_UniqueName, idUniqNames, nodeClusterDim, saMemberNames.Length);
            ReadPropVal(ref saMemberAliases, idAliases, nodeClusterDim, saMemberNames.Length);

            string[] saGenerationNumbers = null;
            if (!string.IsNullOrEmpty(idGenerations))
            {
                try
                {
                    // Generation numbers are not checked against the member count, and the last
                    // matching propVal wins.
                    foreach (XmlNode prop in nodeClusterDim.SelectNodes("propVal"))
                    {
                        if (prop.Attributes[ATTRIB_NAME_ID].Value == idGenerations)
                        {
                            saGenerationNumbers = prop.InnerText.Split(Formatter.Pipes);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            MemberEssb[] mmbrArray = new MemberEssb[saMemberNames.Length];
            for (int i = 0; i < mmbrArray.Length; i++)
            {
                MemberEssb mmbr = new MemberEssb();
                mmbr.Name = saMemberNames[i];
                // An empty property entry leaves that MemberEssb field at its default value.
                if (a_UniqueName != null && !string.IsNullOrEmpty(a_UniqueName[i]))
                {
                    mmbr.UniqueName = a_UniqueName[i];
                }
                if (saMemberAliases != null && !string.IsNullOrEmpty(saMemberAliases[i]))
                {
                    mmbr.Alias = saMemberAliases[i];
                }
                if (saGenerationNumbers != null && !string.IsNullOrEmpty(saGenerationNumbers[i]))
                {
                    mmbr.Generation = saGenerationNumbers[i];
                }
                mmbrArray[i] = mmbr;
            }
            return mmbrArray;
        }

        /// <summary>
        /// Indents each member name by two spaces for every generation above 1, through a
        /// right-aligned format. For example, "Sales" at generation 3 gets width 5+4=9, giving "
        /// Sales". Generations that are not numeric, or are 1 or less, leave the name as it is.
        /// </summary>
        private void ApplyGenerations(string[] saMemberNames, XmlNode nodeClusterDim, string idGenerations)
        {
            if (!string.IsNullOrEmpty(idGenerations))
            {
                try
                {
                    foreach (XmlNode prop in nodeClusterDim.SelectNodes("propVal"))
                    {
                        if (prop.Attributes[ATTRIB_NAME_ID].Value == idGenerations)
                        {
                            string[] indents = prop.InnerText.Split(Formatter.Pipes);
                            StringBuilder sb = new StringBuilder();
                            for (int i = 0; i < indents.Length; i++)
                            {
                                int nIndent = 0;
                                if (int.TryParse(indents[i], out nIndent))
                                {
                                    if ((--nIndent) > 0)
                                    {
                                        sb.Remove(0, sb.Length);
                                        sb.Append("{0,");
                                        sb.Append(saMemberNames[i].Length + nIndent * 2);
                                        sb.Append("}");
                                        saMemberNames[i] = string.Format(sb.ToString(), saMemberNames[i]);
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion Result Parsing

        #region Static
        static Regex _regexMbrMatch = null;

        public const string FORMAT_SIMPLE_SQUARE_BRACKETS = "[{0}]";

        public static bool IsNonUnique(string strMemberName)
        {
            if (_regexMbrMatch == null)
            {
                // Matches two or more bracketed parts without inner brackets, joined by '.', '|'
                // or '@', with surrounding spaces allowed. "[Year].[Qtr1]" matches, while "Qtr1"
                // and "[Qtr1]" do not.
                _regexMbrMatch = new Regex(@"^\s*\[([^\]\[]+)\](?:[\.|\||@]\[([^\]\[]+)\])+\s*$");
            }
            return _regexMbrMatch.IsMatch(strMemberName);
        }

        public static string EncodeSpecialCharacters(string strInput)
        {
            // The ampersand is replaced first so the entities added afterwards are not escaped
            // again. For example, "R&D" becomes "R&amp;D".
            strInput = strInput.Replace("&", "&amp;");
            strInput = strInput.Replace("<", "&lt;");
            strInput = strInput.Replace(">", "&gt;");
            strInput = strInput.Replace("\"", "&quot;");
            strInput = strInput.Replace("'", "&apos;");
            return strInput;
        }

        /// <summary>
        /// A plain name is wrapped in brackets, as in "[Sales]". A qualified path such as
        /// "[Year].[Qtr1]" goes through STRTOMBR so the server resolves the path string.
        /// </summary>
        public static string GetMemberExpression(string member, string dimension)
        {
            member = EncodeSpecialCharacters(member);
            if (!IsNonUnique(member))
            {
                return string.Format(FORMAT_SIMPLE_SQUARE_BRACKETS, member);
            }
            else
            {
                return string.Format("STRTOMBR(\"{0}\")", member);
            }
        }

        /// <summary>
        /// Writes the WHERE tuple: "(" before the first item, commas after, and ")" only if some
        /// item was written. Attribute items without an attribute member are skipped.
        /// </summary>
        private void AppendPOV(PovItems pov, StringBuilder sb)
        {
            int nPov = 0;
            foreach (GridItem current in pov.ApplicablePovItems)
            {
                if (current.UseAttributeInPOV && string.IsNullOrEmpty(current.PointOfViewMemberAttrib))
                    continue;

                sb.Append(nPov++ == 0 ? "\nWHERE (" : ",");
                if (current.UseAttributeInPOV)
                {
                    string strPovMbrAttrib = EncodeSpecialCharacters(current.PointOfViewMemberAttrib);
                    sb.AppendFormat(FORMAT_SIMPLE_SQUARE_BRACKETS, strPovMbrAttrib);
                }
                else if (!string.IsNullOrEmpty(current.PointOfViewMember.UniqueName) && current.PointOfViewMember.UniqueName != current.PointOfViewMember.Name)
                {
                    string strPovMbrUName = EncodeSpecialCharacters(current.PointOfViewMember.UniqueName);
                    sb.AppendFormat(FORMAT_SIMPLE_SQUARE_BRACKETS, strPovMbrUName.Replace("]", "]]"));
                }
                else
                {
                    string strPovMbrName = EncodeSpecialCharacters(current.PointOfViewMember.Name);
                    sb.AppendFormat(FORMAT_SIMPLE_SQUARE_BRACKETS, strPovMbrName);
                }
            }
            if (nPov > 0)
            {
                sb.Append(")");
            }
        }

        /// <summary>
        /// Replaces the buffer's contents with the value's text. When value is another
        /// StringBuilder, its current text is copied.
        /// </summary>
        public static void AssignBuffer(StringBuilder buffer, object value)
        {
            buffer.Remove(0, buffer.Length);
            buffer.Append(value);
        }

        /// <summary>
        /// Writes prefix, underscore and counter, then advances the counter. For example, prefix
        /// "SQSET1" with mainID 2 gives "SQSET1_2" and leaves mainID at 3.
        /// </summary>
        private void CreateAssignSubSetID(StringBuilder buffer, String prefix, ref int mainID)
        {
            buffer.Remove(0, buffer.Length);
            buffer.AppendFormat("{0}_{1}", prefix, (mainID++).ToString());
        }
        #endregion Static
    }
}
