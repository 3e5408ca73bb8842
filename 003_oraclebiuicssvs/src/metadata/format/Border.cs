/*
 * Describes one cell or element border: its colour, a position given either as a number wrapper or
 * as a nullable named position, and a nullable style. Reading and writing use the fixed order
 * color, positionNumber, positionString, style, then the base fields. There is no version gate, so
 * these four fields are sent to any target.
 */
namespace oracle.bi.ui.cs.svs.metadata.format
{
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    public class Border : AbstractXMLizable
    {
        private Color color;
        /// <summary>
        /// Not nullable like the other two enums. It is a reference type,
        /// Border__BorderPositionByNo, that wraps an int, so its own WriteExternal supplies the
        /// number.
        /// </summary>
        private Border__BorderPositionByNo positionNumber;
        private Border__BorderPositionByString? positionString;
        private Border__BorderStyle? style;
        public Color Color
        {
            get
            {
                return color;
            }
            set
            {
                this.color = value;
            }
        }

        public Border__BorderPositionByNo PositionNumber
        {
            get
            {
                return positionNumber;
            }
            set
            {
                this.positionNumber = value;
            }
        }

        public Border__BorderPositionByString? PositionString
        {
            get
            {
                return positionString;
            }
            set
            {
                this.positionString = value;
            }
        }

        public Border__BorderStyle? Style
        {
            get
            {
                return style;
            }
            set
            {
                this.style = value;
            }
        }

        static Border()
        {
            // register aliases for proper communicaiton between server-client
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.Border", "oracle.bi.ui.cs.svs.metadata.format.Border");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            this.color = CSSerializer.ReadObject<Color>(input);
            // Goes through CSSerializer as a full object. The wrapper's ReadExternal then takes a
            // single int from the stream.
            this.positionNumber = CSSerializer.ReadObject<Border__BorderPositionByNo>(input);
            this.positionString = CSSerializer.ReadObject<Border__BorderPositionByString?>(input);
            this.style = CSSerializer.ReadObject<Border__BorderStyle?>(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            // Mirrors ReadExternal's sequence exactly; both position forms are sent, whichever one
            // is set.
            CSSerializer.WriteObject(output, color);
            CSSerializer.WriteObject(output, positionNumber);
            CSSerializer.WriteObject(output, positionString);
            CSSerializer.WriteObject(output, style);
            base.WriteExternal(output);
        }

    }
}
