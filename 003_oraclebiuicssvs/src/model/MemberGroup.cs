/*
 * Base serialized form of a member group: an expression for the group type, a relationship, a spec
 * id string and an optional special-dimension enum, sent in that order before the
 * AbstractXMLizable state. Subclasses such as DynamicMemberGroup write their own fields first and
 * then call these methods. As a result, this class's values sit after the subclass's values in the
 * stream.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model.expression;

namespace oracle.bi.ui.cs.svs.model
{
    public class MemberGroup : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		private Expression groupType;
		private Relationship relationship;
		private string specId;
		private MemberGroup__SpecialDimension? specialDimension;
		public Expression GroupType {
			get { return groupType; }
			set { groupType = value; }
		}
		public Relationship Relationship {
			get { return relationship; }
			set { relationship = value; }
		}
		public string SpecId {
			get { return specId; }
			set { specId = value; }
		}
		public MemberGroup__SpecialDimension? SpecialDimension {
			get { return specialDimension; }
			set { specialDimension = value; }
		}
		public override void ReadExternal(AMFObjectInput input) {
			groupType = (Expression)CSSerializer.ReadObject(input);
			relationship = (Relationship)CSSerializer.ReadObject(input);
			specId = (string)CSSerializer.ReadObject(input);
			// The enum is nullable, so an absent special dimension travels as null rather than as
			// a default enum member.
			specialDimension = (MemberGroup__SpecialDimension?)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output) {
			CSSerializer.WriteObject(output, groupType);
			CSSerializer.WriteObject(output, relationship);
			CSSerializer.WriteObject(output, specId);
			CSSerializer.WriteObject(output, specialDimension);
			base.WriteExternal(output);
		}
		static MemberGroup() {
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.MemberGroup", "oracle.bi.ui.cs.svs.model.MemberGroup");
		}

    }
}
