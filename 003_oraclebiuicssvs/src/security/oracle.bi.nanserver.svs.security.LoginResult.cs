/*
 * Extends LoginResultBase with the analytics URL, home directory, locale, localized locale and
 * time zone that a logon returns, and serializes these five values through AMF before the base
 * fields. ReadExternal reads each value as a generic object and casts it to its field's type. The
 * order written by WriteExternal (analyticsURL, homeDir, locale, localeL10N, tz) must therefore be
 * matched exactly.
 */
namespace oracle.bi.ui.cs.svs.security
{
  using oracle.bi.ui.cs.fwk.common;
  using oracle.bi.ui.cs.fwk.util;

  using oracle.bi.ui.cs.svs.model;
  public class LoginResult : LoginResultBase
  {
    /// <summary>
    /// All five fields stay null until they are set through their properties or filled by
    /// ReadExternal.
    /// </summary>
    private string analyticsURL;
    private NameDescr homeDir;
    private string locale;
    private string localeL10N;
    private string tz;
    
    /// <summary>
    /// Runs before the first instance is created and pairs the oracle.bi.nanserver name with this
    /// class in CSClassRegister.
    /// </summary>
    static LoginResult()
    {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.security.LoginResult", "oracle.bi.ui.cs.svs.security.LoginResult");
    }
    
    /// <summary>
    /// Constructor
    /// </summary>
    public LoginResult()
        : base()
    {}

    /// <summary>
    /// Gets/Sets analyticsURL
    /// </summary>
    public string AnalyticsURL
    {
      get
      {
        return this.analyticsURL;
      }
      set
      {
        this.analyticsURL = value;
      }
    }
    /// <summary>
    /// Gets/Sets homeDir
    /// </summary>
    public NameDescr HomeDir
    {
      get
      {
        return this.homeDir;
      }
      set
      {
        this.homeDir = value;
      }
    }
    /// <summary>
    /// Gets/Sets locale
    /// </summary>
    public string Locale
    {
      get
      {
        return this.locale;
      }
      set
      {
        this.locale = value;
      }
    }
    /// <summary>
    /// Gets/Sets localeL10N
    /// </summary>
    public string LocaleL10N
    {
      get
      {
        return this.localeL10N;
      }
      set
      {
        this.localeL10N = value;
      }
    }
    /// <summary>
    /// Gets/Sets tz
    /// </summary>
    public string Tz
    {
      get
      {
        return this.tz;
      }
      set
      {
        this.tz = value;
      }
    }
    public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input)
    {
      // Each cast to string or NameDescr throws InvalidCastException if the value at that position
      // has another type, as can happen when this order differs from WriteExternal. A null value
      // casts to null without error.
      this.analyticsURL = (string)CSSerializer.ReadObject(input);
      this.homeDir = (NameDescr)CSSerializer.ReadObject(input);
      this.locale = (string)CSSerializer.ReadObject(input);
      this.localeL10N = (string)CSSerializer.ReadObject(input);
      this.tz = (string)CSSerializer.ReadObject(input);
      // The base fields come after the five values here, matching WriteExternal, which also writes
      // them last.
      base.ReadExternal(input);
    }
    
    public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output)
    {
      CSSerializer.WriteObject(output, this.analyticsURL);
      CSSerializer.WriteObject(output, this.homeDir);
      CSSerializer.WriteObject(output, this.locale);
      CSSerializer.WriteObject(output, this.localeL10N);
      CSSerializer.WriteObject(output, this.tz);
      base.WriteExternal(output);
    }
  }
}
