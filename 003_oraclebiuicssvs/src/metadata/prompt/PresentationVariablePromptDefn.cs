using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	/// <summary>
	/// Presentation variable prompt adds no fields beyond the base prompt definition.
	/// </summary>
	public class PresentationVariablePromptDefn : PromptDefn, IExternalizable
	{
		/// <summary>
		/// Delegates to the base reader, so the stream layout equals a plain prompt definition's.
		/// </summary>
		public override void ReadExternal( AMFObjectInput input )
		{
			base.ReadExternal( input );
		}
		public override void WriteExternal( AMFObjectOutput output )
		{
			base.WriteExternal( output );
		}

		static PresentationVariablePromptDefn()
		{
			// The class alias is used to substitute 'oracle.bi.ui.cs.svs.metadata.prompt.PresentationVariablePromptDefn' based object with
			// type PresentationVariablePromptDefn in AMF serialized content.
			CSClassRegister.RegisterClassAlias( "oracle.bi.nanserver.svs.metadata.prompt.PresentationVariablePromptDefn", "oracle.bi.ui.cs.svs.metadata.prompt.PresentationVariablePromptDefn" );
		}
	}
}
