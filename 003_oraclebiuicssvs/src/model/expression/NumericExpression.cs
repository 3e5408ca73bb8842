/*
 * Adds no fields to ValueExpression. Both serialization methods only delegate to the base, and the
 * static constructor registers this type's alias so the stream's class name maps to it.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.model.expression
{
	public class NumericExpression : ValueExpression, IExternalizable
	{
		public override void ReadExternal(AMFObjectInput input)
		{
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			base.WriteExternal(output);
		}
		static NumericExpression()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.NumericExpression", "oracle.bi.ui.cs.svs.model.expression.NumericExpression");
		}
	}
}
