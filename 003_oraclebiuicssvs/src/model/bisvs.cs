/*
 * Defines the data objects for member selections, query data references (QDR), hierarchy
 * relationships, parameters, object-id trees and query results, each able to write itself to an
 * AMF object stream and rebuild itself from one. Each class's static constructor registers a class
 * name from the oracle.bi.nanserver namespace as an alias for its own full name in
 * CSClassRegister, and some also register the classes they hold in lists. WriteExternal and
 * ReadExternal visit the same fields in the same order, so the two must always be changed
 * together. Where a class has a serializable base, its own fields come first and the base class's
 * fields come last. The objects nest: QDRSet holds QDRs, a QDR holds StaticMemberGroups, a
 * StaticMemberGroup holds a MembersBase such as Members, and Members holds MemberValues, each
 * passed to CSSerializer in its parent's turn.
 */
using System ;
using System.Collections.Generic ;

namespace oracle.bi.ui.cs.svs.model
{
/**
 * Class Members
 */
/**
 * Class Members
 */
public class Members : MembersBase, oracle.bi.ui.cs.fwk.util.IExternalizable 
{
    /// <summary>
    /// Element list of this member selection, or null if none was read or set; the property hands
    /// out this same list instance, not a copy.
    /// </summary>
    private System.Collections.Generic.List<MemberValue> memberValues;
    private Members__Type? type;

    public System.Collections.Generic.List<MemberValue> MemberValues
    {
          get { return memberValues; }
          set { memberValues = value; }
    }

    public Members__Type? Type
    {
          get { return type; }
          set { type = value; }
    }

    /// <summary>
    /// Runs once, before the first instance is created or a static member is used. It also
    /// registers MemberValue's alias so that the element type of memberValues is mapped by the time
    /// a Members object is read, even if MemberValue itself has not been touched yet.
    /// </summary>
    static Members() 
  { 
    oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.Members", "oracle.bi.ui.cs.svs.model.Members");
    oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.MemberValue", "oracle.bi.ui.cs.svs.model.MemberValue");
  }

  /// <summary>
  /// Read order must mirror WriteExternal exactly: the list, then the type, then the base fields.
  /// Swapping two reads would hand each cast the wrong stream value, which fails with an
  /// InvalidCastException or silently fills the wrong field.
  /// </summary>
  public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
    // ReadGenericObject is given the closed list type as a target, and the cast throws if the
    // object it returns is not a List<MemberValue>.
    memberValues = (System.Collections.Generic.List<MemberValue>)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<MemberValue>));
    // A null in the stream leaves the nullable type empty. Any other value must unbox to
    // Members__Type, or the cast throws.
    type = (Members__Type?)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
    // The base fields follow this class's fields in the stream, so the base call has to come after
    // the local reads.
    base.ReadExternal(input);
  }

  /// <summary>
  /// Writes the fields in the same order ReadExternal reads them back: list, type, base.
  /// </summary>
  public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, memberValues);
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, type);
    base.WriteExternal(output);
  }

}
/**
 * Class MemberValue
 */
/**
 * Class MemberValue
 */
public class MemberValue : oracle.bi.ui.cs.fwk.util.IExternalizable 
{
    /// <summary>
    /// Nullable flag read and written alongside value. When it is null, only value carries data.
    /// </summary>
    private MemberValue__SpecialValue? specialValue;
    /// <summary>
    /// Untyped payload: any object CSSerializer can write and read comes back as whatever type the
    /// stream holds, with no cast applied.
    /// </summary>
    private object value;

    public MemberValue__SpecialValue? SpecialValue
    {
          get { return specialValue; }
          set { specialValue = value; }
    }

    public object Value
   {
         get { return value; }
         set { this.value = value; }
   }

  /// <summary>
  /// Registers the same MemberValue alias that Members' static constructor also registers, so
  /// whichever class is used first sets it.
  /// </summary>
  static MemberValue() 
  { 
    oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.MemberValue", "oracle.bi.ui.cs.svs.model.MemberValue");
  }

  /// <summary>
  /// Reads specialValue before value, matching WriteExternal. There is no base class to read.
  /// </summary>
  public virtual void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
    specialValue = (MemberValue__SpecialValue?)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
    value = oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
  }

  public virtual void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, specialValue);
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, value);
  }

}
/**
 * Class ObjectIdTreeNode
 */
/**
 * Class ObjectIdTreeNode
 */
