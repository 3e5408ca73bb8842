/*
 * Holds one search result's content, description, display name and their optional numeric ids,
 * plus name, type and version. It serializes all eight fields as objects through CSSerializer, in
 * alphabetical field order. ReadExternal and WriteExternal are virtual and make no base call, so a
 * subclass that overrides them decides where its own fields sit relative to these eight. The
 * static constructor registers the server-side class name as an alias before first use.
 */
using System;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.search;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs;

namespace oracle.bi.ui.cs.svs.search
{
	public class Result : oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		private String content;
		private String description;
		/// <summary>
		/// Null here means no id, and the value reaches the stream as an object rather than as a
		/// raw int.
		/// </summary>
		private Nullable<Int32> descriptionId;
		private String displayName;
		private Nullable<Int32> displayNameId;
		private String name;
		private String type;
		private String version;

		public String Content
		{
			get
			{
				return content;
			}

			set
			{
				this.content = value;
			}
		}

		public String Description
		{
			get
			{
				return description;
			}

			set
			{
				this.description = value;
			}
		}

		public Nullable<Int32> DescriptionId
		{
			get
			{
				return descriptionId;
			}

			set
			{
				this.descriptionId = value;
			}
		}

		public String DisplayName
		{
			get
			{
				return displayName;
			}

			set
			{
				this.displayName = value;
			}
		}

		public Nullable<Int32> DisplayNameId
		{
			get
			{
				return displayNameId;
			}

			set
			{
				this.displayNameId = value;
			}
		}

		public String Name
		{
			get
			{
				return name;
			}

			set
			{
				this.name = value;
			}
		}

		public String Type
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

		public String Version
		{
			get
			{
				return version;
			}

			set
			{
				this.version = value;
			}
		}

		public virtual void ReadExternal(AMFObjectInput input)
		{
			content = (String)CSSerializer.ReadObject(input);
			description = (String)CSSerializer.ReadObject(input);
			// The cast unboxes, so it throws InvalidCastException if the stream yields anything
			// other than a boxed Int32 or null.
			descriptionId = (Nullable<Int32>)CSSerializer.ReadObject(input);
			displayName = (String)CSSerializer.ReadObject(input);
			displayNameId = (Nullable<Int32>)CSSerializer.ReadObject(input);
			name = (String)CSSerializer.ReadObject(input);
			type = (String)CSSerializer.ReadObject(input);
			version = (String)CSSerializer.ReadObject(input);
		}

		public virtual void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, content);
			CSSerializer.WriteObject(output, description);
			CSSerializer.WriteObject(output, descriptionId);
			CSSerializer.WriteObject(output, displayName);
			CSSerializer.WriteObject(output, displayNameId);
			CSSerializer.WriteObject(output, name);
			CSSerializer.WriteObject(output, type);
			CSSerializer.WriteObject(output, version);
		}

		static Result()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.search.Result", "oracle.bi.ui.cs.svs.search.Result");
		}
	}
}
