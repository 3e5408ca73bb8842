using System;
using System.Collections.Generic;
using System.Linq;
using global::oracle.bi.ui.cs.fwk.service;
using global::oracle.bi.ui.cs.fwk.util;
using global::oracle.bi.ui.cs.svs.metadata;
using global::oracle.bi.ui.cs.svs.model;
using global::oracle.bi.ui.cs.svs.query;

namespace oracle.bi.ui.cs.svs.editor.view.chart
{
    /// <summary>
    /// Client proxy for the server chart editor. Every method forwards its call by name to the
    /// server class through BIController. Each call adds the five context values given to the
    /// constructor, then the method's own arguments in declaration order.
    /// </summary>
    public class ChartEditorSvs : ViewEditorSvs
    {
        /// <summary>
        /// A proxy built with this constructor leaves version, connId, pageId, parentClsName and
        /// accMethodName null, and sends those nulls with every call.
        /// </summary>
        public ChartEditorSvs()
            : base ()
        {
        }

        private string version;
        private string connId;
        private string pageId;
        private string parentClsName;
        private string accMethodName;
        /// <summary>
        /// These five values identify the connection, page and accessor on the server. They are
        /// prepended to every invocation, so every call from this proxy targets the same editor
        /// context.
        /// </summary>
        public ChartEditorSvs(String version, String connId, String pageId, String parentClsName, String accMethodName)
        {
            this.version = version;
            this.connId = connId;
            this.pageId = pageId;
            this.parentClsName = parentClsName;
            this.accMethodName= accMethodName;
        }

        public Object getChartViewDefn(Boolean p0)
        {
            // The method name string is what the server dispatches on. Renaming this C# method
            // does not change the remote call, but changing the string does.
            return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "getChartViewDefn", version, connId, pageId, parentClsName, accMethodName, p0);
        }

