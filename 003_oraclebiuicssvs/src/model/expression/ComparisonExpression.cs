/*
 * Describes a comparison by a column reference id, a list of operand expressions, a nullable
 * operator and a set-variable string. These are serialized in exactly that order before the
 * Expression base fields. The reader and the writer must list the four values identically, because
 * a field added on one side only shifts every value after it. The static constructor also
 * registers the Expression alias for the operand list.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.model.expression
{
    public class ComparisonExpression : oracle.bi.ui.cs.svs.model.expression.Expression, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		private string columnRefId;
		private System.Collections.Generic.List<Expression> exprList;
		private ComparisonExpression__Operator? op;
		private string setVariable;
		public string ColumnRefId {
			get { return columnRefId; }
			set { columnRefId = value; }
		}
		public System.Collections.Generic.List<Expression> ExprList {
			get { return exprList; }
			set { exprList = value; }
		}
		public ComparisonExpression__Operator? Op {
			get { return op; }
			set { op = value; }
		}
		public string SetVariable {
			get { return setVariable; }
			set { setVariable = value; }
		}
		public override void ReadExternal(AMFObjectInput input) {
			columnRefId = (string)CSSerializer.ReadObject(input);
			exprList = (System.Collections.Generic.List<Expression>)CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<Expression>));
			// The operator is a nullable enum, so a comparison can be sent without one, and the
			// cast then yields null.
			op = (ComparisonExpression__Operator?)CSSerializer.ReadObject(input);
			setVariable = (string)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output) {
			CSSerializer.WriteObject(output, columnRefId);
			CSSerializer.WriteObject(output, exprList);
			CSSerializer.WriteObject(output, op);
			CSSerializer.WriteObject(output, setVariable);
			base.WriteExternal(output);
		}
		static ComparisonExpression() {
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.ComparisonExpression", "oracle.bi.ui.cs.svs.model.expression.ComparisonExpression");
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.Expression", "oracle.bi.ui.cs.svs.model.expression.Expression");
		}

    }
}
