/*
 * Holds per-cell formatting: a background colour, optional horizontal and vertical alignment, and
 * an optional wrap flag. It is serialized for the server in the order backgroundColor, hAlign,
 * vAlign, wrapText, then the base fields. Neither direction checks the target version.
 */
namespace oracle.bi.ui.cs.svs.metadata.format
{
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    public class CellProp : AbstractXMLizable
    {
        private Color backgroundColor;
        /// <summary>
        /// Both alignments and wrapText are nullable, so a cell can leave any of them unset. A null
        /// is carried as such instead of falling back to an enum default or false.
        /// </summary>
        private CellProp__HAlign? hAlign;
        private CellProp__VAlign? vAlign;
        private bool? wrapText;
        public Color BackgroundColor
        {
            get
            {
                return backgroundColor;
            }
            set
            {
                this.backgroundColor = value;
            }
        }

        public CellProp__HAlign? HAlign
        {
            get
            {
                return hAlign;
            }
            set
            {
                this.hAlign = value;
            }
        }

        public CellProp__VAlign? VAlign
        {
            get
            {
                return vAlign;
            }
            set
            {
                this.vAlign = value;
            }
        }

        public bool? WrapText
        {
            get
            {
                return wrapText;
            }
            set
            {
                this.wrapText = value;
            }
        }

        static CellProp()
        {
            // register aliases for proper communicaiton between server-client
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.CellProp", "oracle.bi.ui.cs.svs.metadata.format.CellProp");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // Each value is read through CSSerializer with its nullable type, which matches how
            // WriteExternal passes the nullable fields.
            this.backgroundColor = CSSerializer.ReadObject<Color>(input);
            this.hAlign = CSSerializer.ReadObject<CellProp__HAlign?>(input);
            this.vAlign = CSSerializer.ReadObject<CellProp__VAlign?>(input);
            this.wrapText = CSSerializer.ReadObject<bool?>(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            // Same sequence as ReadExternal; adding a field means inserting it at the same
            // position in both methods.
            CSSerializer.WriteObject(output, backgroundColor);
            CSSerializer.WriteObject(output, hAlign);
            CSSerializer.WriteObject(output, vAlign);
            CSSerializer.WriteObject(output, wrapText);
            base.WriteExternal(output);
        }

    }
}
