/*
 * Pairs a format rule, a scope and a stop-light rule with the inherited property-spec data. These
 * three fields are serialized first, in a fixed order, followed by whatever the base class writes.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;

namespace oracle.bi.ui.cs.svs.metadata.format
{
	public class ConditionalFormatSpec : PropertySpec, IExternalizable
	{
		private FormatRule formatRule;

		private Scope scope;

		private StopLightFormatRule stopLightFormatRule;

		public FormatRule FormatRule
		{
			set
			{
				formatRule = value;
			}
			get
			{
				return formatRule;
			}
		}

		public Scope Scope
		{
			set
			{
				scope = value;
			}
			get
			{
				return scope;
			}
		}

		public StopLightFormatRule StopLightFormatRule
		{
			set
			{
				stopLightFormatRule = value;
			}
			get
			{
				return stopLightFormatRule;
			}
		}

		/// <summary>
		/// Reads must mirror WriteExternal exactly; swapping any two lines would hand one field's
		/// stream value to another field's cast and either throw or misassign it.
		/// </summary>
		public override void ReadExternal(AMFObjectInput input)
		{
			formatRule = (FormatRule)CSSerializer.ReadObject(input);
			scope = (Scope)CSSerializer.ReadObject(input);
			stopLightFormatRule = (StopLightFormatRule)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, formatRule);
			CSSerializer.WriteObject(output, scope);
			CSSerializer.WriteObject(output, stopLightFormatRule);
			base.WriteExternal(output);
		}

		static ConditionalFormatSpec()
		{
			// C# runs this once, before the type is first used, so the alias is in place from that
			// point on.
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.ConditionalFormatSpec", "oracle.bi.ui.cs.svs.metadata.format.ConditionalFormatSpec");
		}
	}
}
