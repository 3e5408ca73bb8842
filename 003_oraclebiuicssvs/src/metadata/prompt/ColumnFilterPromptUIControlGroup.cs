/*
 * Groups a code-column label and a custom width, serialized to AMF as two objects followed by the
 * fields of AbstractXMLizable. Choice-list and text-field controls each hold one through their
 * ColumnFilterPromptUIControlGroup property.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class ColumnFilterPromptUIControlGroup : AbstractXMLizable, IExternalizable
	{
		private Caption codeColumnLabel;
		private CustomWidthDefn customWidth;
		public Caption CodeColumnLabel
		{
			get
			{
				return codeColumnLabel;
			}

			set
			{
				this.codeColumnLabel = value;
			}

		}
		public CustomWidthDefn CustomWidth
		{
			get
			{
				return customWidth;
			}

			set
			{
				this.customWidth = value;
			}

		}
		public override void ReadExternal(AMFObjectInput input)
		{
			codeColumnLabel = (Caption)CSSerializer.ReadObject(input);
			customWidth = (CustomWidthDefn)CSSerializer.ReadObject(input);

			// The base call comes last in both methods, so the stream starts with codeColumnLabel
			// and then customWidth.
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, codeColumnLabel);
			CSSerializer.WriteObject(output, customWidth);

			base.WriteExternal(output);
		}
		static ColumnFilterPromptUIControlGroup()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.prompt.ColumnFilterPromptUIControlGroup", "oracle.bi.ui.cs.svs.metadata.prompt.ColumnFilterPromptUIControlGroup");
		}
	}
}
