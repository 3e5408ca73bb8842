/*
 * Holds one colour value as a string and moves it through the AMF stream as a single object. The
 * static constructor registers the remote class alias so the serializer can map incoming objects
 * to this type.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.format
{
	public class Color : IExternalizable
	{
		private string value;

		public string Value
		{
			set
			{
				this.value = value;
			}
			get
			{
				return value;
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

		static Color()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.Color", "oracle.bi.ui.cs.svs.metadata.format.Color");
		}
	}
}
