/*
 * Represents a column by its list of ColumnFormula entries plus an optional FormulaUse value,
 * serialized in that order before the Expression base state. ColumnFormula lives in the metadata
 * namespace, so its server-side name is registered here alongside this class's own alias.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.model.expression
{
    public class ColumnExpression : oracle.bi.ui.cs.svs.model.expression.Expression, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		private System.Collections.Generic.List<ColumnFormula> columnFormulaList;
		private ColumnFormula__FormulaUse? formulaUse;
		public System.Collections.Generic.List<ColumnFormula> ColumnFormulaList {
			get { return columnFormulaList; }
			set { columnFormulaList = value; }
		}
		public ColumnFormula__FormulaUse? FormulaUse {
			get { return formulaUse; }
			set { formulaUse = value; }
		}
		public override void ReadExternal(AMFObjectInput input) {
			columnFormulaList = (System.Collections.Generic.List<ColumnFormula>)CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<ColumnFormula>));
			// FormulaUse is a nullable enum read with plain ReadObject and a cast, so the stream
			// may carry null for it.
			formulaUse = (ColumnFormula__FormulaUse?)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output) {
			// Same order as ReadExternal: formulas, then formula use, then the base state.
			CSSerializer.WriteObject(output, columnFormulaList);
			CSSerializer.WriteObject(output, formulaUse);
			base.WriteExternal(output);
		}
		static ColumnExpression() {
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.ColumnExpression", "oracle.bi.ui.cs.svs.model.expression.ColumnExpression");
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ColumnFormula", "oracle.bi.ui.cs.svs.metadata.ColumnFormula");
		}

    }
}
