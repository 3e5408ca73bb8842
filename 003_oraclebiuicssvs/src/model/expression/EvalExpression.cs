/*
 * Carries two strings, a default value and an eval name, written in that order ahead of the
 * Expression base state.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.model.expression
{
    public class EvalExpression : oracle.bi.ui.cs.svs.model.expression.Expression, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		private string defaultValue;
		private string evalName;
		public string DefaultValue {
			get { return defaultValue; }
			set { defaultValue = value; }
		}
		public string EvalName {
			get { return evalName; }
			set { evalName = value; }
		}
		public override void ReadExternal(AMFObjectInput input) {
			// Both strings come back through ReadObject and a string cast, so a non-string object
			// in either slot makes the cast throw. The order here must mirror WriteExternal.
			defaultValue = (string)CSSerializer.ReadObject(input);
			evalName = (string)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output) {
			CSSerializer.WriteObject(output, defaultValue);
			CSSerializer.WriteObject(output, evalName);
			base.WriteExternal(output);
		}
		static EvalExpression() {
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.EvalExpression", "oracle.bi.ui.cs.svs.model.expression.EvalExpression");
		}

    }
}
