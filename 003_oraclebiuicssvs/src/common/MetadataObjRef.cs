/*
 * Holds a reference to a metadata object by extensible type, definition, path, type and XML text.
 * It serializes these five fields as an AMF externalizable in alphabetical field order. The static
 * constructor registers the server-side class name as an alias when the type is first used.
 */
using System;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata;


namespace oracle.bi.ui.cs.svs.common
{
  public class MetadataObjRef : IExternalizable
  {
    /// <summary>
    /// This field is marked ClientVersion(2), and its serializer calls pass the same 2. The other
    /// four fields are read and written without it.
    /// </summary>
    [ClientVersion(2)]
    private MetadataObjDefn__ExtensibleType extensibleObjType;
    private IMetadataObjDefn objDefn;
    private String objPath;
    private MetadataObjDefn__Type? objType;
    private String objXml;
    public MetadataObjRef(){}
    static MetadataObjRef()
    {
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.common.MetadataObjRef", "oracle.bi.ui.cs.svs.common.MetadataObjRef");
    }
    
    
    public MetadataObjDefn__ExtensibleType ExtensibleObjType
    {
      set { extensibleObjType = (MetadataObjDefn__ExtensibleType)value; }
      get { return (MetadataObjDefn__ExtensibleType)extensibleObjType; }
    }
    
    public IMetadataObjDefn ObjDefn
    {
      set { objDefn = (IMetadataObjDefn)value; }
      get { return (IMetadataObjDefn)objDefn; }
    }
    
    public String ObjPath
    {
      set { objPath = (String)value; }
      get { return (String)objPath; }
    }
    
    public MetadataObjDefn__Type? ObjType
    {
      set { objType = (MetadataObjDefn__Type?)value; }
      get { return (MetadataObjDefn__Type?)objType; }
    }
    
    public String ObjXml
    {
      set { objXml = (String)value; }
      get { return (String)objXml; }
    }
    
    /// <summary>
    /// Reads must follow the exact order of WriteExternal. Moving one field in either method shifts
    /// every later field onto the wrong value.
    /// </summary>
    public virtual void ReadExternal(AMFObjectInput input)
    {
      extensibleObjType = (MetadataObjDefn__ExtensibleType)CSSerializer.ReadObject(input, ((Double)2));
      objDefn = (IMetadataObjDefn)CSSerializer.ReadObject(input);
      objPath = (String)CSSerializer.ReadObject(input);
      // objType is nullable, so a null read stays null instead of failing the cast.
      objType = (MetadataObjDefn__Type?)CSSerializer.ReadObject(input);
      objXml = (String)CSSerializer.ReadObject(input);
    }
    
    public virtual void WriteExternal(AMFObjectOutput output)
    {
      CSSerializer.WriteObject(output, (object)extensibleObjType, ((Double)2));
      CSSerializer.WriteObject(output, (object)objDefn);
      CSSerializer.WriteObject(output, (object)objPath);
      CSSerializer.WriteObject(output, (object)objType);
      CSSerializer.WriteObject(output, (object)objXml);
    }
  }
}
