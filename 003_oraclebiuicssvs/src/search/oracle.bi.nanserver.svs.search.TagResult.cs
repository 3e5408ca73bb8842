/*
 * Holds one page of tags together with the current page number and the total page count, and reads
 * and writes itself as an AMF externalizable object. Because it implements IExternalizable
 * directly, there are no base fields to handle. Both methods share the order current page, tags,
 * total pages, and that order must match between them.
 */
namespace oracle.bi.ui.cs.svs.search
{
  using oracle.bi.ui.cs.fwk.util;

  public class TagResult : IExternalizable
  {
    private int currentPage;
    private AvailableTag[] tags;
    private int totalPages;
    /// <summary>
    /// Registers the oracle.bi.nanserver name as an alias of this type before the first instance is
    /// made.
    /// </summary>
    static TagResult()
    {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.search.TagResult", "oracle.bi.ui.cs.svs.search.TagResult");
    }
    /// <summary>
    /// Constructor
    /// </summary>
    public TagResult()
        : base()
    { }

    /// <summary>
    /// Gets/Sets currentPage
    /// </summary>
    public int CurrentPage
    {
      get
      {
        return this.currentPage;
      }

      set
      {
        this.currentPage = value;
      }

    }
    /// <summary>
    /// Gets/Sets tags
    /// </summary>
    public AvailableTag[] Tags
    {
      get
      {
        return this.tags;
      }

      set
      {
        this.tags = value;
      }

    }
    /// <summary>
    /// Gets/Sets totalPages
    /// </summary>
    public int TotalPages
    {
      get
      {
        return this.totalPages;
      }

      set
      {
        this.totalPages = value;
      }

    }
    /// <summary>
    /// The method is virtual, so a subclass can override it to read its own fields and also call
    /// this one.
    /// </summary>
    virtual public void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input)
    {
      // The two page numbers use plain ReadInt and WriteInt, whereas the tags array goes through
      // CSSerializer, as the arrays in the search result classes do.
      this.currentPage = input.ReadInt();
      this.tags = (AvailableTag[])CSSerializer.ReadArrayObject(input, typeof(AvailableTag));
      this.totalPages = input.ReadInt();
    }
    virtual public void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output)
    {
      output.WriteInt(this.currentPage);
      CSSerializer.WriteObject(output, this.tags);
      output.WriteInt(this.totalPages);
    }
  }
}
