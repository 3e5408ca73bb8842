/*
 * Holds the settings of a dashboard IFrame view: height, width and src as strings, plus a
 * scrolling flag. It streams those four fields in alphabetical order, then the DashboardViewDefn
 * part, using one order shared by both methods.
 */
namespace oracle.bi.ui.cs.svs.metadata.dashboard
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    /// <summary>
    /// Generated file
    /// </summary>		
    public class DashboardIFrameViewDefn : DashboardViewDefn
    {
        private string height;
        /// <summary>
        /// A plain bool, so it defaults to false and cannot be null, unlike the string fields
        /// beside it.
        /// </summary>
        private bool scrolling;
        private string src;
        private string width;

        public string Height
        {
            get { return height; }
            set { this.height = value; }
        }

        public bool Scrolling
        {
            get { return scrolling; }
            set { this.scrolling = value; }
        }

        public string Src
        {
            get { return src; }
            set { this.src = value; }
        }

        public string Width
        {
            get { return width; }
            set { this.width = value; }
        }

        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            height = (string)CSSerializer.ReadObject(input);
            // The flag is read straight from the input as a raw boolean rather than through
            // CSSerializer, so its position between height and src must match the WriteBoolean
            // call in WriteExternal.
            scrolling = input.ReadBoolean();
            src = (string)CSSerializer.ReadObject(input);
            width = (string)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, height);
            output.WriteBoolean(scrolling);
            CSSerializer.WriteObject(output, src);
            CSSerializer.WriteObject(output, width);
            base.WriteExternal(output);
        }

        static DashboardIFrameViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.dashboard.DashboardIFrameViewDefn", "oracle.bi.ui.cs.svs.metadata.dashboard.DashboardIFrameViewDefn");
        }
    }
}
