/*
 * Describes an expression that refers to a column within a hierarchy, holding its column id,
 * formula, dimension id, hierarchy id and table name as strings. WriteExternal writes those five
 * strings in declaration order and then the Expression base content. ReadExternal reads them back
 * in that same order, so adding or moving a field means changing both methods together.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.model.expression
{
	public class HierarchicalColumnExpr : Expression, IExternalizable
	{
		private string columnId;
		private string columnformula;
		private string dimensionId;
		private string hierarchyId;
		private string tableName;
		public string ColumnId
		{
			get
			{
				return columnId;
			}
			set
			{
				this.columnId = value;
			}
		}
		public string Columnformula
		{
			get
			{
				return columnformula;
			}
			set
			{
				this.columnformula = value;
			}
		}
		public string DimensionId
		{
			get
			{
				return dimensionId;
			}
			set
			{
				this.dimensionId = value;
			}
		}
		public string HierarchyId
		{
			get
			{
				return hierarchyId;
			}
			set
			{
				this.hierarchyId = value;
			}
		}
		public string TableName
		{
			get
			{
				return tableName;
			}
			set
			{
				this.tableName = value;
			}
		}
		public override void ReadExternal(AMFObjectInput input)
		{
			columnId = (string)CSSerializer.ReadObject(input);
			columnformula = (string)CSSerializer.ReadObject(input);
			dimensionId = (string)CSSerializer.ReadObject(input);
			hierarchyId = (string)CSSerializer.ReadObject(input);
			tableName = (string)CSSerializer.ReadObject(input);
			// The base fields come after this class's five strings on the stream, so this call
			// must stay last.
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, columnId);
			CSSerializer.WriteObject(output, columnformula);
			CSSerializer.WriteObject(output, dimensionId);
			CSSerializer.WriteObject(output, hierarchyId);
			CSSerializer.WriteObject(output, tableName);
			// Writing the base last keeps the layout ReadExternal expects: five strings, then
			// Expression content.
			base.WriteExternal(output);
		}
		static HierarchicalColumnExpr()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.HierarchicalColumnExpr", "oracle.bi.ui.cs.svs.model.expression.HierarchicalColumnExpr");
		}
	}
}
