/*
 * A currency selector prompt that adds no fields to PromptDefn. Both AMF methods only delegate, so
 * it serializes exactly the base prompt's fields.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class CurrencySelectorPromptDefn : PromptDefn, IExternalizable
	{
		public override void ReadExternal(AMFObjectInput input)
		{
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			base.WriteExternal(output);
		}
		static CurrencySelectorPromptDefn()
		{
			// Runs once, at the type's first initialization.
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.prompt.CurrencySelectorPromptDefn", "oracle.bi.ui.cs.svs.metadata.prompt.CurrencySelectorPromptDefn");
		}
	}
}
