/*
 * Extends MemberGroup with an expression, a hierarchy level and a QDR. These are serialized in
 * that order, ahead of the MemberGroup fields written by the base call. The read order mirrors the
 * write order exactly, so reordering either side shifts every later value.
 */
using oracle.bi.ui.cs.svs.model.expression;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.model
{
    public class DynamicMemberGroup : oracle.bi.ui.cs.svs.model.MemberGroup, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		private Expression expr;
		private HierarchyLevel hierarchyLevel;
		private QDR qdr;
		public Expression Expr {
			get { return expr; }
			set { expr = value; }
		}
		public HierarchyLevel HierarchyLevel {
			get { return hierarchyLevel; }
			set { hierarchyLevel = value; }
		}
		public QDR Qdr {
			get { return qdr; }
			set { qdr = value; }
		}
		public override void ReadExternal(AMFObjectInput input) {
			expr = (Expression)CSSerializer.ReadObject(input);
			hierarchyLevel = (HierarchyLevel)CSSerializer.ReadObject(input);
			qdr = (QDR)CSSerializer.ReadObject(input);
			// Base state is read last because WriteExternal writes it last, after the three own
			// fields.
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output) {
			CSSerializer.WriteObject(output, expr);
			CSSerializer.WriteObject(output, hierarchyLevel);
			CSSerializer.WriteObject(output, qdr);
			base.WriteExternal(output);
		}
		static DynamicMemberGroup() {
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.DynamicMemberGroup", "oracle.bi.ui.cs.svs.model.DynamicMemberGroup");
		}

    }
}
