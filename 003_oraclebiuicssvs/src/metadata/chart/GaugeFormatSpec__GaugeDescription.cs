/*
 * Stores the settings for one gauge: colors, fill style, border, data labels, goal, pointers,
 * colored ranges, scale, size, titles, width and height, plus a type-specific format. ReadExternal
 * and WriteExternal stream the sixteen fields in one order and then the AbstractXMLizable base
 * fields. The three lists are read with their concrete generic types but written as plain objects.
 * Height and width are shorts and the flags are booleans, each written with the stream's typed
 * calls. Both methods must keep the same order, because the stream carries no field names and a
 * shift would misassign every later value.
 */
namespace oracle.bi.ui.cs.svs.metadata.chart
{
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using oracle.bi.ui.cs.svs.metadata.format;
    using System;
    using System.Collections.Generic;

    public class GaugeFormatSpec__GaugeDescription : AbstractXMLizable, IExternalizable
    {
        private oracle.bi.ui.cs.svs.metadata.format.Color bgColor;
        private System.Nullable<ChartFormatSpec__BackGroundFillStyle> bgFillStyle;
        private oracle.bi.ui.cs.svs.metadata.format.Color borderColor;
        private ChartFormatSpec__DataLabels dataLabels;
        private GaugeFormatSpec__GaugeDescription__GaugeGoal gaugeGoal;
        /// <summary>
        /// The pointer, range and title lists are stored as the references read or set, not copied.
        /// A null list stays null.
        /// </summary>
        private List<GaugeFormatSpec__GaugeDescription__GaugePointer> gaugePointers;
        private List<ChartFormatSpec__ColorRange> gaugeRanges;
        private GaugeFormatSpec__GaugeDescription__GaugeScale gaugeScale;
        /// <summary>
        /// Nullable, so no size is kept distinct from any enum member.
        /// </summary>
        private System.Nullable<GaugeFormatSpec__GaugeDescription__GaugeSize> gaugeSize;
        private List<ChartTitle> gaugeTitles;
        /// <summary>
        /// 16-bit, so height and width range from -32768 to 32767, and nothing here checks them.
        /// </summary>
        private short height;
        private bool showBorder;
        private bool showThresholdColor;
        private oracle.bi.ui.cs.svs.metadata.format.Color textColor;
        /// <summary>
        /// A CustomGaugeFormat, which streams only its own five values with no base part.
        /// </summary>
        private GaugeFormatSpec__GaugeDescription__CustomGaugeFormat typeSpecificFormat;
        private short width;

        /// <summary>
        /// Reads all sixteen fields in WriteExternal's order and the base fields last. Casts on
        /// object fields accept null but throw InvalidCastException for an object of another type.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            this.bgColor = (oracle.bi.ui.cs.svs.metadata.format.Color) CSSerializer.ReadObject(input, new double[0]);
            this.bgFillStyle = (System.Nullable<ChartFormatSpec__BackGroundFillStyle>) CSSerializer.ReadObject(input, new double[0]);
            this.borderColor = (oracle.bi.ui.cs.svs.metadata.format.Color) CSSerializer.ReadObject(input, new double[0]);
            this.dataLabels = (ChartFormatSpec__DataLabels) CSSerializer.ReadObject(input, new double[0]);
            this.gaugeGoal = (GaugeFormatSpec__GaugeDescription__GaugeGoal) CSSerializer.ReadObject(input, new double[0]);
            // The three list fields are read through ReadGenericObject with their exact List type
            // passed in, so the cast that follows matches.
            this.gaugePointers = (List<GaugeFormatSpec__GaugeDescription__GaugePointer>) CSSerializer.ReadGenericObject(input, typeof(List<GaugeFormatSpec__GaugeDescription__GaugePointer>), new double[0]);
            this.gaugeRanges = (List<ChartFormatSpec__ColorRange>) CSSerializer.ReadGenericObject(input, typeof(List<ChartFormatSpec__ColorRange>), new double[0]);
            this.gaugeScale = (GaugeFormatSpec__GaugeDescription__GaugeScale) CSSerializer.ReadObject(input, new double[0]);
            this.gaugeSize = (System.Nullable<GaugeFormatSpec__GaugeDescription__GaugeSize>) CSSerializer.ReadObject(input, new double[0]);
            this.gaugeTitles = (List<ChartTitle>) CSSerializer.ReadGenericObject(input, typeof(List<ChartTitle>), new double[0]);
            // Height is read here, but width is read only at the very end. The two are not next to
            // each other in the stream.
            this.height = input.ReadShort(new double[0]);
            this.showBorder = input.ReadBoolean(new double[0]);
            this.showThresholdColor = input.ReadBoolean(new double[0]);
            this.textColor = (oracle.bi.ui.cs.svs.metadata.format.Color) CSSerializer.ReadObject(input, new double[0]);
            this.typeSpecificFormat = (GaugeFormatSpec__GaugeDescription__CustomGaugeFormat) CSSerializer.ReadObject(input, new double[0]);
            // Width comes last, after typeSpecificFormat. If it were moved next to height on one
            // side only, every value in between would shift one position.
            this.width = input.ReadShort(new double[0]);
            // Base fields after all sixteen of this class's fields.
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            // Writes the same sixteen fields in the same order as ReadExternal, then the base
            // fields.
            CSSerializer.WriteObject(output, this.bgColor, new double[0]);
            CSSerializer.WriteObject(output, this.bgFillStyle, new double[0]);
            CSSerializer.WriteObject(output, this.borderColor, new double[0]);
            CSSerializer.WriteObject(output, this.dataLabels, new double[0]);
            CSSerializer.WriteObject(output, this.gaugeGoal, new double[0]);
            // Lists are written with plain WriteObject even though they are read with
            // ReadGenericObject.
            CSSerializer.WriteObject(output, this.gaugePointers, new double[0]);
            CSSerializer.WriteObject(output, this.gaugeRanges, new double[0]);
            CSSerializer.WriteObject(output, this.gaugeScale, new double[0]);
            CSSerializer.WriteObject(output, this.gaugeSize, new double[0]);
            CSSerializer.WriteObject(output, this.gaugeTitles, new double[0]);
            output.WriteShort(this.height, new double[0]);
            output.WriteBoolean(this.showBorder, new double[0]);
            output.WriteBoolean(this.showThresholdColor, new double[0]);
            CSSerializer.WriteObject(output, this.textColor, new double[0]);
            CSSerializer.WriteObject(output, this.typeSpecificFormat, new double[0]);
            // Width last, matching the final read in ReadExternal.
            output.WriteShort(this.width, new double[0]);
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

