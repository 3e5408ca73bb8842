/*
 * Carries a single column identifier. The whole class is marked ClientVersion(4.1), and
 * WriteExternal includes the identifier only when the target server supports that version.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
[ClientVersion(4.1)]
public class ChartFormatSpec__ColumnRef : AbstractXMLizable, IExternalizable
{
  static ChartFormatSpec__ColumnRef()
  {
    CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$ColumnRef" , "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__ColumnRef");
  }
  #region Fields
  private String columnID;
  #endregion Fields

  #region Properties
  public String ColumnID
  {
    get { return columnID; }
    set { columnID = value; }
  }
  #endregion Properties

  #region Serialization
  // read
  public override void ReadExternal(AMFObjectInput input)
  {
    columnID = (String)CSSerializer.ReadObject(input);
    base.ReadExternal(input);
  }

  // write
  public override void WriteExternal(AMFObjectOutput output)
  {
    // For a target older than 4.1, only the base class's data goes out and columnID is left out of
    // the stream.
    if (!VersionUtil.isSupportedByServer(output.TargetVersion, 4.1))
    {
      base.WriteExternal(output);
      return;
    }
    CSSerializer.WriteObject(output, columnID);
    base.WriteExternal(output);
  }
  #endregion Serialization

} // class ChartFormatSpec__ColumnRef
} // namespace svs.metadata.chart
