/*
 * Holds a single path string and serializes it over AMF. The path is written before the
 * ImplementationType data and read back in the same order. The static constructor registers the
 * type's name pair with CSClassRegister on first use.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


#pragma warning disable 219

using oracle.bi.ui.cs.svs.metadata.actions.impltype;

namespace  oracle.bi.ui.cs.svs.metadata.actions.impltype
{
	public class  InvokeiBotActionType : ImplementationType , IExternalizable 
	{
	    private string path;
	    
	    
	    public string Path
	    {
	        get 	
	        { 
	            return this.path; 
	        } 
	        set
	        {
                this.path = value; 
	        }
	    }
	    
		public override void ReadExternal(AMFObjectInput input)
		{
			// A null in the stream leaves path null; a non-string value makes the cast throw.
			this.path = (string) CSSerializer.ReadObject(input);
			
		    base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, this.path);
			
		    base.WriteExternal(output);
		}		
		static InvokeiBotActionType ()
		{
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.impltype.InvokeiBotActionType" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.impltype.InvokeiBotActionType");    
		}
	}
}
