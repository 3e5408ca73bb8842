/*
 * Hosts Smart View extensions in two places: the current AppDomain, through the base activator,
 * and a second AppDomain named SmartViewUnverified, which is created the first time an unverified
 * assembly is loaded. SVExtActivator overrides base operations so that each one consults the base
 * and, when the second-domain activator exists, forwards to it as well, merging extension IDs,
 * ribbon strings, modeless windows and extension info, or routing start and stop by GUID. The
 * small MarshalByRefObject classes carry extension, window and UI-provider data across the domain
 * boundary. An AssemblyResolve handler, registered in the constructor, supplies the interop
 * assembly, the activator's own assembly and a bundled OpenXml DLL.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Security.Policy;
using Microsoft.Win32;
using Oracle.SmartView.Interop.SVRC;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Configuration.Install;
using System.Collections;
using System.IO.Compression;
using System.Net.Http;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    #region Verified part

    /// <summary>
    /// Deriving from MarshalByRefObject means an instance handed across the AppDomain boundary is
    /// reached through a proxy rather than copied. Only obj, descr, registrationID and path are
    /// read or written in this code.
    /// </summary>
    public class SVExtensionInfo : MarshalByRefObject
    {
        /// <summary>
        /// A null obj sends StartExtension and StopExtension to the second-domain activator by
        /// descr.GUID, when that activator exists.
        /// </summary>
        public object obj = null;
        Oracle.SmartView.Interop.SVRC.SVExtensionDescriptor Descr;
        public Oracle.SmartView.Interop.SVRC.SVExtensionDescriptor descr { get { return Descr; } set { Descr = value; } }
        public MethodInfo methodStartUp = null;
        public MethodInfo methodShutDown = null;
        public MethodInfo methodOnDataSourceConnection = null;
        public string registrationID;
        public string path;
        public bool fIsSafeForSecurityContextPassing;
        public bool fNew;
        public bool fUpdate;
        public bool fRequired;
        public bool fInstalledNotLoaded;
        public string installationPath;
        public string owner;
        public string svVersionSupported;
        public string msiOptions;
        public string updateAvailableVersion;
        public bool fAllowUninstall;
        public bool fManualInstall;
        public bool fManualUpdate;
        public bool fEnabled;
        public string uninstallMsg;
    }
    internal class ModelessWindowDescriptorEx : MarshalByRefObject
    {
        public ModelessWindowDescriptorEx() { }
        public ModelessWindowDescriptorEx(ModelessWindowDescriptor orig)
        {
            Caption = orig.Caption;
            ID = orig.ID;
        }
        /// <summary>
        /// Builds a new descriptor array of the same length and writes Caption and ID into it
        /// element by element, turning the transport form back into the interop type.
        /// </summary>
        public static Oracle.SmartView.Interop.SVRC.ModelessWindowDescriptor[] GetDataArray(ModelessWindowDescriptorEx[] orig)
        {
            Oracle.SmartView.Interop.SVRC.ModelessWindowDescriptor[] res = new Oracle.SmartView.Interop.SVRC.ModelessWindowDescriptor[orig.Length];
            for (int i = 0; i < orig.Length; ++i)
            {
                res[i].Caption = orig[i].Caption;
                res[i].ID = orig[i].ID;
            }
            return res;
        }
        /// <summary>
        /// Wraps each interop descriptor in a MarshalByRefObject copy so that window data can be
        /// returned from the second domain.
        /// </summary>
        public static ModelessWindowDescriptorEx[] GetDataArray(Oracle.SmartView.Interop.SVRC.ModelessWindowDescriptor[] orig)
        {
            ModelessWindowDescriptorEx[] res = new ModelessWindowDescriptorEx[orig.Length];
            for (int i = 0; i < orig.Length; ++i)
                res[i] = new ModelessWindowDescriptorEx(orig[i]);
            return res;
        }
        public string Caption, ID;
    }

    internal class SVUIProviderInfo : MarshalByRefObject
    {
        public SVUIProviderInfo() {;}
        /// <summary>
        /// Copies every descriptor field and tags the copy with the GUID of the extension that
        /// supplied it.
        /// </summary>
        public SVUIProviderInfo(Oracle.SmartView.Interop.SVRC.UIProviderDescriptor descr, string extGUID)
        {
            extensionGUID=extGUID;
            activation=descr.activation;
            Caption=descr.Caption;
            CustomData=descr.CustomData;
            externalSource=descr.externalSource;
            progID=descr.progID;
            type=descr.type;
        }
        public string extensionGUID, Caption, CustomData, externalSource, progID;
        public Oracle.SmartView.Interop.SVRC.ActivationType activation;
        public Oracle.SmartView.Interop.SVRC.UserInterfaceType type;
    }

    public class SVExtActivator : ExtensionActivatorBase
    {
        /// <summary>
        /// Stays null until CreateObjectFromUnverifiedAssembly first runs, and every forwarding
        /// path checks it for null before use.
        /// </summary>
        private ExtensionActivatorBase _activatorUntrusted;
        private AppDomain _ad;
        /// <summary>
        /// Each entry pairs a substring matched against a requested assembly name with the DLL file
        /// name in the Smart View bin folder and the loaded assembly. The assembly stays null until
        /// the first successful load.
        /// </summary>
        private static KeyValuePair<string, KeyValuePair<string, Assembly>>[] AssemblyLookup = new KeyValuePair<string, KeyValuePair<string, Assembly>>[]{  
                new KeyValuePair<string, KeyValuePair<string, Assembly>>("DocumentFormat.OpenXml", new KeyValuePair<string, Assembly>("DocumentFormat.OpenXml.DLL", null))};

        private static string _strSvBinFolder;
        public SVExtActivator()
        {
            _activatorUntrusted = null;
            // Each instance adds its own handler to the current domain, so resolution of the
            // assemblies below works from construction onward.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(TypeResolveEventHandler);
        }

        /// <summary>
        /// Creates a fresh domain and builds an ExtensionActivatorBase there from the file that
        /// holds that type, returning a proxy to it.
        /// </summary>
        private object GetUntrustedActivator()
        {
            _ad = AppDomain.CreateDomain("SmartViewUnverified");
            return _ad.CreateInstanceFromAndUnwrap(typeof(ExtensionActivatorBase).Assembly.ManifestModule.FullyQualifiedName, typeof(ExtensionActivatorBase).FullName);
        }

        /// <summary>
        /// Caches the directory of the executing assembly on first read and reuses it for later
        /// reads.
        /// </summary>
        public static string SmartViewBinFolder {
            get
            {
                if (string.IsNullOrEmpty(_strSvBinFolder))
                {
                    _strSvBinFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
                return _strSvBinFolder;
            }
        }

        /// <summary>
        /// Returns the cached assembly for the first entry whose key occurs in name, loading it
        /// from the bin folder on first use. For example, a name starting "DocumentFormat.OpenXml,"
        /// loads DocumentFormat.OpenXml.DLL once and returns the same assembly afterwards.
        /// </summary>
        private Assembly GetAssembly(string name)
        {
            for (int i = 0; i < AssemblyLookup.Length; ++i)
                if (!string.IsNullOrEmpty(AssemblyLookup[i].Key) && name.Contains(AssemblyLookup[i].Key))
                {
                    if (null == AssemblyLookup[i].Value.Value)
                    {
                        try
                        {
                            Assembly assembly = Assembly.LoadFrom(Path.Combine(SmartViewBinFolder, AssemblyLookup[i].Value.Key));
                            string key = AssemblyLookup[i].Key;
                            string assemblyFile = AssemblyLookup[i].Value.Key;
                            AssemblyLookup[i] = new KeyValuePair<string, KeyValuePair<string, Assembly>>(key, new KeyValuePair<string, Assembly>(assemblyFile, assembly));
                        }
                        catch (Exception ex)
                        {
                            string strFail = string.Format("Smart View failed to load assembly {0}. {1}", AssemblyLookup[i].Value.Key, ex.Message);
                            TraceError(strFail);
                            Trace.WriteLine(strFail);
                            // Blanking the key makes the IsNullOrEmpty test skip this entry later,
                            // so a failed load is not retried. The loop then moves on and can end
                            // with null.
                            AssemblyLookup[i] = new KeyValuePair<string, KeyValuePair<string, Assembly>>(null, new KeyValuePair<string, Assembly>(null, null));
                            continue;
                        }
                    }

                    return AssemblyLookup[i].Value.Value;
                }

            return null;
        }

        private Assembly TypeResolveEventHandler(object sender, ResolveEventArgs args)
        {
            // Any name that contains the interop namespace is served by the already loaded interop
            // assembly. The activator's own assembly is matched only by an exact full name.
            if (args.Name.Contains("Oracle.SmartView.Interop.SVRC"))
                return typeof(IActivator).Assembly;
            else if (typeof(ExtensionActivatorBase).Assembly.FullName == args.Name)
                return typeof(ExtensionActivatorBase).Assembly;
            return GetAssembly(args.Name);
        }

        private ICollection<string> GetUntrustedExtIDs()
        {
            if (_activatorUntrusted == null)
                return EmptyStringArray;

            return _activatorUntrusted.GetExtensionIDs();
        }

        /// <summary>
        /// Returns null when extensions are not loaded for this process. Otherwise it returns base
        /// IDs followed by second-domain IDs, so 3 base and 2 second-domain IDs give an array of 5
        /// with the latter at indexes 3 and 4.
        /// </summary>
        public override string[] FindExtensions()
        {
            string[] trustedExts = null;
            if (LoadExtensionsForCurrentProcess())
            {
                ICollection<string> trusted = base.FindExtensions();
                ICollection<string> untrusted = GetUntrustedExtIDs();
                trustedExts = new string[trusted.Count + untrusted.Count];
                trusted.CopyTo(trustedExts, 0);
                untrusted.CopyTo(trustedExts,trusted.Count);
            }
            return trustedExts;
        }

        /// <summary>
        /// Returns true unless the process is named Outlook, compared without regard to case, and
        /// the current-user setting is not 1. Any exception yields false.
        /// </summary>
        public bool LoadExtensionsForCurrentProcess()
        {
            bool fLoadExts = false;
            try
            {
                bool bForceAddinLoading = (GetCurrentUserKeyLoadExtensionsFromOutlook() == 1);
                if (string.Compare(Process.GetCurrentProcess().ProcessName, "Outlook", true) != 0 || bForceAddinLoading)
                    fLoadExts = true;
            }
            catch (Exception ex)
            {
                TraceException("LoadExtensionsForCurrentProcess failed", ex);
            }

            return fLoadExts;
        }

        public override void StartExtensions(Oracle.SmartView.Interop.SVRC.SVConnOffice svc, Oracle.SmartView.Interop.SVRC.Connection[] connections)
        {
            // The second-domain activator is started with null arguments, so it receives neither
            // the connection object nor the connections.
            base.StartExtensions(svc, connections);
            if (_activatorUntrusted != null)
                _activatorUntrusted.StartExtensions(null, null);
        }

        internal override void StartExtension(SVExtensionInfo ext)
        {
            // An extension with no object in this domain is treated as hosted in the second domain
            // and handled there by GUID. If no second domain exists, the base handles it.
            if (ext.obj == null && _activatorUntrusted != null)
                _activatorUntrusted.StartExtensionByID(ext.descr.GUID);
            else
                base.StartExtension(ext);
        }
        internal override void StopExtension(SVExtensionInfo ext)
        {
            if (ext.obj == null && _activatorUntrusted != null)
                _activatorUntrusted.StopExtensionByID(ext.descr.GUID);
            else
                base.StopExtension(ext);
        }
        internal override void ShutDown(string extID)
        {
            base.ShutDown(extID);
            if (_activatorUntrusted != null)
            {
                try
                {
                    // Failures from the second domain are dropped, so the base shutdown, already
                    // done, stands either way.
                    _activatorUntrusted.ShutDown(extID);
                }
                catch (Exception)
                {}
            }
        }

        internal override IDictionary<string, SVExtensionInfo> GetExtensions(bool fForceLoadDisabled)
        {
            if (_activatorUntrusted == null)
                return base.GetExtensions(fForceLoadDisabled);

            // Starts from a copy of the base entries. For each second-domain entry it rebuilds a
            // local descriptor from separate name, description, version and GUID calls, and copies
            // only registrationID and path.
            Dictionary<string, SVExtensionInfo> dict = new Dictionary<string, SVExtensionInfo>(base.GetExtensions(fForceLoadDisabled));
            try
            {
                foreach (var ext in _activatorUntrusted.GetExtensions(fForceLoadDisabled))
                {
                    Oracle.SmartView.Interop.SVRC.SVExtensionDescriptor descr = new Oracle.SmartView.Interop.SVRC.SVExtensionDescriptor();
                    descr.Caption = _activatorUntrusted.GetExtName(ext.Key);
                    descr.Description = _activatorUntrusted.GetExtDescription(ext.Key);
                    descr.versionString = _activatorUntrusted.GetExtVersion(ext.Key);
                    descr.GUID = _activatorUntrusted.GetExtGuid(ext.Key);
                    SVExtensionInfo extInfo = new SVExtensionInfo();
                    extInfo.registrationID = ext.Value.registrationID;
                    extInfo.path = ext.Value.path;
                    extInfo.descr = descr;
                    // Add throws on a key that is already present. The empty catch below then
                    // returns the dictionary with the entries added so far.
                    dict.Add(ext.Key, extInfo);
                }
            }
            catch (Exception)
            { }

            return dict;
        }

        protected override object CreateObjectFromUnverifiedAssembly(string assemblyPath, string type, bool fExtension, ref bool fIsSafeForSecurityContext)
        {
            object obj = null;
            try{
                // Creates the second domain and its activator on first need and marks it with
                // SetUntrusted before any assembly is handed to it.
                if (_activatorUntrusted == null)
                {
                    _activatorUntrusted = (ExtensionActivatorBase)GetUntrustedActivator();
                    _activatorUntrusted.SetUntrusted();
                }

                // An extension is only registered there and null is returned. Other types are
                // created in the second domain and returned as a proxy, with the ref flag filled
                // by that call. Any failure is traced and null is returned.
                if (fExtension)
                    _activatorUntrusted.AddExtension(assemblyPath, type, null);
                else
                   obj = _activatorUntrusted.CreateObject(assemblyPath, type, false, false, false, ref fIsSafeForSecurityContext);
            }
            catch (Exception e)
            {
                TraceError(string.Format("Failed to load unverified assembly {0}: {1}", assemblyPath, e.Message));
            }

            return obj;
        }

        public override string RibbonString
        {
            get {
                // The second-domain string is appended after the base string.
                string res = base.RibbonString;
                if (_activatorUntrusted != null)
                    res += _activatorUntrusted.RibbonString;

                return res;
            }
        }

        public override ISVRibbonHandler GetRibbonHandler(ref string sEventID)
        {
            ISVRibbonHandler ribbonHandler = base.GetRibbonHandler(ref sEventID);
            // The second domain is asked only when the base has no handler for the event ID.
            // Errors from it are traced and leave null.
            if (ribbonHandler == null && _activatorUntrusted != null)
            {
                try
                {
                    ribbonHandler = _activatorUntrusted.GetRibbonHandler(ref sEventID);
                }
                catch (Exception e)
                {
                    TraceError("Failed to retrieve a ribbon handler from untrusted extension: " + e.Message);
                }
            }

            return ribbonHandler;
        }

        public override ModelessWindowDescriptor[] ModelessWindows
        {
            get
            {
                if (_activatorUntrusted != null)
                {
                    // Second-domain windows arrive in transport form and are converted back. They
                    // come first in the list, followed by the base windows.
                    List<ModelessWindowDescriptor> list = new List<ModelessWindowDescriptor>(ModelessWindowDescriptorEx.GetDataArray(_activatorUntrusted.ModelessWindowsSerialized));
                    list.AddRange(base.ModelessWindows);
                    return list.ToArray();
                }
                else
                    return base.ModelessWindows;
            }
        }

        public override string ShowUserControl(bool fShow, string controlID)
        {
            // The second domain is asked for an ID only when showing and the base found none. The
            // show or hide itself always runs in this instance.
            string dupID = GetUserControlID(fShow, controlID);
            if (fShow && _activatorUntrusted != null && string.IsNullOrEmpty(dupID))
                dupID = _activatorUntrusted.GetUserControlID(fShow, controlID);
            return DoShowUserControl(fShow, dupID);
        }

        internal override SVUIProviderInfo GetUIDescriptor(string id, ref bool fUntrusted)
        {
            try
            {
                // Only a KeyNotFoundException from the base leads to a second-domain lookup. An
                // exception thrown by that lookup leaves the method, because the later catch
                // covers only the try block. Other base failures, or no second domain, give null.
                return base.GetUIDescriptor(id, ref fUntrusted);
            }
            catch (KeyNotFoundException)
            {
                if (_activatorUntrusted != null)
                    return _activatorUntrusted.GetUIDescriptor(id, ref fUntrusted);
            }
            catch (Exception)
            { }

            return null;
        }
    }
    #endregion Verified part
}
