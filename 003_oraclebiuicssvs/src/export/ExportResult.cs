/*
 * Holds one export result: its data model, display name, id, uuid, metadata definition, and a
 * dictionary of further results keyed by string. It is serialized through IExternalizable. The
 * static constructor registers the alias that ties the server class name to this class. Because
 * the dictionary values are ExportResult objects too, results can nest to any depth.
 */
using System ;
using System.Collections.Generic ;

using oracle.bi.ui.cs.fwk.common ;
using oracle.bi.ui.cs.fwk.service ;
using oracle.bi.ui.cs.fwk.util ;

using oracle.bi.ui.cs.fwk.util.amf ;

using oracle.bi.ui.cs.svs.datamodel ;
using oracle.bi.ui.cs.svs.metadata ;

namespace oracle.bi.ui.cs.svs.export {
public class ExportResult : IExternalizable
{

    /// <summary>
    /// Runs once before first use of the type, so the alias is registered before any instance is
    /// serialized or deserialized.
    /// </summary>
    static ExportResult ()
    {
        CSClassRegister.RegisterClassAlias ("oracle.bi.nanserver.svs.export.ExportResult", "oracle.bi.ui.cs.svs.export.ExportResult") ;
    }

private IDataModel dataModel ;
private string displayName ;
private string id ;
/// <summary>
/// Each value is another ExportResult, which may hold its own linked results, so a single result
/// can carry a tree of them.
/// </summary>
private Dictionary<string, ExportResult> linkedResults ;
private IMetadataObjDefn metadataModel ;
private string uuid ;

    public IDataModel DataModel
    {
        get 
        {
            return dataModel ;
        }
        set 
        {
            this.dataModel = value ;
        }
    }

    public string DisplayName
    {
        get 
        {
            return displayName ;
        }
        set 
        {
            this.displayName = value ;
        }
    }

    public string Id
    {
        get 
        {
            return id ;
        }
        set 
        {
            this.id = value ;
        }
    }

    public Dictionary<string, ExportResult> LinkedResults
    {
        get 
        {
            return linkedResults ;
        }
        set 
        {
            this.linkedResults = value ;
        }
    }

    public IMetadataObjDefn MetadataModel
    {
        get 
        {
            return metadataModel ;
        }
        set 
        {
            this.metadataModel = value ;
        }
    }

    public string Uuid
    {
        get 
        {
            return uuid ;
        }
        set 
        {
            this.uuid = value ;
        }
    }

    /// <summary>
    /// Fields are read in the same order WriteExternal writes them: dataModel, displayName, id,
    /// linkedResults, metadataModel, uuid.
    /// </summary>
    public virtual void ReadExternal (AMFObjectInput input) 
    {
        this.dataModel = (IDataModel) CSSerializer.ReadObject(input) ;
        this.displayName = (System.String) CSSerializer.ReadObject(input) ;
        this.id = (System.String) CSSerializer.ReadObject(input) ;
        // The dictionary is read with ReadGenericObject and an explicit Dictionary<string,
        // ExportResult> type, unlike the other fields, which use ReadObject and a cast.
        this.linkedResults = (Dictionary<string, ExportResult>) CSSerializer.ReadGenericObject(input, typeof(Dictionary<System.String, ExportResult>)) ;
        this.metadataModel = (IMetadataObjDefn) CSSerializer.ReadObject(input) ;
        this.uuid = (System.String) CSSerializer.ReadObject(input) ;
    }

    /// <summary>
    /// Every field, including the dictionary, is written with WriteObject. Any change to this order
    /// must be matched in ReadExternal.
    /// </summary>
    public virtual void WriteExternal (AMFObjectOutput output) 
    {
        CSSerializer.WriteObject(output, this.dataModel) ;
        CSSerializer.WriteObject(output, this.displayName) ;
        CSSerializer.WriteObject(output, this.id) ;
        CSSerializer.WriteObject(output, this.linkedResults) ;
        CSSerializer.WriteObject(output, this.metadataModel) ;
        CSSerializer.WriteObject(output, this.uuid) ;
    }

} // End of ExportResult

} // namespace end
