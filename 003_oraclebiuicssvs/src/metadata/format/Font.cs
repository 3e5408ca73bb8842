/*
 * Describes text appearance: a nested Color object, optional effect and style enums, and a family
 * and size kept as strings. Fields go to the stream in a fixed order (colour, effects, family,
 * size, style, then the base class), and ReadExternal must consume them in exactly that order.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.format
{
	public class Font : AbstractXMLizable, IExternalizable
	{
		private Color color;

		private Font__FontEffects? effects;

		private string family;

		/// <summary>
		/// Size is a string, so no unit or numeric range is checked here.
		/// </summary>
		private string size;

		private Font__FontStyle? style;

		/// <summary>
		/// The Color object is stored by reference, so changing it through this property also
		/// changes any other holder of the same instance.
		/// </summary>
		public Color Color
		{
			set
			{
				color = value;
			}
			get
			{
				return color;
			}
		}

		public Font__FontEffects? Effects
		{
			set
			{
				effects = value;
			}
			get
			{
				return effects;
			}
		}

		public string Family
		{
			set
			{
				family = value;
			}
			get
			{
				return family;
			}
		}

		public string Size
		{
			set
			{
				size = value;
			}
			get
			{
				return size;
			}
		}

		public Font__FontStyle? Style
		{
			set
			{
				style = value;
			}
			get
			{
				return style;
			}
		}

		public override void ReadExternal(AMFObjectInput input)
		{
			color = (Color)CSSerializer.ReadObject(input);
			effects = (Font__FontEffects?) CSSerializer.ReadObject(input);
			family = (string)CSSerializer.ReadObject(input);
			size = (string)CSSerializer.ReadObject(input);
			style = (Font__FontStyle?) CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, color);
			CSSerializer.WriteObject(output, effects);
			CSSerializer.WriteObject(output, family);
			CSSerializer.WriteObject(output, size);
			CSSerializer.WriteObject(output, style);
			base.WriteExternal(output);
		}

		static Font()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.Font", "oracle.bi.ui.cs.svs.metadata.format.Font");
		}
	}
}
