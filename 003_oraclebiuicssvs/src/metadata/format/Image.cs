/*
 * Carries an image setting made of five strings and an optional Image__ImagePlacement value, and
 * reads and writes them by position through CSSerializer. ReadExternal and WriteExternal visit the
 * six fields in the same order, alphabetical by field name, and only then pass the stream to the
 * base class. The static constructor registers a class alias the first time the type is used.
 */
namespace oracle.bi.ui.cs.svs.metadata.format{

    public class Image : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.fwk.util.IExternalizable {
        
        private string customImage;
        
        private string image;
        
        private string imageAlign;
        
        private string imageFile;
        
        private string imageOnly;
        
        private Image__ImagePlacement? imagePlacement;

        public string CustomImage {
            get {
                return this.customImage;
            }
            set {
                this.customImage = value;
            }
        }

        /// <summary>
        /// Named ImageMember because C# forbids a member with the same name as its enclosing class
        /// Image; it reads and writes the image field.
        /// </summary>
        public string ImageMember {
            get {
                return this.image;
            }
            set {
                this.image = value;
            }
        }

        public string ImageAlign {
            get {
                return this.imageAlign;
            }
            set {
                this.imageAlign = value;
            }
        }

        public string ImageFile {
            get {
                return this.imageFile;
            }
            set {
                this.imageFile = value;
            }
        }

        public string ImageOnly {
            get {
                return this.imageOnly;
            }
            set {
                this.imageOnly = value;
            }
        }

        public Image__ImagePlacement? ImagePlacement {
            get {
                return this.imagePlacement;
            }
            set {
                this.imagePlacement = value;
            }
        }

        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            // Each ReadObject result is cast to the field's type: a null stays null, and a value
            // of another type throws InvalidCastException. A new field must be inserted at the
            // same position here and in WriteExternal.
            this.customImage = ((string)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.image = ((string)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.imageAlign = ((string)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.imageFile = ((string)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.imageOnly = ((string)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            // A null read leaves no placement set, unlike a default enum member.
            this.imagePlacement = ((Image__ImagePlacement?)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            base.ReadExternal(input);
        }

        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.customImage);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.image);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.imageAlign);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.imageFile);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.imageOnly);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.imagePlacement);
            // Base class data follows the six values, matching the read order.
            base.WriteExternal(output);
        }
        
        /// <summary>
        /// Runs once, before the type is first used.
        /// </summary>
        static Image() {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.Image", "oracle.bi.ui.cs.svs.metadata.format.Image");
        }
        
        public Image() {
        }
    }
}
