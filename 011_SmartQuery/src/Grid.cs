/*
 * Holds a query layout as row, column and POV grid items plus a table name. It resolves
 * information about them by sending MDX built by FormatterMDX through query.Provider and
 * deserializing each reply into a DataSet. Attribute dimensions, user-defined attributes and
 * dynamic-time-series member lists are fetched once and cached per grid, so they reflect the
 * server state at first use. Initialize attaches the applicable attribute dimensions to every
 * item. InitializeMemberNames rewrites dimension and member names in place with the captions the
 * server returns.
 */
namespace SmartQuery
{
    #region "System assemblies"
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Runtime.Serialization.Formatters.Binary;
    using SmartQuery.Properties;
    using SetOperations;
    using Oracle.SmartView.Interop.SVRC;
    #endregion "System assemblies"

    public class Grid
    {
        /// <summary>
        /// Table name, inc alias if there is one
        /// </summary>
        public string Table;

        public GridItems Rows;

        public GridItems Columns;

        public PovItems POV;

        #region "Infrastructure"

        /// <summary>
        /// Filled by GetAttributeMap from the connector and empty until then.
        /// </summary>
        private AttributeDimension[] AttributeDimensions;

        /// <summary>
        /// Cache for GetAttributeMap; once set, it is reused whatever query or connector is passed
        /// later.
        /// </summary>
        private AttributeTable _mapAttrib;

        private UDATable _mapUDA;


        #endregion "Infrastructure"

        public Grid()
        {
            Rows = new GridItems();
            Columns = new GridItems();
            POV = new PovItems();
            AttributeDimensions = new Oracle.SmartView.Interop.SVRC.AttributeDimension[0];
        }

        /// <summary>
        /// Covers POV items as well; the first call builds the attribute map through the server.
        /// </summary>
        public void Initialize(Query query, SVConnector sv)
        {
            foreach (GridItem gi in GetAllDimensions(true))
                gi.ApplicableAttributeDimensions = GetAttributeDimMembersForBaseDimension(gi.Dimension, query, sv);
        }

        public SmartQuery.DataSet GetFilteredDimension(string dim, Query query)
        {
            var fmt = new FormatterMDX(query);
            // The reply's first column holds the members, and their unique names get "^p" turned
            // into "|" before the result is returned.
            var ds  = fmt.Deserialize(query.Provider.SendMDX(query.Conn, fmt.SerializeFilteredDimension(this, dim), true, false, query.AliasTable));
            if (ds.Column.Count > 0)
                ProcessMembers(ref ds.Column[0].MemberNames);
            return ds;
        }

        /// <summary>
        /// Edits the array elements in place; members without a unique name are left as they are.
        /// </summary>
        internal static void ProcessMembers(ref MemberEssb[] members)
        {
            for (int i = 0; i < members.Length; i++)
            {
                if (string.IsNullOrEmpty(members[i].UniqueName))
                    continue;
                members[i].UniqueName = members[i].UniqueName.Replace("^p", "|");
            }
        }

        #region "Unify several collections together"

        /// <summary>
        /// Returns a new list on each call, ordered rows, then columns, then POV when requested.
        /// </summary>
        internal GridItems GetAllDimensions(bool fIncludePOV)
        {
            GridItems items = new GridItems();
            items.AddRange(Rows);
            items.AddRange(Columns);
            if (fIncludePOV)
                items.AddRange(POV);
            return items;
        }

        /// <summary>
        /// Returns the grid's dimensions, POV included, that none of the given members belong to;
        /// null or empty input returns all of them.
        /// </summary>
        internal GridItems GetComplimentDimensions(MemberCollection members)
        {
            GridItems items = GetAllDimensions(true); // POV items needed to identify dimensions used in the Slicer
            if (members == null || members.Count == 0)
                return items;
            // Walks backwards so RemoveAt never shifts an index still to be visited. For example,
            // with A, B, C and one member of B: C is kept, B is removed and A is kept.
            for (int i = items.Count - 1; i >= 0; i--)
            {
                foreach (MemberDescriptor md in members)
                {
                    if (md.Dimension != items[i].Dimension)
                        continue;
                    items.RemoveAt(i);
                    break;
                }
            }
            return items;
        }

