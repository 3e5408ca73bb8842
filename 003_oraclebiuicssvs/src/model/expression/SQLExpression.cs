/*
 * Holds a SQL text string, written before the Expression base fields and read back in the same
 * order. AdvancedSQLExpression builds on it without adding fields, so both share this layout.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.model.expression
{
    public class SQLExpression : oracle.bi.ui.cs.svs.model.expression.Expression, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		private string sql;
		public string Sql {
			get { return sql; }
			set { sql = value; }
		}
		public override void ReadExternal(AMFObjectInput input) {
			sql = (string)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output) {
			CSSerializer.WriteObject(output, sql);
			base.WriteExternal(output);
		}
		static SQLExpression() {
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.SQLExpression", "oracle.bi.ui.cs.svs.model.expression.SQLExpression");
		}

    }
}
