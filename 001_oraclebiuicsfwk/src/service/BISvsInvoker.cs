/*
 * Provides a callback-style invoker that stores fault, result and invoke handlers and forwards
 * FaultEvent and ResultEvent objects to them. It also hands out BISvsInvocation objects, each with
 * its own correlation object and handlers. It is built with a null connection id, so it is not one
 * of the per-connection invokers that BIController caches.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using System.IO.Compression;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util.remoting.messages;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.fwk.util.remoting;

namespace oracle.bi.ui.cs.fwk.service
{
    public class BISvsInvoker : BISvsInvokerBase
    {
        private BISvsInvoker.FaultHandler theFaultHandler;
        private BISvsInvoker.ResultHandler theResultHandler;
        private BISvsInvoker.InvokeHandler theInvokeHandler;

        /// <summary>
        /// Passing null to the base leaves connId null. Any of the handlers may be null.
        /// </summary>
        public BISvsInvoker(BISvsInvoker.FaultHandler faultHandler, BISvsInvoker.ResultHandler resultHandler,
                            BISvsInvoker.InvokeHandler invokeHandler)
            : base(null)
        {
            this.theFaultHandler = faultHandler;
            this.theResultHandler = resultHandler;
            this.theInvokeHandler = invokeHandler;
        }

        /// <summary>
        /// The handlers passed here belong to the new invocation and are separate from the ones
        /// stored on this invoker.
        /// </summary>
        public BISvsInvocation GetInvocation(Object correlation, BISvsInvoker.FaultHandler faultHandler, BISvsInvoker.ResultHandler resultHandler,
            BISvsInvoker.InvokeHandler invokeHandler, bool loginInvoc)
        {
            return new BISvsInvocation(this, correlation, faultHandler, resultHandler, invokeHandler,
                                       loginInvoc);
        }

        /// <summary>
        /// The shorter overloads fill missing handlers with null and loginInvoc with false.
        /// </summary>
        public BISvsInvocation GetInvocation(Object correlation, bool loginInvoc)
        {
            BISvsInvoker.FaultHandler faultHandler = null;
            BISvsInvoker.ResultHandler resultHandler = null;
            BISvsInvoker.InvokeHandler invokeHandler = null;
            return GetInvocation(correlation, faultHandler, resultHandler, invokeHandler,
                                 loginInvoc);
        }

        public BISvsInvocation GetInvocation(Object correlation)
        {
            bool loginInvoc = false;
            return GetInvocation(correlation, loginInvoc);
        }

        public BISvsInvocation GetInvocation(Object correlation, BISvsInvoker.FaultHandler faultHandler,
                                             BISvsInvoker.ResultHandler resultHandler)
        {
            bool loginInvoc = false;
            BISvsInvoker.InvokeHandler invokeHandler = null;
            return GetInvocation(correlation, faultHandler, resultHandler, invokeHandler,
                                 loginInvoc);
        }

        internal override void ResetConnection()
        {
        }

        internal void ClearConnection()
        {
        }

        internal void HandleCallFault(FaultEvent e)
        {
            // With no handler registered, the event is dropped without an error.
            if (theFaultHandler != null)
            {
                theFaultHandler(e);
            }
        }

        internal void HandleCallResult(ResultEvent e)
        {
            if (theResultHandler != null)
            {
                theResultHandler(e);
            }
        }

        /// <summary>
        /// Callback signatures. Each callback receives the event, which carries the call's
        /// correlation object.
        /// </summary>
        public delegate void FaultHandler(FaultEvent e);
        public delegate void ResultHandler(ResultEvent e);
        public delegate void InvokeHandler(InvokeEvent e);
    }
}