        #endregion "Unify several collections together"

        #region "Attribute dimensions: Methods to initialize the members and to get members for a given base dimensions"

        /// <summary>
        /// Sends one MDX query per attribute dimension reported by the connector, without an alias
        /// table, and takes the attribute's members from the first row of the reply.
        /// </summary>
        internal AttributeTable GetAttributeMap(Query query, ISVConnector2 sv)
        {
            if (_mapAttrib == null)
            {
                AttributeTable map = new AttributeTable();
                AttributeDimensions = sv.GetAttributeInfo(query.Conn.XML);
                FormatterMDX fmtMDX = new FormatterMDX(null);
                foreach (AttributeDimension ad in AttributeDimensions)
                {
                    string mdx = fmtMDX.SerializeAttributeDimension(Table, ad.Name);
                    string buf = query.Provider.SendMDX(query.Conn, mdx, true, false, null);
                    SmartQuery.DataSet ds = fmtMDX.Deserialize(buf);
                    // A later entry with the same attribute name prepends its base dimension
                    // instead of replacing the descriptor. For example, ["Product"] plus base
                    // "Market" becomes ["Market", "Product"].
                    if (map.ContainsKey(ad.Name)) // Attribute belonging to several base dimensions
                    {
                        string[] baseDims = new string[map[ad.Name].BaseDimensions.Length + 1];
                        baseDims[0] = ad.BaseDimension;
                        map[ad.Name].BaseDimensions.CopyTo(baseDims, 1);
                        map[ad.Name].BaseDimensions = baseDims;
                    }
                    else
                        map[ad.Name] = new AttributeDescriptor(ds.Row[0].MemberNames, new string[] { ad.BaseDimension }, ad.type);
                }
                _mapAttrib = map;
            }
            return _mapAttrib;
        }



        /// <summary>
        /// Need this function for UI query side
        /// </summary>
        internal string[] GetAttributeDimMembersForBaseDimension(string dimension, Query query, SVConnector sv)
        {
            // sv must also implement ISVConnector2, or this cast throws.
            AttributeTable map = GetAttributeMap(query, (ISVConnector2)sv);
            List<string> attribMembers = new List<string>(map.Keys.Count);
            foreach (string attribKey in map.Keys)
            {
                // Matches only the first base dimension, which for a shared attribute is the one
                // the connector reported last.
                if (dimension == map[attribKey].BaseDimensions[0])
                    attribMembers.Add(attribKey);
            }
            return attribMembers.ToArray();
        }

        #endregion "Attribute dimensions: Methods to initialize the members and to get members for a given base dimensions"

        /// <summary>
        /// The following method replaces all dimensions and all member names that are
        /// aliased with the actual member names.
        /// The non-aliased members are passed into the GUI and UI_RENDERERS.
        ///
        /// Member aliases are replaced by the actual ("real") member name. In the UI, the
        /// member combo box general a refresh using the real member names. This is to
        /// ensure that the membrs appear in the same order as they do in Essbase. The real
        /// name in the combo box is then replaced by the alias.
        /// </summary>
        internal void InitializeMemberNames(Query query)
        {
            // Each item's dimension name is refreshed before its members, so the member queries
            // use the name the server returned.
            FormatterMDX fmtMDX = new FormatterMDX(query);

            foreach (GridItem gi in Rows)
            {
                UpdateDimensionName(gi, query, fmtMDX);
                UpdateMemberNames(gi, query, fmtMDX);
            }

            foreach (GridItem gi in Columns)
            {
                UpdateDimensionName(gi, query, fmtMDX);
                UpdateMemberNames(gi, query, fmtMDX);
            }

            foreach (GridItem gi in POV)
            {
                UpdateDimensionName(gi, query, fmtMDX);
                UpdateMemberNames(gi, query, fmtMDX);

                // For a POV member with a unique name, the caption from the alias table is stored
                // as the member's alias and the name itself is kept.
                if (gi.PointOfViewMember != null && !string.IsNullOrEmpty(gi.PointOfViewMember.UniqueName))
                {
                    MemberDescriptorBase md = new MemberDescriptorBase();
                    md.Member = gi.PointOfViewMember.UniqueName;
                    string query1            = fmtMDX.SerializeDimensionMembers(this, new MemberDescriptorBase[] { md }, gi.Dimension);
                    string buffer1           = query.Provider.SendMDX(query.Conn, query1, true, false, query.AliasTable);
                    SmartQuery.DataSet ds1   = fmtMDX.Deserialize(buffer1);
                    if (ds1.Column.Count > 0)
                    {
                        Grid.ProcessMembers(ref ds1.Column[0].MemberNames);
                        gi.PointOfViewMember.Alias = ds1.Column[0].MemberNames[0].CaptionSimple;
                    }
                }
            }
        }

