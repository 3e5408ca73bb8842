/*
 * Holds the settings of a choice-list prompt control: a control group, include-all and refine
 * flags, a choice limit and an optional items-per-page count. ReadExternal and WriteExternal move
 * these through an AMF stream in one fixed order. They then hand off to
 * ColumnFilterPromptUIControlDefn, so the base fields follow these. Browse, check-box and
 * drop-down controls extend this class without adding data.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class ChoiceListPromptUIControlDefn : ColumnFilterPromptUIControlDefn, IExternalizable
	{
		private ColumnFilterPromptUIControlGroup columnFilterPromptUIControlGroup;
		private bool includeAllChoices;
		private int maxChoices;
		/// <summary>
		/// This count is nullable, unlike maxChoices, so it goes through CSSerializer and a null
		/// value survives a round trip.
		/// </summary>
		private int? numItemsPerPage;
		private bool refineChoices;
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
		public bool IncludeAllChoices
		{
			get
			{
				return includeAllChoices;
			}

			set
			{
				this.includeAllChoices = value;
			}

		}
		public int MaxChoices
		{
			get
			{
				return maxChoices;
			}

			set
			{
				this.maxChoices = value;
			}

		}
		public int? NumItemsPerPage
		{
			get
			{
				return numItemsPerPage;
			}

			set
			{
				this.numItemsPerPage = value;
			}

		}
		public bool RefineChoices
		{
			get
			{
				return refineChoices;
			}

			set
			{
				this.refineChoices = value;
			}

		}
		public override void ReadExternal(AMFObjectInput input)
		{
			columnFilterPromptUIControlGroup = (ColumnFilterPromptUIControlGroup)CSSerializer.ReadObject(input);
			includeAllChoices = input.ReadBoolean();
			maxChoices = input.ReadInt();
			// The read object is unboxed to int?. The cast succeeds only for null or a boxed int;
			// any other type throws InvalidCastException.
			numItemsPerPage = (int?)CSSerializer.ReadObject(input);
			refineChoices = input.ReadBoolean();

			// Base fields come after this class's own, matching WriteExternal. Reordering either
			// method alone would misalign every later read.
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, columnFilterPromptUIControlGroup);
			output.WriteBoolean(includeAllChoices);
			output.WriteInt(maxChoices);
			CSSerializer.WriteObject(output, numItemsPerPage);
			output.WriteBoolean(refineChoices);

			base.WriteExternal(output);
		}
		static ChoiceListPromptUIControlDefn()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.prompt.ChoiceListPromptUIControlDefn", "oracle.bi.ui.cs.svs.metadata.prompt.ChoiceListPromptUIControlDefn");
		}
	}
}
