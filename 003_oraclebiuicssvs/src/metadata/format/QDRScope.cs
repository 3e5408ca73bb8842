
/*
 * Extends Scope with a list of QDRSet entries, marked by ClientVersion with version 3.
 * WriteExternal writes the list only when VersionUtil accepts the output's target version for 3;
 * otherwise only the Scope data goes out. ReadExternal always reads the list before the Scope
 * data.
 */
namespace oracle.bi.ui.cs.svs.metadata.format{

    [oracle.bi.ui.cs.fwk.util.ClientVersion(new double[] {
                3D})]
    public class QDRScope : oracle.bi.ui.cs.svs.metadata.format.Scope, oracle.bi.ui.cs.fwk.util.IExternalizable {
        
        private System.Collections.Generic.List<oracle.bi.ui.cs.svs.model.QDRSet> qdrSetList;

        public System.Collections.Generic.List<oracle.bi.ui.cs.svs.model.QDRSet> QdrSetList {
            get {
                return this.qdrSetList;
            }
            set {
                this.qdrSetList = value;
            }
        }

        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            // ReadGenericObject is given the full generic list type so the result can be cast to
            // List<QDRSet>; a null list stays null.
            this.qdrSetList = ((System.Collections.Generic.List<oracle.bi.ui.cs.svs.model.QDRSet>)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<oracle.bi.ui.cs.svs.model.QDRSet>))));
            base.ReadExternal(input);
        }

        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            double targetVersion = output.TargetVersion;
            if (!oracle.bi.ui.cs.fwk.util.VersionUtil.isSupportedByServer(targetVersion, 3D)) {
                // The early return writes base data alone and leaves the list out of the stream.
                base.WriteExternal(output);
                return;
            }
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.qdrSetList);
            base.WriteExternal(output);
        }
        
        static QDRScope() {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.QDRScope", "oracle.bi.ui.cs.svs.metadata.format.QDRScope");
            // QDRSet is registered here as well, since it is the element type of the list.
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.QDRSet", "oracle.bi.ui.cs.svs.model.QDRSet");
        }
        
        public QDRScope() {
        }
    }
}
