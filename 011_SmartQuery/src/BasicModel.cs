/*
 * Keeps the document's queries in the SmartView connection's document storage as XML passed
 * through GenericStorage.Deflate, and tracks one current query that decides whether the ribbon,
 * task pane and POV toolbar are shown. The Queries property parses storage on every get and writes
 * the whole list on every set, so Save is read, replace-or-append by ID, then write. Construction
 * runs Initialize, which resets the UI, makes the first stored query current and then updates
 * controls. Data providers are built lazily and cached in the static CONNECTION_TYPE array, and
 * static helpers cache serializers and record what type was last seen on the clipboard.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using IOLEDB = Oracle.SmartView.Interop.SVRC;

namespace SmartQuery
{
    public class BasicModel
    {
        // EXCEL-only feature
        //
        private const string DOCUMENT_STORAGE_ID_QUERY_REG = "324E5363733A4b829169E7B2D4070141";

        /// <summary>
        /// Each entry's _dataProvider slot is filled on first lookup by GetDataProvider and,
        /// because the array is static, kept for the process and shared by every BasicModel.
        /// ProviderIDs always lists entry 0, and lists entry 1 only when
        /// DataProviderOLAP.IsAvailable.
        /// </summary>
        public static readonly ProviderEntry[] CONNECTION_TYPE = new ProviderEntry[] {
            new ProviderEntry("essbase", "E018B384-11D0-4d25-A342-1759DACCA70C") ,
            new ProviderEntry("OLAP", "75E4F776-CD4B-4D51-8FED-4649114B9BAE")
        };

        private IOLEDB.SVConnOffice _svOffice;
        private Query _qryCurrent;
        private XmlSerializer _querySerializer;

        /// <summary>
        /// Exceptions from Initialize are reported and shown in a message box, not thrown, so the
        /// object can exist with no current query, in which case IsEditable is false.
        /// </summary>
        public BasicModel(IOLEDB.SVConnOffice svOffice)
        {
            try
            {
                _svOffice = svOffice;
                Initialize();
            }
            catch (Exception e)
            {
                Extension.ProcessException("BasicModel failed", e);
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Order matters: Reset clears the current query and UI state, the first stored query (or
        /// null when storage holds none) becomes current, and only then does UpdateControls act on
        /// that choice.
        /// </summary>
        public void Initialize()
        {
            Reset();
            List<Query> lstQueries = Queries;
            _qryCurrent = (lstQueries.Count > 0) ? lstQueries[0] : null;
            UpdateControls();
        }

        public void Reset()
        {
            _qryCurrent = null;
            RibbonHandler.HideRibbon();
            // try to reset custom control if exists
            //
            if (UserControlMain.Initialized)
            {
                UserControlMain.Instance.RefreshState(true);
            }
        }

        internal Query CurrentQuery
        {
            get { return _qryCurrent; }
        }

        internal void Save()
        {
            Save(_qryCurrent);
        }

        /// <summary>
        /// A null query is ignored. Otherwise the stored list is read, an entry with the same ID is
        /// replaced in place or the query is appended, and the full list is written back; e.g.
        /// stored IDs [a, b] saving b gives [a, b'], saving c gives [a, b, c].
        /// </summary>
        internal void Save(Query query)
        {
            if (query != null)
            {
                List<Query> queries = Queries;
                for (int i = 0; i < queries.Count; i++)
                {
                    if (queries[i].ID == query.ID)
                    {
                        queries[i] = query;
                        Queries = queries;
                        return;
                    }
                }
                queries.Add(query);
                Queries = queries;
            }
        }

        private delegate void ShowPovToolbar(bool fShow);

        // after queries have been loaded:
        // show the toolbar for the current smartView (if exists), 
        // bring up the task pane,
        // perform some UI sanity chekcs
        //
        private void UpdateControls()
        {
            if (UserControlMain.Initialized)
            {
                UserControlMain.Instance.RefreshState(false);
            }
            else
            {
                // IsEditable is tested first, so _qryCurrent is not dereferenced while null; the
                // task pane opens only for queries whose provider is not DataProviderOLAP.
                if (IsEditable && !(_qryCurrent.Provider is DataProviderOLAP))
                {
                    _svOffice.ShowPanelEx(true, Extension.MainPanelDescriptor);
                }
            }

            // Ribbon activation and hiding the grid's POV toolbar happen only with a current
            // query; failures in either are traced, not thrown.
            if (IsEditable)
            {
                try
                {
                    RibbonHandler.Activate(_qryCurrent.Provider is DataProviderOLAP);
                    ((IOLEDB.ISVGrid2)_svOffice.get_WorksheetGrid(null)).PovToolbarVisible = false;
                }
                catch (Exception e)
                {
                    Extension.TraceErrorInSmartView(e.Message);
                }
            }
        }

        public bool IsEditable
        {
            get { return (_qryCurrent != null); }
        }

        /// <summary>
        /// GetQuery never returns null, so an unknown ID yields the Connection of a new Query
        /// instead of an exception.
        /// </summary>
        public IOLEDB.Connection GetConnectionFromStoredContent(string strContext)
        {
            Query q = GetQuery(strContext);
            return q.Connection;
        }

        private static readonly Dictionary<Type, XmlSerializer> _serializers = new Dictionary<Type, XmlSerializer>();

        /// <summary>
        /// The extra types let XmlSerializer recognise the node, set-operation and custom-member
        /// classes anywhere in the graph. Serializers built with extra types are not reused by the
        /// framework, so this dictionary keeps one per root type; the lock makes the check-then-add
        /// atomic across threads.
        /// </summary>
        public static XmlSerializer GetSerializer(Type type)
        {
            lock (_serializers)
            {
                XmlSerializer serializer;
                if (_serializers.TryGetValue(type, out serializer))
                {
                    return serializer;
                }
                serializer = new XmlSerializer(type, new Type[] { 
                typeof(IFilterNode),typeof(GroupingNode), typeof(FilterNodeDataSelection), typeof(FilterNodeAttributeSelection),
                typeof(SetOperations.DimensionTopSetDefinition),
                typeof(SetOperations.ISelectionUnit), typeof(SetOperations.DataFilter), typeof(SetOperations.TopBottom), 
                typeof(SetOperations.StringMatch), typeof(SetOperations.SelectionModule), typeof(SetOperations.SetContainer), typeof(SetOperations.SetContainerWithSelectableBaseMembers),
                typeof(SetOperations.SetLink),
                typeof(CustomMembersImpl.ICustomMember), typeof(CustomMembersImpl.StatisticalSimple), typeof(CustomMembersImpl.PctToParent), 
                typeof(CustomMembersImpl.UserEntered)});
                _serializers[type] = serializer;
                return serializer;
            }
        }

        public XmlSerializer QuerySerializer
        {
            get
            {
                if (_querySerializer == null)
                {
                    _querySerializer = GetSerializer(typeof(List<Query>));
                }
                return _querySerializer;
            }
        }

        /// <summary>
        /// Each get re-reads storage and returns a fresh list, empty when nothing is stored or
        /// parsing fails; changes persist only when a list is assigned back.
        /// </summary>
        public List<Query> Queries
        {
            get
            {
                string text = _svOffice.StorageRead(null, false, BasicModel.DOCUMENT_STORAGE_ID_QUERY_REG);
                Extension.TraceDiagnosticsInSmartView(text);
                List<Query> queries = FromString(text, typeof(List<Query>)) as List<Query>;
                return queries == null ? new List<Query>() : queries;
            }
            set
            {
                // ensure new empty workbook is created if current one is pristine
                //
                if (Extension.Processor.Excel.ActiveSheet == null)
                {
                    // Storage needs an active sheet, so a workbook is added when none is active.
                    Extension.Processor.Excel.Workbooks.Add(Type.Missing);
                }

                // If no sheet is active even after that, the write is skipped without notice.
                if (Extension.Processor.Excel.ActiveSheet != null)
                {
                    _svOffice.StorageWrite(null, BasicModel.DOCUMENT_STORAGE_ID_QUERY_REG, ToString(value));
                }
            }
        }

        /// <summary>
        /// Linear search by ID over a freshly read list; a missing ID returns a new Query rather
        /// than null.
        /// </summary>
        public Query GetQuery(string strID)
        {
            foreach (Query q in Queries)
            {
                if (q.ID == strID)
                {
                    return q;
                }
            }
            return new Query();
        }

        public ISmartQueryDataProvider DataProviderEssbase
        {
            get
            {
                return GetDataProvider(CONNECTION_TYPE[0].providerID, false);
            }
        }

        // returns the registered provider object for the connection; if not available, a new one is created
        //
        public ISmartQueryDataProvider GetDataProvider(string id, bool fUseTypeSpecifier)
        {
            // Matches on typeSpec when fUseTypeSpecifier is true, otherwise on providerID. Only
            // index 0 can build a provider, a DataProviderEss bound to this model's connection;
            // another matched index with no cached provider throws NotImplementedException, and an
            // unmatched id returns null. The built provider stays in the static array, so later
            // models reuse it.
            for (int i = 0; i < CONNECTION_TYPE.Length; i++)
            {
                if (fUseTypeSpecifier ? (CONNECTION_TYPE[i].typeSpec == id) : (CONNECTION_TYPE[i].providerID == id))
                {
                    if (CONNECTION_TYPE[i]._dataProvider == null)
                    {
                        if (i == 0)
                        {
                            CONNECTION_TYPE[i]._dataProvider = new DataProviderEss(_svOffice, this);
                        }
                        else
                        {
                            throw new NotImplementedException("Data provider not implemented");
                        }
                    }
                    return CONNECTION_TYPE[i]._dataProvider;
                }
            }
            return null;
        }

        /// <summary>
        /// The first entry is always offered; the second only when the OLAP probe succeeds.
        /// </summary>
        public string[] ProviderIDs
        {
            get
            {
                if (DataProviderOLAP.IsAvailable)
                {
                    return new string[]{CONNECTION_TYPE[0].providerID, CONNECTION_TYPE[1].providerID};
                }
                else
                {
                    return new string[]{CONNECTION_TYPE[0].providerID};
                }
            }
        }

        // SmartView invocation
        //
        public string ExecuteSmartViewContext(string viewID, bool fExecuteQuery)
        {
            // The view ID is looked up as a query ID, and the query's ConnectionType is matched
            // against typeSpec, not providerID.
            Query q = GetQuery(viewID);
            string mdx = GetDataProvider(q.ConnectionType, true).ExecuteMdxForSmartView(q, fExecuteQuery);

            // update POV toolbar- OLAP only
            //
            try
            {
                // Toolbar visibility is set after the MDX run; failures here are only traced, so
                // the MDX text is still returned.
                bool showPovToolbar = false;
                showPovToolbar = GetDataProvider(q.ConnectionType, true).ShowPovToolbar(q);
                ((IOLEDB.ISVGrid2)_svOffice.get_WorksheetGrid(null)).PovToolbarVisible = showPovToolbar;
            }
            catch (Exception e)
            {
                Extension.TraceErrorInSmartView(e.Message);
            }

            return mdx;
        }
        #region
        /// <summary>
        /// Returns an empty string when serialization fails. On success the writer is closed and
        /// set to null, so the finally block closes it only on the failure path.
        /// </summary>
        public static string Serialize(object source)
        {
            string result = string.Empty;
            StringBuilder outStringStream = new StringBuilder();
            TextWriter writer = new StringWriter(outStringStream);
            try
            {
                GetSerializer(source.GetType()).Serialize(writer, source);
                writer.Close();
                writer = null;
                result = outStringStream.ToString();
            }
            catch (Exception e)
            {
                Extension.ProcessException("Serialization failed", e);
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
            return result;
        }

        // deserialize raw-xml according to the provided type
        //
        public static object Deserialize(string source, Type t)
        {
            // Null means the text could not be read as type t; the error is only traced.
            object result = null;
            try
            {
                result = GetSerializer(t).Deserialize(new System.IO.StringReader(source));
            }
            catch (Exception e)
            {
                Extension.TraceErrorInSmartView("Deserialization failed: "+e.Message);
            }
            return result;
        }
#endregion
        /// <summary>
        /// ToString and FromString form a pair: Serialize output passed through
        /// GenericStorage.Deflate, reversed by Inflate then Deserialize.
        /// </summary>
        public static string ToString(object obj)
        {
            return GenericStorage.Deflate(Serialize(obj));
        }

        /// <summary>
        /// Returns null for null or empty input, for an empty Inflate result, or when
        /// deserialization fails.
        /// </summary>
        public static object FromString(string serialized, Type t)
        {
            if (!string.IsNullOrEmpty(serialized))
            {
                serialized = GenericStorage.Inflate(serialized);
                if (!string.IsNullOrEmpty(serialized))
                {
                    return Deserialize(serialized, t);
                }
            }
            return null;
        }

        /// <summary>
        /// Type found by the last OnClipboardUpdated call, or null; read by
        /// IsObjectPresentOnClipboard.
        /// </summary>
        private static Type _typeLatestFoundOnClipboard;

        /// <summary>
        /// Clipboard text is first read as a SmartQueryDataStorage wrapper, whose Data is tested as
        /// SelectionModule, then DimensionTopSetDefinition, then Query, the first match winning;
        /// text that is not a wrapper is tested as a bare Query. E.g. a wrapper holding a
        /// serialized Query records Query, so IsObjectPresentOnClipboard(typeof(Query)) returns
        /// true.
        /// </summary>
        public static void OnClipboardUpdated()
        {
            _typeLatestFoundOnClipboard = null;
            
            string text = GetStringFromClipboard();
            object obj = FromString(text, typeof(Repository.SmartQueryDataStorage));
            if (obj != null)
            {
                Repository.SmartQueryDataStorage data = (Repository.SmartQueryDataStorage)obj;
                if (IsSerializedObject(data.Data, typeof(SetOperations.SelectionModule)))
                {
                    _typeLatestFoundOnClipboard = typeof(SetOperations.SelectionModule);
                }
                else if (IsSerializedObject(data.Data, typeof(SetOperations.DimensionTopSetDefinition)))
                {
                    _typeLatestFoundOnClipboard = typeof(SetOperations.DimensionTopSetDefinition);
                }
                else if (IsSerializedObject(data.Data, typeof(Query)))
                {
                    _typeLatestFoundOnClipboard = typeof(Query);
                }
            }
            else if (IsSerializedObject(text, typeof(Query)))
            {
                _typeLatestFoundOnClipboard = typeof(Query);
            }
        }

        /// <summary>
        /// Requires the exact type, so a parsed object of a subclass of t does not count.
        /// </summary>
        private static bool IsSerializedObject(string serializedData, Type t)
        {
            object o = FromString(serializedData, t);
            return (o != null && o.GetType() == t);
        }

        public static bool IsObjectPresentOnClipboard(Type type)
        {
            return (_typeLatestFoundOnClipboard != null && _typeLatestFoundOnClipboard == type);
        }
        public static void CopyToClipboard(object obj)
        {
            CopyTextToClipboard(BasicModel.ToString(obj));
        }

        /// <summary>
        /// Failures clearing or setting the clipboard are traced, not thrown, so a copy can fail
        /// silently.
        /// </summary>
        public static void CopyTextToClipboard(string text)
        {
            try
            {
                Clipboard.Clear();
                Clipboard.SetText(text);
            }
            catch (Exception e)
            {
                Extension.TraceErrorInSmartView("Copy operation failed: "+e.Message);
            }
        }

        /// <summary>
        /// Returns null when the clipboard holds no text or cannot be read.
        /// </summary>
        public static string GetStringFromClipboard()
        {
            try
            {
                if (Clipboard.ContainsText())
                {
                    return Clipboard.GetText();
                }
            }
            catch (Exception e)
            {
                Extension.TraceErrorInSmartView("Clipboard read operation failed: " + e.Message);
            }
            return null;
        }
  }
}
