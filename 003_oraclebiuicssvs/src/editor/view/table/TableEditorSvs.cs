/*
 * Client-side proxy for a table view editor. Every method calls Invoke on the object returned by
 * BIController.GetInstance(), passing a fixed target class name, its own method name, the five
 * context strings held in the fields, and then its own arguments in order. Results come back as
 * object and are cast to the declared return type, and void methods drop whatever Invoke returns.
 * The five fields are set only by the constructor, so an instance keeps one context for its whole
 * life. Overloads differ only in how many arguments follow the context strings.
 */
using System;
using System.Collections.Generic;

using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;

using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.metadata.table;

namespace oracle.bi.ui.cs.svs.editor.view.table
{
	public class TableEditorSvs : ViewEditorSvs
	{
		/// <summary>
		/// Context values sent ahead of each call's own arguments, always in the order version,
		/// connId, pageId, parentClsName, accMethodName.
		/// </summary>
		private String version;
		private String connId;
		private String pageId;
		private String parentClsName;
		private String accMethodName;
	
		/// <summary>
		/// Leaves all five context fields null, so every later call sends five null context
		/// arguments.
		/// </summary>
		public TableEditorSvs()
		{}

		/// <summary>
		/// Stores the context as given, without checks; null or empty strings are passed on
		/// unchanged in every later call.
		/// </summary>
		public TableEditorSvs(String version, String connId, String pageId, String parentClsName, String accMethodName)
		{
			this.version=version;
			this.connId=connId;
			this.pageId=pageId;
			this.parentClsName=parentClsName;
			this.accMethodName=accMethodName;
		}

		/// <summary>
		/// The Boolean is boxed and sent after the context. The cast to ITableView throws
		/// InvalidCastException if Invoke returns an object of another type, while a null result
		/// passes through as null.
		/// </summary>
		public  ITableView getTableViewDefn ( Boolean param0 ) 
		{
			return (ITableView) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "getTableViewDefn", version, connId, pageId, parentClsName, accMethodName, param0);
		}	

