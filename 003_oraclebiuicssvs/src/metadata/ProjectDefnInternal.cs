/*
 * Adds no fields to ProjectDefn and carries the same version-4 marking. Both transfer methods
 * forward the stream to ProjectDefn, and the static constructor registers a separate server-side
 * alias.
 */
namespace oracle.bi.ui.cs.svs.metadata {
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    /**
     * @class A project defn internal
     */
    [ClientVersion(4)]
    public class ProjectDefnInternal : ProjectDefn
    {
        public override void ReadExternal(AMFObjectInput input)
        {
            base.ReadExternal(input);
            return;
        }

        /// <summary>
        /// Whatever the target version, the stream goes to ProjectDefn.WriteExternal, which applies
        /// its own version-4 check to decide whether xml is written.
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            if (!VersionUtil.isSupportedByServer(output.TargetVersion, 4)) {
                base.WriteExternal(output);
                return;
            }
            base.WriteExternal(output);
            return;
        }

        static ProjectDefnInternal()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ProjectDefnInternal", "oracle.bi.ui.cs.svs.metadata.ProjectDefnInternal");
        }
    }
}
