/*
 * Acts as a client-side proxy for a remote metadata resolver service. Every public method sends
 * one call through the shared BIController instance and returns the reply cast to its declared
 * type. Each call passes a fixed remote class name, the method's own name, the five context values
 * held in the fields, and then the method's own arguments in order. The context values are set
 * only by the five-argument constructor and never change afterwards, so every call from one
 * instance sends the same context.
 */
using oracle.bi.ui.cs.fwk;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.rpd;
using System.Collections.Generic;

namespace oracle.bi.ui.cs.svs.metadata {
    public class MetadataResolverSvs : BISvs {
        /// <summary>
        /// The five context fields are passed ahead of the arguments in every Invoke call, always
        /// in the order version, connId, pageId, parentClsName, accMethodName.
        /// </summary>
        private string version;
        private string connId;
        private string pageId;
        private string parentClsName;
        private string accMethodName;
        /// <summary>
        /// Leaves all five context fields null, so every call from an instance built this way sends
        /// nulls in their place.
        /// </summary>
        public MetadataResolverSvs() {
        }
        public MetadataResolverSvs(string version, string connId, string pageId, string parentClsName, string accMethodName) {
            this.version = version;
            this.connId = connId;
            this.pageId = pageId;
            this.parentClsName = parentClsName;
            this.accMethodName = accMethodName;
        }
        /// <summary>
        /// Casts the reply to List&lt;string&gt;. A null reply comes back as null, while a reply of
        /// any other type throws InvalidCastException.
        /// </summary>
        public List<string> getCaptionTexts(List<string> p0) {
            return ((List<string>)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataResolverSvs", "getCaptionTexts", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0)));
        }
        public string getCaptionText(string p0) {
            return ((string)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataResolverSvs", "getCaptionText", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0)));
        }
        /// <summary>
        /// This overload and the next both send the remote name resolveReport. C# picks between
        /// them by the static type of the first argument, and the two calls differ only in the
        /// arguments they pass and the cast applied to the reply.
        /// </summary>
        public string resolveReport(string p0, MetadataResolverSvsOpts p1) {
            return ((string)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataResolverSvs", "resolveReport", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1)));
        }
        public IReport resolveReport(IReport p0, MetadataResolverSvsOpts p1) {
            return ((IReport)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataResolverSvs", "resolveReport", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1)));
        }
        /// <summary>
        /// Returns the reply as a plain object with no cast, so callers must check its runtime type
        /// themselves; getMetadataLocale below works the same way.
        /// </summary>
        public object getMetadataTimeZone() {
            return ((object)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataResolverSvs", "getMetadataTimeZone", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName)));
        }
        public object getMetadataLocale() {
            return ((object)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataResolverSvs", "getMetadataLocale", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName)));
        }
        /// <summary>
        /// The single-SubjectArea and list overloads, here and for the Filter variant below, pass
        /// p0 as given. The remote method name is the same within each pair.
        /// </summary>
        public List<string> getColumnFormatPatterns(SubjectArea p0, List<IColumn> p1) {
            return ((List<string>)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataResolverSvs", "getColumnFormatPatterns", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1)));
        }
        public List<string> getColumnFormatPatterns(List<SubjectArea> p0, List<IColumn> p1) {
            return ((List<string>)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataResolverSvs", "getColumnFormatPatterns", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1)));
        }
        public List<string> getColumnFormatPatternsFilter(SubjectArea p0, List<IColumn> p1) {
            return ((List<string>)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataResolverSvs", "getColumnFormatPatternsFilter", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1)));
        }
        public List<string> getColumnFormatPatternsFilter(List<SubjectArea> p0, List<IColumn> p1) {
            return ((List<string>)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataResolverSvs", "getColumnFormatPatternsFilter", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1)));
        }
        /// <summary>
        /// Discards whatever Invoke returns, so the caller sees only exceptions thrown by Invoke,
        /// if any; disable below behaves the same.
        /// </summary>
        public void addDefaultViews(IReport p0) {
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataResolverSvs", "addDefaultViews", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
        }
        /// <summary>
        /// Unboxing a null reply to bool throws NullReferenceException, so this method,
        /// supportsAsyncExec and isAvailable all need Invoke to return a boolean value.
        /// </summary>
        public bool shutdown() {
            return ((bool)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataResolverSvs", "shutdown", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName)));
        }
        public void disable(string p0) {
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataResolverSvs", "disable", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
        }
        public bool supportsAsyncExec() {
            return ((bool)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataResolverSvs", "supportsAsyncExec", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName)));
        }
        public bool isAvailable() {
            return ((bool)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataResolverSvs", "isAvailable", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName)));
        }
        public string getServiceName() {
            return ((string)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataResolverSvs", "getServiceName", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName)));
        }
        /// <summary>
        /// Passes the name p0 on unchanged and returns the reply uncast; this class does no lookup
        /// or flattening of its own, and getConfigProperty below follows the same pattern.
        /// </summary>
        public object getFlattenedConfigProperty(string p0) {
            return ((object)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataResolverSvs", "getFlattenedConfigProperty", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0)));
        }
        public object getConfigProperty(string p0) {
            return ((object)(BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataResolverSvs", "getConfigProperty", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0)));
        }
    }
}
