/*
 * Keeps one process-wide controller that maps each connection id to a synchronous invoker and to a
 * cache of service proxy objects, and creates each of these the first time it is asked for. The
 * InitConnectionSync overloads choose a connection id that no invoker uses yet, set that id's base
 * URL, proxy, request or handler, and return the id. Callers must pass that id to every later
 * call. Invoke, InvokeGen and the getter/setter pairs look up or create the invoker for an id and
 * pass the call on to it. ResetConnection drops both cached entries for an id, so the next request
 * rebuilds them. Each dictionary is guarded by locking on the dictionary itself.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Resources;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.fwk.connection;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util.remoting;
using oracle.bi.ui.cs.fwk.util.remoting.messages;

namespace oracle.bi.ui.cs.fwk.service
{
    /// <summary>
    /// The BIController is intended to be an application level singleton object that acts as a
    /// central point of control for making calls to the BISvsManagerBase.  
    /// </summary>
    /// <seealso cref="BISvsManagerBase"/>.
    public class BIController
    {
        /// <summary>
        /// The sync invoker's SessionMgmt compares each call's service and method against these
        /// names to decide whether to cache or clear the session.
        /// </summary>
        internal const string SECURITY_SVS = "oracle.bi.nanserver.svs.security.SecuritySvs";
        internal const string SECURITY_SVS_LOGON = "logon";
        internal const string SECURITY_SVS_LOGOFF = "logoff";
        /// <summary>
        /// Only IsSystemKey reads this key.
        /// </summary>
        internal const string SESSION_ID_KEY = "__sessionId";
        /// <summary>
        /// Used when a caller passes a null connection id, and as the prefix of every id that
        /// UpdateConnectionId generates, such as "_default_0".
        /// </summary>
        internal const string DEFAULT_CONN_ID = "_default_";
        /// <summary>
        /// Marks "no version". GetSvsProvider substitutes it for a null version, and GetProviderId
        /// leaves the version slot empty when it sees it.
        /// </summary>
        public const string NOVER = "-1";
        /// <summary>
        /// These separators mark the slots of the provider cache key built by GetProviderId.
        /// </summary>
        internal const string VER_SEP = "_VS_";
        internal const string PAGE_SEP = "_PS_";
        internal const string PARENT_SEP = "_TS_";
        internal const string METHOD_SEP = "_MS_";
        private static readonly ILog log = LogManager.GetLogger(typeof(BIController));

        /// <summary>
        /// Created by the static initializer. GetInstance always returns this same object.
        /// </summary>
        private static BIController controller = new BIController();
        /// <summary>
        /// Keyed by connection id. Lookups, adds and removes all lock on the dictionary itself.
        /// </summary>
        private Dictionary<string, BISvsInvokerSync> syncInvokers = new Dictionary<string, BISvsInvokerSync>();
        /// <summary>
        /// For each connection id, holds a cache of service proxies keyed by the string from
        /// GetProviderId. The outer dictionary and each inner one are locked separately.
        /// </summary>
        private Dictionary<string, Dictionary<string, BISvs>> svsProviders = new Dictionary<string, Dictionary<string, BISvs>>();
        /// <summary>
        /// Counter appended to DEFAULT_CONN_ID to generate ids. It is read and incremented only
        /// under the syncInvokers lock, inside UpdateConnectionId.
        /// </summary>
        private int connSuffix = 0;

        public static BIController GetInstance()
        {
            return controller;
        }

        /// <summary>
        /// An unknown or null id does not fail here. GetSvsInvokerSync creates a new invoker for
        /// it, so the value returned is that new invoker's default.
        /// </summary>
        public int GetInvocationTimeoutSync(string connId)
        {
            BISvsInvokerSync invoker = GetSvsInvokerSync(connId);
            return invoker.GetInvocationTimeout();
        }

        public void SetInvocationTimeoutSync(string connId, int timeout)
        {
            BISvsInvokerSync invoker = GetSvsInvokerSync(connId);
            invoker.SetInvocationTimeout(timeout);
        }

        public IWebProxy GetProxySync(string connId)
        {
            BISvsInvokerSync invoker = GetSvsInvokerSync(connId);
            return invoker.GetProxy();
        }

        public void SetProxySync(string connId, IWebProxy proxy)
        {
            BISvsInvokerSync invoker = GetSvsInvokerSync(connId);
            invoker.SetProxy(proxy);
        }

        /*
         * Resets PELMELIO Connection. To be called at logon and logoff.
         */
        internal void ResetConnection(String connId)
        {
            /* Delink Proxies. Will create a new one next time someone asks */
            lock (svsProviders)
            {
                // Removing the whole per-connection proxy map means the next GetSvsProvider call
                // for this id builds new proxies.
                svsProviders.Remove(connId);
            }

            /* Delink invoker.  Will create a new one next time someone asks */
            lock (syncInvokers)
            {
                // The next lookup of this id creates a new invoker with no base URL, proxy or
                // session. A base URL must be set again, through SetBaseURLSync or
                // InitConnectionSync, before invoking, because Connect rejects a missing URL.
                syncInvokers.Remove(connId);
            }
        }

        public String GetBaseURLSync(string connId)
        {
            BISvsInvokerSync invoker = GetSvsInvokerSync(connId);
            return invoker.GetBaseURL();
        }

        public void SetBaseURLSync(string connId, string url)
        {
            BISvsInvokerSync invoker = GetSvsInvokerSync(connId);
            invoker.SetBaseURL(url);
        }

        /// <summary>
        /// Returns true only for the session id key. Equals is called on the constant, so a null
        /// key gives false.
        /// </summary>
        private bool IsSystemKey(Object key)
        {
            if (SESSION_ID_KEY.Equals(key)) {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Logged in means the invoker holds a session id. SessionMgmt sets it after a logon call
        /// and clears it on logoff.
        /// </summary>
        public bool IsLoggedInSync(string connId)
        {
            BISvsInvokerSync invoker = GetSvsInvokerSync(connId);
            return invoker.IsLoggedIn();
        }

        /// <summary>
        /// Makes a blocking remote call. The invoker for connId (null means the plain default id)
        /// sends the service, method, version, context names and args, and returns the unwrapped
        /// result body. A server error message comes back as a BISvsException.
        /// </summary>
        public Object Invoke(string svs, string method, string version, string connId, string pageId, string parentClsName, string accMethodName, params Object[] args)
        {
            BISvsInvokerSync invoker = GetSvsInvokerSync(connId);
            return invoker.Invoke(svs, method, version, pageId, parentClsName, accMethodName, args);
        }

        /// <summary>
        /// Uses the same per-connection routing as Invoke and passes the generic, element and key
        /// type names through to the invoker.
        /// </summary>
        public Object InvokeGen(String genType, String elemType, String keyType, string svs, string method, string version, string connId, string pageId, string parentClsName, string accMethodName, params Object[] args)
        {
            BISvsInvokerSync invoker = GetSvsInvokerSync(connId);
            return invoker.InvokeGen(genType, elemType, keyType, svs, method, version, pageId, parentClsName, accMethodName, args);
        }

        private BISvsInvokerSync GetSvsInvokerSync(String connId)
        {
            // A null id maps to the plain default id, not to any of the numbered ids that
            // InitConnectionSync hands out.
            if (connId == null)
            {
                connId = DEFAULT_CONN_ID;
            }
            // The lookup and the add happen under one lock, so only one invoker is created per id.
            BISvsInvokerSync invoker;
            lock (syncInvokers)
            {
                invoker = syncInvokers.MapGet(connId) as BISvsInvokerSync;
                // A new invoker has no base URL or proxy yet.
                if (invoker == null)
                {
                    invoker = new BISvsInvokerSync(connId);
                    syncInvokers.Add(connId, invoker);
                }
            }
            return invoker;
        }

        /// <summary>
        /// Caches one proxy per connection and per combination of type, version, page, parent class
        /// and accessor method. Each proxy is created by reflection on first use.
        /// </summary>
        public BISvs GetSvsProvider(Type svsType, string version, string connId, string pageId, string parentClsName, string accMethodName)
        {
            // Nulls are normalized before the key is built, so a null version and NOVER share one
            // cache entry.
            if (version == null)
                version = NOVER;
            if (connId == null)
                connId = DEFAULT_CONN_ID;
            Dictionary<String, BISvs> proxies;
            // The outer lock is released before the inner one is taken, so only the per-connection
            // map stays locked while a proxy is constructed.
            lock (svsProviders)
            {
                proxies = svsProviders.MapGet(connId) as Dictionary<String, BISvs>;
                if (proxies == null)
                {
                    proxies = new Dictionary<String, BISvs>();
                    svsProviders.Add(connId, proxies);
                }
            }
            String id = GetProviderId(svsType.Name, version, pageId, parentClsName, accMethodName);
            BISvs svsProxy;
            lock (proxies)
            {
                svsProxy = proxies.MapGet(id) as BISvs;
                if (svsProxy == null)
                {
                    // svsType needs a constructor that accepts these five strings, with version
                    // already set to NOVER rather than null. If creation throws, nothing is
                    // cached.
                    svsProxy = (BISvs)Activator.CreateInstance(svsType, version, connId, pageId, parentClsName, accMethodName);
                    proxies.Add(id, svsProxy);
                }
            }
            return svsProxy;
        }

        /// <summary>
        /// Returns the proxy for the default connection with no version and no page, parent or
        /// accessor context.
        /// </summary>
        public BISvs GetSvsProvider(Type svsType)
        {
            String version = null;
            String connId = null;
            String pageId = null;
            String parentClsName = null;
            String accMethodName = null;
            return GetSvsProvider(svsType, version, connId, pageId, parentClsName, accMethodName);
        }

        public BISvs GetSvsProvider(Type svsType, String connId)
        {
            String version = null;
            String pageId = null;
            String parentClsName = null;
            String accMethodName = null;
            return GetSvsProvider(svsType, version, connId, pageId, parentClsName, accMethodName);
        }

        /// <summary>
        /// Returns the id actually used, which may differ from connId. A null id, the default id,
        /// or any id that already has an invoker is replaced by a newly generated id.
        /// </summary>
        public String InitConnectionSync(String connId, string baseURL)
        {
            String connIdToUse = UpdateConnectionId(connId);
            BISvsInvokerSync invoker = GetSvsInvokerSync(connIdToUse);
            invoker.SetBaseURL(baseURL);
            return connIdToUse;
        }

        public String InitConnectionSync(String connId, string baseURL, string proxyHost, int proxyPort)
        {
            HttpWebRequest req = null;
            // The null request leaves the new invoker with its own empty cookie container and no
            // credentials.
            return InitConnectionSync(connId, baseURL, proxyHost, proxyPort, req);
        }

        /* using proxy name and port to create a proxy instance */
        public String InitConnectionSync(String connId, string baseURL, string proxyHost, int proxyPort, 
            HttpWebRequest req)
        {
            String connIdToUse = UpdateConnectionId(connId);
            BISvsInvokerSync invoker = GetSvsInvokerSync(connIdToUse);
            invoker.SetBaseURL(baseURL);
            // A WebProxy is built from the host and port. Any cookie container and credentials on
            // req are copied into the invoker for later Connect calls.
            invoker.SetProxy(new WebProxy(proxyHost, proxyPort));
            invoker.SetHttpWebRequest(req);
            return connIdToUse;
        }

        public String InitConnectionSync(String connId, string baseURL, IWebProxy proxy)
        {
            String connIdToUse = UpdateConnectionId(connId);
            BISvsInvokerSync invoker = GetSvsInvokerSync(connIdToUse);
            invoker.SetBaseURL(baseURL);
            invoker.SetProxy(proxy);
            return connIdToUse;
        }

        public String InitConnectionSync(string baseURL)
        {
            // Always yields a generated id, for example "_default_0" on the first such call.
            return InitConnectionSync(DEFAULT_CONN_ID, baseURL);
        }

        public String InitConnectionSync(string baseURL, HttpWebRequest req, IBIHttpRequestHandler handler)
        {
            // Always generates a numbered id. With a handler set, SendMessage posts through the
            // handler instead of through an HttpWebRequest.
            String connIdToUse = UpdateConnectionId(DEFAULT_CONN_ID);
            BISvsInvokerSync invoker = GetSvsInvokerSync(connIdToUse);
            invoker.SetBaseURL(baseURL);
            invoker.SetHttpWebRequest(req);
            invoker.SetRequestHandler(handler);
            return connIdToUse;
        }

        public String InitConnectionSync(string baseURL, string proxyHost, int proxyPort)
        {
            return InitConnectionSync(DEFAULT_CONN_ID, baseURL, proxyHost, proxyPort);
        }

        public String InitConnectionSync(string baseURL, string proxyHost, int proxyPort, HttpWebRequest req)
        {
            return InitConnectionSync(DEFAULT_CONN_ID, baseURL, proxyHost, proxyPort, req);
        }

        public String InitConnectionSync(string baseURL, IWebProxy proxy)
        {
            return InitConnectionSync(DEFAULT_CONN_ID, baseURL, proxy);
        }

        /// <summary>
        /// Every separator is appended even when its slot is empty, so slots never shift. Example:
        /// type Foo, version 2 and page P give "Foo_VS_2_PS_P_TS__MS_", while version NOVER with
        /// nothing else gives "Foo_VS__PS__TS__MS_".
        /// </summary>
        private static String GetProviderId(String clsName, String version, String pageId, String parentClsName, String accMethodName)
        {
            StringBuilder buf = new StringBuilder();
            buf.Append(clsName);
            buf.Append(BIController.VER_SEP);
            if (version != null && !BIController.NOVER.Equals(version))
                buf.Append(version);
            buf.Append(BIController.PAGE_SEP);
            if (pageId != null)
                buf.Append(pageId);
            buf.Append(BIController.PARENT_SEP);
            if (parentClsName != null)
                buf.Append(parentClsName);
            buf.Append(BIController.METHOD_SEP);
            if (accMethodName != null)
                buf.Append(accMethodName);
            return buf.ToString();

        }

        private String UpdateConnectionId(String connId)
        {
            // The check for a free id and the counter increment happen under the same lock that
            // GetSvsInvokerSync uses.
            lock (syncInvokers)
            {
                // In C#, string == compares by value, so any string equal to the default id is
                // replaced. Example: the first call with null yields "_default_0". An unused
                // caller id "reports" is kept as it is.
                if (connId == null || DEFAULT_CONN_ID == connId)
                {
                    connId = DEFAULT_CONN_ID + connSuffix++;
                }
                // Skips numbers whose ids are already taken, including an id a caller supplied
                // directly. If "reports" already has an invoker, it becomes the next numbered id,
                // such as "_default_1".
                while (syncInvokers.ContainsKey(connId))
                {
                    connId = DEFAULT_CONN_ID + connSuffix++;
                }
            }
            return connId;
        }

        internal static String GetConnectionId(PELMELIOConnection conn)
        {
            if (conn != null)
            {
                return conn.ConnectionId;
            }
            // A null connection maps to the default id.
            return DEFAULT_CONN_ID;
        }

        internal static PELMELIOConnection GetPELMELIOConnection(String connId, String sessionId)
        {
            PELMELIOConnection conn = new PELMELIOConnection();
            // Every generated id such as "_default_3" is sent with the plain default id as its
            // ConnectionId. Other ids and null are sent unchanged.
            if ((connId != null) && connId.StartsWith(DEFAULT_CONN_ID))
            {
                conn.ConnectionId = DEFAULT_CONN_ID;
            } else {
                conn.ConnectionId = connId;
            }
            conn.SessionId = sessionId;
            return conn;
        }

    }
}
