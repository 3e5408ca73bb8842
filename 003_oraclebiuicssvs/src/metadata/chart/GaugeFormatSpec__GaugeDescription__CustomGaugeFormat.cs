/*
 * Stores a custom gauge's arc length, thickness, two show flags and an optional type, and streams
 * exactly these five values in a fixed order. It has no base class, so ReadExternal and
 * WriteExternal call no base method and are declared virtual rather than override. A subclass that
 * overrides them controls the whole layout unless it calls these versions too.
 */
namespace oracle.bi.ui.cs.svs.metadata.chart
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using System;

    public class GaugeFormatSpec__GaugeDescription__CustomGaugeFormat : IExternalizable
    {
        /// <summary>
        /// 32-bit ints, so arc length and thickness range from -2147483648 to 2147483647, with no
        /// check on the value.
        /// </summary>
        private int arcLength;
        private bool showColorBar;
        private bool showScale;
        private int thickness;
        /// <summary>
        /// Nullable, so an absent type stays null.
        /// </summary>
        private System.Nullable<GaugeFormatSpec__GaugeDescription__CustomGaugeFormat__CustomGaugeFormatType> type;

        /// <summary>
        /// Reads two ints and two booleans directly from the stream and reads the nullable type
        /// through CSSerializer, in the same order WriteExternal uses.
        /// </summary>
        public virtual void ReadExternal(AMFObjectInput input)
        {
            this.arcLength = input.ReadInt(new double[0]);
            this.showColorBar = input.ReadBoolean(new double[0]);
            this.showScale = input.ReadBoolean(new double[0]);
            this.thickness = input.ReadInt(new double[0]);
            // A null object gives a null type, while an object of another type throws
            // InvalidCastException.
            this.type = (System.Nullable<GaugeFormatSpec__GaugeDescription__CustomGaugeFormat__CustomGaugeFormatType>) CSSerializer.ReadObject(input, new double[0]);
        }

        /// <summary>
        /// Mirrors ReadExternal. Swapping the two WriteInt calls would silently exchange arc length
        /// and thickness on read.
        /// </summary>
        public virtual void WriteExternal(AMFObjectOutput output)
        {
            output.WriteInt(this.arcLength, new double[0]);
            output.WriteBoolean(this.showColorBar, new double[0]);
            output.WriteBoolean(this.showScale, new double[0]);
            output.WriteInt(this.thickness, new double[0]);
            CSSerializer.WriteObject(output, this.type, new double[0]);
        }

        public int ArcLength
        {
            get
            {
                return this.arcLength;
            }
            set
            {
                this.arcLength = value;
            }
        }

        public bool ShowColorBar
        {
            get
            {
                return this.showColorBar;
            }
            set
            {
                this.showColorBar = value;
            }
        }

        public bool ShowScale
        {
            get
            {
                return this.showScale;
            }
            set
            {
                this.showScale = value;
            }
        }

        public int Thickness
        {
            get
            {
                return this.thickness;
            }
            set
            {
                this.thickness = value;
            }
        }

        public System.Nullable<GaugeFormatSpec__GaugeDescription__CustomGaugeFormat__CustomGaugeFormatType> Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Registers this type's alias once, before its first use.
        /// </summary>
        static GaugeFormatSpec__GaugeDescription__CustomGaugeFormat()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.GaugeFormatSpec$GaugeDescription$CustomGaugeFormat", "oracle.bi.ui.cs.svs.metadata.chart.GaugeFormatSpec__GaugeDescription__CustomGaugeFormat");
        }
    }
}
