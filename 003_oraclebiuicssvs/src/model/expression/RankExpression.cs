/*
 * Applies an optional rank operator to a list of sub-expressions. These are serialized as list,
 * then operator, then Expression base content, and ReadExternal mirrors that order.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.model.expression
{
	public class RankExpression : Expression, IExternalizable
	{
		private List<Expression> exprList;
		private RankExpression__Operator? op;
		public List<Expression> ExprList
		{
			get
			{
				return exprList;
			}
			set
			{
				this.exprList = value;
			}
		}
		public RankExpression__Operator? Op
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
			// The closed type List<Expression> is passed so that the returned object fits the
			// cast.
			exprList = (List<Expression>)CSSerializer.ReadGenericObject(input, typeof(List<Expression>));
			// A null on the stream gives a null op, since the cast target is nullable.
			op = (RankExpression__Operator?)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, exprList);
			CSSerializer.WriteObject(output, op);
			base.WriteExternal(output);
		}
		static RankExpression()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.RankExpression", "oracle.bi.ui.cs.svs.model.expression.RankExpression");
			// Expression's alias is registered here too, because the list elements are typed as
			// Expression.
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.Expression", "oracle.bi.ui.cs.svs.model.expression.Expression");
		}
	}
}
