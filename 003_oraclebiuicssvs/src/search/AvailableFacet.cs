/*
 * Adds an integer count array to a search facet and serializes it ahead of the inherited name and
 * values. The static constructor registers the server-side alias.
 */
using System;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.search;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs;

namespace oracle.bi.ui.cs.svs.search
{
	public class AvailableFacet : SearchFacet, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		private Int32[] counts;

		public Int32[] Counts
		{
			get
			{
				return counts;
			}

			set
			{
				this.counts = value;
			}
		}

		/// <summary>
		/// The counts come first and SearchFacet's fields follow, so WriteExternal must keep the
		/// same order.
		/// </summary>
		public override void ReadExternal(AMFObjectInput input)
		{
			counts = (Int32[])CSSerializer.ReadArrayObject(input, typeof(Int32));
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, counts);
			base.WriteExternal(output);
		}

		static AvailableFacet()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.search.AvailableFacet", "oracle.bi.ui.cs.svs.search.AvailableFacet");
		}
	}
}
