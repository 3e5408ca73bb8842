using System;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.svs.model;

namespace oracle.bi.ui.cs.svs.editor.view.pivot{
/// <summary> <p>Pivot view Definition editing service.</p> 
/// 
/// <p>This service provides the Pivot View editing 
/// capabilities for a given Pivot view. Every call is forwarded
/// through BIController to the server-side pivot editor service
/// bound to the version, connection, page, parent class and 
/// accessor method this instance was created with.</p>
/// </summary>

public class PivotEditorSvs : oracle.bi.ui.cs.svs.editor.view.table.TableEditorSvs{
  /// <summary>
  /// These five values identify which server-side editor instance a call reaches; every method
  /// passes them unchanged, in this order, ahead of its own arguments.
  /// </summary>
  private String version;

  
  private String connId;

  
  private String pageId;

 
  private String parentClsName;

  
  private String accMethodName;

  /// <summary> <p>Constructor</p> 
  /// </summary>
   public PivotEditorSvs() {   
   }
  /// <summary> <p>Constructor </p> 
  ///  @param String version - required
  ///  @param String connId - required
  ///  @param String pageId - required
  ///  @param String parentClsName - required
  ///  @param String accMethodName - required
  /// </summary>
   public PivotEditorSvs(String version,
                         String connId,
                         String pageId,
                         String parentClsName,
                         String accMethodName):base() {
      // Nothing here checks for null; the values are forwarded as given on every call, so a
      // missing one only surfaces when the server resolves the target.
      this.version = version;
      this.connId = connId;
      this.pageId = pageId;
      this.parentClsName = parentClsName;
      this.accMethodName = accMethodName;
   }
   
  
  
  /// <summary> <p>Gets the current Pivot view definition. 
  /// The parameter defines if a deep copy should be performed 
  /// or if just a reference to the current definition should be returned.</p> 
  /// 
  ///  @param bool deepCopy - required
  /// </summary>
  public metadata.pivot.IPivotView getPivotViewDefn(Boolean deepCopy){
    // The first argument names the server-side class and the second its method; both must match
    // the server exactly, since the call is routed by these strings and not by this class's own
    // names.
    return (metadata.pivot.IPivotView)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "getPivotViewDefn", version, connId, pageId, parentClsName, accMethodName, new Object [] { (Boolean)deepCopy });
  }
  
