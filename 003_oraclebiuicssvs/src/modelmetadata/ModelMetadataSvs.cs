/*
 * Acts as a client-side proxy for the server's model metadata service. Every method forwards its
 * call through the BIController singleton's Invoke, naming the server class and the method and
 * passing the five context strings before the caller's arguments. The context strings are set only
 * by the five-argument constructor; the parameterless constructor leaves all of them null, and
 * they are sent as null. Results come back as object and are cast to each method's declared return
 * type, while disable ignores what Invoke returns.
 */
using System;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.modelmetadata;

namespace oracle.bi.ui.cs.svs.modelmetadata 
{
		/// <summary>
		/// ModelMetadataSvs
		/// </summary>
		public class ModelMetadataSvs : BISvs
		{
				/// <summary>
				/// These values are sent ahead of every call's own arguments, in the order version,
				/// connection ID, page ID, parent class name, accessor method name.
				/// </summary>
				String version = null;
				String connId = null;
				String pageId = null;
				String parentClsName = null;
				String accMethodName = null;

				/// <summary>
				/// Leaves all five context fields null, so every forwarded call carries nulls in
				/// those positions.
				/// </summary>
				public ModelMetadataSvs() 
				{
				}
				public ModelMetadataSvs(String version, String connId, String pageId, String parentClsName, String accMethodName) 
				{
						this.version = version;
						this.connId = connId;
						this.pageId = pageId;
						this.parentClsName = parentClsName;
						this.accMethodName = accMethodName;
				}
				[ClientVersion(3)]
				public String getRegularColumnMetadata(String p0, String p1, String p2, ModelMetadataSvsOpts p3) 
				{
						// Arguments reach Invoke as a flat list: the server class name, the method
						// name, the five context values, then p0 to p3 in order. Changing a
						// signature here therefore changes the argument positions the server sees.
						return (String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.modelmetadata.ModelMetadataSvs", "getRegularColumnMetadata", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3);
				}
				[ClientVersion(3)]
				public String getHierarchicalColumnMetadata(String p0, String p1, String p2, String p3, String p4, ModelMetadataSvsOpts p5) 
				{
						return (String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.modelmetadata.ModelMetadataSvs", "getHierarchicalColumnMetadata", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3, p4, p5);
				}
				[ClientVersion(3)]
				public String getColumnsMetadata(String p0, ModelMetadataSvsOpts p1) 
				{
						return (String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.modelmetadata.ModelMetadataSvs", "getColumnsMetadata", version, connId, pageId, parentClsName, accMethodName, p0, p1);
				}
				[ClientVersion(3)]
				public String getSavedColumnMetadata(String p0, String p1, String p2, ModelMetadataSvsOpts p3) 
				{
						return (String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.modelmetadata.ModelMetadataSvs", "getSavedColumnMetadata", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3);
				}
				[ClientVersion(3)]
				public String getReportMetadata(String p0, ModelMetadataSvsOpts p1) 
				{
						return (String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.modelmetadata.ModelMetadataSvs", "getReportMetadata", version, connId, pageId, parentClsName, accMethodName, p0, p1);
				}
				[ClientVersion(3)]
				public String reloadMetadata() 
				{
						return (String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.modelmetadata.ModelMetadataSvs", "reloadMetadata", version, connId, pageId, parentClsName, accMethodName);
				}
				public bool shutdown() 
				{
						// The result is unboxed to bool, so Invoke must return a boxed boolean for
						// this cast to succeed.
						return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.modelmetadata.ModelMetadataSvs", "shutdown", version, connId, pageId, parentClsName, accMethodName);
				}
				public void disable(String p0) 
				{
						BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.modelmetadata.ModelMetadataSvs", "disable", version, connId, pageId, parentClsName, accMethodName, p0);
				}
				public bool supportsAsyncExec() 
				{
						return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.modelmetadata.ModelMetadataSvs", "supportsAsyncExec", version, connId, pageId, parentClsName, accMethodName);
				}
				public bool isAvailable() 
				{
						return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.modelmetadata.ModelMetadataSvs", "isAvailable", version, connId, pageId, parentClsName, accMethodName);
				}
				public String getServiceName() 
				{
						return (String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.modelmetadata.ModelMetadataSvs", "getServiceName", version, connId, pageId, parentClsName, accMethodName);
				}
				/// <summary>
				/// Unlike the other getters, the two config-property calls return Invoke's result
				/// uncast, leaving the caller to interpret the object.
				/// </summary>
				public object getFlattenedConfigProperty(String p0) 
				{
						return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.modelmetadata.ModelMetadataSvs", "getFlattenedConfigProperty", version, connId, pageId, parentClsName, accMethodName, p0);
				}
				public object getConfigProperty(String p0) 
				{
						return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.modelmetadata.ModelMetadataSvs", "getConfigProperty", version, connId, pageId, parentClsName, accMethodName, p0);
				}
		}
}
