/*
 * Holds one RequestMapType value and serializes it over AMF before the MappingType data, and
 * ReadExternal reads it back in the same order. The static constructor registers the type's name
 * pair with CSClassRegister the first time the class is used.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


#pragma warning disable 219

using oracle.bi.ui.cs.svs.metadata.actions.mappingtype;

namespace  oracle.bi.ui.cs.svs.metadata.actions.mappingtype
{
	public class  RequestMappingType : MappingType , IExternalizable 
	{
	    private RequestMapType requestMapType;
	    
	    
	    public RequestMapType RequestMapType
	    {
	        get 	
	        { 
	            return this.requestMapType; 
	        } 
	        set
	        {
                this.requestMapType = value; 
	        }
	    }
	    
		public override void ReadExternal(AMFObjectInput input)
		{
			// A null read leaves the field null; any other type fails the cast.
			this.requestMapType = (RequestMapType) CSSerializer.ReadObject(input);
			
		    base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, this.requestMapType);
			
		    base.WriteExternal(output);
		}		
		static RequestMappingType ()
		{
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.mappingtype.RequestMappingType" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.mappingtype.RequestMappingType");    
		}
	}
}
