/*
 * Holds a custom width as a nullable usage type plus a width string, both moved through
 * CSSerializer before AbstractXMLizable's fields. Prompt controls and control groups reference it
 * through their CustomWidth property.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class CustomWidthDefn : AbstractXMLizable, IExternalizable
	{
		private CustomWidthDefn__UsingType? usingType;
		/// <summary>
		/// Stored as text, not a number. Nothing here parses or validates it, and null round-trips.
		/// </summary>
		private string width;
		public CustomWidthDefn__UsingType? UsingType
		{
			get
			{
				return usingType;
			}

			set
			{
				this.usingType = value;
			}

		}
		public string Width
		{
			get
			{
				return width;
			}

			set
			{
				this.width = value;
			}

		}
		public override void ReadExternal(AMFObjectInput input)
		{
			usingType = (CustomWidthDefn__UsingType?)CSSerializer.ReadObject(input);
			width = (string)CSSerializer.ReadObject(input);

			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, usingType);
			CSSerializer.WriteObject(output, width);

			base.WriteExternal(output);
		}
		static CustomWidthDefn()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.prompt.CustomWidthDefn", "oracle.bi.ui.cs.svs.metadata.prompt.CustomWidthDefn");
		}
	}
}
