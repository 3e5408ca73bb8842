/*
 * Describes a dashboard section as a view container with a caption, an untyped section heading,
 * and six flags for alert, collapsing, inline drilling, horizontal layout, and showing the heading
 * or the title. The fields stream in alphabetical order of name, with the flags as raw booleans
 * and the caption and heading through CSSerializer, and the ViewContainerDefn part follows. Read
 * and write must agree on this order, since every read takes the next value in sequence.
 */
namespace oracle.bi.ui.cs.svs.metadata.dashboard
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using oracle.bi.ui.cs.svs.model.tree;
    using oracle.bi.ui.cs.fwk.service;
    using oracle.bi.ui.cs.svs.metadata.format;
    using oracle.bi.ui.cs.svs.metadata.prompt;

    /// <summary>
    /// Generated file
    /// </summary>		
    public class DashboardSectionDefn : ViewContainerDefn, IDashboardSection
    {
        private bool alert;
        private oracle.bi.ui.cs.svs.metadata.format.Caption caption;
        private bool collapsible;
        private bool drillInline;
        private bool horizontalLayout;
        /// <summary>
        /// Typed as object, so whatever the serializer produces is stored without a cast, and
        /// callers must check its type themselves.
        /// </summary>
        private object sectionHeading;
        private bool showHeading;
        private bool showSectionTitle;

        public bool Alert
        {
            get { return alert; }
            set { this.alert = value; }
        }

        public oracle.bi.ui.cs.svs.metadata.format.Caption Caption
        {
            get { return caption; }
            set { this.caption = value; }
        }

        public bool Collapsible
        {
            get { return collapsible; }
            set { this.collapsible = value; }
        }

        public bool DrillInline
        {
            get { return drillInline; }
            set { this.drillInline = value; }
        }

        public bool HorizontalLayout
        {
            get { return horizontalLayout; }
            set { this.horizontalLayout = value; }
        }

        public object SectionHeading
        {
            get { return sectionHeading; }
            set { this.sectionHeading = value; }
        }

        public bool ShowHeading
        {
            get { return showHeading; }
            set { this.showHeading = value; }
        }

        public bool ShowSectionTitle
        {
            get { return showSectionTitle; }
            set { this.showSectionTitle = value; }
        }

        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            // The read sequence is a bool, an object, three bools, an object, then two bools; for
            // example, the fourth value read is drillInline and the sixth is sectionHeading.
            alert = input.ReadBoolean();
            caption = (oracle.bi.ui.cs.svs.metadata.format.Caption)CSSerializer.ReadObject(input);
            collapsible = input.ReadBoolean();
            drillInline = input.ReadBoolean();
            horizontalLayout = input.ReadBoolean();
            // There is no cast here, so this read cannot throw InvalidCastException the way the
            // caption read above can.
            sectionHeading = CSSerializer.ReadObject(input);
            showHeading = input.ReadBoolean();
            showSectionTitle = input.ReadBoolean();
            base.ReadExternal(input);
        }

        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            output.WriteBoolean(alert);
            CSSerializer.WriteObject(output, caption);
            output.WriteBoolean(collapsible);
            output.WriteBoolean(drillInline);
            output.WriteBoolean(horizontalLayout);
            // Passed as a plain object; the serializer decides how to encode whatever type was
            // assigned.
            CSSerializer.WriteObject(output, sectionHeading);
            output.WriteBoolean(showHeading);
            output.WriteBoolean(showSectionTitle);
            base.WriteExternal(output);
        }

        static DashboardSectionDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.dashboard.DashboardSectionDefn", "oracle.bi.ui.cs.svs.metadata.dashboard.DashboardSectionDefn");
        }
    }
}
