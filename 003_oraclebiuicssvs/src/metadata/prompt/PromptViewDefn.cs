/*
 * Extends the view definition with a single prompt collection, writing it to the AMF stream before
 * the inherited view state and reading it back in that same order.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class PromptViewDefn : ViewDefn, IExternalizable
	{
		/// <summary>
		/// The whole nested prompt tree, steps and then their prompts, hangs off this one
		/// reference.
		/// </summary>
		public PromptCollectionDefn PromptCollection
		{
			get { return promptCollection; }
			set
			{
				if (promptCollection != value) {
					promptCollection = value;
				}
			}
		}

		public override void ReadExternal( AMFObjectInput input )
		{
			promptCollection = (PromptCollectionDefn)CSSerializer.ReadObject( input );
			base.ReadExternal( input );
		}
		public override void WriteExternal( AMFObjectOutput output )
		{
			CSSerializer.WriteObject( output, promptCollection );
			base.WriteExternal( output );
		}

		static PromptViewDefn()
		{
			// The class alias is used to substitute 'oracle.bi.ui.cs.svs.metadata.prompt.PromptViewDefn' based object with
			// type PromptViewDefn in AMF serialized content.
			CSClassRegister.RegisterClassAlias( "oracle.bi.nanserver.svs.metadata.prompt.PromptViewDefn", "oracle.bi.ui.cs.svs.metadata.prompt.PromptViewDefn" );
		}

		/// <summary>
		/// Null until set or deserialized.
		/// </summary>
		private PromptCollectionDefn promptCollection;
	}
}