public class ObjectIdTreeNode : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.svs.model.tree.ITreeNode, oracle.bi.ui.cs.fwk.util.IExternalizable 
{
    /// <summary>
    /// Recursive child list of the same node type. Writing a node passes this list to CSSerializer,
    /// so the nodes below it are written in the same turn.
    /// </summary>
    private System.Collections.Generic.List<ObjectIdTreeNode> children;
    private string duid;
    /// <summary>
    /// Key typed as object, so it is restored as whatever type the stream carries.
    /// </summary>
    private object nodeKey;
    private oracle.bi.ui.cs.fwk.service.SvsOpts svsOpts;
    private string type;

    public System.Collections.Generic.List<ObjectIdTreeNode> Children
    {
          get { return children; }
          set { children = value; }
    }

    public string Duid
    {
          get { return duid; }
          set { duid = value; }
    }

    public object NodeKey
    {
          get { return nodeKey; }
          set { nodeKey = value; }
    }

    public oracle.bi.ui.cs.fwk.service.SvsOpts SvsOpts
    {
          get { return svsOpts; }
          set { svsOpts = value; }
    }

    public string Type
    {
          get { return type; }
          set { type = value; }
    }

    static ObjectIdTreeNode() 
  { 
    oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.ObjectIdTreeNode", "oracle.bi.ui.cs.svs.model.ObjectIdTreeNode");
  }

  /// <summary>
  /// Reads children, duid, nodeKey, svsOpts and type in that order, then the fields of
  /// AbstractXMLizable. The order must stay aligned with WriteExternal.
  /// </summary>
  public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
    children = (System.Collections.Generic.List<ObjectIdTreeNode>)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<ObjectIdTreeNode>));
    duid = (string)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
    nodeKey = oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
    svsOpts = (oracle.bi.ui.cs.fwk.service.SvsOpts)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
    type = (string)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
    // Base fields come last in the stream for this class as for the others.
    base.ReadExternal(input);
  }

  /// <summary>
  /// The children list is written first, so its nested nodes are written before this node's own
  /// scalar fields.
  /// </summary>
  public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, children);
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, duid);
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, nodeKey);
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, svsOpts);
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, type);
    base.WriteExternal(output);
  }

}
/**
 * Class Parameter
 */
/**
 * Class Parameter
 */
public class Parameter : oracle.bi.ui.cs.fwk.util.IExternalizable 
{
    private oracle.bi.ui.cs.fwk.util.TypeUtil__DataType? dataType;
    /// <summary>
    /// Metadata object path, held as an ObjectIdTreeNode tree.
    /// </summary>
    private ObjectIdTreeNode mdObjPath;
    private NameDescr name;
    private Parameter__Type? type;
    /// <summary>
    /// Values list typed as object, so elements of mixed types are passed through without
    /// conversion.
    /// </summary>
    private System.Collections.Generic.List<object> values;

    public oracle.bi.ui.cs.fwk.util.TypeUtil__DataType? DataType
    {
          get { return dataType; }
          set { dataType = value; }
    }

    public ObjectIdTreeNode MdObjPath
    {
          get { return mdObjPath; }
          set { mdObjPath = value; }
    }

    public NameDescr Name
    {
          get { return name; }
          set { name = value; }
    }

    public Parameter__Type? Type
    {
          get { return type; }
          set { type = value; }
    }

    public System.Collections.Generic.List<object> Values
    {
          get { return values; }
          set { values = value; }
    }

    static Parameter() 
  { 
    oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.Parameter", "oracle.bi.ui.cs.svs.model.Parameter");
  }

  /// <summary>
  /// Parameter has no serializable base, so the stream holds exactly these five values: dataType,
  /// mdObjPath, name, type, values.
  /// </summary>
  public virtual void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
    dataType = (oracle.bi.ui.cs.fwk.util.TypeUtil__DataType?)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
    mdObjPath = (ObjectIdTreeNode)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
    name = (NameDescr)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
    type = (Parameter__Type?)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
    values = (System.Collections.Generic.List<object>)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<object>));
  }

  public virtual void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, dataType);
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, mdObjPath);
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, name);
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, type);
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, values);
  }

}
/**
 * Class QDR
 */
/**
 * Class QDR
 */
public class QDR : oracle.bi.ui.cs.fwk.util.IExternalizable 
{
    /// <summary>
    /// Plain bool that is written with WriteBoolean rather than WriteObject, so it cannot be null
    /// and takes a raw boolean slot in the stream.
    /// </summary>
    private bool measureTarget;
    private System.Collections.Generic.List<StaticMemberGroup> memberGroupList;
    private oracle.bi.ui.cs.svs.model.expression.Expression target;

    public bool MeasureTarget
    {
          get { return measureTarget; }
          set { measureTarget = value; }
    }

