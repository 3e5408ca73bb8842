/*
 * Holds how axis labels are shown (abbreviation, data and text formats, display switch, maximum
 * item length, rotation, skipping and staggering) and carries it across an AMF stream.
 * ReadExternal and WriteExternal mirror each other field by field and end with the base class's
 * data. Nothing checks values, so MaxItemLength keeps any int, including 0 or a negative number.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
public class ChartFormatSpec__AxisLabel : AbstractXMLizable, IExternalizable
{
  static ChartFormatSpec__AxisLabel()
  {
    CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$AxisLabel" , "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__AxisLabel");
  }
  #region Fields
  private ChartFormatSpec__Abbreviation? abbreviation;
  private DataFormat dataFormat;
  private Boolean display = false;
  private TextFormat format;
  /// <summary>
  /// Sent as a raw int, so it has no null state; 0 means it was never set.
  /// </summary>
  private Int32 maxItemLength = 0;
  private Boolean rotateLabels = false;
  private ChartFormatSpec__AxisLabel__Rotation? rotation;
  private Boolean skip = false;
  private Boolean stagger = false;
  #endregion Fields

  #region Properties
  public ChartFormatSpec__Abbreviation? Abbreviation
  {
    get { return abbreviation; }
    set { abbreviation = value; }
  }

  public DataFormat DataFormat
  {
    get { return dataFormat; }
    set { dataFormat = value; }
  }

  public Boolean Display
  {
    get { return display; }
    set { display = value; }
  }

  public TextFormat Format
  {
    get { return format; }
    set { format = value; }
  }

  public Int32 MaxItemLength
  {
    get { return maxItemLength; }
    set { maxItemLength = value; }
  }

  public Boolean RotateLabels
  {
    get { return rotateLabels; }
    set { rotateLabels = value; }
  }

  public ChartFormatSpec__AxisLabel__Rotation? Rotation
  {
    get { return rotation; }
    set { rotation = value; }
  }

  public Boolean Skip
  {
    get { return skip; }
    set { skip = value; }
  }

  public Boolean Stagger
  {
    get { return stagger; }
    set { stagger = value; }
  }
  #endregion Properties

  #region Serialization
  // read
  public override void ReadExternal(AMFObjectInput input)
  {
    // Nullable enums and object fields go through CSSerializer, so an unset value travels as null.
    // The booleans and the int use the stream's primitive calls and always carry a value.
    abbreviation = (ChartFormatSpec__Abbreviation?)CSSerializer.ReadObject(input);
    dataFormat = (DataFormat)CSSerializer.ReadObject(input);
    // display sits between dataFormat and format, exactly where WriteExternal puts it. Moving this
    // line in only one of the two methods shifts every later value.
    display = input.ReadBoolean();
    format = (TextFormat)CSSerializer.ReadObject(input);
    maxItemLength = input.ReadInt();
    rotateLabels = input.ReadBoolean();
    rotation = (ChartFormatSpec__AxisLabel__Rotation?)CSSerializer.ReadObject(input);
    skip = input.ReadBoolean();
    stagger = input.ReadBoolean();
    // The base class reads last because WriteExternal writes its data after all of this class's
    // fields.
    base.ReadExternal(input);
  }

  // write
  public override void WriteExternal(AMFObjectOutput output)
  {
    CSSerializer.WriteObject(output, abbreviation);
    CSSerializer.WriteObject(output, dataFormat);
    output.WriteBoolean(display);
    CSSerializer.WriteObject(output, format);
    output.WriteInt(maxItemLength);
    output.WriteBoolean(rotateLabels);
    CSSerializer.WriteObject(output, rotation);
    output.WriteBoolean(skip);
    output.WriteBoolean(stagger);
    base.WriteExternal(output);
  }
  #endregion Serialization

} // class ChartFormatSpec__AxisLabel
} // namespace svs.metadata.chart
