/*
 * Describes a filter display as a table of rows, each row a list of cells and each cell a list of
 * inline spans, with every level able to read and write itself on an AMF stream. A table hands its
 * row list to CSSerializer, a row does the same with its cells, and a cell writes its inlines
 * followed by its own flag and operator string. Each static constructor also registers the alias
 * of the type one level down, so a child name is registered once its parent type has been touched.
 */
using System.Collections.Generic;

using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.datamodel;

namespace oracle.bi.ui.cs.svs.datamodel
{
  /// <summary>
  /// Holds a list of inline spans plus a flag and an operator string; the flag is sent as a raw
  /// boolean between the two serialized objects.
  /// </summary>
  public class FiltersViewDataModelImpl__FilterCell: IExternalizable
  {
    private List<FiltersViewDataModelImpl__FilterInline> inlines;
    private bool isFilterOpCell;
    private string opString;

    public List<FiltersViewDataModelImpl__FilterInline> Inlines {
      get {
        return this.inlines;
      }
      set {
        this.inlines = value;
      }
    }

    public bool IsFilterOpCell {
      get {
        return this.isFilterOpCell;
      }
      set {
        this.isFilterOpCell = value;
      }
    }

    public string OpString {
      get {
        return this.opString;
      }
      set {
        this.opString = value;
      }
    }

    virtual public void ReadExternal(AMFObjectInput input) {
      this.inlines = (List<FiltersViewDataModelImpl__FilterInline>) CSSerializer.ReadGenericObject(input, typeof(List<FiltersViewDataModelImpl__FilterInline>));
      // Read with ReadBoolean rather than through CSSerializer, so it cannot be null and must
      // match the WriteBoolean call in WriteExternal.
      this.isFilterOpCell = input.ReadBoolean();
      this.opString = (string) CSSerializer.ReadObject(input);
    }

    virtual public void WriteExternal(AMFObjectOutput output) {
      CSSerializer.WriteObject(output, this.inlines);
      output.WriteBoolean(this.isFilterOpCell);
      CSSerializer.WriteObject(output, this.opString);
    }

    /// <summary>
    /// Registers the inline alias as well as its own; typeof in ReadExternal does not by itself run
    /// the inline type's static constructor.
    /// </summary>
    static FiltersViewDataModelImpl__FilterCell() {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.FiltersViewDataModelImpl$FilterCell", "oracle.bi.ui.cs.svs.datamodel.FiltersViewDataModelImpl__FilterCell");
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.FiltersViewDataModelImpl$FilterInline", "oracle.bi.ui.cs.svs.datamodel.FiltersViewDataModelImpl__FilterInline");
    }

  }

  /// <summary>
  /// The smallest unit of the table: a value string and a flag marking it as a value span, with no
  /// children of its own.
  /// </summary>
  public class FiltersViewDataModelImpl__FilterInline: IExternalizable
  {
    private bool isFilterValueSpan;
    private string valueString;

    public bool IsFilterValueSpan {
      get {
        return this.isFilterValueSpan;
      }
      set {
        this.isFilterValueSpan = value;
      }
    }

    public string ValueString {
      get {
        return this.valueString;
      }
      set {
        this.valueString = value;
      }
    }

    virtual public void ReadExternal(AMFObjectInput input) {
      this.isFilterValueSpan = input.ReadBoolean();
      this.valueString = (string) CSSerializer.ReadObject(input);
    }

    virtual public void WriteExternal(AMFObjectOutput output) {
      output.WriteBoolean(this.isFilterValueSpan);
      CSSerializer.WriteObject(output, this.valueString);
    }

    static FiltersViewDataModelImpl__FilterInline() {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.FiltersViewDataModelImpl$FilterInline", "oracle.bi.ui.cs.svs.datamodel.FiltersViewDataModelImpl__FilterInline");
    }

  }

  /// <summary>
  /// A row only wraps its list of cells and writes nothing else.
  /// </summary>
  public class FiltersViewDataModelImpl__FilterRow: IExternalizable
  {
    private List<FiltersViewDataModelImpl__FilterCell> filterCells;

    public List<FiltersViewDataModelImpl__FilterCell> FilterCells {
      get {
        return this.filterCells;
      }
      set {
        this.filterCells = value;
      }
    }

    virtual public void ReadExternal(AMFObjectInput input) {
      this.filterCells = (List<FiltersViewDataModelImpl__FilterCell>) CSSerializer.ReadGenericObject(input, typeof(List<FiltersViewDataModelImpl__FilterCell>));
    }

    virtual public void WriteExternal(AMFObjectOutput output) {
      CSSerializer.WriteObject(output, this.filterCells);
    }

    static FiltersViewDataModelImpl__FilterRow() {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.FiltersViewDataModelImpl$FilterRow", "oracle.bi.ui.cs.svs.datamodel.FiltersViewDataModelImpl__FilterRow");
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.FiltersViewDataModelImpl$FilterCell", "oracle.bi.ui.cs.svs.datamodel.FiltersViewDataModelImpl__FilterCell");
    }

  }

  /// <summary>
  /// The top of the hierarchy and the value held by FiltersViewDataModel.FilterTable; reading one
  /// passes the whole row list to CSSerializer.
  /// </summary>
  public class FiltersViewDataModelImpl__FilterTable: IExternalizable
  {
    private List<FiltersViewDataModelImpl__FilterRow> filterRows;

    public List<FiltersViewDataModelImpl__FilterRow> FilterRows {
      get {
        return this.filterRows;
      }
      set {
        this.filterRows = value;
      }
    }

    virtual public void ReadExternal(AMFObjectInput input) {
      this.filterRows = (List<FiltersViewDataModelImpl__FilterRow>) CSSerializer.ReadGenericObject(input, typeof(List<FiltersViewDataModelImpl__FilterRow>));
    }

    virtual public void WriteExternal(AMFObjectOutput output) {
      CSSerializer.WriteObject(output, this.filterRows);
    }

    static FiltersViewDataModelImpl__FilterTable() {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.FiltersViewDataModelImpl$FilterTable", "oracle.bi.ui.cs.svs.datamodel.FiltersViewDataModelImpl__FilterTable");
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.FiltersViewDataModelImpl$FilterRow", "oracle.bi.ui.cs.svs.datamodel.FiltersViewDataModelImpl__FilterRow");
    }

  }
}
