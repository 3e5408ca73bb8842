/*
 * Forwards operations on a view container's columns, its saved flag, its editing state and its
 * service configuration to a remote service through BIController.GetInstance().Invoke, and returns
 * the remote result cast to each method's declared type. Every call names the same remote class
 * and then the method name. It then passes the five context values captured by the constructor in
 * a fixed order (version, connId, pageId, parentClsName, accMethodName), followed by the caller's
 * arguments. No method keeps or changes local state. Overloads reuse one remote method name and
 * differ only in the trailing arguments they append.
 */
using System ;
using System.Collections.Generic ;

using oracle.bi.ui.cs.fwk.common ;
using oracle.bi.ui.cs.fwk.service ;
using oracle.bi.ui.cs.fwk.util ;
using oracle.bi.ui.cs.svs.editor.report ;
using oracle.bi.ui.cs.svs.metadata ;
using oracle.bi.ui.cs.svs.model ;
using oracle.bi.ui.cs.svs.service ;

namespace oracle.bi.ui.cs.svs.editor.view.viewcontainer {


  /// <summary>
  /// Each public method builds its result from exactly one remote call. None of them reads or
  /// writes any member other than the five context fields.
  /// </summary>
  public class ViewContainerEditorSvs : ViewEditorSvs
  {
    // vars:
    private string version;
    /// <summary>
    /// These fields, with version, stay null when the parameterless constructor is used. They are
    /// still sent as null in every call, because no method checks or fills them.
    /// </summary>
    private string connId;
    private string pageId;
    private string parentClsName;
    private string accMethodName;
	
    /// <summary>
    /// Default Constructor
    /// </summary>
    public ViewContainerEditorSvs()
    {
    }  
    /// <summary>
    /// Constructor
    /// </summary>
    public ViewContainerEditorSvs(string version,string connId,
               string pageId,string parentClsName,string accMethodName)
    {
      // The five values are set only here and never reassigned, so every later call from this
      // instance carries the same context prefix.
      this.version = version;
      this.connId = connId;
      this.pageId = pageId;
      this.parentClsName = parentClsName;
      this.accMethodName = accMethodName;
    }
	

