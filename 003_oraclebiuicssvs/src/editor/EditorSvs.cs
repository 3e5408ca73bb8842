/*
 * A client proxy for a remote editor service. Each method forwards a call by class name and method
 * name through the BIController singleton. Five context strings, set in the constructor, are sent
 * first on every call, followed by the method's own arguments. The parameterless constructor
 * leaves those five strings null.
 */
using oracle.bi.ui.cs.fwk.service;

namespace oracle.bi.ui.cs.svs.editor
{
    public class EditorSvs : BISvs
    {

    	// fieldMembers
    	private string version;

    	private string connId;

    	private string pageId;

    	private string parentClsName;

    	private string accMethodName;

	public
	EditorSvs()
	{

	}

	public
	EditorSvs(string version, string connId, string pageId, string parentClsName, string accMethodName)
	{

		// These five values are stored once and sent unchanged as the leading arguments of every
		// Invoke call below.
		this.version = version;
			
		this.connId = connId;
			
		this.pageId = pageId;
			
		this.parentClsName = parentClsName;
			
		this.accMethodName = accMethodName;
	}


	//method members

	public bool
	isSaved()
	{	return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.EditorSvs", "isSaved", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName);
	}

	/// <summary>
	/// The flag is appended after the five context strings, and no result is read back.
	/// </summary>
	public void
	setSaved(bool p0)
	{	BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.EditorSvs", "setSaved", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
	}

	public object
	getEditingState()
	{	return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.EditorSvs", "getEditingState", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName);
	}

	/// <summary>
	/// Accepts an object, such as one returned by getEditingState, and forwards it untouched as the
	/// argument after the context strings.
	/// </summary>
	public void
	restoreEditingState(object p0)
	{	BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.EditorSvs", "restoreEditingState", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
	}

	/// <summary>
	/// The remote result is unboxed to bool, so a null or non-boolean return from Invoke throws at
	/// the cast.
	/// </summary>
	public bool
	shutdown()
	{	return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.EditorSvs", "shutdown", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName);
	}

	public void
	disable(string p0)
	{	BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.EditorSvs", "disable", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
	}

	public bool
	supportsAsyncExec()
	{	return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.EditorSvs", "supportsAsyncExec", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName);
	}

	public bool
	isAvailable()
	{	return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.EditorSvs", "isAvailable", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName);
	}

	/// <summary>
	/// The result is cast to string, and a null return passes that cast.
	/// </summary>
	public string
	getServiceName()
	{	return (string)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.EditorSvs", "getServiceName", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName);
	}

	/// <summary>
	/// The property key is forwarded as given. The returned object is not cast, so its type depends
	/// on the remote side.
	/// </summary>
	public object
	getFlattenedConfigProperty(string p0)
	{	return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.EditorSvs", "getFlattenedConfigProperty", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
	}

	public object
	getConfigProperty(string p0)
	{	return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.editor.EditorSvs", "getConfigProperty", this.version, this.connId, this.pageId, this.parentClsName, this.accMethodName, p0);
	}

    }
}
