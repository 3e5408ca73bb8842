/*
 * Gathers the formatting facets of one item, from font, border and geometry to action links and
 * write-back settings, into one object carried over the AMF stream. Its thirteen fields are
 * written in alphabetical order of field name, followed by the base class's fields. ReadExternal
 * reads them back in the same sequence, so a new field must go at the same position in both
 * methods. Most fields are nested externalizable objects, so one spec serializes a whole tree. The
 * static constructor also registers the alias for the action-link list's element type, so it is in
 * place once this type is in use.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.actions;
using oracle.bi.ui.cs.svs.metadata.writeback;
using oracle.bi.ui.cs.svs.model;
using System.Collections.Generic;

namespace oracle.bi.ui.cs.svs.metadata.format
{
	public class FormatSpec : PropertySpec, IExternalizable
	{
		private List<ActionLink> actionLinks;

		private Border border;

		private CellProp cellProp;

		private FormatSpec__ClientEventSpec clientEventSpec;

		/// <summary>
		/// Held as a plain string; this class neither parses nor checks it.
		/// </summary>
		private string conditional;

		/// <summary>
		/// Declared as the base DataFormat, so it can hold a NumberFormat, CurrencyFormat,
		/// DateFormat or CustomFormat; the concrete type is whatever ReadObject returns.
		/// </summary>
		private DataFormat dataFormat;

		private Font font;

		private Geometry geometry;

		private Image image;

		private MiscFormatProp miscFormatProp;

		/// <summary>
		/// Has three states, where null means not set, which is distinct from false.
		/// </summary>
		private bool? showPopupMenuForOneLink;

		private Style style;

		private Writeback writeBack;

		public List<ActionLink> ActionLinks
		{
			set
			{
				actionLinks = value;
			}
			get
			{
				return actionLinks;
			}
		}

		public Border Border
		{
			set
			{
				border = value;
			}
			get
			{
				return border;
			}
		}

		public CellProp CellProp
		{
			set
			{
				cellProp = value;
			}
			get
			{
				return cellProp;
			}
		}

		public FormatSpec__ClientEventSpec ClientEventSpec
		{
			set
			{
				clientEventSpec = value;
			}
			get
			{
				return clientEventSpec;
			}
		}

		public string Conditional
		{
			set
			{
				conditional = value;
			}
			get
			{
				return conditional;
			}
		}

		public DataFormat DataFormat
		{
			set
			{
				dataFormat = value;
			}
			get
			{
				return dataFormat;
			}
		}

		public Font Font
		{
			set
			{
				font = value;
			}
			get
			{
				return font;
			}
		}

		public Geometry Geometry
		{
			set
			{
				geometry = value;
			}
			get
			{
				return geometry;
			}
		}

		public Image Image
		{
			set
			{
				image = value;
			}
			get
			{
				return image;
			}
		}

		public MiscFormatProp MiscFormatProp
		{
			set
			{
				miscFormatProp = value;
			}
			get
			{
				return miscFormatProp;
			}
		}

		public bool? ShowPopupMenuForOneLink
		{
			set
			{
				showPopupMenuForOneLink = value;
			}
			get
			{
				return showPopupMenuForOneLink;
			}
		}

		public Style Style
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

		public Writeback WriteBack
		{
			set
			{
				writeBack = value;
			}
			get
			{
				return writeBack;
			}
		}

		public override void ReadExternal(AMFObjectInput input)
		{
			// The list goes through ReadGenericObject with its exact type, unlike the
			// single-object fields below.
			actionLinks = (List<ActionLink>) CSSerializer.ReadGenericObject(input, typeof(List<ActionLink>));
			border = (Border)CSSerializer.ReadObject(input);
			cellProp = (CellProp)CSSerializer.ReadObject(input);
			clientEventSpec = (FormatSpec__ClientEventSpec)CSSerializer.ReadObject(input);
			conditional = (string)CSSerializer.ReadObject(input);
			dataFormat = (DataFormat)CSSerializer.ReadObject(input);
			font = (Font)CSSerializer.ReadObject(input);
			geometry = (Geometry)CSSerializer.ReadObject(input);
			image = (Image)CSSerializer.ReadObject(input);
			miscFormatProp = (MiscFormatProp)CSSerializer.ReadObject(input);
			// Only a boxed bool or null unboxes here; any other boxed type throws
			// InvalidCastException.
			showPopupMenuForOneLink = (bool?) CSSerializer.ReadObject(input);
			style = (Style)CSSerializer.ReadObject(input);
			writeBack = (Writeback)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, actionLinks);
			CSSerializer.WriteObject(output, border);
			CSSerializer.WriteObject(output, cellProp);
			CSSerializer.WriteObject(output, clientEventSpec);
			CSSerializer.WriteObject(output, conditional);
			CSSerializer.WriteObject(output, dataFormat);
			CSSerializer.WriteObject(output, font);
			CSSerializer.WriteObject(output, geometry);
			CSSerializer.WriteObject(output, image);
			CSSerializer.WriteObject(output, miscFormatProp);
			CSSerializer.WriteObject(output, showPopupMenuForOneLink);
			CSSerializer.WriteObject(output, style);
			CSSerializer.WriteObject(output, writeBack);
			base.WriteExternal(output);
		}

		static FormatSpec()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.FormatSpec", "oracle.bi.ui.cs.svs.metadata.format.FormatSpec");
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.actions.ActionLink", "oracle.bi.ui.cs.svs.metadata.actions.ActionLink");
		}
	}
}
