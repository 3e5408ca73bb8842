/*
 * Declares a SearchFacet subtype with no fields of its own, registered under its
 * oracle.bi.nanserver alias. Both serialization methods delegate entirely to SearchFacet, so its
 * serialized form is the base class's form.
 */
namespace oracle.bi.ui.cs.svs.search
{
  using oracle.bi.ui.cs.fwk.util;

  public class TagFacet : SearchFacet
  {
    static TagFacet()
    {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.search.TagFacet", "oracle.bi.ui.cs.svs.search.TagFacet");
    }

    public TagFacet()
    {
    }

    public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input)
    {
      base.ReadExternal(input);
    }
    public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output)
    {
      base.WriteExternal(output);
    }
  }

}
