/*
 * Defines a single filter control: a description and a label, both Captions, read-only and
 * required flags, and a subject area. It is exchanged over AMF in a fixed field order ahead of the
 * MetadataObjDefn fields. As in the other filter-control types, writing to a target without 2.0
 * support sends only the base fields.
 */
namespace oracle.bi.ui.cs.svs.metadata.filtercontrol
{
    using oracle.bi.ui.cs.svs.metadata.format;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    /// <summary>
    /// Given as integer 2, which has the same value as the 2.0 the write gate compares against.
    /// </summary>
    [ClientVersion(2)]
    public class FilterControlDefn : MetadataObjDefn
    {
        private Caption description;
        private Caption label;
        /// <summary>
        /// Both flags default to false and are plain bools, so unlike the nullable fields elsewhere
        /// they cannot be absent.
        /// </summary>
        private bool readOnly = false;
        private bool _required = false;
        private string subjectArea;
        public Caption Description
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

        public Caption Label
        {
            get
            {
                return label;
            }
            set
            {
                this.label = value;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return readOnly;
            }
            set
            {
                this.readOnly = value;
            }
        }

        public bool Required
        {
            get
            {
                return _required;
            }
            set
            {
                this._required = value;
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

        static FilterControlDefn()
        {
            // register aliases for proper communicaiton between server-client
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.filtercontrol.FilterControlDefn", "oracle.bi.ui.cs.svs.metadata.filtercontrol.FilterControlDefn");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            this.description = CSSerializer.ReadObject<Caption>(input);
            this.label = CSSerializer.ReadObject<Caption>(input);
            // The two booleans are read raw with ReadBoolean rather than through CSSerializer,
            // matching the WriteBoolean calls in WriteExternal. Their position between label and
            // subjectArea is fixed.
            this.readOnly = input.ReadBoolean();
            this._required = input.ReadBoolean();
            this.subjectArea = CSSerializer.ReadObject<string>(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            double rversion = output.TargetVersion;
            // On an unsupported target, description, label, both flags and subjectArea are all
            // dropped, and only the base part goes out.
            if (!VersionUtil.isSupportedByServer(rversion, 2.0))
            {
                base.WriteExternal(output);
                return;
            }
            CSSerializer.WriteObject(output, description);
            CSSerializer.WriteObject(output, label);
            // readOnly is written before _required; ReadExternal relies on this order.
            output.WriteBoolean(readOnly);
            output.WriteBoolean(_required);
            CSSerializer.WriteObject(output, subjectArea);
            base.WriteExternal(output);
        }

    }
}
