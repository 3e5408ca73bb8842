/*
 * Carries the look of a headline tile: background and border colours, a compress flag, a height
 * and width, and an optional tile size, tile style and vertical alignment. WriteExternal first
 * checks the target version against 1.2 and writes only the AbstractXMLizable2 state when the
 * check fails. Otherwise it writes the eight fields in declaration order and then the base state.
 * ReadExternal reads the same eight fields with no version check, in the same order, so the read
 * and write sequences must stay aligned. Plain values go through WriteBoolean and WriteInt;
 * objects and nullable enums go through CSSerializer.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.headline
{
	[ClientVersion(new double[] { 1.2 })]
	public class HeadlineViewDefn__HeadlineProperties : AbstractXMLizable2, IExternalizable
	{
		private Color bgColor;
		private Color borderColor;
		private bool compress;
		// Stored as a plain int, so it is 0 when never set. It is written with WriteInt right
		// after compress.
		private int height;
		// The three enum settings are nullable. An unset value is boxed to null on write and read
		// back as a Nullable with no value.
		private System.Nullable<HeadlineViewDefn__TileSizeType> tileSizeType;
		private System.Nullable<HeadlineViewDefn__TileStyle> tileStyle;
		private System.Nullable<HeadlineViewDefn__HeadlineVAlign> vAlign;
		private int width;

		public Color BgColor
		{
			get
			{
				return this.bgColor;
			}
			set
			{
				bgColor = value;
			}
		}

		public Color BorderColor
		{
			get
			{
				return this.borderColor;
			}
			set
			{
				borderColor = value;
			}
		}

		public bool Compress
		{
			get
			{
				return this.compress;
			}
			set
			{
				compress = value;
			}
		}

		public int Height
		{
			get
			{
				return this.height;
			}
			set
			{
				height = value;
			}
		}

		public System.Nullable<HeadlineViewDefn__TileSizeType> TileSizeType
		{
			get
			{
				return this.tileSizeType;
			}
			set
			{
				tileSizeType = value;
			}
		}

		public System.Nullable<HeadlineViewDefn__TileStyle> TileStyle
		{
			get
			{
				return this.tileStyle;
			}
			set
			{
				tileStyle = value;
			}
		}

		public System.Nullable<HeadlineViewDefn__HeadlineVAlign> VAlign
		{
			get
			{
				return this.vAlign;
			}
			set
			{
				vAlign = value;
			}
		}

		public int Width
		{
			get
			{
				return this.width;
			}
			set
			{
				width = value;
			}
		}

		public override void ReadExternal(AMFObjectInput input)
		{
			bgColor = (Color)(object)CSSerializer.ReadObject(input, new double[0]);
			borderColor = (Color)(object)CSSerializer.ReadObject(input, new double[0]);
			compress = input.ReadBoolean(new double[0]);
			// Height and width are read with ReadInt at the positions WriteExternal gives them:
			// height after compress, and width last, after vAlign.
			height = input.ReadInt(new double[0]);
			tileSizeType = (System.Nullable<HeadlineViewDefn__TileSizeType>)(object)CSSerializer.ReadObject(input, new double[0]);
			tileStyle = (System.Nullable<HeadlineViewDefn__TileStyle>)(object)CSSerializer.ReadObject(input, new double[0]);
			vAlign = (System.Nullable<HeadlineViewDefn__HeadlineVAlign>)(object)CSSerializer.ReadObject(input, new double[0]);
			width = input.ReadInt(new double[0]);
			base.ReadExternal(input);
		}

		public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output)
		{
			double targetVersion = output.TargetVersion;
			double[] versions = new double[1];
			versions[0] = (double)1.2;
			// When version 1.2 is not accepted, none of the eight properties reach the stream and
			// only base.WriteExternal runs.
			if (!oracle.bi.ui.cs.fwk.util.VersionUtil.isSupportedByServer(targetVersion, versions))
			{
				base.WriteExternal(output);
				return;
			}
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput1 = output;
			Color value1 = bgColor;
			double[] versions1 = new double[0];
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(objectOutput1, (object)value1, versions1);
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput2 = output;
			Color value2 = borderColor;
			double[] versions2 = new double[0];
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(objectOutput2, (object)value2, versions2);
			output.WriteBoolean(compress, new double[0]);
			output.WriteInt(height, new double[0]);
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput3 = output;
			System.Nullable<HeadlineViewDefn__TileSizeType> value3 = tileSizeType;
			double[] versions3 = new double[0];
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(objectOutput3, (object)value3, versions3);
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput4 = output;
			System.Nullable<HeadlineViewDefn__TileStyle> value4 = tileStyle;
			double[] versions4 = new double[0];
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(objectOutput4, (object)value4, versions4);
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput5 = output;
			System.Nullable<HeadlineViewDefn__HeadlineVAlign> value5 = vAlign;
			double[] versions5 = new double[0];
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(objectOutput5, (object)value5, versions5);
			// Width is the last field this class writes, so the base state follows it directly.
			output.WriteInt(width, new double[0]);
			base.WriteExternal(output);
		}

		static HeadlineViewDefn__HeadlineProperties()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.headline.HeadlineViewDefn$HeadlineProperties", "oracle.bi.ui.cs.svs.metadata.headline.HeadlineViewDefn__HeadlineProperties");
		}

	}
}
