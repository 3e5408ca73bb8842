namespace SmartQuery
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Oracle.SmartView.Interop.SVRC;
    using Repository;

    /// <summary>
    /// One query: its connection, grid layout (axes, sets, filters), display flags and the state of
    /// the task pane. It is kept in the workbook through BasicModel's serializer, so every member
    /// that is not plain data is left out of serialization.
    /// </summary>
    public class Query
    {
        public string ID;
        public string OriginalQuery;
        public string ProviderName;
        /// <summary>
        /// Type specifier of the data provider (BasicModel.CONNECTION_TYPE).
        /// </summary>
        public string ConnectionType = BasicModel.CONNECTION_TYPE[0].typeSpec;
        public Connection Connection;
        public Grid CurrentGrid = new Grid();
        public string AliasTable;
        public string LastUsedDimension;

        public bool MemberUniqueNames;
        public bool ManualRefresh;
        public bool Indentation;
        public bool SuppressRowsWithNoData;
        public bool RepeatedMembers;
        public bool PovVisible;
        public bool PovOnGrid;

        public bool UICollapsedColums;
        public bool UICollapsedRows;
        public bool UICollapsedPOV;
        public bool UICollapsedDimension;

        private string _name;
        /// <summary>
        /// A property, as the repository names stored items through reflection on "Name".
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// One connection per data source. The model reads its queries anew from the workbook on
        /// each use, so every copy of a query gets the connection the core connected for it.
        /// </summary>
        private static readonly Dictionary<Connection, ISVConnection2> _conns = new Dictionary<Connection, ISVConnection2>();

        /// <summary>
        /// Connection to the query's data source, made from Connection on first use.
        /// </summary>
        [XmlIgnore]
        public ISVConnection2 Conn
        {
            get
            {
                ISVConnection2 conn;
                if (!_conns.TryGetValue(Connection, out conn))
                {
                    conn = (ISVConnection2)new SVConnectionClass();
                    conn.Server = Connection.Server;
                    conn.App = Connection.application;
                    conn.Cube = Connection.Cube;
                    conn.URL = Connection.URL;
                    _conns[Connection] = conn;
                }
                return conn;
            }
        }

        [XmlIgnore]
        public ISmartQueryDataProvider Provider
        {
            get { return Extension.Processor.Model.GetDataProvider(ConnectionType, true); }
        }

        [XmlIgnore]
        public ISVConnector SV
        {
            get { return Extension.Processor.SmartView; }
        }

        [XmlIgnore]
        public UDATable UdaTable
        {
            get { return CurrentGrid.GetUDAMap(Conn.XML, (ISVConnector2)SV); }
        }

        /// <summary>
        /// The MDX that runs this query.
        /// </summary>
        public string GetExecutable(bool fApplyFilters)
        {
            return new FormatterMDX(this).Serialize(fApplyFilters);
        }

        /// <summary>
        /// Takes the layout; the attribute dimensions of its items are looked up on the server when it
        /// answers.
        /// </summary>
        public void SetEssbaseGrid(Grid grid)
        {
            CurrentGrid = grid;
            try
            {
                grid.Initialize(this, (SVConnector)SV);
            }
            catch (Exception ex)
            {
                Extension.TraceErrorInSmartView("Attribute dimensions not read: " + ex.Message);
            }
        }

        public void SetDefaultName()
        {
            Name = "SmartFilter (" + Connection.Cube + ")";
        }

        public void SetAliasTable(string aliasTable)
        {
            AliasTable = aliasTable;
        }

        public DataSet GetDimensionMembersFiltered(string dimension)
        {
            return CurrentGrid.GetFilteredDimension(dimension, this);
        }

        /// <summary>
        /// Values of the attribute dimension that ad names; ad gets the attribute's type.
        /// </summary>
        public object[] GetAttributeDimValues(ref AttributeDescriptor ad)
        {
            AttributeTable map = CurrentGrid.GetAttributeMap(this, (ISVConnector2)SV);
            AttributeDescriptor found;
            if (!map.TryGetValue(ad.AttributeDimension, out found))
                return new object[0];
            ad.AttrDimType = found.AttrDimType;
            List<object> values = new List<object>();
            foreach (string name in found.AttributeDimensionMemberNames)
            {
                if (name != ad.AttributeDimension)
                    values.Add(name);
            }
            return values.ToArray();
        }

        /// <summary>
        /// Opens the core's member selector on the query's connection; false when it is cancelled.
        /// </summary>
        public bool SelectMembers(bool fAllowMultipleMembers, MSDimension[] dimensions, ref MSDimension[] selected, bool fAllowFiltersOrMultiplePairs)
        {
            return ((ISVConnector2)SV).GetMembersEx((SVConnection)Conn, fAllowMultipleMembers, fAllowFiltersOrMultiplePairs, true, true,
                string.IsNullOrEmpty(AliasTable) ? "none" : AliasTable, dimensions, ref selected);
        }

        /// <summary>
        /// A custom member name is free when the server accepts a member of that name next to the
        /// grid's members.
        /// </summary>
        public bool IsValidCustomMemberName(string name)
        {
            string mdx = new FormatterMDX(this).SerializeCustomMemberNameVerification(CurrentGrid, name);
            return IsAccepted(mdx);
        }

        public bool IsValidCustomMemberExpression(string dimension, string dimensionOpposite, string expression)
        {
            string mdx = new FormatterMDX(this).SerializeCustomMemberVerification(CurrentGrid, dimension, dimensionOpposite, expression);
            return IsAccepted(mdx);
        }

        private bool IsAccepted(string mdx)
        {
            string response = Provider.SendMDX(Conn, mdx, true, false, AliasTable);
            return !string.IsNullOrEmpty(response) && DataProviderEss.ResponseOK(response, false, this);
        }

        #region Repository and clipboard

        /// <summary>
        /// Saves the query in the repository.
        /// </summary>
        public bool Export()
        {
            return new SmartQueryDataStorage(Connection, null).ExportToFile(this);
        }

        /// <summary>
        /// Saves a set or a filter of gridItem's dimension in the repository.
        /// </summary>
        public bool Export(object obj, GridItem gridItem)
        {
            return new SmartQueryDataStorage(Connection, gridItem.Dimension).ExportToFile(obj);
        }

        /// <summary>
        /// A set or filter of type t chosen from the repository; null when none is taken.
        /// </summary>
        public object Import(GridItem gridItem, Type t)
        {
            return new SmartQueryDataStorage().ImportFromFile(Connection, gridItem.Dimension, t);
        }

        /// <summary>
        /// Opens a query chosen from the repository in the active sheet.
        /// </summary>
        public static void Import()
        {
            object obj = new SmartQueryDataStorage().ImportFromFile(new Connection(), null, typeof(Query));
            if (obj != null)
                Extension.Processor.InsertQueryIntoActiveWorksheetAndRefresh((Query)obj);
        }

        public string ToStringForPublishing(object obj, GridItem gridItem)
        {
            return SmartQueryDataStorage.ToString(obj, new SmartQueryDataStorage(Connection, gridItem.Dimension));
        }

        public object FromPublishedString(string text, GridItem gridItem, Type t)
        {
            return SmartQueryDataStorage.FromString(text, Connection, gridItem.Dimension, t, true);
        }

        public void CopyToClipboard()
        {
            BasicModel.CopyTextToClipboard(SmartQueryDataStorage.ToString(this, new SmartQueryDataStorage(Connection, null)));
            BasicModel.OnClipboardUpdated();
        }

        /// <summary>
        /// Opens a copy of the query on the clipboard in the active sheet.
        /// </summary>
        public static void PasteFromClipboard()
        {
            Query query = SmartQueryDataStorage.FromString(BasicModel.GetStringFromClipboard(), new Connection(), null, typeof(Query), true) as Query;
            if (query != null)
            {
                query.ID = Guid.NewGuid().ToString();
                Extension.Processor.InsertQueryIntoActiveWorksheetAndRefresh(query);
            }
        }

        #endregion
    }
}
