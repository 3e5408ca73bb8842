/*
 * Carries three URL settings, a nullable flag and two strings, through the AMF stream.
 * WriteExternal emits aliasedLocation, url and urlType, then the base class data. ReadExternal
 * must consume them in that same order, or each field would receive its neighbour's value. The
 * static constructor registers this type's name pair once, on first use.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


#pragma warning disable 219

using oracle.bi.ui.cs.svs.metadata.actions.impltype;

namespace  oracle.bi.ui.cs.svs.metadata.actions.impltype
{
	public class  ImplementationType__URLType : AbstractXMLizable2 , IExternalizable 
	{
	    /// <summary>
	    /// Nullable, so an unset flag is written and read back as null rather than false.
	    /// </summary>
	    private bool? aliasedLocation;
	    private string url;
	    private string urlType;
	    
	    
	    public bool? AliasedLocation
	    {
	        get 	
	        { 
	            return this.aliasedLocation; 
	        } 
	        set
	        {
                this.aliasedLocation = value; 
	        }
	    }
	    
	    public string Url
	    {
	        get 	
	        { 
	            return this.url; 
	        } 
	        set
	        {
                this.url = value; 
	        }
	    }
	    
	    public string UrlType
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
			// The cast to bool? keeps a null from the stream as null, and a boxed bool unboxes to
			// its value.
			this.aliasedLocation = (bool?) CSSerializer.ReadObject(input);
			this.url = (string) CSSerializer.ReadObject(input);
			this.urlType = (string) CSSerializer.ReadObject(input);
			
		    base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, this.aliasedLocation);
			CSSerializer.WriteObject(output, this.url);
			CSSerializer.WriteObject(output, this.urlType);
			
		    base.WriteExternal(output);
		}		
		static ImplementationType__URLType ()
		{
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.impltype.ImplementationType$URLType" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.impltype.ImplementationType__URLType");    
		}
	}
}
