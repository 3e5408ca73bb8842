/*
 * Adds two boolean resolver options to the SvsOpts base and serializes them on the AMF stream
 * before the base fields. The first flag's read and write both pass 1.2, matching the
 * ClientVersion attribute on its field.
 */
using oracle.bi.ui.cs.fwk;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata {
    public class MetadataResolverSvsOpts : SvsOpts, IExternalizable {
        public bool PopulatePresentationMetadata {
            get {
                return this.populatePresentationMetadata;
            }
            set {
                this.populatePresentationMetadata = value;
            }
        }
        [ClientVersion(new double[] {
                1.2})]
        private bool populatePresentationMetadata;
        public bool ResolveViews {
            get {
                return this.resolveViews;
            }
            set {
                this.resolveViews = value;
            }
        }
        private bool resolveViews;
        /// <summary>
        /// Reads this class's own fields first and then the base fields, and WriteExternal keeps
        /// the same order. The 1.2 value must stay equal in both calls and match the attribute.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input) {
            this.populatePresentationMetadata = input.ReadBoolean(1.2);
            this.resolveViews = input.ReadBoolean();
            base.ReadExternal(input);
        }
        public override void WriteExternal(AMFObjectOutput output) {
            output.WriteBoolean(this.populatePresentationMetadata, 1.2);
            output.WriteBoolean(this.resolveViews);
            base.WriteExternal(output);
        }
        /// <summary>
        /// Registers the alias once, before the type is first used, in the same way
        /// MetadataObjProperties does.
        /// </summary>
        static MetadataResolverSvsOpts() {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.MetadataResolverSvsOpts", "oracle.bi.ui.cs.svs.metadata.MetadataResolverSvsOpts");
        }
    }
}
