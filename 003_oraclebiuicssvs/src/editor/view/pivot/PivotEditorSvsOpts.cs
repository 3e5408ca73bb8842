using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.editor.view.table;
using oracle.bi.ui.cs.svs.metadata;

namespace oracle.bi.ui.cs.svs.editor.view.pivot{
 /// <summary> <p>
 /// This class provides the configuration options to be 
 /// used when instantiating a pivot view editor.</p>
 /// </summary>
 public class PivotEditorSvsOpts : TableEditorSvsOpts, IExternalizable {

 /// <summary>
 /// Registers the alias that links the server-side class name to this client class, so serialized
 /// options are mapped to this type in both directions.
 /// </summary>
 static PivotEditorSvsOpts() {
    oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.editor.view.pivot.PivotEditorSvsOpts", "oracle.bi.ui.cs.svs.editor.view.pivot.PivotEditorSvsOpts");
 }

    //constructor
    /// <summary> <p>Constructs an instance of this class.</p>
    /// </summary>
  public PivotEditorSvsOpts() { }

 /// <summary>
 /// No fields of its own; serialization is handed entirely to TableEditorSvsOpts, so the wire
 /// layout stays identical to the base options.
 /// </summary>
 public override void ReadExternal(AMFObjectInput input)  {
    base.ReadExternal(input);
  }
  public override void WriteExternal(AMFObjectOutput output) {
      base.WriteExternal(output);
  }

}//class
} //namespace
