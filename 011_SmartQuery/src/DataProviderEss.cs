/*
 * Acts as a Smart View extension data provider for Smart Query: it logs in to stored connections,
 * answers Smart View's XML requests, and sends MDX and metadata requests over ISVConnection2
 * connections. Connect logs in once through a lazily created SVConnector and keeps the returned
 * string in _connectionInfo until Disconnect logs out. ExecuteRequest parses each request and
 * passes query and grid requests to _model.ExecuteSmartViewContext, or returns a canned empty
 * reply. SetSmartViewQuery imports a report whose view carries this provider's ID and the query
 * ID. The static helpers reconnect on demand through IsConnected before sending, and ResponseOK
 * classifies the XML replies.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using Oracle.SmartView.Interop.SVRC;

using SmartQuery.Properties;

namespace SmartQuery
{
    public class DataProviderEss : ISmartQueryDataProvider, ISVDataProvider2, ISVDataProvider
    {
        // The guid of this data provider
        private const string SV_CONNECTION_MANAGER_CONTEXT = "ABB21ECC-0036-4525-8DD5-4ABBFDD0E702";

        // Smart View requests that ESS driver is supposed to support
        protected const string SV_REQUEST_EXECUTE_QUERY = "req_ExecuteQuery";
        /// <summary>
        /// ExecuteRequest handles this request and the next four (free-form, default grid,
        /// write-back, execute grid) the same way, calling ExecuteSmartViewContext with false; only
        /// req_ExecuteQuery passes true.
        /// </summary>
        protected const string SV_REQUEST_REFRESH = "req_Refresh";
        protected const string SV_REQUEST_PROC_FREEFORM = "req_ProcessFreeFormGrid";
        protected const string SV_REQUEST_GET_DEFAULT_GRID = "req_GetDefaultGrid";
        protected const string SV_REQUEST_WRITE_BACK = "req_WriteBack";
        protected const string SV_REQUEST_SERVICES = "req_GetAvailableServices";
        protected const string SV_RESP_SERVICES = "res_GetAvailableServices";
        protected const string SV_REQUEST_ZOOMIN = "req_ZoomIn";
        protected const string SV_RESP_ZOOMIN = "res_ZoomIn";
        protected const string SV_REQUEST_ZOOMOUT = "req_ZoomOut";
        protected const string SV_RESP_ZOOMOUT = "res_ZoomOut";
        protected const string SV_REQUEST_KEEPONLY = "req_KeepOnly";
        protected const string SV_RESP_KEEPONLY = "res_KeepOnly";
        protected const string SV_REQUEST_REMOVEONLY = "req_RemoveOnly";
        protected const string SV_RESP_REMOVEONLY = "res_RemoveOnly";
        /// <summary>
        /// The SSO token request is answered with an empty response element through DUMMY_REQ_RESP
        /// rather than a real token.
        /// </summary>
        private const string SV_REQUEST_GET_SSO = "req_GetSSOToken";
        private const string SV_RESPONSE_GET_SSO = "res_GetSSOToken";
        internal const string SV_REQUEST_EXECUTEGRID = "req_ExecuteGrid";
        internal const string SV_RESPONSE_EXECUTEGRID = "res_ExecuteGrid";

        /// <summary>
        /// Used only by SetSmartViewQuery to import report XML.
        /// </summary>
        private SVConnOffice _svOffice;
        protected BasicModel _model;
        private SVConnector _svc;

        /// <summary>
        /// Created on first use and then reused, so Login in Connect and Logout in Disconnect go
        /// through the same connector instance.
        /// </summary>
        private SVConnector SmartView => _svc ?? (_svc = new SVConnectorClass());

        private struct RequestResponse
        {
            public string Request;
            public string Response;
        }

        /// <summary>
        /// Requests answered with an empty element of the paired response name. For example,
        /// req_GetSSOToken yields "&lt;res_GetSSOToken&gt;&lt;/res_GetSSOToken&gt;", which is
        /// non-empty, so ExecuteRequest reports success.
        /// </summary>
        private static readonly RequestResponse[] DUMMY_REQ_RESP =
        {
            new RequestResponse() { Request = SV_REQUEST_GET_SSO, Response = SV_RESPONSE_GET_SSO }
        };

        /// <summary>
        /// Holds the string returned by SmartView.Login. Empty means not logged in, and Connect and
        /// Disconnect both rely on that test.
        /// </summary>
        private string _connectionInfo = string.Empty;

        /// <summary>
        /// Placeholders: {0} is the query ID, used both as the view id and as the connection
        /// context; {1} is the view name, which must already be XML-escaped; {2} is the provider
        /// ID.
        /// </summary>
        protected const string QUERY_HOOK =
            @"<?xml version=""1.0"" encoding=""utf-8""?><report><views> <view name=""{1}"" id=""{0}""  position_based_retrieve=""true""><req_ExecuteQuery></req_ExecuteQuery><connection extension_provider_id=""{2}"" extension_provider_conn_context=""{0}"" /></view></views></report>";

        public DataProviderEss(SVConnOffice svOffice, BasicModel model)
        {
            _svOffice = svOffice;
            _model = model;
        }

        #region ISmartQueryDataProvider Members

        /// <summary>
        /// Taken from the first entry of BasicModel.CONNECTION_TYPE. The descriptor GUID and the
        /// report hook both use it.
        /// </summary>
        public virtual string ID => BasicModel.CONNECTION_TYPE[0].providerID;
        public virtual string DataProviderName => Resources.STR_COMPOSITE_FILTER;
        public virtual string DataProviderCaption => string.Format(Resources.STR_DATAPROVIDER_CAPTION, Resources.STR_COMPOSITE_FILTER);

        public DataProviderDescriptor descriptor
        {
            // A new descriptor is built on every read, with services set to 0.
            get
            {
                DataProviderDescriptor oDataProviderDescriptor = new DataProviderDescriptor();
                oDataProviderDescriptor.Caption = DataProviderCaption;
                oDataProviderDescriptor.services = 0;
                oDataProviderDescriptor.GUID = ID;
                return oDataProviderDescriptor;
            }
        }
        
        public string ConnectionContext
        {
            get => _connectionInfo;
            // Setting a non-empty value makes Connect skip the login and return true, because
            // Connect tests this same field.
            set => _connectionInfo = value;
        }

        /// <summary>
        /// sessionID simply echoes the context, so ExecuteRequest later receives the context as its
        /// session. A login happens only while _connectionInfo is empty, so one login is shared by
        /// every later context until Disconnect. A stored connection with neither URL nor Server,
        /// or any exception (which is traced), leaves the field empty and returns false.
        /// </summary>
        public virtual bool Connect(string connectionContext, out string sessionID)
        {
            sessionID = connectionContext;
            if (SV_CONNECTION_MANAGER_CONTEXT == connectionContext) return true;
            if (string.IsNullOrEmpty(_connectionInfo))
            {
                try
                {
                    var conn = _model.GetConnectionFromStoredContent(connectionContext);
                    if (!string.IsNullOrEmpty(conn.URL) || !string.IsNullOrEmpty(conn.Server))
                    {
                        // The query's own Smart View connection must already be connected, or
                        // connect now, before the Smart View login. If both checks fail, no login
                        // happens.
                        var SmartViewConnection = _model.GetQuery(connectionContext).Conn;
                        if (SmartViewConnection.IsConnected() || SmartViewConnection.Connect())
                            _connectionInfo = SmartView.Login(conn, false, false);
                    }
                }
                catch (Exception ex)
                {
                    Extension.TraceErrorInSmartView(string.Format("Connection failed: {0}\n{1}", ex.Message, ex.StackTrace));
                }
            }
            return !string.IsNullOrEmpty(_connectionInfo);
        }

        /// <summary>
        /// sessionID is ignored. The cached login is logged out and cleared, and the method returns
        /// true even when there was nothing to log out.
        /// </summary>
        public virtual bool Disconnect(string sessionID)
        {
            if (!string.IsNullOrEmpty(_connectionInfo))
            {
                SmartView.Logout(_connectionInfo);
                _connectionInfo = string.Empty;
            }
            return true;
        }

        public virtual string CreateNewConnectionContext()
        {
            // Creating contexts is not supported: the user sees an error box and an empty context
            // is returned.
            CommonUtils.MessageBoxCultured.Show(Resources.STR_CONNECTION_CONTEXT_NOTSUP, Resources.STR_COMPOSITE_FILTER, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return string.Empty;
        }

        /// <summary>
        /// A stored context with URL or Server gives "Cube - application - Server [Smart Query]".
        /// Otherwise, or if the lookup throws, an empty string is returned.
        /// </summary>
        public virtual string get_ConnectionContextDisplay(string connectionContext)
        {
            var displayText = new StringBuilder();
            if (SV_CONNECTION_MANAGER_CONTEXT == connectionContext)
            {
                displayText.AppendFormat(Resources.STR_CONNECTION, Resources.STR_COMPOSITE_FILTER);
            }
            else
            {
                try
                {
                    var conn = _model.GetConnectionFromStoredContent(connectionContext);
                    if (!string.IsNullOrEmpty(conn.URL) || !string.IsNullOrEmpty(conn.Server))
                        displayText.AppendFormat("{0} - {1} - {2} [{3}]", conn.Cube, conn.application, conn.Server, "Smart Query");
                }
                catch (Exception) { }
            }
            return displayText.ToString();
        }

        /// <summary>
        /// SelectSingleNode with a bare name matches only the root element, so each request is
        /// recognised by its root tag. req_ExecuteQuery is checked first, then the refresh group.
        /// Unknown roots leave the response empty and return false, and invalid XML or model errors
        /// are traced and also return false.
        /// </summary>
        public virtual bool ExecuteRequest(string sessionID, string request, out string response)
        {
            response = string.Empty;
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(request);

                if (doc.SelectSingleNode(SV_REQUEST_EXECUTE_QUERY) != null)
                {
                    response = _model.ExecuteSmartViewContext(sessionID, true);
                }
                else if (doc.SelectSingleNode(SV_REQUEST_REFRESH) != null ||
                         doc.SelectSingleNode(SV_REQUEST_PROC_FREEFORM) != null ||
                         doc.SelectSingleNode(SV_REQUEST_GET_DEFAULT_GRID) != null ||
                         doc.SelectSingleNode(SV_REQUEST_WRITE_BACK) != null ||
                         doc.SelectSingleNode(SV_REQUEST_EXECUTEGRID) != null)
                {
                    response = _model.ExecuteSmartViewContext(sessionID, false);
                }
                else
                {
                    // The first matching entry wins and the loop stops.
                    for (int i = DUMMY_REQ_RESP.Length - 1; i >= 0; i--)
                    {
                        if (doc.SelectSingleNode(DUMMY_REQ_RESP[i].Request) != null)
                        {
                            response = string.Format("<{0}></{0}>", DUMMY_REQ_RESP[i].Response);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Extension.TraceErrorInSmartView("ExecuteRequest failed: " + ex.Message);
            }
            // Success is judged only by a non-empty response, so an empty string from the model
            // counts as a failure.
            return response.Length > 0;
        }

        public void SetSmartViewQuery(Query qry)
        {
            // The name is escaped because it is placed inside an XML attribute. The query ID and
            // provider ID are inserted as they are.
            _svOffice.ImportReport(string.Format(QUERY_HOOK, qry.ID, System.Security.SecurityElement.Escape(qry.Name), this.ID));
        }
#endregion
        public string GetLinkXML(string strQueryID, string strGridXML)
        {
            // strGridXML is inserted verbatim after the connection element, so it must already be
            // well-formed XML.
            return string.Format(@"<link><OfficeTarget current_context=""true"">EXCEL</OfficeTarget><connection><dataSource extension_provider_id=""{0}"" extension_provider_conn_context=""{1}"" /></connection>{2}</link>", ID, strQueryID, strGridXML);
        }

        /// <summary>
        /// Returns the pipe-separated text of res_EnumAliasTables/alsTbls split with
        /// Formatter.Pipes. If the connection cannot be made, the request fails, or the node is
        /// missing (the null dereference is caught and traced), an empty array is returned.
        /// </summary>
        public static string[] GetAliasTables(ISVConnection2 connection)
        {
            var response=string.Empty;
            if (IsConnected(connection) && connection.SendXMLRequest(true, "<req_EnumAliasTables></req_EnumAliasTables>", out response))
            {
                try
                {
                    var doc = new XmlDocument();
                    doc.LoadXml(response);
                    return doc.SelectSingleNode("res_EnumAliasTables/alsTbls").InnerText.Split(Formatter.Pipes);
                }
                catch (Exception ex)
                {
                    Extension.TraceErrorInSmartView("Alias table query failed: " + ex.Message);
                }
            }
            return new string[0];
        }

        /// <summary>
        /// Asks for the DTS members of the dimension, with attributes and descriptions in the
        /// labels. A null or empty alias table is sent as "none". The try also covers sending the
        /// request, so any failure gives an empty array.
        /// </summary>
        public static string[] GetDTSMembers(ISVConnection2 connection, string dimension, string aliasTable)
        {
            string response=string.Empty;
            try
            {
                if (IsConnected(connection) &&
                   connection.SendXMLRequest(true, string.Format("<req_EnumMembers><dim>{0}</dim><memberFilter><filter name=\"DTS\"><arg id=\"0\">root</arg></filter></memberFilter>" +
                       "<getAtts>1</getAtts><alsTbl>{1}</alsTbl><allGenerations>0</allGenerations><includeDescriptionInLabel>1</includeDescriptionInLabel></req_EnumMembers>",
                       dimension, string.IsNullOrEmpty(aliasTable) ? "none" : aliasTable), out response))
                {
                    var doc = new XmlDocument();
                    doc.LoadXml(response);
                    return doc.SelectSingleNode("res_EnumMembers/mbrs").InnerText.Split(Formatter.Pipes);
                }
            }
            catch (Exception ex)
            {
                Extension.TraceErrorInSmartView("DTS members query failed: " + ex.Message);
            }
            return new string[0];
        }

        /// <summary>
        /// Copies connection.XML, appends a dims element under root, and fills it with the slicer
        /// metadata from a data-less MDX reply. On success dimsXML holds the whole document and
        /// true is returned. On failure dimsXML stays empty and false is returned.
        /// </summary>
        public bool InsertDimensionSection(ISVConnection2 connection, out string dimsXML)
        {
            var ret = false;
            dimsXML = string.Empty;
            var docOldConnResponse = new XmlDocument();
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(connection.XML);
                var oDims = doc.SelectSingleNode("root").AppendChild(doc.CreateElement("dims"));
                var formatter = new FormatterMDX(null);
                // The cube is addressed as "App.Cube". fNeedData is false, so only metadata is
                // requested, and no alias table is passed, so the request uses "none".
                docOldConnResponse.LoadXml(SendMDX(connection, formatter.SerializeCubeDimensions(string.Format("{0}.{1}", connection.App, connection.Cube)), true, false, null));
                oDims.InnerXml = docOldConnResponse.SelectSingleNode("res_MDXQueryExecute/metadata/slicer").InnerXml;
                dimsXML = doc.InnerXml;
                ret = true;
            }
            catch (Exception)
            {
                // If the reply was empty or not XML, docOldConnResponse is still empty, the lookup
                // throws, and the failure is swallowed without any message.
                try
                {
                    string exceptionMessage = docOldConnResponse.SelectSingleNode("exception/desc").InnerXml;
                    CommonUtils.MessageBoxCultured.Show(exceptionMessage);
                    Extension.TraceErrorInSmartView("Failed to insert dimension section: " + exceptionMessage);
                }
                catch (Exception) { }
            }
            return ret;
        }

        /// <summary>
        /// The query's executable MDX is sent with data and its alias table, deserialized by
        /// FormatterMDX, and then re-serialized by FormatterSmartView. fExecuteQuery is passed
        /// through to the serializer.
        /// </summary>
        public virtual string ExecuteMdxForSmartView(Query query, bool fExecuteQuery)
        {
            var formatterM = new FormatterMDX(query);
            var dsOriginal = formatterM.Deserialize(SendMDX(query.Conn, query.GetExecutable(true), true, true, query.AliasTable));
            var formatter = new FormatterSmartView();
            return formatter.Serialize(dsOriginal, fExecuteQuery, query);
        }

        /// <summary>
        /// Returns the raw reply, or an empty string if the connection cannot be made or anything
        /// throws. fIgnoreExceptions is passed to SendXMLRequestEx as is.
        /// </summary>
        public virtual string SendMDX(ISVConnection2 connection, string query, bool fIgnoreExceptions, bool fNeedData, string aliasTableName)
        {
            string strResponse = string.Empty;
            try
            {
                if (IsConnected(connection))
                {
                    // For example, fNeedData false and a null alias give <query hideData="0"
                    // dataLess="1" mbrIdType ="name" needStatus="1" alsTbl="none"> around the
                    // query. The query text is inserted without escaping.
                    string sendMDX = "<request_MDXQueryExecute><query hideData=\"0\" dataLess=";
                    if (!fNeedData) sendMDX += "\"1\"";
                    else sendMDX += "\"0\"";
                    sendMDX += " mbrIdType =\"name\" needStatus=\"1\" alsTbl=\"";
                    if (!string.IsNullOrEmpty(aliasTableName)) sendMDX += aliasTableName;
                    else sendMDX += "none";
                    sendMDX += "\">" + query + "</query></request_MDXQueryExecute>";
                    connection.SendXMLRequestEx(true, fIgnoreExceptions, sendMDX, out strResponse);
                }
            }
            catch (Exception)
            {
            }
            return strResponse;
        }

        /// <summary>
        /// A null connection gives false. A reconnect is attempted only when Server, App, Cube and
        /// URL are all non-empty, and the state is then read again. Exceptions are traced and give
        /// false.
        /// </summary>
        internal static bool IsConnected(ISVConnection2 conn)
        {
            var ret = false;
            if (conn != null)
            {
                try
                {
                    ret = conn.IsConnected();
                    if (!ret && !string.IsNullOrEmpty(conn.Server) && !string.IsNullOrEmpty(conn.App) && !string.IsNullOrEmpty(conn.Cube) && !string.IsNullOrEmpty(conn.URL))
                    {
                        conn.Connect();
                        ret = conn.IsConnected();
                    }
                }
                catch (Exception ex)
                {
                    Extension.TraceErrorInSmartView("Connection failed: " + ex.Message);
                }
            }
            return ret;
        }

        /// <summary>
        /// Only replies containing "exception" are parsed. LoadXml runs outside any try, so a
        /// malformed reply of that kind throws to the caller.
        /// </summary>
        internal static bool ResponseOK(string response, bool fDisplayErrorMessages, Query query)
        {
            var ret = true;
            if (response.Contains("exception"))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(response);
                // Any "Essbase Error" fails the reply. Messages are shown only when
                // fDisplayErrorMessages is set: code 1200578 shows the empty slicer axis text, and
                // other codes show the exception description.
                if (response.Contains("Essbase Error"))
                {
                    ret = false;
                    if (fDisplayErrorMessages)
                    {
                        if (response.Contains("(1200578):"))
                            CommonUtils.MessageBoxCultured.Show(Resources.STR_ERR_SLICER_AXIS_EMPTY, Resources.STR_ERR);
                        else
                        {
                            var errorMessage = string.Empty;
                            try
                            {
                                errorMessage = doc.SelectSingleNode("exception/desc").InnerText;
                            }
                            catch (Exception) { }
                            CommonUtils.MessageBoxCultured.Show(string.Format("{0}\n{1}", Resources.STR_ERR_QUERY_FAILED, errorMessage), Resources.STR_ERR);
                        }
                    }
                }
                else
                {
                    try
                    {
                        // errcode 10001 fails the reply, shows its description whatever
                        // fDisplayErrorMessages is, and disconnects the query's connection when a
                        // query is given.
                        if (response.Contains("errcode=\"10001\""))
                        {
                            ret = false;
                            CommonUtils.MessageBoxCultured.Show(doc.SelectSingleNode("exception/desc").InnerText);
                            if (query != null) query.Conn.Disconnect();
                        }
                        else if (doc.SelectSingleNode("exception").Attributes["type"].Value.Equals("error", StringComparison.InvariantCultureIgnoreCase))
                        {
                            ret = false;
                        }
                    }
                    catch (Exception) { }
                }
            }
            return ret;
        }
#region ISmartQueryDataProvider extra overrided methods
        /// <summary>
        /// Always returns an empty string and an empty path.
        /// </summary>
        public string GetConnectionQuickConnectInfo(string connectionContext, out string[] Path)
        {
            Path = new string[0];
            return "";
        }

        /// <summary>
        /// These virtual defaults turn the features off: no POV toolbar, no subtrees, an empty
        /// modified context, and the provider hidden from the data source manager. Subclasses may
        /// override them.
        /// </summary>
        public virtual bool ShowPovToolbar(Query query) => false;
        public virtual ISVConnectionSubtree GetConnectionSubtree(string sConnCtx) => null;
        public virtual ISVSharedConnectionContextSubtree GetSharedConnectionContextSubtree(string sharedConnectionContext) => null;
        public virtual string ModifyConnectionContext(string sOldContext) => string.Empty;
        public virtual bool ShowInDataSourceManager => false;
        #endregion
    }
}
