/*
 * Exposes a client-side proxy in which each public method forwards one remote call and returns the
 * reply. Each method passes BIController.GetInstance().Invoke the same fixed remote class name,
 * its own remote method name, the five context strings held by the instance, and its own arguments
 * packed into an object array in declaration order. The reply comes back as Object and is cast to
 * the declared return type, or dropped for void methods. The five context fields are the only
 * state; no method changes them and no call depends on another being made first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.service;

namespace oracle.bi.ui.cs.svs.metadata {
/// <summary>
/// Wraps a single set of context values; all its methods send them unchanged with every call, so
/// one instance addresses one context.
/// </summary>
public class MetadataSvs : oracle.bi.ui.cs.fwk.service.BISvs { 
   /// <summary>
   /// The five fields are written only by the five-argument constructor and are then read by every
   /// method as the third to seventh arguments of Invoke.
   /// </summary>
   private String version; 
   private String connId ; 
   private String pageId ; 
   private String parentClsName; 
   private String accMethodName; 
  	  /// <summary>
  	  /// Leaves all five context fields null, and methods still pass those nulls to Invoke.
  	  /// </summary>
  	  public MetadataSvs() { 
   } 
  /// <summary>
  /// Stores the context values as given, with no checks or copying, so null or empty values reach
  /// the remote call as they are.
  /// </summary>
  public MetadataSvs(String version, String connId, String pageId, String parentClsName, String accMethodName) { 
    this.version = version; 
    this.connId = connId; 
    this.pageId = pageId; 
    this.parentClsName = parentClsName; 
    this.accMethodName = accMethodName; 
  	} 
     public String create(oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn arg0, oracle.bi.ui.cs.svs.metadata.MetadataObjProperties arg1, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg2){ 
     	// The reply goes through a reference cast to String: a null reply returns null, and a
     	// reply of any other type throws InvalidCastException.
     	return (String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "create", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1, arg2 }); 
   	} 
     public List<oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn> getChildren(String arg0, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg1){ 
     	return (List<oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getChildren", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1 }); 
   	} 
     /// <summary>
     /// This overload and the next send the same remote name with a four-element array. In the
     /// payload they differ only in the type of the first element: a list of strings here, a single
     /// string below.
     /// </summary>
     public void setMetadataObjExtendedProperties(List<String> arg0, List<String> arg1, List<String> arg2, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg3){ 
     	BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "setMetadataObjExtendedProperties", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1, arg2, arg3 }); 
   	} 
     /// <summary>
     /// Takes a single string where the overload above takes a list; the other three arguments are
     /// the same.
     /// </summary>
     public void setMetadataObjExtendedProperties(String arg0, List<String> arg1, List<String> arg2, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg3){ 
     	BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "setMetadataObjExtendedProperties", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1, arg2, arg3 }); 
   	} 
     public oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn getMetadataObjDefnShell(String arg0, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg1){ 
     	return (oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getMetadataObjDefnShell", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1 }); 
   	} 
     public List<oracle.bi.ui.cs.svs.model.Parameter> getParameterList(String arg0, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg1){ 
     	return (List<oracle.bi.ui.cs.svs.model.Parameter>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getParameterList", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1 }); 
   	} 
     /// <summary>
     /// The reply is unboxed to the enum type before it is wrapped in Nullable, so it must be a
     /// boxed value of that enum. A null reply throws at the unboxing instead of giving an empty
     /// Nullable.
     /// </summary>
     public Nullable<oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type> getMetadataObjDefnType(String arg0, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg1){ 
     	return (oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getMetadataObjDefnType", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1 }); 
   	} 
     /// <summary>
     /// Five overloads share the remote name getMetadataObjDefn. They differ only in argument count
     /// and types: this one and the list-of-nodes and single-string versions send two elements, and
     /// the other two send three, so the payload and return type depend on which overload is
     /// chosen.
     /// </summary>
     public List<oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn> getMetadataObjDefn(oracle.bi.ui.cs.svs.model.ObjectIdTreeNode arg0, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg1){ 
     	return (List<oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getMetadataObjDefn", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1 }); 
   	} 
     /// <summary>
     /// Takes a list of tree nodes and expects the reply to be a List of ArrayList; any other reply
     /// type throws InvalidCastException at the cast.
     /// </summary>
     public List<ArrayList> getMetadataObjDefn(List<oracle.bi.ui.cs.svs.model.ObjectIdTreeNode> arg0, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg1){ 
     	return (List<ArrayList>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getMetadataObjDefn", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1 }); 
   	} 
     /// <summary>
     /// Sends two strings and the options as a three-element array and expects one definition back,
     /// not a list.
     /// </summary>
     public oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn getMetadataObjDefn(String arg0, String arg1, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg2){ 
     	return (oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getMetadataObjDefn", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1, arg2 }); 
   	} 
     public oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn getMetadataObjDefn(String arg0, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg1){ 
     	return (oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getMetadataObjDefn", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1 }); 
   	} 
     /// <summary>
     /// Pairs a single string with a list of strings and returns a list, where the two-string
     /// overload returns a single definition.
     /// </summary>
     public List<oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn> getMetadataObjDefn(String arg0, List<String> arg1, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg2){ 
     	return (List<oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getMetadataObjDefn", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1, arg2 }); 
   	} 
     /// <summary>
     /// A Nullable argument with no value is boxed to null, so the first array element is then
     /// null.
     /// </summary>
     public oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn getMetadataObjDefnXML(Nullable<oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type> arg0, String arg1, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg2){ 
     	return (oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getMetadataObjDefnXML", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1, arg2 }); 
   	} 
     /// <summary>
     /// This overload and the parameterless one below share the remote name and differ only in
     /// whether the options object is sent.
     /// </summary>
     public oracle.bi.ui.cs.svs.model.tree.ITreeModel getCatalogTreeModel(oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg0){ 
     	return (oracle.bi.ui.cs.svs.model.tree.ITreeModel)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getCatalogTreeModel", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0 }); 
   	} 
     /// <summary>
     /// Sends an empty argument array rather than null, which is how every parameterless method
     /// here calls Invoke.
     /// </summary>
     public oracle.bi.ui.cs.svs.model.tree.ITreeModel getCatalogTreeModel(){ 
     	return (oracle.bi.ui.cs.svs.model.tree.ITreeModel)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getCatalogTreeModel", version, connId, pageId, parentClsName, accMethodName, new Object[0]); 
   	} 
     public oracle.bi.ui.cs.svs.metadata.clipboard.ClipboardDefn getClipboardDefn(String arg0, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg1){ 
     	return (oracle.bi.ui.cs.svs.metadata.clipboard.ClipboardDefn)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getClipboardDefn", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1 }); 
   	} 
     /// <summary>
     /// Sends the whole list of strings as one array element instead of spreading it across the
     /// array.
     /// </summary>
     public List<oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn> getMetadataObjDefnIdList(List<String> arg0, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg1){ 
     	return (List<oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getMetadataObjDefnIdList", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1 }); 
   	} 
     /// <summary>
     /// The Boolean argument is boxed into the array, so a null Boolean cannot be passed. The
     /// overload below adds a second Boolean before the options.
     /// </summary>
     public String getXMLForReportCriteriaTable(oracle.bi.ui.cs.svs.common.MetadataObjRef arg0, List<String> arg1, Boolean arg2, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg3){ 
     	return (String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getXMLForReportCriteriaTable", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1, arg2, arg3 }); 
   	} 
     /// <summary>
     /// Tagged with ClientVersion 1.2 and sends five elements, against four for the overload above
     /// with the same remote name.
     /// </summary>
     [oracle.bi.ui.cs.fwk.util.ClientVersion(new double[] { 1.2 })] 
       public String getXMLForReportCriteriaTable(oracle.bi.ui.cs.svs.common.MetadataObjRef arg0, List<String> arg1, Boolean arg2, Boolean arg3, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg4){ 
     	return (String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getXMLForReportCriteriaTable", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1, arg2, arg3, arg4 }); 
   	} 
     /// <summary>
     /// Takes the type as a Nullable enum. The ClientVersion 2.0 overload below takes the
     /// extensible type instead and otherwise sends the same five-element layout.
     /// </summary>
     public String createXML(Nullable<oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type> arg0, String arg1, oracle.bi.ui.cs.svs.model.NameDescr arg2, oracle.bi.ui.cs.svs.metadata.MetadataObjProperties arg3, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg4){ 
     	return (String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "createXML", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1, arg2, arg3, arg4 }); 
   	} 
     /// <summary>
     /// Differs from the overload above only in the type of its first argument, so the remote side
     /// receives a value of a different type in the same position.
     /// </summary>
     [oracle.bi.ui.cs.fwk.util.ClientVersion(new double[] { 2.0 })] 
       public String createXML(oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__ExtensibleType arg0, String arg1, oracle.bi.ui.cs.svs.model.NameDescr arg2, oracle.bi.ui.cs.svs.metadata.MetadataObjProperties arg3, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg4){ 
     	return (String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "createXML", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1, arg2, arg3, arg4 }); 
   	} 
     /// <summary>
     /// Boolean is a value type, so the reply is unboxed: a null reply throws
     /// NullReferenceException, and a reply that is not a boxed bool throws InvalidCastException.
     /// The same applies to every Boolean-returning method below.
     /// </summary>
     public Boolean deleteObj(String arg0, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg1){ 
     	return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "deleteObj", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1 }); 
   	} 
     /// <summary>
     /// Sends its two strings in the order given, followed by the options, as a three-element
     /// array.
     /// </summary>
     public Boolean renameObj(String arg0, String arg1, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg2){ 
     	return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "renameObj", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1, arg2 }); 
   	} 
     /// <summary>
     /// Sends the same layout as renameObj under its own remote name; the two differ only in the
     /// remote method called.
     /// </summary>
     public Boolean moveObj(String arg0, String arg1, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg2){ 
     	return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "moveObj", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1, arg2 }); 
   	} 
     public Boolean deleteFolder(String arg0, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg1){ 
     	return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "deleteFolder", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1 }); 
   	} 
     /// <summary>
     /// Like deleteFolder, sends the string and the options as a two-element array and unboxes the
     /// Boolean reply.
     /// </summary>
     public Boolean createFolder(String arg0, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg1){ 
     	return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "createFolder", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1 }); 
   	} 
     /// <summary>
     /// Unlike most methods here, sends no options object, only a string and a boxed Boolean.
     /// </summary>
     public List<oracle.bi.ui.cs.svs.metadata.IView> getReportViews(String arg0, Boolean arg1){ 
     	return (List<oracle.bi.ui.cs.svs.metadata.IView>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getReportViews", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1 }); 
   	} 
     [oracle.bi.ui.cs.fwk.util.ClientVersion(new double[] { 1.2 })] 
       public String updateXML(String arg0){ 
     	return (String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "updateXML", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0 }); 
   	} 
     /// <summary>
     /// Returns the reply cast to String, so a null reply comes back as null to the caller.
     /// </summary>
     public String getCatalogXML(String arg0, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg1){ 
     	return (String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getCatalogXML", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1 }); 
   	} 
     public String getCurrentXML(String arg0, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg1){ 
     	return (String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getCurrentXML", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1 }); 
   	} 
     /// <summary>
     /// The reply must be a boxed bool, so a missing answer throws rather than reading as false.
     /// </summary>
     public Boolean existInCatalog(String arg0, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg1){ 
     	return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "existInCatalog", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1 }); 
   	} 
     public oracle.bi.ui.cs.svs.model.NameDescr getMetadataObjNameDescr(String arg0, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg1){ 
     	return (oracle.bi.ui.cs.svs.model.NameDescr)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getMetadataObjNameDescr", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1 }); 
   	} 
     /// <summary>
     /// Tagged with ClientVersion 2.0; the reply is cast to the extensible type.
     /// </summary>
     [oracle.bi.ui.cs.fwk.util.ClientVersion(new double[] { 2.0 })] 
       public oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__ExtensibleType getMetadataObjDefnExtensibleType(String arg0, oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts arg1){ 
     	return (oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__ExtensibleType)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getMetadataObjDefnExtensibleType", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0, arg1 }); 
   	} 
     /// <summary>
     /// Like supportsAsyncExec, isAvailable and getServiceName, sends no arguments and only the
     /// remote name and context values.
     /// </summary>
     public Boolean shutdown(){ 
     	return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "shutdown", version, connId, pageId, parentClsName, accMethodName, new Object[0]); 
   	} 
     /// <summary>
     /// The reply from Invoke is discarded; exceptions thrown by Invoke still reach the caller.
     /// </summary>
     public void disable(String arg0){ 
     	BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "disable", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0 }); 
   	} 
     public Boolean supportsAsyncExec(){ 
     	return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "supportsAsyncExec", version, connId, pageId, parentClsName, accMethodName, new Object[0]); 
   	} 
     public Boolean isAvailable(){ 
     	return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "isAvailable", version, connId, pageId, parentClsName, accMethodName, new Object[0]); 
   	} 
     public String getServiceName(){ 
     	return (String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getServiceName", version, connId, pageId, parentClsName, accMethodName, new Object[0]); 
   	} 
     /// <summary>
     /// Returns the raw reply with no cast, so callers must check or cast the type themselves;
     /// getConfigProperty below does the same.
     /// </summary>
     public Object getFlattenedConfigProperty(String arg0){ 
     	return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getFlattenedConfigProperty", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0 }); 
   	} 
     /// <summary>
     /// Sends the key as the only array element and passes the reply through unchanged, null
     /// included.
     /// </summary>
     public Object getConfigProperty(String arg0){ 
     	return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.metadata.MetadataSvs", "getConfigProperty", version, connId, pageId, parentClsName, accMethodName, new Object[] { arg0 }); 
   	} 
 } 
}
