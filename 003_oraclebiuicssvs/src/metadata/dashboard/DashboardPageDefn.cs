/*
 * Represents a dashboard page with no fields of its own: both stream methods pass straight to
 * ViewContainerDefn, so a page's AMF layout is the container's. The static constructor maps the
 * server class name to this type once, when the class is first used.
 */
namespace oracle.bi.ui.cs.svs.metadata.dashboard
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using oracle.bi.ui.cs.svs.model.tree;
    using oracle.bi.ui.cs.fwk.service;
    using oracle.bi.ui.cs.svs.metadata.prompt;

    /// <summary>
    /// Generated file
    /// </summary>		
    public class DashboardPageDefn : ViewContainerDefn, IDashboardPage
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
            base.WriteExternal(output);
        }

        static DashboardPageDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.dashboard.DashboardPageDefn", "oracle.bi.ui.cs.svs.metadata.dashboard.DashboardPageDefn");
        }
    }
}
