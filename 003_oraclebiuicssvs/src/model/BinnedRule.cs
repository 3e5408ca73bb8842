/*
 * Pairs a condition expression with a value expression and carries both over AMF. Writing is gated
 * on a version 1.2 check against the target server, so servers that fail it receive only
 * base-class data. Reading always takes both expressions first.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.expression;

namespace oracle.bi.ui.cs.svs.model 
{
		[ClientVersion(1.2)]
		public class BinnedRule : AbstractXMLizable, IExternalizable
		{
				private Expression condition;
				private Expression value;
				
				public Expression Condition {
						get {
								return condition;
						}
						set {
								this.condition = value;
						}
				}
				public Expression Value {
						get {
								return value;
						}
						set {
								// The this. prefix is required because the setter's implicit
								// parameter is also named value; without it, the line would assign
								// the parameter to itself and the field would never change.
								this.value = value;
						}
				}
				public override void ReadExternal(AMFObjectInput input) 
				{
						condition = (Expression)CSSerializer.ReadObject(input);
						value = (Expression)CSSerializer.ReadObject(input);
						base.ReadExternal(input);
				}
				public override void WriteExternal(AMFObjectOutput output) 
				{
						double targetVersion = output.TargetVersion;
						if (!VersionUtil.isSupportedByServer(targetVersion, 1.2)) 
						{
								base.WriteExternal(output);
								return;
						}
						CSSerializer.WriteObject(output, condition);
						CSSerializer.WriteObject(output, value);
						base.WriteExternal(output);
				}
				static BinnedRule()
				{
						CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.BinnedRule", "oracle.bi.ui.cs.svs.model.BinnedRule");
				}
		}
}
