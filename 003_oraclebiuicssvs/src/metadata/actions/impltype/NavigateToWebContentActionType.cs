/*
 * Describes web content navigation through a client-side flag, an optional request type and an
 * ImplementationType__URLType object, serialized over AMF. The flag is written as a raw boolean
 * tied to the same 1.2 marker as its ClientVersion attribute. The other two values go through
 * CSSerializer, before the base data. The type's name pair is registered on first use.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


#pragma warning disable 219

using oracle.bi.ui.cs.svs.metadata.actions.impltype;

namespace  oracle.bi.ui.cs.svs.metadata.actions.impltype
{
	public class  NavigateToWebContentActionType : ImplementationType , IExternalizable 
	{
	    /// <summary>
	    /// The 1.2 here must agree with the value passed to ReadBoolean and WriteBoolean below.
	    /// </summary>
	    [ClientVersion( 1.2)]
	    private bool executeOnClient;
	    /// <summary>
	    /// Nullable value type, so an absent request type reads back as null.
	    /// </summary>
	    private ImplementationType__URLType__URLRequestType? urlReqType;
	    private ImplementationType__URLType urlType;
	    
	    
	    public bool ExecuteOnClient
	    {
	        get 	
	        { 
	            return this.executeOnClient; 
	        } 
	        set
	        {
                this.executeOnClient = value; 
	        }
	    }
	    
	    public ImplementationType__URLType__URLRequestType? UrlReqType
	    {
	        get 	
	        { 
	            return this.urlReqType; 
	        } 
	        set
	        {
                this.urlReqType = value; 
	        }
	    }
	    
	    public ImplementationType__URLType UrlType
	    {
	        get 	
	        { 
	            return this.urlType; 
	        } 
	        set
	        {
                this.urlType = value; 
	        }
	    }
	    
		public override void ReadExternal(AMFObjectInput input)
		{
			this.executeOnClient =  input.ReadBoolean(1.2);
			this.urlReqType = (ImplementationType__URLType__URLRequestType?) CSSerializer.ReadObject(input);
			// The nested URL object carries its own flag and two strings.
			this.urlType = (ImplementationType__URLType) CSSerializer.ReadObject(input);
			
		    base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			 output.WriteBoolean(this.executeOnClient, 1.2);
			CSSerializer.WriteObject(output, this.urlReqType);
			CSSerializer.WriteObject(output, this.urlType);
			
		    base.WriteExternal(output);
		}		
		static NavigateToWebContentActionType ()
		{
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.impltype.NavigateToWebContentActionType" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.impltype.NavigateToWebContentActionType");    
		}
	}
}
