/*
 * Extends NumberFormat with one string, written through CSSerializer before the NumberFormat data.
 * The static constructor registers a class alias on first use.
 */
namespace oracle.bi.ui.cs.svs.metadata.format{

    public class WhistlerFormat : oracle.bi.ui.cs.svs.metadata.format.NumberFormat, oracle.bi.ui.cs.fwk.util.IExternalizable {
        
        private string whistlerFormat;

        /// <summary>
        /// Named WhistlerFormatMember because C# forbids a member named like its enclosing class;
        /// it maps to the whistlerFormat field.
        /// </summary>
        public string WhistlerFormatMember {
            get {
                return this.whistlerFormat;
            }
            set {
                this.whistlerFormat = value;
            }
        }

        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            // The string comes first in the stream, so the base data has to be read after it.
            this.whistlerFormat = ((string)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            base.ReadExternal(input);
        }

        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.whistlerFormat);
            base.WriteExternal(output);
        }

        static WhistlerFormat() {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.WhistlerFormat", "oracle.bi.ui.cs.svs.metadata.format.WhistlerFormat");
        }
        
        public WhistlerFormat() {
        }
    }
}
