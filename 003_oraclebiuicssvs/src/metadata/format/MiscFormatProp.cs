/*
 * Groups four optional enum settings (conditions merge, interaction, suppress and visibility) and
 * serializes them through CSSerializer. Each is a nullable enum, so an unset value stays null in
 * the field rather than falling back to a default member. ReadExternal and WriteExternal handle
 * the fields in the same alphabetical order and then delegate to the base class. The static
 * constructor registers a class alias on first use of the type.
 */
namespace oracle.bi.ui.cs.svs.metadata.format{

    public class MiscFormatProp : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.fwk.util.IExternalizable {
        
        /// <summary>
        /// All four fields start as null, so a new instance reports no setting for any of them
        /// until a setter or ReadExternal assigns one.
        /// </summary>
        private MiscFormatProp__ConditionsMerge? conditionsMerge;
        
        private MiscFormatProp__Interaction? interaction;
        
        private MiscFormatProp__Suppress? suppress;
        
        private MiscFormatProp__Visibility? visibility;

        public MiscFormatProp__ConditionsMerge? ConditionsMerge {
            get {
                return this.conditionsMerge;
            }
            set {
                this.conditionsMerge = value;
            }
        }

        public MiscFormatProp__Interaction? Interaction {
            get {
                return this.interaction;
            }
            set {
                this.interaction = value;
            }
        }

        public MiscFormatProp__Suppress? Suppress {
            get {
                return this.suppress;
            }
            set {
                this.suppress = value;
            }
        }

        public MiscFormatProp__Visibility? Visibility {
            get {
                return this.visibility;
            }
            set {
                this.visibility = value;
            }
        }

        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            // Position alone ties stream values to fields; reordering these lines without
            // reordering WriteExternal shifts every value toward the wrong field or the wrong
            // cast.
            this.conditionsMerge = ((MiscFormatProp__ConditionsMerge?)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.interaction = ((MiscFormatProp__Interaction?)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.suppress = ((MiscFormatProp__Suppress?)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            this.visibility = ((MiscFormatProp__Visibility?)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input)));
            base.ReadExternal(input);
        }

        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.conditionsMerge);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.interaction);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.suppress);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.visibility);
            // Base data is written last, after the four enums.
            base.WriteExternal(output);
        }
        
        static MiscFormatProp() {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.MiscFormatProp", "oracle.bi.ui.cs.svs.metadata.format.MiscFormatProp");
        }
        
        public MiscFormatProp() {
        }
    }
}