  /// <summary> <p>Creates a default Pivot view.</p> 
  /// 
  ///  @param String viewXmlStr - required
  ///  @param PivotEditorSvsOpts opts - required
  /// </summary>
  public metadata.pivot.IPivotView createDefaultPivotView(String viewXmlStr,
                                                 PivotEditorSvsOpts opts){
    // This overload and the one below share the server method name and differ only in argument
    // count, so the argument array must keep this order for the server to pick the matching
    // overload.
    return (metadata.pivot.IPivotView)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "createDefaultPivotView", version, connId, pageId, parentClsName, accMethodName, new Object [] { (String)viewXmlStr, (PivotEditorSvsOpts)opts });
  }

  /// <summary> <p>Creates a default Pivot view from the specified columns.</p> 
  /// 
  ///  @param string viewXmlStr - required
  ///  @param System.Collections.Generic.List<string> colIds - required
  ///  @param PivotEditorSvsOpts opts - required
  /// </summary>
  [oracle.bi.ui.cs.fwk.util.ClientVersion( new double[] {2.0} )] 
  public metadata.pivot.IPivotView createDefaultPivotView(String viewXmlStr,
                                                 System.Collections.Generic.List<String> colIds,
                                                 PivotEditorSvsOpts opts){
    // Marked for client version 2.0; the colIds list is passed as the second argument, between the
    // XML string and the options.
    return (metadata.pivot.IPivotView)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "createDefaultPivotView", version, connId, pageId, parentClsName, accMethodName, new Object [] { (String)viewXmlStr, (System.Collections.Generic.List<String>)colIds, (PivotEditorSvsOpts)opts });
  }

  /// <summary> <p>Creates a Pivot view with the columns assigned 
  /// to the specified edges.</p>
  /// 
  ///  @param String viewXmlStr - required
  ///  @param Dictionary<oracle.bi.ui.cs.svs.model.EdgeType, System.Collections.Generic.List<String>> columnIds - required
  ///  @param System.Collections.Generic.List<string> pColumnIds - required
  ///  @param PivotEditorSvsOpts opts - required
  /// </summary>
  [oracle.bi.ui.cs.fwk.util.ClientVersion( new double[] {2.0} )] 
  public metadata.pivot.IPivotView createPivotView(String viewXmlStr,
                                          System.Collections.Generic.Dictionary<oracle.bi.ui.cs.svs.model.EdgeType, System.Collections.Generic.List<String>> columnIds,
                                          System.Collections.Generic.List<String> pColumnIds,
                                          PivotEditorSvsOpts opts){
    // columnIds maps each edge to the ordered column ids placed on it, and pColumnIds travels as a
    // separate list after it; swapping the two would still compile but send the lists to the wrong
    // parameters.
    return (metadata.pivot.IPivotView)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "createPivotView", version, connId, pageId, parentClsName, accMethodName, new Object [] { (String)viewXmlStr, (System.Collections.Generic.Dictionary<oracle.bi.ui.cs.svs.model.EdgeType, System.Collections.Generic.List<String>>)columnIds, (System.Collections.Generic.List<String>)pColumnIds, (PivotEditorSvsOpts)opts });
  }

  /// <summary> <p>Gets the current Table view definition. 
  /// The parameter defines if a deep copy should be performed 
  /// or if just a reference to the current definition should be returned.</p> 
  /// 
  ///  @param Boolean deepCopy - required
  /// </summary>
 
  public metadata.table.ITableView getTableViewDefn(Boolean deepCopy){
    return (metadata.table.ITableView)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "getTableViewDefn", version, connId, pageId, parentClsName, accMethodName, new Object [] { (Boolean)deepCopy });
  }
  
  /// <summary> <p>Gets the underlying table columns of the view.</p>
  /// </summary>
 
  public System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.IColumn> getTableColumns(){
    // An empty argument array is still sent, so the server receives a call with no arguments
    // rather than a missing array.
    return (System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.IColumn>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "getTableColumns", version, connId, pageId, parentClsName, accMethodName, new Object [] { });
  }//getTableColumns

  /// <summary> <p>Creates a default Table view definition from the specified columns.</p>  
  /// 
  /// @param String viewXmlStr - required
  /// @param List<String> colIds - required
  /// @param TableEditorSvsOpts opts - required
  /// </summary>
  [oracle.bi.ui.cs.fwk.util.ClientVersion( new double[] {2} )] 
  public metadata.table.ITableView createDefaultTableView(String viewXmlStr,
                                                 System.Collections.Generic.List<String> colIds,
                                                 editor.view.table.TableEditorSvsOpts opts){
    // The ClientVersion value here is written as 2 rather than 2.0; both produce the same double.
    return (metadata.table.ITableView)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "createDefaultTableView", version, connId, pageId, parentClsName, accMethodName, new Object [] { (String)viewXmlStr, (System.Collections.Generic.List<String>)colIds, (editor.view.table.TableEditorSvsOpts)opts });
  }
 public metadata.table.ITableView createDefaultTableView(String viewXmlStr,
                                                 editor.view.table.TableEditorSvsOpts opts){
    return (metadata.table.ITableView)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "createDefaultTableView", version, connId, pageId, parentClsName, accMethodName, new Object [] { (String)viewXmlStr, (editor.view.table.TableEditorSvsOpts)opts });
  }

  /// <summary> <p>Returns the summary model of the columns of the 
  /// specified edge, which controls their totals/subtotals.</p> 
  /// </summary>
  
  public System.Collections.Generic.List<editor.EditorModel__SummaryType> getTableColumnsSummaryModel(EdgeType? dim) {
    // dim is nullable and is boxed into the array as is, so a null edge reaches the server as a
    // null argument.
    return (System.Collections.Generic.List<editor.EditorModel__SummaryType>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "getTableColumnsSummaryModel", version, connId, pageId, parentClsName, accMethodName, new System.Object[] {dim});
  }
  
  /// <summary> <p>Enables or disables the summary for the specified
  ///  column.</p>
  /// </summary>
 public  void enableTableColumnSummary(EdgeType? dim, String columnIdentifier, Boolean enabled) {
    // Arguments go in the order edge, column id, flag; the server reads them by position.
    BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "enableTableColumnSummary", version, connId, pageId, parentClsName, accMethodName, new System.Object[] {dim,columnIdentifier,enabled});
  }

  /// <summary> <p>Enables or disables totals for the specified edge. </p> 
  /// </summary>
 public  void enableTableEdgeSummary(EdgeType? dim, Boolean enabled) {
    BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "enableTableEdgeSummary", version, connId, pageId, parentClsName, accMethodName, new System.Object[] {dim,enabled});
  }
   
  /// <summary> <p>Gets the included columns of the view for the specified edge.</p>
  /// 
  ///  @param EdgeType? dim - required
  /// </summary>
  public System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.IColumn> getViewColumns(EdgeType? dim){
    return (System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.IColumn>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "getViewColumns", version, connId, pageId, parentClsName, accMethodName, new Object [] { (EdgeType?)dim });
  }//getViewColumns
   
  /// <summary> <p>Gets the set of excluded columns. Excluded columns are
  /// the complement to the set of viewColumns.</p>
  /// </summary>
  public System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.IColumn> getExcludedColumns(){
    return (System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.IColumn>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "getExcludedColumns", version, connId, pageId, parentClsName, accMethodName, new Object [] { });
  }//getExcludedColumns

  /// <summary> <p>Gets the view column Ids for the specified edge.</p>
  /// 
  ///  @param EdgeType? dim - required
  /// </summary>
  public System.Collections.Generic.List<string> getViewColumnIds(EdgeType? dim){
    return (System.Collections.Generic.List<string>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "getViewColumnIds", version, connId, pageId, parentClsName, accMethodName, new Object [] { (EdgeType?)dim });
  }//getViewColumnIds

  /// <summary> <p>Gets the current view definition. The parameter defines if 
  /// a deep copy should be performed or if just a reference to the 
  /// current definition should be returned.</p> 
  /// 
  ///  @param bool deepCopy - required
  /// </summary>
  public metadata.IView getViewDefn(Boolean deepCopy){
    return (metadata.IView)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "getViewDefn", version, connId, pageId, parentClsName, accMethodName, new Object [] { (Boolean)deepCopy });
  }//getViewDefn
  
  /// <summary> <p>Removes the specified columns from the current view definition.</p> 
  /// 
  ///  @param List<String> columnIds - required
  /// </summary>
  public bool removeColumns(System.Collections.Generic.List<String> columnIds, ViewEditorSvsOpts opts){
    // The cast to Boolean unboxes the result, so a null or non-boolean reply throws here instead
    // of returning false.
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "removeColumns", version, connId, pageId, parentClsName, accMethodName, new Object [] { (System.Collections.Generic.List<String>)columnIds, (ViewEditorSvsOpts)opts });
  }

 public bool removeColumns(System.Collections.Generic.List<String> columnIds, EdgeType? dim, ViewEditorSvsOpts opts){
    // Same server method as the two-argument overload; the edge sits between the ids and the
    // options, which is how the server tells the two apart.
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "removeColumns", version, connId, pageId, parentClsName, accMethodName, new Object [] { (System.Collections.Generic.List<String>)columnIds, (EdgeType?)dim, (ViewEditorSvsOpts)opts });
  }//removeColumns

  /// <summary> <p>Removes <code> ALL </code> columns in the view.</p> 
  /// </summary>
  [oracle.bi.ui.cs.fwk.util.ClientVersion( new double[] {1.2} )] 
  public bool removeAllColumns(Boolean keepExcludedColumns, ViewEditorSvsOpts opts){
    // Overloaded by argument type as well as count: this one sends a Boolean first, the next sends
    // an edge, and the last sends only the options.
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "removeAllColumns", version, connId, pageId, parentClsName, accMethodName, new Object [] { (Boolean)keepExcludedColumns, (ViewEditorSvsOpts)opts });
  }

  /// <summary> <p>Removes the columns at the specified edge.</p> 
  /// 
  ///  @param Nullable<EdgeType> dim - required
  /// </summary>
  public bool removeAllColumns(EdgeType? dim, ViewEditorSvsOpts opts){
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "removeAllColumns", version, connId, pageId, parentClsName, accMethodName, new Object [] { (EdgeType?)dim, (ViewEditorSvsOpts)opts });
  }

  /// <summary> <p>Removes <code> ALL </code> columns in the view.</p> 
  /// </summary>
  public bool removeAllColumns(ViewEditorSvsOpts opts){
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "removeAllColumns", version, connId, pageId, parentClsName, accMethodName, new Object [] { (ViewEditorSvsOpts)opts });
  }

  //addColumns
  /// <summary> <p>Adds the specified columns to the specified edge of the view.</p> 
  /// 
  ///  @param List<String> columnIds - required
  /// </summary>
  public bool addColumns(System.Collections.Generic.List<String> columnIds, 
                         EdgeType? dim, 
                         ViewEditorSvsOpts opts){
    // The three- and four-argument overloads differ only by the standardize flag, so the flag must
    // stay third, just before the options.
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "addColumns", version, connId, pageId, parentClsName, accMethodName, new Object [] { (System.Collections.Generic.List<String>)columnIds, (EdgeType?)dim, (ViewEditorSvsOpts)opts });
  }


  //addColumns
  /// <summary> <p>Same as the three arg version
  /// with the ability to specify whether or not to
  /// standardize the provided columns.
  /// </p> 
  /// </summary>
  [oracle.bi.ui.cs.fwk.util.ClientVersion( new double[] {3} )] 
  public bool addColumns(System.Collections.Generic.List<String> columnIds, 
                         EdgeType? dim, 
                         Boolean standardize,
                         ViewEditorSvsOpts opts){
    // Requires client version 3; standardize is placed after the edge and before the options.
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "addColumns", version, connId, pageId, parentClsName, accMethodName, new Object [] { (System.Collections.Generic.List<String>)columnIds, (EdgeType?)dim, (Boolean)standardize, (ViewEditorSvsOpts)opts });
  }

  //addColumns
  /// <summary> <p>Adds the specified columns to the view using the 
  /// default edge.</p> 
  /// 
  ///  @param List<String> columnIds - required
  /// </summary>
  public bool addColumns(System.Collections.Generic.List<String> columnIds, 
                         ViewEditorSvsOpts opts){
    // Sends no edge, so the server chooses where the columns go.
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "addColumns", version, connId, pageId, parentClsName, accMethodName, new Object [] { (System.Collections.Generic.List<String>)columnIds, (ViewEditorSvsOpts)opts });
  }

  //moveColumnUp
  /// <summary> <p>Moves the specified column up within the view.</p>
  /// 
  ///  @param String columnId - required
  /// </summary>
  public bool moveColumnUp(String columnId, 
                           ViewEditorSvsOpts opts){
    // The moveColumn methods come in pairs: without an edge the move is within the view, and with
    // one the move is within that pivot edge.
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "moveColumnUp", version, connId, pageId, parentClsName, accMethodName, new Object [] { (String)columnId, (ViewEditorSvsOpts)opts });
  }

  //moveColumnUp
  /// <summary> <p>Moves the specified column up within the Pivot edge.</p>
  /// 
  ///  @param String columnId - required
  /// </summary>
  public bool moveColumnUp(String columnId,
                           EdgeType? dim,
                           ViewEditorSvsOpts opts){
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "moveColumnUp", version, connId, pageId, parentClsName, accMethodName, new Object [] { (String)columnId, (EdgeType?)dim ,(ViewEditorSvsOpts)opts });
  }

  //moveColumnDown
  /// <summary> <p>Moves the specified column down within the view.</p>
  /// 
  ///  @param String columnId - required
  /// </summary>
  public bool moveColumnDown(String columnId, 
                             ViewEditorSvsOpts opts){
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "moveColumnDown", version, connId, pageId, parentClsName, accMethodName, new Object [] { (String)columnId, (ViewEditorSvsOpts)opts });
  }

  //moveColumnDown
  /// <summary> <p>Moves the specified column down within the Pivot edge.</p>
  /// 
  ///  @param String columnId - required
  /// </summary>
  public bool moveColumnDown(String columnId,
                             EdgeType? dim,
                             ViewEditorSvsOpts opts){
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "moveColumnDown", version, connId, pageId, parentClsName, accMethodName, new Object [] { (String)columnId, (EdgeType?)dim ,(ViewEditorSvsOpts)opts });
  }

  //moveColumnFirst
  /// <summary> <p>Moves the specified column to be the first within the view.</p>
  /// 
  ///  @param String columnId - required
  /// </summary>
  public bool moveColumnFirst(String columnId, 
                              ViewEditorSvsOpts opts){
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "moveColumnFirst", version, connId, pageId, parentClsName, accMethodName, new Object [] { (String)columnId, (ViewEditorSvsOpts)opts });
  }

  //moveColumnFirst
  /// <summary> <p>Moves the specified column to be the first within the Pivot edge.</p>
  /// 
  ///  @param String columnId - required
  /// </summary>
  public bool moveColumnFirst(String columnId,
                              EdgeType? dim,
                              ViewEditorSvsOpts opts){
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "moveColumnFirst", version, connId, pageId, parentClsName, accMethodName, new Object [] { (String)columnId, (EdgeType?)dim ,(ViewEditorSvsOpts)opts });
  }

  //moveColumnLast
  /// <summary> <p>Moves the specified column to be the last within the view.</p>
  /// 
  ///  @param String columnId - required
  /// </summary>
  public bool moveColumnLast(String columnId, 
                             ViewEditorSvsOpts opts){
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "moveColumnLast", version, connId, pageId, parentClsName, accMethodName, new Object [] { (String)columnId, (ViewEditorSvsOpts)opts });
  }

  //moveColumnLast
  /// <summary> <p>Moves the specified column to be the last within the Pivot edge.</p>
  /// 
  ///  @param String columnId - required
  /// </summary>
  public bool moveColumnLast(String columnId,
                             EdgeType? dim,
                             ViewEditorSvsOpts opts){
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "moveColumnLast", version, connId, pageId, parentClsName, accMethodName, new Object [] { (String)columnId, (EdgeType?)dim ,(ViewEditorSvsOpts)opts });
  }

  /// <summary> <p>Moves the specified collection of columns to another Pivot edge.</p>
  /// 
  /// srcDim - indicates the edge of the specified columns that are being moved
  /// destDim - indicates the edge for the move destination
  /// 
  ///  @param List<String> columnIds - required
  ///  @param Nullable<EdgeType> destDim - required
  /// </summary>
  public void moveColumns(System.Collections.Generic.List<String> columnIds,
                          EdgeType? srcDim,
                          EdgeType? destDim,
                          ViewEditorSvsOpts opts){
     // No result is returned, so a move that the server rejects is not reported to the caller
     // here.
     BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "moveColumns", version, connId, pageId, parentClsName, accMethodName, new Object [] { (System.Collections.Generic.List<String>)columnIds, (EdgeType?)srcDim, (EdgeType?)destDim, (ViewEditorSvsOpts)opts });
  }

  //isSaved
  /// <summary> <p>Indicates whether or not the view has been saved.</p>
  /// </summary>
  public bool isSaved() {
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "isSaved", version, connId, pageId, parentClsName, accMethodName, new Object [] { });
  }

  //setSaved
  /// <summary> <p>Sets the saved state to true or false.</p>
  /// 
  ///  @param Boolean isSaved - required
  /// </summary>
  public void setSaved(Boolean isSaved) {
     BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "setSaved", version, connId, pageId, parentClsName, accMethodName, new Object [] { (Boolean)isSaved });
  }

  //getEditingState
  /// <summary> <p>Allows for capturing the editing state of a given service.</p>
  /// </summary>
  public System.Object getEditingState() {
    // The captured state is returned as an untyped object and should be handed back unchanged to
    // restoreEditingState.
    return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "getEditingState", version, connId, pageId, parentClsName, accMethodName, new Object [] { });
  }

  //restoreEditingState
  /// <summary> <p>Allows for restoring editing state of an editor service. 
  /// Use getEditingState to obtain the captured state.
  /// </p>
  /// 
  ///  @param object capturedState - required
  /// </summary>
  public void restoreEditingState(object capturedState) {
    // capturedState is forwarded as is, with no checks on its type or content.
    BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "restoreEditingState", version, connId, pageId, parentClsName, accMethodName, new Object [] { (System.Object)capturedState });
  }

  //shutdown
  /// <summary> <p>Allows the editing view to be shutdown.</p>
  /// </summary>
  public bool shutdown() {
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "shutdown", version, connId, pageId, parentClsName, accMethodName, new Object [] { });
  }

  //disable
  /// <summary> <p>Allows the current instance of the editing view to be disabled.</p>
  /// </summary>
  public void disable(string message) {
     BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "disable", version, connId, pageId, parentClsName, accMethodName, new Object [] { (System.String)message });
  }

  //supportsAsyncExec
  /// <summary> <p>Indicates whether the service supports asynchronous execution.</p>
  /// </summary>
  public bool supportsAsyncExec() {
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "supportsAsyncExec", version, connId, pageId, parentClsName, accMethodName, new Object [] { });
  }

  /// <summary>  Indicates if the Editor Service API is available.</summary>
  public bool isAvailable() {
    return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "isAvailable", version, connId, pageId, parentClsName, accMethodName, new Object [] { });
  }

  //getServiceName
  /// <summary> <p>Gets the service name for the given editor.</p>
  /// </summary>
  public string getServiceName() {
    return (string)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "getServiceName", version, connId, pageId, parentClsName, accMethodName, new Object [] { });
  }

  /// <summary> <p>Retrieves the value of a configuration option whose key is specified using "dot-notation".</p> 
  /// 
  ///  @param System.String key - required
  /// </summary>
public object getFlattenedConfigProperty(string key){
    // Unlike getConfigProperty, the key here uses dot notation to reach nested options.
    return  BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "getFlattenedConfigProperty", version, connId, pageId, parentClsName, accMethodName, new Object [] { (System.String)key });
  } 

  /// <summary> <p>Retrieves the value of a configuration option.</p> 
  /// 
  ///  @param System.String key - required
  /// </summary>
public object getConfigProperty(string key){
    return  BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvs", "getConfigProperty", version, connId, pageId, parentClsName, accMethodName, new Object [] { (System.String)key });
  }
}//class
} //ns
