/*
 * Pairs a Caption with a DisplayFormat and an optional hide-caption flag. The three are exchanged
 * over AMF in a fixed order before the AbstractXMLizable2 fields, with no version gate. The
 * caption is nested as a full Caption, so its truncate settings and NameDescr strings travel
 * inside it.
 */
namespace oracle.bi.ui.cs.svs.metadata.format
{
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    /// <summary>
    /// Derives from AbstractXMLizable2, like NameDescr, rather than from AbstractXMLizable.
    /// </summary>
    public class CaptionDisplayFormat : AbstractXMLizable2
    {
        private Caption caption;
        private DisplayFormat displayFormat;
        /// <summary>
        /// Nullable, so "not specified" stays distinct from an explicit false across the round
        /// trip.
        /// </summary>
        private bool? hideCaption;
        public Caption Caption
        {
            get
            {
                return caption;
            }
            set
            {
                this.caption = value;
            }
        }

        public DisplayFormat DisplayFormat
        {
            get
            {
                return displayFormat;
            }
            set
            {
                this.displayFormat = value;
            }
        }

        public bool? HideCaption
        {
            get
            {
                return hideCaption;
            }
            set
            {
                this.hideCaption = value;
            }
        }

        static CaptionDisplayFormat()
        {
            // register aliases for proper communicaiton between server-client
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.CaptionDisplayFormat", "oracle.bi.ui.cs.svs.metadata.format.CaptionDisplayFormat");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            this.caption = CSSerializer.ReadObject<Caption>(input);
            this.displayFormat = CSSerializer.ReadObject<DisplayFormat>(input);
            this.hideCaption = CSSerializer.ReadObject<bool?>(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            // Order is caption, displayFormat, hideCaption, then base; ReadExternal consumes them
            // in this same order.
            CSSerializer.WriteObject(output, this.caption);
            CSSerializer.WriteObject(output, this.displayFormat);
            CSSerializer.WriteObject(output, this.hideCaption);
            base.WriteExternal(output);
        }


    }
}
