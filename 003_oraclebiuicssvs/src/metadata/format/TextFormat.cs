
/*
 * Extends DataFormat with a color, a font, an optional text format enum and an integer truncate
 * value. The three object fields go through CSSerializer, while truncate is written as a raw int,
 * so it cannot be null and defaults to 0. ReadExternal and WriteExternal both follow the order
 * color, font, text format, truncate, and then defer to DataFormat.
 */
namespace oracle.bi.ui.cs.svs.metadata.format{

    public class TextFormat : oracle.bi.ui.cs.svs.metadata.format.DataFormat, oracle.bi.ui.cs.fwk.util.IExternalizable {

        private Color color;

        private Font font;

        private TextFormat__TextFormatEnum? textFormat;

        private int truncate;

        public Color Color {
            get {
                return this.color;
            }
            set {
                this.color = value;
            }
        }

        public Font Font {
            get {
                return this.font;
            }
            set {
                this.font = value;
            }
        }

        /// <summary>
        /// Named TextFormatMember because a property named TextFormat would clash with the
        /// enclosing class, which C# forbids.
        /// </summary>
        public TextFormat__TextFormatEnum? TextFormatMember {
            get {
                return this.textFormat;
            }
            set {
                this.textFormat = value;
            }
        }

        public int Truncate {
            get {
                return this.truncate;
            }
            set {
                this.truncate = value;
            }
        }

        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            this.color = ((Color)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.font = ((Font)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.textFormat = ((TextFormat__TextFormatEnum?)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            // This ReadInt must sit at the same position as WriteInt in WriteExternal; the raw int
            // calls and the CSSerializer calls must pair up one for one.
            this.truncate = input.ReadInt();
            base.ReadExternal(input);
        }

        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.color);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.font);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.textFormat);
            output.WriteInt(this.truncate);
            // DataFormat's data follows the four values here, in the same place ReadExternal reads
            // it.
            base.WriteExternal(output);
        }
        
        static TextFormat() {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.TextFormat", "oracle.bi.ui.cs.svs.metadata.format.TextFormat");
        }
        
        public TextFormat() {
        }
    }
}
