/*
 * Holds a name and a list of ParameterReference items and moves them through the AMF stream.
 * WriteExternal writes the name, then the list, then the base class's data, and ReadExternal reads
 * them back in that same order. A static constructor records two class-name pairs with
 * CSClassRegister when the type is first used.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


#pragma warning disable 219


namespace  oracle.bi.ui.cs.svs.metadata.actions
{
	public class  MessagePart : AbstractXMLizable , IExternalizable 
	{
	    private string name;
	    private List<ParameterReference> parameterReference;
	    
	    
	    public string Name
	    {
	        get 	
	        { 
	            return this.name; 
	        } 
	        set
	        {
                this.name = value; 
	        }
	    }
	    
	    public List<ParameterReference> ParameterReference
	    {
	        get 	
	        { 
	            return this.parameterReference; 
	        } 
	        set
	        {
                this.parameterReference = value; 
	        }
	    }
	    
		public override void ReadExternal(AMFObjectInput input)
		{
			this.name = (string) CSSerializer.ReadObject(input);
			// The exact list type is passed so a typed generic List can be produced; a result of
			// any other type makes the cast throw.
			this.parameterReference = (List<ParameterReference>) CSSerializer.ReadGenericObject(input, typeof(List<ParameterReference>));
			
		    base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, this.name);
			CSSerializer.WriteObject(output, this.parameterReference);
			
		    base.WriteExternal(output);
		}		
		static MessagePart ()
		{
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.MessagePart" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.MessagePart");    
		    // Also records the pair for the list's element type, ParameterReference, alongside
		    // this type's own pair.
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.ParameterReference" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.ParameterReference");    
		}
	}
}
