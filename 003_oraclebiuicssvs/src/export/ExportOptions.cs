/*
 * Holds export settings (file name, height, nesting level, style, width) and writes them to, or
 * reads them from, an AMF stream through IExternalizable. The static constructor maps the server
 * class name to this client class. ReadExternal consumes the fields in exactly the order
 * WriteExternal emits them.
 */
using System ;

using oracle.bi.ui.cs.fwk.common ;
using oracle.bi.ui.cs.fwk.service ;
using oracle.bi.ui.cs.fwk.util ;

using oracle.bi.ui.cs.fwk.util.amf ;


namespace oracle.bi.ui.cs.svs.export {
public class ExportOptions : IExternalizable
{

    /// <summary>
    /// Runs once before the type is first used. It registers the alias that links the server class
    /// name to this class for the serializer.
    /// </summary>
    static ExportOptions ()
    {
        CSClassRegister.RegisterClassAlias ("oracle.bi.nanserver.svs.export.ExportOptions", "oracle.bi.ui.cs.svs.export.ExportOptions") ;
    }

private string fileName ;
private float height ;
private int nestingLevel ;
private string style ;
private float width ;

    public string FileName
    {
        get 
        {
            return fileName ;
        }
        set 
        {
            this.fileName = value ;
        }
    }

    public float Height
    {
        get 
        {
            return height ;
        }
        set 
        {
            this.height = value ;
        }
    }

    public int NestingLevel
    {
        get 
        {
            return nestingLevel ;
        }
        set 
        {
            this.nestingLevel = value ;
        }
    }

    public string Style
    {
        get 
        {
            return style ;
        }
        set 
        {
            this.style = value ;
        }
    }

    public float Width
    {
        get 
        {
            return width ;
        }
        set 
        {
            this.width = value ;
        }
    }

    /// <summary>
    /// Order is fileName, height, nestingLevel, style, width, and it must match WriteExternal
    /// exactly. Strings go through CSSerializer as objects, while the float and int values use the
    /// primitive readers.
    /// </summary>
    public virtual void ReadExternal (AMFObjectInput input) 
    {
        this.fileName = (System.String) CSSerializer.ReadObject(input) ;
        this.height = input.ReadFloat () ;
        this.nestingLevel = input.ReadInt () ;
        this.style = (System.String) CSSerializer.ReadObject(input) ;
        this.width = input.ReadFloat () ;
    }

    /// <summary>
    /// Changing this order, or a field's encoding, without making the same change in ReadExternal
    /// would shift every later field when the data is read back.
    /// </summary>
    public virtual void WriteExternal (AMFObjectOutput output) 
    {
        CSSerializer.WriteObject(output, this.fileName) ;
        output.WriteFloat (this.height) ;
        output.WriteInt (this.nestingLevel) ;
        CSSerializer.WriteObject(output, this.style) ;
        output.WriteFloat (this.width) ;
    }

} // End of ExportOptions

} // namespace end
