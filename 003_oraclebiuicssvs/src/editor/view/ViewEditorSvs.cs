/*
 * Acts as a client-side proxy for a view editor service: each public method forwards its call
 * through the shared BIController singleton's Invoke instead of doing any work locally. Every call
 * sends the same fixed remote class name, the method's own name, the five context fields in a
 * fixed order, and then the caller's arguments in declared order. Invoke's result is cast to the
 * declared return type, returned as a plain object, or discarded for void methods. The class has
 * no mutable state of its own, so calls can come in any order and their effect depends on the
 * remote side.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;

using oracle.bi.ui.cs.svs.editor;

namespace oracle.bi.ui.cs.svs.editor.view {
	
	public class ViewEditorSvs : EditorSvs {
		
		/// <summary>
		/// These five fields are the context sent ahead of every argument list, always in the order
		/// version, connId, pageId, parentClsName, accMethodName; reordering them in any call would
		/// shift every later argument.
		/// </summary>
		private string version;
		private string connId;
		private string pageId;
		private string parentClsName;
		private string accMethodName;
		
		/// <summary>
		/// Leaves all five context fields null, so each forwarded call then sends five nulls as its
		/// context.
		/// </summary>
		public ViewEditorSvs() : base() {
		}
		
		/// <summary>
		/// Stores the values as given, with no checks; the class has no setters, so the context
		/// stays fixed for the instance's lifetime.
		/// </summary>
		public ViewEditorSvs(string version, string connId, string pageId, string parentClsName, string accMethodName) {
			this.version = version;
			this.connId = connId;
			this.pageId = pageId;
			this.parentClsName = parentClsName;
			this.accMethodName = accMethodName;
		}
		
		/// <summary>
		/// A null EdgeType? is boxed as null, so Invoke receives null in that position.
		/// </summary>
		public List<oracle.bi.ui.cs.svs.metadata.IColumn> getViewColumns(oracle.bi.ui.cs.svs.model.EdgeType? p0) {
			// The cast is a reference conversion: a null result comes back as null, and a result
			// of any other type throws InvalidCastException.
			return (List<oracle.bi.ui.cs.svs.metadata.IColumn>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "getViewColumns", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
		}
		
		public List<oracle.bi.ui.cs.svs.metadata.IColumn> getExcludedColumns() {
			return (List<oracle.bi.ui.cs.svs.metadata.IColumn>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "getExcludedColumns", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName);
		}
		
		public List<String> getViewColumnIds(oracle.bi.ui.cs.svs.model.EdgeType? p0) {
			return (List<String>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "getViewColumnIds", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
		}
		
		/// <summary>
		/// The bool is forwarded unchanged as the sixth argument, after the five context values.
		/// </summary>
		public oracle.bi.ui.cs.svs.metadata.IView getViewDefn(bool p0) {
			return (oracle.bi.ui.cs.svs.metadata.IView)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "getViewDefn", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
		}
		
		/// <summary>
		/// The removeColumns overloads share one remote name and differ only in argument count, two
		/// here and three below, with the edge placed between the ids and the options.
		/// </summary>
		public bool removeColumns(List<string> p0, ViewEditorSvsOpts p1) {
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "removeColumns", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1);
		}
		
		public bool removeColumns(List<string> p0, oracle.bi.ui.cs.svs.model.EdgeType? p1, ViewEditorSvsOpts p2) {
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "removeColumns", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1, p2);
		}
		
		/// <summary>
		/// Carries a ClientVersion attribute of 1.2; the bool and EdgeType? overloads below both
		/// send two arguments under the same name and differ only in the first value's runtime
		/// type.
		/// </summary>
		[ClientVersion(1.2)]
		public bool removeAllColumns(bool p0, ViewEditorSvsOpts p1) {
			// The (bool) cast unboxes the result, so a null result throws NullReferenceException
			// and a boxed non-bool throws InvalidCastException; the same holds for every
			// bool-returning method here.
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "removeAllColumns", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1);
		}
		
		public bool removeAllColumns(oracle.bi.ui.cs.svs.model.EdgeType? p0, ViewEditorSvsOpts p1) {
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "removeAllColumns", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1);
		}
		
		/// <summary>
		/// Sends only the options after the context, one argument fewer than the other
		/// removeAllColumns overloads.
		/// </summary>
		public bool removeAllColumns(ViewEditorSvsOpts p0) {
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "removeAllColumns", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
		}
		
		public bool addColumns(List<string> p0, oracle.bi.ui.cs.svs.model.EdgeType? p1, ViewEditorSvsOpts p2) {
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "addColumns", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1, p2);
		}
		/// <summary>
		/// Carries a ClientVersion attribute of 3.0 and adds a bool between the edge and the
		/// options, giving four arguments after the context.
		/// </summary>
		[ClientVersion(3.0)]
		public bool addColumns(List<string> p0, oracle.bi.ui.cs.svs.model.EdgeType? p1, bool p2, ViewEditorSvsOpts p3) {
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "addColumns", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1, p2, p3);
		}
		
		public bool addColumns(List<string> p0, ViewEditorSvsOpts p1) {
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "addColumns", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1);
		}
		
		/// <summary>
		/// Each of the four single-column move operations has two overloads: one sends the column
		/// id and options, the other puts an EdgeType? between them.
		/// </summary>
		public bool moveColumnUp(string p0, ViewEditorSvsOpts p1) {
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "moveColumnUp", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1);
		}
		
		public bool moveColumnUp(string p0, oracle.bi.ui.cs.svs.model.EdgeType? p1, ViewEditorSvsOpts p2) {
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "moveColumnUp", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1, p2);
		}
		
		public bool moveColumnDown(string p0, ViewEditorSvsOpts p1) {
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "moveColumnDown", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1);
		}
		
		public bool moveColumnDown(string p0, oracle.bi.ui.cs.svs.model.EdgeType? p1, ViewEditorSvsOpts p2) {
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "moveColumnDown", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1, p2);
		}
		
		public bool moveColumnFirst(string p0, ViewEditorSvsOpts p1) {
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "moveColumnFirst", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1);
		}
		
		public bool moveColumnFirst(string p0, oracle.bi.ui.cs.svs.model.EdgeType? p1, ViewEditorSvsOpts p2) {
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "moveColumnFirst", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1, p2);
		}
		
		public bool moveColumnLast(string p0, ViewEditorSvsOpts p1) {
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "moveColumnLast", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1);
		}
		
		public bool moveColumnLast(string p0, oracle.bi.ui.cs.svs.model.EdgeType? p1, ViewEditorSvsOpts p2) {
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "moveColumnLast", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1, p2);
		}
		
		/// <summary>
		/// Sends two EdgeType? values in order p1 then p2 after the ids; Invoke's result is
		/// discarded, so the caller gets no success flag, unlike the single-column moves.
		/// </summary>
		public void moveColumns(List<string> p0, oracle.bi.ui.cs.svs.model.EdgeType? p1, oracle.bi.ui.cs.svs.model.EdgeType? p2, ViewEditorSvsOpts p3) {
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "moveColumns", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1, p2, p3);
		}
		
		/// <summary>
		/// isSaved and setSaved both use the same context, so a flag set through one instance is
		/// read back only by calls carrying the same five values.
		/// </summary>
		public bool isSaved() {
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "isSaved", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName);
		}
		
		public void setSaved(bool p0) {
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "setSaved", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
		}
		
		/// <summary>
		/// Returns Invoke's result as an uncast object, so callers get whatever the controller
		/// produced.
		/// </summary>
		public object getEditingState() {
			return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "getEditingState", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName);
		}
		
		/// <summary>
		/// Forwards p0 as given with no conversion; the natural input is a value obtained from
		/// getEditingState with the same context.
		/// </summary>
		public void restoreEditingState(object p0) {
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "restoreEditingState", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
		}
		
		/// <summary>
		/// Returns the remote result through the same unboxing cast as the other bool methods.
		/// </summary>
		public bool shutdown() {
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "shutdown", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName);
		}
		
		/// <summary>
		/// Sends the string argument unchanged; nothing is returned, so the caller cannot tell here
		/// whether the call had any effect.
		/// </summary>
		public void disable(string p0) {
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "disable", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
		}
		
		public bool supportsAsyncExec() {
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "supportsAsyncExec", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName);
		}
		
		public bool isAvailable() {
			return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "isAvailable", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName);
		}
		
		/// <summary>
		/// The (string) cast lets a null result through as null but throws InvalidCastException for
		/// any non-string value.
		/// </summary>
		public string getServiceName() {
			return (string)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "getServiceName", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName);
		}
		
		/// <summary>
		/// Like getConfigProperty below, this returns the raw object from Invoke with no cast, so
		/// the caller must check its type before using it.
		/// </summary>
		public object getFlattenedConfigProperty(string p0) {
			return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "getFlattenedConfigProperty", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
		}
		
		public object getConfigProperty(string p0) {
			return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.ViewEditorSvs", "getConfigProperty", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
		}
	}
}
