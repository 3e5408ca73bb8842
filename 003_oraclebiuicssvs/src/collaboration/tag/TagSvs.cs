/*
 * Forwards tag and favorite operations on metadata objects, along with the generic service
 * queries, to the server through BIController.Invoke. Every method sends the same server class
 * name, then its own method name, then the five context strings held by the instance, then its own
 * arguments in declared order. The context strings are set only by the five-argument constructor.
 * An instance built with the parameterless one sends nulls for all five. Each reply comes back as
 * object and is cast to the declared return type, with TagResult and TagSvsOpts as the
 * externalizable types passed in and out.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.service;


namespace oracle.bi.ui.cs.svs.collaboration.tag
{
  public class TagSvs : BISvs
  {
    /// <summary>
    /// These are sent, in this order, ahead of each method's own arguments on every Invoke call.
    /// </summary>
    private String version;
    private String connId;
    private String pageId;
    private String parentClsName;
    private String accMethodName;
    /// <summary>
    /// Leaves all five context strings null, and every call from such an instance sends nulls in
    /// their place.
    /// </summary>
    public TagSvs(){}
    
    public TagSvs(String version, String connId, String pageId, String parentClsName, String accMethodName)
    {
      this.version = version;
      this.connId = connId;
      this.pageId = pageId;
      this.parentClsName = parentClsName;
      this.accMethodName = accMethodName;
    }
    
    
    /// <summary>
    /// Sends p0, p1 and p2 after the context strings. The reply is cast to TagResult, so a reply of
    /// another type throws InvalidCastException, while a null reply passes through as null.
    /// </summary>
    public TagResult addMetadataObjectTags(String p0, List<String> p1, TagSvsOpts p2)
    {
      BIController biCtrl = BIController.GetInstance();
      return (oracle.bi.ui.cs.svs.collaboration.tag.TagResult)
          biCtrl.Invoke("oracle.bi.nanserver.svs.collaboration.tag.TagSvs",
              "addMetadataObjectTags", version, connId, pageId,
              parentClsName, accMethodName, p0, p1, p2);
    }
    
    /// <summary>
    /// Same shape as the list form above, but p1 here is a single string rather than a
    /// List&lt;String&gt;.
    /// </summary>
    public TagResult addMetadataObjectTag(String p0, String p1, TagSvsOpts p2)
    {
      BIController biCtrl = BIController.GetInstance();
      return (TagResult)biCtrl.Invoke("oracle.bi.nanserver.svs.collaboration.tag.TagSvs", "addMetadataObjectTag", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
    }
    
    public TagResult removeMetadataObjectTags(String p0, List<String> p1, TagSvsOpts p2)
    {
      BIController biCtrl = BIController.GetInstance();
      return (oracle.bi.ui.cs.svs.collaboration.tag.TagResult)
          biCtrl.Invoke("oracle.bi.nanserver.svs.collaboration.tag.TagSvs",
              "removeMetadataObjectTags", version, connId, pageId,
              parentClsName, accMethodName, p0, p1, p2);
    }
    
    public TagResult removeMetadataObjectTag(String p0, String p1, TagSvsOpts p2)
    {
      BIController biCtrl = BIController.GetInstance();
      return (TagResult)biCtrl.Invoke("oracle.bi.nanserver.svs.collaboration.tag.TagSvs", "removeMetadataObjectTag", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
    }
    
    /// <summary>
    /// Any reply from the server is discarded.
    /// </summary>
    public void removeAllMetadataObjectTags(String p0, TagSvsOpts p1)
    {
      BIController biCtrl = BIController.GetInstance();
      biCtrl.Invoke("oracle.bi.nanserver.svs.collaboration.tag.TagSvs", "removeAllMetadataObjectTags", version, connId, pageId, parentClsName, accMethodName, p0, p1);
    }
    
    /// <summary>
    /// Passes only p0 and p1, and here p1 is the options object rather than a tag.
    /// </summary>
    public TagResult getMetadataObjectTags(String p0, TagSvsOpts p1)
    {
      BIController biCtrl = BIController.GetInstance();
      return (TagResult)biCtrl.Invoke("oracle.bi.nanserver.svs.collaboration.tag.TagSvs", "getMetadataObjectTags", version, connId, pageId, parentClsName, accMethodName, p0, p1);
    }
    
    /// <summary>
    /// The reply is unboxed to bool, so a null reply throws NullReferenceException instead of
    /// giving false.
    /// </summary>
    public bool makeFavorite(String p0, String p1, TagSvsOpts p2)
    {
      BIController biCtrl = BIController.GetInstance();
      return (bool)biCtrl.Invoke("oracle.bi.nanserver.svs.collaboration.tag.TagSvs", "makeFavorite", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
    }
    
    public bool removeFavorite(String p0, String p1, TagSvsOpts p2)
    {
      BIController biCtrl = BIController.GetInstance();
      return (bool)biCtrl.Invoke("oracle.bi.nanserver.svs.collaboration.tag.TagSvs", "removeFavorite", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
    }
    
    public bool isFavorite(String p0, TagSvsOpts p1)
    {
      BIController biCtrl = BIController.GetInstance();
      return (bool)biCtrl.Invoke("oracle.bi.nanserver.svs.collaboration.tag.TagSvs", "isFavorite", version, connId, pageId, parentClsName, accMethodName, p0, p1);
    }
    
    /// <summary>
    /// A null reply casts to a null array, so callers must check it before reading its length.
    /// </summary>
    public String[] getFavoritePaths(TagSvsOpts p0)
    {
      BIController biCtrl = BIController.GetInstance();
      return (String[])biCtrl.Invoke("oracle.bi.nanserver.svs.collaboration.tag.TagSvs", "getFavoritePaths", version, connId, pageId, parentClsName, accMethodName, p0);
    }
    
    /// <summary>
    /// Sends only the context strings, with no arguments of its own.
    /// </summary>
    public bool shutdown()
    {
      BIController biCtrl = BIController.GetInstance();
      return (bool)biCtrl.Invoke("oracle.bi.nanserver.svs.collaboration.tag.TagSvs", "shutdown", version, connId, pageId, parentClsName, accMethodName);
    }
    
    public void disable(String p0)
    {
      BIController biCtrl = BIController.GetInstance();
      biCtrl.Invoke("oracle.bi.nanserver.svs.collaboration.tag.TagSvs", "disable", version, connId, pageId, parentClsName, accMethodName, p0);
    }
    
    public bool supportsAsyncExec()
    {
      BIController biCtrl = BIController.GetInstance();
      return (bool)biCtrl.Invoke("oracle.bi.nanserver.svs.collaboration.tag.TagSvs", "supportsAsyncExec", version, connId, pageId, parentClsName, accMethodName);
    }
    
    public bool isAvailable()
    {
      BIController biCtrl = BIController.GetInstance();
      return (bool)biCtrl.Invoke("oracle.bi.nanserver.svs.collaboration.tag.TagSvs", "isAvailable", version, connId, pageId, parentClsName, accMethodName);
    }
    
    public String getServiceName()
    {
      BIController biCtrl = BIController.GetInstance();
      return (String)biCtrl.Invoke("oracle.bi.nanserver.svs.collaboration.tag.TagSvs", "getServiceName", version, connId, pageId, parentClsName, accMethodName);
    }
    
    /// <summary>
    /// Returns the reply uncast, so its type is whatever the server sends back.
    /// </summary>
    public Object getFlattenedConfigProperty(String p0)
    {
      BIController biCtrl = BIController.GetInstance();
      return biCtrl.Invoke("oracle.bi.nanserver.svs.collaboration.tag.TagSvs", "getFlattenedConfigProperty", version, connId, pageId, parentClsName, accMethodName, p0);
    }
    
    public Object getConfigProperty(String p0)
    {
      BIController biCtrl = BIController.GetInstance();
      return biCtrl.Invoke("oracle.bi.nanserver.svs.collaboration.tag.TagSvs", "getConfigProperty", version, connId, pageId, parentClsName, accMethodName, p0);
    }
  }
}
