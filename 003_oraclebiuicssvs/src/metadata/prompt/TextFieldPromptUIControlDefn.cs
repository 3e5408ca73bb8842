/*
 * Base for text-style prompt controls such as edit boxes and calendars, adding one control group
 * to ColumnFilterPromptUIControlDefn. The group is written to AMF first, then the base control
 * fields.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class TextFieldPromptUIControlDefn : ColumnFilterPromptUIControlDefn, IExternalizable
	{
		/// <summary>
		/// This field is separate from the one in ChoiceListPromptUIControlDefn, since the two
		/// classes are siblings. Each class serializes its own field.
		/// </summary>
		private ColumnFilterPromptUIControlGroup columnFilterPromptUIControlGroup;
		public ColumnFilterPromptUIControlGroup ColumnFilterPromptUIControlGroup
		{
			get
			{
				return columnFilterPromptUIControlGroup;
			}

			set
			{
				this.columnFilterPromptUIControlGroup = value;
			}

		}
		public override void ReadExternal(AMFObjectInput input)
		{
			columnFilterPromptUIControlGroup = (ColumnFilterPromptUIControlGroup)CSSerializer.ReadObject(input);

			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, columnFilterPromptUIControlGroup);

			base.WriteExternal(output);
		}
		static TextFieldPromptUIControlDefn()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.prompt.TextFieldPromptUIControlDefn", "oracle.bi.ui.cs.svs.metadata.prompt.TextFieldPromptUIControlDefn");
		}
	}
}
