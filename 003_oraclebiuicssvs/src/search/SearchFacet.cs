/*
 * Pairs a facet name with its string values and streams them as the name, then the values.
 * Subclasses such as AvailableFacet write their own fields before calling these methods.
 */
using System;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.search;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs;

namespace oracle.bi.ui.cs.svs.search
{
	public class SearchFacet : oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		private String name;
		private String[] values;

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

		public String[] Values
		{
			get
			{
				return values;
			}

			set
			{
				this.values = value;
			}
		}

		public virtual void ReadExternal(AMFObjectInput input)
		{
			name = (String)CSSerializer.ReadObject(input);
			// Values are read back through ReadArrayObject as a typed String array, while
			// WriteExternal passes the array to the general WriteObject. Keep both in step if the
			// element type changes.
			values = (String[])CSSerializer.ReadArrayObject(input, typeof(String));
		}

		public virtual void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, name);
			CSSerializer.WriteObject(output, values);
		}

		static SearchFacet()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.search.SearchFacet", "oracle.bi.ui.cs.svs.search.SearchFacet");
		}
	}
}
