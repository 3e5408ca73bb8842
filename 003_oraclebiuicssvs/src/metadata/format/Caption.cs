/*
 * Extends NameDescr with truncation settings and an optional caption type. Writing puts truncate,
 * truncateLength and type first, then NameDescr's descr, displayName and name, then its base
 * fields. For example, a caption serializes as bool, int, type, three strings, then the
 * AbstractXMLizable2 part.
 */
namespace oracle.bi.ui.cs.svs.metadata.format
{
    using oracle.bi.ui.cs.svs.model;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    public class Caption : NameDescr
    {
        /// <summary>
        /// Defaults mean no truncation. A length of 0 is only meaningful together with truncate set
        /// to true.
        /// </summary>
        private bool truncate = false;
        private int truncateLength = 0;
        private Caption__CaptionType? type;
        public bool Truncate
        {
            get
            {
                return truncate;
            }
            set
            {
                this.truncate = value;
            }
        }

        public int TruncateLength
        {
            get
            {
                return truncateLength;
            }
            set
            {
                this.truncateLength = value;
            }
        }

        public Caption__CaptionType? Type
        {
            get
            {
                return type;
            }
            set
            {
                this.type = value;
            }
        }

        static Caption()
        {
            // register aliases for proper communicaiton between server-client
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.Caption", "oracle.bi.ui.cs.svs.metadata.format.Caption");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // The raw bool and int come before the nullable type, matching WriteBoolean and
            // WriteInt in WriteExternal. The NameDescr strings follow through the base call.
            this.truncate = input.ReadBoolean();
            this.truncateLength = input.ReadInt();
            this.type = CSSerializer.ReadObject<Caption__CaptionType?>(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            output.WriteBoolean(this.truncate);
            output.WriteInt(this.truncateLength);
            CSSerializer.WriteObject(output, this.type);
            base.WriteExternal(output);
        }

    }
}
