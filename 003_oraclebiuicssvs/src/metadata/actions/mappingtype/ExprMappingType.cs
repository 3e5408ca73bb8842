/*
 * Holds one Expression and serializes it over AMF before the MappingType data, and ReadExternal
 * reads the same sequence back. The static constructor registers this type's name pair with
 * CSClassRegister the first time the class is used.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


#pragma warning disable 219

using oracle.bi.ui.cs.svs.model.expression;
using oracle.bi.ui.cs.svs.metadata.actions.mappingtype;

namespace  oracle.bi.ui.cs.svs.metadata.actions.mappingtype
{
	public class  ExprMappingType : MappingType , IExternalizable 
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
			this.expr = (Expression) CSSerializer.ReadObject(input);
			
		    // MappingType adds nothing of its own, so this passes straight through to its base
		    // class's read.
		    base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, this.expr);
			
		    base.WriteExternal(output);
		}		
		static ExprMappingType ()
		{
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.mappingtype.ExprMappingType" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.mappingtype.ExprMappingType");    
		}
	}
}
