
/*
 * A base scope type whose ReadExternal and WriteExternal do nothing, so it adds no data to the
 * stream. Subclasses override both and call base after their own fields.
 */
namespace oracle.bi.ui.cs.svs.metadata.format{

    public class Scope : oracle.bi.ui.cs.fwk.util.IExternalizable {

        public virtual void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
        }

        public virtual void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
        }
        
        static Scope() {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.Scope", "oracle.bi.ui.cs.svs.metadata.format.Scope");
        }
        
        public Scope() {
        }
    }
}
