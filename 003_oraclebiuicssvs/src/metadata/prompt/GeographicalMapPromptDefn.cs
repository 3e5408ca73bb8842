/*
 * A geographical map prompt, holding a prompt source and a map-specific UI control on top of
 * PromptDefn. Its two fields are written to AMF before the base prompt fields, and ReadExternal
 * reads them back in that same order.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class GeographicalMapPromptDefn : PromptDefn, IExternalizable
	{
		private PromptSourceDefn promptSource;
		/// <summary>
		/// Typed as GeographicalMapPromptUIControlDefn, which is narrower than the
		/// PromptUIControlDefn used by column filter prompts. The read cast therefore fails if the
		/// stream holds a different control type.
		/// </summary>
		private GeographicalMapPromptUIControlDefn promptUIControl;
		public PromptSourceDefn PromptSource
		{
			get
			{
				return promptSource;
			}

			set
			{
				this.promptSource = value;
			}

		}
		public GeographicalMapPromptUIControlDefn PromptUIControl
		{
			get
			{
				return promptUIControl;
			}

			set
			{
				this.promptUIControl = value;
			}

		}
		public override void ReadExternal(AMFObjectInput input)
		{
			promptSource = (PromptSourceDefn)CSSerializer.ReadObject(input);
			promptUIControl = (GeographicalMapPromptUIControlDefn)CSSerializer.ReadObject(input);

			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, promptSource);
			CSSerializer.WriteObject(output, promptUIControl);

			base.WriteExternal(output);
		}
		static GeographicalMapPromptDefn()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.prompt.GeographicalMapPromptDefn", "oracle.bi.ui.cs.svs.metadata.prompt.GeographicalMapPromptDefn");
		}
	}
}
