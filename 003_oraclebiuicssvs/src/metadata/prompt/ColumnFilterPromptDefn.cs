/*
 * Defines a column filter prompt: the column formula it filters on, its operator, source, default
 * values and UI control, a constraint definition, and a list of prompt variable definitions. Each
 * part is an object written through CSSerializer, except the new-column flag, which is a raw
 * boolean. WriteExternal emits the eight fields in declaration order and then PromptDefn's fields,
 * and ReadExternal must consume them in the same order. The static constructor registers aliases
 * for this class and for PromptVariableDefn, the element type of the variable list.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using System.Collections.Generic;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class ColumnFilterPromptDefn : PromptDefn, IExternalizable
	{
		private ConstrainPromptDefn constrainPrompt;
		private ColumnFormula formula;
		private bool placedOnNewColumn;
		private PromptDefaultValuesDefn promptDefaultValues;
		private PromptOperatorDefn promptOperator;
		private PromptSourceDefn promptSource;
		/// <summary>
		/// This field is typed as the base PromptUIControlDefn, so it can hold any of the control
		/// subclasses such as drop-down, text field or calendar. The cast on read accepts any of
		/// them.
		/// </summary>
		private PromptUIControlDefn promptUIControl;
		private List<PromptVariableDefn> setPromptVariables;
		public ConstrainPromptDefn ConstrainPrompt
		{
			get
			{
				return constrainPrompt;
			}

			set
			{
				this.constrainPrompt = value;
			}

		}
		public ColumnFormula Formula
		{
			get
			{
				return formula;
			}

			set
			{
				this.formula = value;
			}

		}
		public bool PlacedOnNewColumn
		{
			get
			{
				return placedOnNewColumn;
			}

			set
			{
				this.placedOnNewColumn = value;
			}

		}
		public PromptDefaultValuesDefn PromptDefaultValues
		{
			get
			{
				return promptDefaultValues;
			}

			set
			{
				this.promptDefaultValues = value;
			}

		}
		public PromptOperatorDefn PromptOperator
		{
			get
			{
				return promptOperator;
			}

			set
			{
				this.promptOperator = value;
			}

		}
		public PromptSourceDefn PromptSource
		{
			get
			{
				return promptSource;
			}

			set
			{
				this.promptSource = value;
			}

		}
		public PromptUIControlDefn PromptUIControl
		{
			get
			{
				return promptUIControl;
			}

			set
			{
				this.promptUIControl = value;
			}

		}
		public List<PromptVariableDefn> SetPromptVariables
		{
			get
			{
				return setPromptVariables;
			}

			set
			{
				this.setPromptVariables = value;
			}

		}
		public override void ReadExternal(AMFObjectInput input)
		{
			constrainPrompt = (ConstrainPromptDefn)CSSerializer.ReadObject(input);
			formula = (ColumnFormula)CSSerializer.ReadObject(input);
			placedOnNewColumn = input.ReadBoolean();
			promptDefaultValues = (PromptDefaultValuesDefn)CSSerializer.ReadObject(input);
			promptOperator = (PromptOperatorDefn)CSSerializer.ReadObject(input);
			promptSource = (PromptSourceDefn)CSSerializer.ReadObject(input);
			promptUIControl = (PromptUIControlDefn)CSSerializer.ReadObject(input);
			// Unlike the single objects above, this is read with ReadGenericObject and an explicit
			// List<PromptVariableDefn> type, so the serializer is told the list's element type.
			setPromptVariables = (List<PromptVariableDefn>)CSSerializer.ReadGenericObject(input, typeof(List<PromptVariableDefn>));

			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, constrainPrompt);
			CSSerializer.WriteObject(output, formula);
			output.WriteBoolean(placedOnNewColumn);
			CSSerializer.WriteObject(output, promptDefaultValues);
			CSSerializer.WriteObject(output, promptOperator);
			CSSerializer.WriteObject(output, promptSource);
			CSSerializer.WriteObject(output, promptUIControl);
			CSSerializer.WriteObject(output, setPromptVariables);

			base.WriteExternal(output);
		}
		static ColumnFilterPromptDefn()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.prompt.ColumnFilterPromptDefn", "oracle.bi.ui.cs.svs.metadata.prompt.ColumnFilterPromptDefn");
			// Registered here because PromptVariableDefn is the element type of
			// setPromptVariables.
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.prompt.PromptVariableDefn", "oracle.bi.ui.cs.svs.metadata.prompt.PromptVariableDefn");
		}
	}
}
