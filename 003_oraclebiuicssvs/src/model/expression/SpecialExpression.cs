/*
 * Wraps one inner expression under an optional special operator. It serializes expr, then op, then
 * the Expression base content, and reads them back in that same order.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.model.expression
{
	public class SpecialExpression : Expression, IExternalizable
	{
		private Expression expr;
		private SpecialExpression__Operator? op;
		public Expression Expr
		{
			get
			{
				return expr;
			}
			set
			{
				this.expr = value;
			}
		}
		public SpecialExpression__Operator? Op
		{
			get
			{
				return op;
			}
			set
			{
				this.op = value;
			}
		}
		public override void ReadExternal(AMFObjectInput input)
		{
			expr = (Expression)CSSerializer.ReadObject(input);
			// Because the cast is to a nullable enum, a null from the stream leaves op null
			// instead of throwing.
			op = (SpecialExpression__Operator?)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, expr);
			CSSerializer.WriteObject(output, op);
			base.WriteExternal(output);
		}
		static SpecialExpression()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.SpecialExpression", "oracle.bi.ui.cs.svs.model.expression.SpecialExpression");
		}
	}
}
