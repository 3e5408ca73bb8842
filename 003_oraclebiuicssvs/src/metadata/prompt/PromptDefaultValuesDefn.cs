/*
 * Holds a prompt's default values as strings, a nullable type and a code-value flag, and
 * serializes them over AMF in that order before the base state; ReadExternal mirrors WriteExternal
 * step for step.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class PromptDefaultValuesDefn : AbstractXMLizable, IExternalizable
	{
		public List<string> DefaultValues
		{
			get { return defaultValues; }
			set
			{
				if (defaultValues != value) {
					defaultValues = value;
				}
			}
		}

		public PromptDefaultValuesDefn__Type? Type
		{
			get { return type; }
			set
			{
				if (type != value) {
					type = value;
				}
			}
		}

		public bool UsingCodeValue
		{
			get { return usingCodeValue; }
			set
			{
				if (usingCodeValue != value) {
					usingCodeValue = value;
				}
			}
		}

		public override void ReadExternal( AMFObjectInput input )
		{
			// The element type is passed explicitly so the result can be cast to List<string>.
			defaultValues = (List<string>)CSSerializer.ReadGenericObject( input, typeof(List<string>) );
			type = (PromptDefaultValuesDefn__Type?)CSSerializer.ReadObject( input );
			// The flag is a plain bool, so it goes through ReadBoolean and WriteBoolean directly
			// rather than CSSerializer and always takes a slot in the stream, even when false.
			usingCodeValue = input.ReadBoolean();
			base.ReadExternal( input );
		}
		public override void WriteExternal( AMFObjectOutput output )
		{
			CSSerializer.WriteObject( output, defaultValues );
			CSSerializer.WriteObject( output, type );
			output.WriteBoolean( usingCodeValue );
			base.WriteExternal( output );
		}

		static PromptDefaultValuesDefn()
		{
			// The class alias is used to substitute 'oracle.bi.ui.cs.svs.metadata.prompt.PromptDefaultValuesDefn' based object with
			// type PromptDefaultValuesDefn in AMF serialized content.
			CSClassRegister.RegisterClassAlias( "oracle.bi.nanserver.svs.metadata.prompt.PromptDefaultValuesDefn", "oracle.bi.ui.cs.svs.metadata.prompt.PromptDefaultValuesDefn" );
		}

		private List<string> defaultValues;
		private PromptDefaultValuesDefn__Type? type;
		private bool usingCodeValue;
	}
}
