/*
 * Builds zip-based extension packages from a folder, stages received packages under application
 * data, and later unpacks staged packages into the installed-extensions folder, where each
 * extension's entry class is loaded and told to install. To author a package, PackFolder zips the
 * source folder to a temporary archive kept in _destArchive, GetEntryClass finds the implementing
 * class and its GUID, and FinalizePackage adds the manifest and moves the archive to FullPath. To
 * install, SavePackage copies a package into the staging folder, and UnpackAndInstall reads each
 * staged manifest, extracts the package under Bin\<id>, loads the assembly and calls
 * CallExtensionInstall. GetInstalledExtensions lists install folders that still hold a manifest
 * and deletes those without one, which is how MarkForRemoval takes effect.
 */
namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Instance fields hold the state of one packaging job, and the static members handle staging,
    /// installing and listing. The only static state is the shared log file name.
    /// </summary>
    internal class Packer
    {
        /// <summary>
        /// Kept without the leading dot; FILE_MASK and fileNameWithExt add it.
        /// </summary>
        private const string FILE_EXTENSION = "svext";
        private static readonly string FILE_MASK = "*." + FILE_EXTENSION;
        /// <summary>
        /// Base for generated names: FileName appends 1, 2, … until no file with that name and the
        /// .svext extension exists in DestinationFolder.
        /// </summary>
        private const string DEFAULT_NAME = "SmartViewExtension";
        /// <summary>
        /// Used for temporary copies so the zip APIs open them as ordinary archives.
        /// </summary>
        private const string FILE_EXTENSION_ARCHIVE = ".zip";

        /// <summary>
        /// preferably applicationName\toplevels\Packages
        /// </summary>
        private static readonly string PATH_PACKAGED = "Oracle\\SmartView\\Extensions\\Packages";

        /// <summary>
        /// preferably applicationName\toplevels\Bin
        /// </summary>
        private static readonly string PATH_INSTALLED_EXTENSIONS = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Oracle\\SmartView\\Extensions\\Bin");

        /// <summary>
        /// File name for extension manifest
        /// </summary>
        internal const string FILENAME_MANIFEST = "manifest.svextsetup";
        /// <summary>
        /// top folder in appdata folder
        /// </summary>
        private const string TOP_FOLDER_IN_APPDATA = "Oracle\\SmartView\\Extensions\\";
        
        /// <summary>
        /// Created on first read of OShell and then reused.
        /// </summary>
        private Shell32.IShellDispatch4 _shell;

        /// <summary>
        /// Empty means "use the default", which the getter fills in lazily.
        /// </summary>
        private string _destinationFolder;

        /// <summary>
        /// Base name without extension when generated, and whatever CreateArchive passes when set
        /// from there.
        /// </summary>
        private string _fileName;

        /// <summary>
        /// Temporary zip written by PackFolder; empty means no archive. After CreateArchive or
        /// FinalizePackage moves the file, the field keeps the old path until Reset finds the file
        /// gone and clears it, so ArchiveOK stays true until then.
        /// </summary>
        private string _destArchive;

        /// <summary>
        /// Static, so every instance writes to the same log file.
        /// </summary>
        private static string _logFile;

        /// <summary>
        /// create archive from folder 'folderPath' (files within folder are being packed) at 'archiveFileName
        /// </summary>
        /// <param name="archiveFileName">full path to archive file</param>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        public bool CreateArchive(string archiveFileName, string folderPath)
        {
            var rc = false;
            // The target path is split into folder and file name so later lookups through the
            // properties see the caller's choice instead of defaults.
            this.DestinationFolder = Path.GetDirectoryName(archiveFileName);
            this.FileName = Path.GetFileName(archiveFileName);
            // PackFolder first drops any earlier temp archive, then returns false if the folder
            // has no top-level files or zipping fails.
            if (this.PackFolder(folderPath))
            {
                try
                {
                    // An existing target is deleted first because File.Move does not overwrite.
                    if (Directory.Exists(this.DestinationFolder))
                    {
                        if (File.Exists(archiveFileName))
                        {
                            File.Delete(archiveFileName);
                        }
                    }
                    else
                    {
                        Directory.CreateDirectory(this.DestinationFolder);
                    }

                    // The archive is moved as packed, with no manifest entry; FinalizePackage is
                    // the path that adds one.
                    File.Move(this._destArchive, archiveFileName);
                    // Any exception above leaves rc false and the temp zip in place until Reset or
                    // the finalizer removes it.
                    rc = true;
                }
                catch (Exception)
                {
                }
            }

            return rc;
        }

        /// <summary>
        /// Removes a temporary archive that was never moved when the object is collected.
        /// </summary>
        ~Packer()
        {
            this.Reset();
        }

        public Shell32.IShellDispatch4 OShell
        {
            get
            {
                // The shell object is created from the "Shell.Application" ProgID once and cached
                // in _shell.
                if (this._shell == null)
                {
                    this._shell = (Shell32.IShellDispatch4)Activator.CreateInstance(Type.GetTypeFromProgID("Shell.Application"));
                }

                return this._shell;
            }
        }

        public string DestinationFolder
        {
            get
            {
                if (string.IsNullOrEmpty(this._destinationFolder))
                {
                    // Defaults to the user's documents folder, lowercased.
                    this._destinationFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToLower();
                }

                return this._destinationFolder;
            }

            set
            {
                this._destinationFolder = value;
            }
        }

        public string FileName
        {
            get
            {
                // For example, if SmartViewExtension1.svext exists in DestinationFolder but
                // SmartViewExtension2.svext does not, the name becomes SmartViewExtension2. The
                // loop has no upper bound and stops only at a free name.
                if (string.IsNullOrEmpty(this._fileName))
                {
                    int suffix = 1;

                    while (true)
                    {
                        this._fileName = string.Format("{0}{1}", DEFAULT_NAME, suffix);

                        // fileNameWithExt reads _fileName, which was set on the line above, so
                        // each candidate is tested with its own suffix.
                        if (!File.Exists(Path.Combine(this.DestinationFolder, this.fileNameWithExt)))
                        {
                            break;
                        }

                        suffix++;
                    }
                }

                return this._fileName;
            }

            set
            {
                this._fileName = value;
            }
        }

        private string fileNameWithExt
        {
            get
            {
                // Reads the field directly and never triggers name generation, so the name part is
                // empty unless FileName was read or set earlier.
                return string.Format("{0}.{1}", this._fileName, FILE_EXTENSION);
            }
        }

        public string FullPath
        {
            get
            {
                // Target path used by FinalizePackage when it moves the finished archive.
                return Path.Combine(this.DestinationFolder, this.fileNameWithExt);
            }
        }

        /// <summary>
        ///  check whether path refers to package (extension that has installer installed)
        ///  if that is so, fRunnable is OUT and it is 'true' if extension is 'runnable'
        /// </summary>
        public static bool IsPackage(string path, out bool fRunnable)
        {
            try
            {
                // For an assembly at Bin\<id>\<folder>\x.dll, the manifest is looked for at
                // Bin\<id>\manifest.svextsetup, the layout UnpackAndInstall creates. A path too
                // short to have a grandparent lands in the catch and gives false.
                fRunnable = File.Exists(Path.Combine(Directory.GetParent(Path.GetDirectoryName(path)).ToString(), FILENAME_MANIFEST));
            }
            catch (Exception)
            {
                fRunnable = false;
            }

            // The result is a case-insensitive prefix test against the installed-extensions
            // folder, independent of fRunnable.
            return path.StartsWith(PATH_INSTALLED_EXTENSIONS, StringComparison.InvariantCultureIgnoreCase);
        }

        public static void MarkForRemoval(string path)
        {
            try
            {
                // Only the manifest is deleted; the next GetInstalledExtensions call then finds
                // the folder without a manifest and deletes it. Failures are ignored.
                File.Delete(Path.Combine(Directory.GetParent(Path.GetDirectoryName(path)).ToString(), FILENAME_MANIFEST));
            }
            catch (Exception)
            {
            }
        }

        public void Reset()
        {
            // Deletion errors are swallowed, but the field is cleared either way, so ArchiveOK
            // becomes false.
            if (!string.IsNullOrEmpty(this._destArchive))
            {
                if (File.Exists(this._destArchive))
                {
                    try
                    {
                        File.Delete(this._destArchive);
                    }
                    catch (Exception)
                    {
                    }
                }

                this._destArchive = string.Empty;
            }
        }

        public bool ArchiveOK
        {
            get
            {
                // True from a successful PackFolder until Reset, including after the archive has
                // been moved away.
                return !string.IsNullOrEmpty(this._destArchive);
            }
        }

        #region STATIC MEMBERS

        private static string GetPackagedDir(bool fCreateIfNotFound)
        {
            // PATH_PACKAGED is relative and only becomes absolute here under the roaming
            // application-data folder.
            string strDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), PATH_PACKAGED);
            if (fCreateIfNotFound && !Directory.Exists(strDir))
            {
                Directory.CreateDirectory(strDir);
            }

            return strDir;
        }

        /// <summary>
        /// save given package at Applications data folder
        /// </summary>
        /// <param name="strPath"></param>
        public bool SavePackage(string strPath)
        {
            try
            {
                // Only files whose extension ends with svext are staged; anything else is traced
                // and rejected.
                if (Path.HasExtension(strPath) && Path.GetExtension(strPath).EndsWith(FILE_EXTENSION, StringComparison.InvariantCultureIgnoreCase))
                {
                    string strPackZip = Path.Combine(GetPackagedDir(true), Path.GetFileName(strPath));
                    // Read-only is cleared on an earlier staged copy with the same name so
                    // File.Delete can remove it; File.Delete does nothing if the file is absent.
                    RemoveReadOnlyAttribute(strPackZip);
                    File.Delete(strPackZip);
                    File.Copy(strPath, strPackZip, true);
                    // True only after the copy succeeds; any exception is traced and the method
                    // returns false.
                    return true;
                }

                else
                {
                    Trace.WriteLine(string.Format("Saving package ({0}) failed.", strPath));
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine(string.Format("Saving package ({0}) failed: {1}", strPath, exc.Message));
            }

            return false;
        }

        public string[] UnpackAndInstall()
        {
            // Collects one "caption (ver. x)" string per package that reaches the install step.
            List<string> arrExtensions = new List<string>();

            // look for packaged extensions
            string dirPackages = GetPackagedDir(false);
            if (Directory.Exists(dirPackages))
            {
                // Only .svext files directly in the staging folder are processed, in the order
                // Directory.GetFiles returns them.
                string[] arrPackages = Directory.GetFiles(dirPackages, FILE_MASK);

                foreach (var strPackFullPath in arrPackages)
                {
                    try
                    {
                        // unpack and install
                        string installerFileName = string.Empty;
                        string assemblyFileName = string.Empty;
                        string strAssemblyClass = string.Empty;

                        // Read-only is cleared so the package can be deleted after it is rejected
                        // or installed.
                        RemoveReadOnlyAttribute(strPackFullPath);

                        // A manifest that fails to parse, lacks a value, or names an id that
                        // resolves outside the installed-extensions folder causes the package to
                        // be deleted and skipped.
                        if (!this.getManifestInfo(strPackFullPath, ref installerFileName, ref assemblyFileName, ref strAssemblyClass) || !IsInsideInstalledExtensions(installerFileName))
                        {
                            try
                            {
                                File.Delete(strPackFullPath);
                            }
                            catch (Exception)
                            {
                                // skip
                            }

                            continue;
                        }

                        // determine top folder name to unpack
                        string strTopFolderName = Path.GetFileName(strPackFullPath);
                        // Strips the extension, for example "MyExt.svext" becomes "MyExt"; this
                        // name picks the older install folder removed below.
                        strTopFolderName = strTopFolderName.Substring(0, strTopFolderName.Length - Path.GetExtension(strPackFullPath).Length);

                        // copy package to temp as .zip
                        string strPackZipTemp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + FILE_EXTENSION_ARCHIVE);
                        // The package is copied to a temp file with a .zip name and read from
                        // there, leaving the staged file untouched until cleanup.
                        File.Copy(strPackFullPath, strPackZipTemp);

                        // The install folder is named after the manifest id, not after the package
                        // file.
                        var strTopFolderInstall = Path.Combine(PATH_INSTALLED_EXTENSIONS, installerFileName);

                        // unzip to installation folder, replacing files already there
                        using (ZipArchive packZip = ZipFile.OpenRead(strPackZipTemp))
                            foreach (ZipArchiveEntry entry in packZip.Entries.Where(en => en.Name.Length > 0))
                            {
                                string target = Path.Combine(strTopFolderInstall, entry.FullName);
                                Directory.CreateDirectory(Path.GetDirectoryName(target));
                                entry.ExtractToFile(target, true);
                            }

                        // cleanup
                        try
                        {
                            // Only UnauthorizedAccessException is tolerated here; any other error
                            // reaches the outer catch, which reports it and moves on to the next
                            // package.
                            File.Delete(strPackFullPath);
                            File.Delete(strPackZipTemp);
                        }
                        catch (UnauthorizedAccessException)
                        {
                            // possibly write-protected packages added intentionally
                            // cannot remove para packages
                        }

                        // remove packages older than current
                        if (!string.IsNullOrEmpty(strTopFolderName))
                        {
                            // Removes a whole install folder named after the package file base
                            // name.
                            string strTopFolderPrev = Path.Combine(PATH_INSTALLED_EXTENSIONS, strTopFolderName);
                            if (Directory.Exists(strTopFolderPrev))
                            {
                                try
                                {
                                    Directory.Delete(strTopFolderPrev, true);
                                }
                                catch (UnauthorizedAccessException e)
                                {
                                    MessageBox.Show(e.Message);
                                    // A folder that cannot be deleted stops the whole loop after
                                    // the message; the packages installed so far are still
                                    // returned.
                                    break;
                                }
                            }

                            // install
                            arrExtensions.Add(string.Empty);

                            // The placeholder just added stays empty if the load or descriptor
                            // read below throws. The assembly is looked for in the first subfolder
                            // of the install folder, the base folder the archive was packed with,
                            // for example Bin\<id>\MyExt\MyExt.dll.
                            var assemblyFileFullName = Directory.GetDirectories(strTopFolderInstall)[0] + Path.DirectorySeparatorChar + assemblyFileName;

                            // The class named in the manifest's type element is instantiated; if
                            // it does not implement ISVConnExtension, the cast throws into the
                            // outer catch.
                            var svRC = (Oracle.SmartView.Interop.SVRC.ISVConnExtension)Assembly.UnsafeLoadFrom(assemblyFileFullName).CreateInstance(strAssemblyClass);
                            arrExtensions[arrExtensions.Count - 1] = string.Format("{0} (ver. {1})", svRC.descriptor.Caption, svRC.descriptor.versionString);

                            // The install result is not checked, and an empty context is passed.
                            Packer.CallExtensionInstall(svRC, true, string.Empty, assemblyFileFullName);
                        }
                    }
                    catch (Exception exc)
                    {
                        // Errors are reported one package at a time, and the loop continues with
                        // the next package.
                        MessageBox.Show(string.Format(PritaLor.Resources.Strings.STR_ERROR_UNPACKING, strPackFullPath, exc.Message) + Environment.NewLine + Environment.NewLine + PritaLor.Resources.Strings.STR_ERROR_CHECK_DOT_NET_VERSION, PritaLor.Resources.Strings.STR_CAPTION);
                    }
                }
            }

            return arrExtensions.ToArray();
        }

        private static bool IsInsideInstalledExtensions(string folderName)
        {
            // A trailing separator is appended so a sibling such as ...\Bin2 does not pass the
            // prefix test.
            string basePath = Path.GetFullPath(PATH_INSTALLED_EXTENSIONS).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves ".." segments. For example, id "abc" gives ...\Bin\abc and
            // passes, while "..\x" gives ...\Extensions\x and fails. A rooted id replaces the base
            // in Path.Combine and passes only if it lies under Bin.
            string fullPath = Path.GetFullPath(Path.Combine(PATH_INSTALLED_EXTENSIONS, folderName));
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private static void RemoveReadOnlyAttribute(string packagedExtFullPath)
        {
            // Does nothing for a missing file, and keeps every other attribute.
            if (File.Exists(packagedExtFullPath))
            {
                FileAttributes attributes = File.GetAttributes(packagedExtFullPath);

                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    // Remove the read-only attribute
                    attributes = RemoveAttribute(attributes, FileAttributes.ReadOnly);
                    // Set the updated attributes on the file
                    File.SetAttributes(packagedExtFullPath, attributes);
                }
            }
        }

        private static FileAttributes RemoveAttribute(FileAttributes attributes, FileAttributes attributesToRemove)
        {
            // Bitwise clear, for example ReadOnly|Archive minus ReadOnly leaves Archive.
            return attributes & ~attributesToRemove;
        }

        internal bool getManifestInfo(string installer, ref string strFileName, ref string strAssemblyName, ref string strExtType)
        {
            bool rc = false;

            try
            {
                // read manifest.svextsetup from installer (ZIP)
                string strManifest = string.Empty;
                using (ZipArchive zip = ZipFile.Open(installer, ZipArchiveMode.Read))
                {
                    // The manifest must sit at the archive root; a missing entry makes GetEntry
                    // return null and Open throw, which ends in the catch below.
                    using (StreamReader st = new StreamReader(zip.GetEntry(FILENAME_MANIFEST).Open()))
                    {
                        strManifest = st.ReadToEnd();
                        st.Close();
                    }
                }

                // try manifest.svextsetup
                var xmlMan = new XmlDocument();
                xmlMan.LoadXml(strManifest);

                // get extension asm file name and class name where ISVConnExtension needs to be implemented
                if (xmlMan != null)
                {
                    // InnerXml keeps any markup inside the element as text. A missing element
                    // throws NullReferenceException, handled by the same catch.
                    strFileName = xmlMan.SelectSingleNode("/svext/id").InnerXml;
                    strAssemblyName = xmlMan.SelectSingleNode("/svext/install/path").InnerXml;
                    strExtType = xmlMan.SelectSingleNode("/svext/install/type").InnerXml;

                    // Success needs all three values non-empty, but the ref arguments may already
                    // hold partial values when it fails.
                    if (!string.IsNullOrEmpty(strFileName) && !string.IsNullOrEmpty(strAssemblyName) && !string.IsNullOrEmpty(strExtType))
                    {
                        rc = true;
                    }
                }
            }
            catch (Exception exc)
            {
                // Every parse failure shows a message box and writes the log; WriteLog has no
                // catch of its own, so an unwritable log file throws out of this method.
                MessageBox.Show(string.Format("Parsing manifest.svextsetup of installer failed. \n\n{0} \n\n{1} ", installer, exc.Message));
                WriteLog("Parsing manifest.svextsetup of installer failed.");
            }

            return rc;
        }

        /// <summary>
        /// activate SVRC extension with either install or uninstall method
        /// </summary>
        /// <param name="extension"></param>
        /// <param name="fInstall"></param>
        /// <param name="context"></param>
        /// <param name="assemblyFileName"></param>
        /// <returns></returns>
        internal static bool CallExtensionInstall(object extension, bool fInstall, string context, string assemblyFileName)
        {
            // activate extension
            if (extension is Oracle.SmartView.Interop.SVRC.ISVConnExtension7)
            {
                try
                {
                    if (fInstall)
                    {
                        return ((Oracle.SmartView.Interop.SVRC.ISVConnExtension7)extension).Install(context);
                    }
                    else
                    {
                        return ((Oracle.SmartView.Interop.SVRC.ISVConnExtension7)extension).Uninstall(context);
                    }
                }
                catch (Exception exc)
                {
                    // An exception thrown by the extension's own Install or Uninstall is traced
                    // and reported as false instead of propagating.
                    Trace.WriteLine(((fInstall) ? "Failed to install extension from " : "Failed to uninstall extension from ") + assemblyFileName);
                    Trace.WriteLine(exc.Message);
                    return false;
                }
            }

            // Objects that do not implement ISVConnExtension7 are not called at all and count as
            // success.
            return true;
        }

        /// <summary>
        /// return list of installed extensions
        /// </summary>
        /// <returns></returns>
        public static SVExtensionInfo[] GetInstalledExtensions()
        {
            List<SVExtensionInfo> installedTopFolders = new List<SVExtensionInfo>();

            // find installed packages
            if (Directory.Exists(PATH_INSTALLED_EXTENSIONS))
            {
                // Each direct subfolder of the installed-extensions folder is one installed
                // extension, named after its manifest id.
                string[] arrDirs = Directory.GetDirectories(PATH_INSTALLED_EXTENSIONS);

                foreach (string dirTopInstall in arrDirs)
                {
                    SVExtensionInfo info = new SVExtensionInfo();

                    try
                    {
                        string pathManifest = Path.Combine(dirTopInstall, FILENAME_MANIFEST);

                        // A folder without a manifest is either marked for removal or incomplete;
                        // it is deleted when possible, logged when locked, and never listed.
                        if (!File.Exists(pathManifest))
                        {
                            try
                            {
                                //Update for checking whether file is still in Use, and will later be attempted for removal
                                Directory.Delete(dirTopInstall, true);
                            }
                            catch (Exception await)
                            {
                                // skip
                                DateTime UnUsefull = DateTime.Now;
                                string UnUse = UnUsefull.ToString();
                                UnUse = UnUse + "   An extension that is flagged for removal is currently in use in folder: " + dirTopInstall + Environment.NewLine + "Check if folder is open and close ALL Office Applications to release files. Then reopen Office Application to allow Smart View to run removals and updates." + Environment.NewLine + "Note that this may affect additional updates during this session." + Environment.NewLine + "Exception: " + await.Message;
                                WriteLog(UnUse);
                            }
                            continue;
                        }

                        // read and parse manifest
                        XmlDocument xmlMan = new XmlDocument();
                        // A missing element or malformed XML skips the folder silently without
                        // deleting it.
                        xmlMan.Load(pathManifest);
                        info.registrationID = xmlMan.SelectSingleNode("/svext/id").InnerXml;
                        info.path = xmlMan.SelectSingleNode("/svext/install/path").InnerXml;
                        info.obj = xmlMan.SelectSingleNode("/svext/install/type").InnerXml;
                    }
                    catch (Exception)
                    {
                        continue;
                    }

                    // check whether assembly exists
                    if (Directory.GetDirectories(dirTopInstall).Length >= 1)
                    {
                        // The manifest path is made absolute through the first subfolder, for
                        // example Bin\<id>\MyExt\MyExt.dll, matching the lookup in
                        // UnpackAndInstall.
                        info.path = Directory.GetDirectories(dirTopInstall)[0] + Path.DirectorySeparatorChar + info.path;
                        installedTopFolders.Add(info);
                    }
                }
            }

            return installedTopFolders.ToArray();
        }

        /// <summary>
        /// return entry point class that implements ISVConnExtension interface
        /// </summary>
        /// <param name="assemblyPath"></param>
        /// <param name="className"></param>
        /// <returns></returns>
        public bool GetEntryClass(string assemblyPath, out string className, out string extGUID)
        {
            Assembly asm;

            try
            {
                WriteLog("Start searching for Smart View SV extension implementation");
                // LoadFrom runs the assembly's type loading in this process; errors while
                // enumerating types land in the ReflectionTypeLoadException handler.
                asm = Assembly.LoadFrom(assemblyPath);
                WriteLog(string.Format("Assembly {0} loaded ok", assemblyPath));

                // The first public, non-abstract class found whose interfaces include one named
                // ISVConnExtension is chosen; the name is compared as a string, so it matches an
                // interface of that name from any assembly.
                foreach (Type t in asm.GetTypes())
                {
                    if (t.IsPublic && t.IsClass && !t.IsAbstract)
                    {
                        foreach (Type i in t.GetInterfaces())
                        {
                            if (i.FullName == "Oracle.SmartView.Interop.SVRC.ISVConnExtension")
                            {
                                // Creating the instance needs a public parameterless constructor.
                                // The GUID is then read from the public field GUID on the object
                                // returned by its descriptor property, and a missing member ends
                                // in the generic catch.
                                object obj = asm.CreateInstance(t.FullName);

                                // get descriptor property value
                                object desc = t.GetProperty("descriptor").GetValue(obj, null);

                                Type t1 = desc.GetType();
                                FieldInfo field = t1.GetField("GUID");
                                extGUID = (string)field.GetValue(desc);

                                className = t.FullName;
                                WriteLog("SV extension implementation class found");
                                return true;
                            }
                        }
                    }
                }

                WriteLog("Failed to find SV extension implementaion.");
            }
            catch (ReflectionTypeLoadException rtle)
            {
                var exceptions = rtle.LoaderExceptions;
                for (int i = 0; i < exceptions.Length; i++)
                {
                    // The break means only the first loader exception message is shown.
                    MessageBox.Show(exceptions[i].Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }
            }
            catch (Exception exc)
            {
                WriteLog(string.Format("Assembly {0} load failed: {1}", assemblyPath, exc.Message));
            }

            // On every failure path both out values are set to empty strings.
            className = extGUID = string.Empty;
            return false;
        }

        /// <summary>
        /// pack (compress) folder
        /// </summary>
        /// <param name="srcFolder"></param>
        /// <returns></returns>
        public bool PackFolder(string srcFolder)
        {
            bool rc = false;

            // Any previous temporary archive is deleted first, so one instance holds at most one.
            this.Reset();

            // pack to TEMP area
            if (Directory.GetFiles(srcFolder).Length > 0)
            {
                try
                {
                    this._destArchive = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + FILE_EXTENSION_ARCHIVE);
                    // includeBaseDirectory true prefixes every entry with the source folder's
                    // name, which is why installation looks for the assembly inside the first
                    // subfolder.
                    ZipFile.CreateFromDirectory(srcFolder, this._destArchive, CompressionLevel.Optimal, true);
                    rc = true;
                }
                catch (Exception exc)
                {
                    // On failure the partial archive is removed and _destArchive cleared, so
                    // ArchiveOK reports false.
                    this.Reset();
                    WriteLog("Packing failed: " + exc.Message);
                }
            }

            return rc;
        }

        public string ArchivedFolderFullPath
        {
            // Temp archive path, valid until the archive is moved or Reset runs.
            get { return this._destArchive; }
        }

        /// <summary>
        /// add entry point info and finally name *.svext
        /// </summary>
        /// <param name="entryPointAssembly"></param>
        /// <param name="entryPointClassName"></param>
        public bool FinalizePackage(string entryPointAssembly, string entryPointClassName, string guid)
        {
            bool rc = false;

            // Requires a successful PackFolder whose archive has not yet been moved, plus
            // non-empty assembly and class; guid is not checked here, though install rejects a
            // manifest with an empty id.
            if (!string.IsNullOrEmpty(entryPointAssembly) && !string.IsNullOrEmpty(entryPointClassName) && !string.IsNullOrEmpty(this._destArchive) && File.Exists(this._destArchive))
            {
                try
                {
                    // write manifest file
                    string manifestFilePath = Path.Combine(Path.GetTempPath(), FILENAME_MANIFEST);
                    // The temp manifest has a fixed name, so any leftover from an earlier run is
                    // removed before writing.
                    File.Delete(manifestFilePath);
                    // DirectoryInfo.Name yields the last path segment, for example
                    // C:\src\MyExt\MyExt.dll gives MyExt.dll; install joins it to the archive's
                    // base folder. The guid becomes the id and therefore the install folder name.
                    File.WriteAllText(manifestFilePath, "<" + "svext><install><path>" + new DirectoryInfo(entryPointAssembly).Name + "</path><type>" + entryPointClassName + "</type></install><id>" + guid + "</id></svext>");

                    // append manifest file
                    using (ZipArchive zip = ZipFile.Open(this._destArchive, ZipArchiveMode.Update))
                    {
                        // Added at the archive root, where getManifestInfo looks and from where
                        // extraction places it at Bin\<id>\manifest.svextsetup.
                        zip.CreateEntryFromFile(manifestFilePath, FILENAME_MANIFEST);
                    }

                    File.Delete(manifestFilePath);

                    // final name with file name extension "svext"
                    string zipFileNameFull = this.FullPath;

                    // move
                    if (Directory.Exists(this.DestinationFolder))
                    {
                        // An existing package with the same name is replaced because File.Move
                        // does not overwrite.
                        if (File.Exists(zipFileNameFull))
                        {
                            File.Delete(zipFileNameFull);
                        }
                    }
                    else
                    {
                        Directory.CreateDirectory(this.DestinationFolder);
                    }

                    // FullPath depends on FileName having been read or set before this call to
                    // carry a base name.
                    File.Move(this._destArchive, zipFileNameFull);

                    WriteLog("Package finalisation ok.");
                    rc = true;
                }
                catch (Exception exc)
                {
                    WriteLog("Package finalisation failed: " + exc.Message);
                }
            }
            else
            {
                WriteLog("Package finalisation failed.");
            }

            return rc;
        }

        public static bool IsPackageFileNameOK(string fileName)
        {
            // The same extension test SavePackage uses, applied without a HasExtension check.
            return Path.GetExtension(fileName).EndsWith(FILE_EXTENSION, StringComparison.InvariantCultureIgnoreCase);
        }

        public static string GetInstallType(string path)
        {
            string rc = string.Empty;

            try
            {
                File.Exists(Path.Combine(path, FILENAME_MANIFEST));
                // Same layout as IsPackage: the manifest two levels above the assembly path.
                string strPathManifest = Path.Combine(Directory.GetParent(Path.GetDirectoryName(path)).ToString(), FILENAME_MANIFEST);
                if (File.Exists(strPathManifest))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(strPathManifest);
                    // installType is optional; manifests written by FinalizePackage have no such
                    // element, so those yield an empty string, as do missing files and parse
                    // errors.
                    XmlNode typeNode = doc.SelectSingleNode("/svext/installType");
                    if (typeNode != null)
                    {
                        rc = typeNode.InnerXml;
                    }
                }
            }
            catch (Exception)
            {
                // skip
            }

            return rc;
        }

        /// <summary>
        /// check whether dropped file may be accepted, i.e. *.svext
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public static bool CanDrop(DragEventArgs e, out string fileName)
        {
            fileName = string.Empty;
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    // Only the first dropped file is considered, and it is returned through
                    // fileName even when rejected.
                    fileName = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
                    return IsPackageFileNameOK(fileName);
                }
            }
            catch (Exception)
            {
                // skip
            }

            return false;
        }
        #endregion

        #region TRACE LOG
        public static string LogFileName
        {
            get
            {
                if (string.IsNullOrEmpty(_logFile))
                {
                    // Path.GetTempPath ends with a separator, so this gives %TEMP%\SV_<guid>.txt.
                    // The name is fixed on first use for the rest of the process.
                    _logFile = Path.ChangeExtension(Path.GetTempPath() + "SV_" + Guid.NewGuid().ToString(), ".txt");
                }

                return _logFile;
            }
        }

        public static void WriteLog(string message)
        {
            // The file is opened, appended to and closed on each call, so it is not held open
            // between messages.
            using (FileStream fileStream = new FileStream(LogFileName, FileMode.Append, FileAccess.Write))
            {
                using (StreamWriter streamWriter = new StreamWriter(fileStream))
                {
                    streamWriter.WriteLine(message);
                }
            }
        }
        #endregion
    }
}
