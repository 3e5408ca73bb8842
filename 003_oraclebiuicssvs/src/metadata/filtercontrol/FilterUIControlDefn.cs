/*
 * Carries the kind of UI control used for a filter as a plain string, exchanged over AMF ahead of
 * the base fields. As with the other filter-control types, the string is written only when the
 * target version supports 2.0.
 */
namespace oracle.bi.ui.cs.svs.metadata.filtercontrol
{
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    [ClientVersion(2.0)]
    public class FilterUIControlDefn : AbstractXMLizable
    {
        /// <summary>
        /// Free-form string, not an enum, so no set of allowed values is enforced here.
        /// </summary>
        private string type;
        public string Type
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

        static FilterUIControlDefn()
        {
            // register aliases for proper communicaiton between server-client
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.filtercontrol.FilterUIControlDefn", "oracle.bi.ui.cs.svs.metadata.filtercontrol.FilterUIControlDefn");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            this.type = CSSerializer.ReadObject<string>(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            double rversion = output.TargetVersion;
            // On an unsupported target the type string is omitted and only the base part is
            // written.
            if (!VersionUtil.isSupportedByServer(rversion, 2.0))
            {
                base.WriteExternal(output);
                return;
            }
            CSSerializer.WriteObject(output, type);
            base.WriteExternal(output);
        }

    }
}
