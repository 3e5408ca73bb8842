/*
 * Adds one free-form format string to the base data format; it is written before the base fields
 * and read back in that same order.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.format
{
	public class CustomFormat : DataFormat, IExternalizable
	{
		private string customFormat;

		/// <summary>
		/// A property called CustomFormat would clash with the class name, which C# forbids for
		/// members.
		/// </summary>
		public string CustomFormatMember
		{
			set
			{
				customFormat = value;
			}
			get
			{
				return customFormat;
			}
		}

		public override void ReadExternal(AMFObjectInput input)
		{
			customFormat = (string)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, customFormat);
			base.WriteExternal(output);
		}

		static CustomFormat()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.CustomFormat", "oracle.bi.ui.cs.svs.metadata.format.CustomFormat");
		}
	}
}
