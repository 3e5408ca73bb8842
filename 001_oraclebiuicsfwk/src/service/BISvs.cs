/*
 * Client-side proxy whose methods each forward a call to BIController.GetInstance().Invoke. Each
 * call names the nanserver BISvs class and the method, then passes the five context strings held
 * by the instance, then any argument. Results come back as object and are cast to bool or String,
 * or returned as they are; disable discards its result.
 */
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using System;

#region ReSharper Directives
//ReSharper disable InconsistentNaming
#endregion

namespace oracle.bi.ui.cs.fwk.service
{
    public class BISvs
    {
        private String version;
        private String connId;
        private String pageId;
        private String parentClsName;
        private String accMethodName;

        /// <summary>
        /// Leaves all five context strings null, and every call then passes those nulls on.
        /// </summary>
        public BISvs()
        {
        }

        public BISvs(String version, String connId, String pageId,
                      String parentClsName, String accMethodName)
        {
            this.version = version;
            this.connId = connId;
            this.pageId = pageId;
            this.parentClsName = parentClsName;
            this.accMethodName = accMethodName;
        }

        public bool shutdown()
        {
            // The bool cast unboxes the returned object, so this call requires Invoke to return a
            // boxed bool.
            return (bool) BIController.GetInstance().Invoke(
                    "oracle.bi.nanserver.fwk.service.BISvs", "shutdown",
                    version, connId, pageId, parentClsName, accMethodName);
        }

        /// <summary>
        /// The single argument goes after the five context strings, and Invoke's result is ignored.
        /// </summary>
        public void disable(String p0)
        {
            BIController.GetInstance().Invoke(
                    "oracle.bi.nanserver.fwk.service.BISvs", "disable",
                    version, connId, pageId, parentClsName, accMethodName, p0);
        }

        public bool supportsAsyncExec()
        {
            return (bool)BIController.GetInstance().Invoke(
                    "oracle.bi.nanserver.fwk.service.BISvs", "supportsAsyncExec",
                    version, connId, pageId, parentClsName, accMethodName);
        }

        public bool isAvailable()
        {
            return (bool)BIController.GetInstance().Invoke(
                    "oracle.bi.nanserver.fwk.service.BISvs", "isAvailable",
                    version, connId, pageId, parentClsName, accMethodName);
        }

        public String getServiceName()
        {
            // A null result passes the String cast and is returned as null.
            return (String)BIController.GetInstance().Invoke(
                    "oracle.bi.nanserver.fwk.service.BISvs", "getServiceName",
                    version, connId, pageId, parentClsName, accMethodName);
        }

        public Object getFlattenedConfigProperty(String p0)
        {
            // The value is returned uncast, so the caller must know its type.
            return BIController.GetInstance().Invoke(
                    "oracle.bi.nanserver.fwk.service.BISvs",
                    "getFlattenedConfigProperty", version, connId, pageId,
                    parentClsName, accMethodName, p0);
        }

        public Object getConfigProperty(String p0)
        {
            return BIController.GetInstance().Invoke(
                    "oracle.bi.nanserver.fwk.service.BISvs", "getConfigProperty",
                    version, connId, pageId, parentClsName, accMethodName, p0);
        }
    }
}
