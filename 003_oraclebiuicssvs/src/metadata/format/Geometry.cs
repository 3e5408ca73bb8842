/*
 * Records size and padding values as strings. It serializes height, the two minimum sizes, the
 * four paddings and width in that order, followed by the base fields. The two minimum fields carry
 * a ClientVersion attribute and pass the same version array to the serializer on read and on
 * write, while all other fields use the plain overloads.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.format
{
	public class Geometry : AbstractXMLizable, IExternalizable
	{
		/// <summary>
		/// All dimensions are kept as raw strings, so units and numeric ranges are neither parsed
		/// nor checked here.
		/// </summary>
		private string height;

		/// <summary>
		/// The same array appears in this field's ReadObject and WriteObject calls, so a change to
		/// one belongs in all three places.
		/// </summary>
		[ClientVersion(new double[] {2})]
		private string minHeight;

		[ClientVersion(new double[] {2})]
		private string minWidth;

		private string paddingBottom;

		private string paddingLeft;

		private string paddingRight;

		private string paddingTop;

		private string width;

		public string Height
		{
			set
			{
				height = value;
			}
			get
			{
				return height;
			}
		}

		public string MinHeight
		{
			set
			{
				minHeight = value;
			}
			get
			{
				return minHeight;
			}
		}

		public string MinWidth
		{
			set
			{
				minWidth = value;
			}
			get
			{
				return minWidth;
			}
		}

		public string PaddingBottom
		{
			set
			{
				paddingBottom = value;
			}
			get
			{
				return paddingBottom;
			}
		}

		public string PaddingLeft
		{
			set
			{
				paddingLeft = value;
			}
			get
			{
				return paddingLeft;
			}
		}

		public string PaddingRight
		{
			set
			{
				paddingRight = value;
			}
			get
			{
				return paddingRight;
			}
		}

		public string PaddingTop
		{
			set
			{
				paddingTop = value;
			}
			get
			{
				return paddingTop;
			}
		}

		public string Width
		{
			set
			{
				width = value;
			}
			get
			{
				return width;
			}
		}

		public override void ReadExternal(AMFObjectInput input)
		{
			height = (string)CSSerializer.ReadObject(input);
			minHeight = (string)CSSerializer.ReadObject(input, new double[] {2});
			minWidth = (string)CSSerializer.ReadObject(input, new double[] {2});
			paddingBottom = (string)CSSerializer.ReadObject(input);
			paddingLeft = (string)CSSerializer.ReadObject(input);
			paddingRight = (string)CSSerializer.ReadObject(input);
			paddingTop = (string)CSSerializer.ReadObject(input);
			width = (string)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}

		/// <summary>
		/// The order must match ReadExternal field for field, versioned calls included.
		/// </summary>
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, height);
			CSSerializer.WriteObject(output, minHeight, new double[] {2});
			CSSerializer.WriteObject(output, minWidth, new double[] {2});
			CSSerializer.WriteObject(output, paddingBottom);
			CSSerializer.WriteObject(output, paddingLeft);
			CSSerializer.WriteObject(output, paddingRight);
			CSSerializer.WriteObject(output, paddingTop);
			CSSerializer.WriteObject(output, width);
			base.WriteExternal(output);
		}

		static Geometry()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.Geometry", "oracle.bi.ui.cs.svs.metadata.format.Geometry");
		}
	}
}
