/*
 * Carries two string lists, unhandled attributes and unhandled elements, through an AMF stream as
 * an IExternalizable. ReadExternal reads them in the order WriteExternal writes them, so the two
 * methods must change together. Both lists stay null until they are set or read.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using System.Collections.Generic;

namespace oracle.bi.ui.cs.fwk.common
{
    public class AbstractXMLizable : IExternalizable
    {
        // instance members

        private List<string> unhandledAttributes = null;
        private List<string> unhandledElements = null;

        // property getters/setters
       
        public List<string> UnhandledAttributes
        {
            get { return unhandledAttributes; }
            set { unhandledAttributes = value; }
        }

        public List<string> UnhandledElements
        {
            get { return unhandledElements; }
            set { unhandledElements = value; }
        }

        // public instance methods

        public virtual void ReadExternal(AMFObjectInput input)
        {
            // ReadGenericObject is given the target list type, so its result can be cast to
            // List<string>. The subclasses shown call this first, so these two values come before
            // any of their own.
            unhandledAttributes = (List<string>)CSSerializer.ReadGenericObject(input, typeof(List<string>));
            unhandledElements = (List<string>)CSSerializer.ReadGenericObject(input, typeof(List<string>));
        }

        public virtual void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, unhandledAttributes);
            CSSerializer.WriteObject(output, unhandledElements);
        }

        static AbstractXMLizable()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.fwk.common.AbstractXMLizable",
                                               "oracle.bi.ui.cs.fwk.common.AbstractXMLizable");
        }
    }
}
