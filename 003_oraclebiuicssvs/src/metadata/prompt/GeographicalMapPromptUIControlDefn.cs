/*
 * The UI control of a geographical map prompt. It adds no fields, so its AMF methods only delegate
 * to PromptUIControlDefn and its stream matches the base.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class GeographicalMapPromptUIControlDefn : PromptUIControlDefn, IExternalizable
	{
		public override void ReadExternal(AMFObjectInput input)
		{
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			base.WriteExternal(output);
		}
		static GeographicalMapPromptUIControlDefn()
		{
			// Runs once, at the type's first initialization.
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.prompt.GeographicalMapPromptUIControlDefn", "oracle.bi.ui.cs.svs.metadata.prompt.GeographicalMapPromptUIControlDefn");
		}
	}
}
