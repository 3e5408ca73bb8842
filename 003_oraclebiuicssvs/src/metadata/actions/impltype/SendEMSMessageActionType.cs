/*
 * Stores a destination, a registry and a title string and serializes them over AMF in that order,
 * followed by the ImplementationType data. ReadExternal must consume the same sequence as
 * WriteExternal, since each read takes the next value without any field name. The type's name pair
 * is registered with CSClassRegister when the class is first used.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


#pragma warning disable 219

using oracle.bi.ui.cs.svs.metadata.actions.impltype;

namespace  oracle.bi.ui.cs.svs.metadata.actions.impltype
{
	public class  SendEMSMessageActionType : ImplementationType , IExternalizable 
	{
	    private string destination;
	    private string registry;
	    private string title;
	    
	    
	    public string Destination
	    {
	        get 	
	        { 
	            return this.destination; 
	        } 
	        set
	        {
                this.destination = value; 
	        }
	    }
	    
	    public string Registry
	    {
	        get 	
	        { 
	            return this.registry; 
	        } 
	        set
	        {
                this.registry = value; 
	        }
	    }
	    
	    public string Title
	    {
	        get 	
	        { 
	            return this.title; 
	        } 
	        set
	        {
                this.title = value; 
	        }
	    }
	    
		public override void ReadExternal(AMFObjectInput input)
		{
			// Reads follow the write order exactly: destination, registry, title. A non-string
			// value at any position makes its cast throw.
			this.destination = (string) CSSerializer.ReadObject(input);
			this.registry = (string) CSSerializer.ReadObject(input);
			this.title = (string) CSSerializer.ReadObject(input);
			
		    base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, this.destination);
			CSSerializer.WriteObject(output, this.registry);
			CSSerializer.WriteObject(output, this.title);
			
		    // Base data is written after the three fields, so the base read must also come last.
		    base.WriteExternal(output);
		}		
		static SendEMSMessageActionType ()
		{
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.impltype.SendEMSMessageActionType" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.impltype.SendEMSMessageActionType");    
		}
	}
}
