using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.text {
  /// <summary>
  /// The Class NestedRequestViewDefn.
  /// 
  /// Backed up by oracle.bi.nanserver.svs.metadata.text.NestedRequestViewDefn
  /// </summary>
  public class NestedRequestViewDefn : ViewDefn, IExternalizable {
    /// <summary>
    /// Registers the class alias.
    /// </summary>
    static NestedRequestViewDefn() {
      // Registers the server alias. NestedRequestViewDefn has no fields of its own beyond
      // ViewDefn.
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.text.NestedRequestViewDefn", "oracle.bi.ui.cs.svs.metadata.text.NestedRequestViewDefn");
    }
    /// <summary>
    /// Reads the external.
    /// </summary>
    /// <param name="input">The input.</param>
    public override void ReadExternal(AMFObjectInput input) {
      // The stream holds only the base ViewDefn fields, so any new field here must also be added
      // to WriteExternal and the server class.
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
