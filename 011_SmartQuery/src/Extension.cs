/*
 * Plugs a query-building extension into the Smart View host running inside Excel, implementing the
 * host's extension interface. StartUp creates one static CmdProcessor and subscribes to the host's
 * copy and paste events. ShutDown undoes both and saves the configuration, so every member that
 * goes through _cp or Processor depends on StartUp having run first. The host asks for action
 * hooks, UI controls and a ribbon handler, which are offered only after IsApplicationValid
 * confirms Excel is the host application. The host then calls back through OnConnectionActionHook
 * and SubmitData to start or repoint queries, while static trace helpers route messages to the
 * host's trace log whether or not the processor exists.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Xml.Linq;
using WinForms = System.Windows.Forms;

using Oracle.SmartView.Interop.SVRC;
using Empty = System.Reflection.Missing;


namespace SmartQuery
{
    public class Extension : ISVConnExtension2
    {
        /// <summary>
        /// Single processor shared by all instances; null before StartUp and after ShutDown, and
        /// created at most once between them because StartUp checks it first.
        /// </summary>
        private static CmdProcessor _cp = null;

        /// <summary>
        /// Extension identity, reported as the GUID in descriptor.
        /// </summary>
        private const string _id = "AF52322C-D60B-41f1-A8C8-0C299FBB0AA4";
        internal const string STR_SMART_QUERY = "Smart Query";

        /// <summary>
        /// Indicates whether or not the extension has been initialized.
        /// </summary>
        private bool _fInitialized;

        /// <summary>
        /// Action IDs handed to the host in GetConnectionActionHooks; the host passes the chosen
        /// one back as actionID to OnConnectionActionHook, where it is matched against these same
        /// constants.
        /// </summary>
        internal const string START_FROM_CUBE = "D2969BD1-4763-4072-A120-F4AB4D5033C2";
        internal const string POINT_TO_NEW_DATA_SOURCE = "B33E2189-4104-4D80-AAEF-77E8E4AE442C";
        /// <summary>
        /// Provider display names for which GetConnectionActionHooks offers its menu items; the
        /// comparison is exact and case-sensitive.
        /// </summary>
        private const string APS_PROVIDER_DISPLAY_NAME = "Analytic Services Smart View Provider";
        internal const string ORACLE_ANALYTIC_PROVIDER = "Analytic View";
        /// <summary>
        /// Cached result of the Excel check, meaningful only once _fInitialized is true.
        /// </summary>
        bool _fIsApplicationOK;
        /// <summary>
        /// Built on the first qualifying connection and reused for all later ones.
        /// </summary>
        private ActionHookDescriptor[] _actionHooks;

        /// <summary>
        /// -1 means the host's level has not been read yet, 0 means not Info, 1 means Info; see
        /// TraceLevelInfo.
        /// </summary>
        private static int _tracelevel = -1;


        public Extension()
        {
            // Both start false so the first read of IsApplicationValid runs the host check.
            this._fInitialized = false;
            this._fIsApplicationOK = false;
        }

        #region ISVConnExtension + ISVConnExtension2 implementation


        #region ISVConnectionExtensionEvents


        object[] ISVConnExtension2.ContextUI
        {
            get { return null; }
        }

        #endregion





        #region ISVDataProvider Implementation


        #region ISVConnectionActionHook Members

        // Called on a datasource to add an action to its action menu
        public ActionHookDescriptor[] GetConnectionActionHooks(SVConnection Connection)
        {
            // Any failure while building the hooks is traced, and the method falls through to the
            // empty array, so the host gets no exception from here.
            try
            {
                string strDSProviderDisplayName = Connection.ProviderDisplayName;
                if (strDSProviderDisplayName == APS_PROVIDER_DISPLAY_NAME || strDSProviderDisplayName == ORACLE_ANALYTIC_PROVIDER)
                {
                    // Hooks are offered only on a connected connection and only when the host is
                    // Excel; otherwise the empty array below is returned.
                    if (Connection.IsConnected() && this.IsApplicationValid)
                    {
                        // Descriptors and their icons are created on the first qualifying call
                        // only; later calls return the same array.
                        if (_actionHooks == null)
                        {
                            // Add a new menu item to an APS provider cube's context menu
                            ActionHookDescriptor NewActionHookDescriptor =
                                new ActionHookDescriptor();
                            NewActionHookDescriptor.sActionID = START_FROM_CUBE;

                            NewActionHookDescriptor.sCaption = Properties.Resources.STR_BUILD_COMPOSITE_FILTER;
                            NewActionHookDescriptor.sToolTip = Properties.Resources.STR_CUBE_PROPMT;

                            // -1 and 0 follow the int true/false convention noted in
                            // GetSmartViewOptionFlagForActiveSheet, so this item is always visible
                            // and added to the recently used list, while the data-source item
                            // below is neither.
                            NewActionHookDescriptor.bAlwaysVisible = -1;
                            NewActionHookDescriptor.bAddToMRU = -1;
                            NewActionHookDescriptor.bDefaultActon = 0; // can only have one default
                            System.Drawing.Bitmap bmp = null;
                            // The bitmap is loaded by embedded resource name and stays null if it
                            // is not found, in which case the item simply has no icon.
                            DrawingHelper.GetBitmapFromFile(ref bmp, "SmartQuery.execute_mdx.png");
                            if (bmp != null)
                            {
                                NewActionHookDescriptor.pIcon = Native.ImageToPictureDisp(bmp);
                            }

                            ActionHookDescriptor pointToNewDataSourceActionHook = new ActionHookDescriptor();
                            pointToNewDataSourceActionHook.sActionID = POINT_TO_NEW_DATA_SOURCE;

                            pointToNewDataSourceActionHook.sCaption = Properties.Resources.STR_SELECT_NEW_DATASOURCE;
                            pointToNewDataSourceActionHook.sToolTip = Properties.Resources.STR_SELECT_NEW_DATASOURCE_TT;

                            pointToNewDataSourceActionHook.bAlwaysVisible = 0;
                            pointToNewDataSourceActionHook.bAddToMRU = 0;
                            pointToNewDataSourceActionHook.bDefaultActon = 0;
                            System.Drawing.Bitmap dataSourceSelectorGlyph = null;
                            DrawingHelper.GetBitmapFromFile(ref dataSourceSelectorGlyph, "SmartQuery.catalog.png");
                            if (dataSourceSelectorGlyph != null)
                            {
                                pointToNewDataSourceActionHook.pIcon = Native.ImageToPictureDisp(dataSourceSelectorGlyph);
                            }

                            // The order here is the order in which the host receives the two
                            // items.
                            _actionHooks = new ActionHookDescriptor[] { NewActionHookDescriptor, pointToNewDataSourceActionHook };
                        }

                        return _actionHooks;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceErrorInSmartView("Smart Query failed to add its action hook: " + ex.Message);
                // a hook is not the end of the world. 
            }
            // An empty array rather than null is returned for unsupported providers, disconnected
            // connections and failures.
            ActionHookDescriptor[] noActionHooks = {};
            return noActionHooks;
        }

        public void OnConnectionActionHook(SVConnection Connection, string actionID)
        {
            // Unrecognised action IDs are ignored.
            if (START_FROM_CUBE == actionID)
            {
                // Errors creating the query are traced at error level instead of being raised to
                // the host.
                try
                {
                    // _cp is dereferenced directly, so this relies on StartUp having run; the
                    // connection is cast to ISVConnection2 for the processor.
                    _cp.CreateQuery((ISVConnection2)Connection);
                }
                catch (Exception ex)
                {
                    TraceInSmartView(ex.Message, TraceLevel.TraceLevelError);
                }
            }
            else if (POINT_TO_NEW_DATA_SOURCE == actionID)
            {
                // This call is not wrapped like the branch above, so its exceptions propagate to
                // the host.
                _cp.UpdateQueryDatasourceAndExport((ISVConnection2)Connection);
            }
        }

        #endregion

        public virtual ISVConnectionSubtree GetConnectionSubtree(SVConnection connection)
        {
            return null;
        }

        #endregion

        #region ISVProvider Implementation


        public SVExtensionDescriptor descriptor
        {
            get
            {
                // A new descriptor is built on each read; Caption reuses STR_SMART_QUERY and GUID
                // reuses _id.
                return new SVExtensionDescriptor
                {
                    Caption = STR_SMART_QUERY,
                    Description = Properties.Resources.STR_EXTENSION_DESCR,
                    GUID = _id,
                    versionString = "25.100"
                };
            }
        }

        /// <summary>
        /// Describes the task pane the host creates from the progID; UIControls returns it when the
        /// host is Excel.
        /// </summary>
        internal static UIProviderDescriptor MainPanelDescriptor
        {
            get
            {
                return new UIProviderDescriptor
                {
                    Caption = Properties.Resources.STR_COMPOSITE_FILTER_MENU,
                    progID = "SmartQuery.UserControlMain",
                    type = UserInterfaceType.UserInterfaceTypeTaskpane,
                    CustomData = string.Empty
                };
            }
        }

        /// <summary>
        /// Same shape as MainPanelDescriptor, but registered as a settings page.
        /// </summary>
        internal static UIProviderDescriptor MainOptionsUIDescriptor
        {
            get
            {
                return new UIProviderDescriptor
                {
                    Caption = STR_SMART_QUERY,
                    progID = "SmartQuery.UserControlConfig",
                    type = UserInterfaceType.UserInterfaceTypeSettings,
                    CustomData = string.Empty
                };
            }
        }

        public void StartUp(SVConnOffice svOffice)
        {
            // Guarding on _cp stops repeated StartUp calls from creating a second processor or
            // subscribing the handlers twice.
            if (_cp == null)
            {
                _cp = new CmdProcessor(svOffice);
                // The core's Copy and Paste (ribbon B3, B5) come back as these events.
                ((_ISVConnOfficeEvents4_Event)svOffice).CopyOperation += OnCopy;
                ((_ISVConnOfficeEvents4_Event)svOffice).PasteOperation += OnPaste;
            }
        }

        public void ShutDown()
        {
            try
            {
                // Hiding the ribbon is best effort; any error is swallowed so the rest of shutdown
                // still runs.
                SmartQuery.RibbonHandler.HideRibbon();
            }
            catch (Exception)
            { }

            if (_cp != null)
            {
                // Handlers are removed from the office object stored in the processor. This must
                // happen before _cp is cleared, because _cp holds the only reference to that
                // object.
                _cp.UnplugOfficeEvents();
                ((_ISVConnOfficeEvents4_Event)_cp.SmartViewOffice).CopyOperation -= OnCopy;
                ((_ISVConnOfficeEvents4_Event)_cp.SmartViewOffice).PasteOperation -= OnPaste;
                // Clearing _cp lets a later StartUp build a fresh processor, and makes the trace
                // helpers fall back to a new SVConnector.
                _cp = null;

                // Configuration is saved only when a processor existed, so a ShutDown without a
                // prior StartUp saves nothing.
                Config.Instance.Save();
            }
        }

        #endregion

        #region ISVConnectionEvents Implementations

        public void OnDataSourceConnection(Oracle.SmartView.Interop.SVRC.Connection connection, bool fConnected)
        {
            // The non-short-circuit & evaluates both operands; the alias table is refreshed only
            // on a successful connect when IsOfficeBetterThan2003 is false.
            if (!ContextMenuEx.IsOfficeBetterThan2003 & fConnected)
            {
                SmartQueryMenu.Instance.RefreshAliasTable();
            }
        }

        #endregion

        #region ISVConnExtension Members


        public ISVDataProvider GetDataProvider(string id)
        {
            // Lookup is delegated to the processor's model with false as the second argument; this
            // requires StartUp to have run.
            return _cp.Model.GetDataProvider(id, false);
        }

        public string[] DataProviders
        {
            get { return _cp.Model.ProviderIDs; }
        }

        public string SubmitData(string dataIn)
        {
            // dataIn is a command string from the host: either exactly "0" or text containing one
            // of two markers. A null dataIn passes this test and then throws at Contains.
            if ("0" == dataIn)
            {
                // clicked on new connection
                ISVGrid grid = ((ISVConnOffice)_cp.SmartViewOffice).get_WorksheetGrid(null);
                // Without a worksheet grid nothing happens and an empty string is returned.
                if (grid != null)
                {
                    Microsoft.Office.Interop.Excel.Application excelApp =
                        (Microsoft.Office.Interop.Excel.Application)
                            ((ISVConnOffice)Processor.SmartViewOffice).GetOfficeApplication();

                    // Excel's Sheets.Add takes Before and After, so passing the active sheet as
                    // After places the new sheet right after it, and Excel makes the new sheet
                    // active.
                    excelApp.ActiveWorkbook.Sheets.Add(Type.Missing, excelApp.ActiveSheet);
                    // Pumps pending window messages so the sheet addition is processed before the
                    // query is started from the grid.
                    WinForms.Application.DoEvents();

                    _cp.StartSheetFromGrid(grid);
                }
            }
            else if (dataIn.Contains("GetExtensionSheetInformation"))
            {
                // The first marker is tested first, so input containing both markers comes here,
                // and the whole string is then parsed as XML.
                return GetExtensionSheetInformation(dataIn);
            }
            else if (dataIn.Contains("GetSmartQueryInformation"))
            {
                return new Repository.SmartQueryDataStorage().ImportQueryInfoFromFile();
            }

            // Any other input, and the "0" case, yields an empty string.
            return string.Empty;
        }

        internal string GetExtensionSheetInformation(string dataIn)
        {
            XmlDocument xmldoc = new XmlDocument();
            // Malformed XML makes LoadXml throw XmlException, which propagates to the caller.
            xmldoc.LoadXml(dataIn);
            // Only a root element named exactly GetExtensionSheetInformation gets an answer; any
            // other root returns an empty string.
            if (xmldoc.DocumentElement.Name.Equals("GetExtensionSheetInformation"))
            {
                string outputString = string.Empty;
                // With no processor or no current query, the result is an empty string.
                if (null != _cp && null != _cp.CurrentQuery)
                {
                       // Builds a DisplayInformation element with two sections. The connection
                       // section holds server, application, cube, URL, a fixed provider label,
                       // query name and alias table; the general section holds sheet type and
                       // connected state. Each property carries its value as text, with one
                       // resource string used as both name and displayname. An empty alias table
                       // shows the "none" resource, and the provider must be a DataProviderEss or
                       // the cast throws.
                       outputString = new XElement("DisplayInformation"
                          , new XElement("section"
                              , new XAttribute("name",Properties.Resources.STR_SHEET_INFO_PROPERTY_CONNECTION)
                              , new XAttribute("displayname",Properties.Resources.STR_SHEET_INFO_PROPERTY_CONNECTION)
                              , new XElement("property", _cp.CurrentQuery.Connection.Server
                                  , new XAttribute("name", Properties.Resources.STR_SHEET_INFO_PROPERTY_SERVER)
                                  , new XAttribute("displayname", Properties.Resources.STR_SHEET_INFO_PROPERTY_SERVER))
                                
                              , new XElement("property", _cp.CurrentQuery.Connection.application
                                  , new XAttribute("name",Properties.Resources.STR_SHEET_INFO_PROPERTY_APPLICATION)
                                  , new XAttribute("displayname",Properties.Resources.STR_SHEET_INFO_PROPERTY_APPLICATION))
                                
                              , new XElement("property", _cp.CurrentQuery.Connection.Cube
                                  , new XAttribute("name", Properties.Resources.STR_SHEET_INFO_PROPERTY_CUBE)
                                  , new XAttribute("displayname", Properties.Resources.STR_SHEET_INFO_PROPERTY_CUBE))
                                
                              , new XElement("property", _cp.CurrentQuery.Connection.URL
                                  , new XAttribute("name", Properties.Resources.STR_SHEET_INFO_PROPERTY_URL)
                                  , new XAttribute("displayname", Properties.Resources.STR_SHEET_INFO_PROPERTY_URL))                              
                              
                              , new XElement("property", Properties.Resources.STR_SHEET_INFO_PROPERTY_APS_PROVIDER_NAME
                                  , new XAttribute("name",Properties.Resources.STR_SHEET_INFO_PROPERTY_PROVIDER)
                                  , new XAttribute("displayname",Properties.Resources.STR_SHEET_INFO_PROPERTY_PROVIDER))
                              
                              , new XElement("property", _cp.CurrentQuery.Name
                                  , new XAttribute("name",Properties.Resources.STR_SHEET_INFO_PROPERTY_QUERY_NAME)
                                  , new XAttribute("displayname",Properties.Resources.STR_SHEET_INFO_PROPERTY_QUERY_NAME))
                              , new XElement("property", string.IsNullOrEmpty(_cp.CurrentQuery.AliasTable)? Properties.Resources.STR_SHEET_INFO_PROPERTY_ALIAS_TABLE_NONE : _cp.CurrentQuery.AliasTable
                                  , new XAttribute("name",Properties.Resources.STR_SHEET_INFO_PROPERTY_ALIAS_TABLE)
                                  , new XAttribute("displayname",Properties.Resources.STR_SHEET_INFO_PROPERTY_ALIAS_TABLE))
                                ) // end section Connection
                          , new XElement("section"
                              , new XAttribute("name", Properties.Resources.STR_SHEET_INFO_PROPERTY_GENERAL)
                              , new XAttribute("displayname", Properties.Resources.STR_SHEET_INFO_PROPERTY_GENERAL)
                              , new XElement("property", ((DataProviderEss)_cp.CurrentQuery.Provider).DataProviderName
                                  , new XAttribute("name", Properties.Resources.STR_SHEET_INFO_PROPERTY_SHEET_TYPE)
                                  , new XAttribute("displayname", Properties.Resources.STR_SHEET_INFO_PROPERTY_SHEET_TYPE))

                              , new XElement("property", 
                                  (_cp.CurrentQuery.Conn.IsConnected() ? Properties.Resources.STR_SHEET_INFO_PROPERTY_YES : Properties.Resources.STR_SHEET_INFO_PROPERTY_NO)
                                  , new XAttribute("name",Properties.Resources.STR_SHEET_INFO_PROPERTY_CONNECTED)
                                  , new XAttribute("displayname",Properties.Resources.STR_SHEET_INFO_PROPERTY_CONNECTED))

                                ) // end section (General)

                       ).ToString();
                }

                XmlNode displayInformationNode = xmldoc.SelectSingleNode("/GetExtensionSheetInformation/DisplayInformation");
                if (null != displayInformationNode)
                {
                    XmlNode parentNode = displayInformationNode.ParentNode;
                    xmldoc.RemoveChild(parentNode);
                    dataIn = displayInformationNode.OuterXml;
                }

                // The caller receives the built XML text, not the input document.
                return outputString;
            }

            return string.Empty;
        }

        public UIProviderDescriptor[] UIControls
        {
            get
            {
                // Only the main task pane is offered, and only when the host is Excel; otherwise
                // the host gets null.
                if (IsApplicationValid)
                {
                    return new[] 
                        { 
                            Extension.MainPanelDescriptor,
                        };
                }

                return null;
            }
        }
        public ISVRibbonHandler RibbonHandler
        {
            get
            {
                // Returning null tells the host that no ribbon is supplied outside Excel.
                if (IsApplicationValid)
                {
                    return SmartQuery.RibbonHandler.Instance;
                }

                return null;
            }
        }

        public bool IsApplicationValid
        {
            get
            {
                // Evaluated once: _fInitialized is set before the check, so if the check throws,
                // the answer stays false and is never retried.
                if (!this._fInitialized)
                {
                    this._fInitialized = true;
                    try
                    {
                        Oracle.SmartView.ExtensionHelper.cOfficeInformation officeInfo
                            = new Oracle.SmartView.ExtensionHelper.cOfficeInformation();
                        // The result is true only when the host's Office application type is
                        // Excel.
                        if (Oracle.SmartView.ExtensionHelper.OfficeApplications.Excel
                            == officeInfo.OfficeApplicationType)
                        {
                            this._fIsApplicationOK = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        TraceInSmartView(
                            "SmartQuery application check failed: " + ex.Message + "\n" + ex.StackTrace
                            , TraceLevel.TraceLevelError
                            );
                    }
                }

                return this._fIsApplicationOK;
            }
        }


        private void OnRefresh(bool fRefreshAll, string sOrigGrid, string sNewGrid)
        {
            ;
        }


        /// <summary>
        /// Raised by the host copy event subscribed in StartUp; copies the processor's current
        /// query to the clipboard.
        /// </summary>
        private void OnCopy()
        {
            Processor.CurrentQuery.CopyToClipboard();
        }

        /// <summary>
        /// Paste goes through the static Query method rather than the current query.
        /// </summary>
        private void OnPaste()
        {
            Query.PasteFromClipboard();
        }
        #endregion

        #endregion

        /// <summary>
        /// Static access to the shared processor for other classes; it is null outside the StartUp
        /// to ShutDown span.
        /// </summary>
        internal static CmdProcessor Processor
        {
            get
            {
                return _cp;
            }
        }

        private static bool TraceLevelInfo 
        { 
            get
            {
                // The level is read from the host once per process: -1 becomes 0, then 1 if the
                // host is at Info, and later changes to the host level are not seen. Example: a
                // host at Info gives _tracelevel 1 and returns true.
                if (-1 == _tracelevel)
                {
                    _tracelevel++;
                    if (new SVConnector().CurrentTraceLevel == TraceLevel.TraceLevelInfo)
                    {
                        _tracelevel ++;
                    }
                }
                return (_tracelevel > 0);
            }
        }

        internal static void TraceDiagnosticsInSmartView(string message)
        {
            // Writes nothing unless the host trace level is Info; at Info it writes the message
            // and then the calling stack.
            if (TraceLevelInfo)
            {
                TraceInSmartView(message, TraceLevel.TraceLevelInfo);
                // StackTrace(1, false) skips this method's own frame and omits file and line
                // information.
                TraceInSmartView(new System.Diagnostics.StackTrace(1, false).ToString(), TraceLevel.TraceLevelInfo);
            }
        }

        internal static void TraceErrorInSmartView(string message)
        {
            TraceInSmartView(message, TraceLevel.TraceLevelError);
        }
        private static void TraceInSmartView(string message, TraceLevel level)
        {
            // Uses the processor's connector when started and otherwise a new SVConnector, so
            // tracing also works before StartUp and after ShutDown.
            if (null != _cp)
            {
                _cp.SmartView.Trace(message, level);
            }
            else
            {
                new SVConnector().Trace(message, level);
            }
        }

        internal static void ProcessException(string message, Exception ex)
        {
            try
            {
                // Example: message "Load failed" with a wrapped exception yields "Load failed
                // (innermost exception text)", because GetBaseException picks the innermost
                // exception. Errors while tracing are swallowed, so this method does not throw.
                TraceErrorInSmartView(
                    string.Format("{0} ({1})", message, ex.GetBaseException().ToString()));
            }
            catch (Exception)
            {
            }
        }

        internal static bool GetSmartViewOptionFlagForActiveSheet(
             Native.HYP_SVC_OPTIONS_INDEX option, bool fDefaultValue)
        {
            // The default is returned when the option read throws or yields a value that is
            // neither int nor bool.
            bool result = fDefaultValue;
            try
            {
                object val;
                // The option is read for the active worksheet by name; if ActiveSheet is not a
                // Worksheet the cast throws, and the default is returned.
                Native.HypGetOption(option, out val,
                    ((Microsoft.Office.Interop.Excel.Worksheet)Processor.Excel.ActiveSheet).Name);

                // Variant types:
                // int => 0 for false, -1 for true
                // bool => false and true
                if (val is int)
                {
                    // Any non-zero int counts as true, so -1 gives true and 0 gives false.
                    result = (int)val != 0;
                }
                else if (val is bool)
                {
                    result = (bool)val;
                }
            }
            catch (Exception)
            {
                ;
            }

            return result;
        }

        internal static void SetSmartViewOptionFlagForActiveSheet(
            Native.HYP_SVC_OPTIONS_INDEX option, bool fValue)
        {
            try
            {
                // The flag is written as 1 or 0, and failures, including a null Processor, are
                // swallowed silently.
                Native.HypSetOption(option, fValue ? 1 : 0,
                     ((Microsoft.Office.Interop.Excel.Worksheet)Processor.Excel.ActiveSheet).Name);
            }
            catch (Exception)
            {
                ;
            }
        }
    }
}
