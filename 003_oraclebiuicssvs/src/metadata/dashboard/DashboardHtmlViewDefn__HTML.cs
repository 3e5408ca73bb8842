/*
 * Holds the parts of a dashboard HTML view: a caption ID, a format string named fmt, and the
 * markup text. The three strings cross the AMF stream in the order captionID, fmt, markup,
 * followed by the AbstractXMLizable part, the same on read and on write.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.dashboard
{
    public class DashboardHtmlViewDefn__HTML : AbstractXMLizable
    {
        private string captionID;
        private string fmt;
        private string markup;

        public string CaptionID
        {
            get { return captionID; }
            set { this.captionID = value; }
        }

        public string Fmt
        {
            get { return fmt; }
            set { this.fmt = value; }
        }

        public string Markup
        {
            get { return markup; }
            set { this.markup = value; }
        }


        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            // Each value is cast to string, so a null stays null and an object of another type
            // throws InvalidCastException.
            captionID = (string)CSSerializer.ReadObject(input);
            fmt = (string)CSSerializer.ReadObject(input);
            markup = (string)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, captionID);
            CSSerializer.WriteObject(output, fmt);
            CSSerializer.WriteObject(output, markup);
            base.WriteExternal(output);
        }

        static DashboardHtmlViewDefn__HTML()
        {
            // The server name marks the nested type with $, which the client class name spells as
            // a double underscore.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.dashboard.DashboardHtmlViewDefn$HTML", "oracle.bi.ui.cs.svs.metadata.dashboard.DashboardHtmlViewDefn__HTML");
        }
    }
}
