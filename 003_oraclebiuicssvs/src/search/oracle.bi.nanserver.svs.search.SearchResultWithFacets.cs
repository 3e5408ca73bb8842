/*
 * Carries a search result together with two facet arrays, and serializes them through AMF ahead of
 * the fields of SearchResult. ReadExternal and WriteExternal handle the facets in the same order,
 * available facets and then used facets, and both call the base last. This keeps the reader
 * consuming exactly what the writer produced.
 */
namespace oracle.bi.ui.cs.svs.search
{
  using oracle.bi.ui.cs.fwk.util;

  public class SearchResultWithFacets : SearchResult
  {
    /// <summary>
    /// Both arrays stay null until they are set through a property or filled by ReadExternal.
    /// </summary>
    private AvailableFacet[] availableFacets;
    private SearchFacet[] usedFacets;
    
    /// <summary>
    /// Runs once, before the first instance is created, and registers the oracle.bi.nanserver class
    /// name as an alias of this type in CSClassRegister.
    /// </summary>
    static SearchResultWithFacets()
    {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.search.SearchResultWithFacets", "oracle.bi.ui.cs.svs.search.SearchResultWithFacets");
    }
    
    /// <summary>
    /// Constructor
    /// </summary>
    public SearchResultWithFacets()
        : base()
    {}

    /// <summary>
    /// Gets/Sets available facets
    /// </summary>
    public AvailableFacet[] AvailableFacets
    {
      get
      {
        return this.availableFacets;
      }
      set
      {
        this.availableFacets = value;
      }
    }
    /// <summary>
    /// Gets/Sets used facets
    /// </summary>
    public SearchFacet[] UsedFacets
    {
      get
      {
        return this.usedFacets;
      }
      set
      {
        this.usedFacets = value;
      }
    }
    /// <summary>
    /// Both arrays are read before base.ReadExternal, mirroring WriteExternal. Reordering either
    /// side shifts every later value on the stream.
    /// </summary>
    public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input)
    {
      this.availableFacets = (AvailableFacet[])CSSerializer.ReadArrayObject(input, typeof(AvailableFacet));
      this.usedFacets = (SearchFacet[])CSSerializer.ReadArrayObject(input, typeof(SearchFacet));
      base.ReadExternal(input);
    }
    public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output)
    {
      CSSerializer.WriteObject(output, this.availableFacets);
      CSSerializer.WriteObject(output, this.usedFacets);
      base.WriteExternal(output);
    }
  }
}
