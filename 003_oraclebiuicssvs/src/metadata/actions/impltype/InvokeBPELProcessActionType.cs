/*
 * Adds no fields to InvokeWebServiceActionType, and its read and write only defer to the base
 * class, so its stream layout is identical to that type's. The static constructor registers its
 * own name pair on first use.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;


#pragma warning disable 219

using oracle.bi.ui.cs.svs.metadata.actions.impltype;

namespace  oracle.bi.ui.cs.svs.metadata.actions.impltype
{
	public class  InvokeBPELProcessActionType : InvokeWebServiceActionType , IExternalizable 
	{
        
		public override void ReadExternal(AMFObjectInput input)
		{
			
		    base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			
		    base.WriteExternal(output);
		}		
		static InvokeBPELProcessActionType ()
		{
		    CSClassRegister.RegisterClassAlias(
		        "oracle.bi.nanserver.svs.metadata.actions.impltype.InvokeBPELProcessActionType" , 
			    "oracle.bi.ui.cs.svs.metadata.actions.impltype.InvokeBPELProcessActionType");    
		}
	}
}
