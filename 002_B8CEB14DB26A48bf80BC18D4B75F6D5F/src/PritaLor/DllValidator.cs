/*
 * Checks and changes the COM registration of a fixed list of .NET assemblies by running RegAsm
 * from the runtime directory of the CLR executing this code. The constructor stores a target
 * folder and a "name|action" argument pair, then refills the static SupportedFileList, which every
 * instance shares. RegisterUnRegisterDll acts on the single named entry. ValidateRegistration
 * walks all entries, reads HKEY_CLASSES_ROOT through their ProgID and CLSID keys, and registers
 * any entry whose lookup comes back empty. RegAsm runs through the runas verb and is waited on,
 * and exit code 0 counts as success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Runtime.InteropServices;
namespace PritaLor
{
    class DllValidator
    {
        /// <summary>
        /// Static and keyed by file name with a case-insensitive comparer, so a second DllValidator
        /// clears and rebuilds the same dictionary.
        /// </summary>
        public static Dictionary<string, FileDetails> SupportedFileList = new Dictionary<string, FileDetails>(StringComparer.OrdinalIgnoreCase);

        #region Members
        private bool m_b64Bit;
        /// <summary>
        /// Replaced by the constructor argument. Only its folder part is used, through
        /// Path.GetDirectoryName, so a trailing backslash keeps the last folder: "...\bin\" gives
        /// "...\bin".
        /// </summary>
        private string m_sTargetDirectry = @"C:\Oracle\SmartView\bin\";
        /// <summary>
        /// Folder of the running CLR, so the RegAsm.EXE found there matches this process's runtime
        /// and bitness.
        /// </summary>
        private string m_sNetFrameworkPath = RuntimeEnvironment.GetRuntimeDirectory();
        private string sItemName = string.Empty;
        private string sRegister=string.Empty;
        #endregion

        #region Constructor
        /// <summary>
        /// sArgs must hold at least one '|'. "Profiler.dll|Unregister" gives item "Profiler.dll"
        /// and action "Unregister". A string without '|' makes arrArgs[1] throw
        /// IndexOutOfRangeException.
        /// </summary>
        public DllValidator(string sTargetPath, string sArgs)
        {
            m_b64Bit = Environment.Is64BitProcess;
            m_sTargetDirectry = sTargetPath;
            string[] arrArgs = sArgs.Split('|');
            sItemName = arrArgs[0];
            sRegister = arrArgs[1];
            InitDefaultData();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Each entry pairs a file name with the ProgID used by the registry check and an sType
        /// that selects how RegisterDlls registers it; all three entries here are "regasm".
        /// FileDetails is assigned field by field without new, so it is a value type and each Add
        /// stores the fields set just before it. Clear runs first so repeated construction does not
        /// throw on duplicate keys.
        /// </summary>
        private void InitDefaultData()
        {
            //Update this list for any change in list of DLLs
            SupportedFileList.Clear();
            FileDetails fileDetails;
            fileDetails.sFileProgID = "PritaLor.PritaLor";
            fileDetails.sFileRegPath = "";
            fileDetails.sFileRegID = "{2D151255-AB01-39DA-B7EA-3F8471879588}";
            fileDetails.sType = "regasm";
            SupportedFileList.Add("PritaLor.dll", fileDetails);
            
            fileDetails.sFileProgID = "Profiler.ProfilerImpl";
            fileDetails.sFileRegPath = "";
            fileDetails.sFileRegID = "{5D0E3F0E-16E1-4318-A790-5D74495AFB0F}";
            fileDetails.sType = "regasm";
            SupportedFileList.Add("Profiler.dll", fileDetails);
            
            fileDetails.sFileProgID = "HsSpread.SpreadingLogic";
            fileDetails.sFileRegPath = "";
            fileDetails.sFileRegID = "{0A9060A3-97D7-47D9-A112-CF586EAE815A}";
            fileDetails.sType = "regasm";
            SupportedFileList.Add("HsSpread.dll", fileDetails);

        }

        /// <summary>
        /// Returns "Failed" only when the named entry's RegAsm run fails. A successful run, or a
        /// name not in the list, returns an empty string.
        /// </summary>
        public string RegisterUnRegisterDll()
        {
            string sMessage = string.Empty;
            foreach (KeyValuePair<string, FileDetails> kvp in SupportedFileList)
            {
                // Compared with ==, which is case-sensitive unlike the dictionary's comparer, so
                // sItemName must match the listed spelling exactly.
                if (sItemName == kvp.Key)
                {
                    string sBinFolder = Path.GetDirectoryName(m_sTargetDirectry);
                    bool bSuccess = false;
                    // Only the exact text "Unregister" unregisters; any other second argument,
                    // including an empty one, registers.
                    if (sRegister == "Unregister")
                    {
                        bSuccess = UnRegisterDotNetAssembly(kvp.Key, sBinFolder, m_sNetFrameworkPath);
                    }
                    else
                    {
                        bSuccess = RegisterDotNetAssembly(kvp.Key, sBinFolder, m_sNetFrameworkPath);

                    }
                    if (!bSuccess)
                    {
                        sMessage = "Failed";
                    }
                    break;
                }
            }

            return sMessage;
        }
        /// <summary>
        /// Registers each entry whose registry check fails. RegisterDlls reports no outcome, so the
        /// returned message is always empty.
        /// </summary>
        public string ValidateRegistration()
        {
            //Check if each file is registered
            string sMessage = string.Empty;

            foreach (KeyValuePair<string, FileDetails> kvp in SupportedFileList)
            {
                bool bAlreadyRegisteredProperLy = CheckIfAlreadyRegisterOrNot(kvp.Key, kvp.Value);
                if (!bAlreadyRegisteredProperLy)
                {
                    RegisterDlls(kvp.Key, kvp.Value);
                }
            }
            
            return sMessage;
        }
        /// <summary>
        /// Runs regsvr32 silently and waits for it. The flag lands before /S, giving "/U /S
        /// "dir\file"" to unregister and " /S "dir\file"" to register. Start and wait failures are
        /// swallowed, and the exit code is not read.
        /// </summary>
        private void RegisterComObject(string filename, string targetDir, bool fRegister)
        {
            Process process = null;
            try
            {
                process = Process.Start(
                    "regsvr32.exe",
                    string.Format("{1} /S \"{0}\"", System.IO.Path.Combine(targetDir, filename), fRegister ? "" : "/U"));
            }
            catch (Exception)
            {
                // We intentionally don't handle this exception, because we don't want to bring down the
                // uninstall process just because we can't unregister an optional COM object.  Same with
                // register, for consistency.
            }
            finally
            {
                try
                {
                    if (process != null)
                        process.WaitForExit();
                }
                catch (Exception)
                {
                    // We intentionally don't handle this exception, because we don't want to bring down the
                    // uninstall process just because we can't unregister an optional COM object
                }
            }
        }

        /// <summary>
        /// Runs RegAsm /silent /codebase on the file in targetDir and returns true only when the
        /// process starts, exits and reports exit code 0. An empty dotNetPath skips the run and
        /// returns false. A declined elevation prompt makes Process.Start throw, which is caught
        /// and also gives false.
        /// </summary>
        private bool RegisterDotNetAssembly(string filename, string targetDir, string dotNetPath)
        {
            bool bSuccess = false;
            Process process = null;
            try
            {
                if (!string.IsNullOrEmpty(dotNetPath))
                {
                    // Location where regasm.exe is likely located
                    string strFilePath = "\"" + Path.Combine(dotNetPath, "RegAsm.EXE") + "\"";
                    string strArgs = string.Format("/silent /{0} \"{1}\"", "codebase", Path.Combine(targetDir, filename));
                    // The runas verb requires UseShellExecute true and starts RegAsm elevated,
                    // since it writes under HKEY_CLASSES_ROOT.
                    ProcessStartInfo psi = new ProcessStartInfo(strFilePath, strArgs)
                    {
                        Verb = "runas",
                        UseShellExecute = true,
                        CreateNoWindow = true,
                        WindowStyle = ProcessWindowStyle.Hidden
                    };
                    process = Process.Start(psi);
                    
                }
            }
            catch (Exception)
            {
                // We intentionally don't handle this exception, because we don't want to bring down the
                // uninstall process just because we can't unregister an optional COM object.  Same with
                // register, for consistency.
            }
            finally
            {
                try
                {
                    // WaitForExit must come before ExitCode, which throws while the process is
                    // still running.
                    if (process != null)
                        process.WaitForExit();
                    if(process != null)
                        if (process.ExitCode == 0)
                            bSuccess = true;
                }
                catch (Exception)
                {
                    // We intentionally don't handle this exception, because we don't want to bring down the
                    // uninstall process just because we can't unregister an optional COM object
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// Mirrors RegisterDotNetAssembly with /U added, so true likewise means RegAsm exited with
        /// code 0.
        /// </summary>
        private bool UnRegisterDotNetAssembly(string filename, string targetDir, string dotNetPath)
        {
            bool bSuccess = false;
            Process process = null;
            try
            {
                if (!string.IsNullOrEmpty(dotNetPath))
                {
                    // Location where regasm.exe is likely located
                    string strFilePath = "\"" + Path.Combine(dotNetPath, "RegAsm.EXE") + "\"";
                    string strArgs = string.Format("/U /silent /{0} \"{1}\"", "codebase", Path.Combine(targetDir, filename));
                    ProcessStartInfo psi = new ProcessStartInfo(strFilePath, strArgs)
                    {
                        Verb = "runas",
                        UseShellExecute = true,
                        CreateNoWindow = true,
                        WindowStyle = ProcessWindowStyle.Hidden
                    };
                    process = Process.Start(psi);

                }
            }
            catch (Exception)
            {
                // We intentionally don't handle this exception, because we don't want to bring down the
                // uninstall process just because we can't unregister an optional COM object.  Same with
                // register, for consistency.
            }
            finally
            {
                try
                {
                    if (process != null)
                        process.WaitForExit();
                    if(process != null)
                        if (process.ExitCode == 0)
                            bSuccess = true;
                }
                catch (Exception)
                {
                    // We intentionally don't handle this exception, because we don't want to bring down the
                    // uninstall process just because we can't unregister an optional COM object
                }
            }

            return bSuccess;
        }
        /// <summary>
        /// bRegister is fixed to true, so every branch registers. "launch" starts SVLaunch.EXE /R
        /// without waiting, "regasm" runs RegAsm, and "regsvr" runs regsvr32 on the file, plus
        /// SVAPPHx64.dll in a 64-bit process. Any other sType does nothing, and no result is
        /// returned.
        /// </summary>
        private void RegisterDlls(string sKey, FileDetails fDetails)
        {
            bool bRegister = true;
            string sBinFolder = Path.GetDirectoryName(m_sTargetDirectry);
            if (fDetails.sType == "launch")
            {
                try
                {
                    Process process = Process.Start(
                    string.Format(@"""{0}""", Path.Combine(sBinFolder, "SVLaunch.EXE")),
                    bRegister ? "/R" : "/U");
                }
                catch (Exception)
                {
                    // We intentionally don't handle this exception, because we don't want to bring down the
                    // uninstall process just because we can't unregister an optional COM object.  Same with
                    // register, for consistency.
                }
            }
            else if (fDetails.sType == "regasm")
            {
                RegisterDotNetAssembly(sKey, sBinFolder, m_sNetFrameworkPath);

            }
            else if (fDetails.sType == "regsvr")
            {
                RegisterComObject(sKey, sBinFolder, bRegister);
                if (m_b64Bit)
                {
                    RegisterComObject("SVAPPHx64.dll", sBinFolder, bRegister);
                }
            }


        }

        /// <summary>
        /// A ProgID entry is resolved in two hops: HKCR\ProgID\CLSID gives the class ID, then that
        /// class's InProcServer32 key gives the registered value. Without a ProgID, "launch"
        /// entries read the default value at sFileRegPath and others read InProcServer32 under
        /// sFileRegID. Any result other than string.Empty counts as registered, and an empty sKey
        /// returns false at once.
        /// </summary>
        private bool CheckIfAlreadyRegisterOrNot(string sKey, FileDetails fDetails)
        {
            bool bAlreadyRegisteredProperly = false;

            if (string.IsNullOrEmpty(sKey))
                return bAlreadyRegisteredProperly;
            string sRegDllPath = string.Empty;
            if (fDetails.sFileProgID != string.Empty)
            {
                sRegDllPath = GetClassIDFromProgID(fDetails.sFileProgID);
                // An empty class ID skips the second lookup, so the entry counts as unregistered.
                if (sRegDllPath != string.Empty)
                {
                    sRegDllPath = GetDLLPathFromClassID(sRegDllPath, fDetails.sType);
                }
            }
            else if (fDetails.sType == "launch")
            {
                sRegDllPath = GetDefaultRegistryValue(Registry.ClassesRoot, fDetails.sFileRegPath, "");
            }
            else
            {
                sRegDllPath = GetDLLPathFromClassID(fDetails.sFileRegID, "regsvr");
            }

            if (sRegDllPath != string.Empty)
            {
                bAlreadyRegisteredProperly = true;
            }
            return bAlreadyRegisteredProperly;
        }
        /// <summary>
        /// Builds "\CLSID\{class id}\InProcServer32\" under HKEY_CLASSES_ROOT and passes sType on
        /// to choose which value is read.
        /// </summary>
        private string GetDLLPathFromClassID(string classID, string sType)
        {
            string sRegistryKeyPath = "\\CLSID\\" + classID + "\\InProcServer32\\";
            return GetDefaultRegistryValue(Registry.ClassesRoot, sRegistryKeyPath, sType);
        }

        /// <summary>
        /// The default value of "ProgID\CLSID\" under HKEY_CLASSES_ROOT holds the class ID for that
        /// ProgID.
        /// </summary>
        private string GetClassIDFromProgID(string progID)
        {
            string sRegistryKeyPath = progID + "\\CLSID\\";
            return GetDefaultRegistryValue(Registry.ClassesRoot, sRegistryKeyPath, "");

        }

        /// <summary>
        /// Returns the value named CodeBase when sType is "regasm", otherwise the key's default
        /// value (empty name). A missing key gives string.Empty. A failed permission demand or read
        /// shows the exception message in a message box and also gives string.Empty.
        /// </summary>
        private string GetDefaultRegistryValue(RegistryKey rootKey, string regPath, string sType)
        {

            try
            {
                RegistryPermission r = new RegistryPermission(RegistryPermissionAccess.Read,
                      @"HKEY_CLASSES_ROOT\" + regPath);
                r.Demand();
                using (RegistryKey key = rootKey.OpenSubKey(regPath))
                {
                    if (key != null)
                    {
                        string requiredDefaultValue = sType == "regasm" ? "CodeBase" : "";
                        string sValue = (string)key.GetValue(requiredDefaultValue);

                        rootKey.Close();
                        return sValue;
                    }
                    else
                    {
                        rootKey.Close();
                    }

                }
            }
            catch (Exception xEx)
            {
                MessageBox.Show(xEx.Message);

            }
            return string.Empty;

        }

        #endregion
    }
}
