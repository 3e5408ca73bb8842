/*
 * Groups the filter controls that belong to one subject area, together with a tag name and a view
 * version string. The static constructor also registers the FilterControlDefn alias, so list
 * elements resolve to client types. Reading takes the list, then three strings, then the base
 * fields. Writing uses the same order, but only when the target version supports 2.0; otherwise it
 * falls back to the base fields alone.
 */
namespace oracle.bi.ui.cs.svs.metadata.filtercontrol
{
    using System.Collections.Generic;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    [ClientVersion(2.0)]
    public class FilterControlCollectionDefn : MetadataObjDefn
    {
        private List<FilterControlDefn> filterControls;
        private string subjectArea;
        private string tagName;
        private string viewVersion;
        public List<FilterControlDefn> FilterControls
        {
            get
            {
                return filterControls;
            }
            set
            {
                this.filterControls = value;
            }
        }

        public string SubjectArea
        {
            get
            {
                return subjectArea;
            }
            set
            {
                this.subjectArea = value;
            }
        }

        public string TagName
        {
            get
            {
                return tagName;
            }
            set
            {
                this.tagName = value;
            }
        }

        public string ViewVersion
        {
            get
            {
                return viewVersion;
            }
            set
            {
                this.viewVersion = value;
            }
        }

        static FilterControlCollectionDefn()
        {
            // register aliases for proper communicaiton between server-client
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.filtercontrol.FilterControlCollectionDefn", "oracle.bi.ui.cs.svs.metadata.filtercontrol.FilterControlCollectionDefn");
            // Registered here as well as in FilterControlDefn's own static constructor. A
            // collection can then be read before the element class has been touched, and the
            // elements in the list still map correctly.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.filtercontrol.FilterControlDefn", "oracle.bi.ui.cs.svs.metadata.filtercontrol.FilterControlDefn");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // The list uses ReadGenericObject so the element type FilterControlDefn is known while
            // deserializing. Each element then reads its own fields, as
            // FilterControlDefn.ReadExternal shows.
            this.filterControls = CSSerializer.ReadGenericObject<List<FilterControlDefn>>(input);
            this.subjectArea = CSSerializer.ReadObject<string>(input);
            this.tagName = CSSerializer.ReadObject<string>(input);
            this.viewVersion = CSSerializer.ReadObject<string>(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            double rversion = output.TargetVersion;
            // Targets without 2.0 support receive none of the four fields below, only the
            // MetadataObjDefn part.
            if (!VersionUtil.isSupportedByServer(rversion, 2.0))
            {
                base.WriteExternal(output);
                return;
            }
            // The order list, subjectArea, tagName, viewVersion must match ReadExternal field for
            // field.
            CSSerializer.WriteObject(output, filterControls);
            CSSerializer.WriteObject(output, subjectArea);
            CSSerializer.WriteObject(output, tagName);
            CSSerializer.WriteObject(output, viewVersion);
            base.WriteExternal(output);
        }

    }
}
