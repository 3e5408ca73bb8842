/*
 * Wraps one Expression and serializes it over AMF ahead of the MappingType data, reading it back
 * in the same order. Its layout matches ExprMappingType's, but the two are separate classes, each
 * registering its own name pair on first use.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


#pragma warning disable 219

using oracle.bi.ui.cs.svs.model.expression;
using oracle.bi.ui.cs.svs.metadata.actions.mappingtype;

namespace  oracle.bi.ui.cs.svs.metadata.actions.mappingtype
{
	public class  ContextColumnMappingType : MappingType , IExternalizable 
	{
	    private Expression expr;
	    
	    
	    public Expression Expr
	    {
	        get 	
	        { 
	            return this.expr; 
	        } 
	        set
	        {
                this.expr = value; 
	        }
	    }
	    
		public override void ReadExternal(AMFObjectInput input)
		{
			// A value that is not an Expression makes the cast throw; null stays null.
			this.expr = (Expression) CSSerializer.ReadObject(input);
			
		    base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, this.expr);
			
		    base.WriteExternal(output);
		}		
		static ContextColumnMappingType ()
		{
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.mappingtype.ContextColumnMappingType" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.mappingtype.ContextColumnMappingType");    
		}
	}
}
