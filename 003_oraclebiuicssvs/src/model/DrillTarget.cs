/*
 * Carries no state on the wire: both methods are empty virtual hooks, and the static constructor
 * only maps the server class name to this class.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.model
{
    public class DrillTarget : oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		public virtual void ReadExternal(AMFObjectInput input) {
		}
		public virtual void WriteExternal(AMFObjectOutput output) {
		}
		static DrillTarget() {
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.DrillTarget", "oracle.bi.ui.cs.svs.model.DrillTarget");
		}

    }
}
