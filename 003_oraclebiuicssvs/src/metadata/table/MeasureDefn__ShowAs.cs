using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.model;

namespace oracle.bi.ui.cs.svs.metadata.table {
  /// <summary>
  /// Defines the attributes for corresponding measure in view
  /// 
  /// Backed up by oracle.bi.nanserver.svs.metadata.table.MeasureDefn$ShowAs
  /// </summary>
  public class MeasureDefn__ShowAs : AbstractXMLizable, IExternalizable {
    private EdgeType? axis;
    private string columnID;
    private DisplayFormat displayFormat;
    private MeasureDefn__ShowAs__ParentType? parent;
    private MeasureDefn__ShowAs__Type? type;
    /// <summary>
    /// Gets or sets the axis.
    /// </summary>
    /// <value>The axis.</value>
    public EdgeType? Axis {
      get { return axis; }
      set { axis = value; }
    }
    /// <summary>
    /// Gets or sets the column ID.
    /// </summary>
    /// <value>The column ID.</value>
    public string ColumnID {
      get { return columnID; }
      set { columnID = value; }
    }
    /// <summary>
    /// Gets or sets the display format.
    /// </summary>
    /// <value>The display format.</value>
    public DisplayFormat DisplayFormat {
      get { return displayFormat; }
      set { displayFormat = value; }
    }
    /// <summary>
    /// Gets or sets the parent.
    /// </summary>
    /// <value>The parent.</value>
    public MeasureDefn__ShowAs__ParentType? Parent {
      get { return parent; }
      set { parent = value; }
    }
    /// <summary>
    /// Gets or sets the type.
    /// </summary>
    /// <value>The type.</value>
    public MeasureDefn__ShowAs__Type? Type {
      get { return type; }
      set { type = value; }
    }


    /// <summary>
    /// Registers the class alias.
    /// </summary>
    static MeasureDefn__ShowAs() {
      // Maps the server's nested class name, written with a dollar sign, to this class's
      // double-underscore name. Both strings must match exactly for the alias to resolve.
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.table.MeasureDefn$ShowAs", "oracle.bi.ui.cs.svs.metadata.table.MeasureDefn__ShowAs");
    }

    /// <summary>
    /// A public parameterless constructor is kept so the serializer can create an instance before
    /// calling ReadExternal.
    /// </summary>
    public MeasureDefn__ShowAs() : base() {
    }
    /// <summary>
    /// Reads the external.
    /// </summary>
    /// <param name="input">The input.</param>
    public override void ReadExternal(AMFObjectInput input) {
      // Read order is axis, columnID, displayFormat, parent, type, then the base fields, and must
      // mirror WriteExternal and the server layout. Each nullable value is read as an object, so a
      // missing value comes back as null.
      axis = (EdgeType?)CSSerializer.ReadObject(input);
      columnID = (string)CSSerializer.ReadObject(input);
      displayFormat = (DisplayFormat)CSSerializer.ReadObject(input);
      parent = (MeasureDefn__ShowAs__ParentType?)CSSerializer.ReadObject(input);
      type = (MeasureDefn__ShowAs__Type?)CSSerializer.ReadObject(input);
      base.ReadExternal(input);
    }

    /// <summary>
    /// Writes the external.
    /// </summary>
    /// <param name="output">The output.</param>
    public override void WriteExternal(AMFObjectOutput output) {
      // Write order must stay identical to ReadExternal. Moving one field corrupts every field
      // after it on the other side.
      CSSerializer.WriteObject(output, axis);
      CSSerializer.WriteObject(output, columnID);
      CSSerializer.WriteObject(output, displayFormat);
      CSSerializer.WriteObject(output, parent);
      CSSerializer.WriteObject(output, type);
      base.WriteExternal(output);
    }
  }
}
