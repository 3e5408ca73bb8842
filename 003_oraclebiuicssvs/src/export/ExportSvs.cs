/*
 * Forwards report-view export requests and service queries to a remote export service through
 * BIController.GetInstance().Invoke. It returns each remote result cast to the method's declared
 * type. Every call sends the same remote class name, then the method name, then the five context
 * values from the constructor in fixed order, then the caller's arguments. No local state changes
 * after construction.
 */
using System ;

using oracle.bi.ui.cs.fwk.common ;
using oracle.bi.ui.cs.fwk.service ;
using oracle.bi.ui.cs.fwk.util ;
using oracle.bi.ui.cs.svs.metadata ;
using oracle.bi.ui.cs.svs.service ;

namespace oracle.bi.ui.cs.svs.export {
  public class ExportSvs : BISvs
  {
    // vars:
    private string version;
    /// <summary>
    /// These fields, with version, stay null under the parameterless constructor and are still
    /// passed to every remote call.
    /// </summary>
    private string connId;
    private string pageId;
    private string parentClsName;
    private string accMethodName;
	
    /// <summary>
    /// Default Constructor
    /// </summary>
    public ExportSvs()
    {
    }  
    /// <summary>
    /// Constructor
    /// </summary>
    public ExportSvs(string version,string connId,
               string pageId,string parentClsName,string accMethodName)
    {
      // The values are assigned only here, so every call from one instance carries the same
      // context prefix.
      this.version = version;
      this.connId = connId;
      this.pageId = pageId;
      this.parentClsName = parentClsName;
      this.accMethodName = accMethodName;
    }
	
    /// <summary>
    /// Both exportReportView overloads use the remote name "exportReportView" and four trailing
    /// arguments. Only the runtime type of the first argument, a string here and an IReport below,
    /// distinguishes them.
    /// </summary>
    public ViewExportResult exportReportView(string p0, string p1, OutputForm? p2, ExportSvsOpts p3)
{
    // A null remote result comes back as null. A result of any other type throws
    // InvalidCastException at this cast.
    oracle.bi.ui.cs.svs.export.ViewExportResult response =  (oracle.bi.ui.cs.svs.export.ViewExportResult)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.export.ExportSvs",
                             "exportReportView",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0, p1, p2, p3);
    return response;
}
/// <summary>
/// The IReport object is passed to Invoke as is. The nullable output form is forwarded as null when
/// it has no value.
/// </summary>
public ViewExportResult exportReportView(IReport p0, string p1, OutputForm? p2, ExportSvsOpts p3)
{
    oracle.bi.ui.cs.svs.export.ViewExportResult response =  (oracle.bi.ui.cs.svs.export.ViewExportResult)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.export.ExportSvs",
                             "exportReportView",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0, p1, p2, p3);
    return response;
}
/// <summary>
/// Takes the same parameter shape as the string overload of exportReportView but calls the separate
/// remote method "exportReportViewXML".
/// </summary>
public ViewExportResult exportReportViewXML(string p0, string p1, OutputForm? p2, ExportSvsOpts p3)
{
    oracle.bi.ui.cs.svs.export.ViewExportResult response =  (oracle.bi.ui.cs.svs.export.ViewExportResult)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.export.ExportSvs",
                             "exportReportViewXML",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0, p1, p2, p3);
    return response;
}
/// <summary>
/// The result is unboxed to bool, which throws NullReferenceException if the remote call returns
/// null. The other bool methods below behave the same way.
/// </summary>
public bool shutdown()
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.export.ExportSvs",
                             "shutdown",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              );
    return response;
}
/// <summary>
/// The result of Invoke is discarded.
/// </summary>
public void disable(string p0)
{
    BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.export.ExportSvs",
                     "disable",
                     version,
                     connId,
                     pageId,
                     parentClsName,
                     accMethodName              , p0);
}
/// <summary>
/// Asks the remote side on each call and does not store the answer locally.
/// </summary>
public bool supportsAsyncExec()
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.export.ExportSvs",
                             "supportsAsyncExec",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              );
    return response;
}
public bool isAvailable()
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.export.ExportSvs",
                             "isAvailable",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              );
    return response;
}
/// <summary>
/// A non-string remote result throws InvalidCastException at the cast.
/// </summary>
public string getServiceName()
{
    System.String response =  (System.String)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.export.ExportSvs",
                             "getServiceName",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              );
    return response;
}
/// <summary>
/// Returns the remote value as object, so the caller must cast it.
/// </summary>
public object getFlattenedConfigProperty(string p0)
{
    object response =  (object)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.export.ExportSvs",
                             "getFlattenedConfigProperty",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0);
    return response;
}
/// <summary>
/// Differs from getFlattenedConfigProperty only in the remote method name it sends.
/// </summary>
public object getConfigProperty(string p0)
{
    object response =  (object)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.export.ExportSvs",
                             "getConfigProperty",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0);
    return response;
}

  } // End of ExportSvs

} // namespace end
