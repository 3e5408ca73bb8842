/*
 * Adds label-type and range-type choices to a range marker. Because the class extends
 * VisualRangeMarker, its own two values come first in the stream, then the range marker's values,
 * then the marker base's.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.model.expression;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
public class ChartFormatSpec__ColorRange : ChartFormatSpec__VisualRangeMarker, IExternalizable
{
  static ChartFormatSpec__ColorRange()
  {
    CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$ColorRange" , "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__ColorRange");
  }
  #region Fields
  private ChartFormatSpec__RangeValues? labelType;
  private ChartFormatSpec__RangeValues? rangeType;
  #endregion Fields

  #region Properties
  public ChartFormatSpec__RangeValues? LabelType
  {
    get { return labelType; }
    set { labelType = value; }
  }

  public ChartFormatSpec__RangeValues? RangeType
  {
    get { return rangeType; }
    set { rangeType = value; }
  }
  #endregion Properties

  #region Serialization
  // read
  public override void ReadExternal(AMFObjectInput input)
  {
    // For a full ColorRange the stream order is: labelType, rangeType, percent, rHigh, rLow,
    // rangeHigh, rangeLow, addToLegend, color, markerLabel, scaleMarkerLabel, then
    // AbstractXMLizable's data.
    labelType = (ChartFormatSpec__RangeValues?)CSSerializer.ReadObject(input);
    rangeType = (ChartFormatSpec__RangeValues?)CSSerializer.ReadObject(input);
    base.ReadExternal(input);
  }

  // write
  public override void WriteExternal(AMFObjectOutput output)
  {
    CSSerializer.WriteObject(output, labelType);
    CSSerializer.WriteObject(output, rangeType);
    base.WriteExternal(output);
  }
  #endregion Serialization

} // class ChartFormatSpec__ColorRange
} // namespace svs.metadata.chart
