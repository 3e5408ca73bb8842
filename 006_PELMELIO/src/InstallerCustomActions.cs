/*
 * Registers an assembly with RegAsm after the product is installed, and unregisters it before
 * uninstall. Both installer hooks call RegisterExtra. It reads the AssemblyPath installer
 * parameter, keeps only its directory, and locates the .NET v2.0 framework folder through the
 * registry. It then runs RegAsm on the named DLL in that directory. Every failure is swallowed, so
 * a missing framework or a failed RegAsm run never aborts the install or uninstall.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;

using Microsoft.Win32;
using System.Collections;
using System.Diagnostics;

namespace PELMELIO
{
	[RunInstaller(true)]
	public class InstallerCustomActions : Installer
	{
		protected override void OnAfterInstall(IDictionary savedState)
		{
			base.OnAfterInstall(savedState);
			// Runs after the base install has completed.
			RegisterExtra(true);
		}

		protected override void OnBeforeUninstall(IDictionary savedState)
		{
			// Runs before base uninstall, while the DLL being unregistered is still on disk.
			RegisterExtra(false);
			base.OnBeforeUninstall(savedState);
		}


		private void RegisterExtra(bool fRegister)
		{
			string path = Context.Parameters["AssemblyPath"];

			// Without an AssemblyPath parameter nothing is registered or unregistered.
			if (!string.IsNullOrEmpty(path))
			{

				// Strip out the DLL name
				path = Path.GetDirectoryName(path);

				RegisterDotNetAssembly("TelraLin.dll", path, GetDotNetPath("v2.0"), fRegister);

			}
		}

		/// <summary>
		/// Joins InstallRoot with the version and the first value name under the policy key; for
		/// example, a value name 50727 gives InstallRoot\v2.0.50727. It returns an empty string if
		/// either key is missing or any step throws.
		/// </summary>
		private string GetDotNetPath(string version)
		{
			string assembly = string.Empty;
			try
			{
				// Get the assembly version of the specified .NET framework
				RegistryKey policy;
				RegistryKey regrootkey;
				policy = Registry.LocalMachine.OpenSubKey(
					@"Software\Microsoft\.NetFramework\policy\" + version);

				regrootkey = Registry.LocalMachine.OpenSubKey(
					@"Software\Microsoft\.NetFramework");
				if (policy != null && regrootkey != null)
				{
					// Get the latest assembly version
					string assemlatest = policy.GetValueNames()[0];

					// Construct the .NET Framework path
					assembly = Path.Combine(regrootkey.GetValue("InstallRoot").ToString(),
						string.Format("{0}.{1}", version, assemlatest));
				}
			}
			catch (Exception)
			{
			}
			return assembly;
		}

		private void RegisterDotNetAssembly(string filename, string targetDir, string dotNetPath, bool fRegister)
		{
			Process proc = null;
			try
			{
				// An empty framework path means no RegAsm process is started.
				if (!string.IsNullOrEmpty(dotNetPath))
				{
					// /s runs RegAsm silently, /tlb exports a type library, and /codebase records
					// the DLL's file path on register, while /u unregisters.
					proc = Process.Start(string.Format(@"""{0}""", Path.Combine(dotNetPath, "RegAsm.EXE")),

	 string.Format(@"/nologo /s /{1} /tlb ""{0}""", Path.Combine(targetDir, filename), fRegister ? "codebase" : "u"));
				}
			}
			catch (Exception)
			{
				// Squelch.
			}
			finally
			{
				try
				{
					if (proc != null)
					{
						// Blocks until RegAsm exits, so the installer does not move on while
						// registration is still running.
						proc.WaitForExit();
					}
				}
				catch (Exception)
				{
					// Ignore. we should never land here.
				}
			}
		}
	}
}
