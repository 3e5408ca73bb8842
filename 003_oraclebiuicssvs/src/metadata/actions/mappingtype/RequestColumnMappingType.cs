/*
 * Holds one RequestColumnMapType value and serializes it over AMF ahead of the MappingType data,
 * and ReadExternal reads it back in the same order. The static constructor registers this type's
 * name pair with CSClassRegister when the class is first used.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


#pragma warning disable 219

using oracle.bi.ui.cs.svs.metadata.actions.mappingtype;

namespace  oracle.bi.ui.cs.svs.metadata.actions.mappingtype
{
	public class  RequestColumnMappingType : MappingType , IExternalizable 
	{
	    private RequestColumnMapType requestColumnMapType;
	    
	    
	    public RequestColumnMapType RequestColumnMapType
	    {
	        get 	
	        { 
	            return this.requestColumnMapType; 
	        } 
	        set
	        {
                this.requestColumnMapType = value; 
	        }
	    }
	    
		public override void ReadExternal(AMFObjectInput input)
		{
			// The field and the property share the type's name; the cast throws if the stream
			// holds another type at this position.
			this.requestColumnMapType = (RequestColumnMapType) CSSerializer.ReadObject(input);
			
		    base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, this.requestColumnMapType);
			
		    base.WriteExternal(output);
		}		
		static RequestColumnMappingType ()
		{
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.mappingtype.RequestColumnMappingType" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.mappingtype.RequestColumnMappingType");    
		}
	}
}
