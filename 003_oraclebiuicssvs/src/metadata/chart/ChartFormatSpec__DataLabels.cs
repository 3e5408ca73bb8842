/*
 * Holds the data-label settings of a chart format spec and moves them through an AMF stream as an
 * externalizable object. The static constructor registers a second name for the type, one with `$`
 * between its nesting levels, next to its full C# name. ReadExternal and WriteExternal walk the
 * same eleven fields in the same order, then hand off to the base class. The stream layout is
 * therefore this class's fields followed by the base class's data, and both methods must keep that
 * layout.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;   
namespace oracle.bi.ui.cs.svs.metadata.chart 
{
    public class ChartFormatSpec__DataLabels : AbstractXMLizable, IExternalizable
    {
        static ChartFormatSpec__DataLabels()
{
                // Runs once, before the type is first used, so the alias pair is registered before
                // any instance is read or written.
                CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$DataLabels", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__DataLabels");
        }

        /// <summary>
        /// The enum-typed fields here are nullable, so they can hold no value at all. When
        /// ReadObject returns null, the cast to a nullable enum yields null instead of throwing.
        /// </summary>
        private ChartFormatSpec__Abbreviation? abbreviation;
        public ChartFormatSpec__Abbreviation? Abbreviation
        {
            get { return this.abbreviation;}
            set { this.abbreviation = value;}
        }

        private Border border;
        public Border Border
        {
            get { return this.border;}
            set { this.border = value;}
        }

        private DataFormat dataFormat;
        public DataFormat DataFormat
        {
            get { return this.dataFormat;}
            set { this.dataFormat = value;}
        }

        private ChartFormatSpec__DataLabels__DataLabelsDisplay? display;
        public ChartFormatSpec__DataLabels__DataLabelsDisplay? Display
        {
            get { return this.display;}
            set { this.display = value;}
        }

        private Color fillColor;
        public Color FillColor
        {
            get { return this.fillColor;}
            set { this.fillColor = value;}
        }

        private ChartFormatSpec__DataLabels__DataLabelsLabel? label;
        public ChartFormatSpec__DataLabels__DataLabelsLabel? Label
        {
            get { return this.label;}
            set { this.label = value;}
        }

        private ChartFormatSpec__DataLabels__DataLabelsPosition? position;
        public ChartFormatSpec__DataLabels__DataLabelsPosition? Position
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
        /// Plain bool, written with WriteBoolean rather than CSSerializer, so it is never null and
        /// stays false until it is set or read.
        /// </summary>
        private bool transparentBackground;
        public bool TransparentBackground
        {
            get { return this.transparentBackground;}
            set { this.transparentBackground = value;}
        }

        private ChartFormatSpec__DataLabels__DataLabelsValueAs? valueAs;
        public ChartFormatSpec__DataLabels__DataLabelsValueAs? ValueAs
        {
            get { return this.valueAs;}
            set { this.valueAs = value;}
        }

        private ChartFormatSpec__DataLabels__DataLabelsWaterfallValueAs? waterfallValueAs;
        public ChartFormatSpec__DataLabels__DataLabelsWaterfallValueAs? WaterfallValueAs
        {
            get { return this.waterfallValueAs;}
            set { this.waterfallValueAs = value;}
        }

        #region  IExternalizable implementation

        /// <summary>
        /// Values are taken positionally, in exactly the order WriteExternal writes them.
        /// Reordering, adding or removing a field on only one side shifts every later value into
        /// the wrong field or cast.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input) 
        {
                abbreviation = (ChartFormatSpec__Abbreviation?)CSSerializer.ReadObject(input);
                border = (Border)CSSerializer.ReadObject(input);
                dataFormat = (DataFormat)CSSerializer.ReadObject(input);
                display = (ChartFormatSpec__DataLabels__DataLabelsDisplay?)CSSerializer.ReadObject(input);
                fillColor = (Color)CSSerializer.ReadObject(input);
                label = (ChartFormatSpec__DataLabels__DataLabelsLabel?)CSSerializer.ReadObject(input);
                position = (ChartFormatSpec__DataLabels__DataLabelsPosition?)CSSerializer.ReadObject(input);
                textFormat = (TextFormat)CSSerializer.ReadObject(input);
                // This raw boolean sits between textFormat and valueAs. It must stay in this slot
                // and use ReadBoolean to match the writer, or valueAs and waterfallValueAs would
                // read the wrong bytes.
                transparentBackground = input.ReadBoolean();
                valueAs = (ChartFormatSpec__DataLabels__DataLabelsValueAs?)CSSerializer.ReadObject(input);
                waterfallValueAs = (ChartFormatSpec__DataLabels__DataLabelsWaterfallValueAs?)CSSerializer.ReadObject(input);
            // The base class's data follows this class's fields, so the base call must stay last
            // here and in WriteExternal.
            base.ReadExternal(input);
        }

        /// <summary>
        /// Mirrors ReadExternal: same field order, the same raw-boolean slot after textFormat, and
        /// the base class last.
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output) 
        {
                CSSerializer.WriteObject(output, abbreviation);
                CSSerializer.WriteObject(output, border);
                CSSerializer.WriteObject(output, dataFormat);
                CSSerializer.WriteObject(output, display);
                CSSerializer.WriteObject(output, fillColor);
                CSSerializer.WriteObject(output, label);
                CSSerializer.WriteObject(output, position);
                CSSerializer.WriteObject(output, textFormat);
                output.WriteBoolean(transparentBackground);
                CSSerializer.WriteObject(output, valueAs);
                CSSerializer.WriteObject(output, waterfallValueAs);
            base.WriteExternal(output);
        }

        #endregion

    }

}
