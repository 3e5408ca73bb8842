/*
 * Keeps the core's set of extension objects. It reads registrations from the current user's
 * registry, installs pending update packages, loads each assembly, creates its extension class and
 * keeps the result by registration id. StartExtensions only sees what FindExtensions or
 * AddExtension has put in the map: it starts each enabled entry, collects its UI providers and
 * passes on the open connections, and ShutDown stops entries and closes their windows. Building
 * RibbonString also fills the control-id-to-handler map that GetRibbonHandler reads when a ribbon
 * callback arrives. _fUntrusted switches the untrusted side: no package installation, no assembly
 * verification, and no security-context flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Oracle.SmartView.Interop.SVRC;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    /// <summary>
    /// Keeps the registered extensions (HKCU\&lt;ExtensionConfig.REG_KEY_STRING&gt;\&lt;id&gt; with the
    /// values Path, Type and Enabled, plus the installed packages), loads their assemblies, starts
    /// and stops them, and hands their ribbon markup, ribbon handlers and windows to the core.
    /// </summary>
    public class ExtensionActivatorBase : MarshalByRefObject, IActivator
    {
        internal const string REG_VAL_PATH = "Path";
        internal const string REG_VAL_TYPE = "Type";
        internal const string REG_VAL_ENABLED = "Enabled";
        internal const string REG_VAL_LOAD_FROM_OUTLOOK = "LoadExtensionsFromOutlook";
        /// <summary>
        /// One shared empty array stands in for a missing registry key or folder, so the loops
        /// below run zero times instead of testing for null.
        /// </summary>
        protected static readonly string[] EmptyStringArray = new string[0];

        /// <summary>
        /// Static, so every activator in the process shares it; StartExtensions overwrites it with
        /// the application of the service it was given.
        /// </summary>
        private static object _app;
        /// <summary>
        /// Keyed by registration id and case-insensitive, so ids that differ only in case fall on
        /// one entry and the later AddExtension replaces the earlier.
        /// </summary>
        private readonly Dictionary<string, SVExtensionInfo> _extensions = new Dictionary<string, SVExtensionInfo>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, SVUIProviderInfo> _uiProviders = new Dictionary<string, SVUIProviderInfo>();
        /// <summary>
        /// Maps each tab, group, item and sub-item id from RibbonString to the handler that
        /// produced it; unlike _extensions this lookup is case-sensitive.
        /// </summary>
        private readonly Dictionary<string, ISVRibbonHandler> _ribbonHandlers = new Dictionary<string, ISVRibbonHandler>();
        /// <summary>
        /// Open modeless windows by UI provider progID; an entry leaves the map when its form
        /// closes.
        /// </summary>
        private readonly Dictionary<string, Form> _userControls = new Dictionary<string, Form>();
        private SVConnOffice _svc;
        private bool _fUntrusted;

        public ExtensionActivatorBase()
        {
            // The last activator constructed is the one ExtensionConfig reaches.
            ExtensionConfig._activator = this;
        }

        public override object InitializeLifetimeService()
        {
            // A null lease gives this remoted object an unlimited lifetime, so it is not collected
            // while the core still holds a proxy to it across domains.
            return null;
        }

        /// <summary>
        /// The spreadsheet application the core runs in, taken from the core when first asked.
        /// </summary>
        public static object App
        {
            get
            {
                // Filled lazily from a new service object when asked before StartExtensions has
                // set it.
                if (_app == null)
                    _app = ((ISVConnOffice)new SVConnOfficeClass()).GetOfficeApplication();
                return _app;
            }
        }

        public static void ReleaseComObjectsIfAny(params object[] objs)
        {
            foreach (object o in objs)
            {
                // Null and plain managed objects are skipped; each COM object has its runtime
                // wrapper released once.
                if (o != null && Marshal.IsComObject(o))
                    Marshal.ReleaseComObject(o);
            }
        }

        #region Registration
        private static RegistryKey OpenExtensionsKey(bool fWrite)
        {
            // Writing creates the key when absent; reading returns null when it is absent, which
            // every reader here checks.
            return fWrite ? Registry.CurrentUser.CreateSubKey(ExtensionConfig.REG_KEY_STRING) : Registry.CurrentUser.OpenSubKey(ExtensionConfig.REG_KEY_STRING);
        }

        /// <summary>
        /// The registered extensions as { id, assembly path, type }.
        /// </summary>
        private static List<string[]> Registrations()
        {
            List<string[]> list = new List<string[]>();
            // Subkeys without a Path value are skipped; Type may come back null. Example: subkey
            // "abc" with Path "C:\x.dll" and no Type gives { "abc", "C:\x.dll", null }.
            using (RegistryKey key = OpenExtensionsKey(false))
                foreach (string regID in key == null ? EmptyStringArray : key.GetSubKeyNames())
                    using (RegistryKey ext = key.OpenSubKey(regID))
                        if (ext != null && !string.IsNullOrEmpty(ext.GetValue(REG_VAL_PATH) as string))
                            list.Add(new[] { regID, (string)ext.GetValue(REG_VAL_PATH), ext.GetValue(REG_VAL_TYPE) as string });
            return list;
        }

        public bool IsExtensionEnabled(string regID)
        {
            using (RegistryKey key = OpenExtensionsKey(false))
            using (RegistryKey ext = key == null || string.IsNullOrEmpty(regID) ? null : key.OpenSubKey(regID))
                return ext == null || Convert.ToInt32(ext.GetValue(REG_VAL_ENABLED, 1)) != 0;
        }

        public void EnableExtension(bool fEnable, string regID)
        {
            // Creates the key and subkey when needed, so an extension can be disabled before it
            // has any other registration values.
            using (RegistryKey key = OpenExtensionsKey(true))
            using (RegistryKey ext = key.CreateSubKey(regID))
                ext.SetValue(REG_VAL_ENABLED, fEnable ? 1 : 0, RegistryValueKind.DWord);
        }

        protected int GetCurrentUserKeyLoadExtensionsFromOutlook()
        {
            // 0 when the key or the value is missing.
            using (RegistryKey key = OpenExtensionsKey(false))
                return key == null ? 0 : Convert.ToInt32(key.GetValue(REG_VAL_LOAD_FROM_OUTLOOK, 0));
        }
        #endregion

        #region Finding and loading
        public virtual string[] FindExtensions()
        {
            if (!_fUntrusted)
            {
                // Packages an automatic update downloaded into the updates folder are installed first.
                ExtensionUpdater upd = new ExtensionUpdater(this);
                // Each subfolder of the updates folder is named by an extension GUID and passed as
                // that id; a file counts as .msi by a case-insensitive extension check, and no
                // installer options are given.
                foreach (string dir in Directory.Exists(upd.UpdatesPath) ? Directory.GetDirectories(upd.UpdatesPath) : EmptyStringArray)
                    foreach (string pkg in Directory.GetFiles(dir))
                        upd.RunInstallationPackage(Path.GetFileName(dir), pkg, string.Equals(Path.GetExtension(pkg), ".msi", StringComparison.OrdinalIgnoreCase), string.Empty);
                new Packer().UnpackAndInstall();
            }

            // Registry entries are loaded before installed packages, so a package under the same
            // registration id replaces the registry entry in the map.
            foreach (string[] reg in Registrations())
                if (IsExtensionEnabled(reg[0]))
                    AddExtension(reg[1], reg[2], reg[0]);
            foreach (SVExtensionInfo pkg in Packer.GetInstalledExtensions())
            {
                if (IsExtensionEnabled(pkg.registrationID))
                    AddExtension(pkg.path, (string)pkg.obj, pkg.registrationID);
            }
            // Holds disabled extensions too only if GetExtensions(true) loaded them earlier; this
            // method itself adds only enabled ones.
            return GetExtensionIDs();
        }

        public string[] GetExtensionIDs()
        {
            return _extensions.Keys.ToArray();
        }

        internal void SetUntrusted()
        {
            _fUntrusted = true;
        }

        /// <summary>
        /// Loads the extension object and keeps it under its registration id (the descriptor GUID
        /// when no id is given). An unverified assembly goes to the untrusted side, which keeps it.
        /// </summary>
        public void AddExtension(string assemblyPath, string type, string regID)
        {
            try
            {
                bool fSafe = false;
                // fVerify is true only on the trusted side; the fourth flag is not read by
                // CreateObject.
                object obj = CreateObject(assemblyPath, type, true, !_fUntrusted, false, ref fSafe);
                if (obj == null)
                    return;
                SVExtensionInfo info = new SVExtensionInfo();
                info.obj = obj;
                // An object that does not implement ISVConnExtension throws here and, like any
                // load failure, is only traced, leaving no entry.
                info.descr = ((ISVConnExtension)obj).descriptor;
                info.path = assemblyPath;
                info.registrationID = string.IsNullOrEmpty(regID) ? info.descr.GUID : regID;
                info.fIsSafeForSecurityContextPassing = fSafe;
                // Read again under the final id, since an id taken from the descriptor GUID may
                // have its own Enabled value.
                info.fEnabled = IsExtensionEnabled(info.registrationID);
                _extensions[info.registrationID] = info;
            }
            catch (Exception e)
            {
                TraceException("Failed to load extension " + assemblyPath, e);
            }
        }

        /// <summary>
        /// An assembly counts as verified when it was built against the interop assembly this
        /// activator uses, so its interop types are the same ones.
        /// </summary>
        internal static bool IsVerified(string assemblyPath)
        {
            // The full name includes version and public key token, so an assembly built against
            // another build of the interop assembly does not match.
            string interop = typeof(IActivator).Assembly.FullName;
            try
            {
                // The reflection-only load runs none of the assembly's code; a missing or bad file
                // throws and counts as unverified.
                return Assembly.ReflectionOnlyLoadFrom(assemblyPath).GetReferencedAssemblies().Any(a => a.FullName == interop);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public object CreateObject(string assemblyPath, string type, bool fExtension, bool fVerify, bool fUnused, ref bool fIsSafeForSecurityContext)
        {
            if (fVerify && !IsVerified(assemblyPath))
                return CreateObjectFromUnverifiedAssembly(assemblyPath, type, fExtension, ref fIsSafeForSecurityContext);

            Assembly asm = Assembly.LoadFrom(assemblyPath);
            Type t = string.IsNullOrEmpty(type) ? null : asm.GetType(type);
            // With no type name, or one not found, the first public concrete class implementing
            // ISVConnExtension is used; for a non-extension object a missing type yields null.
            if (t == null && fExtension)
                t = asm.GetTypes().FirstOrDefault(x => x.IsPublic && x.IsClass && !x.IsAbstract && typeof(ISVConnExtension).IsAssignableFrom(x));
            // Set only on this path; the unverified path leaves the flag to its override.
            fIsSafeForSecurityContext = !_fUntrusted;
            // Activator.CreateInstance needs a public parameterless constructor.
            return t == null ? null : Activator.CreateInstance(t);
        }

        protected virtual object CreateObjectFromUnverifiedAssembly(string assemblyPath, string type, bool fExtension, ref bool fIsSafeForSecurityContext)
        {
            TraceError("Unverified assembly not loaded: " + assemblyPath);
            return null;
        }

        internal virtual IDictionary<string, SVExtensionInfo> GetExtensions(bool fForceLoadDisabled)
        {
            // Loads registered entries not yet in the map, disabled ones included (their fEnabled
            // is false), so the updater can compare versions of every registration.
            if (fForceLoadDisabled)
                foreach (string[] reg in Registrations())
                    if (!_extensions.ContainsKey(reg[0]))
                        AddExtension(reg[1], reg[2], reg[0]);
            // The live map is returned, not a copy.
            return _extensions;
        }

        private SVExtensionInfo GetExt(string key)
        {
            // Throws KeyNotFoundException for an unknown id, and so do the four getters below.
            return _extensions[key];
        }

        public string GetExtName(string key) { return GetExt(key).descr.Caption; }
        public string GetExtDescription(string key) { return GetExt(key).descr.Description; }
        public string GetExtVersion(string key) { return GetExt(key).descr.versionString; }
        public string GetExtGuid(string key) { return GetExt(key).descr.GUID; }
        #endregion

        #region Start and stop
        public virtual void StartExtensions(SVConnOffice svc, Connection[] connections)
        {
            // Without a service object a new one is created, so tracing and StartUp always have a
            // target.
            _svc = svc ?? new SVConnOfficeClass();
            _app = ((ISVConnOffice)_svc).GetOfficeApplication();
            // A snapshot, so entries added to the map while extensions start do not break the
            // loop.
            foreach (SVExtensionInfo ext in _extensions.Values.ToArray())
            {
                if (!ext.fEnabled)
                    continue;
                StartExtension(ext);
                // Connections are still passed on when StartUp threw, because StartExtension
                // traces rather than rethrows.
                if (connections != null && ext.obj != null)
                    foreach (Connection c in connections)
                        ((ISVConnExtension)ext.obj).OnDataSourceConnection(c, true);
            }
        }

        internal virtual void StartExtension(SVExtensionInfo ext)
        {
            try
            {
                ISVConnExtension obj = (ISVConnExtension)ext.obj;
                obj.StartUp(_svc);
                foreach (UIProviderDescriptor ui in obj.UIControls ?? new UIProviderDescriptor[0])
                    _uiProviders[ui.progID] = new SVUIProviderInfo(ui, ext.descr.GUID);
            }
            catch (Exception e)
            {
                TraceException("Failed to start extension " + ext.registrationID, e);
            }
        }

        internal virtual void StopExtension(SVExtensionInfo ext)
        {
            try
            {
                ((ISVConnExtension)ext.obj).ShutDown();
            }
            catch (Exception e)
            {
                TraceException("Failed to stop extension " + ext.registrationID, e);
            }
        }

        public void StartExtensionByID(string guid)
        {
            // Matches the descriptor GUID, not the registration id, so every entry registered with
            // that GUID is started.
            foreach (SVExtensionInfo ext in _extensions.Values.Where(x => x.descr.GUID == guid))
                StartExtension(ext);
        }

        public void StopExtensionByID(string guid)
        {
            foreach (SVExtensionInfo ext in _extensions.Values.Where(x => x.descr.GUID == guid))
                StopExtension(ext);
        }

        /// <summary>
        /// The core's shutdown: stops every started extension.
        /// </summary>
        public void ShutDownExtensions()
        {
            ShutDown(string.Empty);
        }

        /// <summary>
        /// Stops one extension, or all of them when no id is given.
        /// </summary>
        internal virtual void ShutDown(string extID)
        {
            // An empty id matches every entry; otherwise either the registration id or the
            // descriptor GUID matches.
            foreach (SVExtensionInfo ext in _extensions.Values.Where(x => string.IsNullOrEmpty(extID) || x.registrationID == extID || x.descr.GUID == extID))
                if (ext.obj != null)
                    StopExtension(ext);
            // All windows close whatever extID is; the copy is needed because each FormClosed
            // handler removes its entry from _userControls.
            foreach (Form f in _userControls.Values.ToList())
                f.Close();
            _userControls.Clear();
        }
        #endregion

        #region Ribbon
        private static string RibbonElement(object type)
        {
            // Matched by substring of the upper-cased enum name, first hit in table order;
            // ITEM_TYPE_SPLIT_BUTTON contains "SPLIT" and gives splitButton, ITEM_TYPE_MENU_BUTTON
            // gives menu, and anything unmatched becomes button.
            string t = type.ToString().ToUpperInvariant();
            string[][] map = { new[] { "EDIT", "editBox" }, new[] { "CHECK", "checkBox" }, new[] { "TOGGLE", "toggleButton" }, new[] { "SPLIT", "splitButton" },
                new[] { "MENU", "menu" }, new[] { "SEPARATOR", "separator" }, new[] { "LABEL", "labelControl" }, new[] { "COMBO", "comboBox" }, new[] { "DROP", "dropDown" } };
            foreach (string[] m in map)
                if (t.Contains(m[0]))
                    return m[1];
            return "button";
        }

        /// <summary>
        /// Ribbon markup of the started extensions: one tab per tab id, its groups and their items.
        /// Each control id is kept with the handler that answers its callbacks.
        /// </summary>
        public virtual string RibbonString
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Each read rebuilds the whole markup and registers the handlers again,
                // overwriting ids already seen.
                foreach (SVExtensionInfo ext in _extensions.Values.Where(x => x.obj != null && x.fEnabled))
                {
                    ISVRibbonHandler handler = ((ISVConnExtension)ext.obj).RibbonHandler;
                    if (handler == null)
                        continue;
                    RibbonGroup[] groups;
                    RibbonItem[] items;
                    handler.GetRibbonDescriptor(out groups, out items);
                    // Groups are gathered into tabs by tabID in first-seen order; items whose
                    // groupID matches none of the groups are left out.
                    foreach (var tab in (groups ?? new RibbonGroup[0]).GroupBy(g => g.tabID))
                    {
                        // GetLabel, GetVisible, GetEnabled and OnAction are callback names the
                        // core sends back, and the control id in each callback resolves through
                        // GetRibbonHandler.
                        sb.AppendFormat("<tab id=\"{0}\" getLabel=\"GetLabel\" getVisible=\"GetVisible\">", tab.Key);
                        _ribbonHandlers[tab.Key] = handler;
                        foreach (RibbonGroup g in tab)
                        {
                            sb.AppendFormat("<group id=\"{0}\" getLabel=\"GetLabel\">", g.groupID);
                            _ribbonHandlers[g.groupID] = handler;
                            foreach (RibbonItem i in (items ?? new RibbonItem[0]).Where(i => i.groupID == g.groupID))
                            {
                                sb.AppendFormat("<{0} id=\"{1}\" getLabel=\"GetLabel\" getEnabled=\"GetEnabled\" onAction=\"OnAction\"/>", RibbonElement(i.type), i.ID);
                                _ribbonHandlers[i.ID] = handler;
                                foreach (RibbonMenuItem child in SubItems(handler as ISVRibbonHandler2, i))
                                    _ribbonHandlers[child.ID] = handler;
                            }
                            sb.Append("</group>");
                        }
                        sb.Append("</tab>");
                    }
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// The items of a split or menu button, whose clicks go to the same handler as the button.
        /// </summary>
        private static RibbonMenuItem[] SubItems(ISVRibbonHandler2 handler, RibbonItem item)
        {
            RibbonElement element;
            RibbonMenuItem[] items = null;
            // Only handlers that also implement ISVRibbonHandler2 describe sub-items; any other
            // handler or item type gives an empty array.
            if (handler != null && item.type == RIBBON_ITEM_TYPE.ITEM_TYPE_SPLIT_BUTTON)
                handler.GetSplitButton(item.ID, out element, out items);
            else if (handler != null && item.type == RIBBON_ITEM_TYPE.ITEM_TYPE_MENU_BUTTON)
                handler.GetMenuButton(item.ID, out element, out items);
            return items ?? new RibbonMenuItem[0];
        }

        public virtual ISVRibbonHandler GetRibbonHandler(ref string sEventID)
        {
            if (_ribbonHandlers.Count == 0)
            {
                // The markup is built only for its side effect of filling _ribbonHandlers when a
                // callback comes before any ribbon was requested.
                string unused = RibbonString;
            }
            ISVRibbonHandler handler;
            // A null id is looked up as the empty string; unknown ids give null. sEventID is never
            // changed.
            return _ribbonHandlers.TryGetValue(sEventID ?? string.Empty, out handler) ? handler : null;
        }
        #endregion

        #region Windows and user controls
        internal ModelessWindowDescriptorEx[] ModelessWindowsSerialized
        {
            get { return ModelessWindowDescriptorEx.GetDataArray(ModelessWindows); }
        }

        /// <summary>
        /// The user controls of the started extensions that the core can open as windows.
        /// </summary>
        public virtual ModelessWindowDescriptor[] ModelessWindows
        {
            get
            {
                // One descriptor per UI provider collected when extensions started; stopping an
                // extension does not remove its providers.
                return _uiProviders.Values.Select(u => new ModelessWindowDescriptor { Caption = u.Caption, ID = u.progID }).ToArray();
            }
        }

        internal virtual SVUIProviderInfo GetUIDescriptor(string id, ref bool fUntrusted)
        {
            // Throws for an unknown id; the caller learns from fUntrusted which side answered.
            SVUIProviderInfo info = _uiProviders[id];
            fUntrusted = _fUntrusted;
            return info;
        }

        internal string GetUserControlID(bool fShow, string controlID)
        {
            // Showing needs a known provider and hiding needs an open window; any other case gives
            // the empty string, which DoShowUserControl treats as nothing to do.
            if (fShow)
                return _uiProviders.ContainsKey(controlID) ? controlID : string.Empty;
            return _userControls.ContainsKey(controlID) ? controlID : string.Empty;
        }

        public virtual string ShowUserControl(bool fShow, string controlID)
        {
            return DoShowUserControl(fShow, GetUserControlID(fShow, controlID));
        }

        /// <summary>
        /// Shows the extension's user control in a modeless window, or closes it. Returns the id
        /// of the control shown, or an empty string.
        /// </summary>
        protected string DoShowUserControl(bool fShow, string id)
        {
            Form form;
            if (string.IsNullOrEmpty(id))
                return string.Empty;
            if (!fShow)
            {
                if (_userControls.TryGetValue(id, out form))
                {
                    _userControls.Remove(id);
                    form.Close();
                }
                // The id is returned even when no window was open.
                return id;
            }
            // An open window is reused and just shown again; a new one is built only when none
            // exists.
            if (!_userControls.TryGetValue(id, out form))
            {
                SVUIProviderInfo ui = _uiProviders[id];
                SVExtensionInfo ext = _extensions.Values.First(x => x.descr.GUID == ui.extensionGUID);
                // The control comes from the extension's own assembly by progID; a missing type
                // gives null, and then the empty string is returned.
                Control ctl = (Control)ext.obj.GetType().Assembly.CreateInstance(ui.progID);
                if (ctl == null)
                    return string.Empty;
                // The window's client area starts at the control's own size, and Fill docking then
                // keeps the control matched to the window.
                form = new Form { Text = ui.Caption, ClientSize = ctl.Size };
                ctl.Dock = DockStyle.Fill;
                form.Controls.Add(ctl);
                // A window the user closes leaves the map, so the next show builds a fresh
                // control.
                form.FormClosed += (s, e) => _userControls.Remove(id);
                _userControls[id] = form;
            }
            form.Show();
            return id;
        }
        #endregion

        #region Tracing
        public void TraceMessage(string message, TraceLevel level)
        {
            try
            {
                ((ISVConnOffice)(_svc ?? new SVConnOfficeClass())).Trace(message, level);
            }
            catch (Exception)
            {
                // Used when the core cannot be reached, so tracing itself never throws.
                System.Diagnostics.Trace.WriteLine(message);
            }
        }

        public void TraceError(string message)
        {
            TraceMessage(message, TraceLevel.TRACE_ERROR);
        }

        public void TraceException(string message, Exception e)
        {
            // Only the exception message is kept, not its type or stack.
            TraceError(message + ": " + e.Message);
        }
        #endregion
    }
}