		/// <summary>
		/// Has no arguments of its own, so only the two names and the five context strings reach
		/// Invoke.
		/// </summary>
		public List<IColumn> getTableColumns ( ) 
		{
			return (List<IColumn>) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "getTableColumns", version, connId, pageId, parentClsName, accMethodName);
		}	

		/// <summary>
		/// Three-argument form of createDefaultTableView; the list and the options object go to
		/// Invoke as they are, without being copied or checked here.
		/// </summary>
		[ClientVersion(2.0)]
		public  ITableView createDefaultTableView ( String param0, List<String> param1, TableEditorSvsOpts param2 ) 
		{
			return (ITableView) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "createDefaultTableView", version, connId, pageId, parentClsName, accMethodName, param0, param1, param2);
		}	

		/// <summary>
		/// Sends the same method name as the three-argument overload with one argument fewer, so
		/// the list of strings is left out rather than sent as null.
		/// </summary>
		public  ITableView createDefaultTableView ( String param0, TableEditorSvsOpts param1 ) 
		{
			return (ITableView) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "createDefaultTableView", version, connId, pageId, parentClsName, accMethodName, param0, param1);
		}	

		/// <summary>
		/// A Nullable&lt;EdgeType&gt; with no value boxes to a null reference, so Invoke sees null
		/// in that slot rather than an EdgeType.
		/// </summary>
		public List<EditorModel__SummaryType> getTableColumnsSummaryModel ( System.Nullable<EdgeType> param0 ) 
		{
			return (List<EditorModel__SummaryType>) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "getTableColumnsSummaryModel", version, connId, pageId, parentClsName, accMethodName, param0);
		}	

		/// <summary>
		/// Invoke's return value is dropped; the edge, the column string and the flag follow the
		/// context in that order.
		/// </summary>
		public void enableTableColumnSummary ( System.Nullable<EdgeType> param0, String param1, Boolean param2 ) 
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "enableTableColumnSummary", version, connId, pageId, parentClsName, accMethodName, param0, param1, param2);
		}	

		public void enableTableEdgeSummary ( System.Nullable<EdgeType> param0, Boolean param1 ) 
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "enableTableEdgeSummary", version, connId, pageId, parentClsName, accMethodName, param0, param1);
		}	

		public List<IColumn> getViewColumns ( System.Nullable<EdgeType> param0 ) 
		{
			return (List<IColumn>) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "getViewColumns", version, connId, pageId, parentClsName, accMethodName, param0);
		}	

		public List<IColumn> getExcludedColumns ( ) 
		{
			return (List<IColumn>) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "getExcludedColumns", version, connId, pageId, parentClsName, accMethodName);
		}	

		/// <summary>
		/// A non-null result of any other type, including a list with a different element type,
		/// makes this cast throw InvalidCastException.
		/// </summary>
		public List<String> getViewColumnIds ( System.Nullable<EdgeType> param0 ) 
		{
			return (List<String>) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "getViewColumnIds", version, connId, pageId, parentClsName, accMethodName, param0);
		}	

		/// <summary>
		/// Same argument layout as getTableViewDefn, but the cast is only to IView, so any object
		/// implementing IView is accepted.
		/// </summary>
		public  IView getViewDefn ( Boolean param0 ) 
		{
			return (IView) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "getViewDefn", version, connId, pageId, parentClsName, accMethodName, param0);
		}	

		/// <summary>
		/// Unboxing to Boolean throws NullReferenceException if Invoke returns null and
		/// InvalidCastException for a non-Boolean, so false has to arrive as a boxed false.
		/// </summary>
		public bool removeColumns ( List<String> param0, ViewEditorSvsOpts param1 ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "removeColumns", version, connId, pageId, parentClsName, accMethodName, param0, param1);
		}	

		public bool removeColumns ( List<String> param0, System.Nullable<EdgeType> param1, ViewEditorSvsOpts param2 ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "removeColumns", version, connId, pageId, parentClsName, accMethodName, param0, param1, param2);
		}	

		/// <summary>
		/// The three removeAllColumns overloads share one method name; this one sends a Boolean
		/// where the next one sends a nullable edge, and both end with the options.
		/// </summary>
		[ClientVersion(1.2)]
		public bool removeAllColumns ( Boolean param0, ViewEditorSvsOpts param1 ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "removeAllColumns", version, connId, pageId, parentClsName, accMethodName, param0, param1);
		}	

		public bool removeAllColumns ( System.Nullable<EdgeType> param0, ViewEditorSvsOpts param1 ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "removeAllColumns", version, connId, pageId, parentClsName, accMethodName, param0, param1);
		}	

		/// <summary>
		/// Sends only the options after the context, one argument fewer than the other two
		/// overloads.
		/// </summary>
		public bool removeAllColumns ( ViewEditorSvsOpts param0 ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "removeAllColumns", version, connId, pageId, parentClsName, accMethodName, param0);
		}	

		public bool addColumns ( List<String> param0, System.Nullable<EdgeType> param1, ViewEditorSvsOpts param2 ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "addColumns", version, connId, pageId, parentClsName, accMethodName, param0, param1, param2);
		}	

		/// <summary>
		/// Four-argument form of addColumns; the extra Boolean sits between the edge and the
		/// options.
		/// </summary>
		[ClientVersion(3.0)]
		public bool addColumns ( List<String> param0, System.Nullable<EdgeType> param1, Boolean param2, ViewEditorSvsOpts param3 ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "addColumns", version, connId, pageId, parentClsName, accMethodName, param0, param1, param2, param3);
		}	

		/// <summary>
		/// Shortest addColumns form: no edge slot is sent at all, which is not the same as sending
		/// a null edge through the three-argument overload.
		/// </summary>
		public bool addColumns ( List<String> param0, ViewEditorSvsOpts param1 ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "addColumns", version, connId, pageId, parentClsName, accMethodName, param0, param1);
		}	

		/// <summary>
		/// Moves one column named by a single string; the moveColumnDown, moveColumnFirst and
		/// moveColumnLast pairs below follow the same two- and three-argument pattern.
		/// </summary>
		public bool moveColumnUp ( String param0, ViewEditorSvsOpts param1 ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "moveColumnUp", version, connId, pageId, parentClsName, accMethodName, param0, param1);
		}	

		public bool moveColumnUp ( String param0, System.Nullable<EdgeType> param1, ViewEditorSvsOpts param2 ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "moveColumnUp", version, connId, pageId, parentClsName, accMethodName, param0, param1, param2);
		}	

		public bool moveColumnDown ( String param0, ViewEditorSvsOpts param1 ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "moveColumnDown", version, connId, pageId, parentClsName, accMethodName, param0, param1);
		}	

		public bool moveColumnDown ( String param0, System.Nullable<EdgeType> param1, ViewEditorSvsOpts param2 ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "moveColumnDown", version, connId, pageId, parentClsName, accMethodName, param0, param1, param2);
		}	

		public bool moveColumnFirst ( String param0, ViewEditorSvsOpts param1 ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "moveColumnFirst", version, connId, pageId, parentClsName, accMethodName, param0, param1);
		}	

		public bool moveColumnFirst ( String param0, System.Nullable<EdgeType> param1, ViewEditorSvsOpts param2 ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "moveColumnFirst", version, connId, pageId, parentClsName, accMethodName, param0, param1, param2);
		}	

		public bool moveColumnLast ( String param0, ViewEditorSvsOpts param1 ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "moveColumnLast", version, connId, pageId, parentClsName, accMethodName, param0, param1);
		}	

		public bool moveColumnLast ( String param0, System.Nullable<EdgeType> param1, ViewEditorSvsOpts param2 ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "moveColumnLast", version, connId, pageId, parentClsName, accMethodName, param0, param1, param2);
		}	

		/// <summary>
		/// Unlike the single-column moves this returns nothing, and it sends two separate nullable
		/// edges, each boxed to null when it has no value.
		/// </summary>
		public void moveColumns ( List<String> param0, System.Nullable<EdgeType> param1, System.Nullable<EdgeType> param2, ViewEditorSvsOpts param3 ) 
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "moveColumns", version, connId, pageId, parentClsName, accMethodName, param0, param1, param2, param3);
		}	

		/// <summary>
		/// Nothing is cached locally, so each call to this method makes a new Invoke.
		/// </summary>
		public bool isSaved ( ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "isSaved", version, connId, pageId, parentClsName, accMethodName);
		}	

		public void setSaved ( Boolean param0 ) 
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "setSaved", version, connId, pageId, parentClsName, accMethodName, param0);
		}	

		/// <summary>
		/// The state comes back as a plain object with no narrowing cast, and restoreEditingState
		/// also takes an object, so this value can be passed straight back to it.
		/// </summary>
		public Object getEditingState ( ) 
		{
			return (Object) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "getEditingState", version, connId, pageId, parentClsName, accMethodName);
		}	

		public void restoreEditingState ( Object param0 ) 
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "restoreEditingState", version, connId, pageId, parentClsName, accMethodName, param0);
		}	

		/// <summary>
		/// Sends only the context and does not clear the fields, so this object can still make
		/// further calls afterwards.
		/// </summary>
		public bool shutdown ( ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "shutdown", version, connId, pageId, parentClsName, accMethodName);
		}	

		public void disable ( String param0 ) 
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "disable", version, connId, pageId, parentClsName, accMethodName, param0);
		}	

		public bool supportsAsyncExec ( ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "supportsAsyncExec", version, connId, pageId, parentClsName, accMethodName);
		}	

		public bool isAvailable ( ) 
		{
			return (Boolean) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "isAvailable", version, connId, pageId, parentClsName, accMethodName);
		}	

		public String getServiceName ( ) 
		{
			return (String) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "getServiceName", version, connId, pageId, parentClsName, accMethodName);
		}	

		/// <summary>
		/// Both config lookups send one string key and return the raw object without a cast, so
		/// callers have to check its type themselves.
		/// </summary>
		public Object getFlattenedConfigProperty ( String param0 ) 
		{
			return (Object) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "getFlattenedConfigProperty", version, connId, pageId, parentClsName, accMethodName, param0);
		}	

		/// <summary>
		/// Same argument layout as getFlattenedConfigProperty; only the method name sent differs.
		/// </summary>
		public Object getConfigProperty ( String param0 ) 
		{
			return (Object) BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvs", "getConfigProperty", version, connId, pageId, parentClsName, accMethodName, param0);
		}	
	}
}
