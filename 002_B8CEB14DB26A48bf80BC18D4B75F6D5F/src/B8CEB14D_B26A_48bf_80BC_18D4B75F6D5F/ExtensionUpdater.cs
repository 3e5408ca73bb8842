using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using Oracle.SmartView.Interop.SVRC;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    /// <summary>
    /// Update settings of the Extensions page (kept as "1"/"0" strings beside the extension list in
    /// the registry), the provider's update list, and downloading, installing and removing
    /// extension packages.
    /// </summary>
    internal class ExtensionUpdater
    {
        private static readonly string PATH_EXTENSIONS = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Oracle\\SmartView\\Extensions");
        private readonly ExtensionActivatorBase _activator;

        public ExtensionUpdater(ExtensionActivatorBase activator)
        {
            _activator = activator;
        }

        #region Settings
        private static string GetSetting(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ExtensionConfig.REG_KEY_STRING))
                return key == null ? string.Empty : Convert.ToString(key.GetValue(name, string.Empty));
        }

        private static void SetSetting(string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ExtensionConfig.REG_KEY_STRING))
                key.SetValue(name, value ?? string.Empty);
        }

        public bool CheckOnStartup
        {
            get { return GetSetting(ExtensionConfig.REG_OPT_UPD_ON_STARTUP) == "1"; }
            set { SetSetting(ExtensionConfig.REG_OPT_UPD_ON_STARTUP, value ? "1" : "0"); }
        }

        public bool InstallerLogEnabled
        {
            get { return GetSetting(ExtensionConfig.REG_OPT_INSTALLER_LOG) == "1"; }
            set { SetSetting(ExtensionConfig.REG_OPT_INSTALLER_LOG, value ? "1" : "0"); }
        }

        public bool DoNotShowAlerts
        {
            get { return GetSetting(ExtensionConfig.REG_OPT_DO_NOT_SHOW_EXTENSION_ALERTS) == "1"; }
            set { SetSetting(ExtensionConfig.REG_OPT_DO_NOT_SHOW_EXTENSION_ALERTS, value ? "1" : "0"); }
        }

        public bool UseOverrideUrl
        {
            get { return GetSetting(ExtensionConfig.REG_OPT_USE_OVERRIDE_URL) == "1"; }
            set { SetSetting(ExtensionConfig.REG_OPT_USE_OVERRIDE_URL, value ? "1" : "0"); }
        }

        public string OverrideUrl
        {
            get { return GetSetting(ExtensionConfig.REG_OPT_OVERRIDE_URL); }
            set { SetSetting(ExtensionConfig.REG_OPT_OVERRIDE_URL, value); }
        }
        #endregion

        #region Locations
        /// <summary>
        /// Downloaded packages waiting to be installed, one folder per extension GUID.
        /// </summary>
        public string UpdatesPath
        {
            get { return Path.Combine(PATH_EXTENSIONS, "Updates"); }
        }

        public string InstallationsPath
        {
            get { return Path.Combine(PATH_EXTENSIONS, "Installations"); }
        }

        /// <summary>
        /// The provider's update list: the override URL when it is in use, else the workspace URL
        /// the connector knows.
        /// </summary>
        public string GetSharedServicesUrl()
        {
            if (UseOverrideUrl && !string.IsNullOrEmpty(OverrideUrl))
                return OverrideUrl;
            return ((ISVConnector)new SVConnectorClass()).descriptor.WorkspaceURL;
        }

        /// <summary>
        /// Resolves a server-relative location against the host of the provider's update list.
        /// </summary>
        public string GetURL(string location)
        {
            return new Uri(new Uri(GetSharedServicesUrl()), location).ToString();
        }
        #endregion

        #region Update list
        private static byte[] Fetch(string location)
        {
            Uri uri = new Uri(location);
            if (uri.IsFile)
                return File.ReadAllBytes(uri.LocalPath);
            string responseHeader;
            byte[] response = ((ISVConnector5)new SVConnectorClass()).SendHttpRequest4(uri.ToString(), "GET", null, string.Empty, out responseHeader);
            string status = Util.GetStatusCode(responseHeader);
            if (status != "200")
                throw new System.Net.WebException("HTTP " + status + " for " + location);
            return response;
        }

        public XmlDocument GetProviderExtensionUpdateListXml()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(System.Text.Encoding.UTF8.GetString(Fetch(GetSharedServicesUrl())));
                return doc;
            }
            catch (Exception e)
            {
                if (_activator != null)
                    _activator.TraceException("Failed to get the provider update list", e);
                return null;
            }
        }

        /// <summary>
        /// Downloads, into the updates folder, every package of the provider's list that is newer
        /// than the installed extension with the same id. Returns false when the list can't be had.
        /// </summary>
        public bool CheckAndDownload(ref bool foundNewPackage, bool fSilent, bool fInstall)
        {
            XmlDocument doc = GetProviderExtensionUpdateListXml();
            if (doc == null || _activator == null)
                return false;
            IDictionary<string, SVExtensionInfo> extMap = _activator.GetExtensions(true);
            foreach (XmlElement node in doc.GetElementsByTagName("extension"))
            {
                SVExtensionInfo info;
                string location = node.GetAttribute("location");
                if (!extMap.TryGetValue(node.GetAttribute("id"), out info) || string.IsNullOrEmpty(location) ||
                    ExtensionConfig.CompareExtensionVersions(info.descr.versionString, node.GetAttribute("version")) >= 0)
                    continue;
                info.installationPath = location.Contains("://") ? location : GetURL(location);
                string path;
                bool fIsMSI;
                if (DownloadInstallationPackageEx(info, out path, out fIsMSI, true))
                {
                    foundNewPackage = true;
                    if (fInstall)
                        RunInstallationPackage(info.descr.GUID, path, fIsMSI, info.msiOptions);
                }
            }
            return true;
        }
        #endregion

        #region Install and remove
        /// <summary>
        /// Downloads the package at info.installationPath into the updates folder (fAskDirectory)
        /// or into a download folder for the user to run; an answer other than 200 fails it and
        /// leaves no folder behind.
        /// </summary>
        public bool DownloadInstallationPackageEx(SVExtensionInfo info, out string path, out bool fIsMSI, bool fAskDirectory)
        {
            path = string.Empty;
            fIsMSI = false;
            try
            {
                byte[] package = Fetch(info.installationPath);
                string folder = fAskDirectory ? Path.Combine(UpdatesPath, info.descr.GUID) : Path.Combine(Path.GetTempPath(), "SmartViewDownloads");
                Directory.CreateDirectory(folder);
                path = Path.Combine(folder, Path.GetFileName(new Uri(info.installationPath).LocalPath));
                File.WriteAllBytes(path, package);
                fIsMSI = string.Equals(Path.GetExtension(path), ".msi", StringComparison.OrdinalIgnoreCase);
                return true;
            }
            catch (Exception e)
            {
                if (_activator != null)
                    _activator.TraceException("Download of " + info.installationPath + " failed", e);
                return false;
            }
        }

        /// <summary>
        /// An .msi runs through the Windows installer; an extension package is unpacked into the
        /// installed extensions and its Install is called.
        /// </summary>
        public bool RunInstallationPackage(string guid, string path, bool fIsMSI, string msiOptions)
        {
            try
            {
                if (fIsMSI)
                {
                    string log = InstallerLogEnabled ? " /l*v \"" + Path.ChangeExtension(path, ".log") + "\"" : string.Empty;
                    Process p = Process.Start("msiexec", "/i \"" + path + "\" " + msiOptions + log);
                    p.WaitForExit();
                    return p.ExitCode == 0;
                }
                Packer packer = new Packer();
                bool fOK = packer.SavePackage(path) && packer.UnpackAndInstall().Length > 0;
                Directory.Delete(Path.GetDirectoryName(path), true);
                return fOK;
            }
            catch (Exception e)
            {
                if (_activator != null)
                    _activator.TraceException("Installation of " + path + " failed", e);
                return false;
            }
        }

        public bool IsMsi(SVExtensionInfo info)
        {
            bool fRunnable;
            return !Packer.IsPackage(info.path, out fRunnable);
        }

        /// <summary>
        /// An installed .msi is removed by the Windows installer, not here; the caller then deletes
        /// its registration, so nothing is kept for it.
        /// </summary>
        public void MarkInstallationForRemoval(string guid, string path)
        {
        }

        public void DeleteKey(string guid)
        {
            Registry.CurrentUser.DeleteSubKeyTree(ExtensionConfig.REG_KEY_STRING + "\\" + guid, false);
        }
        #endregion
    }
}
