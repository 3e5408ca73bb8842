/*
 * Holds a literal as an untyped object together with an optional data type. The type is written
 * first and the value second, followed by the Expression base state.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.model.expression
{
    public class ValueExpression : oracle.bi.ui.cs.svs.model.expression.Expression, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		private TypeUtil__DataType? dataType;
		private object value;
		public TypeUtil__DataType? DataType {
			get { return dataType; }
			set { dataType = value; }
		}
		public object Value {
			get { return value; }
			// this. is required because the setter's implicit parameter is also named value.
			set { this.value = value; }
		}
		public override void ReadExternal(AMFObjectInput input) {
			dataType = (TypeUtil__DataType?)CSSerializer.ReadObject(input);
			// The value is read as a plain object without a cast, so whatever type the serializer
			// produces is stored as is.
			value = CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output) {
			CSSerializer.WriteObject(output, dataType);
			CSSerializer.WriteObject(output, value);
			base.WriteExternal(output);
		}
		static ValueExpression() {
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.ValueExpression", "oracle.bi.ui.cs.svs.model.expression.ValueExpression");
		}

    }
}
