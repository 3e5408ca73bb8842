/*
 * Gives an abstract base that implements ISVConnExtension6 with default members, so a subclass
 * overrides only what it uses. Only descriptor is abstract. The void hooks do nothing, and the
 * lookups return null. The hook lists and ContextUI return empty arrays, SubmitData returns an
 * empty string and IsSVOptionSupported returns true. The subitem action members and
 * GetCommentsHandler throw NotImplementedException unless a subclass overrides them.
 */
using System;
using Oracle.SmartView.Interop.SVRC;

namespace Journals
{
    public abstract class DefaultExtensionImpl : ISVConnExtension6
    {
        #region ISVConnExtension Members
        // Just mimic the methods in DefaultExtensionImpl in SmartView

        public abstract SVExtensionDescriptor descriptor { get; }

        /// <summary>
        /// The base keeps no state, so StartUp and ShutDown have nothing to set up or release.
        /// </summary>
        public virtual  void StartUp(SVConnOffice svOffice)
        {
        }

        public virtual void ShutDown()
        {
        }

        /// <summary>
        /// Returns null for every id, so a subclass that offers data must override both this method
        /// and DataProviders.
        /// </summary>
        public virtual Oracle.SmartView.Interop.SVRC.ISVDataProvider GetDataProvider(string id)
        {
            return null;
        }

        public virtual string[] DataProviders
        {
            get { return null; }
        }

        public virtual UIProviderDescriptor[] UIControls
        {
            get { return null; }
        }

        public virtual ISVRibbonHandler RibbonHandler
        {
            get { return null; }
        }

        public virtual string SubmitData(string dataIn)
        {
            return string.Empty;
        }

        public virtual void OnDataSourceConnection(Connection connection, bool fConnected)
        {
        }

        public virtual ActionHookDescriptor[] GetConnectionActionHooks(SVConnection oConn)
        {
            // Returns an empty array rather than null, so a caller can enumerate the result
            // directly.
            return new ActionHookDescriptor[0];
        }

        public virtual void OnConnectionActionHook(SVConnection oConn, string sActionID)
        {
        }

        public virtual ISVConnectionSubtree GetConnectionSubtree(SVConnection connection)
        {
            return null;
        }

        public virtual object[] ContextUI
        {
            // ContextUI also returns a fresh empty array on each read.
            get { return new object[] { }; }
        }

        public virtual ISVExtensionDocumentContents GetDocumentContents(object document)
        {
            return null;
        }

        #endregion

        #region ISVConnExtension2 Members

        public virtual void OnSingleSignOnConnection(string URL, string cookie)
        {
        }

        #endregion

        #region ISVConnExtension3 Members

        public virtual ActionHookDescriptor[] GetConnectionSubitemActionHooks(SVConnection Connection, ConnectionSubitemType subitemType, string subitemName, string subitemPath)
        {
            // A call reaching this default throws, so a subclass the host asks about subitems must
            // override both subitem members.
            throw new NotImplementedException();
        }

        public virtual void OnConnectionSubitemActionHook(SVConnection Connection, ConnectionSubitemType subitemType, string subitemName, string subitemPath, string actionID)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region ISVConnExtension4 Members

        public virtual IExtComments GetCommentsHandler()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region ISVConnExtension5 Members

        public virtual void OnSetProxyCredential(string user, string password)
        {
        }

        public virtual bool IsSVOptionSupported(string optionID, bool isOptionTab)
        {
            // Without an override, every option on every tab is reported as supported.
            return true;
        }
        #endregion
    }
}
