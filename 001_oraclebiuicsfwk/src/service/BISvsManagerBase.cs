using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.remoting;

namespace oracle.bi.ui.cs.fwk.service
{
    /// <summary>
    /// Holds the shared remoting and class proxy services used by the
    /// service invokers when serializing and deserializing server calls.
    /// </summary>
    public class BISvsManagerBase
    {
        private static ClassProxySvs proxySvs = new ClassProxySvs();
        /// <summary>
        /// A single serializer shared by every invoker in the process.
        /// </summary>
        private static RemotingSvs remotingSvs = new RemotingSvs();

        public static ClassProxySvs GetClassProxySvs()
        {
            return proxySvs;
        }

        public static RemotingSvs GetRemotingSvs()
        {
            return remotingSvs;
        }
    }
}
