/*
 * Carries a correlation id and a list of tag strings, and writes and reads them as an AMF
 * externalizable object: the int first, then the list. The static constructor registers the
 * server-side class name as an alias of this class when the type is first used.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using System;
using System.Collections.Generic;


namespace oracle.bi.ui.cs.svs.collaboration.tag
{
  public class TagResult: IExternalizable
  {
    private int correlationId;
    private List<String> tags;
    
    public int CorrelationId
    {
      set { correlationId = (int)value; }
      get { return (int)correlationId; }
    }
    
    public List<String> Tags
    {
      set { tags = (List<String>)value; }
      get { return (List<String>)tags; }
    }
    
    static TagResult()
    {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.collaboration.tag.TagResult", "oracle.bi.ui.cs.svs.collaboration.tag.TagResult");
    }
    
    public TagResult(){}
    
    public virtual void ReadExternal(AMFObjectInput input)
    {
      correlationId = input.ReadInt();
      // The reader is given List<String> as the target type, and the cast throws
      // InvalidCastException if anything else comes back.
      tags = (List<String>)CSSerializer.ReadGenericObject(input, typeof(List<String>));
    }
    
    public virtual void WriteExternal(AMFObjectOutput output)
    {
      output.WriteInt(correlationId);
      CSSerializer.WriteObject(output, (object)tags);
    }
  }
}
