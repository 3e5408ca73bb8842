/*
 * Serves as the base for the mapping types but adds no fields; its read and write only defer to
 * its base class, so each subclass's own field comes before this empty layer. The static
 * constructor registers its name pair on first use.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


#pragma warning disable 219

using oracle.bi.ui.cs.svs.metadata.actions.mappingtype;

namespace  oracle.bi.ui.cs.svs.metadata.actions.mappingtype
{
	public class MappingType : AbstractXMLizable , IExternalizable 
	{
        
		public override void ReadExternal(AMFObjectInput input)
		{
			
		    base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			
		    base.WriteExternal(output);
		}		
		static MappingType ()
		{
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.mappingtype.MappingType" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.mappingtype.MappingType");    
		}
	}
}
