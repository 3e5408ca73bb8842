/*
 * Holds the outcome of a login: a nested PELMELIOConnection plus server version and status code
 * strings, moved through an AMF stream as an IExternalizable. WriteExternal writes the connection,
 * then the version, then the status code. ReadExternal reads them back in that same order, so the
 * two methods must change together.
 */
using oracle.bi.ui.cs.fwk.connection;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.fwk.common
{
    public class LoginResultBase : IExternalizable
    {
        #region Instance Fields

        // instance fields

        private PELMELIOConnection connection;
        private string serverVersion;
        private string statusCode;
       #endregion

        #region Instance Properties

        // instance properties

      public PELMELIOConnection Connection
        {
            set { this.connection = value; }
            get { return connection; }
        }

      public string ServerVersion
        {
            set { serverVersion = value; }
            get { return serverVersion; }
        }

      public string StatusCode
        {
            set { statusCode = value; }
            get { return statusCode; }
        }
        #endregion

        #region IExternalizable Interface Implementation

        public virtual void ReadExternal(AMFObjectInput input)
        {
            // Reads a nested object; it deserializes as a PELMELIOConnection only if that class's
            // alias is registered.
            connection = (PELMELIOConnection)CSSerializer.ReadObject(input);
            // The string casts require each value in the stream to be a string or null; a value of
            // any other type makes the cast throw InvalidCastException.
            serverVersion = (string)CSSerializer.ReadObject(input);
            statusCode = (string)CSSerializer.ReadObject(input);
        }

        public virtual void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, connection);
            CSSerializer.WriteObject(output, serverVersion);
            CSSerializer.WriteObject(output, statusCode);
        }

        #endregion

        #region Private Static Block

        // private static block

        static LoginResultBase()
        {
            // Runs at most once, before the first instance is created or a static member is used,
            // pairing the nanserver class name with this type's name.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.fwk.common.LoginResultBase",
                                               "oracle.bi.ui.cs.fwk.common.LoginResultBase");
        }

        #endregion
    }
}
