/*
 * Stores the chart-wide gauge canvas settings: colors, fill style, border and gradient flags, data
 * labels, legend position, title, and how many gauges go in a row and how far apart they are.
 * ReadExternal and WriteExternal carry the twelve fields in one alphabetical-by-name order and
 * then pass the stream to AbstractXMLizable. Object and nullable values go through CSSerializer,
 * while the two shorts and three booleans use the stream's typed calls. Any change to one method's
 * sequence must be made in the other too.
 */
namespace oracle.bi.ui.cs.svs.metadata.chart
{
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using oracle.bi.ui.cs.svs.metadata.format;
    using System;

    public class GaugeFormatSpec__GaugeCanvasFormat : AbstractXMLizable, IExternalizable
    {
        /// <summary>
        /// Color objects are held by reference and may be null if the stream or a caller gives
        /// none.
        /// </summary>
        private oracle.bi.ui.cs.svs.metadata.format.Color bgColor;
        /// <summary>
        /// Nullable, so a missing fill style stays null rather than falling back to the enum's
        /// first member.
        /// </summary>
        private System.Nullable<ChartFormatSpec__BackGroundFillStyle> bgFillStyle;
        private oracle.bi.ui.cs.svs.metadata.format.Color borderColor;
        private ChartFormatSpec__DataLabels dataLabels;
        /// <summary>
        /// A 16-bit value, so spacing ranges from -32768 to 32767. Nothing here limits it to
        /// positive numbers.
        /// </summary>
        private short gaugeSpacing;
        private short gaugesPerRow;
        /// <summary>
        /// Null when no legend position was sent.
        /// </summary>
        private System.Nullable<ChartFormatSpec__LegendFormat__LegendPosition> legendPosition;
        private bool showBorder;
        private bool showGradient;
        private oracle.bi.ui.cs.svs.metadata.format.Color textColor;
        private ChartTitle title;
        private bool useMeasureNameAsTitle;

        /// <summary>
        /// Reads the fields in the same order that WriteExternal writes them, and reads the base
        /// fields last. Each cast to a class or nullable enum accepts null but throws
        /// InvalidCastException for an object of another type.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            this.bgColor = (oracle.bi.ui.cs.svs.metadata.format.Color) CSSerializer.ReadObject(input, new double[0]);
            this.bgFillStyle = (System.Nullable<ChartFormatSpec__BackGroundFillStyle>) CSSerializer.ReadObject(input, new double[0]);
            this.borderColor = (oracle.bi.ui.cs.svs.metadata.format.Color) CSSerializer.ReadObject(input, new double[0]);
            this.dataLabels = (ChartFormatSpec__DataLabels) CSSerializer.ReadObject(input, new double[0]);
            // Plain stream shorts, not serializer objects, so these two values can never be null
            // and arrive as whole numbers.
            this.gaugeSpacing = input.ReadShort(new double[0]);
            this.gaugesPerRow = input.ReadShort(new double[0]);
            this.legendPosition = (System.Nullable<ChartFormatSpec__LegendFormat__LegendPosition>) CSSerializer.ReadObject(input, new double[0]);
            // Booleans are read directly, so a missing flag cannot be represented. Only true or
            // false is possible.
            this.showBorder = input.ReadBoolean(new double[0]);
            this.showGradient = input.ReadBoolean(new double[0]);
            this.textColor = (oracle.bi.ui.cs.svs.metadata.format.Color) CSSerializer.ReadObject(input, new double[0]);
            this.title = (ChartTitle) CSSerializer.ReadObject(input, new double[0]);
            // The last field of this class comes after textColor and title, so inserting a new
            // field anywhere shifts every value that follows it.
            this.useMeasureNameAsTitle = input.ReadBoolean(new double[0]);
            // Base fields come after all of this class's fields, matching WriteExternal.
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            // Mirrors ReadExternal call for call. For example, if WriteShort for gaugesPerRow were
            // moved before gaugeSpacing, a reader would swap the two values without any error.
            CSSerializer.WriteObject(output, this.bgColor, new double[0]);
            CSSerializer.WriteObject(output, this.bgFillStyle, new double[0]);
            CSSerializer.WriteObject(output, this.borderColor, new double[0]);
            CSSerializer.WriteObject(output, this.dataLabels, new double[0]);
            // WriteShort takes the short field directly, so no truncation happens here. Any range
            // limit has to be applied when the value is set.
            output.WriteShort(this.gaugeSpacing, new double[0]);
            output.WriteShort(this.gaugesPerRow, new double[0]);
            CSSerializer.WriteObject(output, this.legendPosition, new double[0]);
            output.WriteBoolean(this.showBorder, new double[0]);
            output.WriteBoolean(this.showGradient, new double[0]);
            CSSerializer.WriteObject(output, this.textColor, new double[0]);
            CSSerializer.WriteObject(output, this.title, new double[0]);
            output.WriteBoolean(this.useMeasureNameAsTitle, new double[0]);
            // Base fields last, as in ReadExternal.
            base.WriteExternal(output);
        }

