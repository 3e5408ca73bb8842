/*
 * Extends the text-view data model with a display string, an XML string and a filter table,
 * serializing these three ahead of the base-class fields. The static constructor registers this
 * class under the foreign name ending in FiltersViewDataModelImpl, while the filter table types
 * keep the FiltersViewDataModelImpl__ prefix locally.
 */
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.datamodel;

namespace oracle.bi.ui.cs.svs.datamodel
{
  public class FiltersViewDataModel: TextViewDataModel, IFiltersViewDataModel
  {
    private string displayString;
    private FiltersViewDataModelImpl__FilterTable filterTable;
    private string xmlString;

    public string DisplayString {
      get {
        return this.displayString;
      }
      set {
        this.displayString = value;
      }
    }

    public FiltersViewDataModelImpl__FilterTable FilterTable {
      get {
        return this.filterTable;
      }
      set {
        this.filterTable = value;
      }
    }

    public string XmlString {
      get {
        return this.xmlString;
      }
      set {
        this.xmlString = value;
      }
    }

    /// <summary>
    /// The field order here must mirror WriteExternal. The filter table is read through a plain
    /// reference cast, so a null entry gives a null FilterTable.
    /// </summary>
    public override void ReadExternal(AMFObjectInput input) {
      this.displayString = (string) CSSerializer.ReadObject(input);
      this.filterTable = (FiltersViewDataModelImpl__FilterTable) CSSerializer.ReadObject(input);
      this.xmlString = (string) CSSerializer.ReadObject(input);
      base.ReadExternal(input);
    }

    public override void WriteExternal(AMFObjectOutput output) {
      CSSerializer.WriteObject(output, displayString);
      CSSerializer.WriteObject(output, filterTable);
      CSSerializer.WriteObject(output, xmlString);
      base.WriteExternal(output);
    }

    static FiltersViewDataModel() {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.FiltersViewDataModelImpl", "oracle.bi.ui.cs.svs.datamodel.FiltersViewDataModel");
    }

  }
}
