/*
 * Forwards discovery queries and the generic service calls to the server through
 * BIController.Invoke. Each call sends the server class name, the method name, the five context
 * strings held by the instance and then any arguments. The context strings are set only by the
 * five-argument constructor. The parameterless one leaves them null, and they are sent as null.
 * Each reply is cast to the declared return type.
 */
using System;
using oracle.bi.ui.cs.fwk.service;

namespace oracle.bi.ui.cs.svs.common
{
  public class DiscoverySvs : BISvs
  {
    /// <summary>
    /// Sent on every call, in this order, between the method name and the arguments.
    /// </summary>
    private String version;
    private String connId;
    private String pageId;
    private String parentClsName;
    private String accMethodName;
    public DiscoverySvs(){}
    
    public DiscoverySvs(String version, String connId, String pageId, String parentClsName, String accMethodName)
    {
      this.version = version;
      this.connId = connId;
      this.pageId = pageId;
      this.parentClsName = parentClsName;
      this.accMethodName = accMethodName;
    }
    
    
    /// <summary>
    /// The cast to String gives null on a null reply and throws InvalidCastException on a reply of
    /// any other type.
    /// </summary>
    public String getSupportedFeatures()
    {
      BIController biCtrl = BIController.GetInstance();
      return (String)biCtrl.Invoke("oracle.bi.nanserver.svs.common.DiscoverySvs", "getSupportedFeatures", version, connId, pageId, parentClsName, accMethodName);
    }
    
    public String getServerVersion()
    {
      BIController biCtrl = BIController.GetInstance();
      return (String)biCtrl.Invoke("oracle.bi.nanserver.svs.common.DiscoverySvs", "getServerVersion", version, connId, pageId, parentClsName, accMethodName);
    }
    
    /// <summary>
    /// Unboxing the reply to bool throws NullReferenceException if the server sends null.
    /// </summary>
    public bool shutdown()
    {
      BIController biCtrl = BIController.GetInstance();
      return (bool)biCtrl.Invoke("oracle.bi.nanserver.svs.common.DiscoverySvs", "shutdown", version, connId, pageId, parentClsName, accMethodName);
    }
    
    /// <summary>
    /// The reply, if any, is discarded.
    /// </summary>
    public void disable(String p0)
    {
      BIController biCtrl = BIController.GetInstance();
      biCtrl.Invoke("oracle.bi.nanserver.svs.common.DiscoverySvs", "disable", version, connId, pageId, parentClsName, accMethodName, p0);
    }
    
    public bool supportsAsyncExec()
    {
      BIController biCtrl = BIController.GetInstance();
      return (bool)biCtrl.Invoke("oracle.bi.nanserver.svs.common.DiscoverySvs", "supportsAsyncExec", version, connId, pageId, parentClsName, accMethodName);
    }
    
    public bool isAvailable()
    {
      BIController biCtrl = BIController.GetInstance();
      return (bool)biCtrl.Invoke("oracle.bi.nanserver.svs.common.DiscoverySvs", "isAvailable", version, connId, pageId, parentClsName, accMethodName);
    }
    
    public String getServiceName()
    {
      BIController biCtrl = BIController.GetInstance();
      return (String)biCtrl.Invoke("oracle.bi.nanserver.svs.common.DiscoverySvs", "getServiceName", version, connId, pageId, parentClsName, accMethodName);
    }
    
    /// <summary>
    /// The reply is returned as sent, without a cast.
    /// </summary>
    public Object getFlattenedConfigProperty(String p0)
    {
      BIController biCtrl = BIController.GetInstance();
      return biCtrl.Invoke("oracle.bi.nanserver.svs.common.DiscoverySvs", "getFlattenedConfigProperty", version, connId, pageId, parentClsName, accMethodName, p0);
    }
    
    public Object getConfigProperty(String p0)
    {
      BIController biCtrl = BIController.GetInstance();
      return biCtrl.Invoke("oracle.bi.nanserver.svs.common.DiscoverySvs", "getConfigProperty", version, connId, pageId, parentClsName, accMethodName, p0);
    }
  }
}
