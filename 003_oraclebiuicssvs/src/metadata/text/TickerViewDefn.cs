using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.text {
  /// <summary>
  /// The Class TickerViewDefn.
  /// 
  /// Backed up by oracle.bi.nanserver.svs.metadata.text.TickerViewDefn
  /// </summary>
  public class TickerViewDefn : ViewDefn, IExternalizable {
    private Color backgroundColor;
    private Caption beginningText;
    private TickerViewDefn__Behavior? behavior;
    private Caption colSep;
    private TickerViewDefn__Direction? direction;
    private Caption endingText;
    private int height;
    private int loop;
    private string marqueeAttributes;
    private Caption rowSep;
    private Caption rowText;
    private int scrollAmount;
    private int scrollDelay;
    private int width;
    /// <summary>
    /// Gets or sets the background color.
    /// </summary>
    /// <value>The background color.</value>
    public Color BackgroundColor {
      get { return backgroundColor; }
      set { backgroundColor = value; }
    }
    /// <summary>
    /// Gets or sets the beginning text.
    /// </summary>
    /// <value>The beginning text.</value>
    public Caption BeginningText {
      get { return beginningText; }
      set { beginningText = value; }
    }
    /// <summary>
    /// Gets or sets the behavior.
    /// </summary>
    /// <value>The behavior.</value>
    public TickerViewDefn__Behavior? Behavior {
      get { return behavior; }
      set { behavior = value; }
    }
    /// <summary>
    /// Gets or sets the col sep.
    /// </summary>
    /// <value>The col sep.</value>
    public Caption ColSep {
      get { return colSep; }
      set { colSep = value; }
    }
    /// <summary>
    /// Gets or sets the direction.
    /// </summary>
    /// <value>The direction.</value>
    public TickerViewDefn__Direction? Direction {
      get { return direction; }
      set { direction = value; }
    }
    /// <summary>
    /// Gets or sets the ending text.
    /// </summary>
    /// <value>The ending text.</value>
    public Caption EndingText {
      get { return endingText; }
      set { endingText = value; }
    }
    /// <summary>
    /// Gets or sets the height.
    /// </summary>
    /// <value>The height.</value>
    public int Height {
      get { return height; }
      set { height = value; }
    }
    /// <summary>
    /// Gets or sets the loop.
    /// </summary>
    /// <value>The loop.</value>
    public int Loop {
      get { return loop; }
      set { loop = value; }
    }
    /// <summary>
    /// Gets or sets the marquee attributes.
    /// </summary>
    /// <value>The marquee attributes.</value>
    public string MarqueeAttributes {
      get { return marqueeAttributes; }
      set { marqueeAttributes = value; }
    }
    /// <summary>
    /// Gets or sets the row sep.
    /// </summary>
    /// <value>The row sep.</value>
    public Caption RowSep {
      get { return rowSep; }
      set { rowSep = value; }
    }
    /// <summary>
    /// Gets or sets the row text.
    /// </summary>
    /// <value>The row text.</value>
    public Caption RowText {
      get { return rowText; }
      set { rowText = value; }
    }
    /// <summary>
    /// Gets or sets the scroll amount.
    /// </summary>
    /// <value>The scroll amount.</value>
    public int ScrollAmount {
      get { return scrollAmount; }
      set { scrollAmount = value; }
    }
    /// <summary>
    /// Gets or sets the scroll delay.
    /// </summary>
    /// <value>The scroll delay.</value>
    public int ScrollDelay {
      get { return scrollDelay; }
      set { scrollDelay = value; }
    }
    /// <summary>
    /// Gets or sets the width.
    /// </summary>
    /// <value>The width.</value>
    public int Width {
      get { return width; }
      set { width = value; }
    }

    /// <summary>
    /// Registers the class alias.
    /// </summary>
    static TickerViewDefn() {
      // Maps the server's TickerViewDefn name to this class so ticker definitions deserialize
      // correctly.
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.text.TickerViewDefn", "oracle.bi.ui.cs.svs.metadata.text.TickerViewDefn");
    }
    /// <summary>
    /// Reads the external.
    /// </summary>
    /// <param name="input">The input.</param>
    public override void ReadExternal(AMFObjectInput input) {
      // The fourteen fields follow a fixed order that must match WriteExternal and the server. The
      // ints height, loop, scrollAmount, scrollDelay and width are read raw with ReadInt, and
      // everything else is read as an object that may be null.
      backgroundColor = (Color)CSSerializer.ReadObject(input);
      beginningText = (Caption)CSSerializer.ReadObject(input);
      behavior = (TickerViewDefn__Behavior?)CSSerializer.ReadObject(input);
      colSep = (Caption)CSSerializer.ReadObject(input);
      direction = (TickerViewDefn__Direction?)CSSerializer.ReadObject(input);
      endingText = (Caption)CSSerializer.ReadObject(input);
      // height and loop are consecutive raw ints. Swapping these reads would silently exchange
      // their values, since both have the same type.
      height = input.ReadInt();
      loop = input.ReadInt();
      marqueeAttributes = (string)CSSerializer.ReadObject(input);
      rowSep = (Caption)CSSerializer.ReadObject(input);
      rowText = (Caption)CSSerializer.ReadObject(input);
      // scrollAmount, scrollDelay and width follow in this order. Any change needs a matching
      // change in WriteExternal.
      scrollAmount = input.ReadInt();
      scrollDelay = input.ReadInt();
      width = input.ReadInt();
      // Base ViewDefn fields come last, after all ticker fields.
      base.ReadExternal(input);
    }

    /// <summary>
    /// Writes the external.
    /// </summary>
    /// <param name="output">The output.</param>
    public override void WriteExternal(AMFObjectOutput output) {
      // Write order must mirror ReadExternal field for field. Using WriteObject for an int, or
      // WriteInt for an object, would change the encoding and break reading.
      CSSerializer.WriteObject(output, backgroundColor);
      CSSerializer.WriteObject(output, beginningText);
      CSSerializer.WriteObject(output, behavior);
      CSSerializer.WriteObject(output, colSep);
      CSSerializer.WriteObject(output, direction);
      CSSerializer.WriteObject(output, endingText);
      // These ints are written raw so that they pair with the ReadInt calls in ReadExternal.
      output.WriteInt(height);
      output.WriteInt(loop);
      CSSerializer.WriteObject(output, marqueeAttributes);
      CSSerializer.WriteObject(output, rowSep);
      CSSerializer.WriteObject(output, rowText);
      output.WriteInt(scrollAmount);
      output.WriteInt(scrollDelay);
      output.WriteInt(width);
      base.WriteExternal(output);
    }
  }
}
