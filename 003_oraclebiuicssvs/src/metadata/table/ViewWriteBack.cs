using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.table {
  /// <summary>
  /// The Class ViewWriteBack.
  /// 
  /// Backed up by oracle.bi.nanserver.svs.metadata.table.ViewWriteBack
  /// </summary>
  public class ViewWriteBack : AbstractXMLizable, IExternalizable {
    private CaptionDisplayFormat button;
    private string buttonPos;
    private bool enabled = false;
    private string template;
    /// <summary>
    /// Gets or sets the button.
    /// </summary>
    /// <value>The button.</value>
    public CaptionDisplayFormat Button {
      get { return button; }
      set { button = value; }
    }
    /// <summary>
    /// Gets or sets the button pos.
    /// </summary>
    /// <value>The button pos.</value>
    public string ButtonPos {
      get { return buttonPos; }
      set { buttonPos = value; }
    }
    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="ViewWriteBack"/> is enabled.
    /// </summary>
    /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
    public bool Enabled {
      get { return enabled; }
      set { enabled = value; }
    }
    /// <summary>
    /// Gets or sets the template.
    /// </summary>
    /// <value>The template.</value>
    public string Template {
      get { return template; }
      set { template = value; }
    }

    /// <summary>
    /// Registers the class alias.
    /// </summary>
    static ViewWriteBack() {
      // Registers the server name for ViewWriteBack so incoming objects deserialize to this class.
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.table.ViewWriteBack", "oracle.bi.ui.cs.svs.metadata.table.ViewWriteBack");
    }
    /// <summary>
    /// Reads the external.
    /// </summary>
    /// <param name="input">The input.</param>
    public override void ReadExternal(AMFObjectInput input) {
      // Order is button, buttonPos, enabled, template, then the base fields, and must match
      // WriteExternal exactly.
      button = (CaptionDisplayFormat)CSSerializer.ReadObject(input);
      buttonPos = (string)CSSerializer.ReadObject(input);
      // enabled is a plain boolean read directly rather than through CSSerializer, so it can never
      // be null.
      enabled = input.ReadBoolean();
      template = (string)CSSerializer.ReadObject(input);
      base.ReadExternal(input);
    }

    /// <summary>
    /// Writes the external.
    /// </summary>
    /// <param name="output">The output.</param>
    public override void WriteExternal(AMFObjectOutput output) {
      CSSerializer.WriteObject(output, button);
      CSSerializer.WriteObject(output, buttonPos);
      // Must remain a raw boolean write to match ReadBoolean on the reading side.
      output.WriteBoolean(enabled);
      CSSerializer.WriteObject(output, template);
      base.WriteExternal(output);
    }
  }
}
