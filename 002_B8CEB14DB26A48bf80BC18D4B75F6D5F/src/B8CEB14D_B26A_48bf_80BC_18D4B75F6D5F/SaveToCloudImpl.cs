using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Oracle.SmartView.Interop.SVRC;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    /// <summary>
    /// A library item (folder or document) as the library's artifacts listing returns it.
    /// </summary>
    public class Item
    {
        public string name { get; set; }
        public string type { get; set; }
        public string artifactId { get; set; }
        public string pathName { get; set; }
        public string folderType { get; set; }
        public string systemPath { get; set; }
    }

    public class ArtifactsRoot
    {
        public List<Item> items { get; set; }
    }

    /// <summary>
    /// Body of a create-folder request.
    /// </summary>
    public class LibraryFolder
    {
        public string name { get; set; }
        public string type { get; set; }
        public string pathName { get; set; }
    }

    /// <summary>
    /// A cloud connection the user can save to; PBCS providers keep documents under an
    /// application's objects, the others in the artifacts library.
    /// </summary>
    public class LibraryProvider
    {
        public string connection { get; set; }
        public string provider { get; set; }
        public string app { get; set; }
        public string endpointArtifacts { get; set; }
        public string endpointObjects { get; set; }
    }

    /// <summary>
    /// Save to a cloud library: the core hands over the local file and the connections, the
    /// dialog picks the folder, and the file is uploaded through the core's HTTP requests.
    /// </summary>
    public class SaveToCloudImpl
    {
        public string localFile = string.Empty;
        public string SavedDocumentId = string.Empty;
        public bool bDocumentExists;

        /// <summary>
        /// Shows the save dialog for localFile and returns what the upload answered (the new
        /// document's JSON), or an empty string when nothing was saved.
        /// </summary>
        public string SaveToCloud(string file, List<LibraryProvider> providers)
        {
            localFile = file;
            using (SaveToCloudForm form = new SaveToCloudForm())
            {
                form.ListOfLibraryProviders = providers;
                form.m_saveImpl = this;
                return form.ShowDialog() == DialogResult.OK ? form.returnValue : string.Empty;
            }
        }

        #region Requests
        private static byte[] Get(string url)
        {
            byte[] response;
            string header, err;
            if (!Util.SubmitRequest(url, "GET", string.Empty, null, out response, out header, out err))
                throw new InvalidOperationException("Request failed: " + url);
            return response;
        }

        public static ArtifactsRoot getLibraryFolders(string url, string parentId, string filters)
        {
            string query = "?parentId=" + Uri.EscapeDataString(parentId ?? string.Empty) + (string.IsNullOrEmpty(filters) ? string.Empty : "&" + filters);
            return JsonConvert.DeserializeObject<ArtifactsRoot>(Encoding.UTF8.GetString(Get(url + query)));
        }

        public static PBCS.PbcsRoot getLibraryFoldersPBCS(string url, string parentId, string provider)
        {
            return JsonConvert.DeserializeObject<PBCS.PbcsRoot>(Encoding.UTF8.GetString(Get(url)));
        }

        /// <summary>
        /// Picks the user's own library folder out of a top-level listing.
        /// </summary>
        public static void getMyLibraryPaths(ArtifactsRoot root, ref Item myLibrary)
        {
            Item found = root.items.LastOrDefault(i => i.folderType == "USER_MY_LIBRARY");
            if (found != null)
                myLibrary = found;
        }

        public static bool createFolder(string url, string parentId, byte[] body, string verb, string contentType, out string responseContentType, out byte[] response)
        {
            string err;
            string target = string.IsNullOrEmpty(parentId) ? url : url + "?parentId=" + Uri.EscapeDataString(parentId);
            bool ok = Util.SubmitRequest(target, verb, "Content-Type: " + contentType + Environment.NewLine, body, out response, out responseContentType, out err);
            if (!ok)
                LogMessage("Create folder failed: " + err, TraceLevel.Error);
            return ok;
        }

        public static bool AuthenticateThruSmartView(string connection)
        {
            return PritaLor.SelectionDlg.AuthenticateThruSmartView(connection);
        }

        public static bool getOriginalUrlFromVanity(string url, ref string originalUrl)
        {
            bool fGot;
            string mapped = ((ISVConnector7)new SVConnector7Class()).GetVanityURL(url, out fGot);
            if (fGot)
                originalUrl = mapped;
            return fGot;
        }

        /// <summary>
        /// Uploads localFile as fileName into the destination folder (a library path, or the
        /// folder id for PBCS), replacing SavedDocumentId when bDocumentExists.
        /// </summary>
        public bool uploadAction(bool fShowErrors, LibraryProvider lp, string fileName, string description, string destination, string connection, ref string returnValue)
        {
            try
            {
                string server = new Uri(connection).GetLeftPart(UriPartial.Authority);
                string url = lp.provider == "PBCS"
                    ? server + string.Format(lp.endpointObjects, lp.app, destination)
                    : server + lp.endpointArtifacts + "/artifacts/upload";
                url += "?name=" + Uri.EscapeDataString(fileName) + "&description=" + Uri.EscapeDataString(description ?? string.Empty)
                    + "&folder=" + Uri.EscapeDataString(destination ?? string.Empty)
                    + (bDocumentExists ? "&replace=" + Uri.EscapeDataString(SavedDocumentId) : string.Empty);
                byte[] response;
                string header, err;
                if (!Util.SubmitRequest(url, "POST", "Content-Type: application/octet-stream" + Environment.NewLine, File.ReadAllBytes(localFile), out response, out header, out err))
                {
                    if (fShowErrors)
                        Util.DisplayException(response);
                    return false;
                }
                returnValue = Encoding.UTF8.GetString(response);
                return true;
            }
            catch (Exception ex)
            {
                LogException(ex);
                return false;
            }
        }
        #endregion

        #region Tracing
        public static void LogMessage(string message, TraceLevel level)
        {
            if (ExtensionConfig._activator != null)
                ExtensionConfig._activator.TraceMessage(message, level);
            else
                System.Diagnostics.Trace.WriteLine(message);
        }

        public static void LogException(Exception ex)
        {
            LogMessage(ex.Message, TraceLevel.Error);
        }
        #endregion
    }
}
