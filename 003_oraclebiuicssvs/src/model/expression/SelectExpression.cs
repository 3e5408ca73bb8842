/*
 * Describes a selection on a dimension: a DimensionSelection, an inner expression, the hierarchy
 * levels involved and an optional select operator. WriteExternal writes those four values in that
 * order and then the Expression base content. ReadExternal reads them in the identical order, so
 * any added field must go into both methods at the same position.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata;
namespace oracle.bi.ui.cs.svs.model.expression
{
	public class SelectExpression : Expression, IExternalizable
	{
		private DimensionSelection dimSelection;
		private Expression expr;
		private List<HierarchyLevel> hierarchyLevels;
		private SelectExpression__Operator? op;
		public DimensionSelection DimSelection
		{
			get
			{
				return dimSelection;
			}
			set
			{
				this.dimSelection = value;
			}
		}
		public Expression Expr
		{
			get
			{
				return expr;
			}
			set
			{
				this.expr = value;
			}
		}
		public List<HierarchyLevel> HierarchyLevels
		{
			get
			{
				return hierarchyLevels;
			}
			set
			{
				this.hierarchyLevels = value;
			}
		}
		public SelectExpression__Operator? Op
		{
			get
			{
				return op;
			}
			set
			{
				this.op = value;
			}
		}
		public override void ReadExternal(AMFObjectInput input)
		{
			dimSelection = (DimensionSelection)CSSerializer.ReadObject(input);
			expr = (Expression)CSSerializer.ReadObject(input);
			// The closed list type is supplied so that the result can be cast to
			// List<HierarchyLevel>.
			hierarchyLevels = (List<HierarchyLevel>)CSSerializer.ReadGenericObject(input, typeof(List<HierarchyLevel>));
			// The nullable cast turns a null operator on the stream into a null op.
			op = (SelectExpression__Operator?)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, dimSelection);
			CSSerializer.WriteObject(output, expr);
			CSSerializer.WriteObject(output, hierarchyLevels);
			CSSerializer.WriteObject(output, op);
			base.WriteExternal(output);
		}
		static SelectExpression()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.SelectExpression", "oracle.bi.ui.cs.svs.model.expression.SelectExpression");
			// HierarchyLevel's alias is registered alongside this class's own, so the level list
			// resolves even before HierarchyLevel has been initialized.
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.HierarchyLevel", "oracle.bi.ui.cs.svs.model.HierarchyLevel");
		}
	}
}
