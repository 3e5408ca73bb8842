/*
 * Describes a dashboard link view: destination, image source, name, caption, layout, link kind and
 * target, plus flags for brief-book linking and for showing the editor name. Its nine fields
 * travel through the AMF stream in one fixed order, with the two flags written as raw booleans and
 * the rest through CSSerializer, and the DashboardViewDefn part follows. Read and write must keep
 * the same order, because each read takes the next value in sequence.
 */
using System;

namespace oracle.bi.ui.cs.svs.metadata.dashboard
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using oracle.bi.ui.cs.svs.metadata.format;

    /// <summary>
    /// Generated file
    /// </summary>		
    public class DashboardLinkViewDefn : DashboardViewDefn, IDashboardLinkView
    {
        private bool briefBookLink;
        private string destination;
        private string imageSrc;
        /// <summary>
        /// Layout, link type and target are nullable enums, so each can be left unset as null,
        /// unlike the two bool flags, which always hold true or false.
        /// </summary>
        private System.Nullable<DashboardLinkViewDefn__LayoutType> layout;
        private oracle.bi.ui.cs.svs.metadata.format.Caption linkCaption;
        private System.Nullable<DashboardLinkViewDefn__LinkViewType> linkViewType;
        private string name;
        private bool showEditorName;
        /// <summary>
        /// Its type comes from DashboardActionLinkViewDefn, so this view shares that class's target
        /// enum.
        /// </summary>
        private System.Nullable<DashboardActionLinkViewDefn__TargetAttrType> target;

        public bool BriefBookLink
        {
            get { return briefBookLink; }
            set { this.briefBookLink = value; }
        }

        public string Destination
        {
            get { return destination; }
            set { this.destination = value; }
        }

        public string ImageSrc
        {
            get { return imageSrc; }
            set { this.imageSrc = value; }
        }

        public System.Nullable<DashboardLinkViewDefn__LayoutType> Layout
        {
            get { return layout; }
            set { this.layout = value; }
        }

        public oracle.bi.ui.cs.svs.metadata.format.Caption LinkCaption
        {
            get { return linkCaption; }
            set { this.linkCaption = value; }
        }

        public System.Nullable<DashboardLinkViewDefn__LinkViewType> LinkViewType
        {
            get { return linkViewType; }
            set { this.linkViewType = value; }
        }

        public string Name
        {
            get { return name; }
            set { this.name = value; }
        }

        public bool ShowEditorName
        {
            get { return showEditorName; }
            set { this.showEditorName = value; }
        }


        public System.Nullable<DashboardActionLinkViewDefn__TargetAttrType> Target
        {
            get { return target; }
            set { this.target = value; }
        }

        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            // Reads follow the write order exactly: a bool, six objects, a bool, an object, then
            // the base fields; for example, a stream written with briefBookLink true and
            // showEditorName false is read back with the first and eighth values going to those
            // two flags.
            briefBookLink = input.ReadBoolean();
            destination = (string)CSSerializer.ReadObject(input);
            imageSrc = (string)CSSerializer.ReadObject(input);
            layout = (System.Nullable<DashboardLinkViewDefn__LayoutType>)CSSerializer.ReadObject(input);
            linkCaption = (oracle.bi.ui.cs.svs.metadata.format.Caption)CSSerializer.ReadObject(input);
            linkViewType = (System.Nullable<DashboardLinkViewDefn__LinkViewType>)CSSerializer.ReadObject(input);
            name = (string)CSSerializer.ReadObject(input);
            showEditorName = input.ReadBoolean();
            // A null from the stream unboxes to an empty Target; a boxed value of another enum
            // type throws InvalidCastException.
            target = (System.Nullable<DashboardActionLinkViewDefn__TargetAttrType>)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            output.WriteBoolean(briefBookLink);
            CSSerializer.WriteObject(output, destination);
            CSSerializer.WriteObject(output, imageSrc);
            CSSerializer.WriteObject(output, layout);
            CSSerializer.WriteObject(output, linkCaption);
            CSSerializer.WriteObject(output, linkViewType);
            CSSerializer.WriteObject(output, name);
            // Written as a raw boolean between name and target, so moving it would shift every
            // later value on the read side.
            output.WriteBoolean(showEditorName);
            CSSerializer.WriteObject(output, target);
            base.WriteExternal(output);
        }

        static DashboardLinkViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.dashboard.DashboardLinkViewDefn", "oracle.bi.ui.cs.svs.metadata.dashboard.DashboardLinkViewDefn");
        }
    }
}
