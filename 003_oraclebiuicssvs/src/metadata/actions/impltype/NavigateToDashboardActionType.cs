/*
 * Stores a path and a portal page string and moves them through the AMF stream. WriteExternal
 * writes path, then portalPage, then the base class data. ReadExternal must read them in that
 * order, because each read takes the next value with no name attached, and swapped reads would put
 * the page into path. The type's name pair is registered on first use.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


#pragma warning disable 219

using oracle.bi.ui.cs.svs.metadata.actions.impltype;

namespace  oracle.bi.ui.cs.svs.metadata.actions.impltype
{
	public class  NavigateToDashboardActionType : ImplementationType , IExternalizable 
	{
	    private string path;
	    private string portalPage;
	    
	    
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
	    
	    public string PortalPage
	    {
	        get 	
	        { 
	            return this.portalPage; 
	        } 
	        set
	        {
                this.portalPage = value; 
	        }
	    }
	    
		public override void ReadExternal(AMFObjectInput input)
		{
			this.path = (string) CSSerializer.ReadObject(input);
			this.portalPage = (string) CSSerializer.ReadObject(input);
			
		    // Base data follows this class's two fields.
		    base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, this.path);
			CSSerializer.WriteObject(output, this.portalPage);
			
		    base.WriteExternal(output);
		}		
		static NavigateToDashboardActionType ()
		{
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.impltype.NavigateToDashboardActionType" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.impltype.NavigateToDashboardActionType");    
		}
	}
}
