/*
 * Collects the options for a search request: composite signatures, page size, tag and favourite
 * flags, root folder, extent, sort and item types. It streams them in alphabetical field order.
 * ReadExternal and WriteExternal must stay mirror images, because each read is positional and
 * carries no field name. The static constructor registers the server-side class name as an alias.
 */
using System;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.search;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs;

namespace oracle.bi.ui.cs.svs.search
{
	public class SearchOpts : oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		/// <summary>
		/// This attribute's 4d value is the same one passed for this field in ReadExternal and
		/// WriteExternal, so change all three together.
		/// </summary>
		[oracle.bi.ui.cs.fwk.util.ClientVersion(4d)]
		private String[] compositeSigs;
		private Int32 pageSize;
		private Boolean retrieveTags;
		private String rootFolder;
		private Nullable<SearchOpts__SearchExtent> searchExtent;
		/// <summary>
		/// Typed only as object, so it is written as whatever runtime type it holds and read back
		/// with no cast.
		/// </summary>
		private System.Object sort;
		private Boolean tagFavorites;
		private oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__ExtensibleType[] types;

		public String[] CompositeSigs
		{
			get
			{
				return compositeSigs;
			}

			set
			{
				this.compositeSigs = value;
			}
		}

		public Int32 PageSize
		{
			get
			{
				return pageSize;
			}

			set
			{
				this.pageSize = value;
			}
		}

		public Boolean RetrieveTags
		{
			get
			{
				return retrieveTags;
			}

			set
			{
				this.retrieveTags = value;
			}
		}

		public String RootFolder
		{
			get
			{
				return rootFolder;
			}

			set
			{
				this.rootFolder = value;
			}
		}

		public Nullable<SearchOpts__SearchExtent> SearchExtent
		{
			get
			{
				return searchExtent;
			}

			set
			{
				this.searchExtent = value;
			}
		}

		public System.Object Sort
		{
			get
			{
				return sort;
			}

			set
			{
				this.sort = value;
			}
		}

		public Boolean TagFavorites
		{
			get
			{
				return tagFavorites;
			}

			set
			{
				this.tagFavorites = value;
			}
		}

		public oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__ExtensibleType[] Types
		{
			get
			{
				return types;
			}

			set
			{
				this.types = value;
			}
		}

		public virtual void ReadExternal(AMFObjectInput input)
		{
			// Value-type fields use the stream's ReadInt and ReadBoolean directly, and the others
			// go through CSSerializer. The array reads name their element type so that the casts
			// to typed arrays hold.
			compositeSigs = (String[])CSSerializer.ReadArrayObject(input, typeof(String), 4d);
			pageSize = input.ReadInt();
			retrieveTags = input.ReadBoolean();
			rootFolder = (String)CSSerializer.ReadObject(input);
			searchExtent = (Nullable<SearchOpts__SearchExtent>)CSSerializer.ReadObject(input);
			sort = CSSerializer.ReadObject(input);
			tagFavorites = input.ReadBoolean();
			types = (oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__ExtensibleType[])CSSerializer.ReadArrayObject(input, typeof(oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__ExtensibleType));
		}

		public virtual void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, compositeSigs, 4d);
			output.WriteInt(pageSize);
			output.WriteBoolean(retrieveTags);
			CSSerializer.WriteObject(output, rootFolder);
			CSSerializer.WriteObject(output, searchExtent);
			CSSerializer.WriteObject(output, sort);
			output.WriteBoolean(tagFavorites);
			CSSerializer.WriteObject(output, types);
		}

		static SearchOpts()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.search.SearchOpts", "oracle.bi.ui.cs.svs.search.SearchOpts");
		}
	}
}
