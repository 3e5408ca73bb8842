/*
 * Common data for markers placed on an axis scale: whether the marker appears in the legend, its
 * color, a caption list and, tagged with version 4.1, a scale marker label. Subclasses write their
 * own fields and then call into this class. This class writes these four fields and hands over to
 * AbstractXMLizable. The static constructor also registers the Caption alias used by the items of
 * markerLabel.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
public class ChartFormatSpec__VisualMarkerBase : AbstractXMLizable, IExternalizable
{
  static ChartFormatSpec__VisualMarkerBase()
  {
    CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$VisualMarkerBase" , "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__VisualMarkerBase");
    // Registered here so the Caption alias exists once any marker type is first used.
    CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.Caption" , "oracle.bi.ui.cs.svs.metadata.format.Caption");
  }
  #region Fields
  private Boolean addToLegend = false;
  private Color color;
  private List<Caption> markerLabel;
  [ClientVersion(4.1)]
  private ChartFormatSpec__MarkerLabel scaleMarkerLabel;
  #endregion Fields

  #region Properties
  public Boolean AddToLegend
  {
    get { return addToLegend; }
    set { addToLegend = value; }
  }

  public Color Color
  {
    get { return color; }
    set { color = value; }
  }

  public List<Caption> MarkerLabel
  {
    get { return markerLabel; }
    set { markerLabel = value; }
  }

  public ChartFormatSpec__MarkerLabel ScaleMarkerLabel
  {
    get { return scaleMarkerLabel; }
    set { scaleMarkerLabel = value; }
  }
  #endregion Properties

  #region Serialization
  // read
  public override void ReadExternal(AMFObjectInput input)
  {
    addToLegend = input.ReadBoolean();
    color = (Color)CSSerializer.ReadObject(input);
    // The explicit List<Caption> type lets the cast on this line receive a typed caption list;
    // null is kept when no captions were sent.
    markerLabel = (List<Caption>)CSSerializer.ReadGenericObject(input, typeof(List<Caption>));
    // Read with the 4.1 tag to match WriteExternal and the field's ClientVersion(4.1) mark; the
    // two calls must keep the same tag.
    scaleMarkerLabel = (ChartFormatSpec__MarkerLabel)CSSerializer.ReadObject(input, 4.1);
    base.ReadExternal(input);
  }

  // write
  public override void WriteExternal(AMFObjectOutput output)
  {
    output.WriteBoolean(addToLegend);
    CSSerializer.WriteObject(output, color);
    CSSerializer.WriteObject(output, markerLabel);
    CSSerializer.WriteObject(output, scaleMarkerLabel, 4.1);
    base.WriteExternal(output);
  }
  #endregion Serialization

} // class ChartFormatSpec__VisualMarkerBase
} // namespace svs.metadata.chart
