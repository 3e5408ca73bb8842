using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.model;

namespace oracle.bi.ui.cs.svs.metadata.table {
  /// <summary>
  /// The Class MeasureDefn.
  /// 
  /// Backed up by oracle.bi.nanserver.svs.metadata.table.MeasureDefn
  /// </summary>
  public class MeasureDefn : AbstractXMLizable, IExternalizable {
    private AggregationRule? aggRule;
    private string columnID;
    private CaptionDisplayFormat dataBodyFormat;
    /// <summary>
    /// The member format
    /// </summary>
    private CaptionDisplayFormat memberFormat;
    private bool running = false;
    private MeasureDefn__ShowAs showAs;
    [ClientVersion(2)]
    private MeasureDefn__VisualType? visualType;

    /// <summary>
    /// Gets or sets the agg rule.
    /// </summary>
    /// <value>The agg rule.</value>
    public AggregationRule? AggRule {
      get { return aggRule; }
      set { aggRule = value; }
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
    /// Gets or sets the data body format.
    /// </summary>
    /// <value>The data body format.</value>
    public CaptionDisplayFormat DataBodyFormat {
      get { return dataBodyFormat; }
      set { dataBodyFormat = value; }
    }

    /// <summary>
    /// Gets or sets the member format.
    /// </summary>
    /// <value>The member format.</value>
    public CaptionDisplayFormat MemberFormat {
      get { return memberFormat; }
      set { memberFormat = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="MeasureDefn"/> is running.
    /// </summary>
    /// <value><c>true</c> if running; otherwise, <c>false</c>.</value>
    public bool Running {
      get { return running; }
      set { running = value; }
    }

    /// <summary>
    /// Gets or sets the show as.
    /// </summary>
    /// <value>The show as.</value>
    public MeasureDefn__ShowAs ShowAs {
      get { return showAs; }
      set { showAs = value; }
    }

    /// <summary>
    /// Gets or sets the visual type.
    /// </summary>
    /// <value>The visual type.</value>
    public MeasureDefn__VisualType? VisualType {
      get { return visualType; }
      set { visualType = value; }
    }


    /// <summary>
    /// Registers the class alias.
    /// </summary>
    static MeasureDefn() {
      // The first name is the server's class name and the second is this client class, so incoming
      // messages tagged with the server name are built as MeasureDefn. Changing either string
      // breaks that mapping.
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.table.MeasureDefn", "oracle.bi.ui.cs.svs.metadata.table.MeasureDefn");
    }


    /// <summary>
    /// Reads the external.
    /// </summary>
    /// <param name="input">The input.</param>
    public override void ReadExternal(AMFObjectInput input) {
      // Fields are read in the exact order WriteExternal writes them, which must match the
      // server's field order. Reordering, adding or removing a read here without the same change
      // there shifts every later field.
      aggRule = (AggregationRule?)CSSerializer.ReadObject(input);
      columnID = (string)CSSerializer.ReadObject(input);
      dataBodyFormat = (CaptionDisplayFormat)CSSerializer.ReadObject(input);
      memberFormat = (CaptionDisplayFormat)CSSerializer.ReadObject(input);
      // running is a raw boolean, not an object, so it is read with ReadBoolean and carries no
      // null marker.
      running = input.ReadBoolean();
      showAs = (MeasureDefn__ShowAs)CSSerializer.ReadObject(input);
      // visualType is tagged ClientVersion(2) and read with version 2, so it only takes part in
      // the stream when that version applies.
      visualType = (MeasureDefn__VisualType?)CSSerializer.ReadObject(input, 2d);
      // Base class fields come after this class's own fields, both here and in WriteExternal.
      base.ReadExternal(input);
    }

    /// <summary>
    /// Writes the external.
    /// </summary>
    /// <param name="output">The output.</param>
    public override void WriteExternal(AMFObjectOutput output) {
      CSSerializer.WriteObject(output, aggRule);
      CSSerializer.WriteObject(output, columnID);
      CSSerializer.WriteObject(output, dataBodyFormat);
      CSSerializer.WriteObject(output, memberFormat);
      output.WriteBoolean(running);
      CSSerializer.WriteObject(output, showAs);
      // Must stay symmetric with the versioned read of visualType, or reading and writing disagree
      // about whether the field is present.
      CSSerializer.WriteObject(output, visualType, 2d);
      base.WriteExternal(output);
    }
  }
}
