using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	/// <summary>
	/// Radio button control adds no fields; its exchanged content is whatever the choice list
	/// control base writes.
	/// </summary>
	public class RadioButtonPromptUIControlDefn : ChoiceListPromptUIControlDefn, IExternalizable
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

		static RadioButtonPromptUIControlDefn()
		{
			// The class alias is used to substitute 'oracle.bi.ui.cs.svs.metadata.prompt.RadioButtonPromptUIControlDefn' based object with
			// type RadioButtonPromptUIControlDefn in AMF serialized content.
			CSClassRegister.RegisterClassAlias( "oracle.bi.nanserver.svs.metadata.prompt.RadioButtonPromptUIControlDefn", "oracle.bi.ui.cs.svs.metadata.prompt.RadioButtonPromptUIControlDefn" );
		}
	}
}
