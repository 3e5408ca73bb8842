/*
 * Extends a metadata object definition with search data: extra string properties, a composite
 * signature, favourite and private flags, tags and an extensible type. It serializes these six
 * fields and then hands off to MetadataObjDefn for the inherited ones. The static constructor
 * registers the server-side alias before first use.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.search;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs;

namespace oracle.bi.ui.cs.svs.search
{
	public class SearchResultItem : oracle.bi.ui.cs.svs.metadata.MetadataObjDefn, oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn, oracle.bi.ui.cs.svs.model.tree.ITreeNode, oracle.bi.ui.cs.fwk.service.IAsyncInvocResult, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		/// <summary>
		/// Read with ReadGenericObject and the full Dictionary&lt;String, String&gt; type, so the
		/// cast on read depends on that type being passed.
		/// </summary>
		private System.Collections.Generic.Dictionary<String, String> additionalProperties;
		/// <summary>
		/// Carries the same 4d value that is passed when reading and writing compositeSig, so keep
		/// all three in step.
		/// </summary>
		[oracle.bi.ui.cs.fwk.util.ClientVersion(4d)]
		private String compositeSig;
		private Nullable<Boolean> favorite;
		/// <summary>
		/// Has a trailing underscore because private is a C# keyword, and the property follows the
		/// same name.
		/// </summary>
		private Nullable<Boolean> private_;
		private String[] tags;
		private oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__ExtensibleType type;

		public System.Collections.Generic.Dictionary<String, String> AdditionalProperties
		{
			get
			{
				return additionalProperties;
			}

			set
			{
				this.additionalProperties = value;
			}
		}

		public String CompositeSig
		{
			get
			{
				return compositeSig;
			}

			set
			{
				this.compositeSig = value;
			}
		}

		public Nullable<Boolean> Favorite
		{
			get
			{
				return favorite;
			}

			set
			{
				this.favorite = value;
			}
		}

		public Nullable<Boolean> Private_
		{
			get
			{
				return private_;
			}

			set
			{
				this.private_ = value;
			}
		}

		public String[] Tags
		{
			get
			{
				return tags;
			}

			set
			{
				this.tags = value;
			}
		}

		public oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__ExtensibleType Type
		{
			get
			{
				return type;
			}

			set
			{
				this.type = value;
			}
		}

		/// <summary>
		/// Reads this class's own fields first, in alphabetical order, and then MetadataObjDefn's,
		/// the same order WriteExternal uses. The Nullable&lt;Boolean&gt; casts throw if the stream
		/// holds anything but a boxed bool or null.
		/// </summary>
		public override void ReadExternal(AMFObjectInput input)
		{
			additionalProperties = (System.Collections.Generic.Dictionary<String, String>)CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.Dictionary<String, String>));
			compositeSig = (String)CSSerializer.ReadObject(input, 4d);
			favorite = (Nullable<Boolean>)CSSerializer.ReadObject(input);
			private_ = (Nullable<Boolean>)CSSerializer.ReadObject(input);
			tags = (String[])CSSerializer.ReadArrayObject(input, typeof(String));
			type = (MetadataObjDefn__ExtensibleType)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, additionalProperties);
			CSSerializer.WriteObject(output, compositeSig, 4d);
			CSSerializer.WriteObject(output, favorite);
			CSSerializer.WriteObject(output, private_);
			CSSerializer.WriteObject(output, tags);
			CSSerializer.WriteObject(output, type);
			base.WriteExternal(output);
		}

		static SearchResultItem()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.search.SearchResultItem", "oracle.bi.ui.cs.svs.search.SearchResultItem");
		}
	}
}
