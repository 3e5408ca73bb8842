/*
 * An edit-box prompt control with no fields of its own. Its AMF methods delegate to
 * TextFieldPromptUIControlDefn, so the control group and base settings are all it serializes.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class EditBoxPromptUIControlDefn : TextFieldPromptUIControlDefn, IExternalizable
	{
		public override void ReadExternal(AMFObjectInput input)
		{
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			base.WriteExternal(output);
		}
		static EditBoxPromptUIControlDefn()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.prompt.EditBoxPromptUIControlDefn", "oracle.bi.ui.cs.svs.metadata.prompt.EditBoxPromptUIControlDefn");
		}
	}
}