    public System.Collections.Generic.List<StaticMemberGroup> MemberGroupList
    {
          get { return memberGroupList; }
          set { memberGroupList = value; }
    }

    public oracle.bi.ui.cs.svs.model.expression.Expression Target
    {
          get { return target; }
          set { target = value; }
    }

    /// <summary>
    /// Also registers StaticMemberGroup's alias so that the element type of memberGroupList is
    /// mapped once a QDR is used.
    /// </summary>
    static QDR() 
  { 
    oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.QDR", "oracle.bi.ui.cs.svs.model.QDR");
    oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.StaticMemberGroup", "oracle.bi.ui.cs.svs.model.StaticMemberGroup");
  }

  public virtual void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
    // The raw boolean comes first, so the reader must call ReadBoolean here, not ReadObject;
    // mixing the two shifts every later read.
    measureTarget = input.ReadBoolean();
    memberGroupList = (System.Collections.Generic.List<StaticMemberGroup>)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<StaticMemberGroup>));
    target = (oracle.bi.ui.cs.svs.model.expression.Expression)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
  }

  public virtual void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
    // Mirrors ReadExternal: raw boolean, then the group list, then the target expression.
    output.WriteBoolean(measureTarget);
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, memberGroupList);
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, target);
  }

}
/**
 * Class QDRSet
 */
/**
 * Class QDRSet
 */
public class QDRSet : oracle.bi.ui.cs.fwk.util.IExternalizable 
{
    private QDRSet__SetRule? rule;
    /// <summary>
    /// Prefixed with @ because set is a keyword inside property accessors. The property exposes it
    /// as Set.
    /// </summary>
    private System.Collections.Generic.List<QDR> @set;

    public QDRSet__SetRule? Rule
    {
          get { return rule; }
          set { rule = value; }
    }

    public System.Collections.Generic.List<QDR> Set
    {
          get { return @set; }
          set { @set = value; }
    }

    /// <summary>
    /// Also registers QDR's alias, which QDR's own static constructor registers as well.
    /// </summary>
    static QDRSet() 
  { 
    oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.QDRSet", "oracle.bi.ui.cs.svs.model.QDRSet");
    oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.QDR", "oracle.bi.ui.cs.svs.model.QDR");
  }

  public virtual void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
    // Rule is read before the QDR list, the same order WriteExternal uses.
    rule = (QDRSet__SetRule?)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
    @set = (System.Collections.Generic.List<QDR>)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<QDR>));
  }

  public virtual void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, rule);
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, @set);
  }

}
/**
 * Class Relationship
 */
/**
 * Class Relationship
 */
public class Relationship : oracle.bi.ui.cs.fwk.common.AbstractXMLizable2, oracle.bi.ui.cs.fwk.util.IExternalizable 
{
    /// <summary>
    /// List of hierarchy levels. HierarchyLevel's alias is registered by this class's static
    /// constructor.
    /// </summary>
    private System.Collections.Generic.List<HierarchyLevel> hierarchyLevelList;
    private bool includeSelectedMembers;
    private Relationship__Relation_Type? relationType;

    public System.Collections.Generic.List<HierarchyLevel> HierarchyLevelList
    {
          get { return hierarchyLevelList; }
          set { hierarchyLevelList = value; }
    }

    public bool IncludeSelectedMembers
    {
          get { return includeSelectedMembers; }
          set { includeSelectedMembers = value; }
    }

    public Relationship__Relation_Type? RelationType
    {
          get { return relationType; }
          set { relationType = value; }
    }

    static Relationship() 
  { 
    oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.Relationship", "oracle.bi.ui.cs.svs.model.Relationship");
    oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.HierarchyLevel", "oracle.bi.ui.cs.svs.model.HierarchyLevel");
  }

  /// <summary>
  /// Order: level list, raw boolean, nullable relation type, then the base fields of
  /// AbstractXMLizable2.
  /// </summary>
  public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
    hierarchyLevelList = (System.Collections.Generic.List<HierarchyLevel>)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<HierarchyLevel>));
    // Read with ReadBoolean because WriteExternal writes it with WriteBoolean in this position.
    includeSelectedMembers = input.ReadBoolean();
    relationType = (Relationship__Relation_Type?)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
    base.ReadExternal(input);
  }

  public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, hierarchyLevelList);
    output.WriteBoolean(includeSelectedMembers);
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, relationType);
    base.WriteExternal(output);
  }

}
/**
 * Class StaticMemberGroup
 */
/**
 * Class StaticMemberGroup
 */
