/*
 * Adds no fields to DataModel. Its serialization methods only delegate to the base, and the static
 * constructor maps the foreign TextViewDataModelImpl name onto this class.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.datamodel;

namespace oracle.bi.ui.cs.svs.datamodel
{
  public class TextViewDataModel: DataModel, ITextViewDataModel
  {

    public override void ReadExternal(AMFObjectInput input) {
      base.ReadExternal(input);
    }

    public override void WriteExternal(AMFObjectOutput output) {
      base.WriteExternal(output);
    }

    static TextViewDataModel() {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.TextViewDataModelImpl", "oracle.bi.ui.cs.svs.datamodel.TextViewDataModel");
    }

  }
}