    /// <summary>
    /// Returns null when the remote result is null, because casting a null object to a nullable
    /// value type yields null rather than throwing. A boxed SimpleReportLayout is unboxed into the
    /// nullable.
    /// </summary>
    public SimpleReportLayout? getLayout()
{
    // Invoke receives the class name, the method name and the five context values, which is seven
    // arguments with none from the caller.
    System.Nullable<oracle.bi.ui.cs.svs.editor.report.SimpleReportLayout> response =  (System.Nullable<oracle.bi.ui.cs.svs.editor.report.SimpleReportLayout>)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "getLayout",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              );
    return response;
}
/// <summary>
/// A null p0 is forwarded as a null argument. This overload does not filter or check the edge value
/// locally.
/// </summary>
public List<IColumn> getViewColumns(EdgeType? p0)
{
    // The cast is a reference conversion. A null remote result comes back as null, and an object
    // of any other type throws InvalidCastException here.
    System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.IColumn> response =  (System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.IColumn>)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "getViewColumns",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0);
    return response;
}
/// <summary>
/// Takes no caller arguments, so the remote call is identified only by its method name and the
/// context prefix.
/// </summary>
public List<IColumn> getExcludedColumns()
{
    System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.IColumn> response =  (System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.IColumn>)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "getExcludedColumns",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              );
    return response;
}
/// <summary>
/// Returns column ids as strings rather than the IColumn objects returned by getViewColumns. Both
/// pass the same nullable edge argument in the same position.
/// </summary>
public List<string> getViewColumnIds(EdgeType? p0)
{
    System.Collections.Generic.List<System.String> response =  (System.Collections.Generic.List<System.String>)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "getViewColumnIds",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0);
    return response;
}
/// <summary>
/// The single bool is appended after the context prefix. Its meaning is decided by the remote
/// getViewDefn.
/// </summary>
public IView getViewDefn(bool p0)
{
    oracle.bi.ui.cs.svs.metadata.IView response =  (oracle.bi.ui.cs.svs.metadata.IView)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "getViewDefn",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0);
    return response;
}
/// <summary>
/// Sends the id list and options after the prefix, nine arguments in total to Invoke. The
/// three-parameter overload below reuses the remote name "removeColumns" and adds the edge between
/// the list and the options.
/// </summary>
public bool removeColumns(List<string> p0, ViewEditorSvsOpts p1)
{
    // Unboxing to bool throws NullReferenceException if the remote call returns null, and
    // InvalidCastException if it returns any other boxed type. Every bool-returning method in this
    // class shares this behaviour.
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "removeColumns",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0, p1);
    return response;
}
/// <summary>
/// Argument order is list, edge, options. Reordering the parameters here would change what the
/// remote side receives in each position.
/// </summary>
public bool removeColumns(List<string> p0, EdgeType? p1, ViewEditorSvsOpts p2)
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "removeColumns",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0, p1,p2);
    return response;
}
/// <summary>
/// Carries a ClientVersion attribute of 1.2. The call itself is built the same way as the other
/// overloads.
/// </summary>
[ClientVersion(1.2)]
public bool removeAllColumns(bool p0, ViewEditorSvsOpts p1)
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "removeAllColumns",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0, p1);
    return response;
}
/// <summary>
/// Sends the same argument count as the bool overload above, two after the prefix. Only the runtime
/// type of the first argument, a nullable EdgeType instead of a bool, tells the two apart on the
/// wire.
/// </summary>
public bool removeAllColumns(EdgeType? p0, ViewEditorSvsOpts p1)
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "removeAllColumns",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0, p1);
    return response;
}
/// <summary>
/// The one-argument form sends only the options after the prefix.
/// </summary>
public bool removeAllColumns(ViewEditorSvsOpts p0)
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "removeAllColumns",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0);
    return response;
}
/// <summary>
/// addColumns has three overloads sharing one remote name. They send three, four and two trailing
/// arguments respectively, and the four-argument form inserts a bool between the edge and the
/// options.
/// </summary>
public bool addColumns(List<string> p0, EdgeType? p1, ViewEditorSvsOpts p2)
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "addColumns",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0, p1,p2);
    return response;
}
/// <summary>
/// Marked with ClientVersion 3.0. For example, addColumns(ids, edge, true, opts) passes eleven
/// arguments to Invoke: the class, the method name, the five context values and these four.
/// </summary>
[ClientVersion(3.0)]
public bool addColumns(List<string> p0, EdgeType? p1, bool p2, ViewEditorSvsOpts p3)
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "addColumns",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0, p1, p2, p3);
    return response;
}
public bool addColumns(List<string> p0, ViewEditorSvsOpts p1)
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "addColumns",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0, p1);
    return response;
}
/// <summary>
/// The four move operations (up, down, first, last) each have a two-argument form with a column id
/// and options, and a three-argument form that adds a nullable edge in the middle. All of them
/// return the remote bool.
/// </summary>
public bool moveColumnUp(string p0, ViewEditorSvsOpts p1)
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "moveColumnUp",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0, p1);
    return response;
}
/// <summary>
/// A null edge is forwarded as null, so the remote side receives three trailing arguments even when
/// no edge is given.
/// </summary>
public bool moveColumnUp(string p0, EdgeType? p1, ViewEditorSvsOpts p2)
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "moveColumnUp",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0, p1,p2);
    return response;
}
public bool moveColumnDown(string p0, ViewEditorSvsOpts p1)
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "moveColumnDown",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0, p1);
    return response;
}
public bool moveColumnDown(string p0, EdgeType? p1, ViewEditorSvsOpts p2)
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "moveColumnDown",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0, p1,p2);
    return response;
}
public bool moveColumnFirst(string p0, ViewEditorSvsOpts p1)
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "moveColumnFirst",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0, p1);
    return response;
}
public bool moveColumnFirst(string p0, EdgeType? p1, ViewEditorSvsOpts p2)
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "moveColumnFirst",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0, p1,p2);
    return response;
}
public bool moveColumnLast(string p0, ViewEditorSvsOpts p1)
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "moveColumnLast",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0, p1);
    return response;
}
public bool moveColumnLast(string p0, EdgeType? p1, ViewEditorSvsOpts p2)
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "moveColumnLast",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0, p1,p2);
    return response;
}
/// <summary>
/// Returns nothing. The value returned by Invoke is discarded, so any result the remote side
/// produces is not visible to the caller.
/// </summary>
public void moveColumns(List<string> p0, EdgeType? p1, EdgeType? p2, ViewEditorSvsOpts p3)
{
    BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                     "moveColumns",
                     version,
                     connId,
                     pageId,
                     parentClsName,
                     accMethodName              , p0, p1, p2, p3);
}
/// <summary>
/// Reads the saved flag from the remote side on each call. No copy is cached here, so a value set
/// through setSaved is seen only through another remote read.
/// </summary>
public bool isSaved()
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "isSaved",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              );
    return response;
}
/// <summary>
/// Forwards the flag and discards the Invoke result.
/// </summary>
public void setSaved(bool p0)
{
    BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                     "setSaved",
                     version,
                     connId,
                     pageId,
                     parentClsName,
                     accMethodName              , p0);
}
/// <summary>
/// Returns the remote object uncast beyond object, so callers get whatever type the remote side
/// produced.
/// </summary>
public object getEditingState()
{
    System.Object response =  (System.Object)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "getEditingState",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              );
    return response;
}
/// <summary>
/// Sends whatever object it receives, such as one returned earlier by getEditingState, without
/// inspecting or copying it locally.
/// </summary>
public void restoreEditingState(object p0)
{
    BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                     "restoreEditingState",
                     version,
                     connId,
                     pageId,
                     parentClsName,
                     accMethodName              , p0);
}
/// <summary>
/// Forwards the shutdown request with no caller arguments. The bool comes from the remote side and
/// is unboxed with the same null rule as the other bool methods.
/// </summary>
public bool shutdown()
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "shutdown",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              );
    return response;
}
/// <summary>
/// The string is appended after the context prefix, and the result of Invoke is ignored.
/// </summary>
public void disable(string p0)
{
    BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                     "disable",
                     version,
                     connId,
                     pageId,
                     parentClsName,
                     accMethodName              , p0);
}
/// <summary>
/// Asks the remote side on every call. The answer is not stored on this instance.
/// </summary>
public bool supportsAsyncExec()
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "supportsAsyncExec",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              );
    return response;
}
/// <summary>
/// Same pattern as supportsAsyncExec: the context prefix only, then the remote bool is unboxed.
/// </summary>
public bool isAvailable()
{
    bool response =  (bool)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "isAvailable",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              );
    return response;
}
/// <summary>
/// A null remote result comes back as null. A non-string result throws InvalidCastException at the
/// cast.
/// </summary>
public string getServiceName()
{
    System.String response =  (System.String)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "getServiceName",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              );
    return response;
}
/// <summary>
/// Sends the property key after the prefix and returns the remote value as a plain object, so the
/// caller must cast it to the expected type.
/// </summary>
public object getFlattenedConfigProperty(string p0)
{
    object response =  (object)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "getFlattenedConfigProperty",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0);
    return response;
}
/// <summary>
/// Differs from getFlattenedConfigProperty only in the remote method name. Both pass the same
/// single string key.
/// </summary>
public object getConfigProperty(string p0)
{
    object response =  (object)
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.viewcontainer.ViewContainerEditorSvs",
                             "getConfigProperty",
                             version,
                             connId,
                             pageId,
                             parentClsName,
                             accMethodName              , p0);
    return response;
}

  } // End of ViewContainerEditorSvs

} // namespace end
