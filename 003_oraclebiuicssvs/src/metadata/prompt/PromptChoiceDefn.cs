/*
 * Holds one prompt choice, a caption paired with a string value, and carries it over AMF:
 * WriteExternal writes caption, then value, then the base state, and ReadExternal reads them back
 * in that same order.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class PromptChoiceDefn : AbstractXMLizable, IExternalizable
	{
		public Caption Caption
		{
			get { return caption; }
			set
			{
				if (caption != value) {
					caption = value;
				}
			}
		}

		/// <summary>
		/// In the getter, value is the field; in the setter the implicit parameter named value
		/// hides the field, hence this.value on both sides of the comparison.
		/// </summary>
		public string Value
		{
			get { return value; }
			set
			{
				if (this.value != value) {
					this.value = value;
				}
			}
		}

		public override void ReadExternal( AMFObjectInput input )
		{
			caption = (Caption)CSSerializer.ReadObject( input );
			value = (string)CSSerializer.ReadObject( input );
			base.ReadExternal( input );
		}
		public override void WriteExternal( AMFObjectOutput output )
		{
			CSSerializer.WriteObject( output, caption );
			CSSerializer.WriteObject( output, value );
			base.WriteExternal( output );
		}

		static PromptChoiceDefn()
		{
			// The class alias is used to substitute 'oracle.bi.ui.cs.svs.metadata.prompt.PromptChoiceDefn' based object with
			// type PromptChoiceDefn in AMF serialized content.
			CSClassRegister.RegisterClassAlias( "oracle.bi.nanserver.svs.metadata.prompt.PromptChoiceDefn", "oracle.bi.ui.cs.svs.metadata.prompt.PromptChoiceDefn" );
		}

		private Caption caption;
		private string value;
	}
}
