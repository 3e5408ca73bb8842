/*
 * Wraps a single optional filter operator so it can be exchanged with the server under its own
 * class alias. The operator is read before the base fields. It is written only when the target
 * version supports 2.0; otherwise only the base part is sent.
 */
namespace oracle.bi.ui.cs.svs.metadata.filtercontrol
{
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    [ClientVersion(2.0)]
    public class FilterOperatorDefn : AbstractXMLizable
    {
        /// <summary>
        /// Nullable enum, so an unset operator can be carried as null rather than as a default
        /// member.
        /// </summary>
        private FilterOperatorDefn__Operator? _operator;
        public FilterOperatorDefn__Operator? Operator
        {
            get
            {
                return _operator;
            }
            set
            {
                this._operator = value;
            }
        }

        static FilterOperatorDefn()
        {
            // register aliases for proper communicaiton between server-client
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.filtercontrol.FilterOperatorDefn", "oracle.bi.ui.cs.svs.metadata.filtercontrol.FilterOperatorDefn");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            this._operator = CSSerializer.ReadObject<FilterOperatorDefn__Operator?>(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            // Targets without 2.0 support never receive the operator, and only AbstractXMLizable's
            // fields are written.
            double rversion = output.TargetVersion;
            if (!VersionUtil.isSupportedByServer(rversion, 2.0))
            {
                base.WriteExternal(output);
                return;
            }
            CSSerializer.WriteObject(output, _operator);
            base.WriteExternal(output);
        }

    }
}
