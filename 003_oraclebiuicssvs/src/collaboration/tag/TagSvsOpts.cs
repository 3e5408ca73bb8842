/*
 * Extends SvsOpts with one batch-size int that is serialized before the base class's fields. It
 * registers the server-side class name as its alias when the type is first used.
 */
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


namespace oracle.bi.ui.cs.svs.collaboration.tag
{
  public class TagSvsOpts : SvsOpts
  {
    private int batchSize;
    public TagSvsOpts(){}
    static TagSvsOpts()
    {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.collaboration.tag.TagSvsOpts", "oracle.bi.ui.cs.svs.collaboration.tag.TagSvsOpts");
    }
    
    
    public int BatchSize
    {
      set { batchSize = (int)value; }
      get { return (int)batchSize; }
    }
    
    public override void ReadExternal(AMFObjectInput input)
    {
      // Read order must mirror WriteExternal: this int first, then the base fields.
      batchSize = input.ReadInt();
      base.ReadExternal(input);
    }
    
    public override void WriteExternal(AMFObjectOutput output)
    {
      output.WriteInt(batchSize);
      base.WriteExternal(output);
    }
  }
}
