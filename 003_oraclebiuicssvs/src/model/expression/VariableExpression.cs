/*
 * Names a variable and an operator, both kept as plain strings. It serializes op and then
 * variableName before the Expression base content, and ReadExternal reads them in the same order.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.model.expression
{
	public class VariableExpression : Expression, IExternalizable
	{
		/// <summary>
		/// Unlike the other expressions here, the operator is a string rather than a nullable enum,
		/// so any text is carried through unchecked.
		/// </summary>
		private string op;
		private string variableName;
		public string Op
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
		public string VariableName
		{
			get
			{
				return variableName;
			}
			set
			{
				this.variableName = value;
			}
		}
		public override void ReadExternal(AMFObjectInput input)
		{
			op = (string)CSSerializer.ReadObject(input);
			variableName = (string)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, op);
			CSSerializer.WriteObject(output, variableName);
			base.WriteExternal(output);
		}
		static VariableExpression()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.VariableExpression", "oracle.bi.ui.cs.svs.model.expression.VariableExpression");
		}
	}
}
