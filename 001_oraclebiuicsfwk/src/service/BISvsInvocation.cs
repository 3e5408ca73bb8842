/*
 * Holds the context of one call: the invoker that created it, a caller-supplied correlation
 * object, optional fault, result and invoke callbacks, and whether the call is a login.
 */
using System;
using oracle.bi.ui.cs.fwk.connection;
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.fwk.service
{
    public class BISvsInvocation
    {
        private BISvsInvoker svsInvoker;
        private Object correlation;
        private bool loginInvoc;
        private BISvsInvoker.FaultHandler theFaultHandler;
        private BISvsInvoker.ResultHandler theResultHandler;
        private BISvsInvoker.InvokeHandler theInvokeHandler;
        private static readonly ILog log = LogManager.GetLogger(typeof(BISvsInvocation));

        /// <summary>
        /// The constructor is internal, so callers get instances from BISvsInvoker.GetInvocation.
        /// Any of the handlers may be null.
        /// </summary>
        internal BISvsInvocation(BISvsInvoker svsInvoker, Object correlation, BISvsInvoker.FaultHandler faultHandler,
                            BISvsInvoker.ResultHandler resultHandler, BISvsInvoker.InvokeHandler invokeHandler,
                            bool loginInvoc)
        {
            this.svsInvoker = svsInvoker;
            this.correlation = correlation;
            this.theFaultHandler = faultHandler;
            this.theResultHandler = resultHandler;
            this.theInvokeHandler = invokeHandler;
            this.loginInvoc = loginInvoc;
        }

        public void ResultReceived()
        {
        }

        private object XfrmResult()
        {
            return null;
        }

        private void checkLoggedIn(Object xfrmedRslt)
        {
            Object[] resultParms = null;
            if (resultParms == null || resultParms.Length < 3)
                return;
            bool isSecured = BIController.SECURITY_SVS.Equals(resultParms[1]);
        }

    }    
}
