using System;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.table;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.model;

namespace oracle.bi.ui.cs.svs.editor.view.table{
 /// <summary> <p>
 /// This class provides the configuration options to be 
 /// used when instantiating a table view editor.</p>
 /// </summary>
 public class TableEditorSvsOpts:ViewEditorSvsOpts, IExternalizable {

  //addTotals
  private Boolean addTotals = false; //setter and getter
  /// <summary>
  /// Defaults to false unless it is set before the options are sent.
  /// </summary>
  public bool AddTotals { get{ return addTotals; } set{ addTotals = value; } }

 static TableEditorSvsOpts() {
    oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.editor.view.table.TableEditorSvsOpts", "oracle.bi.ui.cs.svs.editor.view.table.TableEditorSvsOpts");
 }

    //constructor
    /// <summary> <p>Constructs an instance of this class.</p>
    /// </summary>  
  public TableEditorSvsOpts() { }

 public override void ReadExternal(AMFObjectInput input)  {
    // The flag is read before the base fields because WriteExternal writes it first; the read and
    // write order must stay the same or every later field is misread.
    addTotals = (Boolean)input.ReadBoolean();
    base.ReadExternal(input);
  }
  public override void WriteExternal(AMFObjectOutput output) {
      // Written ahead of the base fields, matching the order in ReadExternal.
      output.WriteBoolean(addTotals);
      base.WriteExternal(output);
  }

}//class
} //namespace
