/*
 * Base for column filter prompt controls, carrying a code-column label, a custom width, a display
 * time zone string and a flag enabling selection by code column. These fields are serialized to
 * AMF before PromptUIControlDefn's, in the same order on read and write. The choice-list and
 * text-field controls extend this class and write their own fields ahead of these.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class ColumnFilterPromptUIControlDefn : PromptUIControlDefn, IExternalizable
	{
		private Caption codeColumnLabel;
		private CustomWidthDefn customWidth;
		/// <summary>
		/// Kept as a string and sent through CSSerializer, so null is preserved. No format is
		/// checked here.
		/// </summary>
		private string displayTimeZone;
		private bool enableSelectByCodeColumn;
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
		public string DisplayTimeZone
		{
			get
			{
				return displayTimeZone;
			}

			set
			{
				this.displayTimeZone = value;
			}

		}
		public bool EnableSelectByCodeColumn
		{
			get
			{
				return enableSelectByCodeColumn;
			}

			set
			{
				this.enableSelectByCodeColumn = value;
			}

		}
		public override void ReadExternal(AMFObjectInput input)
		{
			codeColumnLabel = (Caption)CSSerializer.ReadObject(input);
			customWidth = (CustomWidthDefn)CSSerializer.ReadObject(input);
			displayTimeZone = (string)CSSerializer.ReadObject(input);
			// A raw boolean, not an object, so it is never null. It must sit fourth in the stream,
			// right after displayTimeZone.
			enableSelectByCodeColumn = input.ReadBoolean();

			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, codeColumnLabel);
			CSSerializer.WriteObject(output, customWidth);
			CSSerializer.WriteObject(output, displayTimeZone);
			output.WriteBoolean(enableSelectByCodeColumn);

			base.WriteExternal(output);
		}
		static ColumnFilterPromptUIControlDefn()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.prompt.ColumnFilterPromptUIControlDefn", "oracle.bi.ui.cs.svs.metadata.prompt.ColumnFilterPromptUIControlDefn");
		}
	}
}
