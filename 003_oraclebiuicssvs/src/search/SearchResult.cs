/*
 * Carries one page of search results with its paging figures: the current page, results on the
 * page, the totals, and the truncation and all-in-page flags. It streams them in alphabetical
 * field order. Nothing here derives these figures or checks them against each other; they pass
 * through as received. The static constructor registers the server-side alias before first use.
 */
using System;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.search;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs;

namespace oracle.bi.ui.cs.svs.search
{
	public class SearchResult : oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		private Boolean allResultsInCurrentPage;
		private Int32 currentPage;
		private oracle.bi.ui.cs.svs.search.SearchResultItem[] results;
		/// <summary>
		/// Kept as a separate field and not taken from results.Length, and nothing here ties the
		/// two together.
		/// </summary>
		private Int32 resultsInCurrentPage;
		private Boolean resultsTruncated;
		private Int32 totalPages;
		private Int32 totalResults;

		public Boolean AllResultsInCurrentPage
		{
			get
			{
				return allResultsInCurrentPage;
			}

			set
			{
				this.allResultsInCurrentPage = value;
			}
		}

		public Int32 CurrentPage
		{
			get
			{
				return currentPage;
			}

			set
			{
				this.currentPage = value;
			}
		}

		public SearchResultItem[] Results
		{
			get
			{
				return results;
			}

			set
			{
				this.results = value;
			}
		}

		public Int32 ResultsInCurrentPage
		{
			get
			{
				return resultsInCurrentPage;
			}

			set
			{
				this.resultsInCurrentPage = value;
			}
		}

		public Boolean ResultsTruncated
		{
			get
			{
				return resultsTruncated;
			}

			set
			{
				this.resultsTruncated = value;
			}
		}

		public Int32 TotalPages
		{
			get
			{
				return totalPages;
			}

			set
			{
				this.totalPages = value;
			}
		}

		public Int32 TotalResults
		{
			get
			{
				return totalResults;
			}

			set
			{
				this.totalResults = value;
			}
		}

		/// <summary>
		/// Ints and booleans are read straight from the stream, in the order WriteExternal writes
		/// them. The results array sits between currentPage and resultsInCurrentPage, so moving it
		/// in only one method misaligns every int that follows.
		/// </summary>
		public virtual void ReadExternal(AMFObjectInput input)
		{
			allResultsInCurrentPage = input.ReadBoolean();
			currentPage = input.ReadInt();
			results = (SearchResultItem[])CSSerializer.ReadArrayObject(input, typeof(SearchResultItem));
			resultsInCurrentPage = input.ReadInt();
			resultsTruncated = input.ReadBoolean();
			totalPages = input.ReadInt();
			totalResults = input.ReadInt();
		}

		public virtual void WriteExternal(AMFObjectOutput output)
		{
			output.WriteBoolean(allResultsInCurrentPage);
			output.WriteInt(currentPage);
			CSSerializer.WriteObject(output, results);
			output.WriteInt(resultsInCurrentPage);
			output.WriteBoolean(resultsTruncated);
			output.WriteInt(totalPages);
			output.WriteInt(totalResults);
		}

		static SearchResult()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.search.SearchResult", "oracle.bi.ui.cs.svs.search.SearchResult");
		}
	}
}
