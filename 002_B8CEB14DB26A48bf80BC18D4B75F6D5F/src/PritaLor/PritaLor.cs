/*
 * Implements a document repository over a web-service proxy: a user logs in with a token or with a
 * user name and password, then browses folders, uploads, downloads, renames and deletes documents
 * and creates folders. Each login first ends the previous session, clears the cached
 * working-folder id and checks a feature license, which throws when the license is missing. An
 * empty folder id stands for the working folder named at login; getFolder finds it under the
 * repository root by case-insensitive name or creates it, and caches it until the next login. Most
 * operations catch exceptions, show the message in a message box and return an empty or null
 * result, and localized error text comes from a native library's string table.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Oracle.SmartView.Interop.SVRC;
using PritaLor.BIPlus_WebServices;
using System.Collections.Generic;

namespace PritaLor
{
    public class PritaLor : IRepository1
    {
        // Strings have a max length of 1K, so use that as the
        // size for string buffers.
        private enum STRING_IDS
        {
            /// <summary>
            /// Ids of entries in the native library's string table, read through
            /// GetMainResourceString.
            /// </summary>
            IDS_STR_ERR_FILE_DEL_FAILED = 2152,
            IDS_STR_ERR_HIDDEN_FOLDER = 126,
            IDS_STR_CRYSTBALLLIC = 36,
        }

        /// <summary>
        /// Web-service proxy shared by all operations; its Url is set again at each login.
        /// </summary>
        private BiPlusService _biPlusService;
        private string _folderName;
        /// <summary>
        /// Cached id of the working folder; null means getFolder must look it up again.
        /// </summary>
        private Uuid _folderUuid;

        // Keep track if we are licensed to run
        bool m_fLicensed;

        /// <summary>
        /// GetNodes and GetItem treat the first two mime types as documents and the third as a
        /// folder; uploads always use the spreadsheet type.
        /// </summary>
        const string CB_MIME_TYPE_CB = "application/crystalball";
        const string CB_MIME_TYPE_EXCEL = "application/vnd.ms-excel";
        const string CB_MIME_TYPE_FOLDER = "Category";

        /// <summary>
        /// Native calls used only to read localized strings from a library's resources.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string lpFileName);
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr hModule);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        static extern int LoadString(IntPtr hInstance, uint uID, StringBuilder lpBuffer, int nBufferMax);

        /// <summary>
        /// Constructor
        /// </summary>
        public PritaLor()
        {
            _biPlusService = new BiPlusService();
            // The cookie container lets the proxy send the session cookie from login with later
            // calls.
            _biPlusService.CookieContainer = new CookieContainer();
            m_fLicensed = false;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~PritaLor()
        {
            // Ends the session when the object is collected; exceptions are swallowed because an
            // exception escaping a finalizer terminates the process.
            try
            {
                _biPlusService.logout();
            }
            catch
            { }
        }

        public bool UpdateConfig()
        {
            return false;
        }

        /// <summary>
        /// Returns the root folder name.
        /// </summary>
        public string GetRootFolderName()
        {
            return _folderName;
        }

        /// <summary>
        /// Connection via LPF SSO Token
        /// </summary>
        /// <returns>Authentication Token</returns>
        public string ConnectSSO(string webServiceUrl, string cssToken, string folderName)
        {
            // Returns the service's login token, or an empty string when setup, the license check
            // or the login throws, after showing the error.
            string loginToken = String.Empty;
            try
            {
                LoginInfo loginInfo = GetNewLoginInfo(webServiceUrl, folderName);

                // Set the token to sign into the web service
                loginInfo.cssToken = cssToken;

                // Authenticate for the user and save the token
                loginToken = _biPlusService.login(loginInfo);
            }
            catch (Exception ex)
            {
                CommonUtils.MessageBoxCultured.Show(ex.Message);
            }
            return loginToken;
        }

        /// <summary>
        /// Connection via Username and Password
        /// </summary>
        /// <returns>Authentication Token</returns>
        public string ConnectUsrPwd(string webServiceUrl, string userName, string password, string folderName)
        {
            // Behaves like ConnectSSO but authenticates with the user name and password.
            string loginToken = String.Empty;
            try
            {
                LoginInfo loginInfo = GetNewLoginInfo(webServiceUrl, folderName);

                // Set the username and password to sign into the web service
                loginInfo.userName = userName;
                loginInfo.userPassword = password;

                // Authenticate for the user and save the token
                loginToken = _biPlusService.login(loginInfo);
            }
            catch (Exception ex)
            {
                CommonUtils.MessageBoxCultured.Show(ex.Message);
            }
            return loginToken;
        }

        /// <summary>
        /// Runs before each login: it ends the previous session with errors ignored, clears the
        /// cached folder id so getFolder resolves it again against the new connection, and lets
        /// CheckLicense throw to stop the login when unlicensed.
        /// </summary>
        private LoginInfo GetNewLoginInfo(string webServiceUrl, string folderName)
        {
            // Sign off from previous authentication
            try
            {
                _folderUuid = null;
                _biPlusService.logout();
            }
            catch
            { }

            // Collaboration license check
            CheckLicense();

            // Initialize the web service proxy and get information needed
            // to sign into the service
            _biPlusService.Url = webServiceUrl;
            // The folder name is only stored here; the folder itself is resolved on the first call
            // that passes an empty folder id.
            _folderName = folderName;

            // Login to the web service
            return new LoginInfo();
        }

        /// <summary>
        /// Lists the members of a folder, or of the working folder when strID is empty, mapping
        /// mime types to item types; it returns null after showing any error.
        /// </summary>
        public FolderMember[] GetNodes(ref FolderMember pFolderMbr)
        {
            try
            {
                LightRepositoryObject[] reposObjs = _biPlusService.getFolderMembersById(getFolderID(pFolderMbr.strID), false);
                List<FolderMember> folderMbrs = new List<FolderMember>();
                foreach (LightRepositoryObject repositoryObjectObj in reposObjs)
                {
                    FolderMember folderMbr = new FolderMember();
                    folderMbr.strName = repositoryObjectObj.name;
                    folderMbr.strID = repositoryObjectObj.identifier.identity;

                    if (CB_MIME_TYPE_EXCEL == repositoryObjectObj.mimeType || CB_MIME_TYPE_CB == repositoryObjectObj.mimeType)
                    {
                        folderMbr.nType = REPOSITORY_ITEM_TYPE.RIT_DOCUMENT;
                    }
                    else if (CB_MIME_TYPE_FOLDER == repositoryObjectObj.mimeType)
                    {
                        folderMbr.nType = REPOSITORY_ITEM_TYPE.RIT_FOLDER;
                    }
                    else
                    {
                        folderMbr.nType = REPOSITORY_ITEM_TYPE.RIT_UNKNOWN;
                    }

                    folderMbrs.Add(folderMbr);
                }
                return folderMbrs.ToArray();
            }
            catch (Exception ex)
            {
                CommonUtils.MessageBoxCultured.Show(ex.Message);
                return null;
            }
        }

        public FolderMember[] AddItems(string parentID)
        {
            throw new ApplicationException("AddItems is not implemented.");
        }

        /// <summary>
        /// Add a new item
        /// </summary>
        /// <param name="documentName"></param>
        /// <param name="parentID"></param>
        /// <param name="filePath"></param>
        public string AddItem(string documentName, string parentID, string filePath, out bool fAlreadyExists)
        {
            // Uploads a file as a new document in parentID's folder, or in the working folder when
            // parentID is empty, and returns its id; it returns an empty string on failure or on a
            // duplicate name.
            fAlreadyExists = false;
            try
            {
                byte[] fileContents;
                try
                {
                    fileContents = File.ReadAllBytes(filePath);
                }
                catch (System.IO.IOException)
                {
                    // If reading the file raises an IOException, the file is copied over a fixed
                    // temp file in the internet cache folder and read from that copy.
                    string tempFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.InternetCache), "tmpcbfile");
                    File.Copy(filePath, tempFile, true);
                    fileContents = File.ReadAllBytes(tempFile);
                }

                Uuid folderId = getFolderID(parentID);
                // The document is created before the duplicate check, so the new document itself
                // always counts as one match.
                Uuid newId = _biPlusService.createDocument(documentName, documentName, CB_MIME_TYPE_EXCEL, fileContents, getFolderID(parentID));

                int count = 0;
                LightRepositoryObject[] reposObjs = _biPlusService.getFolderMembersById(folderId, false);
                foreach (LightRepositoryObject repositoryObjectObj in reposObjs)
                {
                    // Names are compared through ToUpper: uploading "report" into a folder that
                    // already holds "Report" gives a count of 2, so the new copy is deleted and
                    // fAlreadyExists is set.
                    if (repositoryObjectObj.name.ToUpper() == documentName.ToUpper())
                    {
                        if (++count > 1)
                        {
                            // the document was created more than once
                            // delete and exit
                            _biPlusService.deleteDocument(newId);
                            fAlreadyExists = true;
                            return String.Empty;
                        }
                    }
                }
                return newId.identity;
            }
            catch (Exception ex)
            {
                CommonUtils.MessageBoxCultured.Show(ex.Message);
            }
            return String.Empty;
        }

        /// <summary>
        /// Delete an item.
        /// </summary>
        /// <param name="fileID"></param>
        public void DelItem(string fileID)
        {
            // No try/catch here, so exceptions from the service reach the caller; a false result
            // shows the localized delete-failure message.
            Uuid uuid = new Uuid();
            uuid.identity = fileID;

            if (!_biPlusService.deleteDocument(uuid))
            {
                CommonUtils.MessageBoxCultured.Show(GetMainResourceString((uint)STRING_IDS.IDS_STR_ERR_FILE_DEL_FAILED));
            }
        }

        public bool Rename(string folderID, string newName)
        {
            bool fSuccess = false;
            Uuid uuid = new Uuid();
            uuid.identity = folderID;

            try
            {
                // Renames whichever item has this id; the result stays false when the call throws.
                fSuccess = _biPlusService.renameDocument(uuid, newName);
            }
            catch (Exception ex)
            {
                CommonUtils.MessageBoxCultured.Show(ex.Message);
            }
            return fSuccess;
        }

        public void GetItem(ref FolderMember pFolderMbr, string destinationPath)
        {
            Uuid uuid = new Uuid();
            uuid.identity = pFolderMbr.strID;
            try
            {
                // Downloads only items with one of the two document mime types, overwriting
                // destinationPath; any other item is skipped without notice.
                LightRepositoryObject reposObj = _biPlusService.getRepositoryObjectById(uuid);
                if (CB_MIME_TYPE_EXCEL == reposObj.mimeType || CB_MIME_TYPE_CB == reposObj.mimeType)
                {
                    byte[] contents = _biPlusService.getContent(reposObj.identifier);
                    // Write the file to disk.
                    File.WriteAllBytes(destinationPath, contents);
                }
            }
            catch (Exception ex)
            {
                CommonUtils.MessageBoxCultured.Show(ex.Message);
            }
        }

        public void UpdateItem(string documentName, string filePath)
        {
        }

        /// <summary>
        /// Add a new folder
        /// </summary>
        /// <param name="folderName">Name of the folder</param>
        /// <param name="parentFolderID">id of the parent folder</param>
        public string AddFolder(string folderName, string parentFolderID)
        {
            try
            {
                // The folder name is passed as both name arguments; an empty parent id creates the
                // folder under the working folder.
                return _biPlusService.createFolder(folderName, folderName, getFolderID(parentFolderID)).identity;
            }
            catch (Exception ex)
            {
                CommonUtils.MessageBoxCultured.Show(ex.Message);
            }
            return String.Empty;
        }

        private Uuid getFolderID(string parentID)
        {
            Uuid uuid;
            // An empty id resolves to the working folder and any other string is wrapped as it is;
            // parentID must not be null, since its Length is read.
            if (parentID.Length == 0)
            {
                uuid = getFolder();
            }
            else
            {
                uuid = new Uuid();
                uuid.identity = parentID;
            }
            return uuid;
        }

        private Uuid getFolder()
        {
            // Resolved once per login: the first root member whose name matches _folderName
            // case-insensitively is used, a hidden match throws a localized error, and when
            // nothing matches the folder is created under the root.
            if (_folderUuid == null)
            {
                LightRepositoryObject rootObj = _biPlusService.getRootFolder();

                LightRepositoryObject[] reposObjs = _biPlusService.getFolderMembersById(rootObj.identifier, true);

                foreach (LightRepositoryObject repositoryObjectObj in reposObjs)
                {
                    if (repositoryObjectObj.name.ToUpper() == _folderName.ToUpper())
                    {
                        if (repositoryObjectObj.hidden)
                        {
                            throw new ApplicationException(GetMainResourceString((uint)STRING_IDS.IDS_STR_ERR_HIDDEN_FOLDER));
                        }
                        _folderUuid = repositoryObjectObj.identifier;
                        break;
                    }
                }

                if (_folderUuid == null)
                {
                    _folderUuid = _biPlusService.createFolder(_folderName, _folderName, rootObj.identifier);
                }
            }
            return _folderUuid;
        }


        /// <summary>
        /// Check for feature based license for Crystal Ball Collaboration
        /// </summary>
        public void CheckLicense()
        {
            // After one check succeeds the result is kept, and later calls skip the COM lookup.
            if (!m_fLicensed)
            {
                try
                {
                    // The license utility is created late-bound from its ProgID; when that ProgID
                    // is not registered, t is null and the flag stays false.
                    Type t = Type.GetTypeFromProgID("Garrovex.Utils.CBApplication.Utilities");
                    if (null != t)
                    {
                        object cbLicenseUtility = Activator.CreateInstance(t);
                        if (null != cbLicenseUtility)
                        {
                            object[] args = new object[] { "FUSION_EDITION" };
                            m_fLicensed = (bool)t.InvokeMember("CheckLicenseFeature", BindingFlags.InvokeMethod, null, cbLicenseUtility, args);
                        }
                    }
                }
                catch (COMException ex)
                {
                    // COM errors are only written to the console and leave the flag false, so the
                    // throw below still happens.
                    Console.WriteLine("Error code : {0}, Error message : {1}", ex.ErrorCode, ex.Message);
                }
            }
            // Throws the localized license message whenever no check has succeeded, which
            // GetNewLoginInfo relies on to block a login.
            if (!m_fLicensed)
            {
                throw new ApplicationException(GetMainResourceString((uint)STRING_IDS.IDS_STR_CRYSTBALLLIC));
            }
        }

        private string GetMainResourceString(uint nID)
        {
            // The callback is a binary resource file.  We will
            // load the library and load the string resource
            // from there
            StringBuilder lpBuffer = new StringBuilder(1024);
            // The library is loaded on every call and freed after one string is copied into the
            // 1024-character buffer; if it cannot be loaded or the id is absent, the buffer stays
            // empty and an empty string is returned.
            IntPtr ptrModule = LoadLibrary("HsAddin.DLL");
            if (ptrModule != IntPtr.Zero)
            {
                LoadString(ptrModule, nID, lpBuffer, lpBuffer.Capacity + 1);
                // Free the executable file from memory.
                if (!FreeLibrary(ptrModule))
                {
                    Console.WriteLine("Failed to free main library" + Marshal.GetLastWin32Error().ToString());
                }
            }
            return lpBuffer.ToString();
        }
    }
}
