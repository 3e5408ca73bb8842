/*
 * Describes a dashboard view that refers to a report: caption, display, links, path, report
 * reference type and show-view settings as strings, plus an embedded ReportDefn. The seven fields
 * move through the AMF stream in alphabetical order of field name, caption first and showView
 * last, with the DashboardViewDefn part after them, and ReadExternal must mirror WriteExternal
 * exactly.
 */
namespace oracle.bi.ui.cs.svs.metadata.dashboard
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    /// <summary>
    /// Generated file
    /// </summary>		
    public class DashboardReportViewDefn : DashboardViewDefn, IDashboardReportView
    {
        private string caption;
        private string display;
        private string links;
        private string path;
        /// <summary>
        /// The only non-string field; it holds a ReportDefn object that is read and written between
        /// path and reportRefType.
        /// </summary>
        private ReportDefn reportDefn;
        private string reportRefType;
        private string showView;

        public string Caption
        {
            get { return caption; }
            set { this.caption = value; }
        }

        public string Display
        {
            get { return display; }
            set { this.display = value; }
        }

        public string Links
        {
            get { return links; }
            set { this.links = value; }
        }

        public string Path
        {
            get { return path; }
            set { this.path = value; }
        }

        public ReportDefn ReportDefn
        {
            get { return reportDefn; }
            set { this.reportDefn = value; }
        }

        public string ReportRefType
        {
            get { return reportRefType; }
            set { this.reportRefType = value; }
        }

        public string ShowView
        {
            get { return showView; }
            set { this.showView = value; }
        }

        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            caption = (string)CSSerializer.ReadObject(input);
            display = (string)CSSerializer.ReadObject(input);
            links = (string)CSSerializer.ReadObject(input);
            path = (string)CSSerializer.ReadObject(input);
            // The cast to ReportDefn throws InvalidCastException if the stream holds another type
            // at this position, for example when the write order has been changed without changing
            // the read order.
            reportDefn = (ReportDefn)CSSerializer.ReadObject(input);
            reportRefType = (string)CSSerializer.ReadObject(input);
            showView = (string)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, caption);
            CSSerializer.WriteObject(output, display);
            CSSerializer.WriteObject(output, links);
            CSSerializer.WriteObject(output, path);
            CSSerializer.WriteObject(output, reportDefn);
            CSSerializer.WriteObject(output, reportRefType);
            CSSerializer.WriteObject(output, showView);
            // The base part goes last, after showView, matching the final base.ReadExternal call.
            base.WriteExternal(output);
        }

        static DashboardReportViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.dashboard.DashboardReportViewDefn", "oracle.bi.ui.cs.svs.metadata.dashboard.DashboardReportViewDefn");
        }
    }
}
