/*
 * Combines a list of conditional format specs with one default format spec. It serializes the
 * list, then the spec, then the base fields, and reads them back in the same order. The list goes
 * through ReadGenericObject with its exact list type, while the single spec uses plain ReadObject.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using System.Collections.Generic;

namespace oracle.bi.ui.cs.svs.metadata.format
{
	public class DisplayFormat : AbstractXMLizable2, IExternalizable
	{
		private List<ConditionalFormatSpec> conditionalFormatSpecs;

		private FormatSpec formatSpec;

		public List<ConditionalFormatSpec> ConditionalFormatSpecs
		{
			set
			{
				conditionalFormatSpecs = value;
			}
			get
			{
				return conditionalFormatSpecs;
			}
		}

		public FormatSpec FormatSpec
		{
			set
			{
				formatSpec = value;
			}
			get
			{
				return formatSpec;
			}
		}

		public override void ReadExternal(AMFObjectInput input)
		{
			conditionalFormatSpecs = (List<ConditionalFormatSpec>) CSSerializer.ReadGenericObject(input, typeof(List<ConditionalFormatSpec>));
			formatSpec = (FormatSpec)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, conditionalFormatSpecs);
			CSSerializer.WriteObject(output, formatSpec);
			base.WriteExternal(output);
		}

		static DisplayFormat()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.DisplayFormat", "oracle.bi.ui.cs.svs.metadata.format.DisplayFormat");
			// Registering the ConditionalFormatSpec alias here as well puts it in place as soon as
			// DisplayFormat is touched, before ConditionalFormatSpec's own static constructor has
			// run.
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.ConditionalFormatSpec", "oracle.bi.ui.cs.svs.metadata.format.ConditionalFormatSpec");
		}
	}
}
