/*
 * Extends SvsOpts with one flag, useREST, and writes it through AMF ahead of the base options. The
 * version number 4.2 appears on the field's ClientVersion attribute and in both the read and the
 * write call. All three must stay the same for reading to match writing.
 */
namespace oracle.bi.ui.cs.svs.security
{
  using oracle.bi.ui.cs.fwk.service;
  using oracle.bi.ui.cs.fwk.util;

  public class SecuritySvsOpts : SvsOpts
  {
    [ClientVersion(4.2)]
    private bool useREST;
    
    static SecuritySvsOpts()
    {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.security.SecuritySvsOpts", "oracle.bi.ui.cs.svs.security.SecuritySvsOpts");
    }
    
    /// <summary>
    /// Constructor
    /// </summary>
    public SecuritySvsOpts()
        : base()
    {}

    /// <summary>
    /// Gets/Sets useREST
    /// </summary>
    public bool UseREST
    {
      get
      {
        return this.useREST;
      }
      set
      {
        this.useREST = value;
      }
    }
    public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input)
    {
      // The flag is read before base.ReadExternal, matching WriteExternal, which writes it before
      // the base fields.
      this.useREST = input.ReadBoolean(4.2);
      base.ReadExternal(input);
    }
    public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output)
    {
      output.WriteBoolean(this.useREST, 4.2);
      base.WriteExternal(output);
    }
  }
}
