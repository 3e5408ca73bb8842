/*
 * Describes a data model by its ids, state, view type, model XML, metadata timestamp and async
 * invocation result, and serializes it as AMF. It writes its own ten fields in alphabetical order,
 * then hands off to AbstractXMLizable for the base fields. ReadExternal consumes them in that same
 * order, so the two methods must change together. The static constructor maps the server-side
 * name, which differs from this class's name, onto this class when the type is first used.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata;


namespace oracle.bi.ui.cs.svs.datamodel
{
  public class DataModel : AbstractXMLizable, IDataModel
  {
    /// <summary>
    /// This is one of the two fields marked ClientVersion(2), and both pass that same 2 to the
    /// serializer on read and write.
    /// </summary>
    [ClientVersion(2)]
    private String dataModelXml;
    private String duId;
    private IAsyncInvocResult invocResult;
    private long metadataTimeStamp;
    private String modelId;
    private String stateId;
    /// <summary>
    /// Nullable, so a null on the wire reads back as null rather than throwing.
    /// </summary>
    private DataModelType? type;
    [ClientVersion(2)]
    private MetadataObjDefn__ExtensibleType viewExtensibleType;
    private String viewId;
    private MetadataObjDefn__Type? viewType;
    public DataModel(){}
    
    static DataModel()
    {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.DataModelImpl", "oracle.bi.ui.cs.svs.datamodel.DataModel");
    }
    
    
    public String DataModelXml
    {
      set { dataModelXml = (String)value; }
      get { return (String)dataModelXml; }
    }
    
    public String DuId
    {
      set { duId = (String)value; }
      get { return (String)duId; }
    }
    
    public IAsyncInvocResult InvocResult
    {
      set { invocResult = (IAsyncInvocResult)value; }
      get { return (IAsyncInvocResult)invocResult; }
    }
    
    public long MetadataTimeStamp
    {
      set { metadataTimeStamp = (long)value; }
      get { return (long)metadataTimeStamp; }
    }
    
    public String ModelId
    {
      set { modelId = (String)value; }
      get { return (String)modelId; }
    }
    
    public String StateId
    {
      set { stateId = (String)value; }
      get { return (String)stateId; }
    }
    
    public DataModelType? Type
    {
      set { type = (DataModelType?)value; }
      get { return (DataModelType?)type; }
    }
    
    public MetadataObjDefn__ExtensibleType ViewExtensibleType
    {
      set { viewExtensibleType = (MetadataObjDefn__ExtensibleType)value; }
      get { return (MetadataObjDefn__ExtensibleType)viewExtensibleType; }
    }
    
    public String ViewId
    {
      set { viewId = (String)value; }
      get { return (String)viewId; }
    }
    
    public MetadataObjDefn__Type? ViewType
    {
      set { viewType = (MetadataObjDefn__Type?)value; }
      get { return (MetadataObjDefn__Type?)viewType; }
    }
    
    public override void ReadExternal(AMFObjectInput input)
    {
      dataModelXml = (String)CSSerializer.ReadObject(input, ((Double)2));
      duId = (String)CSSerializer.ReadObject(input);
      invocResult = (IAsyncInvocResult)CSSerializer.ReadObject(input);
      // The double is cast back to long, which truncates any fraction toward zero.
      metadataTimeStamp = (long)input.ReadDouble();
      modelId = (String)CSSerializer.ReadObject(input);
      stateId = (String)CSSerializer.ReadObject(input);
      type = (DataModelType?)CSSerializer.ReadObject(input);
      viewExtensibleType = (MetadataObjDefn__ExtensibleType)CSSerializer.ReadObject(input, ((Double)2));
      viewId = (String)CSSerializer.ReadObject(input);
      viewType = (MetadataObjDefn__Type?)CSSerializer.ReadObject(input);
      // Base fields come last, after all ten of this class's own fields, matching WriteExternal.
      base.ReadExternal(input);
    }
    
    public override void WriteExternal(AMFObjectOutput output)
    {
      CSSerializer.WriteObject(output, (object)dataModelXml, ((Double)2));
      CSSerializer.WriteObject(output, (object)duId);
      CSSerializer.WriteObject(output, (object)invocResult);
      // Converting long to double is exact only up to 2^53 in magnitude. For example,
      // 9007199254740993 is written as 9007199254740992 and read back as that value.
      output.WriteDouble((double)metadataTimeStamp);
      CSSerializer.WriteObject(output, (object)modelId);
      CSSerializer.WriteObject(output, (object)stateId);
      CSSerializer.WriteObject(output, (object)type);
      CSSerializer.WriteObject(output, (object)viewExtensibleType, ((Double)2));
      CSSerializer.WriteObject(output, (object)viewId);
      CSSerializer.WriteObject(output, (object)viewType);
      base.WriteExternal(output);
    }
  }
}
