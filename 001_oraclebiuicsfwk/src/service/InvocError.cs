/*
 * Holds one error from a service call as four strings: error code, code message, details and
 * message. It moves them through an AMF stream as an IExternalizable. ReadExternal reads the four
 * strings in the same order WriteExternal writes them, so the two must change together.
 * AsyncInvocResult carries a list of these.
 */
using System;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.fwk.service
{
    public class InvocError : IExternalizable
    {
        #region Instance Fields

        // instance fields

        private String errorCode;
        private String errorCodeMessage;
        private String errorDetails;
        private String message;

        #endregion

        #region Instance Properties

        // instance properties

        public String ErrorCode
        {
            set { errorCode = value; }
            get { return errorCode; }
        }

        public String ErrorCodeMessage
        {
            set { errorCodeMessage = value;  }
            get { return errorCodeMessage; }
        }

        public String ErrorDetails
        {
            set { errorDetails = value; }
            get{ return errorDetails; }
        }

        public String Message
        {
            set { message = value; }
            get { return message; }
        }

        #endregion

        #region IExternalizable Interface Implementation

        /// <summary>
        /// Each value is cast to string, so a null in the stream leaves the field null, and any
        /// non-string value makes the cast throw.
        /// </summary>
        public virtual void ReadExternal(AMFObjectInput input)
        {
            errorCode = (string)CSSerializer.ReadObject(input);
            errorCodeMessage = (string)CSSerializer.ReadObject(input);
            errorDetails = (string)CSSerializer.ReadObject(input);
            message = (string)CSSerializer.ReadObject(input);
        }

        public virtual void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, errorCode);
            CSSerializer.WriteObject(output, errorCodeMessage);
            CSSerializer.WriteObject(output, errorDetails);
            CSSerializer.WriteObject(output, message);
        }

        #endregion

        #region Private Static Block

        // private static block

        static InvocError()
        {
            // Runs at most once, before the type is first used; AsyncInvocResult registers the
            // same pair in its own static constructor.
            CSClassRegister.RegisterClassAlias(
                "oracle.bi.nanserver.fwk.service.InvocError",
                "oracle.bi.ui.cs.fwk.service.InvocError");
        }

        #endregion
    }
}
