using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.text {
  /// <summary>
  /// The Class TargetListViewDefn.
  /// 
  /// Backed up by oracle.bi.nanserver.svs.metadata.text.TargetListViewDefn
  /// </summary>
  public class TargetListViewDefn : ViewDefn, IExternalizable {
    /// <summary>
    /// Registers the class alias.
    /// </summary>
    static TargetListViewDefn() {
      // Registers the server alias for TargetListViewDefn. This class adds no serialized fields to
      // ViewDefn.
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.text.TargetListViewDefn", "oracle.bi.ui.cs.svs.metadata.text.TargetListViewDefn");
    }
    /// <summary>
    /// Reads the external.
    /// </summary>
    /// <param name="input">The input.</param>
    public override void ReadExternal(AMFObjectInput input) {
      // Delegates entirely to the base class, because the serialized form is just the ViewDefn
      // fields.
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
