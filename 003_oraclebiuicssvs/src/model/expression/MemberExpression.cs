/*
 * Holds a dynamic member group and a static member group as parts of an expression. WriteExternal
 * writes dynamicMemberGroup, then staticMemberGroup, then the Expression base content, and
 * ReadExternal consumes them in that same order. Each group is read and written as it is, with no
 * check here that either one is set.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.model.expression
{
	public class MemberExpression : Expression, IExternalizable
	{
		private DynamicMemberGroup dynamicMemberGroup;
		private StaticMemberGroup staticMemberGroup;
		public DynamicMemberGroup DynamicMemberGroup
		{
			get
			{
				return dynamicMemberGroup;
			}
			set
			{
				this.dynamicMemberGroup = value;
			}
		}
		public StaticMemberGroup StaticMemberGroup
		{
			get
			{
				return staticMemberGroup;
			}
			set
			{
				this.staticMemberGroup = value;
			}
		}
		public override void ReadExternal(AMFObjectInput input)
		{
			dynamicMemberGroup = (DynamicMemberGroup)CSSerializer.ReadObject(input);
			staticMemberGroup = (StaticMemberGroup)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, dynamicMemberGroup);
			CSSerializer.WriteObject(output, staticMemberGroup);
			base.WriteExternal(output);
		}
		static MemberExpression()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.MemberExpression", "oracle.bi.ui.cs.svs.model.expression.MemberExpression");
		}
	}
}
