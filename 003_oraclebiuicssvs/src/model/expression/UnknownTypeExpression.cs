/*
 * Holds two types. The first is UnknownTypeExpression, a ValueExpression that adds no fields and
 * only delegates serialization. The second is a separate externalizable holder of a single string
 * value.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.model.expression
{
	public class UnknownTypeExpression : ValueExpression, IExternalizable
	{
		public override void ReadExternal(AMFObjectInput input)
		{
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			base.WriteExternal(output);
		}
		static UnknownTypeExpression()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.UnknownTypeExpression", "oracle.bi.ui.cs.svs.model.expression.UnknownTypeExpression");
		}
	}
	/// <summary>
	/// Serializes only its one string, with no base class content, so reading and writing are one
	/// call each.
	/// </summary>
	public class UnknownTypeExpression__AnonymousType : IExternalizable
	{
		private string value;
		public string Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
			}
		}
		public virtual void ReadExternal(AMFObjectInput input)
		{
			value = (string)CSSerializer.ReadObject(input);
		}
		public virtual void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, value);
		}
		static UnknownTypeExpression__AnonymousType()
		{
			// The alias maps the dollar-sign form of the name onto this class's double-underscore
			// name.
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.UnknownTypeExpression$AnonymousType", "oracle.bi.ui.cs.svs.model.expression.UnknownTypeExpression__AnonymousType");
		}
	}
}
