
/*
 * Holds three style strings (a class name, a style value and a style sheet) and serializes them in
 * that order through CSSerializer, before the base class data. The static constructor registers a
 * class alias on first use.
 */
namespace oracle.bi.ui.cs.svs.metadata.format{

    public class Style : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.fwk.util.IExternalizable {
        
        private string className;
        
        private string style;
        
        private string styleSheet;

        public string ClassName {
            get {
                return this.className;
            }
            set {
                this.className = value;
            }
        }

        /// <summary>
        /// Named StyleMember because C# forbids a member with the same name as the enclosing class
        /// Style; it maps to the style field.
        /// </summary>
        public string StyleMember {
            get {
                return this.style;
            }
            set {
                this.style = value;
            }
        }

        public string StyleSheet {
            get {
                return this.styleSheet;
            }
            set {
                this.styleSheet = value;
            }
        }

        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            // The strings are read by position: a null stays null, and a non-string value fails
            // the cast.
            this.className = ((string)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.style = ((string)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.styleSheet = ((string)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            base.ReadExternal(input);
        }

        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.className);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.style);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.styleSheet);
            // Base data follows the three strings, matching ReadExternal.
            base.WriteExternal(output);
        }
        
        static Style() {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.Style", "oracle.bi.ui.cs.svs.metadata.format.Style");
        }
        
        public Style() {
        }
    }
}
