/*
 * Holds one VariableMapType value and serializes it over AMF ahead of the MappingType data, and
 * ReadExternal reads it back in the same order. The static constructor registers this type's name
 * pair with CSClassRegister when the class is first used.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


#pragma warning disable 219

using oracle.bi.ui.cs.svs.metadata.actions.mappingtype;

namespace  oracle.bi.ui.cs.svs.metadata.actions.mappingtype
{
	public class  VariableMappingType : MappingType , IExternalizable 
	{
	    private VariableMapType variableMapType;
	    
	    
	    public VariableMapType VariableMapType
	    {
	        get 	
	        { 
	            return this.variableMapType; 
	        } 
	        set
	        {
                this.variableMapType = value; 
	        }
	    }
	    
		public override void ReadExternal(AMFObjectInput input)
		{
			// Read before the base data to mirror WriteExternal; a null stays null.
			this.variableMapType = (VariableMapType) CSSerializer.ReadObject(input);
			
		    base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, this.variableMapType);
			
		    base.WriteExternal(output);
		}		
		static VariableMappingType ()
		{
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.mappingtype.VariableMappingType" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.mappingtype.VariableMappingType");    
		}
	}
}
