using System;
using System.Diagnostics.CodeAnalysis;
using Oracle.SmartView.Interop.SVRC;

// ReSharper disable InconsistentNaming
namespace PELMELIO
{
    /// <summary>
    /// Default Extension implementation.
    /// Any Extension may freely derive their main extension class from DefaultExtensionImpl rather than implementing the ISVConnExtension interface directly.
    /// DefaultExtensionImpl provides default blank implementations of all extension methods, so that new methods may be added over time should the need arise, while
    /// existing extensions remain forward compatible.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public abstract class DefaultExtensionImpl : ISVConnExtension7
    {
        #region ISVConnExtension methods
        /// <summary>
        /// Returns the extension descriptor struct, which contains a GUID for this extension as well as a caption, version, and tooltip
        /// </summary>
        public abstract SVExtensionDescriptor descriptor { get; }

        /// <summary>
        /// Provides a one-time callback to the extension immediately after the Extension is loaded, before other methods are called.
        /// </summary>
        /// <param name="svOffice">Object providing various utility methods related to Microsoft Office</param>
        public virtual void StartUp(SVConnOffice svOffice) { }

        /// <summary>
        /// See method description within ISVConnExtension interface
        /// </summary>
        public virtual void ShutDown() { }

        /// <summary>
        /// See method description within ISVConnExtension interface
        /// </summary>
        public virtual ISVDataProvider GetDataProvider(string id)
        {
            // Returning null means this extension offers no data provider for the given id.
            return null;
        }

        /// <summary>
        /// See method description within ISVConnExtension interface
        /// </summary>
        public virtual string[] DataProviders
        {
            get { return null; }
        }

        /// <summary>
        /// See method description within ISVConnExtension interface
        /// </summary>
        public virtual UIProviderDescriptor[] UIControls
        {
            get { return null; }
        }

        /// <summary>
        /// See method description within ISVConnExtension interface
        /// </summary>
        public virtual ISVRibbonHandler RibbonHandler
        {
            get { return null; }
        }

        /// <summary>
        /// See method description within ISVConnExtension interface
        /// </summary>
        public virtual string SubmitData(string dataIn)
        {
            return string.Empty;
        }

        /// <summary>
        /// See method description within ISVConnExtension interface
        /// </summary>
        public virtual void OnDataSourceConnection(Connection connection, bool fConnected)
        {
        }

        /// <summary>
        /// See method description within ISVConnExtension interface
        /// </summary>
        public virtual ActionHookDescriptor[] GetConnectionActionHooks(SVConnection oConn)
        {
            // Unlike the other defaults this returns an empty array rather than null, so callers
            // that iterate over the hooks see none.
            return new ActionHookDescriptor[0];
        }

        /// <summary>
        /// See method description within ISVConnExtension interface
        /// </summary>
        public virtual void OnConnectionActionHook(SVConnection oConn, string sActionID)
        {
        }

        /// <summary>
        /// See method description within ISVConnExtension interface
        /// </summary>
        public virtual ISVConnectionSubtree GetConnectionSubtree(SVConnection connection)
        {
            return null;
        }

        /// <summary>
        /// See method description within ISVConnExtension interface
        /// </summary>
        public virtual object[] ContextUI
        {
            get { return null; }
        }

        /// <summary>
        /// See method description within ISVConnExtension interface
        /// </summary>
        public virtual ISVExtensionDocumentContents GetDocumentContents(object document)
        {
            return null;
        }

        /// <summary>
        /// See method description within ISVConnExtension interface
        /// </summary>
        public virtual void OnSingleSignOnConnection(string URL, string cookie)
        {
        }

        /// <summary>
        /// See method description within ISVConnExtension interface
        /// </summary>
        public virtual ActionHookDescriptor[] GetConnectionSubitemActionHooks(SVConnection Connection,
            ConnectionSubitemType subitemType, string subitemName, string subitemPath)

        {
            // The subitem hooks default to null, not an empty array, so any override that a caller
            // iterates over should return an array.
            return null;
        }

        /// <summary>
        /// See method description within ISVConnExtension interface
        /// </summary>
        public virtual void OnConnectionSubitemActionHook(SVConnection Connection,
            ConnectionSubitemType subitemType, string subitemName, string subitemPath, string actionID)
        {
        }

        /// <summary>
        /// See method description within ISVConnExtension interface
        /// </summary>
        public virtual IExtComments GetCommentsHandler()
        {
            return null;
        }

        /// <summary>
        /// See method description within ISVConnExtension interface
        /// </summary>
        public virtual void OnSetProxyCredential(string user, string password)
        {
        }

        /// <summary>
        /// See method description within ISVConnExtension interface
        /// </summary>
        public virtual bool IsSVOptionSupported(string optionID, bool isOptionTab)
        {
            // No Smart View option is claimed as supported unless a derived class overrides this.
            return false;
        }

        /// <summary>
        /// See method description within ISVConnExtension4 interface
        /// </summary>
        /// <param name="context">Current plugin context</param>
        /// <returns>true when plugin is installed</returns>
        public virtual bool Install(string context)
        {
            // False reports that nothing was installed; derived classes return true only once
            // their own installation has succeeded.
            return false;
        }

        /// <summary>
        /// Default uninstall hook; it mirrors Install and reports false unless overridden.
        /// </summary>
        public virtual bool Uninstall(string context)
        {
            return false;
        }
        #endregion
    }
}
