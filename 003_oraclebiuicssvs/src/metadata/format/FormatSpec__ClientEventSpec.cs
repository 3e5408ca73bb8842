/*
 * Carries a single channel string over the AMF stream, ahead of the base fields.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.format
{
	public class FormatSpec__ClientEventSpec : AbstractXMLizable, IExternalizable
	{
		private string channel;

		public string Channel
		{
			set
			{
				channel = value;
			}
			get
			{
				return channel;
			}
		}

		public override void ReadExternal(AMFObjectInput input)
		{
			channel = (string)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, channel);
			base.WriteExternal(output);
		}

		static FormatSpec__ClientEventSpec()
		{
			// The remote name separates the outer and inner class with $, while the local name
			// uses a double underscore, so this alias is what links the two spellings.
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.FormatSpec$ClientEventSpec", "oracle.bi.ui.cs.svs.metadata.format.FormatSpec__ClientEventSpec");
		}
	}
}
