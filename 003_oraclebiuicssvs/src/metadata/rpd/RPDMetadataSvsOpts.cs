/*
 * Options sent with metadata requests: flags for hierarchical columns, hidden items and XSAs, plus
 * lazy and nonLazyDepth. The AMF reader and writer handle the fields in the same order and then
 * hand the rest to SvsOpts, so the two methods must change together. The static constructor
 * registers the server alias for this type.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;

namespace oracle.bi.ui.cs.svs.metadata.rpd
{
    public class RPDMetadataSvsOpts: SvsOpts, IExternalizable
    {
        private bool excludeHierarchicalColumns;
        private bool includeHidden;

        /// <summary>
        /// Only this field carries a version tag, 4.2, and its read and write both pass that
        /// version.
        /// </summary>
        [ClientVersion(4.2)]
        private bool includeXSAs;

        private bool lazy;
        /// <summary>
        /// Written as a raw int, so it is 0 on a fresh instance.
        /// </summary>
        private int nonLazyDepth;

        public bool ExcludeHierarchicalColumns
        {
            get
            {
                return this.excludeHierarchicalColumns;
            }
            set
            {
                this.excludeHierarchicalColumns = value;
            }
        }



        public bool IncludeHidden
        {
            get
            {
                return this.includeHidden;
            }
            set
            {
                this.includeHidden = value;
            }
        }

        public bool IncludeXSAs
        {
            get
            {
                return this.includeXSAs;
            }
            set
            {
                this.includeXSAs = value;
            }
        }

        public bool Lazy
        {
            get
            {
                return this.lazy;
            }
            set
            {
                this.lazy = value;
            }
        }

        public int NonLazyDepth
        {
            get
            {
                return this.nonLazyDepth;
            }
            set
            {
                this.nonLazyDepth = value;
            }
        }

        override public void ReadExternal(AMFObjectInput input)
        {
            excludeHierarchicalColumns = input.ReadBoolean();
            includeHidden = input.ReadBoolean();
            // The version-taking overload is used only for includeXSAs; the other four fields use
            // the plain calls.
            includeXSAs = input.ReadBoolean(4.2);
            lazy = input.ReadBoolean();
            nonLazyDepth = input.ReadInt();
            base.ReadExternal(input);
        }

        override public void WriteExternal(AMFObjectOutput output)
        {
            output.WriteBoolean(excludeHierarchicalColumns);
            output.WriteBoolean(includeHidden);
            output.WriteBoolean(includeXSAs, 4.2);
            output.WriteBoolean(lazy);
            output.WriteInt(nonLazyDepth);
            // Base state follows the five fields, the same position the reader expects it in.
            base.WriteExternal(output);
        }

        static RPDMetadataSvsOpts()
        {
            // Runs once, before the first instance is created or a static member is used.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.rpd.RPDMetadataSvsOpts", "oracle.bi.ui.cs.svs.metadata.rpd.RPDMetadataSvsOpts");
        }

        public RPDMetadataSvsOpts()
        {
        }
    }
}
