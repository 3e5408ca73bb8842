/*
 * Holds a chart legend's border, fill color, font, position, text format and transparent-fill
 * flag, and externalizes them through AMF. Five values go through CSSerializer as objects. The
 * transparentFill flag comes last as a raw boolean, after which the base class adds its own data.
 * ReadExternal mirrors WriteExternal field for field, so a change to one must be made to the other
 * in the same place.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;   
namespace oracle.bi.ui.cs.svs.metadata.chart 
{
    public class ChartFormatSpec__LegendFormat : AbstractXMLizable, IExternalizable
    {
        static ChartFormatSpec__LegendFormat()
{
                CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$LegendFormat", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__LegendFormat");
        }

        private Border border;
        public Border Border
        {
            get { return this.border;}
            set { this.border = value;}
        }

        private Color fillColor;
        public Color FillColor
        {
            get { return this.fillColor;}
            set { this.fillColor = value;}
        }

        private Font font;
        public Font Font
        {
            get { return this.font;}
            set { this.font = value;}
        }

        /// <summary>
        /// Nullable enum: when ReadObject returns null, the cast yields null instead of throwing.
        /// </summary>
        private ChartFormatSpec__LegendFormat__LegendPosition? position;
        public ChartFormatSpec__LegendFormat__LegendPosition? Position
        {
            get { return this.position;}
            set { this.position = value;}
        }

        private TextFormat textFormat;
        public TextFormat TextFormat
        {
            get { return this.textFormat;}
            set { this.textFormat = value;}
        }

        /// <summary>
        /// Plain bool written raw, so it defaults to false and is never null.
        /// </summary>
        private bool transparentFill;
        public bool TransparentFill
        {
            get { return this.transparentFill;}
            set { this.transparentFill = value;}
        }

        #region  IExternalizable implementation

        /// <summary>
        /// The order is border, fillColor, font, position, textFormat, transparentFill, then base.
        /// It must mirror WriteExternal exactly.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input) 
        {
                border = (Border)CSSerializer.ReadObject(input);
                fillColor = (Color)CSSerializer.ReadObject(input);
                font = (Font)CSSerializer.ReadObject(input);
                position = (ChartFormatSpec__LegendFormat__LegendPosition?)CSSerializer.ReadObject(input);
                textFormat = (TextFormat)CSSerializer.ReadObject(input);
                transparentFill = input.ReadBoolean();
            // Base data follows this class's fields in the stream, so the base call stays last.
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output) 
        {
                CSSerializer.WriteObject(output, border);
                CSSerializer.WriteObject(output, fillColor);
                CSSerializer.WriteObject(output, font);
                CSSerializer.WriteObject(output, position);
                CSSerializer.WriteObject(output, textFormat);
                output.WriteBoolean(transparentFill);
            base.WriteExternal(output);
        }

        #endregion

    }

}
