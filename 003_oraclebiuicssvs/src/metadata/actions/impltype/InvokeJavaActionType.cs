/*
 * Stores three strings, an additional classpath, a class name and a classpath, and serializes them
 * over AMF. WriteExternal writes them in declaration order, followed by the ImplementationType
 * data. ReadExternal reads the same sequence, so the two methods must change together. The type's
 * name pair is registered with CSClassRegister when the class is first used.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


#pragma warning disable 219

using oracle.bi.ui.cs.svs.metadata.actions.impltype;

namespace  oracle.bi.ui.cs.svs.metadata.actions.impltype
{
	public class  InvokeJavaActionType : ImplementationType , IExternalizable 
	{
	    private string additionalClasspath;
	    private string classname;
	    private string classpath;
	    
	    
	    public string AdditionalClasspath
	    {
	        get 	
	        { 
	            return this.additionalClasspath; 
	        } 
	        set
	        {
                this.additionalClasspath = value; 
	        }
	    }
	    
	    public string Classname
	    {
	        get 	
	        { 
	            return this.classname; 
	        } 
	        set
	        {
                this.classname = value; 
	        }
	    }
	    
	    public string Classpath
	    {
	        get 	
	        { 
	            return this.classpath; 
	        } 
	        set
	        {
                this.classpath = value; 
	        }
	    }
	    
		public override void ReadExternal(AMFObjectInput input)
		{
			// Each string cast throws InvalidCastException if the stream holds a non-string at
			// this position, which is what a mismatched field order would produce.
			this.additionalClasspath = (string) CSSerializer.ReadObject(input);
			this.classname = (string) CSSerializer.ReadObject(input);
			this.classpath = (string) CSSerializer.ReadObject(input);
			
		    // Base data comes last in the stream, after this class's own three fields.
		    base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, this.additionalClasspath);
			CSSerializer.WriteObject(output, this.classname);
			CSSerializer.WriteObject(output, this.classpath);
			
		    base.WriteExternal(output);
		}		
		static InvokeJavaActionType ()
		{
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.impltype.InvokeJavaActionType" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.impltype.InvokeJavaActionType");    
		}
	}
}
