/*
 * Extends ReportDefn with one XML string. When the target server supports version 4, the same
 * number as the class's ClientVersion attribute, that string is sent ahead of the report fields.
 */
namespace oracle.bi.ui.cs.svs.metadata {
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    /**
     * @class A project defn
     */
    [ClientVersion(4)]
    public class ProjectDefn : ReportDefn
    {
        private string xml;

        public string Xml
        {
            get
            {
                return this.xml;
            }
            set
            {
                this.xml = value;
            }
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            xml = (string)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
            return;
        }

        /// <summary>
        /// For targets below version 4, xml is skipped and the object is written exactly as a plain
        /// ReportDefn. Otherwise xml precedes the report fields, the position where ReadExternal
        /// reads it.
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            if (!VersionUtil.isSupportedByServer(output.TargetVersion, 4)) {
                base.WriteExternal(output);
                return;
            }
            CSSerializer.WriteObject(output, xml);
            base.WriteExternal(output);
            return;
        }

        static ProjectDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ProjectDefn", "oracle.bi.ui.cs.svs.metadata.ProjectDefn");
        }
    }
}