        private void UpdateDimensionName(GridItem gi, Query query, FormatterMDX fmtMDX)
        {
            string mdx               = query.Provider.SendMDX(query.Conn, fmtMDX.SerializeDimensionName(this, gi.Dimension), true, false, query.AliasTable);
            SmartQuery.DataSet ds    = fmtMDX.Deserialize(mdx);
            if (ds.Column.Count > 0)
            {
                // The old name must be compared before gi.Dimension is overwritten. The original
                // name is saved in DimensionDefaultName only on the first rename.
                if (!string.IsNullOrEmpty(query.LastUsedDimension) && query.LastUsedDimension == gi.Dimension)
                    query.LastUsedDimension = ds.Column[0].MemberNames[0].CaptionSimple;
                if (string.IsNullOrEmpty(gi.DimensionDefaultName))
                    gi.DimensionDefaultName = gi.Dimension;
                gi.Dimension                = ds.Column[0].MemberNames[0].CaptionSimple;
            }
        }

        private void UpdateMemberNames(GridItem gi, Query query, FormatterMDX fmtMDX)
        {
            foreach (DimensionTopSetDefinition dts in gi.TopSets)
            {
                // An empty MDX string means there is nothing to resolve for this set, so no
                // request is sent.
                string mdx = fmtMDX.SerializeDimensionMembers(this, dts.MemberDescriptors, gi.Dimension);
                if (!string.IsNullOrEmpty(mdx))
                {
                    string buffer           = query.Provider.SendMDX(query.Conn, mdx, true, false, query.AliasTable);
                    SmartQuery.DataSet ds   = fmtMDX.Deserialize(buffer);
                    if (ds.Column.Count > 0)
                    {
                        Grid.ProcessMembers(ref ds.Column[0].MemberNames);
                        // j indexes the reply and advances only for non-empty descriptors, so the
                        // reply is expected to hold one member per non-empty descriptor, in order.
                        // Non-unique members keep their text but still use up a slot.
                        int j = 0;
                        foreach (MemberDescriptorBase md in dts.MemberDescriptors)
                        {
                            if (string.IsNullOrEmpty(md.Member))
                                continue;
                            if (!FormatterMDX.IsNonUnique(md.Member))
                                md.Member = ds.Column[0].MemberNames[j].CaptionSimple;
                            j++;
                        }
                    }
                }
            }
        }

        #region "UDAs"

        /// <summary>
        /// Built once per grid; later calls return the cache even when given a different
        /// connection.
        /// </summary>
        internal UDATable GetUDAMap(string connection, ISVConnector2 sv)
        {
            if (_mapUDA == null)
                Initialize_UDA_MAP(this, connection, sv);
            return _mapUDA;
        }

        private static void Initialize_UDA_MAP(Grid grid, string conn, ISVConnector2 sv)
        {
            UDATable map = new UDATable();
            foreach (GridItem gi in grid.GetAllDimensions(true))
            {
                // Dimensions without UDAs are left out of the table. Add requires each dimension
                // to occur only once across rows, columns and POV.
                string[] buffer = sv.GetUserDefinedAttributes(conn, gi.Dimension);
                if (buffer != null && buffer.Length > 0)
                    map.Add(gi.Dimension, buffer);
            }
            grid._mapUDA = map;
        }
        #endregion "UDAs"

