/*
 * Holds an operator and its operand expressions. They are written as a typed list, then the
 * nullable operator, then the Expression base fields. Operands are typed as Expression, so a list
 * element may itself be an ArithmeticExpression or any other subclass, and the structure nests to
 * any depth.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.model.expression
{
    public class ArithmeticExpression : oracle.bi.ui.cs.svs.model.expression.Expression, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		private System.Collections.Generic.List<Expression> exprList;
		private ArithmeticExpression__Operator? op;
		public System.Collections.Generic.List<Expression> ExprList {
			get { return exprList; }
			set { exprList = value; }
		}
		public ArithmeticExpression__Operator? Op {
			get { return op; }
			set { op = value; }
		}
		public override void ReadExternal(AMFObjectInput input) {
			exprList = (System.Collections.Generic.List<Expression>)CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<Expression>));
			op = (ArithmeticExpression__Operator?)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output) {
			CSSerializer.WriteObject(output, exprList);
			CSSerializer.WriteObject(output, op);
			base.WriteExternal(output);
		}
		/// <summary>
		/// Also registers the alias of Expression, the element type of the operand list, whenever
		/// this class is initialized.
		/// </summary>
		static ArithmeticExpression() {
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.ArithmeticExpression", "oracle.bi.ui.cs.svs.model.expression.ArithmeticExpression");
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.Expression", "oracle.bi.ui.cs.svs.model.expression.Expression");
		}

    }
}