public class StaticMemberGroup : MemberGroup, oracle.bi.ui.cs.fwk.util.IExternalizable 
{
    /// <summary>
    /// Hierarchy member set, serialized as an object and cast back on read.
    /// </summary>
    private HierarchyMembers hMembers;
    private bool measureDimension;
    /// <summary>
    /// Declared as MembersBase, so it can hold Members or any other subclass. The cast on read
    /// accepts any of them.
    /// </summary>
    private MembersBase members;
    private bool selGroupDimension;

    public HierarchyMembers HMembers
    {
          get { return hMembers; }
          set { hMembers = value; }
    }

    public bool MeasureDimension
    {
          get { return measureDimension; }
          set { measureDimension = value; }
    }

    public MembersBase Members
    {
          get { return members; }
          set { members = value; }
    }

    public bool SelGroupDimension
    {
          get { return selGroupDimension; }
          set { selGroupDimension = value; }
    }

    static StaticMemberGroup() 
  { 
    oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.StaticMemberGroup", "oracle.bi.ui.cs.svs.model.StaticMemberGroup");
  }

  /// <summary>
  /// Alternates object and raw boolean reads: hMembers, measureDimension, members,
  /// selGroupDimension, then the MemberGroup base. Each must stay in its slot.
  /// </summary>
  public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
    hMembers = (HierarchyMembers)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
    measureDimension = input.ReadBoolean();
    members = (MembersBase)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
    selGroupDimension = input.ReadBoolean();
    base.ReadExternal(input);
  }

  /// <summary>
  /// Writes the same object, boolean, object, boolean sequence that ReadExternal expects, then the
  /// base fields.
  /// </summary>
  public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, hMembers);
    output.WriteBoolean(measureDimension);
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, members);
    output.WriteBoolean(selGroupDimension);
    base.WriteExternal(output);
  }

}
/**
 * Class StaticMemberGroupDef
 */
/**
 * Class StaticMemberGroupDef
 */
public class StaticMemberGroupDef : MemberGroupDef, oracle.bi.ui.cs.fwk.util.IExternalizable 
{
    /// <summary>
    /// Wraps a single StaticMemberGroup. That group's own fields, including its MemberGroup base,
    /// are nested inside this value in the stream.
    /// </summary>
    private StaticMemberGroup memberGroup;

    public StaticMemberGroup MemberGroup
    {
          get { return memberGroup; }
          set { memberGroup = value; }
    }

    static StaticMemberGroupDef() 
  { 
    oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.StaticMemberGroupDef", "oracle.bi.ui.cs.svs.model.StaticMemberGroupDef");
  }

  /// <summary>
  /// The wrapped group is read first, then the fields of MemberGroupDef.
  /// </summary>
  public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
    memberGroup = (StaticMemberGroup)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
    base.ReadExternal(input);
  }

  public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, memberGroup);
    base.WriteExternal(output);
  }

}
}
namespace oracle.bi.ui.cs.svs.query
{

/**
 * Class QueryResultSet
 */
/**
 * Class QueryResultSet
 */
public class QueryResultSet : oracle.bi.ui.cs.fwk.util.IExternalizable 
{
    /// <summary>
    /// Error code, detail and message travel as three separate strings next to the result payload.
    /// Nothing in this class links them to one another.
    /// </summary>
    private string errorCode;
    private string errorDetail;
    private string errorMsg;
    private object resultSet;

    public string ErrorCode
    {
          get { return errorCode; }
          set { errorCode = value; }
    }

    public string ErrorDetail
    {
          get { return errorDetail; }
          set { errorDetail = value; }
    }

    public string ErrorMsg
    {
          get { return errorMsg; }
          set { errorMsg = value; }
    }

    public object ResultSet
    {
          get { return resultSet; }
          set { resultSet = value; }
    }

    /// <summary>
    /// Registers an alias from the oracle.bi.nanserver.svs.query namespace, not the model namespace
    /// used by the classes above.
    /// </summary>
    static QueryResultSet() 
  { 
    oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.query.QueryResultSet", "oracle.bi.ui.cs.svs.query.QueryResultSet");
  }

  /// <summary>
  /// Reads the three error strings, then the payload. Each string cast throws if the stream holds a
  /// non-string, and a null stays null.
  /// </summary>
  public virtual void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
    errorCode = (string)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
    errorDetail = (string)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
    errorMsg = (string)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
    // The payload is not cast, so callers must check its runtime type themselves.
    resultSet = oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
  }

  public virtual void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, errorCode);
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, errorDetail);
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, errorMsg);
    oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, resultSet);
  }

}
}
