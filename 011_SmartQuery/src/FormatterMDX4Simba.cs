using System;
using System.Text;

namespace SmartQuery
{
    /// <summary>
    /// Serializes a grid tree into an MDX-formatted string, specifically for Simba vendor connectivity.
    /// </summary>
    internal class FormatterMDX4Simba : FormatterMDX
    {
        /// <summary>
        /// Initializes the formatter for the given query tree.
        /// </summary>
        /// <param name="objQuery">Query tree to be serialized.</param>
        public FormatterMDX4Simba(Query objQuery) : base(objQuery)
        {
        }



        /// <summary>
        /// Appends the member text exactly as given, ignoring the dimension, so callers must
        /// already pass the fully qualified unique name.
        /// </summary>
        protected override void BuildMember(string member, string dimension, StringBuilder sb)
        {
            // simba ODBO driver requires fully qualified unique names
            sb.Append(member);
        }

        /// <summary>
        /// Left empty so every query built here omits the DIMENSION PROPERTIES clause, whatever the
        /// unique-name, generation or alias flags say.
        /// </summary>
        protected override void AppendPropertiesNode(StringBuilder sb, bool fUseUniqueNames, bool fUseGenNumber, string aliasTableName)
        {
            // don't need to append properties MEMBER_CAPTION, MEMBER_UNIQUE_NAME and GEN_NUMBER for simba driver...
        }

        public string SerializeChildren(Grid grid, string mbrName)
        {
            StringBuilder sb = new StringBuilder();
            // The doubled braces emit literal MDX set braces; the member name goes in unencoded,
            // unlike the parent lookup.
            sb.AppendFormat("SELECT{{{0}.{1}}}", mbrName, TOKEN_CHILDREN);
            AppendPropertiesNode(sb, false, false, _query.AliasTable);
            // An empty set on axis 1 keeps the query two-dimensional while returning only the
            // children on axis 0.
            sb.AppendFormat(" ON 0,{{}}ON 1 FROM[{0}]", grid.Table);
            return sb.ToString();
        }
        public string SerializeParent(Grid grid, string mbrName)
        {
            // Encoded first because the name is inserted raw into the MDX text, with no brackets
            // added around it.
            string sCell = EncodeSpecialCharacters(mbrName);

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT{{{0}.{1}}}", sCell, "PARENT");
            AppendPropertiesNode(sb, false, false, _query.AliasTable);
            sb.AppendFormat(" ON 0,{{}}ON 1 FROM [{0}]", grid.Table);
            return sb.ToString();
        }

        /// <summary>
        /// Serializes the query hierarchy into an MDX string.
        /// </summary>
        /// <param name="fApplyFilters">When true, null filters will be applied to any null axis.</param>
        /// <returns>An MDX string serialized when passing to BICP for refresh.</returns>
        public override string Serialize(bool fApplyFilters)
        {
            // Cleared before the declarations are built, so the check below only passes when this
            // call produced both set names.
            _setNameCOL = _setNameROW = string.Empty;


            StringBuilder sb = new StringBuilder();
            AppendDeclarations(_query, fApplyFilters, sb);
            // Without a table or either named set the SELECT is skipped, and the result holds only
            // the declarations text.
            if (_query.CurrentGrid.Table.Length > 0 && _setNameROW.Length > 0 && _setNameCOL.Length > 0)
            {
                sb.AppendFormat("SELECT{{[{0}]}}", _setNameCOL);
                bool fUseUniqueNames = _query.MemberUniqueNames;
                AppendPropertiesNode(sb, fUseUniqueNames, false, _query.AliasTable);
                sb.Append(" ON 0,");

                // The non-empty filter applies to rows only; empty columns are always kept.
                sb.AppendFormat("{1}{{[{0}]}}", _setNameROW, _query.SuppressRowsWithNoData ? FILTER_NON_EMPTY : string.Empty);
                AppendPropertiesNode(sb, fUseUniqueNames, _query.Indentation, _query.AliasTable);
                sb.AppendFormat(" ON 1 FROM [{0}]", _query.CurrentGrid.Table);

                // write out where
                AppendPOV(_query.CurrentGrid.POV, sb);
            }
            else
            {
                Extension.TraceDiagnosticsInSmartView("Failed to generate MDX query: either table or row/column information is missing");
            }

            string retStr = sb.ToString();
            // The generated MDX is traced on every call, including the failure path.
            Extension.TraceDiagnosticsInSmartView(retStr);
            return retStr;
        }

        private void AppendPOV(PovItems pov, StringBuilder sb)
        {
            int nCount = 0;
            foreach (GridItem gridItem in pov.ApplicablePovItems)
            {
                // The first item opens the WHERE tuple and later items are comma-separated, so
                // with no applicable items no WHERE clause is written.
                sb.Append(nCount++ == 0 ? "\nWHERE (" : ",");
                // A unique name equal to the plain name is treated as absent and falls through to
                // the bracketed form.
                if (!String.IsNullOrEmpty(gridItem.PointOfViewMember.UniqueName) && gridItem.PointOfViewMember.UniqueName != gridItem.PointOfViewMember.Name)
                {
                    string sCell = EncodeSpecialCharacters(gridItem.PointOfViewMember.UniqueName);
                    sb.Append(sCell);
                }
                else
                {
                    // Unique name not present, just use the member name
                    string member = EncodeSpecialCharacters(gridItem.PointOfViewMember.Name);
                    sb.AppendFormat(FORMAT_SIMPLE_SQUARE_BRACKETS, member);
                }
            }
            // Closes the tuple only if it was opened above.
            if (nCount > 0)
            {
                sb.Append(")");
            }
        }

    }
}
