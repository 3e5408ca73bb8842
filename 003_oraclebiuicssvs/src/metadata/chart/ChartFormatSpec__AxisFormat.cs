/*
 * Holds the format of one chart axis (axis choice, scale-label switch, label, fonts, scale, scale
 * markers, text format and title) and carries it over an AMF stream. The static constructor maps
 * server-side class names to these C# types before the type is first used. ReadExternal and
 * WriteExternal walk the fields in one fixed order and then hand over to the base class. The
 * properties are plain accessors with no checks, so null is accepted for every object field.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
public class ChartFormatSpec__AxisFormat : AbstractXMLizable, IExternalizable
{
  static ChartFormatSpec__AxisFormat()
  {
    CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$AxisFormat" , "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__AxisFormat");
    // Registering the marker-base alias here puts it in place as soon as this type is first used,
    // even if VisualMarkerBase itself has not been touched yet. That is when scaleMarkers may be
    // read.
    CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$VisualMarkerBase" , "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__VisualMarkerBase");
  }
  #region Fields
  private ChartFormatSpec__AxisFormat__AxisType? axis;
  private Boolean displayScaleLabels = false;
  private ChartFormatSpec__AxisLabel label;
  private TextFormat majorFont;
  private ChartFormatSpec__AxisScale scale;
  private List<ChartFormatSpec__VisualMarkerBase> scaleMarkers;
  [ClientVersion(4.1)]
  private TextFormat textFormat;
  private ChartTitle title;
  #endregion Fields

  #region Properties
  public ChartFormatSpec__AxisFormat__AxisType? Axis
  {
    get { return axis; }
    set { axis = value; }
  }

  public Boolean DisplayScaleLabels
  {
    get { return displayScaleLabels; }
    set { displayScaleLabels = value; }
  }

  public ChartFormatSpec__AxisLabel Label
  {
    get { return label; }
    set { label = value; }
  }

  public TextFormat MajorFont
  {
    get { return majorFont; }
    set { majorFont = value; }
  }

  public ChartFormatSpec__AxisScale Scale
  {
    get { return scale; }
    set { scale = value; }
  }

  public List<ChartFormatSpec__VisualMarkerBase> ScaleMarkers
  {
    get { return scaleMarkers; }
    set { scaleMarkers = value; }
  }

  public TextFormat TextFormat
  {
    get { return textFormat; }
    set { textFormat = value; }
  }

  public ChartTitle Title
  {
    get { return title; }
    set { title = value; }
  }
  #endregion Properties

  #region Serialization
  // read
  public override void ReadExternal(AMFObjectInput input)
  {
    // Reads must follow WriteExternal field for field, with the base class's data last. Swapping
    // two lines, for example label and majorFont, would hand each cast the wrong object.
    axis = (ChartFormatSpec__AxisFormat__AxisType?)CSSerializer.ReadObject(input);
    displayScaleLabels = input.ReadBoolean();
    label = (ChartFormatSpec__AxisLabel)CSSerializer.ReadObject(input);
    majorFont = (TextFormat)CSSerializer.ReadObject(input);
    scale = (ChartFormatSpec__AxisScale)CSSerializer.ReadObject(input);
    // ReadGenericObject is given the exact List type, so the cast on this line receives a list of
    // marker bases.
    scaleMarkers = (List<ChartFormatSpec__VisualMarkerBase>)CSSerializer.ReadGenericObject(input, typeof(List<ChartFormatSpec__VisualMarkerBase>));
    // textFormat is the one field here tagged with version 4.1, matching the ClientVersion(4.1)
    // mark on the field. WriteExternal passes the same tag, so reader and writer stay paired.
    textFormat = (TextFormat)CSSerializer.ReadObject(input, 4.1);
    title = (ChartTitle)CSSerializer.ReadObject(input);
    base.ReadExternal(input);
  }

  // write
  public override void WriteExternal(AMFObjectOutput output)
  {
    CSSerializer.WriteObject(output, axis);
    output.WriteBoolean(displayScaleLabels);
    CSSerializer.WriteObject(output, label);
    CSSerializer.WriteObject(output, majorFont);
    CSSerializer.WriteObject(output, scale);
    CSSerializer.WriteObject(output, scaleMarkers);
    CSSerializer.WriteObject(output, textFormat, 4.1);
    CSSerializer.WriteObject(output, title);
    base.WriteExternal(output);
  }
  #endregion Serialization

} // class ChartFormatSpec__AxisFormat
} // namespace svs.metadata.chart
