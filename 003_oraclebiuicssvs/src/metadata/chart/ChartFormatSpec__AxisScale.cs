/*
 * Describes an axis scale: minimum and maximum bounds, logarithmic mode, major and minor tick
 * counts and visibility, number format, scale-value and scale-type choices, and zoom. Booleans,
 * ints and doubles are written with the stream's primitive calls. The number format and the
 * nullable enums go through CSSerializer. Both serialization methods keep one order and finish
 * with the base class. No rule ties Min to Max; with both left at their defaults the range is 0.0
 * to 0.0.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
public class ChartFormatSpec__AxisScale : AbstractXMLizable, IExternalizable
{
  static ChartFormatSpec__AxisScale()
  {
    CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$AxisScale" , "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__AxisScale");
  }
  #region Fields
  private Boolean defaultTicks = false;
  private Boolean logarithmic = false;
  private Int32 majorTicks = 0;
  /// <summary>
  /// max is declared, read and written before min. Keep that order in both serialization methods.
  /// </summary>
  private Double max = 0.0D;
  private Double min = 0.0D;
  private Int32 minorTicks = 0;
  private NumberFormat numberFormat;
  private ChartFormatSpec__AxisScale__ScaleValues? scaleValues;
  private Boolean showMajorTicks = false;
  private Boolean showMinorTicks = false;
  private ChartFormatSpec__AxisScale__ScaleType? type;
  private Boolean zoom = false;
  #endregion Fields

  #region Properties
  public Boolean DefaultTicks
  {
    get { return defaultTicks; }
    set { defaultTicks = value; }
  }

  public Boolean Logarithmic
  {
    get { return logarithmic; }
    set { logarithmic = value; }
  }

  public Int32 MajorTicks
  {
    get { return majorTicks; }
    set { majorTicks = value; }
  }

  public Double Max
  {
    get { return max; }
    set { max = value; }
  }

  public Double Min
  {
    get { return min; }
    set { min = value; }
  }

  public Int32 MinorTicks
  {
    get { return minorTicks; }
    set { minorTicks = value; }
  }

  public NumberFormat NumberFormat
  {
    get { return numberFormat; }
    set { numberFormat = value; }
  }

  public ChartFormatSpec__AxisScale__ScaleValues? ScaleValues
  {
    get { return scaleValues; }
    set { scaleValues = value; }
  }

  public Boolean ShowMajorTicks
  {
    get { return showMajorTicks; }
    set { showMajorTicks = value; }
  }

  public Boolean ShowMinorTicks
  {
    get { return showMinorTicks; }
    set { showMinorTicks = value; }
  }

  public ChartFormatSpec__AxisScale__ScaleType? Type
  {
    get { return type; }
    set { type = value; }
  }

  public Boolean Zoom
  {
    get { return zoom; }
    set { zoom = value; }
  }
  #endregion Properties

  #region Serialization
  // read
  public override void ReadExternal(AMFObjectInput input)
  {
    defaultTicks = input.ReadBoolean();
    logarithmic = input.ReadBoolean();
    majorTicks = input.ReadInt();
    // The stream starts with two booleans, then majorTicks as an int, then max and min as doubles.
    // Because max and min have the same type, swapping them in only one method raises no cast
    // error: the bounds are silently exchanged, so a 0–100 axis would come back as 100–0.
    max = input.ReadDouble();
    min = input.ReadDouble();
    minorTicks = input.ReadInt();
    numberFormat = (NumberFormat)CSSerializer.ReadObject(input);
    scaleValues = (ChartFormatSpec__AxisScale__ScaleValues?)CSSerializer.ReadObject(input);
    showMajorTicks = input.ReadBoolean();
    showMinorTicks = input.ReadBoolean();
    // type is a nullable enum, so a scale with no chosen type reads back as null rather than as
    // the enum's first value.
    type = (ChartFormatSpec__AxisScale__ScaleType?)CSSerializer.ReadObject(input);
    zoom = input.ReadBoolean();
    // Base-class data follows zoom, mirroring the last two steps of WriteExternal.
    base.ReadExternal(input);
  }

  // write
  public override void WriteExternal(AMFObjectOutput output)
  {
    output.WriteBoolean(defaultTicks);
    output.WriteBoolean(logarithmic);
    output.WriteInt(majorTicks);
    output.WriteDouble(max);
    output.WriteDouble(min);
    output.WriteInt(minorTicks);
    CSSerializer.WriteObject(output, numberFormat);
    CSSerializer.WriteObject(output, scaleValues);
    output.WriteBoolean(showMajorTicks);
    output.WriteBoolean(showMinorTicks);
    CSSerializer.WriteObject(output, type);
    output.WriteBoolean(zoom);
    base.WriteExternal(output);
  }
  #endregion Serialization

} // class ChartFormatSpec__AxisScale
} // namespace svs.metadata.chart
