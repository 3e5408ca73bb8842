using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

#region ReSharper Directives

// ReSharper disable CompareNonConstrainedGenericWithNull
// ReSharper disable InconsistentNaming
// ReSharper disable InheritdocConsiderUsage
// ReSharper disable NotAccessedField.Local
// ReSharper disable RedundantNameQualifier
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedVariable
// ReSharper disable RedundantUsingDirective

#endregion

namespace oracle.bi.ui.cs.fwk.service
{
    /// <summary>
    /// Service options class; its wire data is only the unhandled attribute and element lists from
    /// AbstractXMLizable.
    /// </summary>
    public class SvsOpts : AbstractXMLizable, IExternalizable
    {
        #region IExternalizable Interface Implementation

        /// <summary>
        /// No extra fields, so the layout is the base layout alone.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            base.WriteExternal(output);
        }

        #endregion

        #region Private Static Block

        // private static block

        static SvsOpts()
        {
            // Registration lets replies that name the server options class resolve to this client
            // type.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.fwk.service.SvsOpts",
                                               "oracle.bi.ui.cs.fwk.service.SvsOpts");
        }

        #endregion
    }
}