        /**
        * Creates a default chart view with data type defaults from result object
        * Creates one <code>IAttributeColumn</code> for every group by attribute and one <code>IMeasureColumn</code> for every measure in the results object
        * If chartViewType is not Specified, server tries to find type that can be used to show the specified columns
        * and calls API finalizeChartEdit
        * Use Subtype overloaded method instead
        *
        * @param svcCtx service context object
        * @param chartViewType Null if server picks type based upon columns
        * @param attrNames
        * @param opts Editor options. null means use defaults
        * @return <code>IChartView</code> 
        */
        [ClientVersion(2.0)]
        public Object createDefaultChartView(String p0, ChartViewType? p1, List<String> p2, ChartEditorSvsOpts p3)
        {
            // This overload also passes p2, so the server tells the two createDefaultChartView
            // overloads apart only by argument count and types. p1 may be null to leave the chart
            // type to the server.
            return (Object) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "createDefaultChartView", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3);
        }

        public Object createDefaultChartView(String p0, ChartViewType? p1, ChartEditorSvsOpts p2)
        {
            return (Object) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "createDefaultChartView", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
        }

        /// <summary>
        /// p2 maps each edge to the column names placed on it. p3 is sent after it as a separate
        /// list argument.
        /// </summary>
        [ClientVersion(2.0)]
        public Object createChartView(String p0, ChartViewType? p1, Dictionary<EdgeType, List<String>> p2, List<String> p3, ChartEditorSvsOpts p4)
        {
            return (Object) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "createChartView", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3, p4);
        }

        public List<ChartViewSubType> getChartViewSubTypes()
        {
            // The result of Invoke is cast directly. If the server returns another type, the cast
            // throws InvalidCastException here.
            return (List<ChartViewSubType>) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "getChartViewSubTypes", version, connId, pageId, parentClsName, accMethodName);
        }

        public ChartViewSubType? getSelectedChartViewSubType()
        {
            // The nullable cast lets a null server result come back as no selected subtype instead
            // of throwing.
            return (ChartViewSubType?) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "getSelectedChartViewSubType", version, connId, pageId, parentClsName, accMethodName);
        }

        public void setSelectedChartViewSubType(ChartViewSubType? p0)
        {
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "setSelectedChartViewSubType", version, connId, pageId, parentClsName, accMethodName, p0);
        }

        [ClientVersion(2.0)]
        public void setChartViewType(ChartViewType? p0, ChartViewSubType? p1)
        {
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "setChartViewType", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }

        /**
        * The chart view must be saved, for changes to take effect
        * 
        * @return current columns of the chart view
        */
        public List<IColumn> getViewColumns(EdgeType? p0)
        {
            // p0 is a nullable edge and is forwarded as is, including when it is null.
            return (List<IColumn>) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "getViewColumns", version, connId, pageId, parentClsName, accMethodName, p0);
        }

        /**
        * The chart view must be saved, for changes to take effect
        * 
        * @return current columns of the chart view
        */
        public List<IColumn> getExcludedColumns()
        {
            return (List<IColumn>) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "getExcludedColumns", version, connId, pageId, parentClsName, accMethodName);
        }

        /**
        * The chart view must be saved, for changes to take effect
        * 
        * @return list of ids of columns currently on the chart view
        */
        public List<String> getViewColumnIds(EdgeType? p0)
        {
            return (List<String>) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "getViewColumnIds", version, connId, pageId, parentClsName, accMethodName, p0);
        }

        public IView getViewDefn(Boolean p0)
        {
            return (IView) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "getViewDefn", version, connId, pageId, parentClsName, accMethodName, p0);
        }

        /**
        * This method can be used to remove one or more columns currently on the edged.
        * 
        * @param columnIds List of Edge Column Ids
        * @return Boolean indicating whether Column Was removed
        */
        public Boolean removeColumns(List<String> p0, ViewEditorSvsOpts p1)
        {
            // The Boolean cast unboxes the server result. A null result throws
            // NullReferenceException instead of returning false.
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "removeColumns", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }

        /**
        * This method can be used to remove one or more columns from the specified tables field
        * 
        * @param columnIds List of Edge Column Ids
        * @param edge Edge to use. Use null for columns in 'excluded' list
        * @return Boolean indicating whether Column Was removed
        */
        public Boolean removeColumns(List<String> p0, EdgeType? p1, ViewEditorSvsOpts p2)
        {
            // A null p1 targets the excluded columns list, as the comment above describes. A null
            // edge is still sent as an argument, so the server receives three arguments, unlike
            // the two-argument overload.
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "removeColumns", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
        }

        /// <summary>
        /// This overload carries a 1.2 version tag and takes a Boolean first.
        /// removeAllColumns(EdgeType?, ...) has the same argument count, so the server tells them
        /// apart by argument type.
        /// </summary>
        [ClientVersion(1.2)]
        public Boolean removeAllColumns(Boolean p0, ViewEditorSvsOpts p1)
        {
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "removeAllColumns", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }

        /**
        * This method can be used to remove one or more columns currently on the edged.
        * 
        * @phase beta
        *
        * @param edge Edge to remove columns from. Specify null for columns in 'excluded' list
        * @return Boolean indicating whether Column Was removed
        */
        public Boolean removeAllColumns(EdgeType? p0, ViewEditorSvsOpts p1)
        {
            // Passing null for p0 sends a null edge. Those columns resolve to the excluded list,
            // not to all edges.
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "removeAllColumns", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }

        /**
        * This method can be used to remove one or more columns from all the edged.
        * 
        * @return Boolean indicating whether Column Was removed
        */
        public Boolean removeAllColumns(ViewEditorSvsOpts p0)
        {
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "removeAllColumns", version, connId, pageId, parentClsName, accMethodName, p0);
        }

        /**
        * Can be used to add one Column to the end of a list of columns on the Table's specified edge. If Column already Exists its a noop 
        * @param columnIds List of Edge Column Ids
        * @param edge The Edge Type to add columns to
        * @return Boolean indicating whether Columns were added
        */
        public Boolean addColumns(List<String> p0, EdgeType? p1, ViewEditorSvsOpts p2)
        {
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "addColumns", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
        }

        /**
        * Can be used to add one Column to the end of a list of columns on the Table's specified edge. If Column already Exists its a noop 
        * @param columnIds List of Edge Column Ids
        * @param edge The Edge Type to add columns to
        * @param isStatic To add measures at the specified index, isStatic flag needs to be on. When there are several Pie charts and a measure is to be added in all a separate call needs to be made for each chart 
        * @return Boolean indicating whether Columns were added
        */
        [ClientVersion(3.0)]
        public Boolean addColumns(List<String> p0, EdgeType? p1, Boolean p2, ViewEditorSvsOpts p3)
        {
            // This overload is tagged 3.0. p2 is the isStatic flag placed between the edge and the
            // options.
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "addColumns", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3);
        }

        /**
        * Can be used to add one Column to the end of a list of columns on the Table's specified edge. If Column already Exists its a noop 
        * @param columnIds List of Edge Column Ids
        * @return Boolean indicating whether Columns were added
        */
        public Boolean addColumns(List<String> p0, ViewEditorSvsOpts p1)
        {
            // With no edge argument, the server chooses the target edge.
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "addColumns", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }

        /**
        * This method moves a column up one space within its designated edge
        * @param columnId columnId of the Column to Move
        * @return Boolean indicating whether it succeeded
        */
        public Boolean moveColumnUp(String p0, ViewEditorSvsOpts p1)
        {
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "moveColumnUp", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }

        /**
        * This method can be used to move a column up one space within its designated edge
        * @param columnId columnId of the Column to Move
        * @param edge The Edge to Move Column Up in
        * @return Boolean indicating whether it succeeded
        */
        public Boolean moveColumnUp(String p0, EdgeType? p1, ViewEditorSvsOpts p2)
        {
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "moveColumnUp", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
        }

        /**
        * This method can be used to move a column down one space within its designated edge
        * @param columnId columnId of the Column to Move
        * @return Boolean indicating whether it succeeded
        */
        public Boolean moveColumnDown(String p0, ViewEditorSvsOpts p1)
        {
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "moveColumnDown", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }

        /**
        * This method can be used to move a column down one space within the specified edge
        * @param columnId columnId of the Column to Move
        * @param edge The Edge to Move Column Down in
        * @return Boolean indicating whether it succeeded
        */
        public Boolean moveColumnDown(String p0, EdgeType? p1, ViewEditorSvsOpts p2)
        {
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "moveColumnDown", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
        }

        /**
        * This method can be used to move the specified Column to the first position in its designated edge
        * @param columnId columnId of the Column to Move
        * @return Boolean indicating whether it succeeded
        */
        public Boolean moveColumnFirst(String p0, ViewEditorSvsOpts p1)
        {
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "moveColumnFirst", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }

        /**
        * This method can be used to move the specified Column to the first position in the specified edge
        * @param columnId columnId of the Column to Move
        * @param edge The Edge to Move Column in to First Position
        * @return Boolean indicating whether it succeeded
        */
        public Boolean moveColumnFirst(String p0, EdgeType? p1, ViewEditorSvsOpts p2)
        {
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "moveColumnFirst", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
        }

        /**
        * This method can be used to Move the specified Column to the Last position in its designated egde
        * @param columnId columnId of the Column to Move
        * @return Boolean indicating whether it succeeded
        */
        public Boolean moveColumnLast(String p0, ViewEditorSvsOpts p1)
        {
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "moveColumnLast", version, connId, pageId, parentClsName, accMethodName, p0, p1);
        }

        /**
        * This method can be used to move the specified column to the last position in the specified edge
        * @param columnId columnId of the Column to Move
        * @param edge The Edge to Move Column in to Last Position
        * @return Boolean indicating whether it succeeded
        */
        public Boolean moveColumnLast(String p0, EdgeType? p1, ViewEditorSvsOpts p2)
        {
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "moveColumnLast", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
        }

        /**
        * This method can be used to move columns from one edge to another
        * @phase beta
        *
        * @param columnIds list of columnId of the Columns to Move
        * @param fromEdge The Edge Column to move from
        * @param toEdge The Edge to move column to
        */
        public void moveColumns(List<String> p0, EdgeType? p1, EdgeType? p2, ViewEditorSvsOpts p3)
        {
            // No result is returned, so a failed move can only surface as an exception from
            // Invoke.
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "moveColumns", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3);
        }

        public Boolean isSaved()
        {
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "isSaved", version, connId, pageId, parentClsName, accMethodName);
        }

        public void setSaved(Boolean p0)
        {
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "setSaved", version, connId, pageId, parentClsName, accMethodName, p0);
        }

        /**
        * Get Current Module Editing State
        * 
        * @return object handle to Editing State that can be passed back to restore editing state
        */
        public Object getEditingState()
        {
            return (Object) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "getEditingState", version, connId, pageId, parentClsName, accMethodName);
        }

        /**
        * Restore Editing State
        *
        * @param editingState object Handle to Editing State Object previously returned from getEditingState
        */
        public void restoreEditingState(Object p0)
        {
            // p0 should be an object previously returned by getEditingState. It is sent back to
            // the server unchanged.
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "restoreEditingState", version, connId, pageId, parentClsName, accMethodName, p0);
        }

        /**
        * @return true if nanserver continues processing, false otherwise
        */
        public Boolean shutdown()
        {
            // The return value is the server's answer to whether it keeps processing after the
            // shutdown request.
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "shutdown", version, connId, pageId, parentClsName, accMethodName);
        }

        public void disable(String p0)
        {
            BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "disable", version, connId, pageId, parentClsName, accMethodName, p0);
        }

        public Boolean supportsAsyncExec()
        {
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "supportsAsyncExec", version, connId, pageId, parentClsName, accMethodName);
        }

        /**
        * @return true if service is available, false otherwise (version mismatch, nse is shutting down etc).
        */
        public Boolean isAvailable()
        {
            // A false result covers cases like a version mismatch, according to the comment above.
            // Callers can check this before other calls.
            return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "isAvailable", version, connId, pageId, parentClsName, accMethodName);
        }

        public String getServiceName()
        {
            return (String) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "getServiceName", version, connId, pageId, parentClsName, accMethodName);
        }

        /**
        * Get a flatten configuration property value
        */
        public Object getFlattenedConfigProperty(String p0)
        {
            // The property name is sent as given. The returned object's type depends on the
            // property, so callers must cast it themselves.
            return (Object) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "getFlattenedConfigProperty", version, connId, pageId, parentClsName, accMethodName, p0);
        }

        /**
        * Get a configuration property value
        */
        public Object getConfigProperty(String p0)
        {
            return (Object) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.chart.ChartEditorSvs", "getConfigProperty", version, connId, pageId, parentClsName, accMethodName, p0);
        }
    }
}