        public oracle.bi.ui.cs.svs.metadata.format.Color BgColor
        {
            get
            {
                return this.bgColor;
            }
            set
            {
                this.bgColor = value;
            }
        }

        public System.Nullable<ChartFormatSpec__BackGroundFillStyle> BgFillStyle
        {
            get
            {
                return this.bgFillStyle;
            }
            set
            {
                this.bgFillStyle = value;
            }
        }

        public oracle.bi.ui.cs.svs.metadata.format.Color BorderColor
        {
            get
            {
                return this.borderColor;
            }
            set
            {
                this.borderColor = value;
            }
        }

        public ChartFormatSpec__DataLabels DataLabels
        {
            get
            {
                return this.dataLabels;
            }
            set
            {
                this.dataLabels = value;
            }
        }

        public short GaugeSpacing
        {
            get
            {
                return this.gaugeSpacing;
            }
            set
            {
                this.gaugeSpacing = value;
            }
        }

        /// <summary>
        /// The setter takes any short, including zero or a negative number, with no check.
        /// </summary>
        public short GaugesPerRow
        {
            get
            {
                return this.gaugesPerRow;
            }
            set
            {
                this.gaugesPerRow = value;
            }
        }

        /// <summary>
        /// Null means no legend position is set. The value is streamed as an object so that null
        /// survives the round trip.
        /// </summary>
        public System.Nullable<ChartFormatSpec__LegendFormat__LegendPosition> LegendPosition
        {
            get
            {
                return this.legendPosition;
            }
            set
            {
                this.legendPosition = value;
            }
        }

        public bool ShowBorder
        {
            get
            {
                return this.showBorder;
            }
            set
            {
                this.showBorder = value;
            }
        }

        public bool ShowGradient
        {
            get
            {
                return this.showGradient;
            }
            set
            {
                this.showGradient = value;
            }
        }

        public oracle.bi.ui.cs.svs.metadata.format.Color TextColor
        {
            get
            {
                return this.textColor;
            }
            set
            {
                this.textColor = value;
            }
        }

        /// <summary>
        /// Returns the stored ChartTitle reference itself, so edits through it change what gets
        /// written.
        /// </summary>
        public ChartTitle Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }

        public bool UseMeasureNameAsTitle
        {
            get
            {
                return this.useMeasureNameAsTitle;
            }
            set
            {
                this.useMeasureNameAsTitle = value;
            }
        }

        /// <summary>
        /// Registers this type's alias once, before its first use. ChartTitle's alias is not
        /// registered here.
        /// </summary>
        static GaugeFormatSpec__GaugeCanvasFormat()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.GaugeFormatSpec$GaugeCanvasFormat", "oracle.bi.ui.cs.svs.metadata.chart.GaugeFormatSpec__GaugeCanvasFormat");
        }
    }
}
