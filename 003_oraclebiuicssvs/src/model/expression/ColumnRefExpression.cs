/*
 * Refers to a column by its id string only. That string is written first and the Expression base
 * fields follow; ReadExternal takes them back in the same order.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.model.expression
{
    public class ColumnRefExpression : oracle.bi.ui.cs.svs.model.expression.Expression, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		private string columnId;
		public string ColumnId {
			get { return columnId; }
			set { columnId = value; }
		}
		public override void ReadExternal(AMFObjectInput input) {
			columnId = (string)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output) {
			CSSerializer.WriteObject(output, columnId);
			base.WriteExternal(output);
		}
		/// <summary>
		/// Registers only this class's alias, as it holds no list of another type.
		/// </summary>
		static ColumnRefExpression() {
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.ColumnRefExpression", "oracle.bi.ui.cs.svs.model.expression.ColumnRefExpression");
		}

    }
}
