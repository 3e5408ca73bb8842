/*
 * Client proxy for a view suggestion service, built like the security proxy. Each method calls
 * Invoke on the shared BIController instance and passes the fixed service class name, its own
 * method name, the five context strings held from construction, and then its argument. Results are
 * cast to the declared return type, and void methods discard them. Nothing is cached, so every
 * call goes through Invoke anew.
 */
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.exception;

namespace oracle.bi.ui.cs.svs.viewsuggest
{
  public class ViewSuggestSvs : BISvs
	{
		//--- begin: client specific code ---
		private string version;
		/// <summary>
		/// Set only by the second constructor, and sent in this order ahead of each method's own
		/// argument.
		/// </summary>
		private string connId;
		private string pageId;
		private string parentClsName;
		private string accMethodName;

		/// <summary>
		/// Leaves the five context values null. Calls still go out, carrying nulls in their place.
		/// </summary>
		public ViewSuggestSvs()
		{
		}

		/// <summary>
		/// Stores the values without any check, so null or empty strings are forwarded later as
		/// given.
		/// </summary>
		public ViewSuggestSvs(string version, string connId, string pageId, string parentClsName, string accMethodName)
		{
			this.version = version;
			this.connId = connId;
			this.pageId = pageId;
			this.parentClsName = parentClsName;
			this.accMethodName = accMethodName;
		}
		//--- end: client specific code ---
    public string configure(string p0)
    {
      //--- begin: autogen-ed method implementation ---
			return (string) BIController.GetInstance()
			                            .Invoke("oracle.bi.nanserver.svs.viewsuggest.ViewSuggestSvs",
			                                    "configure",
			                                    version,
			                                    connId,
			                                    pageId,
			                                    parentClsName,
			                                    accMethodName,
			                                    p0);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Input and output are both plain strings. A null result casts to null, while a result of
    /// another type throws InvalidCastException.
    /// </summary>
    public string suggestViewList(string p0)
    {
      //--- begin: autogen-ed method implementation ---
			return (string) BIController.GetInstance()
			                            .Invoke("oracle.bi.nanserver.svs.viewsuggest.ViewSuggestSvs",
			                                    "suggestViewList",
			                                    version,
			                                    connId,
			                                    pageId,
			                                    parentClsName,
			                                    accMethodName,
			                                    p0);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Same shape as suggestViewList, differing only in the method name sent.
    /// </summary>
    public string suggestView(string p0)
    {
      //--- begin: autogen-ed method implementation ---
			return (string) BIController.GetInstance()
			                            .Invoke("oracle.bi.nanserver.svs.viewsuggest.ViewSuggestSvs",
			                                    "suggestView",
			                                    version,
			                                    connId,
			                                    pageId,
			                                    parentClsName,
			                                    accMethodName,
			                                    p0);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// The bool is unboxed from the result, so a null result throws NullReferenceException and a
    /// non-bool result throws InvalidCastException.
    /// </summary>
    public bool shutdown()
    {
      //--- begin: autogen-ed method implementation ---
			return (bool) BIController.GetInstance()
			                          .Invoke("oracle.bi.nanserver.svs.viewsuggest.ViewSuggestSvs",
			                                  "shutdown",
			                                  version,
			                                  connId,
			                                  pageId,
			                                  parentClsName,
			                                  accMethodName);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Void call: its string is forwarded unchecked, and any returned value is discarded.
    /// </summary>
    public void disable(string p0)
    {
      //--- begin: autogen-ed method implementation ---
			BIController.GetInstance()
			            .Invoke("oracle.bi.nanserver.svs.viewsuggest.ViewSuggestSvs",
			                    "disable",
			                    version,
			                    connId,
			                    pageId,
			                    parentClsName,
			                    accMethodName,
			                    p0);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// No trailing arguments. It follows the same bool unboxing rules as shutdown.
    /// </summary>
    public bool supportsAsyncExec()
    {
      //--- begin: autogen-ed method implementation ---
			return (bool) BIController.GetInstance()
			                          .Invoke("oracle.bi.nanserver.svs.viewsuggest.ViewSuggestSvs",
			                                  "supportsAsyncExec",
			                                  version,
			                                  connId,
			                                  pageId,
			                                  parentClsName,
			                                  accMethodName);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Built identically to supportsAsyncExec apart from the method name.
    /// </summary>
    public bool isAvailable()
    {
      //--- begin: autogen-ed method implementation ---
			return (bool) BIController.GetInstance()
			                          .Invoke("oracle.bi.nanserver.svs.viewsuggest.ViewSuggestSvs",
			                                  "isAvailable",
			                                  version,
			                                  connId,
			                                  pageId,
			                                  parentClsName,
			                                  accMethodName);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Cast to string, so a null result passes through as null.
    /// </summary>
    public string getServiceName()
    {
      //--- begin: autogen-ed method implementation ---
			return (string) BIController.GetInstance()
			                            .Invoke("oracle.bi.nanserver.svs.viewsuggest.ViewSuggestSvs",
			                                    "getServiceName",
			                                    version,
			                                    connId,
			                                    pageId,
			                                    parentClsName,
			                                    accMethodName);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Returned uncast, so the caller must check the object's type itself.
    /// </summary>
    public object getFlattenedConfigProperty(string p0)
    {
      //--- begin: autogen-ed method implementation ---
			return BIController.GetInstance()
			                   .Invoke("oracle.bi.nanserver.svs.viewsuggest.ViewSuggestSvs",
			                           "getFlattenedConfigProperty",
			                           version,
			                           connId,
			                           pageId,
			                           parentClsName,
			                           accMethodName,
			                           p0);
      //--- end: autogen-ed method implementation ---
    }
    /// <summary>
    /// Like getFlattenedConfigProperty, but sends a different method name and also returns the raw
    /// object.
    /// </summary>
    public object getConfigProperty(string p0)
    {
      //--- begin: autogen-ed method implementation ---
			return BIController.GetInstance()
			                   .Invoke("oracle.bi.nanserver.svs.viewsuggest.ViewSuggestSvs",
			                           "getConfigProperty",
			                           version,
			                           connId,
			                           pageId,
			                           parentClsName,
			                           accMethodName,
			                           p0);
      //--- end: autogen-ed method implementation ---
    }
  }
}