        /// <summary>
        /// Returns an empty string unless fIsDTS is set. Otherwise it joins the mapped DTS name to
        /// the part of nameCurrent starting at its first '(', which must exist; a prefix mapping to
        /// Q with suffix (Jan) gives Q(Jan).
        /// </summary>
        internal string GetMemberNameFromOutline(string nameCurrent, string dimension, Query query, bool fAliased, bool fIsDTS)
        {
            string dimName = string.Empty;
            if (fIsDTS)
            {
                dimName  = fAliased ? GetDTSMemberName_Aliased(dimension, query, nameCurrent) : GetDTSMemberName_Real(dimension, query, nameCurrent);
                dimName += nameCurrent.Substring(nameCurrent.IndexOf('('));
            }
            return dimName;
        }

        #region "DTS members in outline"

        /// <summary>
        /// Maps an alias table name to member names. The empty key holds the real names, and arrays
        /// under different keys are matched by index.
        /// </summary>
        internal class DTSTablePerDimension : Dictionary<string, string[]>
        {

        }

        /// <summary>
        /// Keyed by dimension name.
        /// </summary>
        internal class DTSTable : Dictionary<string, DTSTablePerDimension>
        {

        }

        private DTSTable _mapDTS;

        /// <summary>
        /// Finds the first entry in the current alias table's list that prefixes member and returns
        /// the real name at the same index. With no alias table, both lists are the real one.
        /// Get_DTS_MapMembers fills query.CurrentGrid's cache, which is read here through _mapDTS,
        /// so this grid is expected to be query.CurrentGrid.
        /// </summary>
        internal string GetDTSMemberName_Real(string dimension, Query query, string member)
        {
            string[] buffer = Get_DTS_MapMembers(dimension, query);
            for (int i = 0; i < buffer.Length; i++)
                if (member.StartsWith(buffer[i]))
                    return _mapDTS[dimension][string.Empty][i];

            return string.Empty;
        }

        internal string GetDTSMemberName_Aliased(string dimension, Query query, string member)
        {
            string[] buffer = Get_DTS_MapMembers(dimension, query);

            DTSTablePerDimension perDim;
            string[] real;
            // If the fetch failed and nothing was cached for the dimension, this returns an empty
            // string before any indexing.
            if (!_mapDTS.TryGetValue(dimension, out perDim) || !perDim.TryGetValue(string.Empty, out real))
                return string.Empty;
            // Reverse of the real-name lookup: matches member against real names and returns the
            // alias at the same index, stopping at the shorter list.
            for (int i = 0; i < real.Length && i < buffer.Length; i++)
            {
                if (member.StartsWith(real[i]))
                    return buffer[i];
            }
            return string.Empty;
        }

        private static string[] Get_DTS_MapMembers(string dimension, Query query)
        {
            string table = string.Empty;
            if (!string.IsNullOrEmpty(query.AliasTable))
                table = query.AliasTable;

            if (query.CurrentGrid._mapDTS == null)
                query.CurrentGrid._mapDTS = new DTSTable();

            // The real list is fetched first under the empty key, then the alias list under its
            // table name. With no alias table, the second check finds the empty key already
            // present, so only one request is made.
            try
            {
                if (!query.CurrentGrid._mapDTS.ContainsKey(dimension))
                {
                    string[] realMembers = DataProviderEss.GetDTSMembers(query.Conn, dimension, null);
                    query.CurrentGrid._mapDTS.Add(dimension, new Grid.DTSTablePerDimension());
                    query.CurrentGrid._mapDTS[dimension].Add(string.Empty, realMembers);
                }
                if (!query.CurrentGrid._mapDTS[dimension].ContainsKey(table))
                    query.CurrentGrid._mapDTS[dimension].Add(table, DataProviderEss.GetDTSMembers(query.Conn, dimension, table));
                return query.CurrentGrid._mapDTS[dimension][table];
            }
            catch (Exception ex)
            {
                // Failures are traced and give an empty array. Nothing is cached for the step that
                // failed, so the next call retries it.
                Extension.TraceErrorInSmartView("Query for DTS members failed: " + ex.Message);
            }
            return new string[0];
        }
        #endregion
    }
}
