/*
 * Wraps one nullable operator value and carries it over AMF ahead of the base class state, with
 * reads mirroring writes.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class PromptOperatorDefn : AbstractXMLizable, IExternalizable
	{
		public PromptOperatorDefn__Operator? Operator
		{
			get { return _operator; }
			set
			{
				if (_operator != value) {
					_operator = value;
				}
			}
		}

		public override void ReadExternal( AMFObjectInput input )
		{
			// If the serializer returns null, the cast to the nullable type yields null instead of
			// throwing.
			_operator = (PromptOperatorDefn__Operator?)CSSerializer.ReadObject( input );
			base.ReadExternal( input );
		}
		public override void WriteExternal( AMFObjectOutput output )
		{
			CSSerializer.WriteObject( output, _operator );
			base.WriteExternal( output );
		}

		static PromptOperatorDefn()
		{
			// The class alias is used to substitute 'oracle.bi.ui.cs.svs.metadata.prompt.PromptOperatorDefn' based object with
			// type PromptOperatorDefn in AMF serialized content.
			CSClassRegister.RegisterClassAlias( "oracle.bi.nanserver.svs.metadata.prompt.PromptOperatorDefn", "oracle.bi.ui.cs.svs.metadata.prompt.PromptOperatorDefn" );
		}

		/// <summary>
		/// Named with a leading underscore because operator is a C# keyword; null means no operator
		/// has been set.
		/// </summary>
		private PromptOperatorDefn__Operator? _operator;
	}
}
