/*
 * Describes one selectable choice of a filter control: a display caption and its underlying string
 * value. Reading takes caption, value and then the base fields. Writing is gated on the output's
 * target version, and an older target receives only the base fields.
 */
namespace oracle.bi.ui.cs.svs.metadata.filtercontrol
{
    using oracle.bi.ui.cs.svs.metadata.format;
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    /// <summary>
    /// Marks the type with version 2.0, the same number the WriteExternal gate checks against.
    /// </summary>
    [ClientVersion(2.0)]
    public class FilterControlChoiceDefn : AbstractXMLizable
    {
        private Caption caption;
        private string value;
        public Caption Caption
        {
            get
            {
                return caption;
            }
            set
            {
                this.caption = value;
            }
        }

        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        static FilterControlChoiceDefn()
        {
            // register aliases for proper communicaiton between server-client
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.filtercontrol.FilterControlChoiceDefn", "oracle.bi.ui.cs.svs.metadata.filtercontrol.FilterControlChoiceDefn");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // Caption arrives as a full nested object, including its own truncate settings and
            // NameDescr strings.
            this.caption = CSSerializer.ReadObject<Caption>(input);
            this.value = CSSerializer.ReadObject<string>(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            double rversion = output.TargetVersion;
            // When the target does not support 2.0, caption and value are left out entirely and
            // only the base part is written, so that peer sees a bare AbstractXMLizable.
            if (!VersionUtil.isSupportedByServer(rversion, 2.0))
            {
                base.WriteExternal(output);
                return;
            }
            CSSerializer.WriteObject(output, caption);
            CSSerializer.WriteObject(output, value);
            base.WriteExternal(output);
        }

    }
}
