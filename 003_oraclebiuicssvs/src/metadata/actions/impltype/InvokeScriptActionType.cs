/*
 * Describes a script call with a client-side flag, a function name, a script language and a script
 * path, and serializes them over AMF. The flag travels as a raw boolean while the three strings go
 * through CSSerializer. Both methods handle the values in the same order before delegating to the
 * base class. The static constructor registers the type's name pair on first use.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


#pragma warning disable 219

using oracle.bi.ui.cs.svs.metadata.actions.impltype;

namespace  oracle.bi.ui.cs.svs.metadata.actions.impltype
{
	public class  InvokeScriptActionType : ImplementationType , IExternalizable 
	{
	    /// <summary>
	    /// A plain bool, so it defaults to false and cannot be null.
	    /// </summary>
	    private bool executeOnClient;
	    private string functionName;
	    private string scriptLanguage;
	    private string scriptPath;
	    
	    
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
	    
	    public string FunctionName
	    {
	        get 	
	        { 
	            return this.functionName; 
	        } 
	        set
	        {
                this.functionName = value; 
	        }
	    }
	    
	    public string ScriptLanguage
	    {
	        get 	
	        { 
	            return this.scriptLanguage; 
	        } 
	        set
	        {
                this.scriptLanguage = value; 
	        }
	    }
	    
	    public string ScriptPath
	    {
	        get 	
	        { 
	            return this.scriptPath; 
	        } 
	        set
	        {
                this.scriptPath = value; 
	        }
	    }
	    
		public override void ReadExternal(AMFObjectInput input)
		{
			// ReadBoolean is used rather than ReadObject to match the WriteBoolean call in
			// WriteExternal; mixing the two forms would misread the stream from this point on.
			this.executeOnClient = input.ReadBoolean();
			this.functionName = (string) CSSerializer.ReadObject(input);
			this.scriptLanguage = (string) CSSerializer.ReadObject(input);
			this.scriptPath = (string) CSSerializer.ReadObject(input);
			
		    base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			output.WriteBoolean(this.executeOnClient);
			CSSerializer.WriteObject(output, this.functionName);
			CSSerializer.WriteObject(output, this.scriptLanguage);
			CSSerializer.WriteObject(output, this.scriptPath);
			
		    base.WriteExternal(output);
		}		
		static InvokeScriptActionType ()
		{
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.impltype.InvokeScriptActionType" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.impltype.InvokeScriptActionType");    
		}
	}
}
