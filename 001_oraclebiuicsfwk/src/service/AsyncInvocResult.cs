/*
 * Carries the outcome of an asynchronous invocation through an AMF stream as an IExternalizable: a
 * list of InvocError, a result of any type and a nullable status. The three values are read in the
 * order they are written.
 */
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using System;
using System.Collections.Generic;

#region ReSharper Directives

//ReSharper disable InconsistentNaming
#endregion

namespace oracle.bi.ui.cs.fwk.service
{
    public class AsyncInvocResult : IAsyncInvocResult, IExternalizable
    {
        public List<InvocError> Errors
        {
            get { return errors; }
            set { errors = value; }
        }

        public object Result
        {
            get { return result; }
            set { result = value; }
        }

        public AsyncInvocResultStatus? Status
        {
            get { return status; }
            set { status = value; }
        }

        #region IExternalizable Interface Implementation

        public virtual void ReadExternal(AMFObjectInput input)
        {
            errors = (List<InvocError>) CSSerializer.ReadGenericObject(input, typeof(List<InvocError>));
            result = CSSerializer.ReadObject(input);
            // Unboxing a null from the stream gives a status with no value; otherwise the value
            // must be a boxed AsyncInvocResultStatus.
            status = (AsyncInvocResultStatus?) CSSerializer.ReadObject(input);
        }

        public virtual void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, errors);
            CSSerializer.WriteObject(output, result);
            // Boxing the nullable gives null when status has no value, and the boxed enum
            // otherwise.
            CSSerializer.WriteObject(output, (Object) status);
        }

        #endregion

        #region Private Static Block

        static AsyncInvocResult()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.fwk.service.AsyncInvocResultImpl",
                                               "oracle.bi.ui.cs.fwk.service.AsyncInvocResult");
            // The InvocError pair is registered here too, so it exists as soon as this type is
            // used, even if InvocError's own static constructor has not yet run.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.fwk.service.InvocError",
                                               "oracle.bi.ui.cs.fwk.service.InvocError");
        }

        #endregion

        #region Instance Fields

        private List<InvocError> errors;
        private object result;
        private AsyncInvocResultStatus? status;

        #endregion
    }
}
