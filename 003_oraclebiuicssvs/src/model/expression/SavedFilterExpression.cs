/*
 * Refers to a saved filter by name and path, and also carries its filter expression. WriteExternal
 * writes filterExpr, name and path in that order, followed by the Expression base content.
 * ReadExternal reads the same sequence, so the two methods must stay aligned field for field.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.model.expression
{
	public class SavedFilterExpression : Expression, IExternalizable
	{
		private Expression filterExpr;
		private string name;
		private string path;
		public Expression FilterExpr
		{
			get
			{
				return filterExpr;
			}
			set
			{
				this.filterExpr = value;
			}
		}
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				this.name = value;
			}
		}
		public string Path
		{
			get
			{
				return path;
			}
			set
			{
				this.path = value;
			}
		}
		public override void ReadExternal(AMFObjectInput input)
		{
			// The filter body is read as Expression, so the cast accepts any expression subtype
			// here.
			filterExpr = (Expression)CSSerializer.ReadObject(input);
			name = (string)CSSerializer.ReadObject(input);
			path = (string)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, filterExpr);
			CSSerializer.WriteObject(output, name);
			CSSerializer.WriteObject(output, path);
			base.WriteExternal(output);
		}
		static SavedFilterExpression()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.SavedFilterExpression", "oracle.bi.ui.cs.svs.model.expression.SavedFilterExpression");
		}
	}
}
