/*
 * Performs blocking calls to the server for one connection id. Setting a base URL also fixes the
 * AMF endpoint. Invoke calls Connect to build a fresh HttpWebRequest with the shared cookies,
 * credentials, proxy and timeout, then wraps the call in a RemotingMessage. SendMessage serializes
 * that message into an AMF3 packet, posts it through the request or through an
 * IBIHttpRequestHandler, and deserializes the first reply message. Logon and logoff results from
 * the security service go through SessionMgmt, which caches the session id and server version or
 * resets the connection. The cookie container persists across calls until Close replaces it.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using System.Net;
using System.IO;
using System.Diagnostics;
using System.IO.Compression;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util.remoting.messages;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.fwk.connection;
using oracle.bi.ui.cs.fwk.util.remoting;
using System.Threading;

namespace oracle.bi.ui.cs.fwk.service
{
    public class BISvsInvokerSync : BISvsInvokerBase
    {
        /// <summary>
        /// Connect rebuilds this on every call. SendMessage uses it only when no handler is set.
        /// </summary>
        protected HttpWebRequest request;
        /// <summary>
        /// Every request this invoker creates shares this container, so cookies set by the server
        /// survive from one call to the next.
        /// </summary>
        private CookieContainer cookies = new CookieContainer();
        private ICredentials credentials; 
        /// <summary>
        /// Counter behind GetResponseURI. Each message sent adds one, and nothing in this class
        /// resets it.
        /// </summary>
        protected int respURICount = 0;
        /// <summary>
        /// Holds the absolute AMF endpoint. It stays null until a base URL parses, and Connect
        /// refuses to run while it is null.
        /// </summary>
        protected Uri url = null;
        protected IBIHttpRequestHandler httpHandler = null;

        internal BISvsInvokerSync(String connId)
            : base(connId)
        {
        }

        private void SetUrl(String url)
        {
            try
            {
                // If the URL cannot be parsed, url is left null and the error is rethrown through
                // BISvsException.ThrowException.
                this.url = new Uri(url);
            }
            catch (Exception ex)
            {
                this.url = null;
                BISvsException.ThrowException(ex, log);
            }
        }

        /* redefine setting URL to also construct the AMF endpoint */
        public override void SetBaseURL(String url)
        {
            base.SetBaseURL(url);
            SetUrl(GetBaseURL() + AMF_URI_SUFFIX);
        }

        public void SetHttpWebRequest(HttpWebRequest req)
        {
            this.request = req;
            // Only a non-null container or credentials replace the current ones, so passing null
            // keeps the earlier cookies. The stored request itself is overwritten by the next
            // Connect.
            if (req != null && req.CookieContainer != null) {
                this.cookies = req.CookieContainer;
            }
            if (req != null && req.Credentials != null) {
                this.credentials = req.Credentials;
            }
        }

        public void SetRequestHandler(IBIHttpRequestHandler handler)
        {
            this.httpHandler = handler;
        }

        internal Object Invoke(String svs, String method, String version,
            String pageId, String parentClsName, String accMethodName, params Object[] args)
        {
            try
            {
                // Connect must run first because it creates the request that SendMessage posts.
                Connect();
                // Sends the current session id, which is null before logon.
                PELMELIOConnection pelmelioConn = BIController.GetPELMELIOConnection(GetConnectionId(), GetSessionId());
                // The eight positions form the message body. args travels as one nested array
                // element rather than being spread out.
                Object[] arguments = new Object[] { svs, method, version, pelmelioConn, pageId, parentClsName, accMethodName, args };
                string source = "source";
                RemotingMessage msg = GetRemotingMessage(source, "invokeAsync", arguments);
                Object result = SendMessage(msg);
                // An ErrorMessage reply becomes a BISvsException carrying the server's fault
                // string and code.
                if (result is ErrorMessage)
                {
                    ErrorMessage errMsg = (ErrorMessage)result;
                    throw new BISvsException(errMsg.faultString, errMsg.faultCode);
                }
                else if (result is AcknowledgeMessage)
                {
                    Object body = ((AcknowledgeMessage)result).body;
                    // An AsyncInvocResult wrapper is unwrapped so callers get its Result. Any
                    // other body is returned as it is.
                    if (body is AsyncInvocResult)
                    {
                        body = ((AsyncInvocResult)body).Result;
                    }
                    // Runs only after an acknowledged reply, so a logon that returns an error
                    // never sets a session id.
                    SessionMgmt(svs, method, body);
                    return body;
                }
                else
                {
                    throw new BISvsException("Unhandled result type: " + result);
                }
            }
            catch (Exception ex)
            {
                // Every failure passes through ThrowException, including the BISvsExceptions
                // thrown above. The null return is reached only if that call does not throw.
                BISvsException.ThrowException(ex, log);
            }
            return null;
        }


        private void SessionMgmt(String svsName, String methName, Object body)
        {
            // Only the security service's logon and logoff calls change state. Every other call
            // passes through untouched.
            if (BIController.SECURITY_SVS.Equals(svsName))
            {
                if (BIController.SECURITY_SVS_LOGON.Equals(methName)) {
                    // A logon body must be a LoginResultBase, or the cast throws and Invoke
                    // reports the failure. A null Connection stores a null session id, so
                    // IsLoggedIn stays false.
                    LoginResultBase loginResult = (LoginResultBase) body;                
                    String sessId = loginResult.Connection == null ? null : loginResult.Connection.SessionId;
                    SetSessionId(sessId);
                    log.Debug("Cached session id");
                    double num;
                    // The version is parsed with en-US rules, so "11.1" reads the same under any
                    // machine culture. If parsing fails, targetVersion keeps its old value, which
                    // is then passed to SerializePacket and DeserializePacket.
                    if (Double.TryParse(loginResult.ServerVersion, System.Globalization.NumberStyles.Any, 
                        System.Globalization.CultureInfo.GetCultureInfo("en-US"), out num))
                    {
                        targetVersion = num;
                        log.Debug("Cached server version: " + loginResult.ServerVersion);
                    }
                    else
                    {
                        log.Warn("Unable to parse server version: " + loginResult.ServerVersion);
                    }
                }
                else if (BIController.SECURITY_SVS_LOGOFF.Equals(methName))
                {
                    // Logoff closes the request, clears the session and unregisters this invoker
                    // from the controller.
                    ResetConnection();
                }
            }
        }

        internal Object InvokeGen(String genType, String elemType, String keyType, String svs, String method, String version, 
            String pageId, String parentClsName, String accMethodName, params Object[] args)
        {
            return null;
        }

        internal override void ResetConnection()
        {
            // Close aborts the request and empties the cookies. The base class then clears the
            // session id, and finally the controller forgets this id, so the next call for it gets
            // a new invoker.
            Close();
            base.ResetConnection();
            log.Info("Reset Connection: " + connId);
            BIController.GetInstance().ResetConnection(connId);
        }

        private RemotingMessage GetRemotingMessage(String source, String operation, Object[] arguments)
        {
            RemotingMessage remMsg = new RemotingMessage();
            // clientId and messageId are fresh random GUIDs, so no two messages share them.
            remMsg.clientId = Guid.NewGuid().ToString(""); // using no format to be congruent with java client.
            remMsg.clientVersion = FwkConstants.CLIENT_VERSION_STRING;
            remMsg.destination = DEFAULT_DEST;
            remMsg.messageId = Guid.NewGuid().ToString("");
            remMsg.timestamp = 0;
            remMsg.timeToLive = 0;
            remMsg.SetHeader(AbstractMessage.ENDPOINT_HEADER, "nil");
            remMsg.SetHeader(AbstractMessage.FLEX_CLIENT_ID_HEADER, "nil");
            remMsg.source = source;
            remMsg.operation = operation;
            remMsg.body = arguments;
            return remMsg;
        }

        internal void Connect()
        {
            if (url == null)
            {
                // This is thrown outside the try, so it does not pass through ThrowException.
                throw new BISvsException("Connection URL not specified");
            }
            try
            {
                // Builds a new request for every call and copies in the shared cookie container,
                // any credentials, the proxy and the timeout. KeepAlive lets the underlying
                // connection be reused across these requests.
                request = (HttpWebRequest)WebRequest.Create(url);
                if (cookies != null)
                {
                    request.CookieContainer = cookies;
                }
                if (credentials != null)
                {
                    request.Credentials = credentials;
                }
                request.KeepAlive = true;
                request.Proxy = proxy;
                // The timeout is in milliseconds and comes from the base class setting.
                request.Timeout = GetInvocationTimeout();
            }
            catch (Exception ex)
            {
                BISvsException.ThrowException(ex, log);
            }
        }

        internal void Close()
        {
            if (request != null)
            {
                request.Abort();  
                // In .Net - need to either get response (which doesn't make sense to us) 
                // or Abort the Connection in order to free up THE LAST connection that 
                // is being used under the covers by the CLR.
            }
            request = null;
            // Cookies gathered so far are dropped, including a container adopted from a caller's
            // request.
            cookies = new CookieContainer();
        }

        /// <summary>Sends a synchronous request and returns a response if one is expected.</summary>
        /// <param name="msg">
        /// Any concrete message object that extends AbstractMessage.
        /// </param>
        /// <returns>
        /// The response Object, null if none expected.
        /// </returns>
        private Object SendMessage(AbstractMessage msg)
        {
            // Declared outside the try so the finally block can close whichever response was
            // obtained, including one carried by a WebException.
            WebResponse response = null;
            try
            {
                // A handler alone is enough to send, because the handler path never touches
                // request.
                if (request == null && httpHandler == null)
                {
                    throw new BISvsException("Not connected to server");
                }
                AMF3Packet packet = new AMF3Packet();
            
                AMF3Message amfMsg = new AMF3Message();
                // Each message gets a new response URI: "/0", then "/1", and so on.
                amfMsg.SetResponseURI(GetResponseURI());
                amfMsg.SetTargetURI(null);
                amfMsg.SetData(msg);

                packet.AddMessage(amfMsg, true);

                RemotingSvs remSvs = BISvsManagerBase.GetRemotingSvs();
                MemoryStream memStrm = new MemoryStream();
                // Serialized with targetVersion, which a logon may have updated from the server's
                // reported version.
                remSvs.SerializePacket(packet, new BinaryWriter(memStrm), targetVersion);
                byte[] requestBytes = memStrm.ToArray();

                Stream respStrm = null;

                // The handler path sets the header, URL and decompression on the handler and takes
                // the response stream only on 200 OK. Any other status throws with the
                // connection-failed code.
                if (httpHandler != null)
                {
                    httpHandler.AddHeader("PELMELIO-ClientVersion", FwkConstants.CLIENT_VERSION_STRING);
                    httpHandler.SetURL(this.url.AbsoluteUri);
                    httpHandler.SetAutomaticDecompression(DecompressionMethods.GZip | DecompressionMethods.Deflate);
                    
                    HttpStatusCode status = httpHandler.SendData(requestBytes);
                    if (status == HttpStatusCode.OK) {
                        respStrm = httpHandler.GetResponseStream();
                    } else {
                        BISvsException.ThrowException("Unexpected HTTP Response Code: " + status.ToString(), 
                            FwkConstants.ERROR_CODE_CONN_FAILED, log);
                    }
                }
                else
                {
                    // Redirects are not followed, so a redirect reply ends up as a non-OK status
                    // rather than being chased.
                    request.AllowAutoRedirect = false;
                    if (request.Headers == null)
                        request.Headers = new WebHeaderCollection();
                    request.Headers.Add("PELMELIO-ClientVersion", FwkConstants.CLIENT_VERSION_STRING);
                    request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                    request.Method = "POST";
                    // ContentLength must be set before GetRequestStream. The stream is written in
                    // full and disposed before GetResponse is called.
                    request.ContentLength = requestBytes.Length;

                    using (Stream requestStream = request.GetRequestStream())
                    {
                        requestStream.Write(requestBytes, 0, requestBytes.Length);
                    }

                    memStrm.Flush();
                    memStrm.Close();

                    response = (HttpWebResponse)request.GetResponse();
                    respStrm = response.GetResponseStream();

                    HttpStatusCode status = ((HttpWebResponse)response).StatusCode;
                    if (status != HttpStatusCode.OK)
                    {
                        // If we fail to read out and close the response stream we cannot use 'Keep-Alive'
                        ReadAndCloseHttpResponseStream();

                        BISvsException.ThrowException(
                            "Unexpected HTTP Response Code: " + status.ToString(),
                            FwkConstants.ERROR_CODE_CONN_FAILED, log);
                    }
                }

                Object retVal = null;
                // Only the first message of the reply packet is used. An empty packet, or a first
                // message with no data, yields null.
                using (BufferedStream bufStrm = new BufferedStream(respStrm))
                {
                    using (BinaryReader reader = new BinaryReader(bufStrm))
                    {
                        AMF3Packet respPacket = remSvs.DeserializePacket(reader, targetVersion);
                        List<AMF3Message> respMsgs = respPacket.GetMessages();
                        if (respMsgs != null && respMsgs.Count > 0)
                        {
                            AMF3Data respData = respMsgs[0].GetData();
                            if (respData != null)
                                retVal = respData.GetValue();
                        }
                    }
                }

                return retVal;
            }
            catch (IOException ioex)
            {
                // On an I/O error, the response is fetched again to report its status and byte
                // count and to drain it. If that also fails with an I/O error, the second
                // exception is thrown instead.
                try {
                    HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse();
                    HttpStatusCode status = httpResponse.StatusCode;
                    int bytesRead = 0;
                    bytesRead = ReadAndCloseHttpResponseStream();

                    BISvsException.ThrowException(
                        "Response Code: " + status + " Bytes: " + bytesRead, ioex, log);
                } catch (IOException ioex2) {
                    BISvsException.ThrowException(ioex2, log);
                }
            }
            catch (Exception ex)
            {
                // A WebException for an error status carries the response. Capturing it lets the
                // finally block close it.
                if (ex is WebException && ((WebException)ex).Response != null)
                {
                    response = ((WebException)ex).Response;
                }
                BISvsException.ThrowException(ex, log);
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
            }
            return null;
        }

        private String GetResponseURI()
        {
            // Post-increment, so the first call returns "/0".
            return "/" + (respURICount++);
        }

        /// <summary>
        /// If a request doesn't read the bytes from the response stream the connection being used
        /// by the CLR will not be closed and returned to the connection pool.  This causes subsequent
        /// requests to establish a new connection and eventually reach the maximum open connections
        /// causing further requests to timeout waiting for a connection to be freed up.
        /// 
        /// This method does just enough processing to read and close the stream to ensure the connection
        /// is flagged as available to other requests.
        /// </summary>
        ///
        /// <param name="response">[Optional] If null the HttpWebResponse is taken from the current request.</param>
        ///
        /// <returns>Number of bytes read.</returns>
        private int ReadAndCloseHttpResponseStream(HttpWebResponse response = null)
        {
            // Reads in 512-byte chunks until Read returns 0 and only counts the bytes. The data
            // itself is discarded.
            const int bufSize = 512;
            int bytesRead = 0;
            int totalBytesRead = 0;

            if (response == null) {
                // With no argument, the response comes from the current request, so request must
                // not be null here.
                response = (HttpWebResponse)request.GetResponse();
            }

            if (response != null) {
                Stream respStream = response.GetResponseStream();
                if (respStream != null) {
                    var bytes = new byte[bufSize];
                    while ((bytesRead = respStream.Read(bytes, 0, bytes.Length)) > 0) {
                        totalBytesRead += bytesRead;
                    }
                    respStream.Close();
                }
            }
            return totalBytesRead;
        }
    }
}
