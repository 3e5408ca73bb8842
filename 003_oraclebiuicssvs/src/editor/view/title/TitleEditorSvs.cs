/*
 * Forwards every title-editor operation through the singleton returned by
 * BIController.GetInstance(), so this class keeps no editor state of its own beyond five context
 * strings. Each public method builds one Invoke call from the same parts: a fixed fully qualified
 * type-name string, its own method name as a string, the five stored context strings in a fixed
 * order, and its arguments packed into an object array. Results come back as object and are cast
 * here to the declared return type, while void methods discard whatever Invoke returns. Overloads
 * share one method-name string and differ only in the length and contents of that argument array.
 */
namespace oracle.bi.ui.cs.svs.editor.view.title {
	/// <summary>
	/// Derives from ViewEditorSvs, but none of the members shown call into the base class; every
	/// behaviour goes through Invoke.
	/// </summary>
	public class TitleEditorSvs : ViewEditorSvs {

		/// <summary>
		/// The five fields are assigned only in the five-argument constructor and never changed
		/// afterwards, so an instance always addresses the same context; every method passes them
		/// to Invoke in this order.
		/// </summary>
		private string version;
		private string connId;
		private string pageId;
		private string parentClsName;
		private string accMethodName;

		/// <summary>
		/// Leaves all five context fields null, and those nulls are then passed to every Invoke
		/// call made through this instance.
		/// </summary>
		public TitleEditorSvs() {
		}

		/// <summary>
		/// Stores the five values as given, without checks; null or empty strings are kept and
		/// forwarded unchanged.
		/// </summary>
		public TitleEditorSvs(string version, string connId, string pageId, string parentClsName, string accMethodName) {
			this.version = version;
			this.connId = connId;
			this.pageId = pageId;
			this.parentClsName = parentClsName;
			this.accMethodName = accMethodName;
		}

		/// <summary>
		/// Sends the title as the single array element and ignores Invoke's result, so nothing here
		/// reports whether the title was applied.
		/// </summary>
		public void setReportTitle(string param0) {
			oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "setReportTitle", version, connId, pageId, parentClsName, accMethodName, new object[] { param0 });
		}

