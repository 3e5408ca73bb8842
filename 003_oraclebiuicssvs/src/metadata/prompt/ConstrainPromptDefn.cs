/*
 * Describes how a prompt is constrained: an expression, a list of column formulas and an optional
 * constraint type. The three values are written through CSSerializer in declaration order, then
 * AbstractXMLizable's fields follow, and reading consumes them the same way. The static
 * constructor also registers ColumnFormula's alias, because that type appears inside the list.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using System.Collections.Generic;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class ConstrainPromptDefn : AbstractXMLizable, IExternalizable
	{
		private oracle.bi.ui.cs.svs.model.expression.Expression constrainedByFormula;
		private List<ColumnFormula> constrainedByFormulaList;
		/// <summary>
		/// A nullable value type, so an unset type is written and read back as null rather than as
		/// a default value.
		/// </summary>
		private ConstrainPromptDefn__ConstrainType? type;
		public oracle.bi.ui.cs.svs.model.expression.Expression ConstrainedByFormula
		{
			get
			{
				return constrainedByFormula;
			}

			set
			{
				this.constrainedByFormula = value;
			}

		}
		public List<ColumnFormula> ConstrainedByFormulaList
		{
			get
			{
				return constrainedByFormulaList;
			}

			set
			{
				this.constrainedByFormulaList = value;
			}

		}
		public ConstrainPromptDefn__ConstrainType? Type
		{
			get
			{
				return type;
			}

			set
			{
				this.type = value;
			}

		}
		public override void ReadExternal(AMFObjectInput input)
		{
			constrainedByFormula = (oracle.bi.ui.cs.svs.model.expression.Expression)CSSerializer.ReadObject(input);
			constrainedByFormulaList = (List<ColumnFormula>)CSSerializer.ReadGenericObject(input, typeof(List<ColumnFormula>));
			// The object read is unboxed to the nullable type. Null yields no type; a value of any
			// other type throws InvalidCastException.
			type = (ConstrainPromptDefn__ConstrainType?)CSSerializer.ReadObject(input);

			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, constrainedByFormula);
			CSSerializer.WriteObject(output, constrainedByFormulaList);
			CSSerializer.WriteObject(output, type);

			base.WriteExternal(output);
		}
		static ConstrainPromptDefn()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.prompt.ConstrainPromptDefn", "oracle.bi.ui.cs.svs.metadata.prompt.ConstrainPromptDefn");
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ColumnFormula", "oracle.bi.ui.cs.svs.metadata.ColumnFormula");
		}
	}
}
