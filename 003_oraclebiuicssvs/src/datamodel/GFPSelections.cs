/*
 * Carries a set of prompt selections as a map from prompt identifiers to chosen values, and
 * serializes each part on AMF streams. A key may be a PromptId holding only a data type, or its
 * subclass ColumnPromptId, which adds a column id and a ColumnFormula. A value holds a list of key
 * values, an optional operator and one secondary value. GFPSelections writes its map before the
 * fields of AbstractXMLizable, and its static constructor registers aliases for itself and both
 * nested-type names, so the map's key and value names are registered once the outer type is used.
 */
using System.Collections.Generic;

using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.prompt;
using oracle.bi.ui.cs.svs.datamodel;

namespace oracle.bi.ui.cs.svs.datamodel
{
  public class GFPSelections: AbstractXMLizable
  {
    private Dictionary<GFPSelections__PromptId, GFPSelections__PromptValue> promptValueMap;

    public Dictionary<GFPSelections__PromptId, GFPSelections__PromptValue> PromptValueMap {
      get {
        return this.promptValueMap;
      }
      set {
        this.promptValueMap = value;
      }
    }

    public override void ReadExternal(AMFObjectInput input) {
      this.promptValueMap = (Dictionary<GFPSelections__PromptId, GFPSelections__PromptValue>) CSSerializer.ReadGenericObject(input, typeof(Dictionary<GFPSelections__PromptId, GFPSelections__PromptValue>));
      base.ReadExternal(input);
    }

    public override void WriteExternal(AMFObjectOutput output) {
      CSSerializer.WriteObject(output, this.promptValueMap);
      base.WriteExternal(output);
    }

    static GFPSelections() {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.GFPSelections", "oracle.bi.ui.cs.svs.datamodel.GFPSelections");
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.GFPSelections$PromptValue", "oracle.bi.ui.cs.svs.datamodel.GFPSelections__PromptValue");
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.GFPSelections$PromptId", "oracle.bi.ui.cs.svs.datamodel.GFPSelections__PromptId");
    }
  }

  /// <summary>
  /// The base key type, whose only state is a nullable data type; subclasses serialize it after
  /// their own fields.
  /// </summary>
  public class GFPSelections__PromptId: IExternalizable
  {
    private TypeUtil__DataType? dataType;

    public TypeUtil__DataType? DataType {
      get {
        return this.dataType;
      }
      set {
        this.dataType = value;
      }
    }

    public virtual void ReadExternal(AMFObjectInput input) {
      // Unboxes to a nullable enum, so a null entry reads back as a null DataType.
      this.dataType = (TypeUtil__DataType?) CSSerializer.ReadObject(input);
    }

    public virtual void WriteExternal(AMFObjectOutput output) {
      CSSerializer.WriteObject(output, this.dataType);
    }

    static GFPSelections__PromptId() {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.GFPSelections$PromptId", "oracle.bi.ui.cs.svs.datamodel.GFPSelections__PromptId");
    }

  }

  /// <summary>
  /// Adds column identity to a key. On the stream its fields come first, then the base field, in
  /// the order columnId, id, dataType.
  /// </summary>
  public class GFPSelections__ColumnPromptId: GFPSelections__PromptId, IExternalizable
  {
    private string columnId;
    private ColumnFormula id;

    public string ColumnId {
      get {
        return this.columnId;
      }
      set {
        this.columnId = value;
      }
    }

    public ColumnFormula Id {
      get {
        return this.id;
      }
      set {
        this.id = value;
      }
    }

    override public void ReadExternal(AMFObjectInput input) {
      this.columnId = (string) CSSerializer.ReadObject(input);
      this.id = (ColumnFormula) CSSerializer.ReadObject(input);
      base.ReadExternal(input);
    }

    override public void WriteExternal(AMFObjectOutput output) {
      CSSerializer.WriteObject(output, this.columnId);
      CSSerializer.WriteObject(output, id);
      base.WriteExternal(output);
    }

    /// <summary>
    /// Registers only its own alias; the PromptId alias comes from the PromptId and GFPSelections
    /// static constructors.
    /// </summary>
    static GFPSelections__ColumnPromptId() {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.GFPSelections$ColumnPromptId", "oracle.bi.ui.cs.svs.datamodel.GFPSelections__ColumnPromptId");
    }

  }

  public class GFPSelections__PromptValue: IExternalizable
  {
    private List<object> keyValues;
    /// <summary>
    /// Carries a leading underscore because operator is a C# keyword; null means no operator was
    /// read.
    /// </summary>
    private PromptOperatorDefn__Operator? _operator;
    private object secKeyValue;

    public List<object> KeyValues {
      get {
        return this.keyValues;
      }
      set {
        this.keyValues = value;
      }
    }

    public PromptOperatorDefn__Operator? Operator {
      get {
        return this._operator;
      }
      set {
        this._operator = value;
      }
    }

    public object SecKeyValue {
      get {
        return this.secKeyValue;
      }
      set {
        this.secKeyValue = value;
      }
    }

    virtual public void ReadExternal(AMFObjectInput input) {
      // Key values are read as a list of plain objects, so element types are whatever the stream
      // carried. The operator and the secondary value follow in that fixed order.
      this.keyValues = (List<object>) CSSerializer.ReadGenericObject(input, typeof(List<object>));
      this._operator = (PromptOperatorDefn__Operator?) CSSerializer.ReadObject(input);
      this.secKeyValue = CSSerializer.ReadObject(input);
    }

    virtual public void WriteExternal(AMFObjectOutput output) {
      CSSerializer.WriteObject(output, this.keyValues);
      CSSerializer.WriteObject(output, this._operator);
      CSSerializer.WriteObject(output, this.secKeyValue);
    }

    static GFPSelections__PromptValue() {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.GFPSelections$PromptValue", "oracle.bi.ui.cs.svs.datamodel.GFPSelections__PromptValue");
    }

  }
}
