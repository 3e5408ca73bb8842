// Stand-in for the add-in core's connection and connector objects (SVConnection, SVConnector
// coclasses): connections hand their XML requests to the stand-in server registered for their
// provider (StandInServers) or to an extension's data provider; HTTP requests go out over HTTP;
// trace and diagnostics go to StandInCore.
namespace Oracle.SmartView.Interop.SVRC
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Xml;

    public partial class SVConnectionClass : SVConnection
    {
        private bool connected;
        private string session, provider, server, url, app, cube, extensionProviderID, extensionProviderConnContext, xml;

        // String properties are the core's BSTRs: empty, never null, when unset.
        /// <summary>The provider whose stand-in server serves this connection (else ExtensionProviderID).</summary>
        public string Provider { get { return provider ?? string.Empty; } set { provider = value; } }
        public string Server { get { return server ?? string.Empty; } set { server = value; } }
        public string URL { get { return url ?? string.Empty; } set { url = value; } }
        public string App { get { return app ?? string.Empty; } set { app = value; } }
        public string Cube { get { return cube ?? string.Empty; } set { cube = value; } }

        /// <summary>The connection's XML; unset, a kvpair list of its server, application, cube, URL and provider.</summary>
        public string XML
        {
            get
            {
                if (xml != null)
                    return xml;
                var doc = new XmlDocument();
                var conn = doc.AppendChild(doc.CreateElement("root")).AppendChild(doc.CreateElement("conn"));
                foreach (var pair in new[] { Tuple.Create("server", Server), Tuple.Create("app", App), Tuple.Create("cube", Cube), Tuple.Create("url", URL), Tuple.Create("provider", Provider) })
                {
                    if (pair.Item2.Length == 0)
                        continue;
                    var e = (XmlElement)conn.AppendChild(doc.CreateElement("kvpair"));
                    e.SetAttribute("key", pair.Item1);
                    e.SetAttribute("value", pair.Item2);
                }
                return doc.OuterXml;
            }
            set { xml = value; }
        }

        public string Session { get { return session ?? string.Empty; } }
        public string ProviderDisplayName { get { return Provider.Length > 0 ? Provider : ExtensionProviderID; } }
        public string ExtensionProviderID { get { return extensionProviderID ?? string.Empty; } set { extensionProviderID = value; } }
        public string ExtensionProviderConnContext { get { return extensionProviderConnContext ?? string.Empty; } set { extensionProviderConnContext = value; } }

        private ISVDataProvider DataProvider
        {
            get
            {
                ISVDataProvider provider;
                return string.IsNullOrEmpty(this.provider) && StandInCore.DataProviders.TryGetValue(ExtensionProviderID, out provider) ? provider : null;
            }
        }

        /// <summary>The stand-in server of this connection: registered under its provider, extension provider, URL or server name.</summary>
        private Func<string, string> StandInServer()
        {
            return StandInServers.Find(Provider) ?? StandInServers.Find(ExtensionProviderID) ?? StandInServers.Find(URL) ?? StandInServers.Find(Server);
        }

        public bool Connect()
        {
            if (!connected)
            {
                var provider = DataProvider;
                if (provider != null)
                    connected = provider.Connect(ExtensionProviderConnContext, out session);
                else
                {
                    connected = StandInServer() != null;
                    session = connected ? Guid.NewGuid().ToString("N") : null;
                }
                if (connected && !StandInCore.Connections.Contains(this))
                    StandInCore.Connections.Add(this);
                if (connected)
                    StandInCore.ActiveConnection = this;
            }
            return connected;
        }

        public bool IsConnected() { return connected; }

        public bool Disconnect()
        {
            if (connected && DataProvider != null)
                DataProvider.Disconnect(session);
            connected = false;
            session = null;
            return true;
        }

        public bool SendXMLRequest(bool fAddSessionInfo, string request, out string response)
        {
            response = null;
            if (!connected && !Connect())
                return false;
            var provider = DataProvider;
            if (provider != null)
                return provider.ExecuteRequest(session, request, out response);
            var handler = StandInServer();
            if (handler == null)
            {
                StandInCore.Trace("no stand-in server for provider " + Provider + " " + ExtensionProviderID + " " + URL + " " + Server, TraceLevel.TRACE_ERROR);
                return false;
            }
            StandInCore.Profile(URL ?? Server, request);
            response = handler(request);
            StandInCore.ProfileResponse(200, response);
            return response != null;
        }

        public bool SendXMLRequestEx(bool fAddSessionInfo, bool fCompress, string request, out string response)
        {
            return SendXMLRequest(fAddSessionInfo, request, out response);
        }

        /// <summary>The services the connection's provider offers on ad hoc grids and forms (StandInCore.ProviderServices).</summary>
        public AvailableServices GetAvailableServicesEx(bool fForms, bool fAdhoc)
        {
            string[] services;
            StandInCore.ProviderServices.TryGetValue(ProviderDisplayName, out services);
            return new AvailableServices { Adhoc = services ?? new string[0], Forms = services ?? new string[0] };
        }
    }

    public partial class SVConnectorClass : SVConnector, ISVConnector4, ISVConnector5
    {
        public SVConnectorDescriptor descriptor
        {
            get { return new SVConnectorDescriptor { Version = "1.0", Locale = System.Globalization.CultureInfo.CurrentUICulture.Name.Length >= 2 ? System.Globalization.CultureInfo.CurrentUICulture.Name : "en-US", WorkspaceURL = string.Empty }; }
        }

        /// <summary>Hands out the core's office connector; a workbook is added when there is none.</summary>
        public object GetSmartViewExcelEx(bool fCreate, ref bool fIsWorkbookNew)
        {
            fIsWorkbookNew = false;
            if (fCreate && StandInCore.ActiveWorkbook == null)
            {
                ((dynamic)StandInCore.OfficeApplication).Workbooks.Add();
                fIsWorkbookNew = true;
            }
            return new SVConnOfficeClass();
        }

        /// <summary>Renders grid XML onto the active sheet, as a grid of the connection its link names.</summary>
        public void Render(ref string xml)
        {
            StandInCore.RenderGrid(null, StandInCore.ConnectionFor(xml), xml);
        }

        public string SendHttpRequest(string URL, ref string request, bool fPost)
        {
            string headers;
            int status;
            return Http(URL, fPost ? "POST" : "GET", fPost ? request : null, null, out headers, out status);
        }

        public byte[] SendHttpRequest3(string URL, byte[] request, string requestHeaders, out string responseHeaders)
        {
            return SendHttpRequest4(URL, request != null ? "POST" : "GET", request, requestHeaders, out responseHeaders);
        }

        public byte[] SendHttpRequest4(string URL, string method, byte[] request, string requestHeaders, out string responseHeaders)
        {
            int status;
            return HttpBytes(URL, method, request, requestHeaders, out responseHeaders, out status);
        }

        public string GetHelpURLContext() { return string.Empty; }
        public void Trace(string message, TraceLevel level) { StandInCore.Trace(message, level); }
        public void TraceEx(string message, string source, string details, TraceLevel level) { StandInCore.Trace(message + " " + source + " " + details, level); }
        public TraceLevel CurrentTraceLevel { get; set; } = TraceLevel.TRACE_INFO;

        public string GetVanityURL(string URL, out bool fGot)
        {
            fGot = false;
            return URL;
        }

        public bool CreateModifyHTTPProviderConnectionContext(bool fModify, ISVConnection2 connection) { return connection != null && connection.Connect(); }

        /// <summary>The attribute dimensions of the cube the connection XML names, as its server lists them (req_GetAttributeInfo).</summary>
        public AttributeDimension[] GetAttributeInfo(string connectionXML)
        {
            var doc = SheetWriter.Load(Ask(connectionXML, "<req_GetAttributeInfo/>"));
            return doc == null ? new AttributeDimension[0] : doc.SelectNodes("//attrDim").OfType<XmlElement>()
                .Select(e => new AttributeDimension { Name = e.GetAttribute("name"), BaseDimension = e.GetAttribute("base"), type = e.GetAttribute("type") }).ToArray();
        }

        /// <summary>The user-defined attributes of the dimension, as the server of the connection XML lists them (req_EnumUDAs).</summary>
        public string[] GetUserDefinedAttributes(string connectionXML, string dimension)
        {
            var request = new XmlDocument();
            request.AppendChild(request.CreateElement("req_EnumUDAs")).AppendChild(request.CreateElement("dim")).InnerText = dimension ?? string.Empty;
            var doc = SheetWriter.Load(Ask(connectionXML, request.OuterXml));
            var udas = doc == null ? null : doc.SelectSingleNode("//udas");
            return udas == null || udas.InnerText.Length == 0 ? new string[0] : udas.InnerText.Split('|');
        }

        /// <summary>Sends the request to the connection the connection XML describes; null when it fails.</summary>
        private static string Ask(string connectionXML, string request)
        {
            string response;
            var conn = StandInCore.ConnectionForXml(connectionXML);
            return conn != null && conn.SendXMLRequest(true, request, out response) ? response : null;
        }

        /// <summary>A new (or modified) connection context is the URL the user gives; none is given here.</summary>
        public bool CreateModifyHTTPProviderConnectionUrlOnlyContext(bool fModify, ref string connectionContext) { return !string.IsNullOrEmpty(connectionContext); }

        /// <summary>Member selection: answered by StandInCore.MemberSelector when set (null: cancelled), else the dimensions come back as given.</summary>
        public bool GetMembersEx(SVConnection connection, bool f1, bool f2, bool f3, bool f4, string memberOption, MSDimension[] dimensions, ref MSDimension[] dimensionsOut)
        {
            dimensionsOut = StandInCore.MemberSelector != null ? StandInCore.MemberSelector(dimensions) : dimensions;
            return dimensionsOut != null;
        }

        /// <summary>
        /// Logs in to the data source of a connection or of a Connection descriptor (an open
        /// connection to it, else a new one); the connection info is the session, null on failure.
        /// </summary>
        public string Login(object connection, bool f1, bool f2)
        {
            var conn = connection as ISVConnection2;
            if (conn == null && connection is Connection)
            {
                var c = (Connection)connection;
                conn = StandInCore.Connections.OfType<SVConnectionClass>().FirstOrDefault(o => o.Server == (c.Server ?? "") && o.URL == (c.URL ?? "") && o.App == (c.application ?? "") && o.Cube == (c.Cube ?? ""))
                    ?? StandInCore.CreateConnection(c.Server, c.application, c.Cube, null, c.URL);
            }
            return conn != null && conn.Connect() ? conn.Session : null;
        }

        /// <summary>Logs out the connection, or the connection whose session Login handed out.</summary>
        public void Logout(object connectionInfo)
        {
            var conn = connectionInfo as ISVConnection ?? StandInCore.Connections.OfType<SVConnectionClass>().FirstOrDefault(c => c.Session.Length > 0 && c.Session == connectionInfo as string);
            if (conn != null)
                conn.Disconnect();
        }

        internal static string Http(string url, string method, string body, string headers, out string responseHeaders, out int status)
        {
            var bytes = HttpBytes(url, method, body != null ? Encoding.UTF8.GetBytes(body) : null, headers, out responseHeaders, out status);
            return bytes != null ? Encoding.UTF8.GetString(bytes) : null;
        }

        /// <summary>
        /// A real HTTP request (the stand-in servers listen on 127.0.0.1); no method means POST with a
        /// body, else GET. The response headers start with the status line, as WinINet gives them.
        /// </summary>
        internal static byte[] HttpBytes(string url, string method, byte[] body, string headers, out string responseHeaders, out int status)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = string.IsNullOrEmpty(method) ? (body != null ? "POST" : "GET") : method;
            foreach (var line in (headers ?? string.Empty).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int colon = line.IndexOf(':');
                if (colon <= 0)
                    continue;
                string name = line.Substring(0, colon).Trim(), value = line.Substring(colon + 1).Trim();
                if (name.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) request.ContentType = value;
                else if (name.Equals("Accept", StringComparison.OrdinalIgnoreCase)) request.Accept = value;
                else if (name.Equals("User-Agent", StringComparison.OrdinalIgnoreCase)) request.UserAgent = value;
                else if (!name.Equals("Content-Length", StringComparison.OrdinalIgnoreCase) && !name.Equals("Host", StringComparison.OrdinalIgnoreCase)) request.Headers[name] = value;
            }
            StandInCore.Profile(url, body != null ? Encoding.UTF8.GetString(body) : string.Empty);
            if (body != null && request.Method != "GET")
                using (var stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
            else if (request.Method != "GET" && request.Method != "HEAD")
                request.ContentLength = 0;
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response is HttpWebResponse) { response = (HttpWebResponse)e.Response; }
            using (response)
            using (var stream = response.GetResponseStream())
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                status = (int)response.StatusCode;
                responseHeaders = "HTTP/" + response.ProtocolVersion + " " + status + " " + response.StatusDescription + "\r\n" + response.Headers;
                StandInCore.ProfileResponse(status, Encoding.UTF8.GetString(copy.ToArray()));
                return copy.ToArray();
            }
        }
    }

    public partial class SVConnector2Class : SVConnectorClass, SVConnector2 { }
    public partial class SVConnector7Class : SVConnectorClass { }
}
