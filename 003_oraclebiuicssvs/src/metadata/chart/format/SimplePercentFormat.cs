/*
 * Percent format built on SimpleNumericFormatBase. It adds a scale-adjust flag and optional
 * negative and positive percent format types, each tagged with ClientVersion 4.0. Every read and
 * write of these three fields passes that same {4.0} array to the stream or CSSerializer. The
 * fields go out before the base fields in one fixed order on both sides.
 */
namespace oracle.bi.ui.cs.svs.metadata.chart.format
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    public class SimplePercentFormat : SimpleNumericFormatBase, IExternalizable
    {
        /// <summary>
        /// Each field's ClientVersion array matches the array passed for it in ReadExternal and
        /// WriteExternal. A new field would need the same pairing.
        /// </summary>
        [ClientVersion(new double[] { 4.0 })]
        private bool bAdjustScale;
        [ClientVersion(new double[] { 4.0 })]
        private SimplePercentFormat__NegativePercentFormatType? negPctFmtType;
        [ClientVersion(new double[] { 4.0 })]
        private SimplePercentFormat__PositivePercentFormatType? posPctFmtType;

        /// <summary>
        /// Reads the flag, then the negative type, then the positive type, each with the {4.0}
        /// array, and reads the base fields last.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            this.bAdjustScale = input.ReadBoolean(new double[] { 4.0 });
            // A null object gives a null format type, while an object of another type throws
            // InvalidCastException.
            this.negPctFmtType = (SimplePercentFormat__NegativePercentFormatType?) CSSerializer.ReadObject(input, new double[] { 4.0 });
            this.posPctFmtType = (SimplePercentFormat__PositivePercentFormatType?) CSSerializer.ReadObject(input, new double[] { 4.0 });
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            // Same order and the same {4.0} arrays as ReadExternal. Mismatched arrays or order
            // between the two methods would break the round trip.
            output.WriteBoolean(this.bAdjustScale, new double[] { 4.0 });
            CSSerializer.WriteObject(output, this.negPctFmtType, new double[] { 4.0 });
            CSSerializer.WriteObject(output, this.posPctFmtType, new double[] { 4.0 });
            // Base fields last, as in ReadExternal.
            base.WriteExternal(output);
        }

        public bool BAdjustScale
        {
            get
            {
                return this.bAdjustScale;
            }
            set
            {
                this.bAdjustScale = value;
            }
        }

        public SimplePercentFormat__NegativePercentFormatType? NegPctFmtType
        {
            get
            {
                return this.negPctFmtType;
            }
            set
            {
                this.negPctFmtType = value;
            }
        }

        public SimplePercentFormat__PositivePercentFormatType? PosPctFmtType
        {
            get
            {
                return this.posPctFmtType;
            }
            set
            {
                this.posPctFmtType = value;
            }
        }

        /// <summary>
        /// Registers this type's alias once, before its first use.
        /// </summary>
        static SimplePercentFormat()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.format.SimplePercentFormat", "oracle.bi.ui.cs.svs.metadata.chart.format.SimplePercentFormat");
        }
    }
}
