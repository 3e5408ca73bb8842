/*
 * A marker covering a range of the scale: a percent, optional numeric low and high bounds, and low
 * and high bounds given as expressions. It sits between VisualMarkerBase and ColorRange, so its
 * five values are written after a subclass's fields and before the marker base's.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.model.expression;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
public class ChartFormatSpec__VisualRangeMarker : ChartFormatSpec__VisualMarkerBase, IExternalizable
{
  static ChartFormatSpec__VisualRangeMarker()
  {
    CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$VisualRangeMarker" , "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__VisualRangeMarker");
  }
  #region Fields
  private Double percent = 0.0D;
  /// <summary>
  /// rHigh and rLow are nullable, so an absent bound survives a round trip as null. percent is a
  /// plain double, always sent and 0.0 by default. Nothing checks that the low bound is below the
  /// high one.
  /// </summary>
  private Double? rHigh;
  private Double? rLow;
  private Expression rangeHigh;
  private Expression rangeLow;
  #endregion Fields

  #region Properties
  public Double Percent
  {
    get { return percent; }
    set { percent = value; }
  }

  public Double? RHigh
  {
    get { return rHigh; }
    set { rHigh = value; }
  }

  public Double? RLow
  {
    get { return rLow; }
    set { rLow = value; }
  }

  public Expression RangeHigh
  {
    get { return rangeHigh; }
    set { rangeHigh = value; }
  }

  public Expression RangeLow
  {
    get { return rangeLow; }
    set { rangeLow = value; }
  }
  #endregion Properties

  #region Serialization
  // read
  public override void ReadExternal(AMFObjectInput input)
  {
    // percent is read with ReadDouble, matching WriteDouble. The nullable bounds and expressions
    // that follow go through CSSerializer in the same order WriteExternal uses.
    percent = input.ReadDouble();
    rHigh = (Double?)CSSerializer.ReadObject(input);
    rLow = (Double?)CSSerializer.ReadObject(input);
    rangeHigh = (Expression)CSSerializer.ReadObject(input);
    rangeLow = (Expression)CSSerializer.ReadObject(input);
    base.ReadExternal(input);
  }

  // write
  public override void WriteExternal(AMFObjectOutput output)
  {
    output.WriteDouble(percent);
    CSSerializer.WriteObject(output, rHigh);
    CSSerializer.WriteObject(output, rLow);
    CSSerializer.WriteObject(output, rangeHigh);
    CSSerializer.WriteObject(output, rangeLow);
    base.WriteExternal(output);
  }
  #endregion Serialization

} // class ChartFormatSpec__VisualRangeMarker
} // namespace svs.metadata.chart
