/*
 * Local proxy for a remote metadata service: every public method packs the remote class name, the
 * remote method name, the five context strings held by this instance and its own arguments into
 * one BIController.Invoke call, then casts the untyped result to its declared return type. Nothing
 * is cached or checked locally, so every call goes through the controller singleton again. The
 * context fields are set only by the five-argument constructor and never change afterwards; the
 * parameterless constructor leaves all five null, and those nulls are still sent with every call.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.service;

using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.tree;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.rpd;

namespace oracle.bi.ui.cs.svs.metadata.rpd
{
    public class RPDMetadataSvs: BISvs
    {
        /// <summary>
        /// The five context fields are passed in this order ahead of each call's own arguments;
        /// changing the order here or in any Invoke call changes what the remote side receives.
        /// </summary>
        private string version;
        private string connId;
        private string pageId;
        private string parentClsName;
        private string accMethodName;

        public RPDMetadataSvs()
        {
        }

        public RPDMetadataSvs(string version, string connId, string pageId, string parentClsName, string accMethodName)
        {
            this.version = version;
            this.connId = connId;
            this.pageId = pageId;
            this.parentClsName = parentClsName;
            this.accMethodName = accMethodName;
        }

        /// <summary>
        /// This overload and the next share the remote name getPresentationColumn and differ only
        /// in the trailing arguments: three strings plus options here, two strings plus options
        /// there.
        /// </summary>
        public PresentationColumn getPresentationColumn(string p0, string p1, string p2, RPDMetadataSvsOpts p3)
        {
            // p0 to p3 are appended after the context in declaration order, so the remote method
            // receives nine arguments: five context strings and four call arguments.
            return (PresentationColumn) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "getPresentationColumn", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3);
        }

        public PresentationColumn getPresentationColumn(string p0, string p1, RPDMetadataSvsOpts p2)
        {
            return (PresentationColumn) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "getPresentationColumn", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
        }

        /// <summary>
        /// Returns null if the service returns null.
        /// </summary>
        public DataType? getColumnDataType(string p0, string p1)
        {
            // Casting to DataType? rather than DataType is what lets a null result pass without an
            // exception.
            return (DataType?) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "getColumnDataType", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }

        public SubjectArea getSubjectArea(string p0, RPDMetadataSvsOpts p1)
        {
            return (SubjectArea) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "getSubjectArea", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }

        public PresentationTable getPresentationTable(string p0, string p1, RPDMetadataSvsOpts p2)
        {
            return (PresentationTable) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "getPresentationTable", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
        }

        /// <summary>
        /// The three getPresentationTreeModel overloads send the same remote name with different
        /// argument lists: options alone, a string list plus options, or one string plus options.
        /// </summary>
        public ITreeModel getPresentationTreeModel(RPDMetadataSvsOpts p0)
        {
            return (ITreeModel) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "getPresentationTreeModel", version, connId, pageId, parentClsName, accMethodName, p0);
        }

        public ITreeModel getPresentationTreeModel(List<string> p0, RPDMetadataSvsOpts p1)
        {
            return (ITreeModel) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "getPresentationTreeModel", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }

        public ITreeModel getPresentationTreeModel(string p0, RPDMetadataSvsOpts p1)
        {
            return (ITreeModel) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "getPresentationTreeModel", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }

        public PresentationColumn getPresentationHierarchicalColumn(string p0, string p1, string p2, RPDMetadataSvsOpts p3)
        {
            return (PresentationColumn) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "getPresentationHierarchicalColumn", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3);
        }

        /// <summary>
        /// The whole result is cast to List&lt;SubjectArea&gt;, so the returned object must already
        /// be that list type; a list of some other element type throws InvalidCastException.
        /// </summary>
        public List<SubjectArea> getSubjectAreas(RPDMetadataSvsOpts p0)
        {
            return (List<SubjectArea>) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "getSubjectAreas", version, connId, pageId, parentClsName, accMethodName, p0);
        }

        public List<SubjectArea> getRelatedSubjectAreas(string p0, RPDMetadataSvsOpts p1)
        {
            return (List<SubjectArea>) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "getRelatedSubjectAreas", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }

        public List<PresentationTable> getSubjectAreaChildTables(string p0, RPDMetadataSvsOpts p1)
        {
            return (List<PresentationTable>) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "getSubjectAreaChildTables", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }

        public List<PresentationColumn> getPresentationTableChildColumns(string p0, string p1, RPDMetadataSvsOpts p2)
        {
            return (List<PresentationColumn>) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "getPresentationTableChildColumns", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
        }

        /// <summary>
        /// Both getFormulaRPDProperties overloads carry [ClientVersion(2.0)] and send the same
        /// remote name; a string list in the second position returns a list of results, a single
        /// string returns one result.
        /// </summary>
        [ClientVersion(2.0)]
        public List<FormulaRPDProperties> getFormulaRPDProperties(string p0, List<string> p1)
        {
            return (List<FormulaRPDProperties>) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "getFormulaRPDProperties", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }

        [ClientVersion(2.0)]
        public FormulaRPDProperties getFormulaRPDProperties(string p0, string p1)
        {
            return (FormulaRPDProperties) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "getFormulaRPDProperties", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }

        /// <summary>
        /// Unboxing to bool throws NullReferenceException if Invoke returns null; the same holds
        /// for supportsAsyncExec and isAvailable.
        /// </summary>
        public bool shutdown()
        {
            return (bool) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "shutdown", version, connId, pageId, parentClsName, accMethodName);
        }

        /// <summary>
        /// Returns nothing, so any value Invoke produces is discarded.
        /// </summary>
        public void disable(string p0)
        {
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "disable", version, connId, pageId, parentClsName, accMethodName, p0);
        }

        public bool supportsAsyncExec()
        {
            return (bool) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "supportsAsyncExec", version, connId, pageId, parentClsName, accMethodName);
        }

        public bool isAvailable()
        {
            return (bool) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "isAvailable", version, connId, pageId, parentClsName, accMethodName);
        }

        public string getServiceName()
        {
            // The service name is fetched from the remote side rather than returned as a local
            // constant.
            return (string) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "getServiceName", version, connId, pageId, parentClsName, accMethodName);
        }

        public object getFlattenedConfigProperty(string p0)
        {
            // Config lookups return the raw object unchanged, leaving any cast to the caller.
            return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "getFlattenedConfigProperty", version, connId, pageId, parentClsName, accMethodName, p0);
        }

        public object getConfigProperty(string p0)
        {
            return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvs", "getConfigProperty", version, connId, pageId, parentClsName, accMethodName, p0);
        }
    }
}
