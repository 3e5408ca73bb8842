/*
 * Adds no fields to ValueExpression, so on the wire it is the data type, the value object and then
 * the Expression fields. Its own alias maps the server name to this class.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.model.expression
{
    public class DateTimeExpression : oracle.bi.ui.cs.svs.model.expression.ValueExpression, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		public override void ReadExternal(AMFObjectInput input) {
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output) {
			base.WriteExternal(output);
		}
		static DateTimeExpression() {
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.DateTimeExpression", "oracle.bi.ui.cs.svs.model.expression.DateTimeExpression");
		}

    }
}
