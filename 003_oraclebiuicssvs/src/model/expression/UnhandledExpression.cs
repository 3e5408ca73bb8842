/*
 * Adds nothing to Expression. Both serialization methods delegate to the base, and the static
 * constructor registers the alias that lets a stream naming this class resolve to it.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.model.expression
{
	public class UnhandledExpression : Expression, IExternalizable
	{
		public override void ReadExternal(AMFObjectInput input)
		{
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			base.WriteExternal(output);
		}
		static UnhandledExpression()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.UnhandledExpression", "oracle.bi.ui.cs.svs.model.expression.UnhandledExpression");
		}
	}
}
