/*
 * Groups sub-expressions under an optional logical operator. Serialization writes the list, then
 * the operator, then the Expression base content, and ReadExternal reads them in that same order.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.model.expression
{
	public class LogicalExpression : Expression, IExternalizable
	{
		private List<Expression> exprList;
		private LogicalExpression__Operator? op;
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
		public LogicalExpression__Operator? Op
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
			// Casting to the nullable operator type means a null value on the stream yields a null
			// op rather than an exception.
			op = (LogicalExpression__Operator?)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, exprList);
			CSSerializer.WriteObject(output, op);
			base.WriteExternal(output);
		}
		static LogicalExpression()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.LogicalExpression", "oracle.bi.ui.cs.svs.model.expression.LogicalExpression");
			// Also registers the Expression alias, because the list elements are typed as
			// Expression.
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.Expression", "oracle.bi.ui.cs.svs.model.expression.Expression");
		}
	}
}
