/*
 * Exposes a client-side proxy in which every method forwards its call to
 * BIController.GetInstance().Invoke. Each call passes a server-side class name string and a method
 * name, then the five context values held by the instance, then the method's own arguments in
 * declared order. The result is cast to the method's declared type (DataModelList, ITreeModel,
 * IListDataModel, bool or string) or returned as a plain object. The class keeps no state except
 * those five context values, which are fixed at construction and sent with every call.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.svs.common;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.expression;
using oracle.bi.ui.cs.svs.model.tree;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class DataModelSvs : BISvs {

        /// <summary>
        /// These are the context values placed, in this order, before the arguments of every Invoke
        /// call. The class has no setter for them, so they keep whatever the constructor assigned.
        /// </summary>
        private string version;
        private string connId;
        private string pageId;
        private string parentClsName;
        private string accMethodName;

        /// <summary>
        /// Leaves all five context values null, and calls made on such an instance still pass those
        /// nulls to Invoke in the same positions.
        /// </summary>
        public DataModelSvs() {}

        /// <summary>
        /// The parameter order here is also the order in which the values reach Invoke.
        /// </summary>
        public DataModelSvs(string version, string connId, string pageId, string parentClsName, string accMethodName) {
            this.version = version;
            this.connId = connId;
            this.pageId = pageId;
            this.parentClsName = parentClsName;
            this.accMethodName = accMethodName;
        }
        /// <summary>
        /// Forwards p0 and p1 after the context. The explicit cast to DataModelList gives null for
        /// a null result and throws InvalidCastException for an object of another type, as every
        /// reference-typed cast in this class does.
        /// </summary>
        public DataModelList getDataModels(string p0, DataModelSvsOpts p1) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getDataModels", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }
        /// <summary>
        /// Uses the same method name as the overload above, with a nullable enum added before the
        /// options. A null p1 is boxed to a null reference, so Invoke gets null in that slot rather
        /// than an enum value.
        /// </summary>
        public DataModelList getDataModels(string p0, MetadataObjDefn__Type? p1, DataModelSvsOpts p2) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getDataModels", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
        }
        public DataModelList getDataModels(string[] p0, DataModelSvsOpts p1) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getDataModels", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }
        /// <summary>
        /// Every getDataModels overload sends the same method name string, so the call is told
        /// apart only by the arguments that follow; their order must stay as written here.
        /// </summary>
        public DataModelList getDataModels(string[] p0, MetadataObjDefn__Type[] p1, DataModelSvsOpts p2) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getDataModels", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
        }
        public DataModelList getDataModels(string p0, List<string> p1, MetadataObjDefn__Type? p2, DataModelSvsOpts p3) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getDataModels", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3);
        }
        /// <summary>
        /// Adds a string p3 between the enum and the options. The options object comes last in
        /// every method of this class that takes one.
        /// </summary>
        public DataModelList getDataModels(string p0, List<string> p1, MetadataObjDefn__Type? p2, string p3, DataModelSvsOpts p4) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getDataModels", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3, p4);
        }
        public DataModelList getDataModels(ObjectIdTreeNode p0, DataModelSvsOpts p1) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getDataModels", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }
        public DataModelList getDataModels(List<ObjectIdTreeNode> p0, DataModelSvsOpts p1) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getDataModels", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }
        /// <summary>
        /// Has the same argument shape as the first getDataModels overload, but sends a different
        /// method name.
        /// </summary>
        public DataModelList getDataModelsForReportXML(string p0, DataModelSvsOpts p1) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getDataModelsForReportXML", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }
        /// <summary>
        /// Takes a metadata reference plus a list of strings; the next overload inserts a nullable
        /// enum before the options.
        /// </summary>
        public DataModelList getReportDataModels(MetadataObjRef p0, List<string> p1, DataModelSvsOpts p2) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getReportDataModels", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
        }
        public DataModelList getReportDataModels(MetadataObjRef p0, List<string> p1, MetadataObjDefn__Type? p2, DataModelSvsOpts p3) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getReportDataModels", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3);
        }
        /// <summary>
        /// These three overloads identify their target by a string or by a MetadataObjRef, and the
        /// last one adds a string list.
        /// </summary>
        public DataModelList getDataModelsForReportCriteria(string p0, DataModelSvsOpts p1) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getDataModelsForReportCriteria", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }
        public DataModelList getDataModelsForReportCriteria(MetadataObjRef p0, DataModelSvsOpts p1) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getDataModelsForReportCriteria", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }
        public DataModelList getDataModelsForReportCriteria(MetadataObjRef p0, List<string> p1, DataModelSvsOpts p2) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getDataModelsForReportCriteria", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
        }
        public ITreeModel getHierarchyMembersTreeModel(string p0, string p1, string p2, DataModelSvsOpts p3) {
            return (ITreeModel)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getHierarchyMembersTreeModel", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3);
        }
        /// <summary>
        /// Takes a node as an ITreeNode plus four strings, and the result is cast to IListDataModel
        /// instead of DataModelList.
        /// </summary>
        public IListDataModel getHierarchyMemberChildren(ITreeNode p0, string p1, string p2, string p3, string p4, DataModelSvsOpts p5) {
            return (IListDataModel)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getHierarchyMemberChildren", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3, p4, p5);
        }
        public IListDataModel getColumnValidValues(string p0, string p1, Expression p2, DataModelSvsOpts p3) {
            return (IListDataModel)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getColumnValidValues", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3);
        }
        public IListDataModel getColumnValidValues(PresentationColumn p0, DataModelSvsOpts p1) {
            return (IListDataModel)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getColumnValidValues", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }
        /// <summary>
        /// Takes only a string and no DataModelSvsOpts, so this call carries just the context
        /// values and p0.
        /// </summary>
        public IListDataModel getColumnValidValuesNext(string p0) {
            return (IListDataModel)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getColumnValidValuesNext", version, connId, pageId, parentClsName, accMethodName, p0);
        }
        /// <summary>
        /// Passes a prompt id list and a GFPSelections object alongside the node, with the options
        /// last.
        /// </summary>
        public DataModelList getPromptDataModels(ObjectIdTreeNode p0, List<GFPSelections__PromptId> p1, GFPSelections p2, DataModelSvsOpts p3) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getPromptDataModels", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3);
        }
        public DataModelList getReportPromptDataModels(MetadataObjRef p0, DataModelSvsOpts p1) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getReportPromptDataModels", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }
        public DataModelList getReportPromptDataModels(string p0, GFPSelections p1, Expression p2, DataModelSvsOpts p3) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getReportPromptDataModels", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3);
        }
        public DataModelList getReportPromptDataModels(MetadataObjRef p0, GFPSelections p1, Expression p2, DataModelSvsOpts p3) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getReportPromptDataModels", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3);
        }
        /// <summary>
        /// Overloads of getReportPromptDataModels differ in whether the first argument is a string
        /// or a MetadataObjRef, and in whether selections and an expression are sent.
        /// </summary>
        public DataModelList getReportPromptDataModels(string p0, DataModelSvsOpts p1) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getReportPromptDataModels", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }
        public DataModelList getReportPromptValues(string p0, Expression p1, int p2, DataModelSvsOpts p3) {
            return (DataModelList)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getReportPromptValues", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3);
        }
        /// <summary>
        /// The cast to bool unboxes the result, so a null result throws NullReferenceException and
        /// a non-bool one throws InvalidCastException. The same holds for supportsAsyncExec and
        /// isAvailable.
        /// </summary>
        public bool shutdown() {
            return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "shutdown", version, connId, pageId, parentClsName, accMethodName);
        }
        /// <summary>
        /// Whatever Invoke returns is discarded.
        /// </summary>
        public void disable(string p0) {
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "disable", version, connId, pageId, parentClsName, accMethodName, p0);
        }
        public bool supportsAsyncExec() {
            return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "supportsAsyncExec", version, connId, pageId, parentClsName, accMethodName);
        }
        public bool isAvailable() {
            return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "isAvailable", version, connId, pageId, parentClsName, accMethodName);
        }
        /// <summary>
        /// Casts to string, so a null result passes through as null and a non-string result throws.
        /// </summary>
        public string getServiceName() {
            return (string)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getServiceName", version, connId, pageId, parentClsName, accMethodName);
        }
        /// <summary>
        /// Returns Invoke's result uncast, so callers must check its type; getConfigProperty below
        /// does the same.
        /// </summary>
        public object getFlattenedConfigProperty(string p0) {
            return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getFlattenedConfigProperty", version, connId, pageId, parentClsName, accMethodName, p0);
        }
        public object getConfigProperty(string p0) {
            return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.datamodel.DataModelSvs", "getConfigProperty", version, connId, pageId, parentClsName, accMethodName, p0);
        }
    }
}
