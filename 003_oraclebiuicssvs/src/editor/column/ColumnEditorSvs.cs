/*
 * A client proxy for a remote column editor service, adding column-specific calls to the editor
 * methods. Every method sends the column editor's remote class name, the method name and five
 * context strings, then its own arguments, through the BIController singleton. The class keeps its
 * own copies of the five context values, set by its constructor, and its calls send those copies.
 * getColumnDisplayFormat casts the remote result to DisplayFormat, so a result of another type
 * throws at the cast.
 */
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.svs.editor;

namespace oracle.bi.ui.cs.svs.editor.column
{
    public class ColumnEditorSvs : EditorSvs
    {

    	// fieldMembers
    	private string version;

    	private string connId;

    	private string pageId;

    	private string parentClsName;

    	private string accMethodName;

	public
	ColumnEditorSvs()
	{

	}

	public
	ColumnEditorSvs(string version, string connId, string pageId, string parentClsName, string accMethodName)
	{

		// The values are stored here once and sent unchanged as the leading arguments of every
		// call in this class.
		this.version = version;
			
		this.connId = connId;
			
		this.pageId = pageId;
			
		this.parentClsName = parentClsName;
			
		this.accMethodName = accMethodName;
	}


	//method members

	public oracle.bi.ui.cs.svs.metadata.format.DisplayFormat
	getColumnDisplayFormat(string p0, bool p1)
	{	return (oracle.bi.ui.cs.svs.metadata.format.DisplayFormat)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.column.ColumnEditorSvs", "getColumnDisplayFormat", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1);
	}

	/// <summary>
	/// Both string arguments are appended after the context strings in declaration order, p0 then
	/// p1, and nothing is returned.
	/// </summary>
	public void
	setColumnName(string p0, string p1)
	{	BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.column.ColumnEditorSvs", "setColumnName", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1);
	}

	/// <summary>
	/// This call has the same shape as setColumnName: two strings after the context strings and no
	/// result.
	/// </summary>
	public void
	setFormulaString(string p0, string p1)
	{	BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.column.ColumnEditorSvs", "setFormulaString", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0, p1);
	}

	/// <summary>
	/// This repeats the editor calls but names the column editor's remote class, so the remote side
	/// is addressed as the column editor service.
	/// </summary>
	public bool
	isSaved()
	{	return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.column.ColumnEditorSvs", "isSaved", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName);
	}

	public void
	setSaved(bool p0)
	{	BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.column.ColumnEditorSvs", "setSaved", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
	}

	public object
	getEditingState()
	{	return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.column.ColumnEditorSvs", "getEditingState", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName);
	}

	public void
	restoreEditingState(object p0)
	{	BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.column.ColumnEditorSvs", "restoreEditingState", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
	}

	/// <summary>
	/// The result is unboxed to bool, so a null result throws at the cast.
	/// </summary>
	public bool
	shutdown()
	{	return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.column.ColumnEditorSvs", "shutdown", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName);
	}

	public void
	disable(string p0)
	{	BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.column.ColumnEditorSvs", "disable", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
	}

	public bool
	supportsAsyncExec()
	{	return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.column.ColumnEditorSvs", "supportsAsyncExec", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName);
	}

	/// <summary>
	/// As with shutdown, a null or non-boolean remote result throws when cast to bool.
	/// </summary>
	public bool
	isAvailable()
	{	return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.column.ColumnEditorSvs", "isAvailable", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName);
	}

	public string
	getServiceName()
	{	return (string)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.column.ColumnEditorSvs", "getServiceName", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName);
	}

	/// <summary>
	/// The flattened and plain config lookups differ only in the remote method name, and both
	/// return the raw object uncast.
	/// </summary>
	public object
	getFlattenedConfigProperty(string p0)
	{	return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.column.ColumnEditorSvs", "getFlattenedConfigProperty", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
	}

	public object
	getConfigProperty(string p0)
	{	return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.column.ColumnEditorSvs", "getConfigProperty", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
	}

    }
}
