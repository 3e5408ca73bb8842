/*
 * Holds the settings of one connection and moves them through an AMF stream as an IExternalizable.
 * The settings include host, port, server list, session and connection ids, and SSL store, alias
 * and protocol options. The properties are plain accessors over the fields, with no checks.
 * WriteExternal writes the fifteen fields in a fixed order, strings through
 * CSSerializer.WriteObject and flags as raw booleans. ReadExternal reads them back in exactly that
 * order, using the same kind of call for each, so a change to one method must be mirrored in the
 * other.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.fwk.connection
{
    public class PELMELIOConnection : IExternalizable
    {
        #region Instance Fields

        // instance fields

        private string bipsURL;
        private string connectionId;
        /// <summary>
        /// The five bool fields default to false and, unlike the strings, can never be null, so
        /// they go through WriteBoolean and ReadBoolean directly.
        /// </summary>
        private bool isSecure;
        private string sawHost;
        private string sawPort;
        private string sawServers;
        private string sessionId;
        private string sslCertAlias;
        private string sslCertStore;
        private string sslProtocol;
        private bool sslTrustAnyPeer;
        private string sslTrustStore;
        private bool sslUseDefaultCertPasswords;
        private bool useHWAcceleration;
        private bool useSawTcp;

        #endregion

        #region Instance Properties

        // instance properties

        public string BipsURL
        {
            set { bipsURL = value; }
            get { return bipsURL; }
        }

        public string ConnectionId
        {
            set { connectionId = value; }
            get { return connectionId; }
        }

        public bool IsSecure
        {
            set { isSecure = value; }
            get { return isSecure; }
        }

        public string SawHost
        {
            set { sawHost = value; }
            get { return sawHost; }
        }

        /// <summary>
        /// The port is kept as a string, so no numeric range is checked here.
        /// </summary>
        public string SawPort
        {
            set { sawPort = value; }
            get { return sawPort; }
        }

        public string SawServers
        {
            set { sawServers = value; }
            get { return sawServers; }
        }

        public string SessionId
        {
            set { sessionId = value; }
            get { return sessionId; }
        }

        public string SslCertAlias
        {
            set { sslCertAlias = value; }
            get { return sslCertAlias; }
        }

        public string SslCertStore
        {
            set { sslCertStore = value; }
            get { return sslCertStore; }
        }

        public string SslProtocol
        {
            set { sslProtocol = value; }
            get { return sslProtocol; }
        }

        public bool SslTrustAnyPeer
        {
            set { sslTrustAnyPeer = value; }
            get { return sslTrustAnyPeer; }
        }

        public string SslTrustStore
        {
            set { sslTrustStore = value; }
            get { return sslTrustStore; }
        }

        public bool SslUseDefaultCertPasswords
        {
            set { sslUseDefaultCertPasswords = value; }
            get { return sslUseDefaultCertPasswords; }
        }

        public bool UseHWAcceleration
        {
            set { useHWAcceleration = value; }
            get { return useHWAcceleration; }
        }

        public bool UseSawTcp
        {
            set { useSawTcp = value; }
            get { return useSawTcp; }
        }
        #endregion

        #region IExternalizable Interface Implementation

        /// <summary>
        /// Strings come back through CSSerializer.ReadObject and are cast, so a null in the stream
        /// yields a null field; the cast requires each such value to be a string.
        /// </summary>
        public virtual void ReadExternal(AMFObjectInput input)
        {
            bipsURL = (string)CSSerializer.ReadObject(input);
            connectionId = (string)CSSerializer.ReadObject(input);
            // A raw boolean sits between connectionId and sawHost. Reading it with ReadObject
            // instead of ReadBoolean, or moving it, would misalign every later field.
            isSecure = input.ReadBoolean();
            sawHost = (string)CSSerializer.ReadObject(input);
            sawPort = (string)CSSerializer.ReadObject(input);
            sawServers = (string)CSSerializer.ReadObject(input);
            sessionId = (string)CSSerializer.ReadObject(input);
            sslCertAlias = (string)CSSerializer.ReadObject(input);
            sslCertStore = (string)CSSerializer.ReadObject(input);
            sslProtocol = (string)CSSerializer.ReadObject(input);
            sslTrustAnyPeer = input.ReadBoolean();
            sslTrustStore = (string)CSSerializer.ReadObject(input);
            sslUseDefaultCertPasswords = input.ReadBoolean();
            useHWAcceleration = input.ReadBoolean();
            useSawTcp = input.ReadBoolean();
        }

        /// <summary>
        /// Write order: bipsURL, connectionId, isSecure, then the seven strings from sawHost to
        /// sslProtocol, then sslTrustAnyPeer, sslTrustStore, and the last three flags.
        /// </summary>
        public virtual void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, bipsURL);
            CSSerializer.WriteObject(output, connectionId);
            output.WriteBoolean(isSecure);
            CSSerializer.WriteObject(output, sawHost);
            CSSerializer.WriteObject(output, sawPort);
            CSSerializer.WriteObject(output, sawServers);
            CSSerializer.WriteObject(output, sessionId);
            CSSerializer.WriteObject(output, sslCertAlias);
            CSSerializer.WriteObject(output, sslCertStore);
            CSSerializer.WriteObject(output, sslProtocol);
            output.WriteBoolean(sslTrustAnyPeer);
            CSSerializer.WriteObject(output, sslTrustStore);
            output.WriteBoolean(sslUseDefaultCertPasswords);
            output.WriteBoolean(useHWAcceleration);
            output.WriteBoolean(useSawTcp);
        }

        #endregion

        #region Private Static Block

        // private static block

        static PELMELIOConnection()
        {
            // Runs at most once, before the first instance is created or a static member is used,
            // pairing the nanserver class name with this type's name.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.fwk.connection.PELMELIOConnection",
                                               "oracle.bi.ui.cs.fwk.connection.PELMELIOConnection");
        }

        #endregion
    }
}
