/*
 * Extends the prompt definition with an image-map source and a UI control, and moves both through
 * AMF streams: WriteExternal emits the two fields before the inherited ones, and ReadExternal must
 * consume them in that same order.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class ImageMapPromptDefn : PromptDefn, IExternalizable
	{
		/// <summary>
		/// The setter only assigns; nothing is raised or validated, so null is accepted.
		/// </summary>
		public ImageMapDefn PromptSource
		{
			get { return promptSource; }
			set
			{
				if (promptSource != value) {
					promptSource = value;
				}
			}
		}

		public PromptUIControlDefn PromptUIControl
		{
			get { return promptUIControl; }
			set
			{
				if (promptUIControl != value) {
					promptUIControl = value;
				}
			}
		}

		public override void ReadExternal( AMFObjectInput input )
		{
			// Own fields come first and the base class reads last, mirroring WriteExternal;
			// swapping any two reads would hand each value to the wrong cast.
			promptSource = (ImageMapDefn)CSSerializer.ReadObject( input );
			promptUIControl = (PromptUIControlDefn)CSSerializer.ReadObject( input );
			base.ReadExternal( input );
		}
		public override void WriteExternal( AMFObjectOutput output )
		{
			CSSerializer.WriteObject( output, promptSource );
			CSSerializer.WriteObject( output, promptUIControl );
			base.WriteExternal( output );
		}

		static ImageMapPromptDefn()
		{
			// The class alias is used to substitute 'oracle.bi.ui.cs.svs.metadata.prompt.ImageMapPromptDefn' based object with
			// type ImageMapPromptDefn in AMF serialized content.
			CSClassRegister.RegisterClassAlias( "oracle.bi.nanserver.svs.metadata.prompt.ImageMapPromptDefn", "oracle.bi.ui.cs.svs.metadata.prompt.ImageMapPromptDefn" );
		}

		private ImageMapDefn promptSource;
		private PromptUIControlDefn promptUIControl;
	}
}
