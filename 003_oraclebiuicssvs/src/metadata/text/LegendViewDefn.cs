using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.text {
  /// <summary>
  /// The Class LegendViewDefn.
  /// 
  /// Backed up by oracle.bi.nanserver.svs.metadata.text.LegendViewDefn
  /// </summary>
  public class LegendViewDefn : ViewDefn, IExternalizable {
    /// <summary>
    /// Registers the class alias.
    /// </summary>
    static LegendViewDefn() {
      // LegendViewDefn adds no fields, but the alias is still needed so the server type resolves
      // to this class and not only to ViewDefn.
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.text.LegendViewDefn", "oracle.bi.ui.cs.svs.metadata.text.LegendViewDefn");
    }
    /// <summary>
    /// Reads the external.
    /// </summary>
    /// <param name="input">The input.</param>
    public override void ReadExternal(AMFObjectInput input) {
      // No fields of its own, so the stream content is exactly what the base ViewDefn reads.
      base.ReadExternal(input);
    }

    /// <summary>
    /// Writes the external.
    /// </summary>
    /// <param name="output">The output.</param>
    public override void WriteExternal(AMFObjectOutput output) {
      base.WriteExternal(output);
    }
  }
}
