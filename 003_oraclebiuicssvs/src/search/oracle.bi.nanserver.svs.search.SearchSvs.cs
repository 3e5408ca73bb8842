/*
 * Acts as the client-side proxy for the remote search service. Each method forwards its arguments
 * to the single BIController instance, naming the server class and the method as strings, and
 * casts whatever comes back. The five context values held by the instance are sent ahead of the
 * arguments on every call, so all calls made through one instance share them. No method checks its
 * arguments or does any work locally.
 */
namespace oracle.bi.ui.cs.svs.search
{
  using oracle.bi.ui.cs.fwk.service;
  using oracle.bi.ui.cs.fwk.util;
  using System;
  using System.Collections.Generic;
  public class SearchSvs : BISvs
  {
    /// <summary>
    /// These are the context values sent first on every remote call, in the order version, connId,
    /// pageId, parentClsName, accMethodName. Only the five-argument constructor sets them, so after
    /// the parameterless constructor they are all null, and nulls are sent.
    /// </summary>
    private string version;
    private string connId;
    private string pageId;
    private string parentClsName;
    private string accMethodName;

    #region Constructors

    /// <summary>
    /// Constructor
    /// </summary>
    public SearchSvs() : base() 
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public SearchSvs(string version, string connId, string pageId, string parentClsName, string accMethodName) : base()
    {
      // Each value is stored unchanged with no check, so null or empty strings are forwarded as
      // given on every later call.
      this.version = version;
      this.connId = connId;
      this.pageId = pageId;
      this.parentClsName = parentClsName;
      this.accMethodName = accMethodName;
    }
    #endregion Constructors
    /// <summary>
    /// search 
    /// </summary>
    /// <param name="p0">expression (type-expression)</param>
    /// <param name="p1">timeoutSec (type-i4)</param>
    /// <param name="p2">opts (type-cls)</param>
    public SearchResult search(string p0, System.Nullable<System.Int32> p1, SearchOpts p2)
    {
      // The arguments follow the context values in declaration order. A null p1 reaches Invoke as
      // a null reference, because boxing an int? with no value gives null. For example,
      // search("x", null, opts) puts null in the timeout slot, while search("x", 30, opts) puts a
      // boxed 30 there.
      return (SearchResult)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.search.SearchSvs", "search", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
    }
    /// <summary>
    /// searchWithTags 
    /// </summary>
    /// <param name="p0">expression (type-expression)</param>
    /// <param name="p1">tags (type-array)</param>
    /// <param name="p2">timeoutSec (type-i4)</param>
    /// <param name="p3">opts (type-cls)</param>
    public SearchResultWithTags searchWithTags(string p0, System.Collections.Generic.List<System.String> p1, System.Nullable<System.Int32> p2, SearchOpts p3)
    {
      // The List of tags is passed as the object itself rather than turned into an array, while
      // the result exposes its used tags as string[]. A null result casts to null. Any result that
      // is not a SearchResultWithTags throws InvalidCastException.
      return (SearchResultWithTags)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.search.SearchSvs", "searchWithTags", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3);
    }
    /// <summary>
    /// getAllTags 
    /// </summary>
    /// <param name="p0">timeoutSec (type-i4)</param>
    /// <param name="p1">pageNumber (type-i4)</param>
    public TagResult getAllTags(System.Nullable<System.Int32> p0, System.Nullable<System.Int32> p1)
    {
      // Both nullable ints go through either as boxed values or as null. The returned TagResult
      // carries CurrentPage and TotalPages alongside the tags for the requested page number.
      return (TagResult)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.search.SearchSvs", "getAllTags", version, connId, pageId, parentClsName, accMethodName, p0, p1);
    }
    /// <summary>
    /// searchTags 
    /// </summary>
    /// <param name="p0">tagName (type-str)</param>
    /// <param name="p1">timeoutSec (type-i4)</param>
    /// <param name="p2">pageNumber (type-i4)</param>
    public TagResult searchTags(string p0, System.Nullable<System.Int32> p1, System.Nullable<System.Int32> p2)
    {
      // The tag name comes first and the two nullable ints follow, in the same order as in
      // getAllTags.
      return (TagResult)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.search.SearchSvs", "searchTags", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2);
    }
    /// <summary>
    /// searchWithFacets 
    /// </summary>
    /// <param name="p0">expression (type-expression)</param>
    /// <param name="p1">facets (type-array)</param>
    /// <param name="p2">timeoutSec (type-i4)</param>
    /// <param name="p3">opts (type-cls)</param>
    public SearchResultWithFacets searchWithFacets(string p0, System.Collections.Generic.List<SearchFacet> p1, System.Nullable<System.Int32> p2, SearchOpts p3)
    {
      return (SearchResultWithFacets)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.search.SearchSvs", "searchWithFacets", version, connId, pageId, parentClsName, accMethodName, p0, p1, p2, p3);
    }
    /// <summary>
    /// shutdown 
    /// </summary>
    public bool shutdown()
    {
      // Unboxing to bool throws NullReferenceException if Invoke returns null, and
      // InvalidCastException if it returns something that is not a bool. The same holds for every
      // bool-returning method here.
      return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.search.SearchSvs", "shutdown", version, connId, pageId, parentClsName, accMethodName);
    }
    /// <summary>
    /// disable 
    /// </summary>
    /// <param name="p0">reason (type-str)</param>
    public void disable(string p0)
    {
      // Whatever Invoke returns, if anything, is discarded.
      BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.search.SearchSvs", "disable", version, connId, pageId, parentClsName, accMethodName, p0);
    }
    /// <summary>
    /// supportsAsyncExec 
    /// </summary>
    public bool supportsAsyncExec()
    {
      return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.search.SearchSvs", "supportsAsyncExec", version, connId, pageId, parentClsName, accMethodName);
    }
    /// <summary>
    /// isAvailable 
    /// </summary>
    public bool isAvailable()
    {
      return (bool)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.search.SearchSvs", "isAvailable", version, connId, pageId, parentClsName, accMethodName);
    }
    /// <summary>
    /// getServiceName 
    /// </summary>
    public string getServiceName()
    {
      return (string)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.search.SearchSvs", "getServiceName", version, connId, pageId, parentClsName, accMethodName);
    }
    /// <summary>
    /// getFlattenedConfigProperty 
    /// </summary>
    /// <param name="p0">name (type-str)</param>
    public Object getFlattenedConfigProperty(string p0)
    {
      // The result is returned as Object without a cast, so any value or null that Invoke yields
      // reaches the caller unchanged. getConfigProperty below behaves the same way.
      return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.search.SearchSvs", "getFlattenedConfigProperty", version, connId, pageId, parentClsName, accMethodName, p0);
    }
    /// <summary>
    /// getConfigProperty 
    /// </summary>
    /// <param name="p0">name (type-str)</param>
    public Object getConfigProperty(string p0)
    {
      return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.search.SearchSvs", "getConfigProperty", version, connId, pageId, parentClsName, accMethodName, p0);
    }

  }

}
