/*
 * Carries a search result together with the tags on offer and the tags applied, and serializes
 * both through AMF before the SearchResult fields. ReadExternal and WriteExternal share the order
 * available tags, used tags, then base, and that order must stay identical in both.
 */
namespace oracle.bi.ui.cs.svs.search
{
  using oracle.bi.ui.cs.fwk.util;

  public class SearchResultWithTags : SearchResult
  {
    private AvailableTag[] availableTags;
    private string[] usedTags;
    
    /// <summary>
    /// Runs before the first instance is made and registers the oracle.bi.nanserver name as an
    /// alias for this class.
    /// </summary>
    static SearchResultWithTags()
    {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.search.SearchResultWithTags", "oracle.bi.ui.cs.svs.search.SearchResultWithTags");
    }
    
    /// <summary>
    /// Constructor
    /// </summary>
    public SearchResultWithTags()
        : base()
    {}

    /// <summary>
    /// Gets/Sets available tags
    /// </summary>
    public AvailableTag[] AvailableTags
    {
      get
      {
        return this.availableTags;
      }
      set
      {
        this.availableTags = value;
      }
    }
    /// <summary>
    /// Gets/Sets used tags
    /// </summary>
    public string[] UsedTags
    {
      get
      {
        return this.usedTags;
      }
      set
      {
        this.usedTags = value;
      }
    }
    /// <summary>
    /// UsedTags is read as an array whose elements are of type string. Any field added here has to
    /// be read and written at the same position in both methods.
    /// </summary>
    public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input)
    {
      this.availableTags = (AvailableTag[])CSSerializer.ReadArrayObject(input, typeof(AvailableTag));
      this.usedTags = (string[])CSSerializer.ReadArrayObject(input, typeof(string));
      base.ReadExternal(input);
    }

    public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output)
    {
      CSSerializer.WriteObject(output, this.availableTags);
      CSSerializer.WriteObject(output, this.usedTags);
      base.WriteExternal(output);
    }
  }

}
