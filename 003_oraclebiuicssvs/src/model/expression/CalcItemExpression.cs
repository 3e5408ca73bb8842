/*
 * Holds a list of child expressions and nothing else of its own. The list goes first, through
 * ReadGenericObject with the List<Expression> type, followed by the Expression base fields. The
 * static constructor registers both this class's alias and that of Expression, the list's element
 * type.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.model.expression
{
    public class CalcItemExpression : oracle.bi.ui.cs.svs.model.expression.Expression, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		private System.Collections.Generic.List<Expression> exprList;
		public System.Collections.Generic.List<Expression> ExprList {
			get { return exprList; }
			set { exprList = value; }
		}
		public override void ReadExternal(AMFObjectInput input) {
			exprList = (System.Collections.Generic.List<Expression>)CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<Expression>));
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output) {
			// Write order must match the read above: the list, then the base state.
			CSSerializer.WriteObject(output, exprList);
			base.WriteExternal(output);
		}
		static CalcItemExpression() {
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.CalcItemExpression", "oracle.bi.ui.cs.svs.model.expression.CalcItemExpression");
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.Expression", "oracle.bi.ui.cs.svs.model.expression.Expression");
		}

    }
}
