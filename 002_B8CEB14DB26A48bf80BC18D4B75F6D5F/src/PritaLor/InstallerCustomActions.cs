/*
 * Setup custom actions that register the product's COM servers and .NET assemblies after install
 * and unregister them before uninstall. After install, CustomParameters reads the target platform
 * and shared connection URL from the install context and stores them in the saved state, so
 * uninstall can read them back. Registration runs SVLaunch.EXE, regsvr32 and RegAsm against the
 * folder of the installed assembly. RegAsm's framework folder is read from the 32- or 64-bit
 * registry view chosen by the saved target. A supplied URL is written to an XML configuration
 * file, and uninstall also clears hstbar.xla open entries from the current user's Office options.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Xml.XPath;
using System.Security;
using System.Runtime.InteropServices;
using System.Text;
using B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F;
namespace PritaLor
{
	/// <summary>
	/// Carries the targetDotNet and SharedConnectionURL values from install to uninstall; either
	/// may be null when the parameter or saved entry is absent.
	/// </summary>
	public class CustomParameters
	{
		private string _custParm_Target;
		private string _custParm_SharedConnectionURL;

		public string Target
		{
			get
			{
				return _custParm_Target;
			}
		}

		public string SharedConnURL
		{
			get
			{
				return _custParm_SharedConnectionURL;
			}
		}

		public CustomParameters(InstallContext installContext)
		{
			_custParm_Target = installContext.Parameters[Keys.TARGET];
			_custParm_SharedConnectionURL = installContext.Parameters[Keys.SHARED_CONN_URL];
		}

		/// <summary>
		/// Leaves a field null when its key is missing from the saved state.
		/// </summary>
		public CustomParameters(IDictionary savedState)
		{
			if (savedState.Contains(Keys.TARGET))
			{
				_custParm_Target = (string)(savedState[Keys.TARGET]);
			}
			if(savedState.Contains(Keys.SHARED_CONN_URL))
			{
				_custParm_SharedConnectionURL = (string)(savedState[Keys.SHARED_CONN_URL]);
			}

		}

		/// <summary>
		/// Overwrites an existing key or adds a new one, so saving twice into the same dictionary
		/// does not throw on duplicates; null values are stored as they are.
		/// </summary>
		internal void Save(IDictionary stateSaver)
		{
			if (stateSaver.Contains(Keys.TARGET))
			{
				stateSaver[Keys.TARGET] = Target;
			}
			else
			{
				stateSaver.Add(Keys.TARGET, Target);
			}
			if(stateSaver.Contains(Keys.SHARED_CONN_URL))
			{
				stateSaver[Keys.SHARED_CONN_URL] = SharedConnURL;
			}
			else
			{
				stateSaver.Add(Keys.SHARED_CONN_URL, SharedConnURL);
			}
		}

		public class Keys
		{
			public const string TARGET = "targetDotNet";
			public const string SHARED_CONN_URL = "SharedConnectionURL";
		}

	}


	/// <summary>
	/// RunInstaller(true) lets installer tools find this class and run its install and uninstall
	/// handlers.
	/// </summary>
	[RunInstaller(true)]
	public class InstallerCustomActions : Installer
	{
		private IContainer components;

		[DllImport("kernel32", SetLastError = true)]
		public static extern IntPtr LoadLibrary(string libraryName);
		[DllImport("kernel32", SetLastError = true)]
		public static extern IntPtr GetProcAddress(IntPtr hwnd, string procedureName);
		/// <summary>
		/// Used with the 64-bit view flag so the installer can read the 64-bit registry view
		/// whatever its own bitness.
		/// </summary>
		[DllImport("advapi32.dll", CharSet = CharSet.Auto)]
		private static extern int RegOpenKeyEx(
		UIntPtr hKey,
		string subKey,
		int ulOptions,
		int samDesired,
		out UIntPtr hkResult);

		[DllImport("advapi32.dll")]
		private static extern uint RegCloseKey(UIntPtr hKey);

		/// <summary>
		/// Fills lpData with up to lpcbData bytes and sets lpcbData to the size written.
		/// </summary>
		[DllImport("advapi32.dll")]
		public static extern int RegQueryValueEx(
		UIntPtr hKey,
		string lpValueName,
		int lpReserved,
		ref uint lpType,
		StringBuilder lpData,
		ref uint lpcbData);

		private const string TARGET_64BIT = "x64";

		/// <summary>
		/// True only for the exact, case-sensitive Target "x64"; null, empty, "X64" or any other
		/// value means 32-bit.
		/// </summary>
		private bool GetTargetIs64bit(CustomParameters customParameters)
		{
			return !string.IsNullOrEmpty(customParameters.Target) && customParameters.Target == TARGET_64BIT;
		}

        #region Construction

        public InstallerCustomActions()
		{
			InitializeComponent();
		}

		#endregion

        #region Methods

        /// <summary>
        /// Saves the parameters into savedState so OnBeforeUninstall can rebuild them, then
        /// registers every component and writes the configuration file.
        /// </summary>
        protected override void OnAfterInstall(IDictionary savedState)
        {
            base.OnAfterInstall(savedState);

            CustomParameters customParameters = new CustomParameters(Context);
            customParameters.Save(savedState);

            RegisterExtra(true, GetTargetIs64bit(customParameters));
            SaveConfig(customParameters);
        }


        /// <summary>
        /// Unregisters using the platform saved at install, before the base handler raises the
        /// BeforeUninstall event.
        /// </summary>
        protected override void OnBeforeUninstall(IDictionary savedState)
		{
			CustomParameters customParameters = new CustomParameters(savedState);

			RegisterExtra(false, GetTargetIs64bit(customParameters));

			base.OnBeforeUninstall(savedState);
		}

        /// <summary>
        /// Runs regsvr32 /S, adding /U to unregister, and waits for it. Start and wait failures are
        /// swallowed, and the exit code is ignored.
        /// </summary>
        private void RegisterComObject(string filename, string targetDir, bool fRegister)
		{
			Process process = null;
			try
			{
				process = Process.Start(
					"regsvr32.exe",
					string.Format("{1} /S \"{0}\"", Path.Combine(targetDir, filename), fRegister ? "" : "/U"));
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
		/// Runs RegAsm /silent with /codebase to register or /unregister to remove, and waits for
		/// exit. An empty dotNetPath, which GetDotNetPath returns on any failure, skips the run.
		/// </summary>
		private void RegisterDotNetAssembly(string filename, string targetDir, string dotNetPath, bool fRegister)
		{
			Process process = null;
			try
			{
				if (!string.IsNullOrEmpty(dotNetPath))
				{
					// Location where regasm.exe is likely located
					process = Process.Start(
						string.Format("\"{0}\"", Path.Combine(dotNetPath, "RegAsm.EXE")),
						string.Format("/silent /{0} \"{1}\"", fRegister ? "codebase" : "unregister",
										Path.Combine(targetDir, filename)));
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
				}
				catch (Exception)
				{
					// We intentionally don't handle this exception, because we don't want to bring down the
					// uninstall process just because we can't unregister an optional COM object
				}
			}
		}


		/// <summary>
		/// Works in the folder of the AssemblyPath context parameter and does nothing when that
		/// parameter is absent. SVLaunch.EXE gets /R or /U and is not waited on, so it may still
		/// run while later steps proceed. Unregistration handles the .NET assemblies first and the
		/// COM servers after, close to the reverse of registration, then removes the hstbar.xla
		/// entries.
		/// </summary>
		private void RegisterExtra(bool fRegister, bool fTargetIs64bit)
		{
			string targetDir = Context.Parameters["AssemblyPath"];
			if (!string.IsNullOrEmpty(targetDir))
			{
				targetDir = Path.GetDirectoryName(targetDir);

				// The registry view searched here follows the saved target, not this process's
				// bitness.
				string FrameworkDir = GetDotNetPath("v2.0", fTargetIs64bit);

				// Other Dlls
				try
				{
					Process process = Process.Start(
						string.Format(@"""{0}""", Path.Combine(targetDir, "SVLaunch.EXE")),
						fRegister ? "/R" : "/U");
				}
				catch (Exception)
				{
					// We intentionally don't handle this exception, because we don't want to bring down the
					// uninstall process just because we can't unregister an optional COM object.  Same with
					// register, for consistency.
				}

				if (fRegister)
				{
					if (IsOS64Bit)
					{
						RegisterComObject("SVAPPHx64.dll", targetDir, fRegister);
					}
					RegisterComObject("SVAPPH.dll", targetDir, fRegister);
					RegisterDotNetAssembly("Profiler.dll", targetDir, FrameworkDir, fRegister);
					RegisterDotNetAssembly("PritaLor.dll", targetDir, FrameworkDir, fRegister);
					RegisterComObject("HsAddin.dll", targetDir, fRegister);
					RegisterComObject("OfficeTableComponent.DLL", targetDir, fRegister);
					RegisterComObject("HsSpread.DLL", targetDir, fRegister);
					RegisterComObject("HyperionSmartTag.DLL", targetDir, fRegister);
					

				}
				else
				{
					RegisterDotNetAssembly("PritaLor.dll", targetDir, FrameworkDir, fRegister);
					RegisterDotNetAssembly("Profiler.DLL", targetDir, FrameworkDir, fRegister);
					RegisterComObject("OfficeTableComponent.DLL", targetDir, fRegister);
					RegisterComObject("HsSpread.DLL", targetDir, fRegister);
					RegisterComObject("HyperionSmartTag.DLL", targetDir, fRegister);
					if (IsOS64Bit)
					{
						RegisterComObject("SVAPPHx64.dll", targetDir, fRegister);
					}
					RegisterComObject("SVAPPH.dll", targetDir, fRegister);
					RegisterComObject("HsAddin.dll", targetDir, fRegister);
					RemoveHsTbarXLA();
				}
			}
		}

        //This deletes the hstbar.xla addin incase it is installed.
        private void RemoveHsTbarXLA()
		{
			// For each listed version key under the current user, deletes at most one value whose
			// name starts with OPEN and whose data contains hstbar.xla, both matched ignoring
			// case. A missing key is skipped, and any failure only skips that version.
			string[] versions = { @"Software\Microsoft\Office\10.0\Excel\Options",
								@"Software\Microsoft\Office\11.0\Excel\Options",
								@"Software\Microsoft\Office\12.0\Excel\Options",
								@"Software\Microsoft\Office\13.0\Excel\Options",
								@"Software\Microsoft\Office\14.0\Excel\Options"};

			foreach (string keyname in versions)
			{
				try
				{
					RegistryKey key = Registry.CurrentUser.OpenSubKey(keyname, true);
					if (key != null)
					{
						foreach (string valueName in key.GetValueNames())
						{
							if (valueName.StartsWith("OPEN", StringComparison.InvariantCultureIgnoreCase) &&
								key.GetValue(valueName).ToString().IndexOf("hstbar.xla", StringComparison.InvariantCultureIgnoreCase) > -1)
							{
								key.DeleteValue(valueName);
								break;
							}
						}
					}
				}
				catch (Exception)
				{

				}
			}
		}

		/// <summary>
		/// Returns the framework folder holding RegAsm.EXE, or an empty string on any failure. The
		/// 64-bit branch reads InstallRoot through RegOpenKeyEx with the 64-bit view flag and
		/// appends the fixed folder v2.0.50727, ignoring version. Otherwise the first value name
		/// under policy\{version} is the build number: version "v2.0" with value name "50727" gives
		/// InstallRoot\v2.0.50727.
		/// </summary>
		private string GetDotNetPath(string version, bool f64Bit)
		{
			string sPath = string.Empty;

			try
			{
				if (f64Bit)
				{
					UIntPtr hKey = UIntPtr.Zero;

					if (RegOpenKeyEx(RegistryReflection.HIVE_HKLM, @"Software\Microsoft\.NetFramework", 0, (int)RegSAM.QueryValue | (int)RegSAM.WOW64_64Key, out hKey) == 0)
					{
						uint type = 0;
						uint size = 1024;
						StringBuilder sb = new StringBuilder(1024);
						RegQueryValueEx(hKey, "InstallRoot", 0, ref type, sb, ref size);
						RegCloseKey(hKey);

						sPath = Path.Combine(sb.ToString(), "v2.0.50727");
					}
				}
				else
				{
					RegistryKey rootKeyPolicy = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\.NetFramework\policy\" + version);
                    if (rootKeyPolicy != null)
                    {
						RegistryKey rootKeyMicrosoft = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\.NetFramework");

						string[] sPolicyValueNames = rootKeyPolicy.GetValueNames();
						if (rootKeyPolicy != null && rootKeyMicrosoft != null)
						{
							// A policy key with no values makes this index throw, and the catch
							// below turns that into an empty path.
							string sBreakBuildNumber = sPolicyValueNames[0];
							string sFrameworkPath = rootKeyMicrosoft.GetValue("InstallRoot").ToString();
							sPath = Path.Combine(sFrameworkPath, string.Format("{0}.{1}", version, sBreakBuildNumber));
						}
					}
				}
			}
			catch (Exception)
			{

			}

			return sPath;
		}

		/// <summary>
		/// Runs only when a shared connection URL was supplied. The file goes in a cfg folder
		/// beside bin: AssemblyPath ...\App\bin\PritaLor.dll gives ...\App\cfg\properties.xml.
		/// FileMode.Create replaces any existing file, and errors such as a missing cfg folder are
		/// swallowed.
		/// </summary>
		private void SaveConfig(CustomParameters customParameters)
		{
			if(!string.IsNullOrEmpty(customParameters.SharedConnURL))
			{
				try
				{
					string bin = Path.GetDirectoryName(Context.Parameters["AssemblyPath"]);
					string cfgFile = Path.Combine(Path.Combine(Directory.GetParent(bin).ToString(), "cfg"), "properties.xml");

					if(!string.IsNullOrEmpty(cfgFile))
					{
						using(FileStream f = new FileStream(cfgFile, FileMode.Create, FileAccess.Write))
						{
							StreamWriter sw = new StreamWriter(f);
							// The URL is XML-escaped before it is written.
							sw.WriteLine(string.Format("<cfg><provider><url>{0}</url></provider></cfg>", SecurityElement.Escape(customParameters.SharedConnURL)));
							sw.Close();
						}
					}
				}
				catch(Exception)
				{
				}
			}
		}

        /// <summary>
        /// True only when IsWow64Process exists, succeeds and reports that this process runs under
        /// WOW64; a missing function or a failed call gives false.
        /// </summary>
        private static bool Is32BitProcessOn64BitProcessor()
        {
            bool retVal;

            IsWow64ProcessDelegate fnDelegate = GetIsWow64ProcessDelegate();

            if (fnDelegate == null)
            {
                retVal = false;
            }
            else
            {
                bool isWow64 = false;
                bool retResult = fnDelegate(Process.GetCurrentProcess().Handle, out isWow64);

                if (retResult == false)
                {
                    retVal = false;
                }
                else
                {
                    retVal = isWow64;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Resolves IsWow64Process at run time, so a kernel32 without that export yields null
        /// instead of an entry point failure.
        /// </summary>
        private static IsWow64ProcessDelegate GetIsWow64ProcessDelegate()
        {
            IntPtr handle = LoadLibrary("kernel32");

            if (handle != IntPtr.Zero)
            {
                IntPtr fnPtr = GetProcAddress(handle, "IsWow64Process");

                if (fnPtr != IntPtr.Zero)
                {
                    return (IsWow64ProcessDelegate)Marshal.GetDelegateForFunctionPointer(fnPtr, typeof(IsWow64ProcessDelegate));
                }
            }

            return null;
        }

        private delegate bool IsWow64ProcessDelegate([In] IntPtr handle, [Out] out bool isWow64Process);


        /// <summary>
        /// An 8-byte IntPtr means a 64-bit process and so a 64-bit OS; a 4-byte IntPtr defers to
        /// the WOW64 check.
        /// </summary>
        private static bool IsOS64Bit
        {
            get
            {
                return IntPtr.Size == 8 || (IntPtr.Size == 4 && Is32BitProcessOn64BitProcessor());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        /// <summary>
        /// Registry access mask values for RegOpenKeyEx. Only QueryValue combined with WOW64_64Key
        /// is used, which opens the 64-bit view for reading.
        /// </summary>
        private enum RegSAM : int
        {
            QueryValue = 0x0001,
            SetValue = 0x0002,
            CreateSubKey = 0x0004,
            EnumerateSubKeys = 0x0008,
            Notify = 0x0010,
            CreateLink = 0x0020,
            WOW64_32Key = 0x0200,
            WOW64_64Key = 0x0100,
            WOW64_Res = 0x0300,
            Read = 0x00020019,
            Write = 0x00020006,
            Execute = 0x00020019,
            AllAccess = 0x000f003f
        }

        #endregion

    }
}
