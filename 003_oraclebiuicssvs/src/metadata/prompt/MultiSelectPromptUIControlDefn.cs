using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	/// <summary>
	/// Multi-select control adds no fields; its exchanged content is whatever the choice list
	/// control base writes.
	/// </summary>
	public class MultiSelectPromptUIControlDefn : ChoiceListPromptUIControlDefn, IExternalizable
	{
		/// <summary>
		/// Delegates entirely to the base so the field order matches the base writer.
		/// </summary>
		public override void ReadExternal( AMFObjectInput input )
		{
			base.ReadExternal( input );
		}
		public override void WriteExternal( AMFObjectOutput output )
		{
			base.WriteExternal( output );
		}

		static MultiSelectPromptUIControlDefn()
		{
			// The class alias is used to substitute 'oracle.bi.ui.cs.svs.metadata.prompt.MultiSelectPromptUIControlDefn' based object with
			// type MultiSelectPromptUIControlDefn in AMF serialized content.
			CSClassRegister.RegisterClassAlias( "oracle.bi.nanserver.svs.metadata.prompt.MultiSelectPromptUIControlDefn", "oracle.bi.ui.cs.svs.metadata.prompt.MultiSelectPromptUIControlDefn" );
		}
	}
}
