/*
 * Acts as the Smart View data provider for analytics servers, each identified by a connection
 * context URL that is stored with any trailing '/' removed. Connect2 drives login: it creates or
 * reuses a service manager for the URL, obtains a token from InitConnectionSync (optionally
 * through the nested handler, which sends requests via Smart View's HTTP stack), initializes the
 * manager's services with that token, registers it in mMapServiceManager, and then logs on,
 * falling back to a login dialog. Subtree, status and disconnect calls look the manager up in that
 * map, and GetPELMELIOServiceManager records each manager it returns in _lastestSvrMgr for callers
 * without a context. ExecuteRequest answers a fixed set of XML requests with canned replies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Web;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Web.Script.Serialization;
using PELMELIO.Utils;
using Microsoft.Win32;
using oracle.bi.ui.cs.svs.security;
using oracle.bi.ui.cs.fwk.service;

// Replacing the COM references
using Oracle.SmartView.Interop.SVRC;

namespace PELMELIO
{
    /// <summary>
    /// Data provider that keeps one PELMELIOServiceManager per connection context, keyed by the URL
    /// with any trailing '/' trimmed.
    /// </summary>
    public class CTelraLin : ISVDataProvider3
    {
        /// <summary>
        /// Node callbacks receive node GUIDs as strings; the add callback also gets the parent's
        /// GUID, and the update callback gets a flag for refreshing subnodes.
        /// </summary>
        public delegate void OnAddNodeHandler(string sNewNodeGUID, string sParentNodeGUID);
        public delegate void OnCopyNodeHandler(string sNodeGUID);
        public delegate void OnDelNodeHandler(string sNewNodeGUID);
        public delegate void OnDeleteNodeHandler(string sNodeGUID);
        public delegate void OnPropertiesNodeHandler(string sNodeGUID);
        public delegate void OnRefreshNodeHandler(string sNodeGUID);
        public delegate void OnSecureNodeHandler(string sNodeGUID);
        public delegate void OnUpdateNodeHandler(string sNodeGUID, bool bRefreshSubnodes);
        public delegate void SelectNodeHandler(string sNodeGUID);
        /// <summary>
        /// Keyed by the trimmed URL that Connect2 adds. Lookups in PelmelioSvsManager, AnalyticsURL
        /// and GetPELMELIOServiceManager use the key as given, so callers must pass the same
        /// trimmed form or the lookup misses.
        /// </summary>
        internal Dictionary<string, Common.PELMELIOServiceManager> mMapServiceManager = new Dictionary<string, Common.PELMELIOServiceManager>();


        private SVConnector _svc;
        /// <summary>
        /// Created lazily by GetSVConn2 and then reused for every later call.
        /// </summary>
        private ISVConnection2 mSVConn2;
        public DataProviderDescriptor descriptor
        {
            get
            {
                // A new descriptor is built on each get, but its GUID is fixed. The static Connect
                // and GetSVConn2 copy that GUID into new connections as the extension provider ID.
                DataProviderDescriptor dpDesc = new DataProviderDescriptor();
                dpDesc.Caption = Properties.Resources.STR_PELMELIO_PROVIDER_CAPTION;
                dpDesc.services = DATA_PROVIDER_AVAILABLE_SERVICES.AS_NONE;
                dpDesc.GUID = "27EE9B0D-D5F5-42c9-AFC5-44FEA770C693";
                return dpDesc;
            }
        }

		/// <summary>
		/// Creates the connector on first use, which ties Trace and the locale lookup in
		/// ConnectWithUserPassword to one shared instance.
		/// </summary>
		private SVConnector SmartView
        {
            get
            {
                if (_svc == null)
                {
                    _svc = new SVConnector();
                }
                return _svc;
            }
        }

        /// <summary>
        /// Set only by GetPELMELIOServiceManager on a successful lookup and by SetLatestSvrMgr. It
        /// is returned by GetActiveService and is the fallback in GetUsableOrActiveService.
        /// </summary>
        private Common.PELMELIOServiceManager _lastestSvrMgr = null;

        public Common.PELMELIOServiceManager GetActiveService()
        {
            return _lastestSvrMgr;
        }

        public Common.PELMELIOServiceManager GetUsableOrActiveService(string connectionContext)
        {
            // Passes false, so a missing entry never starts a connection; the last manager that
            // was handed out is returned instead.
            Common.PELMELIOServiceManager obj = GetPELMELIOServiceManager(connectionContext, false);
            return obj ?? _lastestSvrMgr;
        }


		public static bool Connect(string connectionContext)
        {
			// Remove the trailing '/' from connectionContext
			if(connectionContext.EndsWith("/"))
			{
				connectionContext = connectionContext.TrimEnd('/');
			}

			// The connection gets this provider's GUID and the trimmed context, so Smart View can
			// route it to this extension. Its Connect result is returned as is.
			ISVConnection2 oConn = (ISVConnection2)new SVConnection();
            oConn.ExtensionProviderID = PELMELIOExtension.Provider.descriptor.GUID;
            oConn.ExtensionProviderConnContext = connectionContext;

            return oConn.Connect();
        }
        public bool ConnectWithUserPassword(string connectionContext, string username, string pwd, out string sessionID,
            HttpWebRequest webreq, bool ChallengeAttemp)
        {
            // The session ID is simply the connection context passed in.
            sessionID = connectionContext;
            SVConnOffice cOffice = new SVConnOffice();

            ConnDisplayProperty urlConn = new ConnDisplayProperty();
            urlConn.Name = "URL";
            urlConn.value = connectionContext;
            ConnDisplayProperty[] dispProps = new ConnDisplayProperty[] {urlConn};
            Common.PELMELIOServiceManager svcMgrInst = null;
            // Connect2 must already have created and registered a manager for this context;
            // otherwise the login fails at once with false.
            if (mMapServiceManager.ContainsKey(connectionContext))
                svcMgrInst = mMapServiceManager[connectionContext];
            else
                return false;
            try
            {
                // Splits a locale such as "en_US" into "en" and "US" by position. A locale shorter
                // than five characters throws, and the general catch below reports a login error.
                var language = SmartView.descriptor.Locale.Substring(0, 2);
                var country = SmartView.descriptor.Locale.Substring(3, 2);
                Dictionary<string, Object> loginData = new Dictionary<string, Object>();
                loginData.Add("locale.country", country);
                loginData.Add("locale.lang", language);
                LoginResult loginResult = null;
                try
                {
                    // A logon failure is handled in two ways. On a challenge attempt it is only
                    // traced, and loginResult stays null, so the method falls through to false. On
                    // the final attempt, the services are uninitialized and the exception is
                    // rethrown to the outer catches, which show ERR_LOGIN.
                    loginResult = svcMgrInst.Logon(username, pwd, loginData);
                }
                catch (Exception e)
                {
                    if (ChallengeAttemp)
                    {
                        SmartView.Trace(e.ToString(), TraceLevel.Verbose);
                    }
                    else
                    {
                        svcMgrInst.UnInitializeAllServices();
                        throw;
                    }
                }
                if (loginResult != null)
                {
                    // A successful logon still fails without the Office privilege; in that case
                    // the services are uninitialized before the error is shown.
                    if (svcMgrInst.CheckOfficePrivilege())
                    {
                        // The catalog helper's base URL is set only after a fully successful
                        // login.
                        BIPlusObjects.OACCatalogHelper.setBaseURL(connectionContext);
                        return true;
                    }
                    svcMgrInst.UnInitializeAllServices();
                    Utility.ShowMessage(Properties.Resources.ERR_LOGIN + " " + Properties.Resources.ERR_LOGIN_OFFICE_PRIV, null);
                    return false;
                }
            }
            catch (Common.PELMELIOException jex)
            {
                Utility.ShowMessage(Properties.Resources.ERR_LOGIN, null, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                SmartView.Trace(jex.ExceptionMessage(), TraceLevel.Error);
                return false;
            }
            catch (Exception e)
            {
                Utility.ShowMessage(Properties.Resources.ERR_LOGIN, Properties.Resources.STR_PELMELIO_ERROR_CAPTION);
                SmartView.Trace(e.Message, TraceLevel.Error);
                return false;
            }
            return false;
        }

        public bool IsConnected(string connectionContext)
        {
			// Remove the trailing '/' from connectionContext
			if(connectionContext.EndsWith("/"))
			{
				connectionContext = connectionContext.TrimEnd('/');
			}
            if (mMapServiceManager.ContainsKey(connectionContext))
            {
                // Connected means a manager is registered and its AnalyticsURL is not the empty
                // string.
                if (mMapServiceManager[connectionContext].AnalyticsURL != "")
                    return true;
                return false;
            }
            else
                return false;
        }

        internal void SetLatestSvrMgr(Common.PELMELIOServiceManager svsMgr)
        {
            // Null is ignored, so an earlier active manager is kept.
            if (svsMgr != null)
                _lastestSvrMgr = svsMgr;
        }

        public bool Connect(string connectionContext, out string sessionID)
        {
            // Empty credentials make the first logon attempt in Connect2 a challenge attempt,
            // which usually leads to the login dialog if it fails.
            return Connect2(connectionContext, "", "", out sessionID);
        }

        private bool mMultiConnSupportWarnShown = false;

        private void ShowMultiConnectionSupportWarning()
        {
            // Shown at most once for each provider instance.
            if (mMultiConnSupportWarnShown == false)
            {
                Utility.ShowMessage(Properties.Resources.STR_PELMELIO_NO_SUPPORT_MULTI_CONN_MIX,
                    Properties.Resources.STR_PELMELIO_INFORMATION_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                mMultiConnSupportWarnShown = true;
            }
        }

        public bool Connect2(string connectionContext, string user, string password, out string sessionID)
        {
			// Remove the trailing '/' from connectionContext
			if(connectionContext.EndsWith("/"))
			{
				connectionContext = connectionContext.TrimEnd('/');
			}

            // The loop exits early when IsConnected succeeds, when the dialog is cancelled or when
            // an exception occurs. After a successful pass, the next pass returns true through
            // IsConnected if the manager's AnalyticsURL is non-empty. Only when all three passes
            // end without returning is the too-many-attempts message shown.
            int maxAttempts = 3; //maximum attempts
			int attempt;
            // ReSharper disable once NotAccessedVariable
            sessionID = connectionContext;
            var success = false;
			for (attempt = 1; attempt <= maxAttempts; attempt++)
			{
				try
				{
                    // SmartView15 support: If we are already connected, we just return true;
                    if (IsConnected(connectionContext))
                    {
                        return true;
                    }

                    var svo = new SVConnOffice();

					string username = "";
					string passwd = "";

					//create ProviderDescriptorStruct
					ConnDisplayProperty urlConn = new ConnDisplayProperty();
					urlConn.Name = "URL";
					urlConn.value = connectionContext;

					ConnDisplayProperty[] dispProps = new ConnDisplayProperty[] { urlConn };

					ISVConnector4 sv = (ISVConnector4)new SVConnector();

                    try
                    {
                        // Any failure here, including an exception from SendHttpRequest3, is
                        // swallowed, and the connection continues without the user-agent request.
                        if (PELMELIOExtension.Interactive)
                        {
                            // Some component of OBI - the BISAXImpl - checks for the usage of some user agent and 
                            // sets internal state to suppress HTTP 401 challenge responses. By setting this user agent,
                            // the server is told to not send such 401s and simply launch its own login.
                            const string uaLine = "User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)";
                            string _;
                            sv.SendHttpRequest3(connectionContext, null, uaLine, out _);
                        }
                    }
                    catch (Exception)
                    {
                        // Not supported on Pre-SmartView 8, so we don't respond to an exception
                    }

                    // The SSO cookie string, when present, is attached to the check request so the
                    // server can see an existing single sign-on session.
                    string cookies = PELMELIOExtension.SSOCookie;
                    HttpWebRequest connCheck = null;
                    Uri uri = new Uri(connectionContext);
                    connCheck = (HttpWebRequest)WebRequest.Create(uri);
                    CookieContainer cc = new CookieContainer(); ;

                    if (cookies != null && !String.IsNullOrEmpty(cookies))
                    {
                        cc.SetCookies(uri, cookies);
                    }
                    
                    connCheck.CookieContainer = cc;

                    // The request carries the Windows default credentials and follows redirects
                    // automatically.
                    connCheck.Credentials = CredentialCache.DefaultCredentials;
                    connCheck.AllowAutoRedirect = true;

                    if (connectionContext != string.Empty)
                    {
                        // Reuses the registered manager if one exists. A failed pass removes it
                        // below, so the next pass starts with a fresh manager.
                        Common.PELMELIOServiceManager svcMgrInst = mMapServiceManager.ContainsKey(connectionContext)
                            ? mMapServiceManager[connectionContext]
                            : new Common.PELMELIOServiceManager();
                        var tokenVal = "";

                        int getTokenUsingNonSsl = 1;
                        // The DWORD UseSVHttp under this key chooses the token transport. A
                        // missing key or value gives 1, and a value that is not an int makes the
                        // cast throw, which leaves the default of 1.
                        var key = Registry.CurrentUser.OpenSubKey("Software\\Oracle\\SmartView\\extensions\\Oracle.SmartView.OBIEE.TelraLin");
                        if (key != null)
                        {
                            try
                            {
                                getTokenUsingNonSsl =
                                    (int)key.GetValue(USE_SV_HTTP_VAL, 1);
                            }
                            catch (Exception)
                            {
                            }
                        }

                        IBIHttpRequestHandler theHandler = null;
                        // A non-zero setting routes token requests through PELMELIOHttpHandler;
                        // zero passes a null handler to InitConnectionSync.
                        if (getTokenUsingNonSsl != 0)
                            theHandler = new PELMELIOHttpHandler();
                        // Order matters: the token from InitConnectionSync feeds the security
                        // service first and then all other services, and both must be ready before
                        // the logon below.
                        tokenVal = svcMgrInst.InitConnectionSync(connectionContext, connCheck, theHandler);
                        svcMgrInst.InitSecurityService(tokenVal);
                        svcMgrInst.InitializeAllServices(tokenVal);

                        // Registration must happen before ConnectWithUserPassword, because that
                        // method returns false for contexts that are not in the map.
                        if (mMapServiceManager.ContainsKey(connectionContext) == false)
                            mMapServiceManager.Add(connectionContext, svcMgrInst);
                    }

                    // The first try uses the caller's credentials as a challenge attempt, so a
                    // failure there is only traced and the services are kept.
                    success = ConnectWithUserPassword(connectionContext, user, password, out sessionID,
                        connCheck, true);

                    if (success == false)
                    {
                        // Cancelling the dialog ends Connect2 with false at once. In
                        // non-interactive mode the second attempt uses the empty username and
                        // password.
                        if (PELMELIOExtension.Interactive)
                            if (svo.DisplayLoginDialog(ref username, ref passwd, dispProps, false) == false)
                                return false;

                        success = ConnectWithUserPassword(connectionContext, username, passwd, out sessionID, connCheck,
                            false);
                    }

                    if (success == false)
                    {
                        // Dropping the entry keeps IsConnected false and forces a new manager on
                        // the next pass.
                        mMapServiceManager.Remove(connectionContext);
                    }
                }
				catch (Exception e)
                {
					// Any exception ends all attempts immediately rather than retrying.
					SmartView.Trace(e.Message, TraceLevel.Error);
					return false;
                }
			}
			Utility.ShowMessage(Properties.Resources.ERR_LOGIN_TOO_MANY_ATTEMPTS, Properties.Resources.ERR_LOGIN, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }

        public bool Disconnect(string connectionContext)
        {
			// Remove the trailing '/' from connectionContext
			if(connectionContext.EndsWith("/"))
			{
				connectionContext = connectionContext.TrimEnd('/');
			}

            try
            {
                // Logs off but keeps the entry in the map. Errors are swallowed and the method
                // always reports true.
                if (mMapServiceManager.ContainsKey(connectionContext))
                    mMapServiceManager[connectionContext].LogOff();
            }
            catch
            {

            }
            return true;
        }
        private class PELMELIOHttpHandler : IBIHttpRequestHandler
        {
            /// <summary>
            /// Static, so all handler instances send through one connector.
            /// </summary>
            protected static ISVConnector4 sv4 = (ISVConnector4)new SVConnector();
            protected byte[] response;

            public void AddHeader(string key, string value)
            {
                // Accumulates headers as "key:value" lines ended by CRLF. The block is cleared
                // after each send.
                header += key;
                header += ":";
                header += value;
                header += "\r\n";
            }

            /// <summary>
            /// Wraps the bytes from the last successful send. Before any such send, response is
            /// null and the MemoryStream constructor throws.
            /// </summary>
            public Stream GetResponseStream() { return new MemoryStream(response); }

            public HttpStatusCode SendData(byte[] pktData)
            {
                HttpStatusCode returnCode = HttpStatusCode.ExpectationFailed;
                try
                {
                    string _;
                    // The response body is returned by SendHttpRequest3; the out status text is
                    // discarded.
                    response = sv4.SendHttpRequest3(url, pktData, header, out _);
                    // Any send that does not throw reports OK. A thrown exception leaves
                    // ExpectationFailed and the previous response unchanged.
                    returnCode = HttpStatusCode.OK;
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Clearing in finally keeps headers from one request out of the next, even
                    // after a failure.
                    header = string.Empty;
                }

                return returnCode;
            }

            public void SetAutomaticDecompression(DecompressionMethods flag) { }

            public void SetURL(string Url)
            {
                url = Url;
            }

            protected string header = string.Empty;
            protected string url;
        };

        public string CreateNewConnectionContext()
        {
            var sv = new SVConnector2();

            var newConnContext = "";
            // Returns an empty string when the dialog does not produce a context;
            // ModifyConnectionContext instead returns the old context unchanged.
            if (sv.CreateModifyHTTPProviderConnectionUrlOnlyContext(false, ref newConnContext))
                return newConnContext;
            return "";
        }
        public string ModifyConnectionContext(string sOldContext)
        {
            var sv = new SVConnector2();
            var newConnContext = sOldContext;
            if (sv.CreateModifyHTTPProviderConnectionUrlOnlyContext(true, ref newConnContext))
                return newConnContext;
            return sOldContext;
        }
        public string get_ConnectionContextDisplay(string connectionContext)
        {
            var stringKey = "http://";
            var iFound = connectionContext.IndexOf(stringKey);
            if (iFound < 0)
            {
                stringKey = "https://";
                iFound = connectionContext.IndexOf(stringKey);
            }
            iFound = iFound + stringKey.Length;
            var endslash = connectionContext.IndexOf('/', iFound);
            if (endslash < 0)
                endslash = connectionContext.Length;
            return connectionContext.Substring(iFound, endslash - iFound).Replace(':', '_');
        }

        public ISVConnectionSubtree GetConnectionSubtree(string connectionContext)
        {
            try
            {
				SmartView.Trace("Connection Context" + connectionContext, TraceLevel.Info);

				// Remove the trailing '/' from connectionContext
				if(connectionContext.EndsWith("/"))
				{
					connectionContext = connectionContext.TrimEnd('/');
				}

                // The default TryConnect is true, so an unknown context triggers the static
                // Connect before the tree is built. Any exception is traced and null is returned.
                var ct = new CConnectionTree(GetPELMELIOServiceManager(connectionContext), connectionContext, false);
                return ct;
            }
            catch (Exception e)
            {
               SmartView.Trace(e.Message, TraceLevel.Error);
            }
            return null;
        }

		public bool ExecuteRequest(string sessionID, string request, out string response)
		{
			response = "";
			try
			{
				// Requests are matched by their leading element only. Unmatched requests leave the
				// response empty, and the method returns true even after showing an exception.
				if (request.StartsWith(@"<req_GetAvailableServices>"))
				{
					// Declares the ad hoc services this provider reports as available.
					response += "<res_GetAvailableServices>" +
									"<adhoc>Refresh|GetFormSlice|CopyPasteDataPoints|CaptureFormatting</adhoc>" +
							    "</res_GetAvailableServices>";
				}
				else
					if (request.StartsWith(@"<req_GetSSOToken>"))
					{
						response += "<res_GetSSOToken>" +
									"<sso></sso>" +
							    "</res_GetSSOToken>";
					}
					else
						if (request.StartsWith(@"<req_ListCubeViews>"))
						{
							response += "<res_ListCubeViews>" +
										"<CubeViews></CubeViews>" +
									"</res_ListCubeViews>";
						}
                        else if (request.StartsWith(@"<req_ListDocuments"))
                        {
                            response += "<res_ListDocuments/>";
                        }
			}
			catch (Exception e)
			{
                CommonUtils.MessageBoxCultured.Show(e.Message, Properties.Resources.STR_PELMELIO_ERROR_CAPTION);
			}

			return true;
		}

        public ISVConnection2 GetSVConn2(string ConnectionContextURL)
        {
            if (mSVConn2 == null)
            {
                // Only the first call sets the provider ID and context; later calls return that
                // instance and ignore their argument.
                mSVConn2 = (ISVConnection2)new SVConnection();
                mSVConn2.ExtensionProviderID = descriptor.GUID;
                mSVConn2.ExtensionProviderConnContext = ConnectionContextURL;
            }
            return mSVConn2;
        }

        /// <summary>
        /// Prefix, compared case-insensitively, that marks a shared context carrying a connection
        /// URL after it.
        /// </summary>
        internal const string ANYCONNECT_PREFIX = "OBI:";

        private const string USE_SV_HTTP_VAL = "UseSVHttp";

		public ISVSharedConnectionContextSubtree GetSharedConnectionContextSubtree(string sSharedContext)
        {
            try
            {
                SmartView.Trace("SharedContext : " + sSharedContext, TraceLevel.Error);
				// Remove the trailing '/' from sSharedContext
				if(sSharedContext.EndsWith("/"))
				{
					sSharedContext = sSharedContext.TrimEnd('/');
				}

                if (sSharedContext.StartsWith(ANYCONNECT_PREFIX, StringComparison.OrdinalIgnoreCase))
                {
                    var strAnyContext = sSharedContext.Substring(ANYCONNECT_PREFIX.Length);
                    String sessionID;
                    // Connect2 runs only for contexts not yet in the map, and a failed connect
                    // returns null before any tree is built.
                    if (!mMapServiceManager.ContainsKey(strAnyContext))
                        if (!Connect2(strAnyContext, "", "", out sessionID))
                            return null;


                    var ctAny = new CConnectionTree(
                        GetPELMELIOServiceManager(strAnyContext),
                        strAnyContext, true);
                    return ctAny;
                }
			}
            catch (Exception e)
            {
                SmartView.Trace(e.Message, TraceLevel.Error);
            }
            return null;
        }

		public bool ShowInDataSourceManager => true;

        public string GetConnectionQuickConnectInfo(string connectionContext, out string[] Path)
        {
            // No quick-connect path is offered: the method returns an empty path and an empty
            // string.
            Path = new string[] { };
            return "";
        }

// ReSharper disable once InconsistentNaming
        public Common.PELMELIOServiceManager PelmelioSvsManager(string connectionContext)
        {
            if (mMapServiceManager.ContainsKey(connectionContext))
                return mMapServiceManager[connectionContext];
            return null;

        }
        public string AnalyticsURL(string connectionContext)
        {
            if (mMapServiceManager.ContainsKey(connectionContext))
                return mMapServiceManager[connectionContext].AnalyticsURL;
            return null;
        }

        internal Common.PELMELIOServiceManager GetPELMELIOServiceManager(string connectionContext, bool TryConnect = true)
        {
            try
            {
                // With no context, the first manager in the map's enumeration order is returned
                // without updating _lastestSvrMgr. An empty map falls through to null.
                if (connectionContext == null || connectionContext == string.Empty)
                    foreach (var val in mMapServiceManager.Values)
                        return val;
                else if (mMapServiceManager.ContainsKey(connectionContext))
                {
                    _lastestSvrMgr = mMapServiceManager[connectionContext];
                    return mMapServiceManager[connectionContext];
                }
                else if (TryConnect)
                {
                    // Relies on the connection process registering the manager under this exact
                    // key. Indexing an absent key throws, which the catch traces, and null is
                    // returned.
                    if (Connect(connectionContext) == true)
                    {
                        _lastestSvrMgr = mMapServiceManager[connectionContext];
                        return mMapServiceManager[connectionContext];
                    }
                }
            }
            catch (Exception e)
            {
                SmartView.Trace(e.Message, TraceLevel.Error);
            }

            //If we reached here, we don't have a valid connection, so we simply return NULL
            //Consumer of this function must RE-CHECK if they get a JSVRServices expectation not
            //met error
            return null;
        }
    }
}
