/*
 * Holds one string value and serializes it over AMF before the MappingType data, reading it back
 * in the same order; the static constructor registers the type's name pair on first use.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


#pragma warning disable 219

using oracle.bi.ui.cs.svs.metadata.actions.mappingtype;

namespace  oracle.bi.ui.cs.svs.metadata.actions.mappingtype
{
	public class  ValueMappingType : MappingType , IExternalizable 
	{
	    private string value;
	    
	    
	    public string Value
	    {
	        get 	
	        { 
	            return this.value; 
	        } 
	        set
	        {
                // this.value is the field and the bare value is the setter's implicit parameter,
                // so the qualifier is required here.
                this.value = value; 
	        }
	    }
	    
		public override void ReadExternal(AMFObjectInput input)
		{
			this.value = (string) CSSerializer.ReadObject(input);
			
		    base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, this.value);
			
		    base.WriteExternal(output);
		}		
		static ValueMappingType ()
		{
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.mappingtype.ValueMappingType" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.mappingtype.ValueMappingType");    
		}
	}
}
