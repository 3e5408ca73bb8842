/*
 * Adds an integer scale to NumberFormat and serializes it ahead of the NumberFormat data.
 */
namespace oracle.bi.ui.cs.svs.metadata.format{

    public class PercentFormat : oracle.bi.ui.cs.svs.metadata.format.NumberFormat, oracle.bi.ui.cs.fwk.util.IExternalizable {
        
        /// <summary>
        /// A plain int, so it is never null and defaults to 0.
        /// </summary>
        private int scale;

        public int Scale {
            get {
                return this.scale;
            }
            set {
                this.scale = value;
            }
        }

        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            // Read as a raw int rather than through CSSerializer, so the writer must use WriteInt
            // at the same position.
            this.scale = input.ReadInt();
            base.ReadExternal(input);
        }

        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            output.WriteInt(this.scale);
            base.WriteExternal(output);
        }
        
        static PercentFormat() {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.PercentFormat", "oracle.bi.ui.cs.svs.metadata.format.PercentFormat");
        }
        
        public PercentFormat() {
        }
    }
}
