/*
 * Adds nothing to SQLExpression on the wire, so its stream is the SQL string followed by the
 * Expression fields. The static constructor gives it its own server alias.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.model.expression
{
    public class AdvancedSQLExpression : oracle.bi.ui.cs.svs.model.expression.SQLExpression, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		public override void ReadExternal(AMFObjectInput input) {
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output) {
			base.WriteExternal(output);
		}
		static AdvancedSQLExpression() {
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.AdvancedSQLExpression", "oracle.bi.ui.cs.svs.model.expression.AdvancedSQLExpression");
		}

    }
}
