/*
 * Carries a derived column through the AMF stream using only the fields inherited from ColumnDefn,
 * and registers the server class name that maps to this type. ReadExternal and WriteExternal add
 * nothing of their own, so the stream layout is the base layout.
 */
namespace oracle.bi.ui.cs.svs.metadata
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using oracle.bi.ui.cs.svs.model.tree;
    using oracle.bi.ui.cs.fwk.service;

    /// <summary>
    /// Generated file
    /// </summary>		
    [ClientVersion(new double[]{1.2})]
    public class DerivedColumnDefn : ColumnDefn, IDerivedColumn
    {
        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            base.ReadExternal(input);
        }

        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            // Either branch ends in base.WriteExternal, so the stream content is the same whether
            // or not the target version passes the 1.2 check.
            double version = output.TargetVersion;
            if (!oracle.bi.ui.cs.fwk.util.VersionUtil.isSupportedByServer(version, new double[]{1.2}))
            {
                base.WriteExternal(output);
                return;
            }
            base.WriteExternal(output);
        }

        static DerivedColumnDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.DerivedColumnDefn", "oracle.bi.ui.cs.svs.metadata.DerivedColumnDefn");
        }
    }
}
