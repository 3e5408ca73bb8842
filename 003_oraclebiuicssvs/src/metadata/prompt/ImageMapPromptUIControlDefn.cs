using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	/// <summary>
	/// Image map control adds no fields of its own, so its exchanged form is exactly the base
	/// control's fields.
	/// </summary>
	public class ImageMapPromptUIControlDefn : PromptUIControlDefn, IExternalizable
	{
		/// <summary>
		/// Kept as an override so this type takes part in externalization under its own alias.
		/// </summary>
		public override void ReadExternal( AMFObjectInput input )
		{
			base.ReadExternal( input );
		}
		public override void WriteExternal( AMFObjectOutput output )
		{
			base.WriteExternal( output );
		}

		static ImageMapPromptUIControlDefn()
		{
			// The class alias is used to substitute 'oracle.bi.ui.cs.svs.metadata.prompt.ImageMapPromptUIControlDefn' based object with
			// type ImageMapPromptUIControlDefn in AMF serialized content.
			CSClassRegister.RegisterClassAlias( "oracle.bi.nanserver.svs.metadata.prompt.ImageMapPromptUIControlDefn", "oracle.bi.ui.cs.svs.metadata.prompt.ImageMapPromptUIControlDefn" );
		}
	}
}
