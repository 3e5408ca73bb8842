using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.text {
  /// <summary>
  /// The Class NarrativeViewDefn.
  /// 
  /// Backed up by oracle.bi.nanserver.svs.metadata.text.NarrativeViewDefn
  /// </summary>
  public class NarrativeViewDefn : ViewDefn, IExternalizable {
    private bool defaultSeparator;
    private Caption narrative;
    private Caption postfix;
    private Caption prefix;
    private int rowCount = 0;
    private Caption rowSep;

    /// <summary>
    /// Gets or sets a value indicating whether DefaultSeparator.
    /// </summary>
    /// <value><c>true</c> if DefaultSeparator; otherwise, <c>false</c>.</value>
    public bool DefaultSeparator {
      get { return defaultSeparator; }
      set { defaultSeparator = value; }
    }

    /// <summary>
    /// Gets or sets the narrative.
    /// </summary>
    /// <value>The narrative.</value>
    public Caption Narrative {
      get { return narrative; }
      set { narrative = value; }
    }

    /// <summary>
    /// Gets or sets the postfix.
    /// </summary>
    /// <value>The postfix.</value>
    public Caption Postfix {
      get { return postfix; }
      set { postfix = value; }
    }

    /// <summary>
    /// Gets or sets the prefix.
    /// </summary>
    /// <value>The prefix.</value>
    public Caption Prefix {
      get { return prefix; }
      set { prefix = value; }
    }

    /// <summary>
    /// Gets or sets the row count.
    /// </summary>
    /// <value>The row count.</value>
    public int RowCount {
      get { return rowCount; }
      set { rowCount = value; }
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
    /// Class Initializer
    /// </summary>
    static NarrativeViewDefn() {
      // Links the server's NarrativeViewDefn name to this client class for message exchange.
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.text.NarrativeViewDefn", "oracle.bi.ui.cs.svs.metadata.text.NarrativeViewDefn");
    }


    /// <summary>
    /// Reads the external.
    /// </summary>
    /// <param name="input">The input.</param>
    public override void ReadExternal(AMFObjectInput input) {
      // defaultSeparator and rowCount are primitives read with ReadBoolean and ReadInt, while the
      // captions are objects that may be null. The order must mirror WriteExternal.
      defaultSeparator = input.ReadBoolean();
      narrative = (Caption)CSSerializer.ReadObject(input);
      postfix = (Caption)CSSerializer.ReadObject(input);
      prefix = (Caption)CSSerializer.ReadObject(input);
      // rowCount is a raw int, so it can never be null. A missing value on the server side still
      // arrives as a number.
      rowCount = input.ReadInt();
      rowSep = (Caption)CSSerializer.ReadObject(input);
      base.ReadExternal(input);
    }

    /// <summary>
    /// Writes the external.
    /// </summary>
    /// <param name="output">The output.</param>
    public override void WriteExternal(AMFObjectOutput output) {
      // Write order must stay identical to ReadExternal, with the base fields last.
      output.WriteBoolean(defaultSeparator);
      CSSerializer.WriteObject(output, narrative);
      CSSerializer.WriteObject(output, postfix);
      CSSerializer.WriteObject(output, prefix);
      output.WriteInt(rowCount);
      CSSerializer.WriteObject(output, rowSep);
      base.WriteExternal(output);
    }

  }
}