        public GaugeFormatSpec__GaugeDescription__GaugeGoal GaugeGoal
        {
            get
            {
                return this.gaugeGoal;
            }
            set
            {
                this.gaugeGoal = value;
            }
        }

        /// <summary>
        /// Returns the stored list itself, so adding or removing pointers through it changes what
        /// WriteExternal sends.
        /// </summary>
        public List<GaugeFormatSpec__GaugeDescription__GaugePointer> GaugePointers
        {
            get
            {
                return this.gaugePointers;
            }
            set
            {
                this.gaugePointers = value;
            }
        }

        public List<ChartFormatSpec__ColorRange> GaugeRanges
        {
            get
            {
                return this.gaugeRanges;
            }
            set
            {
                this.gaugeRanges = value;
            }
        }

        public GaugeFormatSpec__GaugeDescription__GaugeScale GaugeScale
        {
            get
            {
                return this.gaugeScale;
            }
            set
            {
                this.gaugeScale = value;
            }
        }

        public System.Nullable<GaugeFormatSpec__GaugeDescription__GaugeSize> GaugeSize
        {
            get
            {
                return this.gaugeSize;
            }
            set
            {
                this.gaugeSize = value;
            }
        }

        public List<ChartTitle> GaugeTitles
        {
            get
            {
                return this.gaugeTitles;
            }
            set
            {
                this.gaugeTitles = value;
            }
        }

        /// <summary>
        /// Any short is accepted. For example, a height of 0 or -1 is stored and streamed
        /// unchanged.
        /// </summary>
        public short Height
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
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

        public bool ShowThresholdColor
        {
            get
            {
                return this.showThresholdColor;
            }
            set
            {
                this.showThresholdColor = value;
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
        /// The object is stored by reference, and null is allowed.
        /// </summary>
        public GaugeFormatSpec__GaugeDescription__CustomGaugeFormat TypeSpecificFormat
        {
            get
            {
                return this.typeSpecificFormat;
            }
            set
            {
                this.typeSpecificFormat = value;
            }
        }

        public short Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }

        /// <summary>
        /// Registers this type's own alias together with the aliases for the element types of its
        /// pointer and range lists and for ChartTitle, once, when this class is first used.
        /// </summary>
        static GaugeFormatSpec__GaugeDescription()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.GaugeFormatSpec$GaugeDescription", "oracle.bi.ui.cs.svs.metadata.chart.GaugeFormatSpec__GaugeDescription");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.GaugeFormatSpec$GaugeDescription$GaugePointer", "oracle.bi.ui.cs.svs.metadata.chart.GaugeFormatSpec__GaugeDescription__GaugePointer");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$ColorRange", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__ColorRange");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartTitle", "oracle.bi.ui.cs.svs.metadata.chart.ChartTitle");
        }
    }
}
