
/*
 * Holds four optional green-bar settings: an enabled flag, a FormatSpec, a
 * GreenBarFormat__GreenBar value and a repeat flag. It moves them through the AMF stream with
 * CSSerializer. ReadExternal and WriteExternal handle the four fields in the same order,
 * alphabetical by field name, and then hand the stream to the base class, so this type's values
 * come before the base's. The static constructor registers a class alias the first time the type
 * is used.
 */
namespace oracle.bi.ui.cs.svs.metadata.format{

    public class GreenBarFormat : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.fwk.util.IExternalizable {
        
        /// <summary>
        /// A nullable flag, so null means the setting is absent, which is distinct from an explicit
        /// false.
        /// </summary>
        private bool? enabled;
        
        private oracle.bi.ui.cs.svs.metadata.format.FormatSpec formatSpec;
        
        private GreenBarFormat__GreenBar? greenBar;
        
        private bool? repeat;

        public bool? Enabled {
            get {
                return this.enabled;
            }
            set {
                this.enabled = value;
            }
        }

        public FormatSpec FormatSpec {
            get {
                return this.formatSpec;
            }
            set {
                this.formatSpec = value;
            }
        }

        public GreenBarFormat__GreenBar? GreenBar {
            get {
                return this.greenBar;
            }
            set {
                this.greenBar = value;
            }
        }

        public bool? Repeat {
            get {
                return this.repeat;
            }
            set {
                this.repeat = value;
            }
        }

        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            // ReadObject takes no field name, so each value is tied to its field only by position.
            // This order must match WriteExternal exactly. A null read leaves the field null,
            // while a value of another type fails the cast with InvalidCastException.
            this.enabled = ((bool?)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.formatSpec = ((oracle.bi.ui.cs.svs.metadata.format.FormatSpec)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.greenBar = ((GreenBarFormat__GreenBar?)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.repeat = ((bool?)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            // The base class reads its own data after these four values, mirroring WriteExternal.
            base.ReadExternal(input);
        }

        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.enabled);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.formatSpec);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.greenBar);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.repeat);
            base.WriteExternal(output);
        }
        
        static GreenBarFormat() {
            // A static constructor runs before the first instance is created or any static member
            // is used, so this alias exists only once the type has been touched.
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.GreenBarFormat", "oracle.bi.ui.cs.svs.metadata.format.GreenBarFormat");
        }
        
        public GreenBarFormat() {
        }
    }
}
