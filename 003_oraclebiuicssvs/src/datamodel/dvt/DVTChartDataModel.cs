/*
 * Extends DataModel with one string, geomXML, read and written ahead of the base-class fields, and
 * registers this class under the foreign name ending in DVTChartDataModelImpl.
 */
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.datamodel.dvt;

namespace oracle.bi.ui.cs.svs.datamodel.dvt
{
  public class DVTChartDataModel: DataModel, IDVTChartDataModel
  {
    private string geomXML;

    public string GeomXML {
      get {
        return geomXML;
      }
      set {
        this.geomXML = value;
      }
    }

    public override void ReadExternal(AMFObjectInput input) {
      // This must stay before the base read to match the order in WriteExternal.
      this.geomXML = (string) CSSerializer.ReadObject(input);
      base.ReadExternal(input);
    }

    public override void WriteExternal(AMFObjectOutput output) {
      CSSerializer.WriteObject(output, geomXML);
      base.WriteExternal(output);
    }

    static DVTChartDataModel() {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.dvt.DVTChartDataModelImpl", "oracle.bi.ui.cs.svs.datamodel.dvt.DVTChartDataModel");
    }

  }
}
