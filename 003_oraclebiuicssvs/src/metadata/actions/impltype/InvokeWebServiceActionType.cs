/*
 * Describes a web service call through seven values: endpoint, a list of MessagePart items,
 * namespace, operation, port, service and WSDL. WriteExternal emits them in that order and then
 * the ImplementationType data, and ReadExternal mirrors the order exactly. Adding or moving a
 * field therefore needs the same change in both methods. The list is read with ReadGenericObject
 * because its element type must be supplied. InvokeBPELProcessActionType inherits this layout
 * unchanged.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


#pragma warning disable 219

using oracle.bi.ui.cs.svs.metadata.actions.impltype;

namespace  oracle.bi.ui.cs.svs.metadata.actions.impltype
{
	public class  InvokeWebServiceActionType : ImplementationType , IExternalizable 
	{
	    private string endpoint;
	    /// <summary>
	    /// Each MessagePart holds a name and its own ParameterReference list.
	    /// </summary>
	    private List<MessagePart> messageParts;
	    private string nameSpace;
	    private string operation;
	    private string port;
	    private string service;
	    private string wsdl;
	    
	    
	    public string Endpoint
	    {
	        get 	
	        { 
	            return this.endpoint; 
	        } 
	        set
	        {
                this.endpoint = value; 
	        }
	    }
	    
	    public List<MessagePart> MessageParts
	    {
	        get 	
	        { 
	            return this.messageParts; 
	        } 
	        set
	        {
                this.messageParts = value; 
	        }
	    }
	    
	    public string NameSpace
	    {
	        get 	
	        { 
	            return this.nameSpace; 
	        } 
	        set
	        {
                this.nameSpace = value; 
	        }
	    }
	    
	    public string Operation
	    {
	        get 	
	        { 
	            return this.operation; 
	        } 
	        set
	        {
                this.operation = value; 
	        }
	    }
	    
	    public string Port
	    {
	        get 	
	        { 
	            return this.port; 
	        } 
	        set
	        {
                this.port = value; 
	        }
	    }
	    
	    public string Service
	    {
	        get 	
	        { 
	            return this.service; 
	        } 
	        set
	        {
                this.service = value; 
	        }
	    }
	    
	    public string Wsdl
	    {
	        get 	
	        { 
	            return this.wsdl; 
	        } 
	        set
	        {
                this.wsdl = value; 
	        }
	    }
	    
		public override void ReadExternal(AMFObjectInput input)
		{
			this.endpoint = (string) CSSerializer.ReadObject(input);
			// The target type is passed explicitly so a typed List<MessagePart> is produced; a
			// result of another type fails the cast.
			this.messageParts = (List<MessagePart>) CSSerializer.ReadGenericObject(input, typeof(List<MessagePart>));
			this.nameSpace = (string) CSSerializer.ReadObject(input);
			this.operation = (string) CSSerializer.ReadObject(input);
			this.port = (string) CSSerializer.ReadObject(input);
			this.service = (string) CSSerializer.ReadObject(input);
			this.wsdl = (string) CSSerializer.ReadObject(input);
			
		    // Base data is read last, after all seven fields, matching the write order.
		    base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, this.endpoint);
			CSSerializer.WriteObject(output, this.messageParts);
			CSSerializer.WriteObject(output, this.nameSpace);
			CSSerializer.WriteObject(output, this.operation);
			CSSerializer.WriteObject(output, this.port);
			CSSerializer.WriteObject(output, this.service);
			CSSerializer.WriteObject(output, this.wsdl);
			
		    base.WriteExternal(output);
		}		
		/// <summary>
		/// Runs once, before the first instance is created or any static member is used.
		/// </summary>
		static InvokeWebServiceActionType ()
		{
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.impltype.InvokeWebServiceActionType" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.impltype.InvokeWebServiceActionType");    
		    // Also records MessagePart's pair, the same one MessagePart's own static constructor
		    // registers, so it is in place as soon as this type is used.
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.MessagePart" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.MessagePart");    
		}
	}
}
