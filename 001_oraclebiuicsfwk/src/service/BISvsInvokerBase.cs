using System;
using oracle.bi.ui.cs.fwk.common;
using System.Net;
using System.IO.Compression;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util.remoting.messages;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.fwk.util.remoting;

namespace oracle.bi.ui.cs.fwk.service
{
    /// <summary>
    /// Abstract base class for making calls to the PELMELIO server.
    /// </summary>
    public abstract class BISvsInvokerBase
    {
        protected static readonly ILog log = LogManager.GetLogger(typeof(BISvsInvokerBase));
        protected static readonly String AMF_URI_SUFFIX = "/messagebroker/cs/amf";
        protected static readonly String DEFAULT_DEST = "nanserver";

        /// <summary>
        /// Milliseconds. Connect copies this value into HttpWebRequest.Timeout for each request.
        /// </summary>
        private int timeout = 300000; //defaults to 5mins
        protected String baseURL;
        protected String sessionId;
        protected String connId;
        protected IWebProxy proxy;
        protected BIController controller = BIController.GetInstance();
        /// <summary>
        /// Used as the format version when packets are serialized and read back. It keeps the
        /// default until a logon reply carries a server version that parses.
        /// </summary>
        protected double targetVersion = FwkConstants.DEFAULT_VERSION;

        internal BISvsInvokerBase(String connId)
        {
            this.connId = connId;
        }

        /*
         * Called on logout
         */
        internal virtual void ResetConnection()
        {
            // Clearing the session id is all that IsLoggedIn checks, so after this the connection
            // reports that it is logged out.
            sessionId = null;
        }

        internal int GetInvocationTimeout() 
        {
            return timeout;
        }

        /// <summary>
        /// Change the invocation timeout, in milliseconds
        /// </summary>
        internal void SetInvocationTimeout(int timeout)
        {
            this.timeout = timeout;
        }

        internal IWebProxy GetProxy()
        {
            return proxy;
        }

        internal void SetProxy(IWebProxy proxy)
        {
            this.proxy = proxy;
        }

        /// <returns>
        /// The base URL used to form all outgoing requests.
        /// </returns>
        public String GetBaseURL()
        {
            return baseURL;
        }

        /// <summary> Configures a base URL to be used when constructing calls. Setting
        /// a base URL allows requests to be constructed using a relative path.
        /// </summary>
        /// <param name="url"> The base URL used to form all outgoing
        /// requests. Should be in the form:
        /// http://server.example/bi.
        /// </param>
        public virtual void SetBaseURL(String url)
        {
            // The base class only stores the URL. BISvsInvokerSync overrides this to also build
            // the endpoint Uri.
            baseURL = url;
        }

        /// <summary>
        /// Returns the PELMELIO session id.
        /// </summary>
        /// <returns></returns>
        internal String GetSessionId()
        {
            return sessionId;
        }

        internal void SetSessionId(String sessionId)
        {
            this.sessionId = sessionId;
        }

        /// <returns>
        /// The connection id.
        /// </returns>

        internal String GetConnectionId()
        {
            return connId;
        }

        internal bool IsLoggedIn()
        {
            // A logon whose reply has no Connection stores null, so that connection still reports
            // that it is not logged in.
            return (sessionId != null);
        }

    }
}
