/*
 * Holds a briefing book as a view definition with a list of page definitions. Each page carries
 * two captions, a page type, a path and an embedded view definition. Both classes move over an AMF
 * stream by writing their own fields first and then handing the stream to their base class, and
 * they read the fields back in that same order. The static constructors register the
 * nanserver-namespace names as aliases of these local types.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata
{
    public class BriefingBookDefn : ViewDefn, IExternalizable
    {
        /// <summary>
        /// Page list. It stays null after reading if the serializer returns null, because casting
        /// null to a List succeeds.
        /// </summary>
        private List<BriefingBookDefn__BriefingBookPageDefn> pages;

    	public List<BriefingBookDefn__BriefingBookPageDefn> Pages
    	{
    		get
    		{
    			return this.pages;
    		}
    		set
    		{
    			this.pages = value;
    		}
    	}

        public override void ReadExternal(AMFObjectInput input)
        {
        	// Passes the closed list type to the generic reader. The cast then accepts only a List
        	// of page definitions or null; any other returned object throws InvalidCastException.
        	this.pages = (List<BriefingBookDefn__BriefingBookPageDefn>)CSSerializer.ReadGenericObject(input, typeof(List<BriefingBookDefn__BriefingBookPageDefn>));
            // The inherited view and metadata fields follow the page list on the stream, matching
            // the order in WriteExternal.
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.pages);
            base.WriteExternal(output);
        }

        static BriefingBookDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.BriefingBookDefn", "oracle.bi.ui.cs.svs.metadata.BriefingBookDefn");
            // The page alias is also registered here. It is therefore in place once
            // BriefingBookDefn's type initializer runs, even if the page class's own static
            // constructor has not yet run.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.BriefingBookDefn$BriefingBookPageDefn", "oracle.bi.ui.cs.svs.metadata.BriefingBookDefn__BriefingBookPageDefn");
        }
    }

	public class BriefingBookDefn__BriefingBookPageDefn : MetadataObjDefn, IExternalizable
	{
		private CaptionDisplayFormat pageDescr;
		private CaptionDisplayFormat pageName;
		private string pageType;
		private string path;
		private ViewDefn viewDefn;

		public CaptionDisplayFormat PageDescr
		{
			get
			{
				return this.pageDescr;
			}
			set
			{
				this.pageDescr = value;
			}
		}

		public CaptionDisplayFormat PageName
		{
			get
			{
				return this.pageName;
			}
			set
			{
				this.pageName = value;
			}
		}

		public string PageType
		{
			get
			{
				return this.pageType;
			}
			set
			{
				this.pageType = value;
			}
		}

		public string Path
		{
			get
			{
				return this.path;
			}
			set
			{
				this.path = value;
			}
		}

		public ViewDefn ViewDefn
		{
			get
			{
				return this.viewDefn;
			}
			set
			{
				this.viewDefn = value;
			}
		}

		/// <summary>
		/// Reads the five page fields in exactly the order WriteExternal writes them, then the
		/// MetadataObjDefn fields. Moving a line on either side shifts every later value into the
		/// wrong cast.
		/// </summary>
		public override void ReadExternal(AMFObjectInput input)
		{
			this.pageDescr = (CaptionDisplayFormat)CSSerializer.ReadObject(input);
			this.pageName = (CaptionDisplayFormat)CSSerializer.ReadObject(input);
			this.pageType = (string)CSSerializer.ReadObject(input);
			this.path = (string)CSSerializer.ReadObject(input);
			this.viewDefn = (ViewDefn)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, this.pageDescr);
			CSSerializer.WriteObject(output, this.pageName);
			CSSerializer.WriteObject(output, this.pageType);
			CSSerializer.WriteObject(output, this.path);
			CSSerializer.WriteObject(output, this.viewDefn);
			base.WriteExternal(output);
		}

		static BriefingBookDefn__BriefingBookPageDefn()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.BriefingBookDefn$BriefingBookPageDefn", "oracle.bi.ui.cs.svs.metadata.BriefingBookDefn__BriefingBookPageDefn");
		}
	}
}
