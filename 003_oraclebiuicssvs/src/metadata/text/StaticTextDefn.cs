using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.text {
  /// <summary>
  /// The Class StaticTextDefn.
  /// 
  /// Backed up by oracle.bi.nanserver.svs.metadata.text.StaticTextDefn
  /// </summary>
  public class StaticTextDefn : AbstractXMLizable, IExternalizable {
    private Caption textCaption;
    /// <summary>
    /// Gets or sets the text caption.
    /// </summary>
    /// <value>The text caption.</value>
    public Caption TextCaption {
      get { return textCaption; }
      set { textCaption = value; }
    }

    /// <summary>
    /// Registers the class alias.
    /// </summary>
    static StaticTextDefn() {
      // StaticTextDefn derives from AbstractXMLizable rather than ViewDefn. The alias maps the
      // server name to this class.
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.text.StaticTextDefn", "oracle.bi.ui.cs.svs.metadata.text.StaticTextDefn");
    }
    /// <summary>
    /// Reads the external.
    /// </summary>
    /// <param name="input">The input.</param>
    public override void ReadExternal(AMFObjectInput input) {
      // The caption is read before the base fields and must be written in the same position.
      textCaption = (Caption)CSSerializer.ReadObject(input);
      base.ReadExternal(input);
    }

    /// <summary>
    /// Writes the external.
    /// </summary>
    /// <param name="output">The output.</param>
    public override void WriteExternal(AMFObjectOutput output) {
      CSSerializer.WriteObject(output, textCaption);
      base.WriteExternal(output);
    }
  }
}
