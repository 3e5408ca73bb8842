/*
 * Adds an HTML block, held as a DashboardHtmlViewDefn__HTML object, to a dashboard view and
 * serializes it ahead of the DashboardViewDefn fields.
 */
namespace oracle.bi.ui.cs.svs.metadata.dashboard
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    /// <summary>
    /// Generated file
    /// </summary>		
    public class DashboardHtmlViewDefn : DashboardViewDefn, IDashboardHtmlView
    {
        private DashboardHtmlViewDefn__HTML html;

        public DashboardHtmlViewDefn__HTML Html
        {
            get { return html; }
            set { this.html = value; }
        }

        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            // Read first because WriteExternal writes it first; the base fields follow in the
            // stream.
            html = (DashboardHtmlViewDefn__HTML)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, html);
            base.WriteExternal(output);
        }

        static DashboardHtmlViewDefn()
        {
            // Maps the server class name to this type once, when the class is first used.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.dashboard.DashboardHtmlViewDefn", "oracle.bi.ui.cs.svs.metadata.dashboard.DashboardHtmlViewDefn");
        }
    }
}
