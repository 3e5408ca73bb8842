/*
 * Adds no fields to AbstractXMLizable: both serialization methods only delegate to the base, and
 * the static constructor registers the server-to-client class alias. Subclasses write their own
 * fields before calling in here.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.model
{
    public class MemberGroupDef : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		public override void ReadExternal(AMFObjectInput input) {
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output) {
			base.WriteExternal(output);
		}
		static MemberGroupDef() {
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.MemberGroupDef", "oracle.bi.ui.cs.svs.model.MemberGroupDef");
		}

    }
}
