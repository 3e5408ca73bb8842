/*
 * Subclass of AbstractXMLizable that adds no state: its overrides only call the base methods, so
 * its stream holds just the two inherited lists, and its static constructor registers its own
 * class alias.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.fwk.common
{
    public class AbstractXMLizable2 : AbstractXMLizable, IExternalizable
    {
        // public instance methods

        public override void ReadExternal(AMFObjectInput input)
        {
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            base.WriteExternal(output);
        }

        static AbstractXMLizable2()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.fwk.common.AbstractXMLizable2",
                                               "oracle.bi.ui.cs.fwk.common.AbstractXMLizable2");
        }
    }
}
