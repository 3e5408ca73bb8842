/*
 * A browse prompt control that adds no data to the choice-list control it extends. Both of its AMF
 * methods only delegate, so its stream layout is the parent's.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class BrowsePromptUIControlDefn : ChoiceListPromptUIControlDefn, IExternalizable
	{
		public override void ReadExternal(AMFObjectInput input)
		{
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			base.WriteExternal(output);
		}
		static BrowsePromptUIControlDefn()
		{
			// Runs once, when the type is first initialized, and pairs the nanserver-side class
			// name with this class's name.
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.prompt.BrowsePromptUIControlDefn", "oracle.bi.ui.cs.svs.metadata.prompt.BrowsePromptUIControlDefn");
		}
	}
}
