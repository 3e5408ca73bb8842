/*
 * Wraps one DynamicMemberGroup in a MemberGroupDef. On the wire the nested group comes first,
 * written through the serializer as a whole object, followed by whatever the base definition
 * writes.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.model
{
    public class DynamicMemberGroupDef : oracle.bi.ui.cs.svs.model.MemberGroupDef, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		private DynamicMemberGroup memberGroup;
		public DynamicMemberGroup MemberGroup {
			get { return memberGroup; }
			set { memberGroup = value; }
		}
		public override void ReadExternal(AMFObjectInput input) {
			// Casting a non-null object of any other type here throws.
			memberGroup = (DynamicMemberGroup)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output) {
			CSSerializer.WriteObject(output, memberGroup);
			base.WriteExternal(output);
		}
		static DynamicMemberGroupDef() {
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.DynamicMemberGroupDef", "oracle.bi.ui.cs.svs.model.DynamicMemberGroupDef");
		}

    }
}
