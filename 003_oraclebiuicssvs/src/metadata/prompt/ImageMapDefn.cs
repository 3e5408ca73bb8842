/*
 * An image map: a list of areas plus an image URL string, serialized to AMF in that order ahead of
 * AbstractXMLizable's fields. The static constructor registers aliases both for this class and for
 * AreaDefn, the list's element type.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class ImageMapDefn : AbstractXMLizable, IExternalizable
	{
		private List<AreaDefn> areas;
		private string imageURL;
		public List<AreaDefn> Areas
		{
			get
			{
				return areas;
			}

			set
			{
				this.areas = value;
			}

		}
		public string ImageURL
		{
			get
			{
				return imageURL;
			}

			set
			{
				this.imageURL = value;
			}

		}
		public override void ReadExternal(AMFObjectInput input)
		{
			// ReadGenericObject receives the List<AreaDefn> type so the collection can be rebuilt
			// with its element type, as with the other list fields in this namespace.
			areas = (List<AreaDefn>)CSSerializer.ReadGenericObject(input, typeof(List<AreaDefn>));
			imageURL = (string)CSSerializer.ReadObject(input);

			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, areas);
			CSSerializer.WriteObject(output, imageURL);

			base.WriteExternal(output);
		}
		static ImageMapDefn()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.prompt.ImageMapDefn", "oracle.bi.ui.cs.svs.metadata.prompt.ImageMapDefn");
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.prompt.AreaDefn", "oracle.bi.ui.cs.svs.metadata.prompt.AreaDefn");
		}
	}
}