		/// <summary>
		/// An empty object array is sent, not null; casting the result to string yields null if
		/// Invoke returns null and throws InvalidCastException for any other type.
		/// </summary>
		public string getReportTitle() {
			return (string)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "getReportTitle", version, connId, pageId, parentClsName, accMethodName, new object[0]);
		}

		/// <summary>
		/// A null EdgeType? boxes to a null element, so the array then holds a single null with no
		/// type information attached.
		/// </summary>
		public System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.IColumn> getViewColumns(oracle.bi.ui.cs.svs.model.EdgeType? param0) {
			return (System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.IColumn>)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "getViewColumns", version, connId, pageId, parentClsName, accMethodName, new object[] { param0 });
		}

		/// <summary>
		/// A null result stays null after the cast, while a result of any other type throws
		/// InvalidCastException.
		/// </summary>
		public System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.IColumn> getExcludedColumns() {
			return (System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.IColumn>)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "getExcludedColumns", version, connId, pageId, parentClsName, accMethodName, new object[0]);
		}

		/// <summary>
		/// Returns ids as strings rather than IColumn objects, using the same one-element array
		/// layout as getViewColumns.
		/// </summary>
		public System.Collections.Generic.List<string> getViewColumnIds(oracle.bi.ui.cs.svs.model.EdgeType? param0) {
			return (System.Collections.Generic.List<string>)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "getViewColumnIds", version, connId, pageId, parentClsName, accMethodName, new object[] { param0 });
		}

		/// <summary>
		/// The flag is boxed into the array; its meaning is decided by whatever handles the Invoke
		/// call, not here.
		/// </summary>
		public oracle.bi.ui.cs.svs.metadata.IView getViewDefn(bool param0) {
			return (oracle.bi.ui.cs.svs.metadata.IView)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "getViewDefn", version, connId, pageId, parentClsName, accMethodName, new object[] { param0 });
		}

		/// <summary>
		/// The result is unboxed to bool, so a null from Invoke throws NullReferenceException and a
		/// non-bool result throws InvalidCastException; this holds for every bool-returning method
		/// below.
		/// </summary>
		public bool removeColumns(System.Collections.Generic.List<string> param0, ViewEditorSvsOpts param1) {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "removeColumns", version, connId, pageId, parentClsName, accMethodName, new object[] { param0, param1 });
		}

		/// <summary>
		/// Shares its method-name string with the two-argument overload; only the array length,
		/// three instead of two, tells the calls apart.
		/// </summary>
		public bool removeColumns(System.Collections.Generic.List<string> param0, oracle.bi.ui.cs.svs.model.EdgeType? param1, ViewEditorSvsOpts param2) {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "removeColumns", version, connId, pageId, parentClsName, accMethodName, new object[] { param0, param1, param2 });
		}

		/// <summary>
		/// Tagged with ClientVersion 1.2, but the call is built exactly like the untagged
		/// overloads. Its two-element array has the same length as the EdgeType? overload that
		/// follows, so both send the same name and arity and differ only in the first element's
		/// type.
		/// </summary>
		[oracle.bi.ui.cs.fwk.util.ClientVersion(new double[] { 1.2 })]
		public bool removeAllColumns(bool param0, ViewEditorSvsOpts param1) {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "removeAllColumns", version, connId, pageId, parentClsName, accMethodName, new object[] { param0, param1 });
		}

		/// <summary>
		/// When param0 is null the first element is null, so the array carries no type that
		/// separates it from the bool overload's array.
		/// </summary>
		public bool removeAllColumns(oracle.bi.ui.cs.svs.model.EdgeType? param0, ViewEditorSvsOpts param1) {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "removeAllColumns", version, connId, pageId, parentClsName, accMethodName, new object[] { param0, param1 });
		}

		/// <summary>
		/// Sends only the options object, giving the one-element form of removeAllColumns.
		/// </summary>
		public bool removeAllColumns(ViewEditorSvsOpts param0) {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "removeAllColumns", version, connId, pageId, parentClsName, accMethodName, new object[] { param0 });
		}

		/// <summary>
		/// Ids, edge and options go in that order; reordering the array would change which value
		/// lands in each argument slot.
		/// </summary>
		public bool addColumns(System.Collections.Generic.List<string> param0, oracle.bi.ui.cs.svs.model.EdgeType? param1, ViewEditorSvsOpts param2) {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "addColumns", version, connId, pageId, parentClsName, accMethodName, new object[] { param0, param1, param2 });
		}

		/// <summary>
		/// Tagged with ClientVersion 3; adds a bool between the edge and the options, making a
		/// four-element array.
		/// </summary>
		[oracle.bi.ui.cs.fwk.util.ClientVersion(new double[] { 3 })]
		public bool addColumns(System.Collections.Generic.List<string> param0, oracle.bi.ui.cs.svs.model.EdgeType? param1, bool param2, ViewEditorSvsOpts param3) {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "addColumns", version, connId, pageId, parentClsName, accMethodName, new object[] { param0, param1, param2, param3 });
		}

		/// <summary>
		/// Without an edge the array holds two elements, ids first and options second.
		/// </summary>
		public bool addColumns(System.Collections.Generic.List<string> param0, ViewEditorSvsOpts param1) {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "addColumns", version, connId, pageId, parentClsName, accMethodName, new object[] { param0, param1 });
		}

		/// <summary>
		/// Each move method comes in a pair: this form sends id and options, the other also carries
		/// an edge between them; both return the unboxed bool described above.
		/// </summary>
		public bool moveColumnUp(string param0, ViewEditorSvsOpts param1) {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "moveColumnUp", version, connId, pageId, parentClsName, accMethodName, new object[] { param0, param1 });
		}

		public bool moveColumnUp(string param0, oracle.bi.ui.cs.svs.model.EdgeType? param1, ViewEditorSvsOpts param2) {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "moveColumnUp", version, connId, pageId, parentClsName, accMethodName, new object[] { param0, param1, param2 });
		}

		public bool moveColumnDown(string param0, ViewEditorSvsOpts param1) {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "moveColumnDown", version, connId, pageId, parentClsName, accMethodName, new object[] { param0, param1 });
		}

		public bool moveColumnDown(string param0, oracle.bi.ui.cs.svs.model.EdgeType? param1, ViewEditorSvsOpts param2) {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "moveColumnDown", version, connId, pageId, parentClsName, accMethodName, new object[] { param0, param1, param2 });
		}

		public bool moveColumnFirst(string param0, ViewEditorSvsOpts param1) {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "moveColumnFirst", version, connId, pageId, parentClsName, accMethodName, new object[] { param0, param1 });
		}

		public bool moveColumnFirst(string param0, oracle.bi.ui.cs.svs.model.EdgeType? param1, ViewEditorSvsOpts param2) {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "moveColumnFirst", version, connId, pageId, parentClsName, accMethodName, new object[] { param0, param1, param2 });
		}

		public bool moveColumnLast(string param0, ViewEditorSvsOpts param1) {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "moveColumnLast", version, connId, pageId, parentClsName, accMethodName, new object[] { param0, param1 });
		}

		public bool moveColumnLast(string param0, oracle.bi.ui.cs.svs.model.EdgeType? param1, ViewEditorSvsOpts param2) {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "moveColumnLast", version, connId, pageId, parentClsName, accMethodName, new object[] { param0, param1, param2 });
		}

		/// <summary>
		/// Two separate nullable edges are sent in the order given, followed by the options; any
		/// result from Invoke is discarded.
		/// </summary>
		public void moveColumns(System.Collections.Generic.List<string> param0, oracle.bi.ui.cs.svs.model.EdgeType? param1, oracle.bi.ui.cs.svs.model.EdgeType? param2, ViewEditorSvsOpts param3) {
			oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "moveColumns", version, connId, pageId, parentClsName, accMethodName, new object[] { param0, param1, param2, param3 });
		}

		/// <summary>
		/// Each call goes through Invoke again, so the value is never cached here and can differ
		/// between calls.
		/// </summary>
		public bool isSaved() {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "isSaved", version, connId, pageId, parentClsName, accMethodName, new object[0]);
		}

		/// <summary>
		/// Sends the flag and discards the result, so a later isSaved call is the only way to see
		/// the stored value.
		/// </summary>
		public void setSaved(bool param0) {
			oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "setSaved", version, connId, pageId, parentClsName, accMethodName, new object[] { param0 });
		}

		/// <summary>
		/// Returns Invoke's result without a cast, so the caller receives whatever object came
		/// back, null included.
		/// </summary>
		public object getEditingState() {
			return oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "getEditingState", version, connId, pageId, parentClsName, accMethodName, new object[0]);
		}

		/// <summary>
		/// Passes the object unchanged as the only array element; its type is not checked here.
		/// </summary>
		public void restoreEditingState(object param0) {
			oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "restoreEditingState", version, connId, pageId, parentClsName, accMethodName, new object[] { param0 });
		}

		/// <summary>
		/// The fields stay set afterwards, so later calls on this instance still build and send
		/// Invoke requests; nothing here blocks them.
		/// </summary>
		public bool shutdown() {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "shutdown", version, connId, pageId, parentClsName, accMethodName, new object[0]);
		}

		/// <summary>
		/// The string is forwarded as the single argument and any result is dropped.
		/// </summary>
		public void disable(string param0) {
			oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "disable", version, connId, pageId, parentClsName, accMethodName, new object[] { param0 });
		}

		/// <summary>
		/// Sends an empty argument array and unboxes the bool result under the same rules as
		/// removeColumns.
		/// </summary>
		public bool supportsAsyncExec() {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "supportsAsyncExec", version, connId, pageId, parentClsName, accMethodName, new object[0]);
		}

		/// <summary>
		/// Queried through Invoke on every call rather than stored here.
		/// </summary>
		public bool isAvailable() {
			return (bool)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "isAvailable", version, connId, pageId, parentClsName, accMethodName, new object[0]);
		}

		/// <summary>
		/// The cast gives null for a null result and throws InvalidCastException for a non-string
		/// result.
		/// </summary>
		public string getServiceName() {
			return (string)oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "getServiceName", version, connId, pageId, parentClsName, accMethodName, new object[0]);
		}

		/// <summary>
		/// Both property getters send the key as a one-element array and return the raw object
		/// uncast; they differ only in the method-name string.
		/// </summary>
		public object getFlattenedConfigProperty(string param0) {
			return oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "getFlattenedConfigProperty", version, connId, pageId, parentClsName, accMethodName, new object[] { param0 });
		}

		public object getConfigProperty(string param0) {
			return oracle.bi.ui.cs.fwk.service.BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.view.title.TitleEditorSvs", "getConfigProperty", version, connId, pageId, parentClsName, accMethodName, new object[] { param0 });
		}
	}
}
