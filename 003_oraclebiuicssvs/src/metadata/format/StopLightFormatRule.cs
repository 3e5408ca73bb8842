/*
 * Holds three FormatRule objects for the high, low and medium levels and serializes them through
 * CSSerializer. Both ReadExternal and WriteExternal use the order high, low, medium, which is
 * alphabetical by field rather than by level, and place the base class data after them. The static
 * constructor registers a class alias the first time the type is used.
 */
namespace oracle.bi.ui.cs.svs.metadata.format{

    public class StopLightFormatRule : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.fwk.util.IExternalizable {
        
        /// <summary>
        /// Any of the three rules may be null; nothing here requires all three to be set.
        /// </summary>
        private FormatRule highRule;

        private FormatRule lowRule;

        private FormatRule mediumRule;

        public FormatRule HighRule {
            get {
                return this.highRule;
            }
            set {
                this.highRule = value;
            }
        }

        public FormatRule LowRule {
            get {
                return this.lowRule;
            }
            set {
                this.lowRule = value;
            }
        }

        public FormatRule MediumRule {
            get {
                return this.mediumRule;
            }
            set {
                this.mediumRule = value;
            }
        }

        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            this.highRule = ((FormatRule)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.lowRule = ((FormatRule)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            // Medium comes last in the stream. WriteExternal must keep the same order, or values
            // land in the wrong rule.
            this.mediumRule = ((FormatRule)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            base.ReadExternal(input);
        }

        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.highRule);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.lowRule);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.mediumRule);
            base.WriteExternal(output);
        }
        
        static StopLightFormatRule() {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.StopLightFormatRule", "oracle.bi.ui.cs.svs.metadata.format.StopLightFormatRule");
        }
        
        public StopLightFormatRule() {
        }
    }
}
