/*
 * Forwarding wrappers for two remote interaction services, plus the options type that the
 * InteractionSvs methods accept. Every wrapper method packs its arguments, in declared order, into
 * an object array. It passes that array to BIController.GetInstance().Invoke, together with a
 * fixed remote class name, the remote method name and the five context strings captured at
 * construction. It then casts the returned object to its own return type. Overloads that share a
 * name send the same remote method name and differ only in the count and types of array elements.
 * InteractionSvsOpts adds no fields, so it serializes exactly as DataModelSvsOpts does.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.datamodel;
using oracle.bi.ui.cs.svs.common;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.prompt;
using oracle.bi.ui.cs.svs.model;

namespace oracle.bi.ui.cs.svs.interaction {
    public class InteractionSvs : oracle.bi.ui.cs.fwk.service.BISvs {
        
        /// <summary>
        /// These five context strings go unchanged with every call. Nothing in the class alters
        /// them after construction.
        /// </summary>
        String version;
        
        String connId;
        
        String pageId;
        
        String parentClsName;
        
        String accMethodName;
        
        /// <summary>
        /// Leaves all five context fields null, and every later call forwards those nulls to
        /// Invoke.
        /// </summary>
        public InteractionSvs() {
            
        }
        
        /// <summary>
        /// The values are stored here and later passed to Invoke in this same order: version,
        /// connId, pageId, parentClsName, accMethodName.
        /// </summary>
        public InteractionSvs(String version, String connId, String pageId, String parentClsName, String accMethodName) {
            this.version = version;
            this.connId = connId;
            this.pageId = pageId;
            this.parentClsName = parentClsName;
            this.accMethodName = accMethodName;
        }
        
        public oracle.bi.ui.cs.svs.datamodel.DataModelList refresh(oracle.bi.ui.cs.svs.model.ObjectIdTreeNode p0, InteractionSvsOpts p1) {
            // The reference cast to DataModelList passes a null result through as null. It throws
            // InvalidCastException if Invoke returns any other type; the same holds for every
            // DataModelList method below.
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "refresh", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1});
        }
        
        [ClientVersion(2)]
        public oracle.bi.ui.cs.svs.datamodel.DataModelList drill(String p0, System.Collections.Generic.List<String> p1, String p2, Nullable<EdgeType> p3, int p4, int p5, int p6, Nullable<DrillType> p7, InteractionSvsOpts p8) {
            // Nullable enum arguments such as p3 and p7 are boxed into the array. A null value
            // becomes a null element; otherwise the element is the boxed enum value. The int
            // arguments are boxed as int.
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "drill", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1, p2, p3, p4, p5, p6, p7, p8});
        }
        
        [ClientVersion(4)]
        public oracle.bi.ui.cs.svs.datamodel.DataModelList drill(oracle.bi.ui.cs.svs.common.MetadataObjRef p0, System.Collections.Generic.List<String> p1, Nullable<EdgeType> p2, int p3, int p4, int p5, Nullable<DrillType> p6, InteractionSvsOpts p7) {
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "drill", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1, p2, p3, p4, p5, p6, p7});
        }
        
        public oracle.bi.ui.cs.svs.datamodel.DataModelList drill(oracle.bi.ui.cs.svs.model.ObjectIdTreeNode p0, Nullable<EdgeType> p1, int p2, int p3, int p4, Nullable<DrillType> p5, InteractionSvsOpts p6) {
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "drill", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1, p2, p3, p4, p5, p6});
        }
        
        /// <summary>
        /// Sends seven elements in declared order. The bool p5 and the ints p2 and p4 are boxed,
        /// and the two nullable edge types follow the same null rule as in drill.
        /// </summary>
        public oracle.bi.ui.cs.svs.datamodel.DataModelList pivot(oracle.bi.ui.cs.svs.model.ObjectIdTreeNode p0, Nullable<EdgeType> p1, int p2, Nullable<EdgeType> p3, int p4, bool p5, InteractionSvsOpts p6) {
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "pivot", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1, p2, p3, p4, p5, p6});
        }
        
        /// <summary>
        /// The five applyPrompt overloads send 4, 3, 4, 3 and 4 elements. The overloads at 220 and
        /// 228, and those at 224 and 232, match in count and differ only in whether the first
        /// element is a String or a MetadataObjRef.
        /// </summary>
        public oracle.bi.ui.cs.svs.datamodel.DataModelList applyPrompt(String p0, System.Collections.Generic.List<String> p1, oracle.bi.ui.cs.svs.datamodel.GFPSelections p2, InteractionSvsOpts p3) {
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "applyPrompt", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1, p2, p3});
        }
        
        public oracle.bi.ui.cs.svs.datamodel.DataModelList applyPrompt(String p0, oracle.bi.ui.cs.svs.datamodel.GFPSelections p1, InteractionSvsOpts p2) {
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "applyPrompt", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1, p2});
        }
        
        public oracle.bi.ui.cs.svs.datamodel.DataModelList applyPrompt(oracle.bi.ui.cs.svs.common.MetadataObjRef p0, System.Collections.Generic.List<String> p1, oracle.bi.ui.cs.svs.datamodel.GFPSelections p2, InteractionSvsOpts p3) {
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "applyPrompt", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1, p2, p3});
        }
        
        public oracle.bi.ui.cs.svs.datamodel.DataModelList applyPrompt(oracle.bi.ui.cs.svs.common.MetadataObjRef p0, oracle.bi.ui.cs.svs.datamodel.GFPSelections p1, InteractionSvsOpts p2) {
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "applyPrompt", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1, p2});
        }
        
        /// <summary>
        /// This four-element form carries two ObjectIdTreeNode values in the first two slots, where
        /// the others carry an identifier and, optionally, a string list.
        /// </summary>
        public oracle.bi.ui.cs.svs.datamodel.DataModelList applyPrompt(oracle.bi.ui.cs.svs.model.ObjectIdTreeNode p0, oracle.bi.ui.cs.svs.model.ObjectIdTreeNode p1, oracle.bi.ui.cs.svs.datamodel.GFPSelections p2, InteractionSvsOpts p3) {
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "applyPrompt", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1, p2, p3});
        }
        
        /// <summary>
        /// All three promptStepAction overloads send four elements. This one has an int second
        /// element; the other two have GFPSelections and differ by the type of their first element.
        /// </summary>
        public oracle.bi.ui.cs.svs.datamodel.DataModelList promptStepAction(oracle.bi.ui.cs.svs.model.ObjectIdTreeNode p0, int p1, Nullable<PromptStepDefn__Action> p2, InteractionSvsOpts p3) {
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "promptStepAction", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1, p2, p3});
        }
        
        public oracle.bi.ui.cs.svs.datamodel.DataModelList promptStepAction(oracle.bi.ui.cs.svs.common.MetadataObjRef p0, oracle.bi.ui.cs.svs.datamodel.GFPSelections p1, Nullable<PromptStepDefn__Action> p2, InteractionSvsOpts p3) {
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "promptStepAction", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1, p2, p3});
        }
        
        public oracle.bi.ui.cs.svs.datamodel.DataModelList promptStepAction(String p0, oracle.bi.ui.cs.svs.datamodel.GFPSelections p1, Nullable<PromptStepDefn__Action> p2, InteractionSvsOpts p3) {
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "promptStepAction", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1, p2, p3});
        }
        
        /// <summary>
        /// The applyScroll overloads send 3, 3 and 2 elements. This one and the next have the same
        /// count but differ in their first two element types.
        /// </summary>
        public oracle.bi.ui.cs.svs.datamodel.DataModelList applyScroll(String p0, String p1, InteractionSvsOpts p2) {
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "applyScroll", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1, p2});
        }
        
        public oracle.bi.ui.cs.svs.datamodel.DataModelList applyScroll(oracle.bi.ui.cs.svs.common.MetadataObjRef p0, System.Collections.Generic.List<String> p1, InteractionSvsOpts p2) {
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "applyScroll", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1, p2});
        }
        
        public oracle.bi.ui.cs.svs.datamodel.DataModelList applyScroll(oracle.bi.ui.cs.svs.model.ObjectIdTreeNode p0, InteractionSvsOpts p1) {
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "applyScroll", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1});
        }
        
        /// <summary>
        /// columnSelect is the only DataModelList method in this class that does not pass an
        /// InteractionSvsOpts.
        /// </summary>
        public oracle.bi.ui.cs.svs.datamodel.DataModelList columnSelect(oracle.bi.ui.cs.svs.model.ObjectIdTreeNode p0, String p1) {
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "columnSelect", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1});
        }
        
        public oracle.bi.ui.cs.svs.datamodel.DataModelList viewSelect(oracle.bi.ui.cs.svs.model.ObjectIdTreeNode p0, InteractionSvsOpts p1) {
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "viewSelect", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1});
        }
        
        /// <summary>
        /// The pageSelect overloads send 4 and 3 elements; this one also carries a QDR.
        /// </summary>
        public oracle.bi.ui.cs.svs.datamodel.DataModelList pageSelect(oracle.bi.ui.cs.svs.common.MetadataObjRef p0, String p1, oracle.bi.ui.cs.svs.model.QDR p2, InteractionSvsOpts p3) {
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "pageSelect", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1, p2, p3});
        }
        
        public oracle.bi.ui.cs.svs.datamodel.DataModelList pageSelect(oracle.bi.ui.cs.svs.model.ObjectIdTreeNode p0, int p1, InteractionSvsOpts p2) {
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "pageSelect", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1, p2});
        }
        
        public bool shutdown() {
            // Sends an empty argument array. The unboxing cast to bool throws
            // NullReferenceException if Invoke returns null, and InvalidCastException if it
            // returns a non-bool; the same holds for every bool method here.
            return ((bool) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "shutdown", version, connId, pageId, parentClsName, accMethodName, new object[]{}));
        }
        
        public void disable(String p0) {
            // Whatever Invoke returns is discarded.
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "disable", version, connId, pageId, parentClsName, accMethodName, new object[]{p0});
        }
        
        public bool supportsAsyncExec() {
            return ((bool) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "supportsAsyncExec", version, connId, pageId, parentClsName, accMethodName, new object[]{}));
        }
        
        public bool isAvailable() {
            return ((bool) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "isAvailable", version, connId, pageId, parentClsName, accMethodName, new object[]{}));
        }
        
        public String getServiceName() {
            // A reference cast, so a null result comes back as null.
            return ((String) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "getServiceName", version, connId, pageId, parentClsName, accMethodName, new object[]{}));
        }
        
        public object getFlattenedConfigProperty(String p0) {
            // Returns the Invoke result uncast, so the caller must cast it to the expected type.
            return  BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "getFlattenedConfigProperty", version, connId, pageId, parentClsName, accMethodName, new object[]{p0});
        }
        
        public object getConfigProperty(String p0) {
            return  BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionSvs", "getConfigProperty", version, connId, pageId, parentClsName, accMethodName, new object[]{p0});
        }
    }
    
    
    /// <remarks>
    /// @ejbGen@ valueobject
    ///    class               = InteractionSvsOpts
    ///    name                = InteractionSvsOptsData
    ///    configuration       = "AMF3,JSON"
    ///    static              = false
    /// </remarks>
    public class InteractionSvsOpts : oracle.bi.ui.cs.svs.datamodel.DataModelSvsOpts, IExternalizable {
        
        /// <summary>
        /// Only delegates to the base, so the stream layout is exactly that of DataModelSvsOpts.
        /// </summary>
        public override void ReadExternal (AMFObjectInput input) {
            base.ReadExternal(input);
        }
        
        public override void WriteExternal (AMFObjectOutput output) {
            base.WriteExternal(output);
        }
        
        static InteractionSvsOpts() {
            // Pairs the nanserver InteractionSvsOpts name with this class in CSClassRegister when
            // the type is first initialized.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.interaction.InteractionSvsOpts", "oracle.bi.ui.cs.svs.interaction.InteractionSvsOpts");
        }
    }
    
    
    /// <summary>
    /// Follows the same forwarding pattern as InteractionSvs under its own remote class name. Its
    /// drill and pivot take a ViewDefn and pass no options object.
    /// </summary>
    public class InteractionXtrnSvs : oracle.bi.ui.cs.fwk.service.BISvs {
        
        String version;
        
        String connId;
        
        String pageId;
        
        String parentClsName;
        
        String accMethodName;
        
        /// <summary>
        /// Leaves all five context fields null, and calls still forward them to Invoke.
        /// </summary>
        public InteractionXtrnSvs() {
            
        }
        
        /// <summary>
        /// The values are stored and later sent in the same order as in InteractionSvs.
        /// </summary>
        public InteractionXtrnSvs(String version, String connId, String pageId, String parentClsName, String accMethodName) {
            this.version = version;
            this.connId = connId;
            this.pageId = pageId;
            this.parentClsName = parentClsName;
            this.accMethodName = accMethodName;
        }
        
        public oracle.bi.ui.cs.svs.datamodel.DataModelList drill(oracle.bi.ui.cs.svs.metadata.ViewDefn p0, String p1, oracle.bi.ui.cs.svs.model.QDR p2, oracle.bi.ui.cs.svs.model.DrillTarget p3, Nullable<oracle.bi.ui.cs.svs.model.DrillType> p4) {
            // Sends five elements; the nullable DrillType p4 becomes a null element when it has no
            // value.
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionXtrnSvs", "drill", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1, p2, p3, p4});
        }
        
        public oracle.bi.ui.cs.svs.datamodel.DataModelList pivot(oracle.bi.ui.cs.svs.metadata.ViewDefn p0, String p1, Nullable<oracle.bi.ui.cs.svs.model.EdgeType> p2, String p3, Nullable<oracle.bi.ui.cs.svs.model.EdgeType> p4, int p5) {
            // Sends six elements, with the two nullable edge types boxed or left null and p5 boxed
            // as int.
            return (oracle.bi.ui.cs.svs.datamodel.DataModelList) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionXtrnSvs", "pivot", version, connId, pageId, parentClsName, accMethodName, new object[]{p0, p1, p2, p3, p4, p5});
        }
        
        public bool shutdown() {
            // The same unboxing rule applies: a null or non-bool result throws instead of
            // returning.
            return ((bool) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionXtrnSvs", "shutdown", version, connId, pageId, parentClsName, accMethodName, new object[]{}));
        }
        
        public void disable(String p0) {
            // Whatever Invoke returns is discarded.
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionXtrnSvs", "disable", version, connId, pageId, parentClsName, accMethodName, new object[]{p0});
        }
        
        public bool supportsAsyncExec() {
            return ((bool) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionXtrnSvs", "supportsAsyncExec", version, connId, pageId, parentClsName, accMethodName, new object[]{}));
        }
        
        public bool isAvailable() {
            return ((bool) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionXtrnSvs", "isAvailable", version, connId, pageId, parentClsName, accMethodName, new object[]{}));
        }
        
        public String getServiceName() {
            return ((String) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionXtrnSvs", "getServiceName", version, connId, pageId, parentClsName, accMethodName, new object[]{}));
        }
        
        public object getFlattenedConfigProperty(String p0) {
            // Returns the Invoke result uncast, as in InteractionSvs.
            return  BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionXtrnSvs", "getFlattenedConfigProperty", version, connId, pageId, parentClsName, accMethodName, new object[]{p0});
        }
        
        public object getConfigProperty(String p0) {
            return  BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.interaction.InteractionXtrnSvs", "getConfigProperty", version, connId, pageId, parentClsName, accMethodName, new object[]{p0});
        }
    }
}
