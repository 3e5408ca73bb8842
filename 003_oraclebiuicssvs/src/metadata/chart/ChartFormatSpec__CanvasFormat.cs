/*
 * Holds the chart canvas format: background and text colors, border, data labels, grid lines,
 * gradient switch, title, and a height and width. These values are carried over an AMF stream in
 * one fixed order, with the base class's data last. Object fields may be null and pass through
 * CSSerializer. The size fields are 16-bit and use the stream's short calls.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
public class ChartFormatSpec__CanvasFormat : AbstractXMLizable, IExternalizable
{
  static ChartFormatSpec__CanvasFormat()
  {
    CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$CanvasFormat" , "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__CanvasFormat");
  }
  #region Fields
  private Color bgColor;
  private Border border;
  private ChartFormatSpec__DataLabels dataLabels;
  private ChartFormatSpec__GridLines gridLines;
  /// <summary>
  /// height and width are Int16, so each holds -32768 to 32767. They default to 0, and nothing
  /// rejects zero or negative sizes.
  /// </summary>
  private Int16 height = 0;
  private Boolean showGradient = false;
  private Color textColor;
  private ChartTitle title;
  private Int16 width = 0;
  #endregion Fields

  #region Properties
  public Color BgColor
  {
    get { return bgColor; }
    set { bgColor = value; }
  }

  public Border Border
  {
    get { return border; }
    set { border = value; }
  }

  public ChartFormatSpec__DataLabels DataLabels
  {
    get { return dataLabels; }
    set { dataLabels = value; }
  }

  public ChartFormatSpec__GridLines GridLines
  {
    get { return gridLines; }
    set { gridLines = value; }
  }

  public Int16 Height
  {
    get { return height; }
    set { height = value; }
  }

  public Boolean ShowGradient
  {
    get { return showGradient; }
    set { showGradient = value; }
  }

  public Color TextColor
  {
    get { return textColor; }
    set { textColor = value; }
  }

  public ChartTitle Title
  {
    get { return title; }
    set { title = value; }
  }

  public Int16 Width
  {
    get { return width; }
    set { width = value; }
  }
  #endregion Properties

  #region Serialization
  // read
  public override void ReadExternal(AMFObjectInput input)
  {
    bgColor = (Color)CSSerializer.ReadObject(input);
    border = (Border)CSSerializer.ReadObject(input);
    dataLabels = (ChartFormatSpec__DataLabels)CSSerializer.ReadObject(input);
    gridLines = (ChartFormatSpec__GridLines)CSSerializer.ReadObject(input);
    // height is read as a short between gridLines and showGradient. WriteShort writes it at the
    // same spot, and width is handled the same way just before the base data.
    height = input.ReadShort();
    showGradient = input.ReadBoolean();
    textColor = (Color)CSSerializer.ReadObject(input);
    title = (ChartTitle)CSSerializer.ReadObject(input);
    width = input.ReadShort();
    base.ReadExternal(input);
  }

  // write
  public override void WriteExternal(AMFObjectOutput output)
  {
    CSSerializer.WriteObject(output, bgColor);
    CSSerializer.WriteObject(output, border);
    CSSerializer.WriteObject(output, dataLabels);
    CSSerializer.WriteObject(output, gridLines);
    output.WriteShort(height);
    output.WriteBoolean(showGradient);
    CSSerializer.WriteObject(output, textColor);
    CSSerializer.WriteObject(output, title);
    output.WriteShort(width);
    base.WriteExternal(output);
  }
  #endregion Serialization

} // class ChartFormatSpec__CanvasFormat
} // namespace svs.metadata.chart
