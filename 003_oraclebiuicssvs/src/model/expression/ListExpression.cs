/*
 * Combines a list of sub-expressions under an optional list operator. It serializes them over AMF
 * with the list first, the operator second and the Expression base content last.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.model.expression
{
	public class ListExpression : Expression, IExternalizable
	{
		private List<Expression> exprList;
		private ListExpression__Operator? op;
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
		public ListExpression__Operator? Op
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
			exprList = (List<Expression>)CSSerializer.ReadGenericObject(input, typeof(List<Expression>));
			// Because the cast target is a nullable enum, a null read from the stream yields a
			// null op rather than throwing.
			op = (ListExpression__Operator?)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, exprList);
			CSSerializer.WriteObject(output, op);
			base.WriteExternal(output);
		}
		static ListExpression()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.ListExpression", "oracle.bi.ui.cs.svs.model.expression.ListExpression");
			// The Expression alias is registered here as well, because the list elements are read
			// as Expression.
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.Expression", "oracle.bi.ui.cs.svs.model.expression.Expression");
		}
	}
}
