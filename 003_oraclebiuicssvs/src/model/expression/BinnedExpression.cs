/*
 * Holds a base formula, a list of BinnedRule items and an otherwise value, and the class is marked
 * with ClientVersion 1.2. Its three fields are written only when the target version passes the 1.2
 * check; otherwise only the Expression base state goes out.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.model.expression
{
    [ClientVersion(new double[] { 1.2 })]
    public class BinnedExpression : oracle.bi.ui.cs.svs.model.expression.Expression, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		private Expression baseFormula;
		private System.Collections.Generic.List<BinnedRule> binnedRules;
		private Expression otherwiseValue;
		public Expression BaseFormula {
			get { return baseFormula; }
			set { baseFormula = value; }
		}
		public System.Collections.Generic.List<BinnedRule> BinnedRules {
			get { return binnedRules; }
			set { binnedRules = value; }
		}
		public Expression OtherwiseValue {
			get { return otherwiseValue; }
			set { otherwiseValue = value; }
		}
		public override void ReadExternal(AMFObjectInput input) {
			baseFormula = (Expression)CSSerializer.ReadObject(input);
			binnedRules = (System.Collections.Generic.List<BinnedRule>)CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<BinnedRule>));
			otherwiseValue = (Expression)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output) {
			// The version comes from the output stream, so one instance can be written differently
			// for different targets.
			double target_version = output.TargetVersion;
			// When isSupportedByServer(target_version, 1.2) is false, the base fields are written
			// and the method returns early. The receiver then gets only the Expression fields,
			// without the bin data.
			if (!(VersionUtil.isSupportedByServer(target_version, 1.2))) {
				base.WriteExternal(output);
				return ;
			}
			CSSerializer.WriteObject(output, baseFormula);
			CSSerializer.WriteObject(output, binnedRules);
			CSSerializer.WriteObject(output, otherwiseValue);
			base.WriteExternal(output);
		}
		static BinnedExpression() {
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.BinnedExpression", "oracle.bi.ui.cs.svs.model.expression.BinnedExpression");
			// Registers the BinnedRule alias too, the element type of binnedRules.
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.BinnedRule", "oracle.bi.ui.cs.svs.model.BinnedRule");
		}

    }
}
