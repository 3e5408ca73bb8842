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

namespace oracle.bi.ui.cs.fwk.common
{
    /// <summary>
    /// Holds a single version identifier string, which may be null.
    /// </summary>
    public class Version : IExternalizable
    {
        #region Instance Properties

        // instance properties

        public string VersionId
        {
            get { return versionId; }
            set {versionId = value; }
        }
        #endregion

        #region IExternalizable Interface Implementation

        // implementing necessary methods for compiler although order does not matter here since there is
        // only one prop in object OBIPS-195

        public virtual void ReadExternal(AMFObjectInput input)
        {
            // The only field, so there is no ordering concern within this class; it is still read
            // as an object, so null is preserved.
            versionId = (string)CSSerializer.ReadObject(input);
        }

        public virtual void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, versionId);
        }

        #endregion

        #region Private Static Block

        // private static block

        static Version()
        {
            // Without this alias, server messages naming this class cannot be mapped to a client
            // type.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.fwk.common.Version",
                                               "oracle.bi.ui.cs.fwk.common.Version");
        }

        #endregion

        #region Instance Fields

        // instance fields

        private string versionId;

        #endregion
    }
}
