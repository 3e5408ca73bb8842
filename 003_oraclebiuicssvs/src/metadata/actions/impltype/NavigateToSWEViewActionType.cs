/*
 * Stores an applet and a view string and serializes them over AMF. Both WriteExternal and
 * ReadExternal handle applet, then view, then the ImplementationType data. Keeping the two orders
 * identical is what lets each value land in the right field. The static constructor registers this
 * type's name pair on first use.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


#pragma warning disable 219

using oracle.bi.ui.cs.svs.metadata.actions.impltype;

namespace  oracle.bi.ui.cs.svs.metadata.actions.impltype
{
	public class  NavigateToSWEViewActionType : ImplementationType , IExternalizable 
	{
	    private string applet;
	    private string view;
	    
	    
	    public string Applet
	    {
	        get 	
	        { 
	            return this.applet; 
	        } 
	        set
	        {
                this.applet = value; 
	        }
	    }
	    
	    public string View
	    {
	        get 	
	        { 
	            return this.view; 
	        } 
	        set
	        {
                this.view = value; 
	        }
	    }
	    
		public override void ReadExternal(AMFObjectInput input)
		{
			// Applet is read first to match the write order; a null read stays null.
			this.applet = (string) CSSerializer.ReadObject(input);
			this.view = (string) CSSerializer.ReadObject(input);
			
		    base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, this.applet);
			CSSerializer.WriteObject(output, this.view);
			
		    base.WriteExternal(output);
		}		
		static NavigateToSWEViewActionType ()
		{
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.impltype.NavigateToSWEViewActionType" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.impltype.NavigateToSWEViewActionType");    
		}
	}
}
