/*
 * Base for prompt definitions, holding the column ID, subject area, label, description, a required
 * flag and a row-break flag. ReadExternal and WriteExternal move these through AMF in one fixed
 * order and then call MetadataObjDefn. Derived prompts call this method after writing their own
 * fields, so these come after them in the stream. Column filter, currency selector and
 * geographical map prompts extend this class.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class PromptDefn : MetadataObjDefn, IExternalizable
	{
		private string columnID;
		private Caption description;
		private bool insertRowBreak;
		private Caption label;
		private bool required;
		private string subjectArea;
		public string ColumnID
		{
			get
			{
				return columnID;
			}

			set
			{
				this.columnID = value;
			}

		}
		public Caption Description
		{
			get
			{
				return description;
			}

			set
			{
				this.description = value;
			}

		}
		public bool InsertRowBreak
		{
			get
			{
				return insertRowBreak;
			}

			set
			{
				this.insertRowBreak = value;
			}

		}
		public Caption Label
		{
			get
			{
				return label;
			}

			set
			{
				this.label = value;
			}

		}
		public bool Required
		{
			get
			{
				return required;
			}

			set
			{
				this.required = value;
			}

		}
		public string SubjectArea
		{
			get
			{
				return subjectArea;
			}

			set
			{
				this.subjectArea = value;
			}

		}
		public override void ReadExternal(AMFObjectInput input)
		{
			columnID = (string)CSSerializer.ReadObject(input);
			description = (Caption)CSSerializer.ReadObject(input);
			// Booleans use raw ReadBoolean calls while strings and captions go through
			// CSSerializer, so the interleaving must match WriteExternal exactly. For example,
			// swapping label and required would read a boolean where an object is expected.
			insertRowBreak = input.ReadBoolean();
			label = (Caption)CSSerializer.ReadObject(input);
			required = input.ReadBoolean();
			subjectArea = (string)CSSerializer.ReadObject(input);

			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, columnID);
			CSSerializer.WriteObject(output, description);
			output.WriteBoolean(insertRowBreak);
			CSSerializer.WriteObject(output, label);
			output.WriteBoolean(required);
			CSSerializer.WriteObject(output, subjectArea);

			base.WriteExternal(output);
		}
		static PromptDefn()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.prompt.PromptDefn", "oracle.bi.ui.cs.svs.metadata.prompt.PromptDefn");
		}
	}
}
