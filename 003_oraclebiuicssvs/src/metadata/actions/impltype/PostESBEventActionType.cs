/*
 * Holds an event string and a queue string and serializes them over AMF: event first, then queue,
 * then the ImplementationType data. ReadExternal reads in that same order, so reversing either
 * method alone would swap the two values. The static constructor registers the type's name pair on
 * first use.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


#pragma warning disable 219

using oracle.bi.ui.cs.svs.metadata.actions.impltype;

namespace  oracle.bi.ui.cs.svs.metadata.actions.impltype
{
	public class  PostESBEventActionType : ImplementationType , IExternalizable 
	{
	    /// <summary>
	    /// The underscore prefix is needed because event is a C# keyword; the public property is
	    /// named Event.
	    /// </summary>
	    private string _event;
	    private string queue;
	    
	    
	    public string Event
	    {
	        get 	
	        { 
	            return this._event; 
	        } 
	        set
	        {
                this._event = value; 
	        }
	    }
	    
	    public string Queue
	    {
	        get 	
	        { 
	            return this.queue; 
	        } 
	        set
	        {
                this.queue = value; 
	        }
	    }
	    
		public override void ReadExternal(AMFObjectInput input)
		{
			this._event = (string) CSSerializer.ReadObject(input);
			this.queue = (string) CSSerializer.ReadObject(input);
			
		    // Base data is read last.
		    base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, this._event);
			CSSerializer.WriteObject(output, this.queue);
			
		    base.WriteExternal(output);
		}		
		static PostESBEventActionType ()
		{
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.impltype.PostESBEventActionType" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.impltype.PostESBEventActionType");    
		}
	}
}
