/*
 * Pairs a condition expression with a format spec and serializes the condition, then the spec,
 * then the base fields. The spec is a full FormatSpec, so one rule carries every nested part of
 * that spec through the same stream.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model.expression;

namespace oracle.bi.ui.cs.svs.metadata.format
{
	public class FormatRule : AbstractXMLizable, IExternalizable
	{
		private Expression condition;

		private FormatSpec formatSpec;

		public Expression Condition
		{
			set
			{
				condition = value;
			}
			get
			{
				return condition;
			}
		}

		public FormatSpec FormatSpec
		{
			set
			{
				formatSpec = value;
			}
			get
			{
				return formatSpec;
			}
		}

		public override void ReadExternal(AMFObjectInput input)
		{
			// The condition comes first on both sides; reordering either method alone would cast
			// the spec's stream data to Expression and throw.
			condition = (Expression)CSSerializer.ReadObject(input);
			formatSpec = (FormatSpec)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, condition);
			CSSerializer.WriteObject(output, formatSpec);
			base.WriteExternal(output);
		}

		static FormatRule()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.FormatRule", "oracle.bi.ui.cs.svs.metadata.format.FormatRule");
		}
	}
}
